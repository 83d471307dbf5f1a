/*
 * Manages 188-byte records kept in a fixed table: it clears one record or a run of them, sets one
 * bit per record in a bitmap, steps frame animations, and moves and probes the record named by a
 * pointer held at 0x80070000 - 0x3C48. Every method takes its arguments in A0–A3 of the CpuContext
 * and returns in V0. Each one that calls out saves the S registers and RA it uses in a frame
 * carved from SP and restores them before leaving. Animation state lives in the halfwords at
 * offsets 80, 82 and 86 and the byte at 187. Motion uses the words at 0, 4, 8 and 12 and the flag
 * word at 52. RBO7_UnkCollisionFunc3 steps position and velocity through func_801996A0 and
 * RBO7_FallEntity before it probes, and both collision methods probe through a function pointer
 * read from 0x80040000 - 0x3844.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rbo7 {
        /// <summary>
        /// Clears the record whose address is in A0. When bit 0x800000 of its flag word at offset
        /// 52 is set, it first calls the function pointer stored at 0x80040000 - 0x384C with A0 set
        /// to the word at offset 100, which is read before the record is zeroed. It then writes 47
        /// zero words, 188 bytes, matching the record stride used by RBO7_DestroyEntitiesFromIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_rbo7(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the record pointer across the dispatched call because A0 is reused for that
            // call's argument.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 0x800000u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u) {
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
                c.A0 = mem.ReadU32(c.S0 + 100u);
                c.RA = 0x80199324u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
            // The store comes before the test, so V1 runs from 1 to 47 and offsets 0 through 184
            // are zeroed; A0 advances only when another store follows.
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1u;
                c.V0 = (((int)c.V1 < (int)c.A1) ? 1u : 0u);
                if (c.V0 == 0u) {
                    break;
                }
                c.A0 = c.A0 + 4u;
            }
            c.A0 = c.A0 + 4u;
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Clears every record from the index in A0 to the end of the table, calling the routine at
        /// 0x801992EC once per record with A0 pointing at it. Only the low 16 bits of A0 count,
        /// sign-extended. The table starts at 0x800733D8 and ends before 0x8007EF1C, which is 255
        /// records of 188 bytes, so an index of 255 or more makes no call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_DestroyEntitiesFromIndex(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            // Shifting up and then arithmetic-shifting down sign-extends the low halfword, so
            // 0x0001FFFF becomes -1.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Multiplies by 188 with shifts and adds: ((3a << 4) - a) << 2 = 47a * 4. For index 2
            // the steps give 6, 96, 94 and 376, so S0 starts at 0x800733D8 + 376.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x33D8u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 - 0x10E4u;
            // The compare is unsigned, and the loop runs only when the start lies before the end.
            // S1 keeps the end across the calls.
            c.V0 = ((c.S0 < c.V1) ? 1u : 0u);
            mem.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u) {
                // S1 is saved on both paths because it is restored unconditionally on exit.
                mem.WriteU32(c.SP + 20u, c.S1);
            } else {
                mem.WriteU32(c.SP + 20u, c.S1);
                c.S1 = c.V1;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801993ACu;
                    Dispatcher.Call(c, m, 0x801992ECu);
                    c.S0 = c.S0 + 188u;
                    c.V0 = ((c.S0 < c.S1) ? 1u : 0u);
                } while (c.V0 != 0u);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Sets one bit in a bitmap of 32-bit words at 0x80097428, chosen by the halfword at offset
        /// 50 of the record in A0. A value of zero sets nothing and returns at once. Otherwise n =
        /// value - 1 selects word n &gt;&gt; 5 and bit n &amp; 31: a value of 40 gives n = 39, the
        /// word at base + 4 and mask 0x80. Bits are only set here, so repeating a call changes
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_PreventEntityFromRespawning(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = mem.ReadU16(c.A0 + 50u);
            if (c.A0 == 0u) {
                c.A0 = c.A0 - 1u;
                return;
            }
            c.A0 = c.A0 - 1u;
            c.V1 = c.A0 >> 5;
            // n is at most 0xFFFE, so the word index is at most 2047 and the bitmap touched spans
            // at most 8 KB.
            c.V1 = c.V1 & 0xFFFFu;
            c.V0 = 0x80090000u;
            c.V0 = c.V0 + 0x7428u;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.A1 = mem.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)(c.A0 & 31));
            c.V0 = c.V0 | c.A1;
            mem.WriteU32(c.V1, c.V0);
        }

        /// <summary>
        /// Advances a frame animation for the record in A1 using a table at A0 of two-byte entries:
        /// a duration byte, then a byte copied to offset 86. Offset 80 is the next entry index and
        /// offset 82 a countdown. V0 returns 1 while the countdown runs, 0x81 when an entry was
        /// loaded, and 0 on a restart at a zero duration byte or a stop at 0xFF. With table {3,10,
        /// 5,11, 0}, starting from index 0: it loads 3, sets 86 to 10, moves to index 1, counts
        /// down to 2 and returns 0x81.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_AnimateEntity(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A3 = 0u;
            // The index is doubled into a byte offset and kept to 16 bits, so index 3 reads bytes
            // 6 and 7.
            c.V0 = mem.ReadU16(c.A1 + 80u);
            c.V1 = mem.ReadU16(c.A1 + 82u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 0xFFFFu;
            // The countdown is tested as a signed halfword; any nonzero value skips to the
            // countdown at label_0.
            c.V1 = (uint)(short)c.V1;
            if (c.V1 != 0u) {
                c.A2 = c.A0 + c.V0;
            } else {
                c.A2 = c.A0 + c.V0;
                c.V1 = mem.ReadU8(c.A2);
                // A zero duration byte ends a pass; the block after this one restarts from entry
                // 0.
                if (c.V1 == 0u) {
                    c.V0 = 0xFFu;
                } else {
                    c.V0 = 0xFFu;
                    // An 0xFF byte stops the animation. Nothing is written and V0 is 0, so every
                    // later call sees the same entry until offsets 80 or 82 change.
                    if (c.V1 != c.V0) {
                        c.A3 = 128u;
                    } else {
                        c.A3 = 128u;
                        c.V0 = 0u;
                        return;
                    }
                    // Loads the duration into the countdown and the second byte into offset 86,
                    // then advances the index. A2 ends two bytes on, and label_0 uses it to reread
                    // that second byte.
                    c.V0 = mem.ReadU8(c.A2);
                    c.A2 = c.A2 + 1u;
                    mem.WriteU16(c.A1 + 82u, (ushort)c.V0);
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = mem.ReadU16(c.A1 + 80u);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.A1 + 80u, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 86u, (ushort)c.V1);
                    goto label_0;
                }
                // On a restart the first entry is loaded and the index is set to 1. Unlike a
                // normal load, the countdown is not decremented on this call and V0 is 0.
                c.A2 = c.A0;
                mem.WriteU16(c.A1 + 80u, 0);
                mem.WriteU16(c.A1 + 82u, 0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = 0u;
                mem.WriteU16(c.A1 + 82u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1 + 80u);
                c.A0 = mem.ReadU8(c.A2 + 1u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.A1 + 80u, (ushort)c.V1);
                mem.WriteU16(c.A1 + 86u, (ushort)c.A0);
                return;
            }
            // Shared tail: decrements the countdown and rewrites offset 86 from the byte just
            // before A2, the second byte of the latest entry. V0 becomes 1, or 0x81 when a fresh
            // load set A3 to 128.
            label_0:
            c.V1 = mem.ReadU16(c.A1 + 82u);
            c.V0 = c.A3 | 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.A2 - 1u);
            c.V0 = c.V0 & 0xFFu;
            mem.WriteU16(c.A1 + 86u, (ushort)c.V1);
        }

        /// <summary>
        /// Works like RBO7_AnimateEntity on the record in A1 and the table in A0, with the same
        /// return codes, but every loaded duration has the byte at offset 187 added. That byte is
        /// rerolled only on a restart, as Random_rbo7's result times (A2 &amp; 0xFF), shifted right
        /// by 8. For A2 = 64 and a random result of 200, 12800 &gt;&gt; 8 = 50, so a duration byte
        /// of 3 gives a countdown of 53.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_UnkAnimFunc(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 80u);
            c.A1 = 0u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 0xFFFFu;
            // S1 walks the table, and S2 holds A2 across the Random_rbo7 call.
            c.S1 = c.A0 + c.V0;
            c.V0 = mem.ReadU16(c.S0 + 82u);
            c.V0 = (uint)(short)c.V0;
            if (c.V0 != 0u) {
                c.S2 = c.A2;
            } else {
                c.S2 = c.A2;
                c.V1 = mem.ReadU8(c.S1);
                if (c.V1 == 0u) {
                    c.V0 = 0xFFu;
                } else {
                    c.V0 = 0xFFu;
                    if (c.V1 != c.V0) {
                        c.A1 = 128u;
                    } else {
                        c.A1 = 128u;
                        c.V0 = 0u;
                        goto label_9;
                    }
                    c.V0 = mem.ReadU8(c.S1);
                    c.S1 = c.S1 + 1u;
                    c.V1 = mem.ReadU8(c.S0 + 187u);
                    // The duration byte plus the byte at 187 is stored as a halfword, so it can
                    // reach 510.
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 82u, (ushort)c.V0);
                    c.V1 = mem.ReadU8(c.S1);
                    c.V0 = mem.ReadU16(c.S0 + 80u);
                    c.S1 = c.S1 + 1u;
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 80u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
                    goto label_0;
                }
                c.S1 = c.A0;
                mem.WriteU16(c.S0 + 80u, 0);
                mem.WriteU16(c.S0 + 82u, 0);
                c.RA = 0x80199574u;
                // Random_rbo7 runs only on a restart, before the first entry is reloaded, so the
                // added delay stays the same for a whole pass through the table.
                Random_rbo7(c, m);
                c.V1 = c.S2 & 0xFFu;
                // This is a signed multiply. Only the low 32 bits in LO are used; they are
                // arithmetic-shifted right by 8 and truncated to a byte at offset 187.
                c.LO = (uint)((int)c.V1 * (int)c.V0);
                c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU8(c.S0 + 187u, (byte)c.V0);
                c.V1 = mem.ReadU8(c.S1);
                c.A0 = mem.ReadU8(c.S0 + 187u);
                c.V0 = 0u;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S0 + 82u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S0 + 80u);
                c.A0 = mem.ReadU8(c.S1 + 1u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 80u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 86u, (ushort)c.A0);
                goto label_9;
            }
            label_0:
            c.V1 = mem.ReadU16(c.S0 + 82u);
            c.V0 = c.A1 | 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.S1 - 1u);
            c.V0 = c.V0 & 0xFFu;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
            label_9:
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Returns in V0 the distance between the halfword at offset 2 of the pointed-to record and
        /// the halfword at 0x800733DA, which is offset 2 of the first table record. For 100 and 130
        /// the difference has 0xFFE2 as its low halfword; that value tests negative and is negated
        /// to 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_GetDistanceToPlayerX(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.V1 = mem.ReadU16(c.V0 + 2u);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33DAu);
            // Both halfwords are read unsigned, so only the low 16 bits of the difference count;
            // shifting them to the top exposes their sign bit.
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 16;
            if ((c.V0 & 0x80000000u) == 0) {
                c.A0 = c.V1;
            } else {
                c.A0 = c.V1;
                c.A0 = 0u - c.V1;
            }
            // The result is the sign-extended low halfword of A0.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Measures offset 6 of the same two records. Both halfwords are sign-extended first and
        /// the absolute value is taken on 32 bits, so 10 and -20 give 30 with no 16-bit wrap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80199628(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DEu);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
                c.V0 = 0u - c.V0;
        }

        /// <summary>
        /// Returns a two-bit code comparing the first table record with the pointed-to record as
        /// signed halfwords. Bit 0x1 is set when the table record's offset 2 is the smaller, and
        /// bit 0x2 when its offset 6 is. The table record at (40, 90) against (50, 80) gives V0 =
        /// 1, and equal values leave a bit clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_GetSideToPlayer(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DAu);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2u);
            c.A1 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DEu);
            c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.A0 = c.A1;
            } else {
                c.A0 = c.A1;
                c.A0 = c.A1 | 2u;
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// Adds the words at offsets 8 and 12 of the pointed-to record to its words at 0 and 4,
        /// with 32-bit wraparound. The halfwords at offsets 2 and 6 that other methods read lie
        /// inside these words, so they move as a result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801996A0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.V1 = mem.ReadU32(c.V0 + 0u);
            c.A1 = mem.ReadU32(c.V0 + 8u);
            c.A0 = mem.ReadU32(c.V0 + 4u);
            c.A2 = mem.ReadU32(c.V0 + 12u);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0, c.V1);
            mem.WriteU32(c.V0 + 4u, c.A0);
        }

        /// <summary>
        /// Adds 0x4000 to the word at offset 12 of the pointed-to record while it is at most
        /// 0x5FFFF, compared as signed. The test comes before the add, so 0x5C000 becomes 0x60000
        /// and then stays there, while 0x5FFFF becomes 0x63FFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_FallEntity(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
            c.V0 = 0x50000u;
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 | 0xFFFFu;
            c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V0 = c.V1 + 0x4000u;
            } else {
                c.V0 = c.V1 + 0x4000u;
                mem.WriteU32(c.A0 + 12u, c.V0);
            }
        }

        /// <summary>
        /// Moves the pointed-to record and then probes up to four points, found by adding halfword
        /// offset pairs read from A0 one after another to the record's halfwords at 2 and 6. Each
        /// probe calls the function pointer at 0x8003C7BC with the point in A0/A1 and a buffer in
        /// A2. A hit returns 1, zeroes the words at 8 and 12, shifts offset 6 by the halfword at
        /// the buffer's offset 24 and clears flag 0x10000000 at offset 52. Bit 0x4 returns 4, and
        /// otherwise it returns 0 with that flag set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_UnkCollisionFunc3(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 136u;
            mem.WriteU32(c.SP + 104u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 128u, c.RA);
            mem.WriteU32(c.SP + 124u, c.S7);
            mem.WriteU32(c.SP + 120u, c.S6);
            mem.WriteU32(c.SP + 116u, c.S5);
            mem.WriteU32(c.SP + 112u, c.S4);
            mem.WriteU32(c.SP + 108u, c.S3);
            mem.WriteU32(c.SP + 100u, c.S1);
            mem.WriteU32(c.SP + 96u, c.S0);
            // Position and the word at 12 are updated before any probe, so every probe uses this
            // call's new position.
            c.RA = 0x8019972Cu;
            func_801996A0(c, m);
            c.RA = 0x80199734u;
            RBO7_FallEntity(c, m);
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
            c.V0 = mem.ReadU32(c.A1 + 12u);
            // The probes run only when the word at offset 12 is non-negative; otherwise control
            // goes straight to setting the flag and returning 0.
            if ((c.V0 & 0x80000000u) == 0) {
                c.S3 = 0u;
                c.S7 = 0x80040000u;
                c.S7 = c.S7 - 0x3844u;
                // S6 = 0xEFFFFFFF; ANDed with the flag word it clears only bit 0x10000000.
                c.S6 = 0xEFFF0000u;
                c.S6 = c.S6 | 0xFFFFu;
                c.S4 = mem.ReadU16(c.A1 + 2u);
                c.S5 = mem.ReadU16(c.A1 + 6u);
                do {
                    Interrupts.Poll(c, m);
                    // Offsets are read unsigned and summed on 32 bits, and the low halfword is
                    // sign-extended afterwards, so they act as signed: 100 plus 0xFFF8 gives
                    // 0x1005C, whose low halfword is 92, that is 100 - 8.
                    c.V1 = mem.ReadU16(c.S2);
                    c.S2 = c.S2 + 2u;
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = mem.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = 0x801997B4u;
                    Dispatcher.Call(c, m, c.V0);
                    // Only the first word of the buffer at SP+16 is tested, and its bit 0x8000
                    // chooses between the two sets of tests below.
                    c.A0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.A0 & 0x8000u;
                    if (c.V0 == 0u) {
                        c.S2 = c.S2 + 2u;
                    } else {
                        c.S2 = c.S2 + 2u;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        // With bit 0x8000 set, the probe with S3 == 1 is decided here from bit 0x1
                        // alone; every other probe goes on to the tests at label_0.
                        if (c.V0 != c.V1) {
                            c.V0 = c.A0 & 5u;
                            goto label_0;
                        }
                        c.V0 = c.A0 & 5u;
                        c.V0 = c.A0 & 1u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S3 + 1u;
                            goto label_1;
                        }
                        c.V0 = c.S3 + 1u;
                        c.A0 = c.S1;
                        // A second probe at the same first coordinate and the second coordinate
                        // minus 8, into the buffer at SP+56. The hit stands only when that result
                        // lacks bit 0x1.
                        c.A1 = c.S0 - 8u;
                        c.A2 = c.SP + 56u;
                        c.V0 = mem.ReadU32(c.S7);
                        c.A3 = 0u;
                        c.RA = 0x80199804u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 56u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = c.S3 + 1u;
                            goto label_1;
                        }
                        c.V0 = c.S3 + 1u;
                        c.A1 = 0x80070000u;
                        c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
                        // SP+40 lies before the SP+56 buffer, so the halfword used here comes from
                        // the first probe's result.
                        c.A2 = mem.ReadU16(c.SP + 40u);
                        c.A0 = mem.ReadU16(c.A1 + 6u);
                        c.V1 = mem.ReadU32(c.A1 + 52u);
                        c.V0 = 1u;
                        mem.WriteU32(c.A1 + 8u, 0u);
                        mem.WriteU32(c.A1 + 12u, 0u);
                        // This path adds 4 to offset 6 on top of the result's halfword; the
                        // matching path after label_0 adds only the halfword.
                        c.A0 = c.A0 + 4u;
                        c.A0 = c.A0 + c.A2;
                        c.V1 = c.V1 & c.S6;
                        mem.WriteU16(c.A1 + 6u, (ushort)c.A0);
                        mem.WriteU32(c.A1 + 52u, c.V1);
                        goto label_2;
                    }
                    c.V0 = c.A0 & 5u;
                    // If neither bit 0x1 nor bit 0x4 is set, or S3 == 1, the scan moves to the
                    // next point. Otherwise bit 0x4 clears flag 0x10000000 and returns 4, and bit
                    // 0x1 alone gets the same second probe at the second coordinate minus 8.
                    label_0:
                    if (c.V0 == 0u) {
                        c.V0 = c.S3 + 1u;
                    } else {
                        c.V0 = c.S3 + 1u;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 == c.V1) {
                            c.V0 = c.S3 + 1u;
                        } else {
                            c.V0 = c.S3 + 1u;
                            c.V0 = c.A0 & 4u;
                            if (c.V0 == 0u) {
                                c.V0 = 4u;
                            } else {
                                c.V0 = 4u;
                                c.A0 = 0x80070000u;
                                c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                                c.V1 = mem.ReadU32(c.A0 + 52u);
                                c.V1 = c.V1 & c.S6;
                                mem.WriteU32(c.A0 + 52u, c.V1);
                                goto label_2;
                            }
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - 8u;
                            c.A2 = c.SP + 56u;
                            c.V0 = 0x80040000u;
                            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                            c.A3 = 0u;
                            c.RA = 0x801998C8u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 56u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u) {
                                c.V0 = c.S3 + 1u;
                            } else {
                                c.V0 = c.S3 + 1u;
                                c.A1 = 0x80070000u;
                                c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
                                c.A2 = mem.ReadU16(c.SP + 40u);
                                c.V1 = mem.ReadU16(c.A1 + 6u);
                                c.A0 = mem.ReadU32(c.A1 + 52u);
                                c.V0 = 1u;
                                mem.WriteU32(c.A1 + 8u, 0u);
                                mem.WriteU32(c.A1 + 12u, 0u);
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                mem.WriteU16(c.A1 + 6u, (ushort)c.V1);
                                mem.WriteU32(c.A1 + 52u, c.A0);
                                goto label_2;
                            }
                        }
                    }
                    // S3 counts probes as a signed halfword, and the scan ends after the fourth
                    // point.
                    label_1:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (((int)c.V0 < 4) ? 1u : 0u);
                } while (c.V0 != 0u);
            }
            // Reached when the word at 12 is negative or no probe stopped the scan; it sets flag
            // 0x10000000 and returns 0.
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = 0u;
            c.A0 = mem.ReadU32(c.V1 + 52u);
            c.A1 = 0x10000000u;
            c.A0 = c.A0 | c.A1;
            mem.WriteU32(c.V1 + 52u, c.A0);
            label_2:
            c.RA = mem.ReadU32(c.SP + 128u);
            c.S7 = mem.ReadU32(c.SP + 124u);
            c.S6 = mem.ReadU32(c.SP + 120u);
            c.S5 = mem.ReadU32(c.SP + 116u);
            c.S4 = mem.ReadU32(c.SP + 112u);
            c.S3 = mem.ReadU32(c.SP + 108u);
            c.S2 = mem.ReadU32(c.SP + 104u);
            c.S1 = mem.ReadU32(c.SP + 100u);
            c.S0 = mem.ReadU32(c.SP + 96u);
            c.SP = c.SP + 136u;
        }

        /// <summary>
        /// Adds the word at 8 to the word at 0 of the pointed-to record, adds 3 to offset 6, and
        /// probes through the function pointer at 0x8003C7BC using four halfword offsets read from
        /// A0. If the first probe lacks bit 0x1, V0 is 0. Otherwise offset 6 shifts by the result's
        /// halfword at offset 24, and a zero word at 8 returns 1. A nonzero word at 8 leads to side
        /// probes that return 1, 0x61, 0x80 or 0xFF; the last two undo the move and zero the word
        /// at 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_UnkCollisionFunc2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = mem.ReadU32(c.V1 + 8u);
            // The +3 on offset 6 is stored at once and is kept on every return path.
            c.T0 = mem.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3u;
            mem.WriteU32(c.V1, c.V0);
            mem.WriteU16(c.V1 + 6u, (ushort)c.T0);
            // Offset 2 is read after the word at 0 was updated, so the first probe uses the moved
            // position.
            c.V1 = mem.ReadU16(c.V1 + 2u);
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2u;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3844u);
            // S2 keeps the first probe's second coordinate, before any result adjustment, as the
            // base for the side probes.
            c.S2 = c.T0;
            c.RA = 0x801999F4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.S0 = c.S0 + 2u;
            } else {
                c.S0 = c.S0 + 2u;
                c.V0 = 0u;
                goto label_1;
            }
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            c.A0 = mem.ReadU16(c.SP + 40u);
            c.V1 = mem.ReadU16(c.V0 + 6u);
            c.A1 = mem.ReadU32(c.V0 + 8u);
            c.V1 = c.V1 + c.A0;
            // The adjustment from the first result is stored before this test, so it holds even on
            // the early return of 1.
            if (c.A1 == 0) {
                mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
            } else {
                mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
                // The sign of the word at 8 picks the side: with S1 = 100 and an offset of 6, the
                // side point is 94 when the word is negative and 106 otherwise.
                if ((int)c.A1 < 0) {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.S1 - c.V0;
                } else {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16u;
                c.V0 = mem.ReadU16(c.S0);
                c.A3 = 0u;
                c.S0 = c.S2 + c.V0;
                // The first side probe uses the listed second coordinate minus 7. If its result
                // lacks bit 0x1, a further probe at that coordinate plus 8 follows.
                c.A1 = c.S0 - 7u;
                c.S2 = 0x80040000u;
                c.S2 = c.S2 - 0x3844u;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S2);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x80199A90u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u) {
                    c.V1 = c.V1 & 0x8002u;
                } else {
                    c.V1 = c.V1 & 0x8002u;
                    c.V0 = 2u;
                    // When bit 0x1 is set, the mask 0x8002 equal to 2 gives 0xFF and undoes the
                    // move; any other value gives 0x61 and keeps it.
                    if (c.V1 != c.V0) {
                        c.V0 = 0x61u;
                        goto label_1;
                    }
                    c.V0 = 0x61u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                    c.A0 = mem.ReadU32(c.V1 + 0u);
                    c.A1 = mem.ReadU32(c.V1 + 8u);
                    c.V0 = 0xFFu;
                    goto label_6;
                }
                c.A0 = c.S1;
                c.A1 = c.S0 + 8u;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16u;
                c.V0 = mem.ReadU32(c.S2);
                c.A3 = 0u;
                c.RA = 0x80199AF0u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V1 & 1u;
                // When the lower probe lacks bit 0x1, the result is 0x80 and the move is undone.
                // When bit 0x1 is set, the result is 1, or 0x61 if bit 0x8000 is also set.
                if (c.V0 == 0u) {
                    c.V1 = c.V1 & 0x8000u;
                } else {
                    c.V1 = c.V1 & 0x8000u;
                    if (c.V1 == 0u) {
                        c.V0 = 1u;
                        goto label_1;
                    }
                    c.V0 = 1u;
                    c.V0 = 0x61u;
                    goto label_1;
                }
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                c.A0 = mem.ReadU32(c.V1 + 0u);
                c.A1 = mem.ReadU32(c.V1 + 8u);
                c.V0 = 0x80u;
                // A1 was read before the word at 8 is zeroed, so the amount added at entry is
                // subtracted back from the word at 0.
                label_6:
                mem.WriteU32(c.V1 + 8u, 0u);
                c.A0 = c.A0 - c.A1;
                mem.WriteU32(c.V1, c.A0);
                goto label_1;
            }
            c.V0 = 1u;
            label_1:
            c.RA = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
    }
}
