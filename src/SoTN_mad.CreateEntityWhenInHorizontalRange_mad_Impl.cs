/*
 * Streams entities in and out around a camera position using two cursors over 10-byte layout
 * records. The pointer word at 0x801A0000 - 26664 walks a list keyed by each record's halfword at
 * +0. The word at 0x801A0000 - 26660 walks a list keyed by the halfword at +2.
 * InitRoomEntities_mad_Impl picks both lists for a layout index, creates every horizontal record
 * inside the starting window and parks the vertical cursor; UpdateRoomPosition_mad_Impl then uses
 * the signed words at 0x800973b4 and 0x800973b8 to pick one of the four CreateEntities methods per
 * axis. The bytes at 0x801A0000 - 26656 and - 26652 record which way each cursor last moved, so a
 * scan that reverses direction first re-seeks with a Find method. Arguments travel in A0 and A1,
 * and frames on the emulated stack hold the saved RA and S registers.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;


public static partial class SoTN_mad
{
    /// <summary>
    /// Decides whether the layout record at A0 lies in the horizontal window around the halfword at
    /// 0x80072b3e and, if so, passes it with an entity slot to CreateEntityFromLayout_mad. The
    /// window runs from that value minus 64 (clamped to 0) to that value plus 320, both ends
    /// inclusive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_mad_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        // The 0x18-byte frame keeps only the return address, at SP+0x10, reloaded just before
        // returning.
        c.SP -= 0x18u;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x2b3eu);
        // The record pointer moves to A1 because A0 is reused, first for the left edge and later
        // for the slot argument of CreateEntityFromLayout_mad.
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 0x10u, c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        // The sign of the 16-bit left edge decides the clamp: for a value of 40, 40 - 64 = -24 is
        // negative so the left edge becomes 0, while the right edge is 360 either way.
        c.V0 = SLL(c.V0, 16);
        if ((int) c.V0 >= 0)
        {
            c.A2 = c.V1 + 320;
        }
        else
        {
            c.A2 = c.V1 + 320;
            c.A0 = 0u;
        }
        // The record's first halfword is read sign-extended and compared as signed against both
        // edges; a key equal to an edge is inside the window.
        c.V1 = (uint)(short) mem.ReadU16(c.A1);
        c.V0 = SLL(c.A0, 16);
        c.V0 = (uint)((int) c.V0 >> 16);
        c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = SLL(c.A2, 16);
        }
        else
        {
            c.V0 = SLL(c.A2, 16);
            c.V0 = (uint)((int) c.V0 >> 16);
            c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.A1 + 0x4u);
                // Only the top three bits of the halfword at +4 select the case: 0 creates only
                // when the slot is free, 0xA000 creates without that check, and every other value
                // (0x2000 through 0xE000, including 0x8000) creates nothing.
                c.V1 = c.V0 & 0xe000u;
                c.V0 = 0x8000u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        if (c.V1 != 0u)
                        {
                        goto i_L2;
                        }
                    }
                    else
                    {
                        c.V0 = 0xa000u;
                        if (c.V1 != c.V0)
                        {
                        goto i_L2;
                        }
                    goto i_L0;
                    }
                    // The byte b at +6 picks an entity slot: the shifts and adds compute ((b*3)*16
                    // - b)*4 = 188*b, so b = 2 gives 376 and the slot 0x80075d88 + 0x178 =
                    // 0x80075f00.
                    c.V1 = mem.ReadU8(c.A1 + 0x6u);
                    c.V0 = SLL(c.V1, 1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = SLL(c.V0, 4);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = SLL(c.V0, 2);
                    c.V1 = 0x80070000u;
                    c.V1 = c.V1 + 0x5d88u;
                    c.A0 = c.V0 + c.V1;
                    // In the flag-0 case a nonzero halfword at +0x26 of the slot means it is
                    // taken, and the record is skipped.
                    c.V0 = mem.ReadU16(c.A0 + 0x26u);
                    if (c.V0 != 0u)
                    {
                    goto i_L2;
                    }
                goto i_L1;
                    i_L0:;
                    // The 0xA000 case builds the same 188-byte-stride slot address but goes
                    // straight to creation without the +0x26 test.
                    c.V0 = mem.ReadU8(c.A1 + 0x6u);
                    c.A0 = SLL(c.V0, 1);
                    c.A0 = c.A0 + c.V0;
                    c.A0 = SLL(c.A0, 4);
                    c.A0 = c.A0 - c.V0;
                    c.A0 = SLL(c.A0, 2);
                    c.V0 = 0x80070000u;
                    c.V0 = c.V0 + 0x5d88u;
                    c.A0 = c.A0 + c.V0;
                    i_L1:;
                    // RA is set to a fixed address before each call; this method's own return
                    // address is reloaded from the frame at the exit.
                    c.RA = 0x80190828u;
                    CreateEntityFromLayout_mad(c, m);
                }
            }
        }
        i_L2:;
        c.RA = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x18;
        return;
    }
    /// <summary>
    /// Moves the horizontal cursor forward in 10-byte steps until it rests on a record whose first
    /// halfword is at least the signed limit in A0. Records holding 0xFFFE are stepped over
    /// whatever the limit; 0xFFFF, read zero-extended as 65535, is above any sign-extended 16-bit
    /// limit, so reaching it always ends the scan. Example: limit 100 over keys 0xFFFE, 40, 120
    /// stops on 120.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.A1 = 0xfffeu;
        c.A0 = SLL(c.A0, 16);
        c.A0 = (uint)((int) c.A0 >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 0x801A0000u;
            c.V1 = mem.ReadU32(c.V1 - 26664u);
            c.V0 = (ushort) mem.ReadU16(c.V1);
            if (c.V0 == c.A1)
            {
                c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
            }
            c.V0 = c.V1 + 10u;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26664u, c.V0);
        }
        return;
    }
    /// <summary>
    /// Moves the horizontal cursor backward in 10-byte steps past 0xFFFF records and records whose
    /// first halfword is above the signed limit in A0. It stops on the first key at most the limit,
    /// or on 0xFFFE, which needs its own test because 65534 is above any 16-bit limit and would
    /// otherwise be stepped past.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.A3 = 0xffffu;
        c.A0 = SLL(c.A0, 16);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.A2 = 0xfffeu;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000u;
            c.A1 = mem.ReadU32(c.A1 - 26664u);
            c.V1 = (ushort) mem.ReadU16(c.A1);
            if (c.V1 == c.A3)
            {
                c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                if (c.V1 == c.A2)
                {
                    break;
                }
            }
            c.V0 = c.A1 - 10u;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26664u, c.V0);
        }
        return;
    }
    /// <summary>
    /// Walks the horizontal cursor forward, handing each record whose first halfword is at most the
    /// signed right edge in A0 to CreateEntityWhenInVerticalRange_mad. Any key above the edge,
    /// 0xFFFE and 0xFFFF included, ends the scan with the cursor left on that record, so the next
    /// call resumes there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        // A nonzero direction byte means the cursor was last moved by CreateEntitiesToTheLeft_mad,
        // so it is re-seeked forward from the edge minus the halfword at 0x800973b4 and the byte
        // is cleared before scanning.
        c.V0 = 0x801A0000u;
        c.V0 = mem.ReadU8(c.V0 - 26656u);
        c.SP -= 0x20u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18u, c.RA);
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 0x14u, c.S1);
        }
        else
        {
            mem.WriteU32(c.SP + 0x14u, c.S1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0 + 0x73b4u);
            c.A0 = c.S0 - c.A0;
            c.A0 = SLL(c.A0, 16);
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x80190918u;
            FindFirstEntityToTheRight_mad(c, m);
            c.At = 0x801A0000u;
            mem.WriteU8(c.At - 26656u, (byte)0u);
        }
        c.V0 = SLL(c.S0, 16);
        c.S0 = (uint)((int) c.V0 >> 16);
        // S1 holds the base of a bit table at 0x80096ed8 in a callee-saved register so it survives
        // the per-record calls.
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 0x6ed8u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000u;
            c.A1 = mem.ReadU32(c.A1 - 26664u);
            c.V1 = (ushort) mem.ReadU16(c.A1);
            c.V0 = 0xffffu;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
                break;
            }
            c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                break;
            }
            // The high byte b of the halfword at +6 selects a bit: b = 0 makes (b + 255) & 255
            // equal 0xFF and bypasses the test; otherwise bit (b - 1) & 31 of word (b - 1) >> 5 is
            // tested. For b = 40 that is bit 7 of the word at 0x80096edc; a set bit skips creation
            // but the cursor still advances.
            c.V0 = (ushort) mem.ReadU16(c.A1 + 0x6u);
            c.V0 = SRL(c.V0, 8);
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 0xffu;
            if (c.V1 == c.V0)
            {
                c.V1 = SRL(c.V1, 5);
            }
            else
            {
                c.V1 = SRL(c.V1, 5);
                c.V1 = SLL(c.V1, 2);
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = SLL(c.V0, (int) c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    goto i_L0;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x801909A0u;
            CreateEntityWhenInVerticalRange_mad(c, m);
            i_L0:;
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 26664u);
            c.V0 = c.V0 + 10u;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26664u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20;
        return;
    }
    /// <summary>
    /// Handles at most one record per call at the horizontal cursor: if its first halfword is
    /// neither 0xFFFE nor below the left edge in A0, it goes through the same bit test and
    /// CreateEntityWhenInVerticalRange_mad, and the cursor steps back by 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP -= 0x18u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        // A negative edge, judged on its low 16 bits, is clamped to 0 in S0.
        c.A0 = SLL(c.A0, 16);
        if ((int) c.A0 >= 0)
        {
            mem.WriteU32(c.SP + 0x14u, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 0x14u, c.RA);
            c.S0 = 0u;
        }
        c.V0 = 0x801A0000u;
        c.V0 = mem.ReadU8(c.V0 - 26656u);
        // A zero direction byte means the cursor was last left by a forward scan or by
        // InitRoomEntities_mad_Impl, so it is re-seeked backward from the edge minus the halfword
        // at 0x800973b4, and the byte is set to 1.
        if (c.V0 == 0u)
        {
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0 + 0x73b4u);
            c.A0 = c.S0 - c.A0;
            c.A0 = SLL(c.A0, 16);
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x80190A24u;
            FindFirstEntityToTheLeft_mad(c, m);
            c.V0 = 1u;
            c.At = 0x801A0000u;
            mem.WriteU8(c.At - 26656u, (byte)c.V0);
        }
        c.A1 = 0x801A0000u;
        c.A1 = mem.ReadU32(c.A1 - 26664u);
        c.V1 = (ushort) mem.ReadU16(c.A1);
        c.V0 = 0xfffeu;
        if (c.V1 == c.V0)
        {
            c.V0 = SLL(c.S0, 16);
        }
        else
        {
            c.V0 = SLL(c.S0, 16);
            c.V0 = (uint)((int) c.V0 >> 16);
            // A key equal to the edge is not below it, so that record is still processed.
            c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (ushort) mem.ReadU16(c.A1 + 0x6u);
                c.V0 = SRL(c.V0, 8);
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 0xffu;
                if (c.V1 == c.V0)
                {
                    c.V1 = SRL(c.V1, 5);
                }
                else
                {
                    c.V1 = SRL(c.V1, 5);
                    c.V1 = SLL(c.V1, 2);
                    c.A0 = c.A0 & 31;
                    c.V0 = 1u;
                    c.At = 0x80090000u;
                    c.At = c.At + c.V1;
                    c.V1 = mem.ReadU32(c.At + 0x6ed8u);
                    c.V0 = SLL(c.V0, (int) c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u)
                    {
                        goto i_L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x80190AACu;
                CreateEntityWhenInVerticalRange_mad(c, m);
                i_L0:;
                c.V0 = 0x801A0000u;
                c.V0 = mem.ReadU32(c.V0 - 26664u);
                c.V0 = c.V0 - 10u;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 26664u, c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x18;
        return;
    }
    /// <summary>
    /// Same forward seek as FindFirstEntityToTheRight_mad, but on the vertical cursor at 0x801A0000
    /// - 26660 and keyed by the halfword at +2 of each record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.A1 = 0xfffeu;
        c.A0 = SLL(c.A0, 16);
        c.A0 = (uint)((int) c.A0 >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 0x801A0000u;
            c.V1 = mem.ReadU32(c.V1 - 26660u);
            c.V0 = (ushort) mem.ReadU16(c.V1 + 0x2u);
            if (c.V0 == c.A1)
            {
                c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.V0 < (int) c.A0 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
            }
            c.V0 = c.V1 + 10u;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26660u, c.V0);
        }
        return;
    }
    /// <summary>
    /// Backward counterpart on the vertical cursor keyed by the halfword at +2: it passes over
    /// 0xFFFF and keys above the limit, stopping at a key at most the limit or at 0xFFFE.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.A3 = 0xffffu;
        c.A0 = SLL(c.A0, 16);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.A2 = 0xfffeu;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000u;
            c.A1 = mem.ReadU32(c.A1 - 26660u);
            c.V1 = (ushort) mem.ReadU16(c.A1 + 0x2u);
            if (c.V1 == c.A3)
            {
                c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint) ((int) c.A0 < (int) c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                if (c.V1 == c.A2)
                {
                    break;
                }
            }
            c.V0 = c.A1 - 10u;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26660u, c.V0);
        }
        return;
    }
    /// <summary>
    /// Forward scan of the vertical cursor mirroring CreateEntitiesToTheRight_mad: it uses the
    /// direction byte at 0x801A0000 - 26652 and the halfword at 0x800973b8 for re-seeking, stops at
    /// 0xFFFF or a +2 key above the limit in A0, and sends records that pass the bit test to
    /// CreateEntityWhenInHorizontalRange_mad.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.V0 = 0x801A0000u;
        c.V0 = mem.ReadU8(c.V0 - 26652u);
        c.SP -= 0x20u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18u, c.RA);
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 0x14u, c.S1);
        }
        else
        {
            mem.WriteU32(c.SP + 0x14u, c.S1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0 + 0x73b8u);
            c.A0 = c.S0 - c.A0;
            c.A0 = SLL(c.A0, 16);
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x80190BB8u;
            FindFirstEntityAbove_mad(c, m);
            c.At = 0x801A0000u;
            mem.WriteU8(c.At - 26652u, (byte)0u);
        }
        c.V0 = SLL(c.S0, 16);
        c.S0 = (uint)((int) c.V0 >> 16);
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 0x6ed8u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000u;
            c.A1 = mem.ReadU32(c.A1 - 26660u);
            c.V1 = (ushort) mem.ReadU16(c.A1 + 0x2u);
            c.V0 = 0xffffu;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
                break;
            }
            c.V0 = (uint) ((int) c.S0 < (int) c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                break;
            }
            c.V0 = (ushort) mem.ReadU16(c.A1 + 0x6u);
            c.V0 = SRL(c.V0, 8);
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 0xffu;
            if (c.V1 == c.V0)
            {
                c.V1 = SRL(c.V1, 5);
            }
            else
            {
                c.V1 = SRL(c.V1, 5);
                c.V1 = SLL(c.V1, 2);
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = SLL(c.V0, (int) c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    goto i_L0;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x80190C40u;
            CreateEntityWhenInHorizontalRange_mad(c, m);
            i_L0:;
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 26660u);
            c.V0 = c.V0 + 10u;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26660u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20;
        return;
    }
    /// <summary>
    /// Backward scan of the vertical cursor; unlike CreateEntitiesToTheLeft_mad it loops, stepping
    /// back by 10 over every record whose +2 key is at least the clamped limit until it meets a
    /// smaller key or 0xFFFE.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_mad(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP -= 0x20u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.A0 = SLL(c.A0, 16);
        mem.WriteU32(c.SP + 0x18u, c.RA);
        if ((int) c.A0 >= 0)
        {
            mem.WriteU32(c.SP + 0x14u, c.S1);
        }
        else
        {
            mem.WriteU32(c.SP + 0x14u, c.S1);
            c.S0 = 0u;
        }
        c.V0 = 0x801A0000u;
        c.V0 = mem.ReadU8(c.V0 - 26652u);
        if (c.V0 != 0u)
        {
            c.V0 = SLL(c.S0, 16);
        }
        else
        {
            c.V0 = SLL(c.S0, 16);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0 + 0x73b8u);
            c.A0 = c.S0 - c.A0;
            c.A0 = SLL(c.A0, 16);
            c.A0 = (uint)((int) c.A0 >> 16);
            c.RA = 0x80190CC8u;
            FindFirstEntityBelow_mad(c, m);
            c.V0 = 1u;
            c.At = 0x801A0000u;
            mem.WriteU8(c.At - 26652u, (byte)c.V0);
            // V0 was set to 1 for the flag store, so the shifted limit is rebuilt from S0, which
            // FindFirstEntityBelow_mad leaves untouched.
            c.V0 = SLL(c.S0, 16);
        }
        c.S0 = (uint)((int) c.V0 >> 16);
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 0x6ed8u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000u;
            c.A1 = mem.ReadU32(c.A1 - 26660u);
            c.V1 = (ushort) mem.ReadU16(c.A1 + 0x2u);
            c.V0 = 0xfffeu;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint) ((int) c.V1 < (int) c.S0 ? 1 : 0);
                break;
            }
            c.V0 = (uint) ((int) c.V1 < (int) c.S0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                break;
            }
            c.V0 = (ushort) mem.ReadU16(c.A1 + 0x6u);
            c.V0 = SRL(c.V0, 8);
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 0xffu;
            if (c.V1 == c.V0)
            {
                c.V1 = SRL(c.V1, 5);
            }
            else
            {
                c.V1 = SRL(c.V1, 5);
                c.V1 = SLL(c.V1, 2);
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = SLL(c.V0, (int) c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    goto i_L0;
                }
            }
            c.A0 = c.A1;
            c.RA = 0x80190D54u;
            CreateEntityWhenInHorizontalRange_mad(c, m);
            i_L0:;
            c.V0 = 0x801A0000u;
            c.V0 = mem.ReadU32(c.V0 - 26660u);
            c.V0 = c.V0 - 10u;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26660u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20;
        return;
    }
    /// <summary>
    /// Runs the layout setup, then WidescreenPatch.PostInitRoomEntities with the same context, so
    /// that call sees the cursors and direction bytes already set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_mad(CpuContext c, IMemory m)
    {
        InitRoomEntities_mad_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }
    /// <summary>
    /// Sets up both cursors for the layout index in A0 and creates the horizontal window's
    /// entities. The index is scaled by 4 to read the horizontal list pointer from 0x801802f4 and
    /// the vertical one from 0x801803c8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_mad_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP -= 0x20u;
        c.A0 = SLL(c.A0, 2);
        mem.WriteU32(c.SP + 0x18u, c.RA);
        mem.WriteU32(c.SP + 0x14u, c.S1);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.At = 0x80180000u;
        c.At += c.A0;
        c.A1 = mem.ReadU32(c.At + 0x2f4u);
        c.At = 0x80180000u;
        c.At += c.A0;
        c.V0 = mem.ReadU32(c.At + 0x3c8u);
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x2b34u;
        c.At = 0x801A0000u;
        mem.WriteU32(c.At - 26664u, c.A1);
        c.At = 0x801A0000u;
        mem.WriteU32(c.At - 26660u, c.V0);
        c.V1 = (ushort) mem.ReadU16(c.A1);
        c.V0 = 0xfffeu;
        // When the horizontal list starts with 0xFFFE both cursors keep the table pointers as
        // read; otherwise 6-byte choices follow the first halfword and one is picked at random.
        if (c.V1 == c.V0)
        {
            c.V0 = c.A1 + 0x2u;
        }
        else
        {
            c.V0 = c.A1 + 0x2u;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26664u, c.V0);
            c.RA = 0x80190DF0u;
            Random_mad(c, m);
            // The low byte of Random_mad's result is the draw; each choice's weight at +0 is
            // subtracted until the 16-bit remainder goes negative. Example: draw 48 with weights
            // 32 then 40 leaves 16, then -24, so the second choice is taken with A1 = 1.
            c.A0 = c.V0 & 255;
            c.A1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 0x801A0000u;
                c.V1 = mem.ReadU32(c.V1 - 26664u);
                c.V0 = c.V1 + 0x2u;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 26664u, c.V0);
                c.V0 = (ushort) mem.ReadU16(c.V1);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = SLL(c.V0, 16);
                if ((int) c.V0 < 0)
                {
                    c.V0 = c.V1 + 0x6u;
                    break;
                }
                c.V0 = c.V1 + 0x6u;
                c.At = 0x801A0000u;
                mem.WriteU32(c.At - 26664u, c.V0);
                c.A1 = c.A1 + 0x1u;
            }
            // The chosen record's halfwords at +4 and +2 become the high and low halves of the new
            // horizontal cursor.
            c.V0 = (ushort) mem.ReadU16(c.V1 + 0x4u);
            c.V1 = (ushort) mem.ReadU16(c.V1 + 0x2u);
            c.V0 = SLL(c.V0, 16);
            c.V0 = c.V0 + c.V1;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26664u, c.V0);
            // The count of passed choices, scaled by 4, indexes 4-byte entries after the first 4
            // bytes of the vertical list; for A1 = 1 the entry at +8 supplies the vertical cursor,
            // built from its halfwords at +2 (high) and +0 (low). The first store of the entry
            // address is overwritten by the built pointer.
            c.V0 = SLL(c.A1, 16);
            c.V0 = (uint)((int) c.V0 >> 14);
            c.V1 = 0x801A0000u;
            c.V1 = mem.ReadU32(c.V1 - 26660u);
            c.V0 = c.V0 + 0x4u;
            c.V0 = c.V0 + c.V1;
            c.V1 = (ushort) mem.ReadU16(c.V0 + 0x2u);
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26660u, c.V0);
            c.V0 = (ushort) mem.ReadU16(c.V0);
            c.V1 = SLL(c.V1, 16);
            c.V1 = c.V1 + c.V0;
            c.At = 0x801A0000u;
            mem.WriteU32(c.At - 26660u, c.V1);
        }
        // S1 points at 0x80072b34, so +0xA is the halfword read at 0x80072b3e elsewhere and +0xE
        // the one UpdateRoomPosition_mad_Impl reads for the vertical axis.
        c.A0 = (ushort) mem.ReadU16(c.S1 + 0xau);
        c.V0 = c.A0 - 64;
        c.A1 = c.V0;
        c.V0 = SLL(c.V0, 16);
        if ((int) c.V0 >= 0)
        {
            c.S0 = c.A0 + 320;
        }
        else
        {
            c.S0 = c.A0 + 320;
            c.A1 = 0u;
        }
        c.A0 = SLL(c.A1, 16);
        c.At = 0x801A0000u;
        // Clearing both direction bytes marks both cursors as left by forward scans, so the
        // following CreateEntitiesToTheRight_mad call does not re-seek.
        mem.WriteU8(c.At - 26656u, (byte)0u);
        c.At = 0x801A0000u;
        mem.WriteU8(c.At - 26652u, (byte)0u);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x80190EC8u;
        // Seeking from the left edge and then scanning to the right edge creates every horizontal
        // record whose key lies in the window; a camera value of 100 gives 36 to 420.
        FindFirstEntityToTheRight_mad(c, m);
        c.A0 = SLL(c.S0, 16);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x80190ED4u;
        CreateEntitiesToTheRight_mad(c, m);
        c.A0 = (ushort) mem.ReadU16(c.S1 + 0xeu);
        c.A0 = c.A0 + 288;
        c.A0 = SLL(c.A0, 16);
        c.A0 = (uint)((int) c.A0 >> 16);
        c.RA = 0x80190EECu;
        // The vertical cursor is only positioned, at the first +2 key at least the halfword at
        // +0xE plus 288; nothing is created on that axis here.
        FindFirstEntityAbove_mad(c, m);
        c.RA = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20;
        return;
    }

    /// <summary>
    /// WidescreenPatch.UpdateRoomPositionWide runs first through PreHook.Run; when that returns
    /// false the body below is skipped for this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_mad(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
        UpdateRoomPosition_mad_Impl(c, m);
    }

    /// <summary>
    /// Extends the streamed entities in the direction the room position moved, using the signed
    /// words at 0x800973b4 (horizontal) and 0x800973b8 (vertical). A zero word skips that axis; a
    /// positive one scans forward to the far edge (+320, or +288 vertically) and a negative one
    /// scans backward from the near edge (-64).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_mad_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 0x73b4u);
        c.SP -= 0x18u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        // S0 keeps the 0x80072b34 base across the horizontal call, because both horizontal
        // CreateEntities methods save and restore S0, so the vertical branch can still read +0xE.
        c.S0 = 0x80070000u;
        c.S0 = c.S0 + 0x2b34u;
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 0x14u, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 0x14u, c.RA);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU16(c.A0 + 0x2b3eu);
            // The word is tested as signed, so 0xFFFFFFF8 (-8) goes to the leftward scan.
            if ((int) c.V0 > 0)
            {
                c.A0 = c.A0 + 320;
                c.A0 = SLL(c.A0, 16);
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 0x80190F44u;
                CreateEntitiesToTheRight_mad(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64;
                c.A0 = SLL(c.A0, 16);
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 0x80190F5Cu;
                CreateEntitiesToTheLeft_mad(c, m);
            }
        }
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 0x73b8u);
        if (c.V0 != 0u)
        {
            c.A0 = (ushort) mem.ReadU16(c.S0 + 0xeu);
            if ((int) c.V0 > 0)
            {
                c.A0 = c.A0 + 288;
                c.A0 = SLL(c.A0, 16);
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 0x80190F8Cu;
                CreateEntitiesAbove_mad(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64;
                c.A0 = SLL(c.A0, 16);
                c.A0 = (uint)((int) c.A0 >> 16);
                c.RA = 0x80190FA4u;
                CreateEntitiesBelow_mad(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x18;
        return;
    }
}
