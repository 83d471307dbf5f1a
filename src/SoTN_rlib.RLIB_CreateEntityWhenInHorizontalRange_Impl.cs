/*
 * Maintains two cursors into a room's entity layout, with entries 10 bytes apart. The pointer at
 * 2149253120+1912 is compared on the halfword at entry offset 0, and the pointer at
 * 2149253120+1916 on the halfword at offset 2. RLIB_InitRoomEntities_Impl picks the starting
 * lists, sometimes by weighted random choice, seeks both cursors, and creates the entries already
 * inside the horizontal window. RLIB_UpdateRoomPosition_Impl then reads two signed 32-bit values
 * and, by their signs, has the Create* routines walk a cursor forward or backward, handing on each
 * entry they pass unless its bit in the table at 2148073472+29736 is set. The byte flags at
 * 2149253120+1920 and +1924 record which direction each cursor last walked, so a change of
 * direction first re-seeks with a Find* routine.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rlib
{
    /// <summary>
    /// Takes a layout entry pointer in A0 and creates it only when its halfword at offset 0, read
    /// as signed, lies between X-64 (clamped at 0) and X+320 inclusive, X being the halfword at
    /// 2147942400+12430. Example: X=30 gives a left bound of -34, clamped to 0, and a right bound
    /// of 350, so an entry at 350 passes and one at 351 does not.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Allocates a 24-byte frame. RA is saved at SP+16 because the call to
        // RLIB_CreateEntityFromLayout overwrites it, and the shared exit restores it.
        c.SP -= 24u;
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU16(c.V1 + 12430u);
        // The entry pointer moves to A1 because A0 is reused for the left bound and later for the
        // slot pointer passed on.
        c.A1 = c.A0;
        ps.WriteU32(c.SP + 16u, c.RA);
        c.V0 = c.V1 - 64u;
        c.A0 = c.V0;
        // Shifting left 16 puts bit 15 of the 16-bit result into the sign bit, so a left bound
        // below zero as a halfword is replaced by 0 in the else branch.
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.V1 + 320u;
        }
        else
        {
            c.A2 = c.V1 + 320u;
            c.A0 = 0u;
        }
        c.V1 = (uint)(short)ps.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // An entry left of the window creates nothing, and control falls through to the exit.
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0;
        if (c.V0 != 0)
        {
            c.V0 = c.A2 << 16;
        }
        else
        {
            c.V0 = c.A2 << 16;
            // The right bound is sign-extended from its low 16 bits, so X+320 is compared as a
            // halfword. Entries past it also exit.
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU16(c.A1 + 4u);
                // Only the top three bits of the halfword at offset 4 select the rule. 0 creates
                // only if the slot is free, 0xA000 creates without that test, and 0x2000, 0x4000,
                // 0x6000, 0x8000, 0xC000 and 0xE000 create nothing.
                c.V1 = c.V0 & 0xE000u;
                c.V0 = 0x8000u;
                if (c.V1 == c.V0)
                {
                    // For 0x8000 this compare has no effect, and the method exits without
                    // creating.
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
                }
                else
                {
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
                    if (c.V0 == 0)
                    {
                        if (c.V1 != 0) goto L_80045FC8;
                    }
                    else
                    {
                        c.V0 = 0xA000u;
                        if (c.V1 != c.V0) goto L_80045FC8;
                        goto L_80045FFC;
                    }
                    // The slot index is the byte at entry offset 6. The shifts and adds compute
                    // index*188 as ((index*3)*16 - index)*4, so index 2 lands 376 bytes past
                    // 2147942400+25304.
                    c.V1 = ps.ReadU8(c.A1 + 6u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 25304u;
                    c.A0 = c.V0 + c.V1;
                    // A nonzero halfword at slot offset 38 counts as taken, so the entry is
                    // skipped.
                    c.V0 = ps.ReadU16(c.A0 + 38u);
                    if (c.V0 != 0) goto L_80045FC8;
                    goto L_80046014;
                    // Same slot address as above, computed without the occupancy test.
                    L_80045FFC:
                    c.V0 = ps.ReadU8(c.A1 + 6u);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 25304u;
                    c.A0 = c.A0 + c.V0;
                    L_80046014:
                    c.RA = 0x801A4A34u;
                    RLIB_CreateEntityFromLayout(c, m);
                }
            }
        }
        L_80045FC8:
        c.RA = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Advances the cursor at 2149253120+1912 in 10-byte steps until the entry's first halfword is
    /// not below the sign-extended target in A0. 0xFFFE is stepped over, and 0xFFFF always stops
    /// the scan because 65535 exceeds any sign-extended 16-bit target.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_FindFirstEntityToTheRight(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149253120u;
            c.V1 = ps.ReadU32(c.V1 + 1912u);
            c.V0 = ps.ReadU16(c.V1);
            if (c.V0 == c.A1)
            {
                // For 0xFFFE this compare result is unused, and the cursor advances regardless.
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
            }
            else
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
                if (c.V0 == 0) break;
            }
            // The cursor is written back on each pass, so callers see where the scan stopped.
            c.V0 = c.V1 + 10u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1912u, c.V0);
        }
    }

    /// <summary>
    /// Mirror of the forward search: steps the same cursor back 10 bytes at a time while the
    /// entry's halfword exceeds the target, skipping 0xFFFF and stopping on 0xFFFE or the first
    /// value at or below the target. Example: target 100 over values 40, 90, 130, starting on 130,
    /// stops on 90.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120u;
            c.A1 = ps.ReadU32(c.A1 + 1912u);
            c.V1 = ps.ReadU16(c.A1);
            if (c.V1 == c.A3)
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
                // The 0xFFFE test is needed because 65534 is greater than any sign-extended
                // target, and the compare alone would keep stepping back.
                if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 10u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1912u, c.V0);
        }
    }

    /// <summary>
    /// Walks the horizontal cursor forward and passes each entry whose halfword is at most the
    /// signed limit in A0 to the routine at 0x801A4814. It stops on 0xFFFF or the first larger
    /// value and leaves the cursor there for the next call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CreateEntitiesToTheRight(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 2149253120u;
        // The flag byte at 2149253120+1920 is nonzero after a backward walk. In that case the
        // cursor is re-seeked forward before walking.
        c.V0 = ps.ReadU8(c.V0 + 1920u);
        c.SP = c.SP - 32u;
        // S0 and S1 are saved because they carry the limit and the bit-table base across the calls
        // in the loop.
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0)
        {
            ps.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            ps.WriteU32(c.SP + 20u, c.S1);
            c.A0 = 2148073472u;
            c.A0 = ps.ReadU16(c.A0 + 30984u);
            // The seek target is the limit minus the halfword at 2148073472+30984. For example,
            // limit 420 and halfword 4 seek the first entry at or past 416.
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A4B24u;
            RLIB_FindFirstEntityToTheRight(c, m);
            c.At = 2149253120u;
            // Clearing the flag records that the cursor now serves forward walks.
            ps.WriteU8(c.At + 1920u, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120u;
            c.A1 = ps.ReadU32(c.A1 + 1912u);
            c.V1 = ps.ReadU16(c.A1);
            c.V0 = 65535u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0;
                break;
            }
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0;
            if (c.V0 != 0) break;
            c.V0 = ps.ReadU16(c.A1 + 6u);
            // The high byte of the halfword at offset 6 is biased by one. 0 means no bit check;
            // any other value, minus one, selects a bit in the table at 2148073472+29736.
            c.V0 = c.V0 >> 8;
            // Adding 255 and masking to 8 bits subtracts one modulo 256, so a high byte of 0
            // becomes 255 and skips the lookup. Example: high byte 37 gives 36, word 36>>5 = 1 at
            // byte offset 4, and bit 36&31 = 4, mask 16.
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = ps.ReadU32(c.V1);
                c.V0 = c.V0 << (int)c.A0;
                c.V0 = c.V0 & c.V1;
                // A set bit suppresses this entry, but the cursor still advances.
                if (c.V0 != 0) goto L_800467D8;
            }
            c.A0 = c.A1;
            c.RA = 0x801A4BACu;
            // A0 carries the entry pointer to the dispatched routine.
            Dispatcher.Call(c, m, 0x801A4814u);
            L_800467D8:
            c.V0 = 2149253120u;
            // The advance uses the value stored in memory, so any change the called routine makes
            // to the cursor is kept.
            c.V0 = ps.ReadU32(c.V0 + 1912u);
            c.V0 = c.V0 + 10u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1912u, c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Backward counterpart: clamps a negative 16-bit limit to 0, re-seeks backward when the flag
    /// at 1920 is 0 and then sets it to 1. It then walks back over entries whose halfword is at
    /// least the limit, stopping at 0xFFFE or the first smaller value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        ps.WriteU32(c.SP + 24u, c.RA);
        if ((int)c.A0 >= 0)
        {
            ps.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S0 = 0u;
        }
        c.V0 = 2149253120u;
        c.V0 = ps.ReadU8(c.V0 + 1920u);
        if (c.V0 != 0)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = ps.ReadU16(c.A0 + 30984u);
            // The seek target is the clamped limit minus the halfword at 2148073472+30984.
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A4C34u;
            RLIB_FindFirstEntityToTheLeft(c, m);
            c.V0 = 1u;
            c.At = 2149253120u;
            ps.WriteU8(c.At + 1920u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120u;
            c.A1 = ps.ReadU32(c.A1 + 1912u);
            c.V1 = ps.ReadU16(c.A1);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0;
                break;
            }
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0;
            if (c.V0 != 0) break;
            c.V0 = ps.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 >> 8;
            // Same biased bit-table test as the forward walk.
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = ps.ReadU32(c.V1);
                c.V0 = c.V0 << (int)c.A0;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto L_80046944;
            }
            c.A0 = c.A1;
            c.RA = 0x801A4CC0u;
            Dispatcher.Call(c, m, 0x801A4814u);
            L_80046944:
            c.V0 = 2149253120u;
            c.V0 = ps.ReadU32(c.V0 + 1912u);
            // Stepping back 10 bytes leaves the cursor on the next entry to examine in this
            // direction.
            c.V0 = c.V0 - 10u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1912u, c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Same search as RLIB_FindFirstEntityToTheRight, but on the cursor at 2149253120+1916 and the
    /// halfword at entry offset 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_FindFirstEntityAbove(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149253120u;
            c.V1 = ps.ReadU32(c.V1 + 1916u);
            c.V0 = ps.ReadU16(c.V1 + 2u);
            if (c.V0 == c.A1)
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
            }
            else
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
                if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 10u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1916u, c.V0);
        }
    }

    /// <summary>
    /// Backward search on the cursor at 1916, comparing the halfword at offset 2, with the same
    /// 0xFFFF skip and 0xFFFE stop as the leftward search.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_FindFirstEntityBelow(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120u;
            c.A1 = ps.ReadU32(c.A1 + 1916u);
            c.V1 = ps.ReadU16(c.A1 + 2u);
            if (c.V1 == c.A3)
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0;
                if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 10u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1916u, c.V0);
        }
    }

    /// <summary>
    /// Forward walk on the second cursor, keyed on offset 2. It uses the flag byte at 1924 and the
    /// seek halfword at 2148073472+30988, and passes each entry in A0 to
    /// RLIB_CreateEntityWhenInHorizontalRange.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CreateEntitiesAbove(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.V0 = 2149253120u;
        c.V0 = ps.ReadU8(c.V0 + 1924u);
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0)
        {
            ps.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            ps.WriteU32(c.SP + 20u, c.S1);
            c.A0 = 2148073472u;
            c.A0 = ps.ReadU16(c.A0 + 30988u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A4DD8u;
            RLIB_FindFirstEntityAbove(c, m);
            c.At = 2149253120u;
            // Cleared to record that the second cursor now serves forward walks.
            ps.WriteU8(c.At + 1924u, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120u;
            c.A1 = ps.ReadU32(c.A1 + 1916u);
            c.V1 = ps.ReadU16(c.A1 + 2u);
            c.V0 = 65535u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0;
                break;
            }
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0;
            if (c.V0 != 0) break;
            c.V0 = ps.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = ps.ReadU32(c.V1);
                c.V0 = c.V0 << (int)c.A0;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto L_80046E10;
            }
            c.A0 = c.A1;
            c.RA = 0x801A4E60u;
            RLIB_CreateEntityWhenInHorizontalRange(c, m);
            L_80046E10:
            c.V0 = 2149253120u;
            c.V0 = ps.ReadU32(c.V0 + 1916u);
            c.V0 = c.V0 + 10u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1916u, c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Backward walk on the second cursor: a negative limit is clamped to 0, and the cursor is
    /// re-seeked with RLIB_FindFirstEntityBelow when the flag at 1924 is 0, which is then set to 1.
    /// The walk stops at 0xFFFE or the first offset-2 value below the limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_rlib(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        ps.WriteU32(c.SP + 24u, c.RA);
        if ((int)c.A0 >= 0)
        {
            ps.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S0 = 0u;
        }
        c.V0 = 2149253120u;
        c.V0 = ps.ReadU8(c.V0 + 1924u);
        if (c.V0 != 0)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = ps.ReadU16(c.A0 + 30988u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A4EE8u;
            RLIB_FindFirstEntityBelow(c, m);
            c.V0 = 1u;
            c.At = 2149253120u;
            ps.WriteU8(c.At + 1924u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120u;
            c.A1 = ps.ReadU32(c.A1 + 1916u);
            c.V1 = ps.ReadU16(c.A1 + 2u);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0;
                break;
            }
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0;
            if (c.V0 != 0) break;
            c.V0 = ps.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = ps.ReadU32(c.V1);
                c.V0 = c.V0 << (int)c.A0;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto L_80047024;
            }
            c.A0 = c.A1;
            c.RA = 0x801A4F74u;
            RLIB_CreateEntityWhenInHorizontalRange(c, m);
            L_80047024:
            c.V0 = 2149253120u;
            c.V0 = ps.ReadU32(c.V0 + 1916u);
            c.V0 = c.V0 - 10u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1916u, c.V0);
        }
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs the layout setup first, then WidescreenPatch.PostInitRoomEntities with the same
    /// context.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_InitRoomEntities(CpuContext c, IMemory m)
    {
        RLIB_InitRoomEntities_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <summary>
    /// A0 is an index whose value times 4 selects entries in two pointer tables at 2149056512+904
    /// and +1116. These give the starting pointers for the two cursors.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_InitRoomEntities_Impl(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.A0 = c.A0 << 2;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 20u, c.S1);
        ps.WriteU32(c.SP + 16u, c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = ps.ReadU32(c.At + 904u);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = ps.ReadU32(c.At + 1116u);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        c.At = 2149253120u;
        ps.WriteU32(c.At + 1912u, c.A1);
        c.At = 2149253120u;
        ps.WriteU32(c.At + 1916u, c.V0);
        c.V1 = ps.ReadU16(c.A1);
        c.V0 = 65534u;
        // A first halfword of 0xFFFE leaves both pointers as loaded. Any other value starts a
        // weighted choice list after a 2-byte header.
        if (c.V1 == c.V0)
        {
            c.V0 = c.A1 + 2u;
        }
        else
        {
            c.V0 = c.A1 + 2u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1912u, c.V0);
            c.RA = 0x801A5010u;
            // Random_rlib's result masked to 0-255 is the roll, and A1 counts how many options
            // were passed.
            Random_rlib(c, m);
            c.A0 = c.V0 & 255u;
            c.A1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149253120u;
                c.V1 = ps.ReadU32(c.V1 + 1912u);
                c.V0 = c.V1 + 2u;
                c.At = 2149253120u;
                ps.WriteU32(c.At + 1912u, c.V0);
                c.V0 = ps.ReadU16(c.V1);
                // Each 6-byte option starts with a weight that is subtracted from the roll, and
                // the first option that drives it negative as a 16-bit value is chosen. Example:
                // roll 200 with weights 100, 80, 50 leaves 100, then 20, then -30, choosing the
                // third option with A1 = 2.
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V1 + 6u;
                    break;
                }
                c.V0 = c.V1 + 6u;
                c.At = 2149253120u;
                ps.WriteU32(c.At + 1912u, c.V0);
                c.A1 = c.A1 + 1u;
            }
            // The chosen option's halfwords at +4 and +2 form the high and low halves of the new
            // horizontal cursor pointer.
            c.V0 = ps.ReadU16(c.V1 + 4u);
            c.V1 = ps.ReadU16(c.V1 + 2u);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1912u, c.V0);
            c.V0 = c.A1 << 16;
            // Shifting left 16 then arithmetic right 14 multiplies the sign-extended count by 4.
            // Adding 4 skips a 4-byte header, so count 2 reads the pointer halves at offset 12 of
            // the second list.
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 2149253120u;
            c.V1 = ps.ReadU32(c.V1 + 1916u);
            c.V0 = c.V0 + 4u;
            c.V0 = c.V0 + c.V1;
            c.V1 = ps.ReadU16(c.V0 + 2u);
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1916u, c.V0);
            c.V0 = ps.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 1916u, c.V1);
        }
        // X comes from the same address the horizontal range check reads (12420+10 = 12430), so
        // the initial window is also X-64 clamped at 0 to X+320.
        c.A0 = ps.ReadU16(c.S1 + 10u);
        c.V0 = c.A0 - 64u;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.A0 + 320u;
        }
        else
        {
            c.S0 = c.A0 + 320u;
            c.A1 = 0u;
        }
        c.A0 = c.A1 << 16;
        c.At = 2149253120u;
        // Both direction flags start at 0, so the forward walk that follows needs no re-seek.
        ps.WriteU8(c.At + 1920u, (byte)0);
        c.At = 2149253120u;
        ps.WriteU8(c.At + 1924u, (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A50E8u;
        // Seeks to the left edge, then creates everything up to the right edge.
        RLIB_FindFirstEntityToTheRight(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A50F4u;
        RLIB_CreateEntitiesToTheRight(c, m);
        // The second cursor is only positioned, at the halfword at 2147942400+12434 plus 288. No
        // entities are created from it here.
        c.A0 = ps.ReadU16(c.S1 + 14u);
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A510Cu;
        RLIB_FindFirstEntityAbove(c, m);
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_UpdateRoomPosition(CpuContext c, IMemory m)
    {
        // PreHook.Run with WidescreenPatch.UpdateRoomPositionWide decides whether the standard
        // update runs, and a false result returns without it.
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
            return;
        RLIB_UpdateRoomPosition_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
    {
        // Reads two signed 32-bit values at 2148073472+30984 and +30988. Each nonzero value
        // triggers one walk whose direction follows its sign, and zero skips that axis.
        var ps = (PSMemory)m;
        c.V0 = 2148073472u;
        c.V0 = ps.ReadU32(c.V0 + 30984u);
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12420u;
        if (c.V0 == 0)
        {
            ps.WriteU32(c.SP + 20u, c.RA);
        }
        else
        {
            ps.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU16(c.A0 + 12430u);
            // A positive value extends to the right edge X+320. Otherwise the limit is the left
            // edge X-64, which RLIB_CreateEntitiesToTheLeft clamps if negative.
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 320u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A5164u;
                RLIB_CreateEntitiesToTheRight(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A517Cu;
                RLIB_CreateEntitiesToTheLeft(c, m);
            }
        }
        c.V0 = 2148073472u;
        c.V0 = ps.ReadU32(c.V0 + 30988u);
        if (c.V0 != 0)
        {
            c.A0 = ps.ReadU16(c.S0 + 14u);
            // A positive second value walks forward with the limit Y+288. Otherwise the routine at
            // 0x801A4E98 gets Y-64 in A0.
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 288u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A51ACu;
                RLIB_CreateEntitiesAbove(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A51C4u;
                Dispatcher.Call(c, m, 0x801A4E98u);
            }
        }
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
