/*
 * Walks a room's entity layout lists and creates entities through CreateEntityFromLayout_rbo5 and
 * CreateEntityWhenInVerticalRange_rbo5. Entries are 10 bytes long. A cursor word at offset 9952 of
 * a fixed area steps through a list compared on the halfword at entry offset 0, and a second
 * cursor at offset 9956 steps through a list compared on offset 2. InitRoomEntities_rbo5_Impl
 * picks the two lists for a room, clears both direction flags and places the cursors.
 * UpdateRoomPosition_rbo5_Impl then tests two signed words and runs the matching CreateEntities
 * walker, which moves its cursor and passes each entry that passes a bitset filter to a range
 * check. Flag bytes at 9960 and 9964 record the last direction on each list, so a reversal
 * repositions the cursor first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;





namespace Recompiled;

public static partial class SoTN_rbo5
{
    /// <summary>
    /// A0 points at a layout entry. The entity is created only if the signed halfword at entry
    /// offset 0 lies inside a window around the 16-bit reference at offset 12430, and the type bits
    /// at offset 4 allow it. A1 keeps the entry pointer through the CreateEntityFromLayout_rbo5
    /// call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_rbo5_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        // The 24-byte frame exists to keep RA across the nested call, and RA is reloaded before
        // returning.
        c.SP -= 24;
        c.V1 = 2147942400U;
        c.V1 = p.ReadU16(c.V1 + 12430);
        c.A1 = c.A0;
        p.WriteU32((uint)(c.SP + 16), c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        // Shifting into the top 16 bits tests the 16-bit sign. A reference of 40 gives -24, so the
        // lower bound clamps to 0, while a reference of 100 gives 36.
        c.V0 = (uint)((int)c.V0 << 16);
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.V1 + 320u;
        }
        else
        {
            c.A2 = c.V1 + 320u;
            c.A0 = 0u;
        }
        // Offset 0 is sign-extended, so both bound tests are signed 16-bit compares, and a value
        // equal to either bound passes.
        c.V1 = (uint)(short)p.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A2 << 16;
        }
        else
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The upper bound is 320 past the reference. With a reference of 100, offsets 36
            // through 420 are accepted.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = p.ReadU16(c.A1 + 4);
                // Only the top three bits of the halfword at offset 4 are kept, giving multiples
                // of 8192. Only 0 and 40960 lead to creation, and 32768 does nothing.
                c.V1 = c.V0 & 57344u;
                c.V0 = 32768u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    // Masks below 32768 continue here, and only mask 0 creates.
                    if (c.V0 == 0)
                    {
                        if (c.V1 == 0u)
                        {
                            // The slot address is base + 25304 + 188 × n, where n is the byte at
                            // entry offset 6. The shift and add steps build 3n, 48n, 47n and then
                            // 188n, so n = 2 gives an offset of 376.
                            c.V1 = p.ReadU8(c.A1 + 6);
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 4;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2147942400u;
                            c.V1 = c.V1 + 25304u;
                            c.A0 = c.V0 + c.V1;
                            c.V0 = p.ReadU16(c.A0 + 38);
                            // Mask 0 creates only when the halfword at slot offset 38 is zero.
                            if (c.V0 == 0u)
                            {
                                c.RA = 2149283780u;
                                CreateEntityFromLayout_rbo5(c, m);
                            }
                        }
                    }
                    else
                    {
                        // Among masks above 32768, only 40960 creates, and it skips the offset-38
                        // test.
                        c.V0 = 40960u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = p.ReadU8(c.A1 + 6);
                            c.A0 = c.V0 << 1;
                            c.A0 = c.A0 + c.V0;
                            c.A0 = c.A0 << 4;
                            c.A0 = c.A0 - c.V0;
                            c.A0 = c.A0 << 2;
                            c.V0 = 2147942400U;
                            c.V0 = c.V0 + 25304u;
                            c.A0 = c.A0 + c.V0;
                            c.RA = 2149283780u;
                            CreateEntityFromLayout_rbo5(c, m);
                        }
                    }
                }
            }
        }
        // RA and SP are restored here, so each path leaves the stack balanced.
        c.RA = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Moves the 9952 cursor forward in 10-byte steps until it rests on an entry whose offset-0
    /// halfword is not 65534 and is at least the sign-extended A0. Nothing is created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_rbo5(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            c.V1 = p.ReadU32(c.V1 + 9952);
            c.V0 = p.ReadU16(c.V1);
            // 65534 entries are always stepped over. A 65535 entry always stops the scan, because
            // as an int it exceeds every sign-extended 16-bit A0. With a negative A0, the scan
            // stops at the first entry that is not 65534.
            if (c.V0 == c.A1)
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0)
                    break;
            }
            // The cursor is written back on every step, so the CreateEntities walkers resume from
            // where it stops.
            c.V0 = c.V1 + 10u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9952), c.V0);
        }
    }

    /// <summary>
    /// Moves the 9952 cursor backward in 10-byte steps until it rests on an entry whose offset-0
    /// halfword is at most A0, or on a 65534 entry. 65535 entries are stepped over.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_rbo5(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = p.ReadU32(c.A1 + 9952);
            c.V1 = p.ReadU16(c.A1);
            if (c.V1 == c.A3)
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                // 65534 needs its own test here. As an int it is larger than any 16-bit A0, so the
                // less-than test alone would walk past it.
                if (c.V0 == 0 || c.V1 == c.A2)
                    break;
            }
            c.V0 = c.A1 - 10u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9952), c.V0);
        }
    }

    /// <summary>
    /// Walks the 9952 list forward from the cursor, handing each entry whose offset-0 halfword is
    /// at most the sign-extended A0 to CreateEntityWhenInVerticalRange_rbo5 unless its bitset bit
    /// is set. The walk stops at 65535 or at the first entry beyond A0 and leaves the cursor there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_rbo5(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.V0 = 2149384192u;
        // Flag 9960 is set by CreateEntitiesToTheLeft_rbo5. When it is set, the dispatcher target
        // is first called with the argument minus the halfword at offset 30984, and the flag is
        // then cleared.
        c.V0 = p.ReadU8(c.V0 + 9960);
        // The 32-byte frame keeps S0, S1 and RA for the caller and restores them at the end.
        c.SP -= 32;
        p.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = c.A0;
        p.WriteU32((uint)(c.SP + 24), c.RA);
        if (c.V0 == 0)
        {
            p.WriteU32((uint)(c.SP + 20), c.S1);
        }
        else
        {
            p.WriteU32((uint)(c.SP + 20), c.S1);
            c.A0 = 2148073472u;
            c.A0 = p.ReadU16(c.A0 + 30984);
            // The halfword at offset 30984 sits at the same address as the word
            // UpdateRoomPosition_rbo5_Impl tests for sign before choosing this routine.
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149284020u;
            Dispatcher.Call(c, m, 2149283796u);
            c.At = 2149384192u;
            p.WriteU8((uint)(c.At + 9960), (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        // S1 is the base of an array of 32-bit words used as a bitset, indexed by the high byte of
        // each entry's offset-6 halfword.
        c.S1 = c.S1 + 29736u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = p.ReadU32(c.A1 + 9952);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 65535u;
            // 65535 marks the end of the list.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }
            // The first entry past A0 ends the walk without being handled, so the next call starts
            // with it.
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                break;
            }
            c.V0 = p.ReadU16(c.A1 + 6);
            // With h as the high byte of the offset-6 halfword, A0 = h + 255, so its low byte is
            // (h - 1) & 255. A value of h = 0 wraps to 255 and always creates.
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
                c.A0 = c.A1;
                c.RA = 2149284156u;
                CreateEntityWhenInVerticalRange_rbo5(c, m);
            }
            else
            {
                // Otherwise bit (h - 1) & 31 of word (h - 1) >> 5 is tested; masking h + 255 with
                // 31 gives the same bit because 256 is a multiple of 32. For example, h = 40 gives
                // 39, which is word 1, bit 7. A clear bit creates and a set bit skips.
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 2149284156u;
                    CreateEntityWhenInVerticalRange_rbo5(c, m);
                }
            }
            // The cursor is reloaded from memory and advanced one 10-byte entry.
            c.V0 = 2149384192u;
            c.V0 = p.ReadU32(c.V0 + 9952);
            c.V0 = c.V0 + 10u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9952), c.V0);
        }
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Mirrors CreateEntitiesToTheRight_rbo5 in reverse. It walks the 9952 list backward, handles
    /// entries whose offset-0 halfword is at least the argument, and stops at 65534 or at the first
    /// smaller entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_rbo5(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.SP -= 32;
        p.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        p.WriteU32((uint)(c.SP + 24), c.RA);
        // A negative 16-bit argument clamps to 0. For example, UpdateRoomPosition_rbo5_Impl passes
        // a reference of 40 minus 64, which is -24.
        if ((int)c.A0 >= 0)
        {
            p.WriteU32((uint)(c.SP + 20), c.S1);
        }
        else
        {
            p.WriteU32((uint)(c.SP + 20), c.S1);
            c.S0 = 0u;
        }
        c.V0 = 2149384192u;
        c.V0 = p.ReadU8(c.V0 + 9960);
        // Flag 0, as left by InitRoomEntities_rbo5_Impl or CreateEntitiesToTheRight_rbo5, makes
        // this routine first pull the cursor back with FindFirstEntityToTheLeft_rbo5 and then set
        // the flag to 1.
        if (c.V0 != 0)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = p.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149284292u;
            FindFirstEntityToTheLeft_rbo5(c, m);
            c.V0 = 1u;
            c.At = 2149384192u;
            p.WriteU8((uint)(c.At + 9960), (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = p.ReadU32(c.A1 + 9952);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 65534u;
            // In this direction, 65534 is the stop marker.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }
            // An entry below the argument ends the walk and keeps the cursor on it for the next
            // call.
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0)
            {
                break;
            }
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
                c.A0 = c.A1;
                c.RA = 2149284432u;
                CreateEntityWhenInVerticalRange_rbo5(c, m);
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 2149284432u;
                    CreateEntityWhenInVerticalRange_rbo5(c, m);
                }
            }
            c.V0 = 2149384192u;
            c.V0 = p.ReadU32(c.V0 + 9952);
            // Steps back one 10-byte entry.
            c.V0 = c.V0 - 10u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9952), c.V0);
        }
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Performs the same forward scan as FindFirstEntityToTheRight_rbo5, but on the 9956 cursor,
    /// comparing the halfword at entry offset 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_rbo5(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            c.V1 = p.ReadU32(c.V1 + 9956);
            c.V0 = p.ReadU16(c.V1 + 2);
            if (c.V0 == c.A1)
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0)
                    break;
            }
            c.V0 = c.V1 + 10u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9956), c.V0);
        }
    }

    /// <summary>
    /// Performs the same backward scan as FindFirstEntityToTheLeft_rbo5, but on the 9956 cursor,
    /// comparing offset 2. It steps over 65535 and stops at 65534.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_rbo5(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = p.ReadU32(c.A1 + 9956);
            c.V1 = p.ReadU16(c.A1 + 2);
            if (c.V1 == c.A3)
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0 || c.V1 == c.A2)
                    break;
            }
            c.V0 = c.A1 - 10u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9956), c.V0);
        }
    }

    /// <summary>
    /// Walks the 9956 list forward on offset 2 with the same bitset filter, passing entries to
    /// CreateEntityWhenInHorizontalRange_rbo5. An entry is created only if it also falls inside the
    /// horizontal window. Flag 9964 and the halfword at offset 30988 play the roles of 9960 and
    /// 30984, and the reposition calls FindFirstEntityAbove_rbo5 directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_rbo5(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.V0 = 2149384192u;
        c.V0 = p.ReadU8(c.V0 + 9964);
        c.SP -= 32;
        p.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = c.A0;
        p.WriteU32((uint)(c.SP + 24), c.RA);
        if (c.V0 == 0)
        {
            p.WriteU32((uint)(c.SP + 20), c.S1);
        }
        else
        {
            p.WriteU32((uint)(c.SP + 20), c.S1);
            c.A0 = 2148073472u;
            c.A0 = p.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149284712u;
            FindFirstEntityAbove_rbo5(c, m);
            c.At = 2149384192u;
            p.WriteU8((uint)(c.At + 9964), (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = p.ReadU32(c.A1 + 9956);
            c.V1 = p.ReadU16(c.A1 + 2);
            c.V0 = 65535u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                break;
            }
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
                c.A0 = c.A1;
                c.RA = 2149284848u;
                // The entry pointer goes in A0, and the range check copies it into A1 for
                // CreateEntityFromLayout_rbo5.
                CreateEntityWhenInHorizontalRange_rbo5(c, m);
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 2149284848u;
                    CreateEntityWhenInHorizontalRange_rbo5(c, m);
                }
            }
            c.V0 = 2149384192u;
            c.V0 = p.ReadU32(c.V0 + 9956);
            c.V0 = c.V0 + 10u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9956), c.V0);
        }
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Walks the 9956 list backward on offset 2, stopping at 65534 or below the argument. It passes
    /// entries to CreateEntityWhenInHorizontalRange_rbo5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_rbo5(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.SP -= 32;
        p.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        p.WriteU32((uint)(c.SP + 24), c.RA);
        // A negative 16-bit argument clamps to 0, as in CreateEntitiesToTheLeft_rbo5.
        if ((int)c.A0 >= 0)
        {
            p.WriteU32((uint)(c.SP + 20), c.S1);
        }
        else
        {
            p.WriteU32((uint)(c.SP + 20), c.S1);
            c.S0 = 0u;
        }
        c.V0 = 2149384192u;
        c.V0 = p.ReadU8(c.V0 + 9964);
        // Flag 0 first repositions the cursor with FindFirstEntityBelow_rbo5 and then sets flag
        // 9964 to 1.
        if (c.V0 != 0)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = p.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149284984u;
            FindFirstEntityBelow_rbo5(c, m);
            c.V0 = 1u;
            c.At = 2149384192u;
            p.WriteU8((uint)(c.At + 9964), (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = p.ReadU32(c.A1 + 9956);
            c.V1 = p.ReadU16(c.A1 + 2);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0)
            {
                break;
            }
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
                c.A0 = c.A1;
                c.RA = 2149285124u;
                CreateEntityWhenInHorizontalRange_rbo5(c, m);
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 2149285124u;
                    CreateEntityWhenInHorizontalRange_rbo5(c, m);
                }
            }
            c.V0 = 2149384192u;
            c.V0 = p.ReadU32(c.V0 + 9956);
            // Steps back one 10-byte entry.
            c.V0 = c.V0 - 10u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9956), c.V0);
        }
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Runs the room setup first, so WidescreenPatch.PostInitRoomEntities sees both cursors already
    /// placed and the first entities created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rbo5(CpuContext c, IMemory m)
    {
        InitRoomEntities_rbo5_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <summary>
    /// A0 is a room index. It selects the two layout lists, may pick among weighted alternatives,
    /// places both cursors and creates the first span of entities.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rbo5_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.SP -= 32;
        // The index is multiplied by 4 to pick a pointer from each of two tables at offsets 408
        // and 620. Index 3 reads offsets 420 and 632.
        c.A0 = c.A0 << 2;
        p.WriteU32((uint)(c.SP + 24), c.RA);
        p.WriteU32((uint)(c.SP + 20), c.S1);
        p.WriteU32((uint)(c.SP + 16), c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = p.ReadU32(c.At + 408);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = p.ReadU32(c.At + 620);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        c.At = 2149384192u;
        p.WriteU32((uint)(c.At + 9952), c.A1);
        c.At = 2149384192u;
        p.WriteU32((uint)(c.At + 9956), c.V0);
        c.V1 = p.ReadU16(c.A1);
        c.V0 = 65534u;
        // A first halfword of 65534 means the pointers are used as they are. Otherwise they head a
        // weighted choice table.
        if (c.V1 == c.V0)
        {
            c.V0 = c.A1 + 2u;
        }
        else
        {
            c.V0 = c.A1 + 2u;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9952), c.V0);
            c.RA = 2149285280u;
            Random_rbo5(c, m);
            // The random value is masked to 0 to 255 to serve as the roll.
            c.A0 = c.V0 & 255u;
            c.A1 = 0u;
            // Each 6-byte choice holds a weight, then a list pointer split into low and high
            // halfwords. Weights are subtracted until the 16-bit remainder turns negative, and A1
            // counts the skipped choices. A roll of 200 with weights 128 and 100 leaves 72, then
            // -28, so choice 1 is picked.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = p.ReadU32(c.V1 + 9952);
                c.V0 = c.V1 + 2u;
                c.At = 2149384192u;
                p.WriteU32((uint)(c.At + 9952), c.V0);
                c.V0 = p.ReadU16(c.V1);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V1 + 6u;
                    break;
                }
                c.V0 = c.V1 + 6u;
                c.At = 2149384192u;
                p.WriteU32((uint)(c.At + 9952), c.V0);
                c.A1 = c.A1 + 1u;
            }
            c.V0 = p.ReadU16(c.V1 + 4);
            c.V1 = p.ReadU16(c.V1 + 2);
            // The 32-bit list pointer is rebuilt as the high halfword shifted left 16 plus the low
            // halfword.
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9952), c.V0);
            c.V0 = c.A1 << 16;
            // Shifting left 16 and then right 14 multiplies the sign-extended count by 4. The
            // second table holds 4-byte pointers starting 4 bytes in, so choice 1 reads at offset
            // 8.
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 2149384192u;
            c.V1 = p.ReadU32(c.V1 + 9956);
            c.V0 = c.V0 + 4u;
            c.V0 = c.V0 + c.V1;
            c.V1 = p.ReadU16(c.V0 + 2);
            c.At = 2149384192u;
            p.WriteU32((uint)(c.At + 9956), c.V0);
            c.V0 = p.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 2149384192u;
            // The element address stored just above is replaced by the pointer assembled from its
            // two halfwords.
            p.WriteU32((uint)(c.At + 9956), c.V1);
        }
        // This reads the same reference halfword that CreateEntityWhenInHorizontalRange_rbo5 reads
        // at 12430. The window is the reference minus 64, clamped to 0, up to the reference plus
        // 320.
        c.A0 = p.ReadU16(c.S1 + 10);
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
        c.At = 2149384192u;
        // With both flags 0, CreateEntitiesToTheRight_rbo5 and CreateEntitiesAbove_rbo5 skip their
        // reposition step, and the leftward and downward walkers perform theirs.
        p.WriteU8((uint)(c.At + 9960), (byte)0);
        c.At = 2149384192u;
        p.WriteU8((uint)(c.At + 9964), (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149285496u;
        // Calls the same dispatcher target that CreateEntitiesToTheRight_rbo5 uses, with the lower
        // bound, before creating entries up to the upper bound.
        Dispatcher.Call(c, m, 2149283796u);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149285508u;
        CreateEntitiesToTheRight_rbo5(c, m);
        // The vertical cursor is only positioned, at the halfword at offset 14 plus 288. No
        // entries from that list are created here.
        c.A0 = p.ReadU16(c.S1 + 14);
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149285532u;
        FindFirstEntityAbove_rbo5(c, m);
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// The implementation runs only when the widescreen pre-hook returns true. A false return skips
    /// it entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rbo5(CpuContext c, IMemory m)
    {
        if (!global::ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
            return;
        UpdateRoomPosition_rbo5_Impl(c, m);
    }

    /// <summary>
    /// The signed words at 30984 and 30988 each select one axis, and zero skips that axis.
    /// Horizontally, a positive word walks right up to the reference plus 320, and a negative word
    /// walks left from the reference minus 64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rbo5_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;

        c.V0 = 2148073472u;
        c.V0 = p.ReadU32(c.V0 + 30984);
        c.SP -= 24;
        p.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12420u;
        if (c.V0 == 0)
        {
            p.WriteU32((uint)(c.SP + 20), c.RA);
        }
        else
        {
            p.WriteU32((uint)(c.SP + 20), c.RA);
            c.A0 = 2147942400u;
            c.A0 = p.ReadU16(c.A0 + 12430);
            // With a reference of 100, a positive word passes 420 and a negative word passes 36.
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 320u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149285620u;
                CreateEntitiesToTheRight_rbo5(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149285644u;
                CreateEntitiesToTheLeft_rbo5(c, m);
            }
        }
        c.V0 = 2148073472u;
        c.V0 = p.ReadU32(c.V0 + 30988);
        if (c.V0 != 0)
        {
            // The vertical reference is the halfword at offset 14 of the block whose offset 10
            // holds the horizontal one. A positive word calls the dispatcher target with the
            // reference plus 288, and a negative word calls CreateEntitiesBelow_rbo5 with the
            // reference minus 64.
            c.A0 = p.ReadU16(c.S0 + 14);
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 288u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149285692u;
                Dispatcher.Call(c, m, 2149284652u);
            }
            else
            {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149285716u;
                CreateEntitiesBelow_rbo5(c, m);
            }
        }
        // Restores RA, S0 and the frame for the caller.
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
