/*
 * Creates entities from layout records as the view moves. Two cursors, the words at
 * 0x80190000+23088 and +23092, walk arrays of 10-byte records; the first is keyed by the halfword
 * at offset 0 and the second by the halfword at offset 2. InitRoomEntities_rwrp_Impl picks both
 * arrays for a room index, clears the direction flags and runs a first pass.
 * UpdateRoomPosition_rwrp_Impl then runs a forward or backward creator on each axis, chosen by the
 * sign of a word at 0x80090000+30984 or +30988. Each creator moves its cursor while keys stay
 * inside an edge, skips records whose id bit is set in the table at 0x80090000+29736, and passes
 * the rest to a range check on the other axis. A per-axis flag byte records which way its cursor
 * last moved, so a reversal repositions the cursor first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rwrp
{
    /// <summary>
    /// Takes a record pointer in A0. Creates the record's entity only when its signed offset-0 key
    /// lies within [v-64, v+320] and its tag allows it, where v is the halfword at
    /// 0x80070000+12430. RA is kept in the 24-byte frame across the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_rwrp_Impl(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.V1 = 0x80070000;
        c.V1 = pm.ReadU16(c.V1 + 12430);
        // A1 keeps the record pointer for the rest of the method. A0 is reused, first for the
        // lower bound and later for the layout slot that is passed on.
        c.A1 = c.A0;
        pm.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = unchecked(c.V0 << 16);
        // The lower bound is clamped to 0 when v-64 is negative as a 16-bit value. For example,
        // v=30 gives the window [0, 350] and v=200 gives [136, 520].
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.V1 + 320;
        }
        else
        {
            c.A2 = c.V1 + 320;
            c.A0 = 0;
        }
        // The key is sign-extended from 16 bits, so both comparisons are signed. A key equal to
        // either bound counts as inside.
        c.V1 = unchecked((uint)(short)pm.ReadU16(c.A1));
        c.V0 = unchecked(c.A0 << 16);
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = unchecked(c.A2 << 16);
            goto lb_2147942432;
        }
        c.V0 = unchecked(c.A2 << 16);
        c.V0 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0)
        {
            goto lb_2147942432;
        }
        c.V0 = pm.ReadU16(c.A1 + 4);
        // Only the top three bits of the halfword at offset 4 decide creation. 0x0000 goes on to
        // the slot test, 0xA000 creates without a test, and 0x8000 and every other value return
        // without creating.
        c.V1 = c.V0 & 0xe000u;
        c.V0 = 0x8000u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            goto lb_2147942432;
        }
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            if (c.V1 != 0)
            {
                goto lb_2147942432;
            }
        }
        else
        {
            c.V0 = 0xa000;
            if (c.V1 != c.V0)
            {
                goto lb_2147942432;
            }
            goto lb_2147942376;
        }
        // The slot address is 0x80070000+25304 plus 188 times the byte at offset 6, built as
        // ((3b<<4)-b)<<2. For b=2 this is 47*2*4 = 376.
        c.V1 = pm.ReadU8(c.A1 + 6);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = unchecked(c.V0 << 4);
        c.V0 = c.V0 - c.V1;
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 0x80070000;
        c.V1 = c.V1 + 25304;
        c.A0 = c.V0 + c.V1;
        // With tag 0, the entity is created only when the slot's halfword at offset 38 is zero.
        // Otherwise the record is left alone.
        c.V0 = pm.ReadU16(c.A0 + 38);
        if (c.V0 != 0)
        {
            goto lb_2147942432;
        }
        goto lb_2147942388;
    // This is the tag 0xA000 path. It uses the same slot arithmetic as the tag 0 path but has no
    // occupancy test.
    lb_2147942376:
        c.V0 = pm.ReadU8(c.A1 + 6);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = unchecked(c.A0 << 4);
        c.A0 = c.A0 - c.V0;
        c.A0 = unchecked(c.A0 << 2);
        c.V0 = 0x80070000;
        c.V0 = c.V0 + 25304;
        c.A0 = c.A0 + c.V0;
    // CreateEntityFromLayout_rwrp receives the slot in A0 and the record in A1.
    lb_2147942388:
        c.RA = unchecked((uint)0x8018c03c);
        CreateEntityFromLayout_rwrp(c, m);
    // Every exit, whether an entity was created or not, passes through here so RA and SP are
    // restored.
    lb_2147942432:
        c.RA = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Moves the first cursor forward in 10-byte steps, past records whose offset-0 key is 0xFFFE
    /// or below the sign-extended A0. It stops on the first other record and creates nothing. The
    /// key is zero-extended, so 0xFFFF (65535) is never below A0 and always ends the walk.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_rwrp(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = unchecked(c.A0 << 16);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x80190000;
            // The cursor lives only in memory. It is re-read at each pass and written back after
            // each step.
            c.V1 = pm.ReadU32(c.V1 + 23088);
            c.V0 = pm.ReadU16(c.V1);
            if (c.V0 == c.A1)
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
            }
            c.V0 = c.V1 + 10;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23088, c.V0);
        }
    }
    /// <summary>
    /// Moves the first cursor backward by 10 bytes at a time, past records whose key is 0xFFFF or
    /// greater than A0. It stops on a key at or below A0, or on 0xFFFE. For example, with A0=100
    /// and keys 0xFFFF, 300, 150, 90 met in that order, it stops on 90.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_rwrp(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = unchecked(c.A0 << 16);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.A2 = 65534u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x80190000;
            c.A1 = pm.ReadU32(c.A1 + 23088);
            c.V1 = pm.ReadU16(c.A1);
            if (c.V1 == c.A3)
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                // 0xFFFE is always greater than a sign-extended A0, so it needs its own test to
                // end this walk. The forward walk skips 0xFFFE instead.
                if (c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }
            c.V0 = c.A1 - 10;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23088, c.V0);
        }
    }
    /// <summary>
    /// A0 is the right edge. Going forward from the first cursor, each record with key at or below
    /// the edge goes to CreateEntityWhenInVerticalRange_rwrp. The walk stops at the first key above
    /// the edge or at 0xFFFF, and the cursor stays on that record so the next call resumes there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_rwrp(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.V0 = 0x80190000;
        c.V0 = pm.ReadU8(c.V0 + 23096);
        c.SP = c.SP - 32u;
        pm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 24, c.RA);
        // CreateEntitiesToTheLeft_rwrp sets the flag byte at 0x80190000+23096 to 1. When it is
        // set, the cursor is first repositioned through the routine dispatched at 0x8018c04c, with
        // A0 = edge minus the halfword at 0x80090000+30984. The flag is then cleared.
        if (c.V0 == 0)
        {
            pm.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            pm.WriteU32(c.SP + 20, c.S1);
            c.A0 = 0x80090000;
            c.A0 = pm.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = unchecked(c.A0 << 16);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = unchecked((uint)0x8018c12c);
            Dispatcher.Call(c, m, 0x8018c04c);
            c.At = 0x80190000;
            pm.WriteU8(c.At + 23096, (byte)0);
        }
        c.V0 = unchecked(c.S0 << 16);
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        // S1 holds the base of the id bit table. S0 and S1 keep their values across the calls in
        // the loop because this frame saves and restores them.
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 29736;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x80190000;
            c.A1 = pm.ReadU32(c.A1 + 23088);
            c.V1 = pm.ReadU16(c.A1);
            c.V0 = 65535u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                break;
            }
            // The id is the high byte of the halfword at offset 6. Id 0 gives 255 after the add
            // and mask, so it skips the table and always goes on. Any other id tests bit (id-1):
            // word (id-1)>>5, bit (id-1)&31, and a set bit skips the record. For example, id 37
            // tests word 1 (byte offset 4), bit 4.
            c.V0 = pm.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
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
                c.V1 = pm.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    goto lb_2147942596;
                }
            }
            c.A0 = c.A1;
            c.RA = unchecked((uint)0x8018c1b4);
            CreateEntityWhenInVerticalRange_rwrp(c, m);
        // The step uses the cursor as stored in memory, not the copy in A1.
        lb_2147942596:
            c.V0 = 0x80190000;
            c.V0 = pm.ReadU32(c.V0 + 23088);
            c.V0 = c.V0 + 10;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23088, c.V0);
        }
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// A0 is the left edge, clamped to 0 when it is negative as a 16-bit value. Walks the first
    /// cursor backward, creating each record whose key is at or above the edge, until it meets a
    /// key below the edge or 0xFFFE.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_rwrp(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP = c.SP - 32u;
        pm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = unchecked(c.A0 << 16);
        pm.WriteU32(c.SP + 24, c.RA);
        if ((int)c.A0 >= 0)
        {
            pm.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            pm.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        }
        c.V0 = 0x80190000;
        c.V0 = pm.ReadU8(c.V0 + 23096);
        // A flag value of 0 means the cursor was last aligned for forward scans. In that case
        // FindFirstEntityToTheLeft_rwrp first pulls the cursor back to edge minus the halfword at
        // 0x80090000+30984, and the flag is set to 1 so later backward scans skip this step.
        if (c.V0 != 0)
        {
            c.V0 = unchecked(c.S0 << 16);
        }
        else
        {
            c.V0 = unchecked(c.S0 << 16);
            c.A0 = 0x80090000;
            c.A0 = pm.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = unchecked(c.A0 << 16);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = unchecked((uint)0x8018c23c);
            FindFirstEntityToTheLeft_rwrp(c, m);
            c.V0 = 1u;
            c.At = 0x80190000;
            pm.WriteU8(c.At + 23096, (byte)c.V0);
            c.V0 = unchecked(c.S0 << 16);
        }
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 29736;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x80190000;
            c.A1 = pm.ReadU32(c.A1 + 23088);
            c.V1 = pm.ReadU16(c.A1);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                break;
            }
            // This uses the same id bit test as the forward scan; a set bit skips creation but the
            // cursor still steps back.
            c.V0 = pm.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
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
                c.V1 = pm.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    goto lb_2147942736;
                }
            }
            c.A0 = c.A1;
            c.RA = unchecked((uint)0x8018c2c8);
            CreateEntityWhenInVerticalRange_rwrp(c, m);
        lb_2147942736:
            c.V0 = 0x80190000;
            c.V0 = pm.ReadU32(c.V0 + 23088);
            c.V0 = c.V0 - 10;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23088, c.V0);
        }
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Same forward walk as FindFirstEntityToTheRight_rwrp, but on the second cursor
    /// (0x80190000+23092) and the key at offset 2. It skips 0xFFFE and keys below A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_rwrp(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = unchecked(c.A0 << 16);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x80190000;
            c.V1 = pm.ReadU32(c.V1 + 23092);
            c.V0 = pm.ReadU16(c.V1 + 2);
            if (c.V0 == c.A1)
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
            }
            c.V0 = c.V1 + 10;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23092, c.V0);
        }
    }
    /// <summary>
    /// Backward walk on the second cursor using the offset-2 key. It skips 0xFFFF and keys above
    /// A0, and stops on a key at or below A0 or on 0xFFFE.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_rwrp(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = unchecked(c.A0 << 16);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.A2 = 65534u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x80190000;
            c.A1 = pm.ReadU32(c.A1 + 23092);
            c.V1 = pm.ReadU16(c.A1 + 2);
            if (c.V1 == c.A3)
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }
            c.V0 = c.A1 - 10;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23092, c.V0);
        }
    }
    /// <summary>
    /// Forward creator for the second cursor. It uses the flag byte at 0x80190000+23100 and the
    /// delta halfword at 0x80090000+30988, and repositions with FindFirstEntityAbove_rwrp. Each
    /// record that passes goes to CreateEntityWhenInHorizontalRange_rwrp, so its offset-0 key is
    /// also checked against the horizontal window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_rwrp(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.V0 = 0x80190000;
        c.V0 = pm.ReadU8(c.V0 + 23100);
        c.SP = c.SP - 32u;
        pm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 24, c.RA);
        if (c.V0 == 0)
        {
            pm.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            pm.WriteU32(c.SP + 20, c.S1);
            c.A0 = 0x80090000;
            c.A0 = pm.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = unchecked(c.A0 << 16);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = unchecked((uint)0x8018c3e0);
            FindFirstEntityAbove_rwrp(c, m);
            c.At = 0x80190000;
            pm.WriteU8(c.At + 23100, (byte)0);
        }
        c.V0 = unchecked(c.S0 << 16);
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 29736;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x80190000;
            c.A1 = pm.ReadU32(c.A1 + 23092);
            c.V1 = pm.ReadU16(c.A1 + 2);
            c.V0 = 65535u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                break;
            }
            // The id bit test here is the same as in the forward scan of the first cursor.
            c.V0 = pm.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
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
                c.V1 = pm.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    goto lb_2147942936;
                }
            }
            c.A0 = c.A1;
            c.RA = unchecked((uint)0x8018c468);
            CreateEntityWhenInHorizontalRange_rwrp(c, m);
        lb_2147942936:
            c.V0 = 0x80190000;
            c.V0 = pm.ReadU32(c.V0 + 23092);
            c.V0 = c.V0 + 10;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23092, c.V0);
        }
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Backward creator for the second cursor. It clamps the edge at 0, repositions with
    /// FindFirstEntityBelow_rwrp and sets flag 23100 to 1 when that flag is 0, and stops on a key
    /// below the edge or on 0xFFFE.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_rwrp(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP = c.SP - 32u;
        pm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = unchecked(c.A0 << 16);
        pm.WriteU32(c.SP + 24, c.RA);
        if ((int)c.A0 >= 0)
        {
            pm.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            pm.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        }
        c.V0 = 0x80190000;
        c.V0 = pm.ReadU8(c.V0 + 23100);
        if (c.V0 != 0)
        {
            c.V0 = unchecked(c.S0 << 16);
        }
        else
        {
            c.V0 = unchecked(c.S0 << 16);
            c.A0 = 0x80090000;
            c.A0 = pm.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = unchecked(c.A0 << 16);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = unchecked((uint)0x8018c4f0);
            FindFirstEntityBelow_rwrp(c, m);
            c.V0 = 1u;
            c.At = 0x80190000;
            pm.WriteU8(c.At + 23100, (byte)c.V0);
            c.V0 = unchecked(c.S0 << 16);
        }
        c.S0 = unchecked((uint)((int)c.V0 >> 16));
        c.S1 = 0x80090000;
        c.S1 = c.S1 + 29736;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x80190000;
            c.A1 = pm.ReadU32(c.A1 + 23092);
            c.V1 = pm.ReadU16(c.A1 + 2);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                break;
            }
            c.V0 = pm.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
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
                c.V1 = pm.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    goto lb_2147943080;
                }
            }
            c.A0 = c.A1;
            c.RA = unchecked((uint)0x8018c57c);
            CreateEntityWhenInHorizontalRange_rwrp(c, m);
        lb_2147943080:
            c.V0 = 0x80190000;
            c.V0 = pm.ReadU32(c.V0 + 23092);
            c.V0 = c.V0 - 10;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23092, c.V0);
        }
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Runs the room setup, then WidescreenPatch.PostInitRoomEntities with the same context. That
    /// hook therefore runs after both cursors and flags have been set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rwrp(CpuContext c, IMemory m) { InitRoomEntities_rwrp_Impl(c, m); WidescreenPatch.PostInitRoomEntities(c, m); }
    /// <summary>
    /// A0 is a room index. It selects one word from each of two pointer tables (0x80180000+572 and
    /// +784, stride 4), and these words become the first and second cursor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rwrp_Impl(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.A0 = unchecked(c.A0 << 2);
        pm.WriteU32(c.SP + 24, c.RA);
        pm.WriteU32(c.SP + 20, c.S1);
        pm.WriteU32(c.SP + 16, c.S0);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.A1 = pm.ReadU32(c.At + 572);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = pm.ReadU32(c.At + 784);
        c.S1 = 0x80070000;
        c.S1 = c.S1 + 12420;
        c.At = 0x80190000;
        pm.WriteU32(c.At + 23088, c.A1);
        c.At = 0x80190000;
        pm.WriteU32(c.At + 23092, c.V0);
        c.V1 = pm.ReadU16(c.A1);
        c.V0 = 65534u;
        // A leading halfword of 0xFFFE keeps both pointers as they are. Any other value means a
        // weighted list begins 2 bytes after it.
        if (c.V1 == c.V0)
        {
            c.V0 = c.A1 + 2;
        }
        else
        {
            c.V0 = c.A1 + 2;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23088, c.V0);
            c.RA = unchecked((uint)0x8018c618);
            // The low byte r of Random_rwrp's result is spent down a list of 6-byte entries. Each
            // entry's weight is subtracted in turn, and the first entry that makes r negative as a
            // 16-bit value is chosen; A1 counts the entries passed. For example, r=100 with
            // weights 60 and 50 gives 40, then -10, so entry 1 is chosen.
            Random_rwrp(c, m);
            c.A0 = c.V0 & 255u;
            c.A1 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x80190000;
                c.V1 = pm.ReadU32(c.V1 + 23088);
                c.V0 = c.V1 + 2;
                c.At = 0x80190000;
                pm.WriteU32(c.At + 23088, c.V0);
                c.V0 = pm.ReadU16(c.V1);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = unchecked(c.V0 << 16);
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V1 + 6;
                    break;
                }
                c.V0 = c.V1 + 6;
                c.At = 0x80190000;
                pm.WriteU32(c.At + 23088, c.V0);
                c.A1 = c.A1 + 1u;
            }
            // The chosen entry's halfwords at +2 (low) and +4 (high) are combined into the new
            // first cursor.
            c.V0 = pm.ReadU16(c.V1 + 4);
            c.V1 = pm.ReadU16(c.V1 + 2);
            c.V0 = unchecked(c.V0 << 16);
            c.V0 = c.V0 + c.V1;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23088, c.V0);
            // The signed 16-bit count times 4, plus 4, indexes the second list. The halfwords at
            // +0 (low) and +2 (high) there form the second cursor; a count of 1 reads offset 8.
            c.V0 = unchecked(c.A1 << 16);
            c.V0 = unchecked((uint)((int)c.V0 >> 14));
            c.V1 = 0x80190000;
            c.V1 = pm.ReadU32(c.V1 + 23092);
            c.V0 = c.V0 + 4;
            c.V0 = c.V0 + c.V1;
            c.V1 = pm.ReadU16(c.V0 + 2);
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23092, c.V0);
            c.V0 = pm.ReadU16(c.V0 + 0);
            c.V1 = unchecked(c.V1 << 16);
            c.V1 = c.V1 + c.V0;
            c.At = 0x80190000;
            pm.WriteU32(c.At + 23092, c.V1);
        }
        // v is the halfword at S1+10, the same address the horizontal range check reads. The same
        // clamped [v-64, v+320] window is built here.
        c.A0 = pm.ReadU16(c.S1 + 10);
        c.V0 = c.A0 - 64;
        c.A1 = c.V0;
        c.V0 = unchecked(c.V0 << 16);
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.A0 + 320;
        }
        else
        {
            c.S0 = c.A0 + 320;
            c.A1 = 0;
        }
        // Both flags are cleared before scanning, so CreateEntitiesToTheRight_rwrp does not
        // reposition the cursor again.
        c.A0 = unchecked(c.A1 << 16);
        c.At = 0x80190000;
        pm.WriteU8(c.At + 23096, (byte)0);
        c.At = 0x80190000;
        pm.WriteU8(c.At + 23100, (byte)0);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = unchecked((uint)0x8018c6f0);
        // The routine dispatched at 0x8018c04c receives the left edge first. Then
        // CreateEntitiesToTheRight_rwrp creates records up to the right edge.
        Dispatcher.Call(c, m, 0x8018c04c);
        c.A0 = unchecked(c.S0 << 16);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = unchecked((uint)0x8018c6fc);
        CreateEntitiesToTheRight_rwrp(c, m);
        // The second cursor is only positioned here, at the halfword at S1+14 plus 288. No records
        // are created from it in this method.
        c.A0 = pm.ReadU16(c.S1 + 14);
        c.A0 = c.A0 + 288;
        c.A0 = unchecked(c.A0 << 16);
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = unchecked((uint)0x8018c714);
        FindFirstEntityAbove_rwrp(c, m);
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rwrp(CpuContext c, IMemory m)
    {
        // When PreHook.Run returns false, the update below is skipped entirely.
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
        UpdateRoomPosition_rwrp_Impl(c, m);
    }
    /// <summary>
    /// The sign of each word picks a scan: positive runs the forward creator at v+320 (or w+288),
    /// negative runs the backward one at v-64 (or w-64), and zero does nothing on that axis. v and
    /// w are the halfwords at S0+10 and S0+14. For example, v=200 with a positive word calls
    /// CreateEntitiesToTheRight_rwrp with 520.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rwrp_Impl(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.V0 = 0x80090000;
        c.V0 = pm.ReadU32(c.V0 + 30984);
        c.SP = c.SP - 24u;
        pm.WriteU32(c.SP + 16, c.S0);
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 12420;
        if (c.V0 == 0)
        {
            pm.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            pm.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x80070000;
            // This is the same address as S0+10, read directly.
            c.A0 = pm.ReadU16(c.A0 + 12430);
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 320;
                c.A0 = unchecked(c.A0 << 16);
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = unchecked((uint)0x8018c76c);
                CreateEntitiesToTheRight_rwrp(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64;
                c.A0 = unchecked(c.A0 << 16);
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = unchecked((uint)0x8018c784);
                CreateEntitiesToTheLeft_rwrp(c, m);
            }
        }
        c.V0 = 0x80090000;
        c.V0 = pm.ReadU32(c.V0 + 30988);
        if (c.V0 != 0)
        {
            // The vertical axis is handled after the horizontal one, and it is tested even when
            // the horizontal word was zero.
            c.A0 = pm.ReadU16(c.S0 + 14);
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 288;
                c.A0 = unchecked(c.A0 << 16);
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = unchecked((uint)0x8018c7b4);
                CreateEntitiesAbove_rwrp(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64;
                c.A0 = unchecked(c.A0 << 16);
                c.A0 = unchecked((uint)((int)c.A0 >> 16));
                c.RA = unchecked((uint)0x8018c7cc);
                CreateEntitiesBelow_rwrp(c, m);
            }
        }
        // RA and S0 are restored on every path, including when both words were zero.
        c.RA = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }
}
