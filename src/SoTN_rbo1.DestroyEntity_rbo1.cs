/*
 * Clears 188-byte entity records, marks a record's +50 halfword in a bitmask, steps byte-pair
 * animation scripts, compares the current record's coordinates with the first record of the table,
 * and moves the current record while probing points around it. Most helpers act on the record
 * whose pointer is stored in a fixed memory word, using halfwords at +2 and +6 and words at +0,
 * +4, +8, +12 and +52. Arguments arrive in A0 to A2 and results leave in V0. Methods that call
 * others save S registers and RA in a stack frame carved from SP and reload them before returning.
 * Calls to routines outside this class go through Dispatcher.Call with a target address, sometimes
 * one read from memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rbo1 {
        /// <summary>
        /// Clears the 188-byte record at A0. If bit 0x800000 (8388608) of the word at +52 is set,
        /// it first calls the routine whose address is stored at a fixed word, passing the word at
        /// +100 in A0. It then zeroes 47 consecutive words (47 × 4 = 188 bytes).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_rbo1(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The 24-byte frame holds S0 and RA, and both are reloaded at exit, so the caller's S0
            // survives.
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 &= c.V1;
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                // A0 is overwritten here, which is why the record address was kept in S0 at entry
                // and copied back before the clearing loop.
                c.A0 = mem.ReadU32(c.S0 + 100u);
                c.RA = 2149156244u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
            // The counter is tested after each store, so exactly 47 words are written. V1 reaches
            // 47 after the 47th write, 47 < 47 fails, and the loop exits before advancing A0
            // again.
            do {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0 + 0, 0u);
                c.V1 += 1u;
                c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A0 += 4u;
            } while (true);
            // Leaves A0 at record + 188 on return. The cleared words include the +52 and +100
            // words read above.
            c.A0 += 4u;
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
            return;
        }

        /// <summary>
        /// Destroys every record from a signed 16-bit index up to the end of the table, calling
        /// DestroyEntity_rbo1 on each 188-byte slot in turn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_DestroyEntitiesFromIndex(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32u;
            // Shifting left and then arithmetic right sign-extends the low 16 bits, so the index
            // is treated as a signed halfword.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Computes index × 188 with shifts and adds: a + 2a = 3a, × 16 = 48a, − a = 47a, × 4 =
            // 188a. Index 3 gives byte offset 564.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 13272u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0 is the first slot to destroy. The limit in V1 lies 47940 bytes past the base,
            // which is 255 slots of 188 bytes, and the comparison is unsigned.
            c.S0 = c.V0 + c.V1;
            c.V1 = 2148007936u;
            c.V1 = c.V1 - 4324u;
            c.V0 = (uint)((c.S0 < c.V1) ? 1 : 0);
            mem.WriteU32(c.SP + 24u, c.RA);
            // The loop below is a do-while, so this guard keeps an index of 255 or more from
            // destroying anything. S1 is saved on both paths because both paths reload it at exit.
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 20u, c.S1);
            } else {
                mem.WriteU32(c.SP + 20u, c.S1);
                // S1 holds the limit because DestroyEntity_rbo1 changes V0, V1, A0 and A1, while
                // it restores S0. For example, index 250 destroys slots 250 to 254, which is five
                // calls.
                c.S1 = c.V1;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149156380u;
                    DestroyEntity_rbo1(c, m);
                    c.S0 = c.S0 + 188u;
                    c.V0 = (uint)((c.S0 < c.S1) ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }

        /// <summary>
        /// Sets one bit in a word array, choosing the bit from the halfword at +50 of the record at
        /// A0 minus one. A halfword of 0 leaves memory untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_PreventEntityFromRespawning(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = mem.ReadU16(c.A0 + 50u);
            if (c.A0 == 0u) {
                // In the zero case A0 wraps to 0xFFFFFFFF, but nothing is written.
                c.A0 = c.A0 - 1u;
            } else {
                // For n = value − 1, the word index is n >> 5 and the bit is n & 31. Value 40
                // gives n = 39, word 1 (byte offset 4 from the array base) and bit 7, so mask 0x80
                // is ORed into that word.
                c.A0 = c.A0 - 1u;
                c.V1 = c.A0 >> 5;
                c.V1 = c.V1 & 65535u;
                c.V0 = 2148073472u;
                c.V0 = c.V0 + 29736u;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.A1 = mem.ReadU32(c.V1 + 0);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 | c.A1;
                mem.WriteU32(c.V1 + 0, c.V0);
            }
            return;
        }

        /// <summary>
        /// Steps a byte-pair script at A0 for the record at A1. Each pair is a duration byte
        /// followed by a frame byte. The record keeps the pair index at +80, the remaining duration
        /// at +82 and the current frame at +86. V0 returns 1 while a pair counts down, 129 when a
        /// new pair was loaded, and 0 when the script wrapped or reached a 255 terminator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_AnimateEntity(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A3 = 0u;
            c.V0 = mem.ReadU16(c.A1 + 80u);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82u);
            // Pair index × 2 is the byte offset of the current pair, truncated to 16 bits.
            c.V0 = c.V0 << 1;
            c.V0 &= 65535u;
            // A nonzero countdown only ticks; the script is read only once the countdown has
            // reached 0.
            if (c.V1 == 0u) {
                goto block_6_L1970;
            }
            c.A2 = c.A0 + c.V0;
            goto block_2;
            block_6_L1970:
            c.A2 = c.A0 + c.V0;
            c.V1 = mem.ReadU8(c.A2 + 0);
            // Duration byte 0 ends the script and restarts it at pair 0. Byte 255 returns 0
            // without changing any field.
            if (c.V1 == 0u) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    c.A3 = 128u;
                } else {
                    c.A3 = 128u;
                    c.V0 = 0u;
                    return;
                }
                // Loads the new pair: the duration goes to +82, the frame to +86, and the index
                // advances. A2 ends just past the pair, so block_2 reads the frame back from A2 −
                // 1.
                c.V0 = mem.ReadU8(c.A2 + 0);
                c.A2 += 1u;
                mem.WriteU16(c.A1 + 82u, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.A2 + 0);
                c.V0 = mem.ReadU16(c.A1 + 80u);
                c.A2 += 1u;
                c.V0 += 1u;
                mem.WriteU16(c.A1 + 80u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 86u, (ushort)c.V1);
                goto block_2;
            }
            // The restart loads pair 0 and sets the index to 1, but stores the duration without
            // the tick block_2 applies. With script {3,10, 2,11, 0}, calls return 129, 1, 1, 129,
            // 1, then 0 with +82 = 3 and frame 10.
            c.A2 = c.A0;
            mem.WriteU16(c.A1 + 80u, (ushort)0);
            mem.WriteU16(c.A1 + 82u, (ushort)0);
            c.V1 = mem.ReadU8(c.A2 + 0);
            c.V0 = 0u;
            mem.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.A1 + 80u);
            c.A0 = mem.ReadU8(c.A2 + 1);
            c.V1 += 1u;
            mem.WriteU16(c.A1 + 80u, (ushort)c.V1);
            mem.WriteU16(c.A1 + 86u, (ushort)c.A0);
            return;
            // Ticks the countdown and rewrites +86 from the frame byte just before A2. V0 is 1
            // here, or 129 when A3 was set by a fresh pair.
            block_2:
            c.V1 = mem.ReadU16(c.A1 + 82u);
            c.V0 = c.A3 | 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.A2 - 1u);
            c.V0 = c.V0 & 255u;
            mem.WriteU16(c.A1 + 86u, (ushort)c.V1);
            return;
        }

        /// <summary>
        /// Steps the same scripts as RBO1_AnimateEntity for the record at A1, but adds the byte at
        /// +187 to each loaded duration. On a wrap, that byte is first recomputed from A2 and from
        /// the value returned by a fixed dispatched routine. The return values match
        /// RBO1_AnimateEntity: 1 while ticking, 129 for a new pair, 0 for a wrap or 255 terminator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_UnkAnimFunc(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0, S1 and S2 hold the record, the script cursor and the A2 argument, so all three
            // survive the dispatched call on the wrap path.
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 80u);
            c.A1 = 0u;
            c.V0 = c.V0 << 1;
            c.V0 &= 65535u;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
            if (c.V0 == 0u) {
                goto block_6_L1980;
            }
            c.S2 = c.A2;
            goto block_2;
            block_6_L1980:
            c.S2 = c.A2;
            c.V1 = mem.ReadU8(c.S1 + 0);
            if (c.V1 == 0u) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    c.A1 = 128u;
                } else {
                    c.A1 = 128u;
                    c.V0 = 0u;
                    goto L1;
                }
                c.V0 = mem.ReadU8(c.S1 + 0);
                c.S1 += 1u;
                // The +187 delay is read as a byte, so every duration grows by 0 to 255.
                c.V1 = mem.ReadU8(c.S0 + 187u);
                c.V0 += c.V1;
                mem.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.S1 + 0);
                c.V0 = mem.ReadU16(c.S0 + 80u);
                c.S1 += 1u;
                c.V0 += 1u;
                mem.WriteU16(c.S0 + 80u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
                goto block_2;
            }
            c.S1 = c.A0;
            mem.WriteU16(c.S0 + 80u, (ushort)0);
            mem.WriteU16(c.S0 + 82u, (ushort)0);
            c.RA = 2149156836u;
            // The routine's V0 result is multiplied, signed, by the low byte of A2, shifted right
            // by 8, and stored as a byte. With A2 = 64 and a result of 200, 12800 >> 8 = 50, so a
            // first duration of 3 sets +82 to 53.
            Dispatcher.Call(c, m, 2149142852u);
            c.V1 = c.S2 & 255u;
            long mult_result = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)mult_result;
            c.HI = (uint)(mult_result >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            mem.WriteU8(c.S0 + 187u, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S1 + 0);
            c.A0 = mem.ReadU8(c.S0 + 187u);
            c.V0 = 0u;
            c.V1 += c.A0;
            mem.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 80u);
            c.A0 = mem.ReadU8(c.S1 + 1);
            c.V1 += 1u;
            mem.WriteU16(c.S0 + 80u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 86u, (ushort)c.A0);
            goto L1;
            // This is the same tick as in RBO1_AnimateEntity; the cursor sits past the pair, so S1
            // − 1 is its frame byte.
            block_2:
            c.V1 = mem.ReadU16(c.S0 + 82u);
            c.V0 = c.A1 | 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.S1 - 1u);
            c.V0 = c.V0 & 255u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
            L1:
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }

        /// <summary>
        /// Returns the absolute difference between the +2 halfword of the current record and that
        /// of the first slot of the table RBO1_DestroyEntitiesFromIndex walks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_GetDistanceToPlayerX(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = mem.ReadU16(c.V0 + 2u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            c.V1 = c.V1 - c.V0;
            // The sign is taken from the 16-bit difference, so 100 − 130 = −30 is negated and
            // comes back as 30.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0) {
                c.A0 = c.V1;
                goto block_4;
            }
            c.A0 = c.V1;
            c.A0 = 0u - c.V1;
            block_4:
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            return;
        }

        /// <summary>
        /// Works like RBO1_GetDistanceToPlayerX but on the +6 halfwords. Both values are
        /// sign-extended before subtracting, so the difference is a full 32-bit value and the
        /// result lies in 0 to 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80198898(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            return;
        }

        /// <summary>
        /// Returns a 2-bit mask. Bit 0 is set when the first slot's +2 halfword is less than the
        /// current record's, and bit 1 likewise for +6, both compared as signed. A first slot at
        /// (40, 100) and a record at (50, 80) give 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_GetSideToPlayer(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2u);
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = c.A1;
                goto block_4;
            }
            c.A0 = c.A1;
            c.A0 = c.A1 | 2u;
            block_4:
            c.V0 = c.A0;
            return;
        }

        /// <summary>
        /// Adds the word at +8 of the current record to the word at +0, and the word at +12 to the
        /// word at +4. The +2 and +6 halfwords read elsewhere lie inside these two words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80198910(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = mem.ReadU32(c.V0 + 0);
            c.A1 = mem.ReadU32(c.V0 + 8);
            c.A0 = mem.ReadU32(c.V0 + 4);
            c.A2 = mem.ReadU32(c.V0 + 12);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0 + 0, c.V1);
            mem.WriteU32(c.V0 + 4, c.A0);
            return;
        }

        /// <summary>
        /// Adds 16384 to the signed word at +12 of the current record while that word is at most
        /// 393215 (327680 | 65535). The test comes before the add, so 380000 becomes 396384, and
        /// later calls leave it there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_FallEntity(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = 327680u;
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 | 65535u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.V1 + 16384u;
            } else {
                c.V0 = c.V1 + 16384u;
                mem.WriteU32(c.A0 + 12, c.V0);
            }
            return;
        }

        /// <summary>
        /// Moves the current record with func_80198910, makes a fixed dispatched call, then, if the
        /// word at +12 is not negative, probes up to four points through the routine whose address
        /// is stored at a fixed word. A match zeroes +8 and +12, adjusts +6, clears bit 0x10000000
        /// of +52 and returns 1. A match on probe bit 4 only clears that bit and returns 4.
        /// Otherwise the bit is set and 0 returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_UnkCollisionFunc3(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 136u;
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
            c.RA = 2149157276u;
            func_80198910(c, m);
            c.RA = 2149157284u;
            Dispatcher.Call(c, m, 2149157184u);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32(c.A1 - 15432u);
            c.V0 = mem.ReadU32(c.A1 + 12u);
            if ((int)c.V0 >= 0) {
                c.S3 = 0u;
                c.S7 = 2147745792u;
                c.S7 = c.S7 - 14404u;
                // S6 works out to 0xEFFFFFFF, which clears exactly the 0x10000000 (268435456) bit
                // set at the end.
                c.S6 = 4026466304u;
                c.S6 = c.S6 | 65535u;
                c.S4 = mem.ReadU16(c.A1 + 2u);
                c.S5 = mem.ReadU16(c.A1 + 6u);
                // The table at A0 holds four pairs of halfword offsets, 4 bytes per pair. Offsets
                // accumulate: each point is the previous point plus its pair, starting from the +2
                // and +6 halfwords.
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2 + 0);
                    c.S2 += 2u;
                    // The probe writes its result at SP + 16. Its first word is tested below, and
                    // its halfword at SP + 40 (offset 24) supplies the +6 adjustment.
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = mem.ReadU16(c.S2 + 0);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32(c.S7 + 0);
                    c.A1 = c.S0;
                    c.RA = 2149157412u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.A0 & 32768u;
                    // Point index 1 acts only when result bits 0x8000 and 1 are both set, and it
                    // then adds 4 more to +6. Every other index acts on bit 1 or bit 4, whatever
                    // 0x8000 says.
                    if (c.V0 == 0u) {
                        c.S2 += 2u;
                    } else {
                        c.S2 += 2u;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 != c.V1) {
                            c.V0 = c.A0 & 5u;
                            goto block_12;
                        }
                        c.V0 = c.A0 & 5u;
                        c.V0 = c.A0 & 1u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S3 + 1u;
                            goto L5;
                        }
                        c.V0 = c.S3 + 1u;
                        c.A0 = c.S1;
                        c.A1 = c.S0 - 8u;
                        // A second probe at y − 8 writes to SP + 56, and if its bit 1 is set the
                        // point is skipped. The adjustment read from SP + 40 therefore always
                        // comes from the first probe.
                        c.A2 = c.SP + 56u;
                        c.V0 = mem.ReadU32(c.S7 + 0);
                        c.A3 = 0u;
                        c.RA = 2149157492u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 56u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = c.S3 + 1u;
                            goto L5;
                        }
                        c.V0 = c.S3 + 1u;
                        c.A1 = 2147942400u;
                        c.A1 = mem.ReadU32(c.A1 - 15432u);
                        c.A2 = mem.ReadU16(c.SP + 40u);
                        c.A0 = mem.ReadU16(c.A1 + 6u);
                        c.V1 = mem.ReadU32(c.A1 + 52u);
                        c.V0 = 1u;
                        mem.WriteU32(c.A1 + 8u, 0u);
                        mem.WriteU32(c.A1 + 12u, 0u);
                        c.A0 += 4u;
                        c.A0 += c.A2;
                        c.V1 &= c.S6;
                        mem.WriteU16(c.A1 + 6u, (ushort)c.A0);
                        mem.WriteU32(c.A1 + 52u, c.V1);
                        goto block_15_L2257;
                    }
                    c.V0 = c.A0 & 5u;
                    block_12:
                    if (c.V0 == 0u) {
                        c.V0 = c.S3 + 1u;
                        goto L5;
                    }
                    c.V0 = c.S3 + 1u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 == c.V1) {
                        c.V0 = c.S3 + 1u;
                        goto L5;
                    }
                    c.V0 = c.S3 + 1u;
                    // Bit 4 returns at once with V0 = 4, clearing the +52 bit but leaving +6, +8
                    // and +12 unchanged.
                    c.V0 = c.A0 & 4u;
                    if (c.V0 == 0u) {
                        c.V0 = 4u;
                    } else {
                        c.V0 = 4u;
                        c.A0 = 2147942400u;
                        c.A0 = mem.ReadU32(c.A0 - 15432u);
                        c.V1 = mem.ReadU32(c.A0 + 52u);
                        c.V1 &= c.S6;
                        mem.WriteU32(c.A0 + 52u, c.V1);
                        goto block_15_L2257;
                    }
                    c.A0 = c.S4 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = c.S5 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A1 = c.A1 - 8u;
                    c.A2 = c.SP + 56u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14404u);
                    c.A3 = 0u;
                    c.RA = 2149157688u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 56u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        c.V0 = c.S3 + 1u;
                        goto L5;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A1 = 2147942400u;
                    c.A1 = mem.ReadU32(c.A1 - 15432u);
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
                    goto block_15_L2257;
                    // S3 counts points; the loop ends after index 3 or at the first point that
                    // returns.
                    L5:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // Reached when +12 is negative or no point matched: sets bit 0x10000000 of +52 and
            // returns 0.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.V0 = 0u;
            c.A0 = mem.ReadU32(c.V1 + 52u);
            c.A1 = 268435456u;
            c.A0 = c.A0 | c.A1;
            mem.WriteU32(c.V1 + 52u, c.A0);
            block_15_L2257:
            c.RA = mem.ReadU32(c.SP + 128u);
            c.S7 = mem.ReadU32(c.SP + 124u);
            c.S6 = mem.ReadU32(c.SP + 120u);
            c.S5 = mem.ReadU32(c.SP + 116u);
            c.S4 = mem.ReadU32(c.SP + 112u);
            c.S3 = mem.ReadU32(c.SP + 108u);
            c.S2 = mem.ReadU32(c.SP + 104u);
            c.S1 = mem.ReadU32(c.SP + 100u);
            c.S0 = mem.ReadU32(c.SP + 96u);
            c.SP += 136u;
            return;
        }

        /// <summary>
        /// Adds the current record's +8 word to its +0 word and 3 to its +6 halfword, then probes
        /// points built from the offset table at A0 through the routine stored at a fixed word. V0
        /// returns 0 when the first probe's bit 1 is clear. Otherwise it returns 1, 97, 128 or 255
        /// depending on +8 and the later probes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_UnkCollisionFunc2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 72u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.V0 = mem.ReadU32(c.V1 + 0);
            c.A0 = mem.ReadU32(c.V1 + 8);
            c.T0 = mem.ReadU16(c.V1 + 6);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3u;
            mem.WriteU32(c.V1 + 0, c.V0);
            mem.WriteU16(c.V1 + 6, (ushort)c.T0);
            // The +2 halfword is read after +0 was rewritten, so the first point uses the moved
            // position. Its y is the raised +6 plus the table's second halfword.
            c.V1 = mem.ReadU16(c.V1 + 2);
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.S0 += 2u;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            // S2 keeps that raised +6 without the probe correction, and the later probes build
            // their y on it.
            c.S2 = c.T0;
            c.RA = 2149157988u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.S0 += 2u;
            } else {
                c.S0 += 2u;
                c.V0 = 0u;
                goto block_11;
            }
            // With bit 1 set, +6 is corrected by the halfword at SP + 40 of the result. If +8 is
            // 0, the method returns 1 here.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.A0 = mem.ReadU16(c.SP + 40u);
            c.V1 = mem.ReadU16(c.V0 + 6u);
            c.A1 = mem.ReadU32(c.V0 + 8u);
            c.V1 = c.V1 + c.A0;
            if (c.A1 == 0u) {
                mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
                goto block_9;
            }
            mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
            // The next horizontal offset follows the step's direction: it is subtracted when +8 is
            // negative and added otherwise.
            if ((int)c.A1 < 0) {
                c.V0 = mem.ReadU16(c.S0 + 0);
                c.S0 += 2u;
                c.V0 = c.S1 - c.V0;
            } else {
                c.V0 = mem.ReadU16(c.S0 + 0);
                c.S0 += 2u;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.A3 = 0u;
            c.S0 = c.S2 + c.V0;
            // The second probe sits at y − 7 from S2 plus the fourth halfword. The S2 register is
            // then reused for the address of the probe pointer.
            c.A1 = c.S0 - 7u;
            c.S2 = 2147745792u;
            c.S2 = c.S2 - 14404u;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S2 + 0);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149158144u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // If bit 1 is set, flags whose 0x8000 and 2 bits equal exactly 2 undo the step and
            // return 255. Any other combination returns 97.
            if (c.V0 == 0u) {
                c.V1 = c.V1 & 32770u;
            } else {
                c.V1 = c.V1 & 32770u;
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    c.V0 = 97u;
                    goto block_11;
                }
                c.V0 = 97u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.A0 = mem.ReadU32(c.V1 + 0);
                c.A1 = mem.ReadU32(c.V1 + 8);
                c.V0 = 255u;
                goto block_10;
            }
            // With bit 1 clear, a third probe at y + 8 decides. If it is clear too, the step is
            // undone and 128 returned; if set, the method returns 1, or 97 when 0x8000 is also
            // set.
            c.A0 = c.S1;
            c.A1 = c.S0 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = mem.ReadU32(c.S2 + 0);
            c.A3 = 0u;
            c.RA = 2149158240u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u) {
                c.V1 = c.V1 & 32768u;
                goto block_8;
            }
            c.V1 = c.V1 & 32768u;
            if (c.V1 == 0u) {
                c.V0 = 1u;
                goto block_11;
            }
            c.V0 = 1u;
            c.V0 = 97u;
            goto block_11;
            block_8:
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.A0 = mem.ReadU32(c.V1 + 0);
            c.A1 = mem.ReadU32(c.V1 + 8);
            c.V0 = 128u;
            // The undo path shared by 128 and 255 moves +0 back by the step added at entry and
            // zeroes the step.
            block_10:
            mem.WriteU32(c.V1 + 8u, 0u);
            c.A0 = c.A0 - c.A1;
            mem.WriteU32(c.V1 + 0, c.A0);
            goto block_11;
            block_9:
            c.V0 = 1u;
            block_11:
            c.RA = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP += 72u;
            return;
        }
    }
}
