/*
 * Feeds records from two per-room lists of 10-byte records to the creation calls as two 16-bit
 * coordinates held in memory change. One list is walked through a cursor word at +0x68EC of the
 * 0x801A0000 block and compared on each record's first halfword. The other is walked through a
 * cursor at +0x68F0 and compared on its halfword at +2. RBO8_InitRoomEntities_Impl picks both
 * lists, seeks both cursors and creates the first horizontal window; RBO8_UpdateRoomPosition_Impl
 * then, per call and per axis, walks one cursor forward or backward by the sign of a word and
 * hands every record crossed to a range check. A flag byte per list makes a walk re-seek the
 * cursor before walking, and a table of bit words lets a record be skipped by its id.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled {
    public static partial class SoTN_rbo8 {
        /// <summary>
        /// Calls RBO8_CreateEntityFromLayout for the record at A0 only if its signed first halfword
        /// lies in the inclusive window [v-0x40, v+0x140], where v is the halfword at 0x8007308E
        /// and the lower bound is clamped to 0, and only if the record's type bits allow it.
        /// Example: v = 0x30 gives a negative lower bound, so the window is 0..0x170. Otherwise it
        /// returns with no effect. The record is kept in A1 so it is still in A1 at the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m) {
            c.SP = c.SP - 0x18;
            c.V1 = 0x80070000; // 2147942400
            c.V1 = m.ReadU16(c.V1 + 0x308E); // 12430
            c.A1 = c.A0;
            m.WriteU32(c.SP + 0x10, c.RA);
            // Only bit 15 of the 16-bit difference is tested, so the lower bound becomes 0
            // whenever v is below 0x40.
            c.V0 = c.V1 - 0x40;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= (int)0) {
                c.A2 = c.V1 + 0x140;
            } else {
                c.A2 = c.V1 + 0x140;
                c.A0 = 0x0;
            }
            // The record coordinate is sign-extended, so values of 0x8000 and up count as negative
            // and always fall below the clamped lower bound.
            c.V1 = (uint)((short)m.ReadU16(c.A1 + 0x0));
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0;
            if (c.V0 != 0x0) {
                c.V0 = c.A2 << 16;
                goto L2;
            }
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
            if (c.V0 != 0x0) { goto L2; }
            // Only the top three bits of the halfword at +4 choose the case. 0x0000 and 0x8000
            // create only when the slot's halfword at +0x26 is zero, 0xA000 creates without that
            // test, and the five other values never create.
            c.V0 = m.ReadU16(c.A1 + 0x4);
            c.V1 = c.V0 & 0xE000;
            c.V0 = 0x8000;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
            } else {
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
                if (c.V0 == 0x0) {
                    if (c.V1 != 0x0) { goto L2; }
                } else {
                    c.V0 = 0xA000;
                    if (c.V1 != c.V0) { goto L2; }
                    goto L0;
                }
            }
            // The slot address is 0x800762D8 + idx*188 for the byte idx at +6, built as
            // (((idx*3)<<4) - idx)<<2. Example: idx 2 gives offset 376.
            c.V1 = m.ReadU8(c.A1 + 0x6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000; // 2147942400
            c.V1 = c.V1 + 0x62D8; // 25304
            c.A0 = c.V0 + c.V1;
            c.V0 = m.ReadU16(c.A0 + 0x26);
            // A nonzero halfword at +0x26 of the slot skips creation.
            if (c.V0 != 0x0) { goto L2; }
            goto L1;
            // Reached only for type 0xA000: the same slot computation, with no +0x26 test.
            L0:
            c.V0 = m.ReadU8(c.A1 + 0x6);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000; // 2147942400
            c.V0 = c.V0 + 0x62D8; // 25304
            c.A0 = c.A0 + c.V0;
            L1:
            c.RA = 0x8019BC6C;
            RBO8_CreateEntityFromLayout(c, m);
            L2:
            c.RA = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }

        /// <summary>
        /// Moves the horizontal cursor forward one 10-byte record at a time until the first record
        /// whose unsigned first halfword is at least the sign-extended A0. It steps over the 0xFFFE
        /// marker whatever A0 is. A 0xFFFF end record always compares as at least A0, because a
        /// read halfword is never negative, so the walk stops on it. The cursor is left on the
        /// found record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_FindFirstEntityToTheRight(CpuContext c, IMemory m) {
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x801A0000; // 2149187584
                c.V1 = m.ReadU32(c.V1 + 0x68EC);
                c.V0 = m.ReadU16(c.V1 + 0x0);
                // The comparison made on this branch is discarded; 0xFFFE never ends the walk.
                if (c.V0 == c.A1) {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0;
                } else {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0;
                    if (c.V0 == 0x0) { break; }
                }
                c.V0 = c.V1 + 0xA;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68EC, c.V0);
            }
        }

        /// <summary>
        /// Moves the horizontal cursor backward 10 bytes at a time past the 0xFFFF end record and
        /// past records whose first halfword exceeds A0. It stops on the first record with a
        /// halfword at most A0, or on the 0xFFFE marker. Example: A0 = 0x100 with records 0x80,
        /// 0x120, 0xFFFF and the cursor on 0xFFFF: it steps to 0x120, then stops on 0x80. With a
        /// negative A0, only 0xFFFE can stop it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_FindFirstEntityToTheLeft(CpuContext c, IMemory m) {
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801A0000; // 2149187584
                c.A1 = m.ReadU32(c.A1 + 0x68EC);
                c.V1 = m.ReadU16(c.A1 + 0x0);
                if (c.V1 == c.A3) {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0;
                } else {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0;
                    // Both exits are tested together, so the 0xFFFE marker ends the walk even when
                    // its value would compare above A0.
                    bool _c1 = c.V0 == 0x0;
                    bool _c2 = c.V1 == c.A2;
                    if (_c1 || _c2) { break; }
                }
                c.V0 = c.A1 - 0xA;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68EC, c.V0);
            }
        }

        /// <summary>
        /// Walks the horizontal cursor forward, treating each record whose first halfword is at
        /// most the sign-extended A0 as crossed. It stops without stepping on the first record
        /// beyond A0 or on 0xFFFF, so the next call resumes there. When the flag byte at 0x801A68F4
        /// is nonzero, the cursor is first re-seeked from A0 minus the halfword at 0x80097908 and
        /// the flag is cleared. That flag is set by RBO8_CreateEntitiesToTheLeft. S0 and S1 are
        /// saved in the 0x20-byte frame and restored on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntitiesToTheRight(CpuContext c, IMemory m) {
            c.V0 = 0x801A0000; // 2149187584
            c.V0 = m.ReadU8(c.V0 + 0x68F4);
            c.SP = c.SP - 0x20;
            m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 0x18, c.RA);
            if (c.V0 == 0x0) {
                m.WriteU32(c.SP + 0x14, c.S1);
            } else {
                m.WriteU32(c.SP + 0x14, c.S1);
                c.A0 = 0x80090000; // 2148073472
                c.A0 = m.ReadU16(c.A0 + 0x7908);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019BD5C;
                RBO8_FindFirstEntityToTheRight(c, m);
                c.At = 0x801A0000; // 2149187584
                m.WriteU8(c.At + 0x68F4, 0x0);
            }
            // S0 keeps the bound sign-extended for the signed compares below, and S1 points at the
            // table of 32-bit bit words.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000; // 2148073472
            c.S1 = c.S1 + 0x7428; // 29736

            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801A0000; // 2149187584
                c.A1 = m.ReadU32(c.A1 + 0x68EC);
                c.V1 = m.ReadU16(c.A1 + 0x0);
                c.V0 = 0xFFFF;
                // 0xFFFF ends the list; the cursor stays on it, so later forward walks stop at
                // once until a re-seek.
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0;
                    break;
                }
                c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0;
                if (c.V0 != 0x0) { break; }
                // The id is the high byte of the halfword at +6, minus one, mod 256. A high byte
                // of 0 wraps to 0xFF, which means no bit test, and the record always goes to the
                // range check. Otherwise bit (id & 31) of word id>>5 is tested. Example: high byte
                // 0x23 gives id 0x22, word 1, bit 2. A set bit skips the record.
                c.V0 = m.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xFF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 0x1;
                    c.V1 = m.ReadU32(c.V1 + 0x0);
                    c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0x0) { goto L_80015FEC; }
                }

                // The record pointer goes in A0. Afterwards the cursor is reloaded from memory,
                // not taken from A1, before it is stepped.
                c.A0 = c.A1;
                c.RA = 0x8019BDE4;
                RBO8_CreateEntityWhenInVerticalRange(c, m);

            // Each crossed record, created or skipped, advances the cursor by one 10-byte record.
            L_80015FEC:
                c.V0 = 0x801A0000; // 2149187584
                c.V0 = m.ReadU32(c.V0 + 0x68EC);
                c.V0 = c.V0 + 0xA;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68EC, c.V0);
            }

            c.RA = m.ReadU32(c.SP + 0x18);
            c.S1 = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }

        /// <summary>
        /// Walks the horizontal cursor backward while each record's first halfword is at least the
        /// bound, stopping on the first smaller one or on 0xFFFE. If A0 has bit 15 set, the bound
        /// is 0 instead of A0. The flag logic is the reverse of the rightward walk. When the flag
        /// byte is zero, the cursor is first re-seeked with RBO8_FindFirstEntityToTheLeft from the
        /// bound minus the halfword at 0x80097908, and the flag is then set to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntitiesToTheLeft(CpuContext c, IMemory m) {
            c.SP = c.SP - 0x20;
            m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            m.WriteU32(c.SP + 0x18, c.RA);
            // Bit 15 is the sign of the 16-bit coordinate; a negative bound is replaced by 0
            // before any compare.
            if ((int)c.A0 >= (int)0) {
                m.WriteU32(c.SP + 0x14, c.S1);
            } else {
                m.WriteU32(c.SP + 0x14, c.S1);
                c.S0 = 0x0;
            }
            c.V0 = 0x801A0000; // 2149187584
            c.V0 = m.ReadU8(c.V0 + 0x68F4);
            if (c.V0 != 0x0) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000; // 2148073472
                c.A0 = m.ReadU16(c.A0 + 0x7908);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019BE6C;
                RBO8_FindFirstEntityToTheLeft(c, m);
                c.V0 = 0x1;
                c.At = 0x801A0000; // 2149187584
                m.WriteU8(c.At + 0x68F4, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }

            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000; // 2148073472
            c.S1 = c.S1 + 0x7428; // 29736

            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801A0000; // 2149187584
                c.A1 = m.ReadU32(c.A1 + 0x68EC);
                c.V1 = m.ReadU16(c.A1 + 0x0);
                c.V0 = 0xFFFE;
                // 0xFFFE starts the list; backward walks stop on it and stay there.
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0;
                    break;
                }
                c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0;
                if (c.V0 != 0x0) { break; }
                // Same id and bit-table test as in RBO8_CreateEntitiesToTheRight.
                c.V0 = m.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xFF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 0x1;
                    c.V1 = m.ReadU32(c.V1 + 0x0);
                    c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0x0) { goto L_80016178; }
                }

                c.A0 = c.A1;
                c.RA = 0x8019BEF8;
                RBO8_CreateEntityWhenInVerticalRange(c, m);

            // Steps back one record for each crossed record.
            L_80016178:
                c.V0 = 0x801A0000; // 2149187584
                c.V0 = m.ReadU32(c.V0 + 0x68EC);
                c.V0 = c.V0 - 0xA;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68EC, c.V0);
            }

            c.RA = m.ReadU32(c.SP + 0x18);
            c.S1 = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }

        /// <summary>
        /// Same search as RBO8_FindFirstEntityToTheRight, but on the vertical cursor at 0x801A68F0,
        /// using the halfword at +2 of each record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_FindFirstEntityAbove(CpuContext c, IMemory m) {
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x801A0000; // 2149187584
                c.V1 = m.ReadU32(c.V1 + 0x68F0);
                c.V0 = m.ReadU16(c.V1 + 0x2);
                if (c.V0 == c.A1) {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0;
                } else {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0;
                    if (c.V0 == 0x0) { break; }
                }
                c.V0 = c.V1 + 0xA;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68F0, c.V0);
            }
        }

        /// <summary>
        /// Same search as RBO8_FindFirstEntityToTheLeft on the vertical cursor, comparing the
        /// halfword at +2. It stops on a value at most A0 or on 0xFFFE, and steps past 0xFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_FindFirstEntityBelow(CpuContext c, IMemory m) {
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801A0000; // 2149187584
                c.A1 = m.ReadU32(c.A1 + 0x68F0);
                c.V1 = m.ReadU16(c.A1 + 0x2);
                if (c.V1 == c.A3) {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0;
                } else {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0;
                    bool _d1 = c.V0 == 0x0;
                    bool _d2 = c.V1 == c.A2;
                    if (_d1 || _d2) { break; }
                }
                c.V0 = c.A1 - 0xA;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68F0, c.V0);
            }
        }

        /// <summary>
        /// Vertical counterpart of RBO8_CreateEntitiesToTheRight. It uses the cursor at 0x801A68F0,
        /// the flag byte at 0x801A68F8 and the halfword at 0x8009790C for re-seeking, and compares
        /// the halfword at +2. Crossed records go to RBO8_CreateEntityWhenInHorizontalRange, so a
        /// record passed vertically is created only if its first halfword is also inside the
        /// current horizontal window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntitiesAbove(CpuContext c, IMemory m) {
            c.V0 = 0x801A0000; // 2149187584
            c.V0 = m.ReadU8(c.V0 + 0x68F8);
            c.SP = c.SP - 0x20;
            m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 0x18, c.RA);
            if (c.V0 == 0x0) {
                m.WriteU32(c.SP + 0x14, c.S1);
            } else {
                m.WriteU32(c.SP + 0x14, c.S1);
                c.A0 = 0x80090000; // 2148073472
                c.A0 = m.ReadU16(c.A0 + 0x790C);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019C010;
                RBO8_FindFirstEntityAbove(c, m);
                c.At = 0x801A0000; // 2149187584
                m.WriteU8(c.At + 0x68F8, 0x0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000; // 2148073472
            c.S1 = c.S1 + 0x7428; // 29736

            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801A0000; // 2149187584
                c.A1 = m.ReadU32(c.A1 + 0x68F0);
                c.V1 = m.ReadU16(c.A1 + 0x2);
                c.V0 = 0xFFFF;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0;
                    break;
                }
                c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0;
                if (c.V0 != 0x0) { break; }
                // Same id and bit-table test as the horizontal walks.
                c.V0 = m.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xFF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 0x1;
                    c.V1 = m.ReadU32(c.V1 + 0x0);
                    c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0x0) { goto L_8001658C; }
                }

                // That range check reads +0, +4 and the byte at +6 of this record.
                c.A0 = c.A1;
                c.RA = 0x8019C098;
                RBO8_CreateEntityWhenInHorizontalRange(c, m);

            L_8001658C:
                c.V0 = 0x801A0000; // 2149187584
                c.V0 = m.ReadU32(c.V0 + 0x68F0);
                c.V0 = c.V0 + 0xA;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68F0, c.V0);
            }

            c.RA = m.ReadU32(c.SP + 0x18);
            c.S1 = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }

        /// <summary>
        /// Vertical counterpart of RBO8_CreateEntitiesToTheLeft. It clamps a negative bound to 0.
        /// When the flag byte at 0x801A68F8 is zero, it re-seeks with RBO8_FindFirstEntityBelow and
        /// then sets the flag to 1. It walks the vertical cursor backward while the halfword at +2
        /// is at least the bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_CreateEntitiesBelow(CpuContext c, IMemory m) {
            c.SP = c.SP - 0x20;
            m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            m.WriteU32(c.SP + 0x18, c.RA);
            if ((int)c.A0 >= (int)0) {
                m.WriteU32(c.SP + 0x14, c.S1);
            } else {
                m.WriteU32(c.SP + 0x14, c.S1);
                c.S0 = 0x0;
            }
            c.V0 = 0x801A0000; // 2149187584
            c.V0 = m.ReadU8(c.V0 + 0x68F8);
            if (c.V0 != 0x0) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000; // 2148073472
                c.A0 = m.ReadU16(c.A0 + 0x790C);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019C120;
                RBO8_FindFirstEntityBelow(c, m);
                c.V0 = 0x1;
                c.At = 0x801A0000; // 2149187584
                m.WriteU8(c.At + 0x68F8, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }

            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000; // 2148073472
            c.S1 = c.S1 + 0x7428; // 29736

            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801A0000; // 2149187584
                c.A1 = m.ReadU32(c.A1 + 0x68F0);
                c.V1 = m.ReadU16(c.A1 + 0x2);
                c.V0 = 0xFFFE;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0;
                    break;
                }
                c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0;
                if (c.V0 != 0x0) { break; }
                // Same id and bit-table test.
                c.V0 = m.ReadU16(c.A1 + 0x6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xFF;
                c.V1 = c.A0 & 0xFF;
                c.V0 = 0xFF;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1F;
                    c.V0 = 0x1;
                    c.V1 = m.ReadU32(c.V1 + 0x0);
                    c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0x0) { goto L_8001671C; }
                }

                c.A0 = c.A1;
                c.RA = 0x8019C1AC;
                RBO8_CreateEntityWhenInHorizontalRange(c, m);

            L_8001671C:
                c.V0 = 0x801A0000; // 2149187584
                c.V0 = m.ReadU32(c.V0 + 0x68F0);
                c.V0 = c.V0 - 0xA;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68F0, c.V0);
            }

            c.RA = m.ReadU32(c.SP + 0x18);
            c.S1 = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }

        /// <summary>
        /// Runs the room setup first, so WidescreenPatch.PostInitRoomEntities runs with both
        /// cursors and both flag bytes already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_InitRoomEntities(CpuContext c, IMemory m) {
            RBO8_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// A0 is a room index into two 4-byte pointer tables, at +0x7C8 and +0x89C from 0x80180000.
        /// The first gives the horizontal list and the second the vertical list, and both are
        /// stored straight into the cursors. A horizontal list whose first halfword is not 0xFFFE
        /// holds weighted variants and is resolved below. Then both flags are cleared, records up
        /// to the right window edge are created, and the vertical cursor is only seeked, with no
        /// vertical creation here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_InitRoomEntities_Impl(CpuContext c, IMemory m) {
            c.SP = c.SP - 0x20;
            c.A0 = c.A0 << 2;
            m.WriteU32(c.SP + 0x18, c.RA);
            m.WriteU32(c.SP + 0x14, c.S1);
            m.WriteU32(c.SP + 0x10, c.S0);
            c.At = 0x80180000; // 2149056512
            c.At = c.At + c.A0;
            c.A1 = m.ReadU32(c.At + 0x7C8);
            c.At = 0x80180000; // 2149056512
            c.At = c.At + c.A0;
            c.V0 = m.ReadU32(c.At + 0x89C);
            c.S1 = 0x80070000; // 2147942400
            c.S1 = c.S1 + 0x3084; // 12420
            c.At = 0x801A0000; // 2149187584
            m.WriteU32(c.At + 0x68EC, c.A1);
            c.At = 0x801A0000; // 2149187584
            m.WriteU32(c.At + 0x68F0, c.V0);
            c.V1 = m.ReadU16(c.A1 + 0x0);
            c.V0 = 0xFFFE;
            // Variant layout: after the first halfword come 6-byte entries, each a weight followed
            // by a list pointer split into a low halfword at +2 and a high halfword at +4.
            if (c.V1 == c.V0) {
                c.V0 = c.A1 + 0x2;
            } else {
                c.V0 = c.A1 + 0x2;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68EC, c.V0);
                c.RA = 0x8019C248;
                // The low byte of the random value is the roll, and A1 counts the entries passed
                // over.
                Random_rbo8(c, m);
                c.A0 = c.V0 & 0xFF;
                c.A1 = 0x0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = 0x801A0000; // 2149187584
                    c.V1 = m.ReadU32(c.V1 + 0x68EC);
                    c.V0 = c.V1 + 0x2;
                    c.At = 0x801A0000; // 2149187584
                    m.WriteU32(c.At + 0x68EC, c.V0);
                    // The roll has each weight subtracted in turn, and the entry where the 16-bit
                    // result first goes negative is picked. Example: roll 100 with weights 60 and
                    // 50: 100-60 = 40 continues, then 40-50 = -10 picks entry 1. The horizontal
                    // cursor serves as the loop pointer here.
                    c.V0 = m.ReadU16(c.V1 + 0x0);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < (int)0) {
                        c.V0 = c.V1 + 0x6;
                        break;
                    }
                    c.V0 = c.V1 + 0x6;
                    c.At = 0x801A0000; // 2149187584
                    m.WriteU32(c.At + 0x68EC, c.V0);
                    c.A1 = c.A1 + 0x1;
                }
                // The picked entry's two halfwords are joined into the real horizontal list
                // pointer.
                c.V0 = m.ReadU16(c.V1 + 0x4);
                c.V1 = m.ReadU16(c.V1 + 0x2);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68EC, c.V0);
                // The vertical table has a 4-byte header and then one split 4-byte pointer per
                // variant. The same index selects it at +4 + 4*A1, where the >>14 sign-extends and
                // scales by 4. Example: A1 = 1 reads at +8.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 0x801A0000; // 2149187584
                c.V1 = m.ReadU32(c.V1 + 0x68F0);
                c.V0 = c.V0 + 0x4;
                c.V0 = c.V0 + c.V1;
                c.V1 = m.ReadU16(c.V0 + 0x2);
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68F0, c.V0);
                c.V0 = m.ReadU16(c.V0 + 0x0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 0x801A0000; // 2149187584
                m.WriteU32(c.At + 0x68F0, c.V1);
            }
            // The halfword at +0xA of the block at 0x80073084 is the value
            // RBO8_CreateEntityWhenInHorizontalRange_Impl reads at 0x8007308E. The window is again
            // [v-0x40 clamped to 0, v+0x140].
            c.A0 = m.ReadU16(c.S1 + 0xA);
            c.V0 = c.A0 - 0x40;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= (int)0) {
                c.S0 = c.A0 + 0x140;
            } else {
                c.S0 = c.A0 + 0x140;
                c.A1 = 0x0;
            }
            c.A0 = c.A1 << 16;
            c.At = 0x801A0000; // 2149187584
            // With both flags zero, the first rightward or upward walk does not re-seek, while the
            // first leftward or downward walk does.
            m.WriteU8(c.At + 0x68F4, (byte)0x0);
            c.At = 0x801A0000; // 2149187584
            m.WriteU8(c.At + 0x68F8, (byte)0x0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019C320;
            // Seek to the first record at or beyond the left edge, then create every record from
            // there up to the right edge.
            RBO8_FindFirstEntityToTheRight(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019C32C;
            RBO8_CreateEntitiesToTheRight(c, m);
            // The vertical cursor is placed at w+0x120 from the halfword at +0xE, the same bound
            // RBO8_UpdateRoomPosition_Impl passes to RBO8_CreateEntitiesAbove.
            c.A0 = m.ReadU16(c.S1 + 0xE);
            c.A0 = c.A0 + 0x120;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019C344;
            RBO8_FindFirstEntityAbove(c, m);
            c.RA = m.ReadU32(c.SP + 0x18);
            c.S1 = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }

        /// <summary>
        /// PreHook.Run is given WidescreenPatch.UpdateRoomPositionWide; when it returns false,
        /// RBO8_UpdateRoomPosition_Impl is not run for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_UpdateRoomPosition(CpuContext c, IMemory m) {
            if (!PreHook.Run((_c, _m) => WidescreenPatch.UpdateRoomPositionWide(_c, _m), c, m)) return;
            RBO8_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Reads the signed words at 0x80097908 and 0x8009790C. Zero leaves that axis alone,
        /// positive walks forward and negative walks backward. The horizontal bound is v+0x140
        /// forward or v-0x40 backward, with v the halfword at 0x8007308E. The vertical bound is
        /// w+0x120 or w-0x40, with w at +0xE of S0. Example: a positive first word with v = 0x200
        /// creates records up to 0x340.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_UpdateRoomPosition_Impl(CpuContext c, IMemory m) {
            c.V0 = 0x80090000; // 2148073472
            c.V0 = m.ReadU32(c.V0 + 0x7908);
            c.SP = c.SP - 0x18;
            m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = 0x80070000; // 2147942400
            c.S0 = c.S0 + 0x3084; // 12420
            if (c.V0 == 0x0) {
                m.WriteU32(c.SP + 0x14, c.RA);
            } else {
                m.WriteU32(c.SP + 0x14, c.RA);
                c.A0 = 0x80070000; // 2147942400
                c.A0 = m.ReadU16(c.A0 + 0x308E); // 12430
                // The sign test is made on the whole 32-bit word, not on a halfword.
                if ((int)c.V0 > (int)0) {
                    c.A0 = c.A0 + 0x140;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x8019C39C;
                    RBO8_CreateEntitiesToTheRight(c, m);
                } else {
                    // A negative bound here is replaced by 0 inside RBO8_CreateEntitiesToTheLeft.
                    c.A0 = c.A0 - 0x40;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x8019C3B4;
                    RBO8_CreateEntitiesToTheLeft(c, m);
                }
            }

            c.V0 = 0x80090000; // 2148073472
            c.V0 = m.ReadU32(c.V0 + 0x790C);
            if (c.V0 != 0x0) {
                c.A0 = m.ReadU16(c.S0 + 0xE);
                if ((int)c.V0 > (int)0) {
                    c.A0 = c.A0 + 0x120;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x8019C3E4;
                    RBO8_CreateEntitiesAbove(c, m);
                } else {
                    // A negative bound here is replaced by 0 inside RBO8_CreateEntitiesBelow.
                    c.A0 = c.A0 - 0x40;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x8019C3FC;
                    RBO8_CreateEntitiesBelow(c, m);
                }
            }

            c.RA = m.ReadU32(c.SP + 0x14);
            c.S0 = m.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }
    }
}
