/*
 * Streams layout entries into play as the view moves, using two shared cursors kept in memory, one
 * for each axis. Each cursor points into a list of 10-byte entries that is bounded by the
 * sentinels 65534 and 65535. The find helpers move a cursor to a coordinate. The create loops then
 * walk it across the window between 64 units before and 320 (horizontal) or 288 (vertical) units
 * after a reference position, spawning each entry whose bit is clear in a 32-bit-word bitmask. A
 * byte flag per axis records which direction ran last, so that a change of direction first
 * re-seeks the cursor. func_801BFA5C picks the layout lists with a weighted random draw and seeds
 * both cursors. TE5_UpdateRoomPosition_mad_Impl chooses each frame's direction from signed deltas.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_te5 {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntityWhenInHorizontalRange_mad_Impl(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // Opens a 24-byte frame and keeps RA at SP + 16; the exit at L2 undoes both on every
            // path.
            c.SP = c.SP - 24;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 11070);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            // The low bound is clamped when its 16-bit form is negative; for example, ref 30 gives
            // 30 - 64 = -34, which becomes 0, while the high bound is 350.
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 320;
            } else {
                c.A2 = c.V1 + 320;
                c.A0 = 0;
            }
            // The entry coordinate is sign-extended from 16 bits so that it compares correctly
            // with the signed bounds.
            c.V1 = (uint)(short)a.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = (uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = (uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.A1 + 4;
                    c.V0 = a.ReadU16(c.V0);
                    // 57344 keeps only the top three bits of the halfword, which gives 0, 8192,
                    // 16384 and so on up to 57344.
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0);
                    } else {
                        c.V0 = (uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0);
                        // Above 32768 only 40960 continues, and it goes straight to L0 without
                        // looking at the slot.
                        if (c.V0 != 0) {
                            c.V0 = 40960;
                            if (c.V1 != c.V0) {
                                goto L2;
                            }
                            goto L0;
                        } else {
                            // At or below 32768 (other than 32768 itself) only 0 continues, and
                            // that value must pass the slot check below.
                            if (c.V1 != 0) {
                                goto L2;
                            }
                        }
                        // Computes slot index * 188 with shifts: i*2 + i = 3i, then 48i, then 47i,
                        // then 188i. For example, index 2 lies 376 bytes past 2147942400 + 23944.
                        c.V1 = c.A1 + 6;
                        c.V1 = a.ReadU8(c.V1);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400;
                        c.V1 = c.V1 + 23944;
                        c.A0 = c.V0 + c.V1;
                        // A nonzero halfword at slot + 38 makes this path skip spawning.
                        c.V0 = a.ReadU16(c.A0 + 38);
                        if (c.V0 != 0) {
                            goto L2;
                        }
                        goto L1;
                L0:
                        c.V0 = c.A1 + 6;
                        c.V0 = a.ReadU8(c.V0);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400;
                        c.V0 = c.V0 + 23944;
                        c.A0 = c.A0 + c.V0;
                L1:
                        c.RA = 2149315832;
                        TE5_CreateEntityFromLayout(c, m);
                    }
                }
            }
    L2:
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }


        /// <summary>
        /// Moves the horizontal cursor (the word at 2149449728 - 10520) forward in 10-byte steps.
        /// It stops at the first entry whose first halfword is at least A0, taken as a 16-bit
        /// signed value. Entries holding 65534 are always stepped over. Because the halfword is
        /// zero-extended before the signed compare, the 65535 terminator always stops the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_FindFirstEntityToTheRight(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.A1 = 65534;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
    L_80192490:
            Interrupts.Poll(c, m);
            c.V1 = 2149449728;
            c.V1 = a.ReadU32(c.V1 - 10520);
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 == c.A1) {
                c.V0 = (uint)(((int)c.V0) < ((int)c.A0) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V0) < ((int)c.A0) ? 1 : 0);
                if (c.V0 == 0) {
                    goto L_80192508;
                }
            }
            // The advanced cursor is written back to memory each pass, so callers see where it
            // stopped.
            c.V0 = c.V1 + 10;
            c.At = 2149449728;
            a.WriteU32(c.At - 10520, c.V0);
            goto L_80192490;
    L_80192508:
            return;
        }


        /// <summary>
        /// Mirror of the rightward search: moves the horizontal cursor back 10 bytes at a time past
        /// 65535 entries and past entries greater than A0. It stops on the first entry at or below
        /// A0, or on the 65534 sentinel. Since 65534 always exceeds a 16-bit signed A0, it reaches
        /// the else branch and stops there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_FindFirstEntityToTheLeft(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.A3 = 65535;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.A2 = 65534;
    L_8019252C:
            Interrupts.Poll(c, m);
            c.A1 = 2149449728;
            c.A1 = a.ReadU32(c.A1 - 10520);
            c.V1 = a.ReadU16(c.A1);
            if (c.V1 == c.A3) {
                c.V0 = (uint)(((int)c.A0) < ((int)c.V1) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.A0) < ((int)c.V1) ? 1 : 0);
                if (c.V0 == 0 || c.V1 == c.A2) {
                    goto L_Exit;
                }
            }
            c.V0 = c.A1 - 10;
            c.At = 2149449728;
            a.WriteU32(c.At - 10520, c.V0);
            goto L_8019252C;
    L_Exit:
            return;
        }


        /// <summary>
        /// Spawns layout entries rightward up to position A0, a 16-bit signed value. It loops until
        /// the cursor reaches the 65535 terminator or an entry past A0, then leaves the cursor on
        /// that entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntitiesToTheRight(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = 2149449728;
            // A nonzero direction flag means the last pass went left. The cursor is therefore
            // re-seeked first from A0 minus the halfword at 2148073472 + 29620, and the flag is
            // cleared to record the rightward direction.
            c.V0 = a.ReadU8(c.V0 - 10512);
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 20, c.S1);
            } else {
                a.WriteU32(c.SP + 20, c.S1);
                c.A0 = 2148073472;
                c.A0 = a.ReadU16(c.A0 + 29620);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)(((int)c.A0) >> 16);
                c.RA = 2149316072;
                Dispatcher.Call(c, m, 2149315848);
                c.At = 2149449728;
                a.WriteU8(c.At - 10512, (byte)0);
            }
            // S0 keeps the limit as a sign-extended 16-bit value for the whole loop.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)(((int)c.V0) >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 28376;
    L_80192610:
            Interrupts.Poll(c, m);
            c.A1 = 2149449728;
            c.A1 = a.ReadU32(c.A1 - 10520);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65535;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.S0) < ((int)c.V1) ? 1 : 0);
                goto L_801926C4;
            }
            c.V0 = (uint)(((int)c.S0) < ((int)c.V1) ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801926C4;
            }
            // Takes the upper byte n of the halfword at entry + 6 and forms (n + 255) & 255, which
            // equals n - 1. When n is 0 the result is 255, so no bitmask check is made and the
            // entry always spawns.
            c.V0 = c.A1 + 6;
            c.V0 = a.ReadU16(c.V0);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
                goto L_801926B4;
            }
            // Otherwise n - 1 picks bit (n - 1) & 31 of word (n - 1) >> 5 in the table at
            // 2148073472 + 28376. For example, n = 40 gives 39, which is word 1 (byte offset 4),
            // bit 7. A set bit skips the entry.
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.V1 = a.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                goto L_801926CC;
            }
    L_801926B4:
            c.A0 = c.A1;
            c.RA = 2149316208;
            TE5_CreateEntityWhenInVerticalRange(c, m);
    L_801926CC:
            c.V0 = 2149449728;
            c.V0 = a.ReadU32(c.V0 - 10520);
            c.V0 = c.V0 + 10;
            c.At = 2149449728;
            a.WriteU32(c.At - 10520, c.V0);
            goto L_80192610;
    L_801926C4:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }


        /// <summary>
        /// Leftward counterpart of TE5_CreateEntitiesToTheRight with limit A0, where a negative
        /// 16-bit limit becomes 0. A zero direction flag triggers a re-seek through
        /// TE5_FindFirstEntityToTheLeft and then sets the flag to 1. This body has no back-edge:
        /// each call examines at most one entry and moves the cursor back by 10 only after that
        /// entry passes the 65534 and limit checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntitiesToTheLeft(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.SP + 20, c.RA);
            } else {
                a.WriteU32(c.SP + 20, c.RA);
                c.S0 = 0;
            }
            c.V0 = 2149449728;
            c.V0 = a.ReadU8(c.V0 - 10512);
            if (c.V0 != 0) {
                goto L_80192794;
            }
            c.A0 = 2148073472;
            c.A0 = a.ReadU16(c.A0 + 29620);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.RA = 2149316340;
            TE5_FindFirstEntityToTheLeft(c, m);
            c.V0 = 1;
            c.At = 2149449728;
            a.WriteU8(c.At - 10512, (byte)c.V0);
    L_80192794:
            c.A1 = 2149449728;
            c.A1 = a.ReadU32(c.A1 - 10520);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65534;
            if (c.V1 == c.V0) {
                c.V0 = c.S0 << 16;
                goto L_801927E4;
            }
            c.V0 = c.S0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            // An entry below the limit stops the pass without moving the cursor.
            c.V0 = (uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801927E4;
            }
            c.V0 = c.A1 + 6;
            c.V0 = a.ReadU16(c.V0);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
                goto L_801927CC;
            }
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.At = 2148073472;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU32(c.At + 28376);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                goto L_801927DC;
            }
    L_801927CC:
            c.A0 = c.A1;
            c.RA = 2149316476;
            TE5_CreateEntityWhenInVerticalRange(c, m);
    L_801927DC:
            c.V0 = 2149449728;
            c.V0 = a.ReadU32(c.V0 - 10520);
            c.V0 = c.V0 - 10;
            c.At = 2149449728;
            a.WriteU32(c.At - 10520, c.V0);
    L_801927E4:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }


        /// <summary>
        /// Vertical counterpart of TE5_FindFirstEntityToTheRight. It uses the cursor word at
        /// 2149449728 - 10516 and compares the halfword at entry + 2 instead of the first halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_FindFirstEntityAbove(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.A1 = 65534;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
    L_80192810:
            Interrupts.Poll(c, m);
            c.V1 = 2149449728;
            c.V1 = a.ReadU32(c.V1 - 10516);
            c.V0 = a.ReadU16(c.V1 + 2);
            if (c.V0 == c.A1) {
                c.V0 = (uint)(((int)c.V0) < ((int)c.A0) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.V0) < ((int)c.A0) ? 1 : 0);
                if (c.V0 == 0) {
                    goto L_80192888;
                }
            }
            c.V0 = c.V1 + 10;
            c.At = 2149449728;
            a.WriteU32(c.At - 10516, c.V0);
            goto L_80192810;
    L_80192888:
            return;
        }


        /// <summary>
        /// Vertical counterpart of TE5_FindFirstEntityToTheLeft. It walks the cursor at 2149449728
        /// - 10516 backward on the halfword at entry + 2, skipping 65535 entries and stopping at
        /// 65534 or at a value at most A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BF7F4_te5(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.A3 = 65535;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.A2 = 65534;
    L_801928AC:
            Interrupts.Poll(c, m);
            c.A1 = 2149449728;
            c.A1 = a.ReadU32(c.A1 - 10516);
            c.V1 = a.ReadU16(c.A1 + 2);
            if (c.V1 == c.A3) {
                c.V0 = (uint)(((int)c.A0) < ((int)c.V1) ? 1 : 0);
            } else {
                c.V0 = (uint)(((int)c.A0) < ((int)c.V1) ? 1 : 0);
                if (c.V0 == 0 || c.V1 == c.A2) {
                    goto L_Exit;
                }
            }
            c.V0 = c.A1 - 10;
            c.At = 2149449728;
            a.WriteU32(c.At - 10516, c.V0);
            goto L_801928AC;
    L_Exit:
            return;
        }


        /// <summary>
        /// Vertical form of TE5_CreateEntitiesToTheRight. It uses the flag byte at 2149449728 -
        /// 10508, re-seeks from A0 minus the halfword at 2148073472 + 29624, and passes each
        /// unmasked entry to dispatch target 2149315568.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntitiesAbove(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = 2149449728;
            c.V0 = a.ReadU8(c.V0 - 10508);
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 20, c.S1);
            } else {
                a.WriteU32(c.SP + 20, c.S1);
                c.A0 = 2148073472;
                c.A0 = a.ReadU16(c.A0 + 29624);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)(((int)c.A0) >> 16);
                c.RA = 2149316744;
                TE5_FindFirstEntityAbove(c, m);
                c.At = 2149449728;
                a.WriteU8(c.At - 10508, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)(((int)c.V0) >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 28376;
    L_80192A14:
            Interrupts.Poll(c, m);
            c.A1 = 2149449728;
            c.A1 = a.ReadU32(c.A1 - 10516);
            c.V1 = a.ReadU16(c.A1 + 2);
            c.V0 = 65535;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.S0) < ((int)c.V1) ? 1 : 0);
                goto L_80192AC8;
            }
            c.V0 = (uint)(((int)c.S0) < ((int)c.V1) ? 1 : 0);
            if (c.V0 != 0) {
                goto L_80192AC8;
            }
            // Uses the same bitmask test as the horizontal loops, so a given upper byte at entry +
            // 6 suppresses spawning on both axes.
            c.V0 = c.A1 + 6;
            c.V0 = a.ReadU16(c.V0);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
                goto L_80192AB8;
            }
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.V1 = a.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                goto L_80192AD0;
            }
    L_80192AB8:
            c.A0 = c.A1;
            c.RA = 2149316880;
            Dispatcher.Call(c, m, 2149315568);
    L_80192AD0:
            c.V0 = 2149449728;
            c.V0 = a.ReadU32(c.V0 - 10516);
            c.V0 = c.V0 + 10;
            c.At = 2149449728;
            a.WriteU32(c.At - 10516, c.V0);
            goto L_80192A14;
    L_80192AC8:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }


        /// <summary>
        /// Walks the vertical cursor backward down to limit A0, where a negative 16-bit limit
        /// becomes 0. A zero flag at 2149449728 - 10508 first triggers a re-seek through dispatch
        /// target 2149316596 and then sets the flag to 1. Unlike the horizontal leftward pass, this
        /// one loops and stops at 65534 or at an entry below the limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BF948_te5(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            a.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.SP + 20, c.S1);
            } else {
                a.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149449728;
            c.V0 = a.ReadU8(c.V0 - 10508);
            if (c.V0 != 0) {
                c.V0 = c.S0 << 16;
                goto L_80192B74;
            }
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472;
            c.A0 = a.ReadU16(c.A0 + 29624);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.RA = 2149317016;
            Dispatcher.Call(c, m, 2149316596);
            c.V0 = 1;
            c.At = 2149449728;
            a.WriteU8(c.At - 10508, (byte)c.V0);
            c.V0 = c.S0 << 16;
    L_80192B74:
            c.S0 = (uint)(((int)c.V0) >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 28376;
    L_80192B80:
            Interrupts.Poll(c, m);
            c.A1 = 2149449728;
            c.A1 = a.ReadU32(c.A1 - 10516);
            c.V1 = a.ReadU16(c.A1 + 2);
            c.V0 = 65534;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1) < ((int)c.S0) ? 1 : 0);
                goto L_80192C34;
            }
            c.V0 = (uint)(((int)c.V1) < ((int)c.S0) ? 1 : 0);
            if (c.V0 != 0) {
                goto L_80192C34;
            }
            c.V0 = c.A1 + 6;
            c.V0 = a.ReadU16(c.V0);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
                goto L_80192C24;
            }
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.V1 = a.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                goto L_80192C3C;
            }
    L_80192C24:
            c.A0 = c.A1;
            c.RA = 2149317156;
            Dispatcher.Call(c, m, 2149315568);
    L_80192C3C:
            c.V0 = 2149449728;
            c.V0 = a.ReadU32(c.V0 - 10516);
            c.V0 = c.V0 - 10;
            c.At = 2149449728;
            a.WriteU32(c.At - 10516, c.V0);
            goto L_80192B80;
    L_80192C34:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }


        /// <summary>
        /// Seeds both cursors for layout set A0. It reads two list pointers from the tables at
        /// 2149056512 + 1204 and + 1416, indexed by A0 * 4. Unless the horizontal list begins with
        /// 65534, it performs a weighted random pick: a random byte has successive weights
        /// subtracted from it until it goes negative. The 32-bit pointer stored in the chosen
        /// record replaces the horizontal cursor. The record's count, times 4, selects a 32-bit
        /// pointer (stored as two halfwords) in the vertical table after its first 4 bytes. It then
        /// clears both direction flags and fills the starting window on each axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BFA5C(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 32;
            c.A0 = c.A0 << 2;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.A1 = a.ReadU32(c.At + 1204);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = a.ReadU32(c.At + 1416);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 11060;
            c.At = 2149449728;
            a.WriteU32(c.At - 10520, c.A1);
            c.At = 2149449728;
            a.WriteU32(c.At - 10516, c.V0);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65534;
            if (c.V1 != c.V0) {
                c.V0 = c.A1 + 2;
                c.At = 2149449728;
                a.WriteU32(c.At - 10520, c.V0);
                c.RA = 2149317312;
                Random_te5(c, m);
                c.A0 = c.V0 & 255;
                c.A1 = 0;
    // Records are 6 bytes long: a weight halfword followed by two halfwords that form a pointer.
    // For example, a draw of 100 with weights 60 and 50 leaves 40, then -10, so the second record
    // wins with count 1.
    L_80192D3C:
                Interrupts.Poll(c, m);
                c.V1 = 2149449728;
                c.V1 = a.ReadU32(c.V1 - 10520);
                c.V0 = c.V1 + 2;
                c.At = 2149449728;
                a.WriteU32(c.At - 10520, c.V0);
                c.V0 = a.ReadU16(c.V1);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V1 + 6;
                    goto L_80192D74;
                }
                c.V0 = c.V1 + 6;
                c.At = 2149449728;
                a.WriteU32(c.At - 10520, c.V0);
                c.A1 = c.A1 + 1;
                goto L_80192D3C;
    L_80192D74:
                c.V0 = a.ReadU16(c.V1 + 4);
                c.V1 = a.ReadU16(c.V1 + 2);
                // The halfword at +4 supplies the upper 16 bits and the halfword at +2 the lower
                // 16 bits of the new horizontal cursor.
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149449728;
                a.WriteU32(c.At - 10520, c.V0);
                // The 16-bit count is sign-extended and multiplied by 4 in one step through the
                // shift pair (<< 16, then >> 14).
                c.V0 = c.A1 << 16;
                c.V0 = (uint)(((int)c.V0) >> 14);
                c.V1 = 2149449728;
                c.V1 = a.ReadU32(c.V1 - 10516);
                c.V0 = c.V0 + 4;
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU16(c.V0 + 2);
                c.At = 2149449728;
                a.WriteU32(c.At - 10516, c.V0);
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149449728;
                a.WriteU32(c.At - 10516, c.V1);
            }
            // Uses the same reference halfword and the same window of -64 (clamped to 0) to +320
            // as the horizontal range check.
            c.A0 = a.ReadU16(c.S1 + 10);
            c.V0 = c.A0 - 64;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0 + 320;
            } else {
                c.S0 = c.A0 + 320;
                c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            c.At = 2149449728;
            a.WriteU8(c.At - 10512, (byte)0);
            c.At = 2149449728;
            a.WriteU8(c.At - 10508, (byte)0);
            c.A0 = (uint)(((int)c.A0) >> 16);
            // Moves the horizontal cursor to the low edge through the same dispatch target that
            // TE5_CreateEntitiesToTheRight uses when re-seeking, and then spawns everything up to
            // the high edge.
            c.RA = 2149317528;
            Dispatcher.Call(c, m, 2149315848);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.RA = 2149317540;
            TE5_CreateEntitiesToTheRight(c, m);
            // Only positions the vertical cursor at the halfword at 2147942400 + 11074 plus 288;
            // no vertical spawning happens here.
            c.A0 = a.ReadU16(c.S1 + 14);
            c.A0 = c.A0 + 288;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.RA = 2149317564;
            TE5_FindFirstEntityAbove(c, m);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }


        /// <summary>
        /// Runs each frame, step by step. A nonzero signed word at 2148073472 + 29620 spawns
        /// rightward to ref + 320 when positive or leftward to ref - 64 when negative. The word at
        /// + 29624 does the same vertically, with ref taken from the halfword at 2147942400 +
        /// 11074: TE5_CreateEntitiesAbove to ref + 288 when positive, dispatch target 2149316936 to
        /// ref - 64 when negative. A zero word leaves that axis untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_UpdateRoomPosition_mad_Impl(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = 2148073472;
            c.V0 = a.ReadU32(c.V0 + 29620);
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2147942400;
            c.S0 = c.S0 + 11060;
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 20, c.RA);
            } else {
                a.WriteU32(c.SP + 20, c.RA);
                c.A0 = 2147942400;
                c.A0 = a.ReadU16(c.A0 + 11070);
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 320;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)(((int)c.A0) >> 16);
                    c.RA = 2149317652;
                    TE5_CreateEntitiesToTheRight(c, m);
                } else {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)(((int)c.A0) >> 16);
                    c.RA = 2149317676;
                    TE5_CreateEntitiesToTheLeft(c, m);
                }
            }
            c.V0 = 2148073472;
            c.V0 = a.ReadU32(c.V0 + 29624);
            if (c.V0 != 0) {
                c.A0 = a.ReadU16(c.S0 + 14);
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 288;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)(((int)c.A0) >> 16);
                    c.RA = 2149317724;
                    TE5_CreateEntitiesAbove(c, m);
                } else {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)(((int)c.A0) >> 16);
                    c.RA = 2149317748;
                    Dispatcher.Call(c, m, 2149316936);
                }
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }


        /// <summary>
        /// Initialises the entity at A1 for id A0 after calling dispatch target 2149324528 on it.
        /// It stores the id at +38, the same offset that TE5_CreateEntityWhenInHorizontalRange
        /// tests in a slot, and a word looked up from 2149056512 + 1624 by id * 4 at +40. It copies
        /// the halfwords at +2 and +6 from the entity pointed to by the word at 2147942400 - 15764.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_CreateEntityFromCurrentEntity(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 2149317800;
            Dispatcher.Call(c, m, 2149324528);
            a.WriteU16(c.S1 + 38, (ushort)c.S0);
            // Only the low 16 bits of the id index the table, matching the halfword written at
            // +38.
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.S0;
            c.V0 = a.ReadU32(c.At + 1624);
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15764);
            a.WriteU32(c.S1 + 40, c.V0);
            c.V0 = c.V1 + 2;
            c.V0 = a.ReadU16(c.V0);
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 6);
            a.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
    }
}
