/*
 * Creates layout-defined entities as two 16-bit positions change: the halfword at 0x8007308E for
 * one axis and the halfword at 0x80073092 for the other. Two cursor words at 0x801C0000-0x7928 and
 * -0x7924 walk lists of 10-byte layout entries. One list is ordered by each entry's +0 halfword
 * and the other by its +2 halfword, and both lists are bounded by a 0xFFFE start marker and a
 * 0xFFFF end marker. InitRoomEntities picks the lists for a room, fills the starting horizontal
 * window and seeks the vertical cursor. UpdateRoomPosition then walks a list forward or backward
 * according to the sign of each nonzero delta word. An entry whose bit in the table at 0x80097428
 * is clear goes to a range check that may call CreateEntityFromLayout_rare. A byte flag per axis
 * records that the last walk went backward, so a change of direction re-seeks the cursor before
 * walking.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rare {
    /// <summary>
    /// Takes a layout entry pointer in A0 and creates its entity only when the entry's +0 halfword
    /// lies in [max(0, X-0x40), X+0x140], where X is the halfword at 0x8007308E, and its type bits
    /// allow it. Example: X=0x20 gives a left edge of 0 after the clamp and a right edge of 0x160.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_rare_Impl(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        // The 24-byte emulated frame holds RA at SP+0x10, because the call to
        // CreateEntityFromLayout_rare overwrites RA; it is restored just before returning.
        c.SP -= 24U;
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU16(c.V1 + 0x308E);
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 0x10U, c.RA);
        c.V0 = c.V1 - 0x40;
        c.A0 = c.V0;
        c.V0 <<= 16;
        c.A2 = c.V1 + 0x140;
        // Bit 15 set in the 16-bit X-0x40 means X < 0x40, so the left edge is clamped to 0 instead
        // of wrapping to a large value.
        if ((int)c.V0 < 0) {
            c.A0 = 0;
        }
        // The entry position and both edges are sign-extended from 16 bits, so every comparison
        // below is a signed 16-bit comparison.
        c.V1 = unchecked((uint)(short)mem.ReadU16(c.A1));
        c.V0 = c.A0 << 16;
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0;
        bool pastLeft = c.V0 == 0;
        c.V0 = c.A2 << 16;
        if (pastLeft) {
            c.V0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0;
            // Reached only when left <= position <= right; both edges are inclusive.
            if (c.V0 == 0) {
                c.V0 = unchecked((ushort)mem.ReadU16(c.A1 + 0x4));
                // Only the top three bits of the +4 halfword choose the behavior; the value 0x8000
                // never creates anything.
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0;
                } else {
                    // The signed compare splits the remaining classes: 0x0000-0x6000 take this
                    // branch and 0xA000-0xE000 take the other.
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0;
                    bool create;
                    if (c.V0 == 0) {
                        // In the lower group only class 0 can create, and only if the halfword at
                        // +0x26 of the target slot is zero.
                        create = c.V1 == 0;
                        if (create) {
                            // Slot address = 0x800762D8 + idx*188, built as ((idx*3)<<4 - idx)<<2
                            // from the byte at +6. For example, idx 3 gives an offset of 564
                            // (0x234).
                            c.V1 = unchecked((byte)mem.ReadU8(c.A1 + 0x6));
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 <<= 4;
                            c.V0 = c.V0 - c.V1;
                            c.V0 <<= 2;
                            c.V1 = 2147942400U;
                            c.V1 += 0x62D8;
                            c.A0 = c.V0 + c.V1;
                            c.V0 = unchecked((ushort)mem.ReadU16(c.A0 + 0x26));
                            create = c.V0 == 0;
                        }
                    } else {
                        // In the upper group only 0xA000 creates, and it does not test +0x26 of
                        // the slot.
                        c.V0 = 0xA000;
                        create = c.V1 == c.V0;
                        if (create) {
                            c.V0 = unchecked((byte)mem.ReadU8(c.A1 + 0x6));
                            c.A0 = c.V0 << 1;
                            c.A0 = c.A0 + c.V0;
                            c.A0 <<= 4;
                            c.A0 = c.A0 - c.V0;
                            c.A0 <<= 2;
                            c.V0 = 2147942400U;
                            c.V0 += 0x62D8;
                            c.A0 = c.A0 + c.V0;
                        }
                    }
                    // CreateEntityFromLayout_rare receives the slot in A0 and the layout entry,
                    // still in A1.
                    if (create) {
                        c.RA = 2149222932U;
                        CreateEntityFromLayout_rare(c, m);
                    }
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x10U);
        c.SP += 24U;
        return;
    } }
    /// <summary>
    /// Advances the horizontal cursor in 10-byte steps to the first entry whose +0 halfword is
    /// &gt;= the sign-extended A0. The 0xFFFE start marker is stepped over. The 0xFFFF end marker,
    /// compared as 65535, stops the walk for any 16-bit A0. The cursor is re-read and written back
    /// on each pass, so the stored word is the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_rare(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.A1 = 0xFFFE;
        c.A0 <<= 16;
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149318656U;
            c.V1 = mem.ReadU32(c.V1 - 0x7928);
            c.V0 = unchecked((ushort)mem.ReadU16(c.V1));
            if (c.V0 == c.A1) {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0;
            } else {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0;
                if (c.V0 == 0) {
                    break;
                }
            }
            // Steps one 10-byte entry forward and stores the cursor at once, so callers see the
            // new position.
            c.V0 = c.V1 + 0xA;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 0x7928, c.V0);
        }
        return;
    } }
    /// <summary>
    /// Moves the horizontal cursor backward to the last entry whose +0 halfword is &lt;= A0, or to
    /// the 0xFFFE start marker, stepping over the 0xFFFF end marker. The explicit 0xFFFE test is
    /// needed because 65534 exceeds every sign-extended 16-bit A0 and would never pass the &lt;=
    /// test.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_rare(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.A3 = 0xFFFF;
        c.A0 <<= 16;
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.A2 = 0xFFFE;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149318656U;
            c.A1 = mem.ReadU32(c.A1 - 0x7928);
            c.V1 = unchecked((ushort)mem.ReadU16(c.A1));
            if (c.V1 == c.A3) {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0;
            } else {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0;
                if (c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }
            c.V0 = c.A1 - 0xA;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 0x7928, c.V0);
        }
        return;
    } }
    /// <summary>
    /// Walks forward from the horizontal cursor, trying each entry whose +0 halfword is &lt;= S0
    /// (the sign-extended A0). If the flag byte at 0x801C0000-0x7920 is set, it first re-seeks with
    /// A0 = S0 minus the halfword at 0x80097908 and then clears the flag. S0, S1 and RA are saved
    /// in the 32-byte frame and restored on exit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_rare(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2149318656U;
        c.V0 = mem.ReadU8(c.V0 - 0x7920);
        c.SP -= 32U;
        mem.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18U, c.RA);
        mem.WriteU32(c.SP + 0x14U, c.S1);
        if (c.V0 != 0) {
            c.A0 = 2148073472U;
            c.A0 = mem.ReadU16(c.A0 + 0x7908);
            c.A0 = c.S0 - c.A0;
            c.A0 <<= 16;
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 2149223172U;
            // This dispatched call receives the re-seek position in A0 and runs before the walk,
            // so the walk starts from the re-seeked cursor.
            Dispatcher.Call(c, m, 2149222948U);
            c.At = 2149318656U;
            mem.WriteU8(c.At - 0x7920, 0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.S1 = 2148073472U;
        c.S1 += 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149318656U;
            c.A1 = mem.ReadU32(c.A1 - 0x7928);
            c.V1 = unchecked((ushort)mem.ReadU16(c.A1));
            c.V0 = 0xFFFF;
            // The walk ends at the 0xFFFF end marker or at the first entry past S0, leaving the
            // cursor there for the next call.
            bool atEnd = c.V1 == c.V0;
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1U : 0;
            if (atEnd || c.V0 != 0) {
                break;
            }
            // The high byte of the +6 halfword is a 1-based index into the bit table at
            // 0x80097428; 0 has no bit and always spawns. Adding 0xFF subtracts 1 modulo 256.
            // Example: byte 35 gives index 34, so table word 1 (offset 4) and bit 2.
            c.V0 = unchecked((ushort)mem.ReadU16(c.A1 + 0x6));
            c.V0 >>= 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool spawn = c.V1 == c.V0;
            c.V1 >>= 5;
            if (!spawn) {
                c.V1 <<= 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1U;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                // A set bit suppresses the entry and a clear bit lets it through.
                spawn = c.V0 == 0;
            }
            if (spawn) {
                c.A0 = c.A1;
                c.RA = 2149223308U;
                // The vertical range check, with the entry in A0, decides whether the entity is
                // actually created.
                CreateEntityWhenInVerticalRange_rare(c, m);
            }
            // The cursor is re-read from memory before stepping, rather than taken from A1.
            c.V0 = 2149318656U;
            c.V0 = mem.ReadU32(c.V0 - 0x7928);
            c.V0 = c.V0 + 0xA;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 0x7928, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x18U);
        c.S1 = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP += 32U;
        return;
    } }
    /// <summary>
    /// Walks backward from the horizontal cursor, trying each entry down to S0, which is A0 clamped
    /// to 0 when negative as a 16-bit value. If the flag at -0x7920 is 0, it first re-seeks with S0
    /// minus the halfword at 0x80097908 and sets the flag to 1. Later leftward walks skip the
    /// re-seek until a rightward walk clears the flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_rare(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32U;
        mem.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A0;
        c.A0 <<= 16;
        mem.WriteU32(c.SP + 0x18U, c.RA);
        mem.WriteU32(c.SP + 0x14U, c.S1);
        if ((int)c.A0 < 0) {
            c.S0 = 0;
        }
        c.V0 = 2149318656U;
        c.V0 = mem.ReadU8(c.V0 - 0x7920);
        if (c.V0 == 0) {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472U;
            c.A0 = mem.ReadU16(c.A0 + 0x7908);
            c.A0 = c.S0 - c.A0;
            c.A0 <<= 16;
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 2149223444U;
            Dispatcher.Call(c, m, 2149223024U);
            c.V0 = 1U;
            c.At = 2149318656U;
            mem.WriteU8(c.At - 0x7920, (byte)c.V0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.S1 = 2148073472U;
        c.S1 += 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149318656U;
            c.A1 = mem.ReadU32(c.A1 - 0x7928);
            c.V1 = unchecked((ushort)mem.ReadU16(c.A1));
            c.V0 = 0xFFFE;
            // The walk stops at the 0xFFFE start marker or at the first entry whose position is
            // below S0.
            bool atEnd = c.V1 == c.V0;
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1U : 0;
            if (atEnd || c.V0 != 0) {
                break;
            }
            c.V0 = unchecked((ushort)mem.ReadU16(c.A1 + 0x6));
            c.V0 >>= 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool spawn = c.V1 == c.V0;
            c.V1 >>= 5;
            if (!spawn) {
                c.V1 <<= 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1U;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                spawn = c.V0 == 0;
            }
            if (spawn) {
                c.A0 = c.A1;
                c.RA = 2149223584U;
                CreateEntityWhenInVerticalRange_rare(c, m);
            }
            c.V0 = 2149318656U;
            c.V0 = mem.ReadU32(c.V0 - 0x7928);
            c.V0 = c.V0 - 0xA;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 0x7928, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x18U);
        c.S1 = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP += 32U;
        return;
    } }
    /// <summary>
    /// Same forward seek as FindFirstEntityToTheRight_rare, but on the vertical cursor at
    /// 0x801C0000-0x7924 and comparing each entry's +2 halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_rare(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.A1 = 0xFFFE;
        c.A0 <<= 16;
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149318656U;
            c.V1 = mem.ReadU32(c.V1 - 0x7924);
            c.V0 = unchecked((ushort)mem.ReadU16(c.V1 + 2));
            if (c.V0 == c.A1) {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0;
            } else {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0;
                if (c.V0 == 0) {
                    break;
                }
            }
            c.V0 = c.V1 + 0xA;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 0x7924, c.V0);
        }
        return;
    } }
    /// <summary>
    /// Backward seek on the vertical cursor using the +2 halfword; it stops at the last entry &lt;=
    /// A0 or at the 0xFFFE start marker and steps over 0xFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_rare(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.A3 = 0xFFFF;
        c.A0 <<= 16;
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.A2 = 0xFFFE;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149318656U;
            c.A1 = mem.ReadU32(c.A1 - 0x7924);
            c.V1 = unchecked((ushort)mem.ReadU16(c.A1 + 2));
            if (c.V1 == c.A3) {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0;
            } else {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1U : 0;
                if (c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }
            c.V0 = c.A1 - 0xA;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 0x7924, c.V0);
        }
        return;
    } }
    /// <summary>
    /// Vertical counterpart of CreateEntitiesToTheRight_rare, with its own flag byte at -0x791C and
    /// delta halfword at 0x8009790C. It re-seeks through FindFirstEntityAbove_rare and walks
    /// forward over +2 halfwords up to S0, using the same bit table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_rare(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2149318656U;
        c.V0 = mem.ReadU8(c.V0 - 0x791C);
        c.SP -= 32U;
        mem.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18U, c.RA);
        mem.WriteU32(c.SP + 0x14U, c.S1);
        if (c.V0 != 0) {
            c.A0 = 2148073472U;
            c.A0 = mem.ReadU16(c.A0 + 0x790C);
            c.A0 = c.S0 - c.A0;
            c.A0 <<= 16;
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 2149223864U;
            FindFirstEntityAbove_rare(c, m);
            c.At = 2149318656U;
            mem.WriteU8(c.At - 0x791C, 0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.S1 = 2148073472U;
        c.S1 += 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149318656U;
            c.A1 = mem.ReadU32(c.A1 - 0x7924);
            c.V1 = unchecked((ushort)mem.ReadU16(c.A1 + 2));
            c.V0 = 0xFFFF;
            bool atEnd = c.V1 == c.V0;
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1U : 0;
            if (atEnd || c.V0 != 0) {
                break;
            }
            c.V0 = unchecked((ushort)mem.ReadU16(c.A1 + 0x6));
            c.V0 >>= 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool spawn = c.V1 == c.V0;
            c.V1 >>= 5;
            if (!spawn) {
                c.V1 <<= 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1U;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                spawn = c.V0 == 0;
            }
            if (spawn) {
                c.A0 = c.A1;
                c.RA = 2149224000U;
                // Entries chosen from the vertical list still need their +0 halfword inside the
                // horizontal window before anything is created.
                CreateEntityWhenInHorizontalRange_rare(c, m);
            }
            c.V0 = 2149318656U;
            c.V0 = mem.ReadU32(c.V0 - 0x7924);
            c.V0 = c.V0 + 0xA;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 0x7924, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x18U);
        c.S1 = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP += 32U;
        return;
    } }
    /// <summary>
    /// Vertical counterpart of CreateEntitiesToTheLeft_rare: clamps a negative A0 to 0, re-seeks
    /// through FindFirstEntityBelow_rare when the flag at -0x791C is 0 and then sets it, and walks
    /// backward over +2 halfwords.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_rare(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32U;
        mem.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A0;
        c.A0 <<= 16;
        mem.WriteU32(c.SP + 0x18U, c.RA);
        mem.WriteU32(c.SP + 0x14U, c.S1);
        if ((int)c.A0 < 0) {
            c.S0 = 0;
        }
        c.V0 = 2149318656U;
        c.V0 = mem.ReadU8(c.V0 - 0x791C);
        if (c.V0 == 0) {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472U;
            c.A0 = mem.ReadU16(c.A0 + 0x790C);
            c.A0 = c.S0 - c.A0;
            c.A0 <<= 16;
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 2149224136U;
            FindFirstEntityBelow_rare(c, m);
            c.V0 = 1U;
            c.At = 2149318656U;
            mem.WriteU8(c.At - 0x791C, (byte)c.V0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.S1 = 2148073472U;
        c.S1 += 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149318656U;
            c.A1 = mem.ReadU32(c.A1 - 0x7924);
            c.V1 = unchecked((ushort)mem.ReadU16(c.A1 + 2));
            c.V0 = 0xFFFE;
            bool atEnd = c.V1 == c.V0;
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1U : 0;
            if (atEnd || c.V0 != 0) {
                break;
            }
            c.V0 = unchecked((ushort)mem.ReadU16(c.A1 + 0x6));
            c.V0 >>= 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool spawn = c.V1 == c.V0;
            c.V1 >>= 5;
            if (!spawn) {
                c.V1 <<= 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1U;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                spawn = c.V0 == 0;
            }
            if (spawn) {
                c.A0 = c.A1;
                c.RA = 2149224276U;
                CreateEntityWhenInHorizontalRange_rare(c, m);
            }
            c.V0 = 2149318656U;
            c.V0 = mem.ReadU32(c.V0 - 0x7924);
            c.V0 = c.V0 - 0xA;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 0x7924, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x18U);
        c.S1 = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP += 32U;
        return;
    } }
    /// <summary>
    /// Runs the emulated routine first and then WidescreenPatch.PostInitRoomEntities with the same
    /// context, so the patch sees the cursors and flags as the routine left them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rare(CpuContext c, IMemory m) {
        InitRoomEntities_rare_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }
    
    /// <summary>
    /// Sets up both layout cursors for the room index in A0 and creates the starting horizontal
    /// window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rare_Impl(CpuContext c, IMemory m) { unsafe {

        PSMemory mem = (PSMemory)m;
        c.SP -= 32U;
        // A0*4 indexes two word tables at 0x80180000+0x4BC and +0x590. The two loaded pointers
        // become the starting cursors at -31016 (-0x7928) and -31012 (-0x7924).
        c.A0 <<= 2;
        mem.WriteU32(c.SP + 0x18U, c.RA);
        mem.WriteU32(c.SP + 0x14U, c.S1);
        mem.WriteU32(c.SP + 0x10U, c.S0);
        c.At = 2149056512U;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At + 0x4BC);
        c.At = 2149056512U;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU32(c.At + 0x590);
        c.S1 = 2147942400U;
        c.S1 = c.S1 + 12420U;
        c.At = 2149318656U;
        mem.WriteU32(c.At - 31016, c.A1);
        c.At = 2149318656U;
        mem.WriteU32(c.At - 31012, c.V0);
        c.V1 = unchecked((ushort)mem.ReadU16(c.A1 + 0));
        c.V0 = 65534;
        // A list whose first halfword is not 0xFFFE is a variant table. From +2 it holds 6-byte
        // records, each a weight halfword followed by a list pointer split into a low halfword
        // (+2) and a high halfword (+4).
        bool hasVariants = c.V1 != c.V0;
        c.V0 = c.A1 + 2;
        if (hasVariants) {
            c.At = 2149318656U;
            mem.WriteU32(c.At - 31016, c.V0);
            c.RA = 2149224432U;
            // Only the low byte (0-255) of Random_rare's result chooses the variant.
            Random_rare(c, m);
            c.A0 = c.V0 & 255;
            c.A1 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 2149318656U;
                c.V1 = mem.ReadU32(c.V1 - 31016);
                c.V0 = c.V1 + 2;
                c.At = 2149318656U;
                mem.WriteU32(c.At - 31016, c.V0);
                c.V0 = unchecked((ushort)mem.ReadU16(c.V1 + 0));
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 <<= 16;
                // Each weight is subtracted until the 16-bit remainder turns negative, so the pick
                // is the first record whose running total exceeds the byte. Example: byte 100 with
                // weights 64, 64 gives 36 and then -28, picking the second record with counter 1.
                bool picked = (int)c.V0 < 0;
                c.V0 = c.V1 + 6;
                if (picked) {
                    break;
                }
                c.At = 2149318656U;
                mem.WriteU32(c.At - 31016, c.V0);
                c.A1 = c.A1 + 1;
            }
            // The horizontal cursor becomes (high<<16)+low from the picked record.
            c.V0 = unchecked((ushort)mem.ReadU16(c.V1 + 4));
            c.V1 = unchecked((ushort)mem.ReadU16(c.V1 + 2));
            c.V0 <<= 16;
            c.V0 = c.V0 + c.V1;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 31016, c.V0);
            // The vertical pointer is read at counter*4 past a 4-byte header; counter 1 reads at
            // base+8. The intermediate address written to the cursor is replaced at once by the
            // assembled pointer.
            c.V0 = c.A1 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 14));
            c.V1 = 2149318656U;
            c.V1 = mem.ReadU32(c.V1 - 31012);
            c.V0 = c.V0 + 4;
            c.V0 = c.V0 + c.V1;
            c.V1 = unchecked((ushort)mem.ReadU16(c.V0 + 2));
            c.At = 2149318656U;
            mem.WriteU32(c.At - 31012, c.V0);
            c.V0 = unchecked((ushort)mem.ReadU16(c.V0 + 0));
            c.V1 <<= 16;
            c.V1 = c.V1 + c.V0;
            c.At = 2149318656U;
            mem.WriteU32(c.At - 31012, c.V1);
        }
        // S1+0xA is 0x8007308E, the same halfword the horizontal range check uses, and the window
        // edges are the same X-0x40, clamped, and X+0x140.
        c.A0 = unchecked((ushort)mem.ReadU16(c.S1 + 0xA));
        c.V0 = c.A0 - 0x40;
        c.A1 = c.V0;
        c.V0 <<= 16;
        c.S0 = c.A0 + 0x140;
        if ((int)c.V0 < 0) {
            c.A1 = 0;
        }
        c.A0 = c.A1 << 16;
        c.At = 2149318656U;
        // Both direction flags are cleared, so CreateEntitiesToTheRight_rare below does not
        // re-seek; the dispatched call first places the cursor at the left edge.
        mem.WriteU8(c.At - 31008, (byte)0);
        c.At = 2149318656U;
        mem.WriteU8(c.At - 31004, (byte)0);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = 2149224648U;
        Dispatcher.Call(c, m, 2149222948U);
        c.A0 = c.S0 << 16;
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = 2149224660U;
        // Tries every entry from the left edge through X+0x140.
        CreateEntitiesToTheRight_rare(c, m);
        // The vertical cursor is only seeked to the halfword at S1+0xE (0x80073092) plus 288;
        // nothing is created along that axis here.
        c.A0 = unchecked((ushort)mem.ReadU16(c.S1 + 0xE));
        c.A0 = c.A0 + 288;
        c.A0 <<= 16;
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = 2149224684U;
        FindFirstEntityAbove_rare(c, m);
        c.RA = mem.ReadU32(c.SP + 0x18U);
        c.S1 = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP += 32U;
        return;
    } }
    /// <summary>
    /// A false result from PreHook.Run skips the emulated routine entirely; true lets it run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rare(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) {
            return;
        }
        UpdateRoomPosition_rare_Impl(c, m);
    }
    
    /// <summary>
    /// Reads the signed words at 0x80097908 and 0x8009790C; a zero word skips its axis. The
    /// horizontal axis is handled before the vertical one, and each nonzero word walks its list in
    /// the direction of its sign.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rare_Impl(CpuContext c, IMemory m) { unsafe {
        PSMemory mem = (PSMemory)m;
        c.V0 = 2148073472U;
        c.V0 = mem.ReadU32(c.V0 + 0x7908);
        c.SP -= 24U;
        mem.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = 2147942400U;
        c.S0 = c.S0 + 12420U;
        mem.WriteU32(c.SP + 0x14U, c.RA);
        if (c.V0 != 0) {
            c.A0 = 2147942400U;
            c.A0 = unchecked((ushort)mem.ReadU16(c.A0 + 0x308E));
            // Example with X=100: a positive delta walks right to 420, and a negative delta walks
            // left to 36. CreateEntitiesToTheLeft_rare clamps a negative edge to 0.
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 320;
                c.A0 <<= 16;
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = 2149224772U;
                CreateEntitiesToTheRight_rare(c, m);
            } else {
                c.A0 = c.A0 - 64;
                c.A0 <<= 16;
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = 2149224796U;
                CreateEntitiesToTheLeft_rare(c, m);
            }
        }
        c.V0 = 2148073472U;
        c.V0 = mem.ReadU32(c.V0 + 0x790C);
        if (c.V0 != 0) {
            c.A0 = unchecked((ushort)mem.ReadU16(c.S0 + 0xE));
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 288;
                c.A0 <<= 16;
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = 2149224844U;
                // A positive vertical delta is passed through a dispatched call at a fixed address
                // with the halfword at 0x80073092 plus 288. A negative one calls
                // CreateEntitiesBelow_rare with that halfword minus 64.
                Dispatcher.Call(c, m, 2149223804U);
            } else {
                c.A0 = c.A0 - 64;
                c.A0 <<= 16;
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = 2149224868U;
                CreateEntitiesBelow_rare(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14U);
        c.S0 = mem.ReadU32(c.SP + 0x10U);
        c.SP += 24U;
        return;
    } }
}
