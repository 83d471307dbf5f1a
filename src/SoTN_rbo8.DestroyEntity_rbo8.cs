/*
 * Clears and walks fixed-size records, sets bits in a bitmap, steps animation timers from
 * byte-pair tables, and compares, moves and collision-tests a record's position, all through
 * emulated CPU registers. Arguments arrive in A0–A2 and results leave in V0, while callers' S
 * registers and RA are saved in a stack frame carved from SP and restored on exit. Two shared
 * areas recur: a block of 0xBC-byte records starting at 0x800733D8, and a record reached through
 * the pointer stored at 0x8006C3B8 (0x80070000 - 0x3C48). Collision probes call the function
 * pointer held at 0x8003C7BC with x, y and an output buffer, then test bits of the buffer's first
 * word.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security;
namespace Recompiled {
    public static partial class SoTN_rbo8 {
        /// <summary>
        /// Clears one 0xBC-byte record at A0. If bit 0x800000 of its word at +0x34 is set, it first
        /// calls the function pointer stored at 0x8003C7B4 with the record's word at +0x64 as A0,
        /// so that call still sees the record intact. It then zeroes all 47 words. S0 keeps the
        /// record address across the dispatched call, which is why S0 and RA are saved in the
        /// frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_rbo8(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.SP -= 0x18u;
            memory.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x14u, c.RA);
            c.V0 = memory.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x800000u;
            c.V0 &= c.V1;
            unchecked {
                if (c.V0 != 0) {
                    // The high half of the 64-bit temporary becomes V0; the low half starts at
                    // zero, so adding 0xFFFFC7BC never carries upward and V0 ends as 0x80040000,
                    // making the read address 0x8003C7B4.
                    ulong laTmp = 0;
                    laTmp |= (ulong)((ulong)(uint)(2147745792) << 32);
                    laTmp = (ulong)((ulong)laTmp + (ulong)0xFFFFC7BC);
                    c.V0 = (uint)(laTmp >> 32);
                    c.V0 = memory.ReadU32(c.V0 - 14412u);
                    c.A0 = memory.ReadU32(c.S0 + 0x64u);
                    c.RA = 2149175784u;
                    Dispatcher.Call(c, m, c.V0);
                }
                // Writes 47 zero words (47 * 4 = 0xBC bytes, the record stride used by
                // RBO8_DestroyEntitiesFromIndex); V1 counts words and the loop exits once V1
                // reaches 47, before the final pointer step.
                c.A0 = c.S0;
                c.A1 = 0x2Fu;
                c.V1 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU32(c.A0 + 0u, 0u);
                    c.V1 += 0x1u;
                    c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.A0 += 0x4u;
                }
                // This last step leaves A0 just past the record, at record + 0xBC.
                c.A0 += 0x4u;
                c.RA = memory.ReadU32(c.SP + 0x14u);
                c.S0 = memory.ReadU32(c.SP + 0x10u);
                c.SP += 0x18u;
            }
        }
        /// <summary>
        /// Clears every record from slot index A0 to the end of the block by calling
        /// DestroyEntity_rbo8 on each 0xBC-byte slot. Slots run from 0x800733D8 up to, but not
        /// including, 0x8007EF1C, which is 255 slots; index 0 clears all 255, and an index at or
        /// beyond 255 clears none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_DestroyEntitiesFromIndex(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.SP -= 0x20u;
            unchecked {
                // Sign-extends the low 16 bits of the index, so 0xFFFF is treated as -1 and would
                // start one slot below the block base.
                c.A0 <<= 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                // Shift-and-add multiply by 188: ((3 * i) * 16 - i) * 4 = 188 * i. For i = 2 this
                // gives 376, so S0 = 0x800733D8 + 0x178 = 0x80073550.
                c.V0 = c.A0 << 1;
                c.V0 += c.A0;
                c.V0 <<= 4;
                c.V0 -= c.A0;
                c.V0 <<= 2;
                c.V1 = 0x80070000u;
                c.V1 += 0x33D8u;
                memory.WriteU32(c.SP + 0x10u, c.S0);
                c.S0 = c.V0 + c.V1;
                // End bound 0x8007EF1C; the compare is unsigned, and the loop is skipped entirely
                // when the start is not below it.
                c.V1 = 0x80080000u;
                c.V1 -= 0x10E4u;
                c.V0 = (c.S0 < c.V1) ? 1u : 0u;
                memory.WriteU32(c.SP + 0x18u, c.RA);
                memory.WriteU32(c.SP + 0x14u, c.S1);
                // S1 holds the bound and S0 the cursor because DestroyEntity_rbo8 overwrites A0
                // and V0 on each call.
                if (c.V0 != 0) {
                    c.S1 = c.V1;
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S0;
                        c.RA = 2149175920u;
                        DestroyEntity_rbo8(c, m);
                        c.S0 += 0xBCu;
                        c.V0 = (c.S0 < c.S1) ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                c.RA = memory.ReadU32(c.SP + 0x18u);
                c.S1 = memory.ReadU32(c.SP + 0x14u);
                c.S0 = memory.ReadU32(c.SP + 0x10u);
                c.SP += 0x20u;
            }
        }
        /// <summary>
        /// Sets one bit in the bitmap at 0x80097428 for the nonzero halfword id stored at A0 +
        /// 0x32. Id n maps to bit (n - 1) &amp; 31 of word (n - 1) &gt;&gt; 5; id 37 gives 36, so
        /// word 1 at 0x8009742C gets bit 4 (0x10) ORed in. Id 0 leaves memory untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_PreventEntityFromRespawning(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.A0 = (uint)memory.ReadU16(c.A0 + 0x32u);
            if (c.A0 == 0) {
                c.A0 -= 0x1u;
                return;
            }
            c.A0 -= 0x1u;
            // The word index is cut to 16 bits before scaling by 4, so at most 2048 words are
            // reachable.
            c.V1 = (uint)(c.A0 >> 5);
            c.V1 = (uint)(ushort)(c.V1);
            c.V0 = 0x80090000u;
            c.V0 += 0x7428u;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.A0 &= 0x1Fu;
            c.V0 = 0x1u;
            c.A1 = memory.ReadU32(c.V1 + 0x0u);
            c.V0 <<= (int)(c.A0 & 31);
            c.V0 |= c.A1;
            memory.WriteU32(c.V1 + 0x0u, c.V0);
        }
        /// <summary>
        /// Advances a frame timer for the record at A1 using a byte table at A0 made of (duration,
        /// value) pairs, with the pair index at +0x50, the countdown at +0x52 and the current value
        /// at +0x56. V0 returns 1 while counting down, 0x81 when a new pair was loaded, and 0 when
        /// the table wrapped or hit a 0xFF terminator. Example: table {4,7,2,9,0} from index 0
        /// returns 0x81 with countdown 3 and value 7, then 1 three times, then loads {2,9}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D2E0(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.A3 = 0x0u;
            // The index is doubled and truncated to 16 bits to form the byte offset of the current
            // pair; the countdown is read signed, so any nonzero value, negative included, just
            // counts down.
            c.V0 = (uint)memory.ReadU16(c.A1 + 0x50u);
            c.V1 = (uint)(short)memory.ReadU16(c.A1 + 0x52u);
            c.V0 <<= 1;
            c.V0 = (uint)((ushort)(c.V0));
            c.A2 = c.A0 + c.V0;
            if (c.V1 == 0) {
                c.V1 = (uint)memory.ReadU8(c.A2 + 0x0u);
                c.V0 = 0xFFu;
                // A zero duration byte means the end of the table: the record restarts at pair 0
                // with the index set to 1 and the countdown set to the first duration. The
                // countdown is not decremented on this call, and V0 is 0.
                if (c.V1 == 0) {
                    c.A2 = c.A0;
                    memory.WriteU16(c.A1 + 0x50u, (ushort)0);
                    memory.WriteU16(c.A1 + 0x52u, (ushort)0);
                    c.V1 = (uint)memory.ReadU8(c.A2 + 0x0u);
                    c.V0 = 0x0u;
                    memory.WriteU16(c.A1 + 0x52u, (ushort)(c.V1));
                    c.V1 = (uint)memory.ReadU16(c.A1 + 0x50u);
                    c.A0 = (uint)memory.ReadU8(c.A2 + 0x1u);
                    c.V1 += 0x1u;
                    memory.WriteU16(c.A1 + 0x50u, (ushort)(c.V1));
                    memory.WriteU16(c.A1 + 0x56u, (ushort)(c.A0));
                    return;
                }
                c.A3 = 0x80u;
                // A 0xFF duration stops the sequence: nothing is written and V0 is 0. The index
                // never moves past the terminator, so every later call returns 0 again.
                if (c.V1 == c.V0) {
                    c.V0 = 0x0u;
                    return;
                }
                // Loads the pair at the cursor; A2 ends two bytes further on, so the shared step
                // below rereads the same value byte at A2 - 1.
                c.V0 = (uint)memory.ReadU8(c.A2 + 0x0u);
                c.A2 += 0x1u;
                memory.WriteU16(c.A1 + 0x52u, (ushort)(c.V0));
                c.V1 = (uint)memory.ReadU8(c.A2 + 0x0u);
                c.V0 = (uint)memory.ReadU16(c.A1 + 0x50u);
                c.A2 += 0x1u;
                c.V0 += 0x1u;
                memory.WriteU16(c.A1 + 0x50u, (ushort)(c.V0));
                memory.WriteU16(c.A1 + 0x56u, (ushort)(c.V1));
            }
            // Shared step: decrements the countdown and reloads +0x56 from the value byte of the
            // current pair. V0 becomes A3 | 1, which is 0x81 after a load and 1 otherwise.
            c.V1 = (uint)memory.ReadU16(c.A1 + 0x52u);
            c.V0 = c.A3 | 0x1u;
            c.V1 -= 0x1u;
            memory.WriteU16(c.A1 + 0x52u, (ushort)(c.V1));
            c.V1 = (uint)memory.ReadU8(c.A2 - 0x1u);
            c.V0 = (uint)((byte)(c.V0));
            memory.WriteU16(c.A1 + 0x56u, (ushort)(c.V1));
        }
        /// <summary>
        /// Same pair-table stepping as func_8019D2E0, with the same return values, except that each
        /// duration gets the extra delay byte at +0xBB added to it. That byte is recomputed only
        /// when the table wraps, from Random_rbo8's result scaled by the low byte of A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_UnkAnimFunc(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.SP -= 0x20u;
            memory.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A1;
            memory.WriteU32(c.SP + 0x1Cu, c.RA);
            memory.WriteU32(c.SP + 0x18u, c.S2);
            c.S2 = c.A2;
            memory.WriteU32(c.SP + 0x14u, c.S1);
            c.V0 = (uint)memory.ReadU16(c.S0 + 0x50u);
            c.A1 = 0x0u;
            c.V0 <<= 1;
            c.V0 = (uint)((ushort)(c.V0));
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x52u);
            // Cleared on the wrap and 0xFF paths so that only the countdown and fresh-load paths
            // run the shared decrement.
            bool stepFrame = true;
            if (c.V0 == 0) {
                c.V1 = (uint)memory.ReadU8(c.S1 + 0x0u);
                c.V0 = 0xFFu;
                if (c.V1 == 0) {
                    c.S1 = c.A0;
                    memory.WriteU16(c.S0 + 0x50u, (ushort)0);
                    memory.WriteU16(c.S0 + 0x52u, (ushort)0);
                    c.RA = 2149176376u;
                    // S0, S1 and S2 hold the record, table start and scale argument across this
                    // call, which is why they are saved in the frame.
                    Random_rbo8(c, m);
                    // Signed multiply, then arithmetic shift right by 8, keeping the low byte at
                    // +0xBB. If Random_rbo8 leaves 0x80 in V0 and A2's low byte is 0x40, then
                    // 0x2000 >> 8 gives a delay of 32.
                    c.V1 = c.S2 & 0xFFu;
                    long product = (long)(int)c.V1 * (int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    memory.WriteU8(c.S0 + 0xBBu, (byte)(c.V0));
                    c.V1 = (uint)memory.ReadU8(c.S1 + 0x0u);
                    c.A0 = (uint)memory.ReadU8(c.S0 + 0xBBu);
                    c.V0 = 0x0u;
                    // The first duration plus the delay becomes the countdown; as with the
                    // zero-duration wrap in func_8019D2E0, it is not decremented on this call.
                    c.V1 += c.A0;
                    memory.WriteU16(c.S0 + 0x52u, (ushort)(c.V1));
                    c.V1 = (uint)memory.ReadU16(c.S0 + 0x50u);
                    c.A0 = (uint)memory.ReadU8(c.S1 + 0x1u);
                    c.V1 += 0x1u;
                    memory.WriteU16(c.S0 + 0x50u, (ushort)(c.V1));
                    memory.WriteU16(c.S0 + 0x56u, (ushort)(c.A0));
                    stepFrame = false;
                } else if (c.V1 == c.V0) {
                    c.A1 = 0x80u;
                    c.V0 = 0x0u;
                    stepFrame = false;
                } else {
                    // Loads the next pair, adding the stored delay to its duration before the
                    // shared step decrements it.
                    c.A1 = 0x80u;
                    c.V0 = (uint)memory.ReadU8(c.S1 + 0x0u);
                    c.S1 += 0x1u;
                    c.V1 = (uint)memory.ReadU8(c.S0 + 0xBBu);
                    c.V0 += c.V1;
                    memory.WriteU16(c.S0 + 0x52u, (ushort)(c.V0));
                    c.V1 = (uint)memory.ReadU8(c.S1 + 0x0u);
                    c.V0 = (uint)memory.ReadU16(c.S0 + 0x50u);
                    c.S1 += 0x1u;
                    c.V0 += 0x1u;
                    memory.WriteU16(c.S0 + 0x50u, (ushort)(c.V0));
                    memory.WriteU16(c.S0 + 0x56u, (ushort)(c.V1));
                }
            }
            if (stepFrame) {
                c.V1 = (uint)memory.ReadU16(c.S0 + 0x52u);
                c.V0 = c.A1 | 0x1u;
                c.V1 -= 0x1u;
                memory.WriteU16(c.S0 + 0x52u, (ushort)(c.V1));
                c.V1 = (uint)memory.ReadU8(c.S1 - 0x1u);
                c.V0 = (uint)((byte)(c.V0));
                memory.WriteU16(c.S0 + 0x56u, (ushort)(c.V1));
            }
            c.RA = memory.ReadU32(c.SP + 0x1Cu);
            c.S2 = memory.ReadU32(c.SP + 0x18u);
            c.S1 = memory.ReadU32(c.SP + 0x14u);
            c.S0 = memory.ReadU32(c.SP + 0x10u);
            c.SP += 0x20u;
        }
        /// <summary>
        /// Returns in V0 the absolute difference of the halfword at +2 of the record behind
        /// 0x8006C3B8 and the halfword at 0x800733DA (+2 of the first 0xBC-byte slot), taken in 16
        /// bits. Example: 100 - 160 = -60 gives 60.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_GetDistanceToPlayerX(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.V0 = 0x80070000u;
            c.V0 = (uint)memory.ReadU32(c.V0 - 0x3C48u);
            c.V1 = (uint)memory.ReadU16(c.V0 + 0x2u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)memory.ReadU16(c.V0 + 0x33DAu);
            c.V1 -= c.V0;
            // The sign is tested on the low 16 bits only, so differences wrap: 0 - 0x8000 negates
            // back to 0x8000 and sign-extends to -32768.
            c.V0 = c.V1 << 16;
            unchecked {
                if ((int)c.V0 >= 0) {
                    c.A0 = c.V1;
                } else {
                    c.A0 = 0x0u - c.V1;
                }
                c.V0 = (uint)(c.A0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
            }
        }
        /// <summary>
        /// Returns in V0 the absolute value of the signed halfword at +6 of the pointed-to record
        /// minus the one at 0x800733DE (+6 of the first slot). The subtraction is done in 32 bits,
        /// so it cannot wrap: -32768 - 32767 gives 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D4EC(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.V0 = 0x80070000u;
            c.V0 = (uint)memory.ReadU32(c.V0 - 0x3C48u);
            c.V1 = (uint)(short)memory.ReadU16(c.V0 + 0x6u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x33DEu);
            c.V0 = c.V1 - c.V0;
            unchecked {
                if ((int)c.V0 < 0) {
                    c.V0 = 0x0u - c.V0;
                }
            }
        }
        /// <summary>
        /// Returns a 2-bit code in V0 comparing the first slot with the pointed-to record. Bit 0 is
        /// set when the slot's signed +2 halfword is below the record's, and bit 1 when the slot's
        /// +6 halfword is below the record's. Slot (10, 50) against record (30, 20) gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_GetSideToPlayer(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.A0 = 0x80070000u;
            c.A0 = (uint)memory.ReadU32(c.A0 - 0x3C48u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x33DAu);
            c.V1 = (uint)(short)memory.ReadU16(c.A0 + 0x2u);
            c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            c.V1 = (uint)(short)memory.ReadU16(c.A0 + 0x6u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x33DEu);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.A1;
            } else {
                c.A0 = c.A1 | 0x2u;
            }
            c.V0 = c.A0;
        }
        /// <summary>
        /// Adds the word at +8 to the word at +0 and the word at +0xC to the word at +4 in the
        /// pointed-to record, with 32-bit wraparound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D564_rbo8(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.V0 = 0x80070000u;
            c.V0 = (uint)memory.ReadU32(c.V0 - 0x3C48u);
            c.V1 = (uint)memory.ReadU32(c.V0 + 0x0u);
            c.A1 = (uint)memory.ReadU32(c.V0 + 0x8u);
            c.A0 = (uint)memory.ReadU32(c.V0 + 0x4u);
            c.A2 = (uint)memory.ReadU32(c.V0 + 0xCu);
            c.V1 += c.A1;
            c.A0 += c.A2;
            memory.WriteU32(c.V0 + 0x0u, c.V1);
            memory.WriteU32(c.V0 + 0x4u, c.A0);
        }
        /// <summary>
        /// Adds 0x4000 to the word at +0xC of the pointed-to record until it exceeds 0x5FFFF, then
        /// leaves it alone. Example: 0x5E000 becomes 0x62000, and the next call finds 0x62000 &gt;
        /// 0x5FFFF and writes nothing, so the stored value tops out at 0x63FFF. The compare is
        /// signed, so negative values keep rising.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_FallEntity(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.A0 = 0x80070000u;
            c.A0 = (uint)memory.ReadU32(c.A0 - 0x3C48u);
            c.V0 = 0x50000u;
            c.V1 = (uint)memory.ReadU32(c.A0 + 0xCu);
            c.V0 |= 0xFFFFu;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            unchecked {
                if (c.V0 != 0) {
                    c.V0 = (uint)(c.V1 + 0x4000u);
                    return;
                }
                c.V0 = (uint)(c.V1 + 0x4000u);
                memory.WriteU32(c.A0 + 0xCu, c.V0);
            }
        }
        /// <summary>
        /// Collision test for the pointed-to record using a table at A0 of four (dx, dy) halfword
        /// pairs. After a fixed dispatched call and RBO8_FallEntity, it probes up to four points.
        /// On a qualifying hit it clears bit 0x10000000 of the flags word at +0x34 and returns 1 or
        /// 4 in V0. If no probe lands, or the word at +0xC is negative after falling, it sets that
        /// bit and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_UnkCollisionFunc3(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            unchecked {
                c.SP -= 0x88u;
                memory.WriteU32(c.SP + 0x68u, c.S2);
                c.S2 = c.A0;
                memory.WriteU32(c.SP + 0x80u, c.RA);
                memory.WriteU32(c.SP + 0x7Cu, c.S7);
                memory.WriteU32(c.SP + 0x78u, c.S6);
                memory.WriteU32(c.SP + 0x74u, c.S5);
                memory.WriteU32(c.SP + 0x70u, c.S4);
                memory.WriteU32(c.SP + 0x6Cu, c.S3);
                memory.WriteU32(c.SP + 0x64u, c.S1);
                memory.WriteU32(c.SP + 0x60u, c.S0);
                c.RA = 2149176816u;
                Dispatcher.Call(c, m, 2149176676u);
                c.RA = 2149176824u;
                // Runs before +0xC is read, so the sign test below sees the value after this
                // call's fall step.
                RBO8_FallEntity(c, m);
                c.A1 = 0x80070000u;
                c.A1 = (uint)memory.ReadU32(c.A1 - 0x3C48u);
                c.V0 = (uint)memory.ReadU32(c.A1 + 0xCu);
                bool landed = false;
                if ((int)c.V0 >= 0) {
                    c.S3 = 0x0u;
                    c.S7 = 0x80040000u;
                    c.S7 -= 0x3844u;
                    c.S6 = 0xEFFF0000u;
                    c.S6 |= 0xFFFFu;
                    // S4 and S5 start at the record's halfwords +2 and +6. Each pass adds the next
                    // table pair to them, so offsets accumulate: table {0,0, 4,0, …} probes the
                    // start point, then 4 to the right of it.
                    c.S4 = (uint)memory.ReadU16(c.A1 + 0x2u);
                    c.S5 = (uint)memory.ReadU16(c.A1 + 0x6u);
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = (uint)memory.ReadU16(c.S2 + 0x0u);
                        c.S2 += 0x2u;
                        c.A2 = c.SP + 0x10u;
                        c.A3 = 0x0u;
                        c.V0 = (uint)memory.ReadU16(c.S2 + 0x0u);
                        c.V1 += c.S4;
                        c.S4 = c.V1;
                        c.V0 += c.S5;
                        c.S5 = c.V0;
                        c.V1 = c.V1 << 16;
                        c.S1 = (uint)((int)c.V1 >> 16);
                        c.A0 = c.S1;
                        c.V0 = c.V0 << 16;
                        c.S0 = (uint)((int)c.V0 >> 16);
                        // Probe call: A0 = x, A1 = y, A2 = the buffer at SP+0x10, and A3 = 0. The
                        // flags come back in the buffer's first word, and the halfword at SP+0x28
                        // (buffer offset 0x18) is used as a y correction.
                        c.V0 = (uint)(memory.ReadU32(c.S7 + 0x0u));
                        c.A1 = c.S0;
                        c.RA = 2149176952u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = (uint)memory.ReadU32(c.SP + 0x10u);
                        c.V0 = c.A0 & 0x8000u;
                        c.S2 += 0x2u;
                        bool checkSides = true;
                        // Flag 0x8000 only counts on the second pass (S3 == 1). There the side
                        // checks are skipped, and a landing needs bit 0 plus a clear probe 8 units
                        // higher.
                        if (c.V0 != 0) {
                            c.V0 = c.S3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 0x1u;
                            if (c.V0 == c.V1) {
                                checkSides = false;
                                c.V0 = c.A0 & 0x1u;
                                if (c.V0 != 0) {
                                    c.A0 = c.S1;
                                    c.A1 = c.S0 - 0x8u;
                                    c.A2 = c.SP + 0x38u;
                                    c.V0 = (uint)(memory.ReadU32(c.S7 + 0x0u));
                                    c.A3 = 0x0u;
                                    c.RA = 2149177032u;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.V0 = (uint)memory.ReadU32(c.SP + 0x38u);
                                    c.V0 = c.V0 & 0x1u;
                                    if (c.V0 == 0) {
                                        c.A1 = 0x80070000u;
                                        c.A1 = (uint)memory.ReadU32(c.A1 - 0x3C48u);
                                        // The correction comes from the SP+0x10 buffer of the
                                        // first probe, not the SP+0x38 buffer just written. This
                                        // path adds 4 more to y than the path below, and both
                                        // paths zero the words at +8 and +0xC.
                                        c.A2 = (uint)memory.ReadU16(c.SP + 0x28u);
                                        c.A0 = (uint)memory.ReadU16(c.A1 + 0x6u);
                                        c.V1 = (uint)memory.ReadU32(c.A1 + 0x34u);
                                        c.V0 = 0x1u;
                                        memory.WriteU32(c.A1 + 0x8u, 0x0u);
                                        memory.WriteU32(c.A1 + 0xCu, 0x0u);
                                        c.A0 += 0x4u;
                                        c.A0 += c.A2;
                                        c.V1 &= c.S6;
                                        memory.WriteU16(c.A1 + 0x6u, (ushort)(c.A0));
                                        memory.WriteU32(c.A1 + 0x34u, c.V1);
                                        landed = true;
                                    }
                                }
                            }
                        }
                        if (checkSides) {
                            c.V0 = c.A0 & 0x5u;
                            if (c.V0 != 0) {
                                c.V0 = c.S3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V1 = 0x1u;
                                // Passes other than the second act on flags 4 or 1. Bit 4 lands
                                // without moving the record, while bit 1 needs a clear probe 8
                                // units higher before y is adjusted.
                                if (c.V0 != c.V1) {
                                    c.V0 = c.A0 & 0x4u;
                                    if (c.V0 != 0) {
                                        c.V0 = 0x4u;
                                        c.A0 = 0x80070000u;
                                        c.A0 = (uint)memory.ReadU32(c.A0 - 0x3C48u);
                                        c.V1 = (uint)memory.ReadU32(c.A0 + 0x34u);
                                        c.V1 &= c.S6;
                                        memory.WriteU32(c.A0 + 0x34u, c.V1);
                                        landed = true;
                                    } else {
                                        c.A0 = c.S4 << 16;
                                        c.A0 = (uint)((int)c.A0 >> 16);
                                        c.A1 = c.S5 << 16;
                                        c.A1 = (uint)((int)c.A1 >> 16);
                                        c.A1 = c.A1 - 0x8u;
                                        c.A2 = c.SP + 0x38u;
                                        c.V0 = 0x80040000u;
                                        c.V0 = (uint)memory.ReadU32(c.V0 - 0x3844u);
                                        c.A3 = 0x0u;
                                        c.RA = 2149177228u;
                                        Dispatcher.Call(c, m, c.V0);
                                        c.V0 = (uint)memory.ReadU32(c.SP + 0x38u);
                                        c.V0 = c.V0 & 0x1u;
                                        if (c.V0 == 0) {
                                            c.A1 = 0x80070000u;
                                            c.A1 = (uint)memory.ReadU32(c.A1 - 0x3C48u);
                                            c.A2 = (uint)memory.ReadU16(c.SP + 0x28u);
                                            c.V1 = (uint)memory.ReadU16(c.A1 + 0x6u);
                                            c.A0 = (uint)memory.ReadU32(c.A1 + 0x34u);
                                            c.V0 = 0x1u;
                                            memory.WriteU32(c.A1 + 0x8u, 0x0u);
                                            memory.WriteU32(c.A1 + 0xCu, 0x0u);
                                            c.V1 += c.A2;
                                            c.A0 &= c.S6;
                                            memory.WriteU16(c.A1 + 0x6u, (ushort)(c.V1));
                                            memory.WriteU32(c.A1 + 0x34u, c.A0);
                                            landed = true;
                                        }
                                    }
                                }
                            }
                        }
                        if (landed) {
                            break;
                        }
                        // S3 is the pass counter; after four passes without a landing, the loop
                        // ends.
                        c.V0 = c.S3 + 0x1u;
                        c.S3 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                    } while (c.V0 != 0);
                }
                if (!landed) {
                    c.V1 = 0x80070000u;
                    c.V1 = (uint)memory.ReadU32(c.V1 - 0x3C48u);
                    c.V0 = 0x0u;
                    c.A0 = (uint)memory.ReadU32(c.V1 + 0x34u);
                    c.A1 = 0x10000000u;
                    c.A0 |= c.A1;
                    memory.WriteU32(c.V1 + 0x34u, c.A0);
                }
                c.RA = memory.ReadU32(c.SP + 0x80u);
                c.S7 = memory.ReadU32(c.SP + 0x7Cu);
                c.S6 = memory.ReadU32(c.SP + 0x78u);
                c.S5 = memory.ReadU32(c.SP + 0x74u);
                c.S4 = memory.ReadU32(c.SP + 0x70u);
                c.S3 = memory.ReadU32(c.SP + 0x6Cu);
                c.S2 = memory.ReadU32(c.SP + 0x68u);
                c.S1 = memory.ReadU32(c.SP + 0x64u);
                c.S0 = memory.ReadU32(c.SP + 0x60u);
                c.SP += 0x88u;
            }
        }
        /// <summary>
        /// Moves the pointed-to record one step (x word += +8, y halfword += 3) and collision-tests
        /// it with a table of halfword offsets at A0. V0 returns 0 if the first probe finds
        /// nothing. It returns 1 when grounded with zero x speed or with a clear path, 0x61 when
        /// the way ahead is blocked, and 0xFF or 0x80 when the x step was undone and the speed
        /// zeroed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_UnkCollisionFunc2(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)(m);
            c.SP -= 0x48u;
            memory.WriteU32(c.SP + 0x38u, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 0x10u;
            c.V1 = 0x80070000u;
            c.V1 = (uint)memory.ReadU32(c.V1 - 0x3C48u);
            c.A3 = 0x0u;
            memory.WriteU32(c.SP + 0x44u, c.RA);
            memory.WriteU32(c.SP + 0x40u, c.S2);
            memory.WriteU32(c.SP + 0x3Cu, c.S1);
            c.V0 = (uint)memory.ReadU32(c.V1 + 0x0u);
            c.A0 = (uint)memory.ReadU32(c.V1 + 0x8u);
            c.T0 = (uint)memory.ReadU16(c.V1 + 0x6u);
            c.V0 += c.A0;
            c.T0 += 0x3u;
            memory.WriteU32(c.V1 + 0x0u, c.V0);
            memory.WriteU16(c.V1 + 0x6u, (ushort)(c.T0));
            // The halfword at +2 lies inside the word at +0 and is read only after that word is
            // written back, so the probe uses the already-moved position.
            c.V1 = (uint)memory.ReadU16(c.V1 + 0x2u);
            c.V0 = (uint)memory.ReadU16(c.S0 + 0x0u);
            c.S0 += 0x2u;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = (uint)memory.ReadU16(c.S0 + 0x0u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 += c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x80040000u;
            c.V0 = (uint)memory.ReadU32(c.V0 - 0x3844u);
            c.S2 = c.T0;
            c.RA = 2149177528u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)memory.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x1u;
            unchecked {
                // No ground under the first probe: V0 = 0, and the record keeps its moved
                // position.
                if (c.V0 == 0) {
                    c.S0 += 0x2u;
                    c.V0 = 0x0u;
                } else {
                    c.S0 += 0x2u;
                    c.V0 = 0x80070000u;
                    c.V0 = (uint)memory.ReadU32(c.V0 - 0x3C48u);
                    // Snaps y by the halfword at buffer offset 0x18.
                    c.A0 = (uint)memory.ReadU16(c.SP + 0x28u);
                    c.V1 = (uint)memory.ReadU16(c.V0 + 0x6u);
                    c.A1 = (uint)memory.ReadU32(c.V0 + 0x8u);
                    c.V1 += c.A0;
                    memory.WriteU16(c.V0 + 0x6u, (ushort)(c.V1));
                    if (c.A1 == 0) {
                        c.V0 = 0x1u;
                    } else {
                        // A negative x speed subtracts the next table offset from x, and a
                        // positive one adds it, so the side probe looks in the direction of
                        // travel.
                        if ((int)c.A1 < 0) {
                            c.V0 = (uint)memory.ReadU16(c.S0 + 0x0u);
                            c.S0 += 0x2u;
                            c.V0 = c.S1 - c.V0;
                        } else {
                            c.V0 = (uint)memory.ReadU16(c.S0 + 0x0u);
                            c.S0 += 0x2u;
                            c.V0 += c.S1;
                        }
                        c.V0 = c.V0 << 16;
                        c.S1 = (uint)((int)c.V0 >> 16);
                        c.A0 = c.S1;
                        c.A2 = c.SP + 0x10u;
                        c.V0 = (uint)memory.ReadU16(c.S0 + 0x0u);
                        c.A3 = 0x0u;
                        // S2 still holds y from before the snap, so the side probe's y ignores the
                        // correction just applied; it probes 7 units above that.
                        c.S0 = c.S2 + c.V0;
                        c.A1 = c.S0 - 0x7u;
                        c.S2 = 0x80040000u;
                        c.S2 = c.S2 - 0x3844u;
                        c.A1 = c.A1 << 16;
                        c.V0 = (uint)memory.ReadU32(c.S2 + 0x0u);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149177684u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = (uint)memory.ReadU32(c.SP + 0x10u);
                        c.V0 = c.V1 & 0x1u;
                        c.V1 &= 0x8002u;
                        bool pushBack = false;
                        if (c.V0 != 0) {
                            c.V0 = 0x2u;
                            // A hit whose flags masked with 0x8002 equal exactly 2 undoes the move
                            // with code 0xFF; any other hit gives 0x61 and keeps the move.
                            if (c.V1 == c.V0) {
                                c.V1 = 0x80070000u;
                                c.V1 = (uint)memory.ReadU32(c.V1 - 0x3C48u);
                                c.A0 = (uint)memory.ReadU32(c.V1 + 0x0u);
                                c.A1 = (uint)memory.ReadU32(c.V1 + 0x8u);
                                c.V0 = 0xFFu;
                                pushBack = true;
                            } else {
                                c.V0 = 0x61u;
                            }
                        } else {
                            // Nothing at y - 7, so it probes 8 below the same point. A hit without
                            // 0x8000 means a clear path (1), a hit with it gives 0x61, and no hit
                            // undoes the move with code 0x80.
                            c.A0 = c.S1;
                            c.A1 = c.S0 + 0x8u;
                            c.A1 = c.A1 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A2 = c.SP + 0x10u;
                            c.V0 = (uint)memory.ReadU32(c.S2 + 0x0u);
                            c.A3 = 0x0u;
                            c.RA = 2149177780u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V1 = (uint)memory.ReadU32(c.SP + 0x10u);
                            c.V0 = c.V1 & 0x1u;
                            c.V1 &= 0x8000u;
                            if (c.V0 != 0) {
                                if (c.V1 == 0) {
                                    c.V0 = 0x1u;
                                } else {
                                    c.V0 = 0x61u;
                                }
                            } else {
                                c.V1 = 0x80070000u;
                                c.V1 = (uint)memory.ReadU32(c.V1 - 0x3C48u);
                                c.A0 = (uint)memory.ReadU32(c.V1 + 0x0u);
                                c.A1 = (uint)memory.ReadU32(c.V1 + 0x8u);
                                c.V0 = 0x80u;
                                pushBack = true;
                            }
                        }
                        // A0 and A1 were read before the speed is zeroed, so the old speed is
                        // subtracted: +0 = 0x108000 with speed 0x8000 goes back to 0x100000.
                        if (pushBack) {
                            memory.WriteU32(c.V1 + 0x8u, 0x0u);
                            c.A0 -= c.A1;
                            memory.WriteU32(c.V1 + 0x0u, c.A0);
                        }
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x44u);
            c.S2 = memory.ReadU32(c.SP + 0x40u);
            c.S1 = memory.ReadU32(c.SP + 0x3Cu);
            c.S0 = memory.ReadU32(c.SP + 0x38u);
            c.SP += 0x48u;
        }
    }
}
