/*
 * Updates item-drop entities through a register context and a flat memory image. Arguments arrive
 * in A0. S0, S1 and RA are saved in a stack frame carved from SP and restored before returning.
 * Other routines are called directly or through Dispatcher, using an address read from a pointer
 * table near 0x80040000. ReplaceBreakableWithItemDrop_no0 turns an entity into a drop or destroys
 * it; PrizeDropFall2_no0 moves a drop using collision probes and can hand off to PrizeDropFall_no0
 * for a swaying descent; the Collect routines credit counters in memory and then destroy the
 * entity. Most routines act on the entity whose pointer is stored at 0x80070000 - 15432, and they
 * reload that pointer after calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no0 {
        /// <summary>
        /// Takes the entity in A0 and keeps it in S0 across calls. After
        /// PreventEntityFromRespawning_no0 runs, bit value 2 of the byte at 0x80090000 + 31086
        /// decides the outcome: when clear the entity is destroyed, and when set it is rewritten in
        /// place as a drop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // The 24-byte frame holds S0 at +16 and RA at +20, and every path falls through to the
            // epilogue that restores them.
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.S0 = c.A0;
            // RA is set to a fixed value before each call; the frame copy is what this routine
            // finally returns with.
            c.RA = 0x801C8C0Cu;
            PreventEntityFromRespawning_no0(c, m);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU8(c.V0 + 31086u);
            c.V0 &= 2u;
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801C8C2Cu;
                DestroyEntity_no0(c, m);
            } else {
                // Only the low 12 bits of the halfword at +48 are kept, so 0x1085 becomes 0x085
                // (133).
                c.V0 = mem.ReadU16(c.S0 + 48u);
                c.A0 = c.V0 & 4095u;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (c.V1 < 128u) ? 1u : 0u;
                // Values of 128 and up take the first setup and are rebased by subtracting 128, so
                // 133 is finally stored as 5. Values below 128 are stored unchanged and also clear
                // the halfwords at +80 and +82.
                if (c.V0 == 0u) {
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V1 = c.A0 - 128u;
                    c.V0 = 10u;
                    // Halfword +38 and word +40 are set as a pair: 10 with address 0x801D0000 -
                    // 25548 in the rebased case, and 3 with 0x801D0000 - 28128 otherwise.
                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 0x801D0000u;
                    c.V0 -= 25548u;
                    mem.WriteU32(c.S0 + 40u, c.V0);
                } else {
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V0 = 3u;
                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 0x801D0000u;
                    c.V0 -= 28128u;
                    mem.WriteU32(c.S0 + 40u, c.V0);
                    mem.WriteU16(c.S0 + 82u, (ushort)0u);
                    mem.WriteU16(c.S0 + 80u, (ushort)0u);
                }
                // Shared tail: +48 receives V1 (the possibly rebased value), byte +109 becomes 16
                // and halfword +44 is cleared.
                c.V0 = 16u;
                mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                mem.WriteU8(c.S0 + 109u, (byte)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)0u);
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        /// <summary>
        /// Uses no frame and makes no calls. While the signed word at +12 is not negative, a signed
        /// step from halfword +136 is added to the word at +132, the sum is copied to +8, and the
        /// step is negated when the sum equals exactly 0x10000 or 0xFFFF0000. The word at +12 then
        /// grows by 8192 per call while it is below 0x4000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = mem.ReadU32(c.A0 + 12u);
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)(short)mem.ReadU16(c.A0 + 136u);
                c.V1 = mem.ReadU32(c.A0 + 132u);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x00010000u;
                mem.WriteU32(c.A0 + 132u, c.V1);
                // Both branches store the sum to +8. They differ only in V0, the limit tested
                // next: it stays 0x10000 if the sum hit that value, and becomes 0xFFFF0000
                // otherwise.
                if (c.V1 == c.V0) {
                    mem.WriteU32(c.A0 + 8u, c.V1);
                } else {
                    mem.WriteU32(c.A0 + 8u, c.V1);
                    c.V0 = 0xFFFF0000u;
                }
                // Example: a step of 0x1000 starting from 0 reaches 0x10000 after 16 calls. The
                // step becomes 0xF000, which is read back sign-extended as -4096, and the sum then
                // swings down toward -0x10000, where it flips again.
                if (c.V1 == c.V0) {
                    c.V0 = mem.ReadU16(c.A0 + 136u);
                    c.V0 = 0u - c.V0;
                    mem.WriteU16(c.A0 + 136u, (ushort)c.V0);
                }
                // The entity pointer is reloaded here. The part that follows runs on every call,
                // whatever the sign test above decided.
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
            }
            c.V1 = mem.ReadU32(c.A0 + 12u);
            // Signed compare: a word of 0x2000 becomes 0x4000 and then stops changing, while a
            // negative word climbs by 8192 per call until it reaches 0x4000.
            c.V0 = ((int)c.V1 < 0x00004000) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 + 8192u;
            } else {
                c.V0 = c.V1 + 8192u;
                mem.WriteU32(c.A0 + 12u, c.V0);
            }
        }
        /// <summary>
        /// The low 16 bits of A0 choose between two movement modes. The entity is probed through
        /// the routine at 0x80040000 - 14404, which gets the halfwords at +2 and +6 (the latter
        /// offset by 7) in A0 and A1, a buffer at SP+16 in A2 and 0 in A3. Its result word is read
        /// back from that buffer, and the values 1 and 4 (mask 5) count as a hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            // The 64-byte frame holds the probe buffer from SP+16, S0 at +56 and RA at +60.
            c.SP -= 64u;
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 56u, c.S0);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            // The extra probe at +6 minus 7 runs only when the word at +8 is negative, and a hit
            // there zeroes the word at +12.
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0;
            } else {
                c.S0 = c.A0;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16(c.V1 + 2u);
                c.A1 = (uint)(short)mem.ReadU16(c.V1 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14404u);
                c.A1 -= 7u;
                c.RA = 0x801C8D7Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 &= 5u;
                if (c.V0 != 0u) {
                    c.A2 = c.SP + 16u;
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 15432u);
                    mem.WriteU32(c.V0 + 12u, 0u);
                }
            }
            // The second probe, at +6 plus 7, always runs and reuses the buffer, so the checks
            // below see only its result.
            c.A2 = c.SP + 16u;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 += 7u;
            c.RA = 0x801C8DCCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 & 0xFFFFu;
            // Nonzero mode: with no hit, the drop moves and falls through MoveEntity_no0 and
            // FallEntity_no0. With a hit, the words at +8 and +12 are zeroed and the position is
            // corrected.
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 &= 5u;
                if (c.V0 == 0u) {
                    c.RA = 0x801C8DF4u;
                    MoveEntity_no0(c, m);
                    c.RA = 0x801C8DFCu;
                    FallEntity_no0(c, m);
                } else {
                    c.A0 = 0x80070000u;
                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                    mem.WriteU32(c.A0 + 8u, 0u);
                    mem.WriteU32(c.A0 + 12u, 0u);
                    c.V0 = mem.ReadU32(c.SP + 16u);
                    c.V0 &= 4u;
                    // A result value of 4 adds 8192 to the word at +4. Otherwise the halfword at
                    // buffer offset 24 (SP+40) is added to the halfword at +6.
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU32(c.A0 + 4u);
                        c.V0 = c.V0 + 8192u;
                        mem.WriteU32(c.A0 + 4u, c.V0);
                    } else {
                        c.V0 = mem.ReadU16(c.A0 + 6u);
                        c.V1 = mem.ReadU16(c.SP + 40u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.A0 + 6u, (ushort)c.V0);
                    }
                }
            } else {
                // Zero mode: with no hit, the drop moves and continues with PrizeDropFall_no0;
                // with a hit, nothing further is changed here.
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 &= 5u;
                if (c.V0 == 0u) {
                    c.RA = 0x801C8E74u;
                    MoveEntity_no0(c, m);
                    c.RA = 0x801C8E7Cu;
                    PrizeDropFall_no0(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP += 64u;
        }
        /// <summary>
        /// A0 is a table index. The routine at 0x80040000 - 14372 is called with 0x67A, then a
        /// signed byte from the table at 0x80180000 + 6776 is added to the word at 0x80090000 +
        /// 31656, which is clamped to the word at 0x80090000 + 31660.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 0x67Au;
            c.RA = 0x801C8EB0u;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80090000u;
            c.A1 += 31656u;
            // Only the low 16 bits of the argument index the table, and the byte is sign-extended,
            // so an entry above 127 lowers the total.
            c.S0 &= 0xFFFFu;
            c.At = 0x80180000u;
            c.At += c.S0;
            c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 6776u);
            c.V1 = mem.ReadU32(c.A1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU32(c.A0 + 31660u);
            c.V0 += c.V1;
            mem.WriteU32(c.A1, c.V0);
            // Signed clamp example: a total of 95, an entry of 10 and a limit of 100 give 105,
            // which is cut back to 100. With an entry of 5, the result of 100 stands.
            c.V0 = (((int)c.A0 < (int)c.V0) ? 1u : 0u);
            if (c.V0 != 0u) {
                mem.WriteU32(c.A1, c.A0);
            }
            // The entity is destroyed through the stored current-entity pointer, not through the
            // argument.
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801C8EFCu;
            DestroyEntity_no0(c, m);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        /// <summary>
        /// Adds an entry from a word table to the word at 0x80090000 + 31728, capped at 999999. It
        /// then shows text chosen from a parallel table and destroys the current entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 0x6A9u;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.RA = 0x801C8F34u;
            Dispatcher.Call(c, m, c.V0);
            // The index is the argument minus 2, kept to 16 bits and scaled by 4. An argument of 2
            // selects the first entry and 5 selects offset 12, while anything below 2 wraps to
            // index 65535.
            c.S0 -= 2u;
            c.A1 = 0x000F0000u;
            c.A0 = 0x80090000u;
            c.A0 += 31728u;
            c.S0 &= 0xFFFFu;
            // S1 holds the scaled index across the calls, so it can select from the table at 6592
            // as well as the one at 6632.
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32(c.A0);
            c.At = 0x80180000u;
            c.At += c.S1;
            c.V1 = mem.ReadU32(c.At + 6632u);
            // A1 becomes 0x000F0000 | 16959 = 0xF423F, which is 999999, the signed upper bound for
            // the total.
            c.A1 |= 16959u;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = (((int)c.A1 < (int)c.V0) ? 1u : 0u);
            if (c.V0 != 0u) {
                mem.WriteU32(c.A0, c.A1);
            }
            c.S0 = 0x80090000u;
            c.S0 += 29712u;
            c.V0 = mem.ReadU32(c.S0);
            // When the word at 0x80090000 + 29712 is nonzero, the routine at 0x80040000 - 14412 is
            // called with the word that follows it. The flag word is then cleared.
            if (c.V0 != 0u) {
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 29716u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 0x801C8FACu;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S0, 0u);
            }
            c.At = 0x80180000u;
            c.At += c.S1;
            c.A0 = mem.ReadU32(c.At + 6592u);
            // BottomCornerText_no0 gets the text table word in A0 and 1 in A1.
            c.A1 = 1u;
            c.RA = 0x801C8FC4u;
            BottomCornerText_no0(c, m);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801C8FD4u;
            DestroyEntity_no0(c, m);
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
        /// <summary>
        /// A0 selects a new value from the halfword table at 0x80180000 + 6524, which replaces the
        /// value at 0x80090000 + 31740. The old value decides what the current entity becomes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectSubweapon_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 0x67Cu;
            c.RA = 0x801C900Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80090000u;
            c.V1 += 31740u;
            c.S0 &= 0xFFFFu;
            c.S0 = c.S0 << 1;
            c.A0 = mem.ReadU16(c.V1);
            c.At = 0x80180000u;
            c.At += c.S0;
            c.V0 = mem.ReadU16(c.At + 6524u);
            c.S0 = 0x80070000u;
            c.S0 += 13272u;
            // The new value is stored as a full word after the old halfword has already been read
            // into A0.
            mem.WriteU32(c.V1, c.V0);
            c.V1 = c.A0 & 0xFFFFu;
            // If the old value differs, its entry in the table at 6572 becomes the entity's new
            // +48 halfword and byte +109 is set to 96. If it is the same, A0 is 1 and the byte is
            // 16.
            if (c.V1 != c.V0) {
                c.V0 = c.V1 << 1;
                c.At = 0x80180000u;
                c.At += c.V0;
                c.A0 = mem.ReadU16(c.At + 6572u);
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.V0 = 96u;
            } else {
                c.V0 = c.V1 << 1;
                c.A0 = 1u;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.V0 = 16u;
            }
            mem.WriteU8(c.V1 + 109u, (byte)c.V0);
            // A zero table entry destroys the entity; any other value relaunches it.
            if (c.A0 == 0u) {
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                c.RA = 0x801C90F0u;
                DestroyEntity_no0(c, m);
            } else {
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                mem.WriteU16(c.V1 + 48u, (ushort)c.A0);
                // Halfword +6 becomes the halfword at +6 of the structure at 0x80070000 + 13272,
                // plus 12. This happens before SetStep_no0 is called with 7.
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.A0 = 7u;
                c.V0 = c.V0 + 12u;
                mem.WriteU16(c.V1 + 6u, (ushort)c.V0);
                c.RA = 0x801C909Cu;
                SetStep_no0(c, m);
                // After SetStep_no0, the entity gets word +12 = 0xFFFD8000 (-0x28000), halfword
                // +86 cleared and halfword +138 set to 5.
                c.V0 = 0xFFFD0000u;
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU32(c.A0 - 15432u);
                c.V0 |= 32768u;
                mem.WriteU32(c.A0 + 12u, c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.A0 + 86u, (ushort)0u);
                mem.WriteU16(c.A0 + 138u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 20u);
                c.V0 = 1u;
                // Word +8 is set to 0x20000 when the halfword at +20 of that structure equals 1,
                // and to 0xFFFE0000 for any other value.
                if (c.V1 == c.V0) {
                    c.V0 = 0x00020000u;
                    mem.WriteU32(c.A0 + 8u, c.V0);
                } else {
                    c.V0 = 0xFFFE0000u;
                    mem.WriteU32(c.A0 + 8u, c.V0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        /// <summary>
        /// The word at 0x80040000 - 13920 picks the path. Both paths call the routine at 0x80040000
        /// - 14372 with 0x67A, and both end by destroying the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeartVessel_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            c.SP -= 24u;
            // Nonzero path: adds 30 to the word at 0x80090000 + 31656, with the same signed clamp
            // to the word at +31660 that CollectHeart_no0 uses.
            if (c.V0 != 0u) {
                mem.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 0x67Au;
                c.RA = 0x801C912Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80090000u;
                c.V1 += 31656u;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 0x80090000u;
                c.A0 = mem.ReadU32(c.A0 + 31660u);
                c.V0 = c.V0 + 30u;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (((int)c.A0 < (int)c.V0) ? 1u : 0u);
                if (c.V0 != 0u) {
                    mem.WriteU32(c.V1, c.A0);
                }
            } else {
                mem.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 0x67Au;
                c.RA = 0x801C9170u;
                Dispatcher.Call(c, m, c.V0);
                // Zero path: instead of adding to the counter, it calls the routine at 0x80040000
                // - 14264 with A0 = 5 and A1 = 0x4000.
                c.A0 = 5u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 14264u);
                c.A1 = 0x00004000u;
                c.RA = 0x801C9188u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801C9198u;
            DestroyEntity_no0(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        /// <summary>
        /// Runs the same call sequence as the zero path of CollectHeartVessel_no0, but with A1 =
        /// 0x8000, then destroys the current entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectLifeVessel_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            mem.WriteU32(c.SP + 16u, c.RA);
            c.A0 = 0x67Au;
            c.RA = 0x801C91C0u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.A1 = 0x00008000u;
            c.RA = 0x801C91D8u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 0x801C91E8u;
            DestroyEntity_no0(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        /// <summary>
        /// Only destroys the current entity, inside a 24-byte frame that keeps RA across the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectDummy_no0(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.RA = 0x801C9210u;
            DestroyEntity_no0(c, m);
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
    }
}
