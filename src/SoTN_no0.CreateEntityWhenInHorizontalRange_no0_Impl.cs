/*
 * Spawns entities from two layout lists as a window slides over them: one list keyed by the
 * halfword at entry offset 0, the other by the halfword at offset 2, with 10-byte entries bounded
 * by 0xFFFE at the front and 0xFFFF at the end. InitRoomEntities_no0_Impl picks both list pointers
 * for a room index, sometimes through a weighted random choice, and parks the cursors at
 * 0x801DE8CC and 0x801DE8D0 before filling the starting window. On each update,
 * UpdateRoomPosition_no0_Impl reads the signed words at 0x80097908 and 0x8009790C and calls the
 * matching CreateEntities* walk on the leading edge. That walk advances or rewinds the shared
 * cursor and hands each entry it passes to a per-entry range check unless the entry's bit is set.
 * The bytes at 0x801DE8D4 and 0x801DE8D8 record whether the last walk on an axis ran backward, so
 * a change of direction re-seeks the cursor first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no0
{
    /// <summary>
    /// Takes a layout entry pointer in A0 and creates its entity only when the signed halfword at
    /// entry offset 0 lies in [max(base − 0x40, 0), base + 0x140], where base is the halfword at
    /// 0x8007308E. The top three bits of the halfword at offset 4 then decide the outcome. A value
    /// of 0 creates only if the halfword at offset 0x26 of the entry's slot is zero, 0xA000 creates
    /// unconditionally, and any other value skips.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_no0_Impl(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        // Reserves 0x18 bytes of emulated stack so RA survives the CreateEntityFromLayout_no0
        // call; every exit passes through L2 to restore it.
        c.SP = c.SP-0x18;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1+0x308Eu);
        c.A1 = c.A0;
        mem.WriteU32(c.SP+0x10u, c.RA);
        // The lower bound is base − 0x40; if bit 15 of that difference is set, the else branch
        // clamps it to 0. Example: base 0x20 gives 0xFFE0 in the low half, so the window starts at
        // 0.
        c.V0 = c.V1-0x40u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0){
            c.A2 = c.V1+0x140u;
        } else {
            c.A2 = c.V1+0x140u;
            c.A0 = 0x0u;
        }
        // The key is sign-extended here and both bounds are sign-extended from their low 16 bits,
        // so all three compare as signed 16-bit values.
        c.V1 = (uint)(short)mem.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        // A key below the lower bound creates nothing; the else branch also rejects keys above
        // base + 0x140, so both bounds are inclusive.
        if (c.V0 != 0){
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0){
                c.V0 = mem.ReadU16(c.A1+0x4u);
                // Only the top three bits matter; masked values are multiples of 0x2000 up to
                // 0xE000, so the signed compares below see them as positive.
                c.V1 = c.V0 & 0xE000u;
                c.V0 = 0x8000u;
                // 0x8000 skips creation; values above it go on only for 0xA000, and values below
                // it go on only for 0.
                if (c.V1 == c.V0){
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0){
                        // Flag value 0 falls through to compute the slot and creates only when the
                        // slot's halfword at offset 0x26 is zero.
                        if (c.V1 != 0){
                            goto L2;
                        }
                    } else {
                        // 0xA000 jumps to L0, which rebuilds the same slot address but bypasses
                        // the offset 0x26 test.
                        c.V0 = 0xA000u;
                        if (c.V1 != c.V0){
                            goto L2;
                        }
                        goto L0;
                    }
                    c.V1 = mem.ReadU8(c.A1+0x6u);
                    // Slot address = 0x800762D8 + 188 * (byte +6), built as ((3b << 4) − b) << 2.
                    // Example: b = 3 gives 0x8007650C.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0+c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0-c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000u;
                    c.V1 = c.V1+0x62D8u;
                    c.A0 = c.V0+c.V1;
                    // A nonzero halfword at offset 0x26 of the slot suppresses creation for flag
                    // value 0.
                    c.V0 = mem.ReadU16(c.A0+0x26u);
                    if (c.V0 != 0){
                        goto L2;
                    }
                    goto L1;
                    L0:
                    c.V0 = mem.ReadU8(c.A1+0x6u);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0+c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0-c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000u;
                    c.V0 = c.V0+0x62D8u;
                    c.A0 = c.A0+c.V0;
                    L1:
                    c.RA = 0x801C565Cu;
                    CreateEntityFromLayout_no0(c, m);
                }
            }
        }
        // Every path, whether an entity was created or not, ends here to restore RA and the stack.
        L2:
        c.RA = mem.ReadU32(c.SP+0x10u);
        c.SP = c.SP+0x18;
    }

    /// <summary>
    /// Moves the cursor at 0x801DE8CC forward in 10-byte steps until it rests on the first entry
    /// whose unsigned key at offset 0 is at least A0, sign-extended from 16 bits. A 0xFFFF key
    /// reads as 65535, which no 16-bit target exceeds, so the scan halts there at the latest.
    /// Example: with target −16 and keys 0xFFFE then 0x0000, the scan stops on the 0x0000 entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_no0(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.A1 = 0xFFFEu;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while(true){
            Interrupts.Poll(c, m);
            c.V1 = 0x801E0000u;
            c.V1 = mem.ReadU32(c.V1-0x1734u);
            c.V0 = mem.ReadU16(c.V1);
            // The front marker 0xFFFE must be stepped over explicitly, because 65534 is never
            // below the target and would otherwise end the scan.
            if (c.V0 == c.A1){
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 == 0){
                    break;
                }
            }
            // The cursor is kept in memory, so later walks continue from the entry where this scan
            // stopped.
            c.V0 = c.V1+0xAu;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1734u, c.V0);
        }
    }

    /// <summary>
    /// Mirrors the rightward seek by moving the cursor at 0x801DE8CC back 10 bytes while the key
    /// exceeds the sign-extended target. It steps over 0xFFFF keys and stops on the first key at or
    /// below the target, or on the 0xFFFE front marker. Example: with target 0x50 and the cursor on
    /// key 0x60 preceded by 0x40, it moves once and stops on 0x40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_no0(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.A3 = 0xFFFFu;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0xFFFEu;
        while(true){
            Interrupts.Poll(c, m);
            c.A1 = 0x801E0000u;
            c.A1 = mem.ReadU32(c.A1-0x1734u);
            c.V1 = mem.ReadU16(c.A1);
            if (c.V1 == c.A3){
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                // The scan stops on the 0xFFFE marker as well, because 65534 would pass the
                // compare and walk off the list start.
                if (c.V0 == 0 || c.V1 == c.A2){
                    break;
                }
            }
            c.V0 = c.A1-0xAu;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1734u, c.V0);
        }
    }

    /// <summary>
    /// Walks the cursor forward, handing each entry whose key is at most the edge in A0 to
    /// CreateEntityWhenInVerticalRange_no0. It leaves the cursor on the first entry past the edge
    /// or on the 0xFFFF end marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_no0(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.V0 = 0x801E0000u;
        c.V0 = mem.ReadU8(c.V0-0x172Cu);
        c.SP = c.SP-0x20;
        mem.WriteU32(c.SP+0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP+0x18u, c.RA);
        // A nonzero byte at 0x801DE8D4 means the last horizontal walk went backward, so the cursor
        // is first re-sought to the edge minus the low halfword at 0x80097908, and the byte is
        // then cleared.
        if (c.V0 == 0){
            mem.WriteU32(c.SP+0x14u, c.S1);
        } else {
            mem.WriteU32(c.SP+0x14u, c.S1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0+0x7908u);
            c.A0 = c.S0-c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C574Cu;
            FindFirstEntityToTheRight_no0(c, m);
            c.At = 0x801E0000u;
            mem.WriteU8(c.At-0x172Cu, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        // S1 points at a table of 32-bit words at 0x80097428; a set bit in it makes the walk skip
        // the matching entry.
        c.S1 = 0x80090000u;
        c.S1 = c.S1+0x7428u;
        while(true){
            Interrupts.Poll(c, m);
            c.A1 = 0x801E0000u;
            c.A1 = mem.ReadU32(c.A1-0x1734u);
            c.V1 = mem.ReadU16(c.A1);
            c.V0 = 0xFFFFu;
            if (c.V1 == c.V0){
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0){
                break;
            }
            // The high byte b of the halfword at entry offset 6 selects the bit. Byte 0 bypasses
            // the table, and any other b tests bit (b − 1) & 0x1F of word (b − 1) >> 5. Example: b
            // = 0x25 gives index 0x24, which is bit 4 of the word at 0x8009742C.
            c.V0 = mem.ReadU16(c.A1+0x6u);
            c.V0 = c.V0 >> 8;
            // Adding 0xFF and masking to 8 bits gives b − 1 modulo 256, so b = 0 yields 0xFF, the
            // value the next compare singles out.
            c.A0 = c.V0+0xFFu;
            c.V1 = c.A0 & 0xFFu;
            c.V0 = 0xFFu;
            if (c.V1 == c.V0){
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1+c.S1;
                c.A0 = c.A0 & 0x1Fu;
                c.V0 = 0x1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                // A set bit skips the per-entry call, but the cursor still advances at L0.
                if (c.V0 != 0){
                    goto L0;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801C57D4u;
            CreateEntityWhenInVerticalRange_no0(c, m);
            L0:
            c.V0 = 0x801E0000u;
            c.V0 = mem.ReadU32(c.V0-0x1734u);
            c.V0 = c.V0+0xAu;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1734u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP+0x18u);
        c.S1 = mem.ReadU32(c.SP+0x14u);
        c.S0 = mem.ReadU32(c.SP+0x10u);
        c.SP = c.SP+0x20;
    }

    /// <summary>
    /// Leftward counterpart that clamps a negative 16-bit edge to 0 and rewinds the cursor. It
    /// hands each entry whose key is at least the edge to CreateEntityWhenInVerticalRange_no0,
    /// applying the same bit-table skip, and stops below the edge or at the 0xFFFE front marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_no0(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.SP = c.SP-0x20;
        mem.WriteU32(c.SP+0x10u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP+0x18u, c.RA);
        if ((int)c.A0 >= 0){
            mem.WriteU32(c.SP+0x14u, c.S1);
        } else {
            mem.WriteU32(c.SP+0x14u, c.S1);
            c.S0 = 0x0u;
        }
        c.V0 = 0x801E0000u;
        c.V0 = mem.ReadU8(c.V0-0x172Cu);
        // The byte at 0x801DE8D4 is zero after a forward walk, so the first leftward walk re-seeks
        // using the clamped edge minus the low halfword at 0x80097908, then sets the byte to 1.
        if (c.V0 != 0){
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0+0x7908u);
            c.A0 = c.S0-c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C585Cu;
            FindFirstEntityToTheLeft_no0(c, m);
            c.V0 = 0x1u;
            c.At = 0x801E0000u;
            mem.WriteU8(c.At-0x172Cu, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000u;
        c.S1 = c.S1+0x7428u;
        while(true){
            Interrupts.Poll(c, m);
            c.A1 = 0x801E0000u;
            c.A1 = mem.ReadU32(c.A1-0x1734u);
            c.V1 = mem.ReadU16(c.A1);
            c.V0 = 0xFFFEu;
            // The 0xFFFE front marker ends the walk; without this check it would compare as 65534
            // and never fall below the edge.
            if (c.V1 == c.V0){
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V0 != 0){
                break;
            }
            c.V0 = mem.ReadU16(c.A1+0x6u);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0+0xFFu;
            c.V1 = c.A0 & 0xFFu;
            c.V0 = 0xFFu;
            if (c.V1 == c.V0){
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1+c.S1;
                c.A0 = c.A0 & 0x1Fu;
                c.V0 = 0x1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0){
                    goto L0;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801C58E8u;
            CreateEntityWhenInVerticalRange_no0(c, m);
            L0:
            c.V0 = 0x801E0000u;
            c.V0 = mem.ReadU32(c.V0-0x1734u);
            // Steps back one 10-byte entry, so on exit the cursor sits on the entry that ended the
            // walk.
            c.V0 = c.V0-0xAu;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1734u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP+0x18u);
        c.S1 = mem.ReadU32(c.SP+0x14u);
        c.S0 = mem.ReadU32(c.SP+0x10u);
        c.SP = c.SP+0x20;
    }

    /// <summary>
    /// Performs the same forward seek as FindFirstEntityToTheRight_no0 over the second list, with
    /// the cursor at 0x801DE8D0 and the key at entry offset 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_no0(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.A1 = 0xFFFEu;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while(true){
            Interrupts.Poll(c, m);
            c.V1 = 0x801E0000u;
            c.V1 = mem.ReadU32(c.V1-0x1730u);
            c.V0 = mem.ReadU16(c.V1+0x2u);
            if (c.V0 == c.A1){
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 == 0){
                    break;
                }
            }
            c.V0 = c.V1+0xAu;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1730u, c.V0);
        }
    }

    /// <summary>
    /// Performs the backward seek over the second list, matching FindFirstEntityToTheLeft_no0 with
    /// the cursor at 0x801DE8D0 and the key at offset 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_no0(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.A3 = 0xFFFFu;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0xFFFEu;
        while(true){
            Interrupts.Poll(c, m);
            c.A1 = 0x801E0000u;
            c.A1 = mem.ReadU32(c.A1-0x1730u);
            c.V1 = mem.ReadU16(c.A1+0x2u);
            if (c.V1 == c.A3){
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0 || c.V1 == c.A2){
                    break;
                }
            }
            c.V0 = c.A1-0xAu;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1730u, c.V0);
        }
    }

    /// <summary>
    /// Forward walk over the second list using the byte at 0x801DE8D8 and the halfword at
    /// 0x8009790C. Each accepted entry goes through CreateEntityWhenInHorizontalRange_no0, so
    /// entries reached on this axis are still filtered by the horizontal window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_no0(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.V0 = 0x801E0000u;
        c.V0 = mem.ReadU8(c.V0-0x1728u);
        c.SP = c.SP-0x20;
        mem.WriteU32(c.SP+0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP+0x18u, c.RA);
        if (c.V0 == 0){
            mem.WriteU32(c.SP+0x14u, c.S1);
        } else {
            mem.WriteU32(c.SP+0x14u, c.S1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0+0x790Cu);
            c.A0 = c.S0-c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C5A00u;
            // The re-seek goes through Dispatcher.Call at a fixed address, and the direction byte
            // is cleared afterwards.
            Dispatcher.Call(c, m, 0x801C5920u);
            c.At = 0x801E0000u;
            mem.WriteU8(c.At-0x1728u, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000u;
        c.S1 = c.S1+0x7428u;
        while(true){
            Interrupts.Poll(c, m);
            c.A1 = 0x801E0000u;
            c.A1 = mem.ReadU32(c.A1-0x1730u);
            c.V1 = mem.ReadU16(c.A1+0x2u);
            c.V0 = 0xFFFFu;
            if (c.V1 == c.V0){
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0){
                break;
            }
            c.V0 = mem.ReadU16(c.A1+0x6u);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0+0xFFu;
            c.V1 = c.A0 & 0xFFu;
            c.V0 = 0xFFu;
            if (c.V1 == c.V0){
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1+c.S1;
                c.A0 = c.A0 & 0x1Fu;
                c.V0 = 0x1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0){
                    goto L0;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801C5A88u;
            CreateEntityWhenInHorizontalRange_no0(c, m);
            L0:
            c.V0 = 0x801E0000u;
            c.V0 = mem.ReadU32(c.V0-0x1730u);
            c.V0 = c.V0+0xAu;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1730u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP+0x18u);
        c.S1 = mem.ReadU32(c.SP+0x14u);
        c.S0 = mem.ReadU32(c.SP+0x10u);
        c.SP = c.SP+0x20;
    }

    /// <summary>
    /// Backward walk over the second list that clamps a negative edge to 0. After a forward walk it
    /// re-seeks with FindFirstEntityBelow_no0 and sets the byte at 0x801DE8D8. Each entry at or
    /// above the edge then passes through the bit table and CreateEntityWhenInHorizontalRange_no0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_no0(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.SP = c.SP-0x20;
        mem.WriteU32(c.SP+0x10u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP+0x18u, c.RA);
        if ((int)c.A0 >= 0){
            mem.WriteU32(c.SP+0x14u, c.S1);
        } else {
            mem.WriteU32(c.SP+0x14u, c.S1);
            c.S0 = 0x0u;
        }
        c.V0 = 0x801E0000u;
        c.V0 = mem.ReadU8(c.V0-0x1728u);
        if (c.V0 != 0){
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0+0x790Cu);
            c.A0 = c.S0-c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801C5B10u;
            FindFirstEntityBelow_no0(c, m);
            c.V0 = 0x1u;
            c.At = 0x801E0000u;
            mem.WriteU8(c.At-0x1728u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000u;
        c.S1 = c.S1+0x7428u;
        while(true){
            Interrupts.Poll(c, m);
            c.A1 = 0x801E0000u;
            c.A1 = mem.ReadU32(c.A1-0x1730u);
            c.V1 = mem.ReadU16(c.A1+0x2u);
            c.V0 = 0xFFFEu;
            if (c.V1 == c.V0){
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V0 != 0){
                break;
            }
            c.V0 = mem.ReadU16(c.A1+0x6u);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0+0xFFu;
            c.V1 = c.A0 & 0xFFu;
            c.V0 = 0xFFu;
            if (c.V1 == c.V0){
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1+c.S1;
                c.A0 = c.A0 & 0x1Fu;
                c.V0 = 0x1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0){
                    goto L0;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801C5B9Cu;
            CreateEntityWhenInHorizontalRange_no0(c, m);
            L0:
            c.V0 = 0x801E0000u;
            c.V0 = mem.ReadU32(c.V0-0x1730u);
            c.V0 = c.V0-0xAu;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1730u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP+0x18u);
        c.S1 = mem.ReadU32(c.SP+0x14u);
        c.S0 = mem.ReadU32(c.SP+0x10u);
        c.SP = c.SP+0x20;
    }

    /// <summary>
    /// Runs the layout setup, then WidescreenPatch.PostInitRoomEntities on the same context, so
    /// that call sees the cursors and direction bytes the setup left behind.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_no0(CpuContext c, IMemory m){
        InitRoomEntities_no0_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <summary>
    /// Takes a room index in A0, loads the two list pointers from the word tables at 0x80180778 and
    /// 0x8018084C, and stores them as cursors. It may resolve both through a weighted random
    /// choice, then clears both direction bytes and fills the starting window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_no0_Impl(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.SP = c.SP-0x20;
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP+0x18u, c.RA);
        mem.WriteU32(c.SP+0x14u, c.S1);
        mem.WriteU32(c.SP+0x10u, c.S0);
        c.At = 0x80180000u;
        c.At = c.At+c.A0;
        c.A1 = mem.ReadU32(c.At+0x778u);
        c.At = 0x80180000u;
        c.At = c.At+c.A0;
        c.V0 = mem.ReadU32(c.At+0x84Cu);
        c.S1 = 0x80070000u;
        c.S1 = c.S1+0x3084u;
        c.At = 0x801E0000u;
        mem.WriteU32(c.At-0x1734u, c.A1);
        c.At = 0x801E0000u;
        mem.WriteU32(c.At-0x1730u, c.V0);
        c.V1 = mem.ReadU16(c.A1);
        c.V0 = 0xFFFEu;
        // A list that starts with 0xFFFE is used directly; otherwise a weighted table starting at
        // offset 2 supplies both list pointers from its chosen row.
        if (c.V1 == c.V0){
            c.V0 = c.A1+0x2u;
        } else {
            c.V0 = c.A1+0x2u;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1734u, c.V0);
            c.RA = 0x801C5C38u;
            // A random byte is consumed by subtracting each 6-byte row's weight until the result
            // goes negative, with A1 counting the rows passed. Example: 0x30 with weights 0x20 and
            // 0x20 passes one row and picks the second, giving A1 = 1.
            Random_no0(c, m);
            c.A0 = c.V0 & 0xFFu;
            c.A1 = 0x0u;
            while(true){
                Interrupts.Poll(c, m);
                c.V1 = 0x801E0000u;
                c.V1 = mem.ReadU32(c.V1-0x1734u);
                c.V0 = c.V1+0x2u;
                c.At = 0x801E0000u;
                mem.WriteU32(c.At-0x1734u, c.V0);
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.A0-c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                // On the picking row the cursor is left at row + 2, but it is replaced right after
                // the loop.
                if ((int)c.V0 < 0){
                    c.V0 = c.V1+0x6u;
                    break;
                }
                c.V0 = c.V1+0x6u;
                c.At = 0x801E0000u;
                mem.WriteU32(c.At-0x1734u, c.V0);
                c.A1 = c.A1+0x1u;
            }
            // The chosen row stores the horizontal list pointer as two halfwords, with the low
            // half at offset 2 and the high half at offset 4.
            c.V0 = mem.ReadU16(c.V1+0x4u);
            c.V1 = mem.ReadU16(c.V1+0x2u);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0+c.V1;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1734u, c.V0);
            // The vertical pointer comes from the second table at 4 + 4 × A1, also split into low
            // and high halfwords; A1 = 1 gives offset 8.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 0x801E0000u;
            c.V1 = mem.ReadU32(c.V1-0x1730u);
            c.V0 = c.V0+0x4u;
            c.V0 = c.V0+c.V1;
            c.V1 = mem.ReadU16(c.V0+0x2u);
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1730u, c.V0);
            c.V0 = mem.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1+c.V0;
            c.At = 0x801E0000u;
            mem.WriteU32(c.At-0x1730u, c.V1);
        }
        // The starting window is [max(base − 0x40, 0), base + 0x140] with base read from
        // 0x8007308E, the same bounds that CreateEntityWhenInHorizontalRange_no0 applies.
        c.A0 = mem.ReadU16(c.S1+0xAu);
        c.V0 = c.A0-0x40u;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0){
            c.S0 = c.A0+0x140u;
        } else {
            c.S0 = c.A0+0x140u;
            c.A1 = 0x0u;
        }
        c.A0 = c.A1 << 16;
        // Both direction bytes are cleared so that the forward walk below does not re-seek.
        c.At = 0x801E0000u;
        mem.WriteU8(c.At-0x172Cu, (byte)0);
        c.At = 0x801E0000u;
        mem.WriteU8(c.At-0x1728u, (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C5D10u;
        // Seeking to the lower bound before the forward walk passes over entries left of the
        // window without creating them.
        FindFirstEntityToTheRight_no0(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C5D1Cu;
        CreateEntitiesToTheRight_no0(c, m);
        // The second axis starts from the halfword at 0x80073092 plus 0x120, which is passed
        // through Dispatcher.Call at a fixed address.
        c.A0 = mem.ReadU16(c.S1+0xEu);
        c.A0 = c.A0+0x120u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801C5D34u;
        Dispatcher.Call(c, m, 0x801C5920u);
        c.RA = mem.ReadU32(c.SP+0x18u);
        c.S1 = mem.ReadU32(c.SP+0x14u);
        c.S0 = mem.ReadU32(c.SP+0x10u);
        c.SP = c.SP+0x20;
    }

    /// <summary>
    /// The Impl runs only when PreHook.Run with WidescreenPatch.UpdateRoomPositionWide returns
    /// true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_no0(CpuContext c, IMemory m){
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)){
            return;
        }
        UpdateRoomPosition_no0_Impl(c, m);
    }

    /// <summary>
    /// Each axis is driven by a signed word, 0x80097908 for horizontal and 0x8009790C for vertical.
    /// Zero does nothing, a positive value extends the forward walk to the far edge, and a negative
    /// value extends the backward walk to the near edge. The horizontal axis runs first. Example:
    /// base 0x100 with a positive word walks right to 0x240.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_no0_Impl(CpuContext c, IMemory m){
        PSMemory mem = ((PSMemory)m);
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0+0x7908u);
        c.SP = c.SP-0x18;
        mem.WriteU32(c.SP+0x10u, c.S0);
        c.S0 = 0x80070000u;
        c.S0 = c.S0+0x3084u;
        if (c.V0 == 0){
            mem.WriteU32(c.SP+0x14u, c.RA);
        } else {
            mem.WriteU32(c.SP+0x14u, c.RA);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU16(c.A0+0x308Eu);
            // The edges base + 0x140 and base − 0x40 match the setup window, so each walk
            // continues from where the cursors were left.
            if ((int)c.V0 > 0x0){
                c.A0 = c.A0+0x140u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801C5D8Cu;
                CreateEntitiesToTheRight_no0(c, m);
            } else {
                c.A0 = c.A0-0x40u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801C5DA4u;
                CreateEntitiesToTheLeft_no0(c, m);
            }
        }
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0+0x790Cu);
        if (c.V0 != 0){
            // The vertical base is the halfword at 0x80073092, with edges at +0x120 and −0x40.
            c.A0 = mem.ReadU16(c.S0+0xEu);
            if ((int)c.V0 > 0x0){
                c.A0 = c.A0+0x120u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801C5DD4u;
                CreateEntitiesAbove_no0(c, m);
            } else {
                c.A0 = c.A0-0x40u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801C5DECu;
                CreateEntitiesBelow_no0(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP+0x14u);
        c.S0 = mem.ReadU32(c.SP+0x10u);
        c.SP = c.SP+0x18;
    }

}
