/*
 * Creates layout records as a view window moves. Two cursors, kept in memory words at
 * 0x801E0000-0x30A4 and 0x801E0000-0x30A0, walk 10-byte records ordered by the halfword at offset
 * 0 and at offset 2. RNO4_InitRoomEntities_Impl picks the record lists for an index, positions
 * both cursors and offers every record in the starting horizontal span for creation.
 * RNO4_UpdateRoomPosition_Impl reads signed deltas at 0x80097908 and 0x8009790C on each call and
 * sends the leading edge to one of four walkers; each walker steps its cursor, filters records
 * through a bit table at 0x80097428 and hands them to a range-checking creator. Bytes at
 * 0x801E0000-0x309C and 0x801E0000-0x3098 record which way each cursor last walked, so a change of
 * direction re-seeks that cursor first. Halfwords 0xFFFE and 0xFFFF are the list ends that the
 * backward and forward walks stop on.
 */
using ZalriVel.Runtime.Context;
using System;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        /// <summary>
        /// Takes a record pointer in A0 and creates the record only if two things hold. Its
        /// halfword at +0 must lie in a window running from the halfword at 0x8007308E minus 64
        /// (clamped to 0) up to that value plus 320. Its flag bits must also allow it. For a value
        /// of 100 the window is 36..420, so a record at 30 or at 421 is skipped. On creation
        /// RNO4_CreateEntityFromLayout receives the record in A1 and a slot address in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    // Opens a 24-byte frame that keeps RA across the nested call; RA is restored on every path at
    // the end.
    c.SP = c.SP - 24;
    c.V1 = 0x80070000; // 2147942400
    c.V1 = memory.ReadU16(c.V1 + 12430);
    c.A1 = c.A0;
    memory.WriteU32(c.SP + 16, c.RA);
    c.V0 = c.V1 - 64;
    c.A0 = c.V0;
    c.V0 = c.V0 << 16;
    c.A2 = c.V1 + 320;
    // Clamps the lower bound to 0 when its 16-bit signed value is negative, so any base under 64
    // gives 0.
    if ((int)c.V0 < 0) {
        c.A0 = 0;
    }
    // The record coordinate is sign-extended, and both bounds are also narrowed to 16 bits before
    // the signed comparisons.
    c.V1 = (uint)(short)memory.ReadU16(c.A1 + 0);
    c.V0 = c.A0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0;
    if (c.V0 != 0) {
        c.V0 = c.A2 << 16;
    } else {
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = memory.ReadU16(c.A1 + 4);
            // Only the top three bits of the halfword at +4 choose the case. 0x8000 skips, 0x0000
            // creates when the slot's halfword at +38 is zero, and 0xA000 creates without that
            // check. Every other value (0x2000, 0x4000, 0x6000, 0xC000, 0xE000) skips.
            c.V1 = c.V0 & 0xE000; // 57344
            c.V0 = 0x8000; // 32768
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
            } else {
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
                bool create = false;
                if (c.V0 == 0) {
                    if (c.V1 == 0) {
                        // The byte at +6 indexes 188-byte slots starting at 0x800762D8, computed
                        // with shifts as ((i*3)<<4 - i)<<2; for example, i = 2 gives 376.
                        c.V1 = memory.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000; // 2147942400
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = memory.ReadU16(c.A0 + 38);
                        create = c.V0 == 0;
                    }
                } else {
                    c.V0 = 0xA000; // 40960
                    if (c.V1 == c.V0) {
                        c.V0 = memory.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x80070000; // 2147942400
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                        // This case puts the same slot address in A0 but does not read the slot
                        // before creating.
                        create = true;
                    }
                }
                if (create) {
                    c.RA = 0x801CC0B8;
                    RNO4_CreateEntityFromLayout(c, m);
                }
            }
        }
    }
    c.RA = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
        }
                
        /// <summary>
        /// Moves the horizontal cursor forward in 10-byte steps, past records whose halfword at +0
        /// is below the sign-extended A0 and past 0xFFFE entries. It stops on the first record at
        /// or above A0. The halfword is zero-extended, so 0xFFFF always compares above any 16-bit
        /// A0 and ends the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_FindFirstEntityToTheRight(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.A1 = 0xFFFE; // 65534
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    while (true) {
        // Interrupts are polled once per pass, before the cursor is read.
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = 0x801E0000; // 2149449728
        c.V1 = memory.ReadU32(c.V1 - 0x30A4);
        c.V0 = memory.ReadU16(c.V1 + 0);
        if (c.V0 == c.A1) {
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
        } else {
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
            if (c.V0 == 0) break;
        }
        c.V0 = c.V1 + 10;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A4, c.V0);
    }
        }
                
        /// <summary>
        /// Moves the horizontal cursor backward in 10-byte steps while the halfword at +0 exceeds
        /// the sign-extended A0, stepping over 0xFFFF entries. It stops on the first record at or
        /// below A0, or on 0xFFFE. 0xFFFE needs its own test because 65534 would otherwise always
        /// compare above A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_FindFirstEntityToTheLeft(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.A3 = 0xFFFF; // 65535
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A2 = 0xFFFE; // 65534
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801E0000; // 2149449728
        c.A1 = memory.ReadU32(c.A1 - 0x30A4);
        c.V1 = memory.ReadU16(c.A1 + 0);
        if (c.V1 == c.A3) {
            c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
        } else {
            c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
            if (c.V0 == 0 || c.V1 == c.A2) break;
        }
        c.V0 = c.A1 - 10;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A4, c.V0);
    }
        }
                
        /// <summary>
        /// Walks the horizontal cursor forward, offering each record whose halfword at +0 is at
        /// most the sign-extended edge in A0 to RNO4_CreateEntityWhenInVerticalRange. It leaves the
        /// cursor on the first record past the edge. S0 and S1 hold the edge and the bit-table base
        /// across the calls, so they are saved in the frame and restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_CreateEntitiesToTheRight(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.V0 = 0x801E0000; // 2149449728
    c.V0 = memory.ReadU8(c.V0 - 0x309C);
    c.SP = c.SP - 32;
    memory.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    memory.WriteU32(c.SP + 24, c.RA);
    memory.WriteU32(c.SP + 20, c.S1);
    // A nonzero flag means the cursor last moved backward. It is first re-seeked forward to the
    // edge minus the halfword at 0x80097908, and the flag is cleared to mark forward mode.
    if (c.V0 != 0) {
        c.A0 = 0x80090000; // 2148073472
        c.A0 = memory.ReadU16(c.A0 + 0x7908);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801CC1A8;
        RNO4_FindFirstEntityToTheRight(c, m);
        c.At = 0x801E0000;
        memory.WriteU8(c.At - 0x309C, 0);
    }
    c.V0 = c.S0 << 16;
    c.S0 = (uint)((int)c.V0 >> 16);
    c.S1 = 0x80090000; // 2148073472
    c.S1 = c.S1 + 0x7428;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801E0000; // 2149449728
        c.A1 = memory.ReadU32(c.A1 - 0x30A4);
        c.V1 = memory.ReadU16(c.A1 + 0);
        c.V0 = 0xFFFF; // 65535
        // 0xFFFF ends the list. Any other value above the edge also ends the walk, without
        // creating that record.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0;
            break;
        }
        c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0;
        if (c.V0 != 0) break;
        c.V0 = memory.ReadU16(c.A1 + 6);
        // The high byte h of the halfword at +6 selects a suppress bit; h = 0 always offers the
        // record. Otherwise bit (h-1)&31 of word (h-1)>>5 in the table at 0x80097428 blocks the
        // record when set. For h = 35 that is bit 2 of the word at 0x8009742C.
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255;
        c.V1 = c.A0 & 255;
        c.V0 = 255; // 0xFF
        bool spawn = true;
        if (c.V1 == c.V0) {
            c.V1 = c.V1 >> 5;
        } else {
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.V1 = memory.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            spawn = c.V0 == 0;
        }
        if (spawn) {
            c.A0 = c.A1;
            c.RA = 0x801CC230;
            RNO4_CreateEntityWhenInVerticalRange(c, m);
        }
        // The step is taken from the cursor word as stored after the call, not from the A1 copy.
        c.V0 = 0x801E0000; // 2149449728
        c.V0 = memory.ReadU32(c.V0 - 0x30A4);
        c.V0 = c.V0 + 10;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A4, c.V0);
    }
    c.RA = memory.ReadU32(c.SP + 24);
    c.S1 = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
        }
                
        /// <summary>
        /// Mirrors the forward walk: moves the horizontal cursor backward, offering each record
        /// whose +0 halfword is at least the edge. It stops on the first record below the edge or
        /// on 0xFFFE. A negative 16-bit edge is clamped to 0 first, so an edge of -34 becomes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_CreateEntitiesToTheLeft(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.SP = c.SP - 32;
    memory.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    c.A0 = c.A0 << 16;
    memory.WriteU32(c.SP + 24, c.RA);
    memory.WriteU32(c.SP + 20, c.S1);
    if ((int)c.A0 < 0) {
        c.S0 = 0;
    }
    c.V0 = 0x801E0000; // 2149449728
    c.V0 = memory.ReadU8(c.V0 - 0x309C);
    // A zero flag means the cursor is in forward mode. It is re-seeked backward to the edge minus
    // the halfword at 0x80097908, and the flag is set to 1.
    if (c.V0 == 0) {
        c.A0 = 0x80090000; // 2148073472
        c.A0 = memory.ReadU16(c.A0 + 0x7908);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801CC2B8;
        RNO4_FindFirstEntityToTheLeft(c, m);
        c.V0 = 1;
        c.At = 0x801E0000;
        memory.WriteU8(c.At - 0x309C, (byte)c.V0);
    }
    c.V0 = c.S0 << 16;
    c.S0 = (uint)((int)c.V0 >> 16);
    c.S1 = 0x80090000; // 2148073472
    c.S1 = c.S1 + 0x7428;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801E0000; // 2149449728
        c.A1 = memory.ReadU32(c.A1 - 0x30A4);
        c.V1 = memory.ReadU16(c.A1 + 0);
        c.V0 = 65534;
        // 0xFFFE is the list start for this direction; a value below the edge also ends the walk
        // without creating that record.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0;
            break;
        }
        c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0;
        if (c.V0 != 0) break;
        c.V0 = memory.ReadU16(c.A1 + 6);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255;
        c.V1 = c.A0 & 255;
        c.V0 = 255;
        bool spawn = true;
        if (c.V1 == c.V0) {
            c.V1 = c.V1 >> 5;
        } else {
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.V1 = memory.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            spawn = c.V0 == 0;
        }
        if (spawn) {
            c.A0 = c.A1;
            c.RA = 0x801CC344;
            RNO4_CreateEntityWhenInVerticalRange(c, m);
        }
        // Steps 10 bytes back from the stored cursor word.
        c.V0 = 0x801E0000; // 2149449728
        c.V0 = memory.ReadU32(c.V0 - 0x30A4);
        c.V0 = c.V0 - 10;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A4, c.V0);
    }
    c.RA = memory.ReadU32(c.SP + 24);
    c.S1 = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
        }
                
        /// <summary>
        /// The same forward seek as the horizontal one, applied to the cursor at 0x801E0000-0x30A0
        /// and the halfword at record offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_FindFirstEntityAbove(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.A1 = 0xFFFE; // 65534
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = 0x801E0000; // 2149449728
        c.V1 = memory.ReadU32(c.V1 - 0x30A0);
        c.V0 = memory.ReadU16(c.V1 + 2);
        if (c.V0 == c.A1) {
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
        } else {
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
            if (c.V0 == 0) break;
        }
        c.V0 = c.V1 + 10;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A0, c.V0);
    }
        }
                
        /// <summary>
        /// The same backward seek as the horizontal one, applied to the vertical cursor and the
        /// halfword at record offset 2; it stops at or below A0 or on 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_FindFirstEntityBelow(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.A3 = 0xFFFF; // 65535
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A2 = 0xFFFE; // 65534
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801E0000; // 2149449728
        c.A1 = memory.ReadU32(c.A1 - 0x30A0);
        c.V1 = memory.ReadU16(c.A1 + 2);
        if (c.V1 == c.A3) {
            c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
        } else {
            c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
            if (c.V0 == 0 || c.V1 == c.A2) break;
        }
        c.V0 = c.A1 - 10;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A0, c.V0);
    }
        }
                
        /// <summary>
        /// Forward walk of the vertical cursor by the halfword at +2, using the flag at
        /// 0x801E0000-0x3098 and the delta at 0x8009790C. Each record that passes the bit table
        /// goes to RNO4_CreateEntityWhenInHorizontalRange. A record is therefore created only if
        /// its +0 value also fits the horizontal window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_CreateEntitiesAbove(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.V0 = 0x801E0000; // 2149449728
    c.V0 = memory.ReadU8(c.V0 - 0x3098);
    c.SP = c.SP - 32;
    memory.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    memory.WriteU32(c.SP + 24, c.RA);
    memory.WriteU32(c.SP + 20, c.S1);
    if (c.V0 != 0) {
        c.A0 = 0x80090000; // 2148073472
        c.A0 = memory.ReadU16(c.A0 + 0x790C);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801CC45C;
        RNO4_FindFirstEntityAbove(c, m);
        c.At = 0x801E0000;
        memory.WriteU8(c.At - 0x3098, 0);
    }
    c.V0 = c.S0 << 16;
    c.S0 = (uint)((int)c.V0 >> 16);
    c.S1 = 0x80090000; // 2148073472
    c.S1 = c.S1 + 0x7428;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801E0000; // 2149449728
        c.A1 = memory.ReadU32(c.A1 - 0x30A0);
        c.V1 = memory.ReadU16(c.A1 + 2);
        c.V0 = 65535;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0;
            break;
        }
        c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0;
        if (c.V0 != 0) break;
        c.V0 = memory.ReadU16(c.A1 + 6);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255;
        c.V1 = c.A0 & 255;
        c.V0 = 255;
        bool spawn = true;
        if (c.V1 == c.V0) {
            c.V1 = c.V1 >> 5;
        } else {
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.V1 = memory.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            spawn = c.V0 == 0;
        }
        if (spawn) {
            c.A0 = c.A1;
            c.RA = 0x801CC4E4;
            RNO4_CreateEntityWhenInHorizontalRange(c, m);
        }
        c.V0 = 0x801E0000; // 2149449728
        c.V0 = memory.ReadU32(c.V0 - 0x30A0);
        c.V0 = c.V0 + 10;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A0, c.V0);
    }
    c.RA = memory.ReadU32(c.SP + 24);
    c.S1 = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
        }
                
        /// <summary>
        /// Backward walk of the vertical cursor. It clamps a negative edge to 0 and, when the flag
        /// is 0, first re-seeks with RNO4_FindFirstEntityBelow and sets the flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_CreateEntitiesBelow(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.SP = c.SP - 32;
    memory.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    c.A0 = c.A0 << 16;
    memory.WriteU32(c.SP + 24, c.RA);
    memory.WriteU32(c.SP + 20, c.S1);
    if ((int)c.A0 < 0) {
        c.S0 = 0;
    }
    c.V0 = 0x801E0000; // 2149449728
    c.V0 = memory.ReadU8(c.V0 - 0x3098);
    if (c.V0 == 0) {
        c.A0 = 0x80090000; // 2148073472
        c.A0 = memory.ReadU16(c.A0 + 0x790C);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801CC56C;
        RNO4_FindFirstEntityBelow(c, m);
        c.V0 = 1;
        c.At = 0x801E0000;
        memory.WriteU8(c.At - 0x3098, (byte)c.V0);
    }
    c.V0 = c.S0 << 16;
    c.S0 = (uint)((int)c.V0 >> 16);
    c.S1 = 0x80090000; // 2148073472
    c.S1 = c.S1 + 0x7428;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801E0000; // 2149449728
        c.A1 = memory.ReadU32(c.A1 - 0x30A0);
        c.V1 = memory.ReadU16(c.A1 + 2);
        c.V0 = 65534;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0;
            break;
        }
        c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0;
        if (c.V0 != 0) break;
        c.V0 = memory.ReadU16(c.A1 + 6);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255;
        c.V1 = c.A0 & 255;
        c.V0 = 255;
        bool spawn = true;
        if (c.V1 == c.V0) {
            c.V1 = c.V1 >> 5;
        } else {
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.V1 = memory.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            spawn = c.V0 == 0;
        }
        if (spawn) {
            c.A0 = c.A1;
            c.RA = 0x801CC5F8;
            RNO4_CreateEntityWhenInHorizontalRange(c, m);
        }
        c.V0 = 0x801E0000; // 2149449728
        c.V0 = memory.ReadU32(c.V0 - 0x30A0);
        c.V0 = c.V0 - 10;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A0, c.V0);
    }
    c.RA = memory.ReadU32(c.SP + 24);
    c.S1 = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
        }
                
        /// <summary>
        /// Runs the room setup and then WidescreenPatch.PostInitRoomEntities on the same context,
        /// so the patch sees the cursors and flags as just set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_InitRoomEntities(CpuContext c, IMemory m) {
            RNO4_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }
        
        /// <summary>
        /// Takes a list index in A0 and reads the horizontal and vertical list pointers from word
        /// tables at 0x801807B8 and 0x8018088C. Both cursors start at these pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_InitRoomEntities_Impl(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.SP = c.SP - 32;
    c.A0 = c.A0 << 2;
    memory.WriteU32(c.SP + 24, c.RA);
    memory.WriteU32(c.SP + 20, c.S1);
    memory.WriteU32(c.SP + 16, c.S0);
    c.At = 0x80180000; // 2149056512
    c.At = c.At + c.A0;
    c.A1 = memory.ReadU32(c.At + 1976);
    c.At = 0x80180000; // 2149056512
    c.At = c.At + c.A0;
    c.V0 = memory.ReadU32(c.At + 2188);
    c.S1 = 0x80070000; // 2147942400
    c.S1 = c.S1 + 0x3084;
    c.At = 0x801E0000;
    memory.WriteU32(c.At - 0x30A4, c.A1);
    c.At = 0x801E0000;
    memory.WriteU32(c.At - 0x30A0, c.V0);
    c.V1 = memory.ReadU16(c.A1 + 0);
    c.V0 = 65534;
    // A first halfword other than 0xFFFE means the list begins with a weighted choice. The choice
    // is a run of 6-byte entries from offset 2, each a weight followed by a list pointer stored as
    // low and high halfwords.
    bool hasVariants = c.V1 != c.V0;
    c.V0 = c.A1 + 2;
    if (hasVariants) {
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A4, c.V0);
        c.RA = 0x801CC694;
        Random_rno4(c, m);
        // The random value's low byte is reduced by each weight until the 16-bit remainder goes
        // negative; A1 counts the entries passed. With a byte of 100 and weights 64, 64, the
        // second entry is chosen and A1 ends at 1. The loop ends only when the remainder drops
        // below zero.
        c.A0 = c.V0 & 255;
        c.A1 = 0;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = 0x801E0000; // 2149449728
            c.V1 = memory.ReadU32(c.V1 - 0x30A4);
            c.V0 = c.V1 + 2;
            c.At = 0x801E0000;
            memory.WriteU32(c.At - 0x30A4, c.V0);
            c.V0 = memory.ReadU16(c.V1 + 0);
            c.V0 = c.A0 - c.V0;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (int)c.V0 < 0 ? c.V1 + 6 : c.V0;
            if ((int)(c.A0 << 16) < 0) break;
            c.V0 = c.V1 + 6;
            c.At = 0x801E0000;
            memory.WriteU32(c.At - 0x30A4, c.V0);
            c.A1 = c.A1 + 1;
        }
        // The chosen entry's halfwords at +4 and +2 are joined into the new horizontal cursor.
        c.V0 = memory.ReadU16(c.V1 + 4);
        c.V1 = memory.ReadU16(c.V1 + 2);
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A4, c.V0);
        // The vertical cursor becomes the pointer at offset 4 + 4*A1 of the vertical list, again
        // built from two halfwords. The <<16 then >>14 sign-extends A1 and multiplies it by 4.
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 14);
        c.V1 = 0x801E0000; // 2149449728
        c.V1 = memory.ReadU32(c.V1 - 0x30A0);
        c.V0 = c.V0 + 4;
        c.V0 = c.V0 + c.V1;
        c.V1 = memory.ReadU16(c.V0 + 2);
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A0, c.V0);
        c.V0 = memory.ReadU16(c.V0 + 0);
        c.V1 = c.V1 << 16;
        c.V1 = c.V1 + c.V0;
        c.At = 0x801E0000;
        memory.WriteU32(c.At - 0x30A0, c.V1);
    }
    // The window is taken from the halfword at 0x8007308E: that value minus 64, clamped to 0, up
    // to that value plus 320.
    c.A0 = memory.ReadU16(c.S1 + 10);
    c.V0 = c.A0 - 64;
    c.A1 = c.V0;
    c.V0 = c.V0 << 16;
    c.S0 = c.A0 + 320;
    if ((int)c.V0 < 0) {
        c.A1 = 0;
    }
    c.A0 = c.A1 << 16;
    c.At = 0x801E0000;
    // Both direction flags are cleared, matching the forward mode the seek below leaves each
    // cursor in.
    memory.WriteU8(c.At - 0x309C, 0);
    c.At = 0x801E0000;
    memory.WriteU8(c.At - 0x3098, 0);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x801CC76C;
    // The horizontal cursor is seeked to the lower bound first, so the forward walk then offers
    // only records from the lower bound up to the upper bound.
    RNO4_FindFirstEntityToTheRight(c, m);
    c.A0 = c.S0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x801CC778;
    RNO4_CreateEntitiesToTheRight(c, m);
    // The vertical cursor is only positioned, at the halfword at 0x80073092 plus 288; nothing is
    // created vertically here.
    c.A0 = memory.ReadU16(c.S1 + 14);
    c.A0 = c.A0 + 288;
    c.A0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.RA = 0x801CC790;
    RNO4_FindFirstEntityAbove(c, m);
    c.RA = memory.ReadU32(c.SP + 24);
    c.S1 = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
        }
                
        /// <summary>
        /// Runs WidescreenPatch.UpdateRoomPositionWide through PreHook.Run first; when that returns
        /// false, the standard update is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_UpdateRoomPosition(CpuContext c, IMemory m) {
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            RNO4_UpdateRoomPosition_Impl(c, m);
        }
        
        /// <summary>
        /// Handles each axis from the signed words at 0x80097908 and 0x8009790C. Zero skips the
        /// axis, a positive value walks forward to the far edge (+320 horizontally, +288
        /// vertically), and a negative one walks backward to the near edge at -64. For example,
        /// with x = 500 and a positive delta, RNO4_CreateEntitiesToTheRight gets 820.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void RNO4_UpdateRoomPosition_Impl(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
    c.V0 = 0x80090000; // 2148073472
    c.V0 = memory.ReadU32(c.V0 + 0x7908);
    c.SP = c.SP - 24;
    memory.WriteU32(c.SP + 16, c.S0);
    c.S0 = 0x80070000; // 2147942400
    c.S0 = c.S0 + 0x3084;
    memory.WriteU32(c.SP + 20, c.RA);
    if (c.V0 != 0) {
        c.A0 = 0x80070000; // 2147942400
        c.A0 = memory.ReadU16(c.A0 + 0x308E);
        if ((int)c.V0 > 0) {
            c.A0 = c.A0 + 320;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801CC7E8;
            RNO4_CreateEntitiesToTheRight(c, m);
        } else {
            // For x = 30 this edge is -34, which RNO4_CreateEntitiesToTheLeft clamps to 0.
            c.A0 = c.A0 - 64;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801CC800;
            RNO4_CreateEntitiesToTheLeft(c, m);
        }
    }
    c.V0 = 0x80090000; // 2148073472
    c.V0 = memory.ReadU32(c.V0 + 0x790C);
    if (c.V0 != 0) {
        // The vertical base is the halfword at 0x80073092, the same one the room setup uses.
        c.A0 = memory.ReadU16(c.S0 + 14);
        if ((int)c.V0 > 0) {
            c.A0 = c.A0 + 288;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801CC830;
            RNO4_CreateEntitiesAbove(c, m);
        } else {
            c.A0 = c.A0 - 64;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801CC848;
            RNO4_CreateEntitiesBelow(c, m);
        }
    }
    c.RA = memory.ReadU32(c.SP + 20);
    c.S0 = memory.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
        }
        
    }
}
