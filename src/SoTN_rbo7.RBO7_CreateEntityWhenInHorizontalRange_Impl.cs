/*
 * Keeps two cursors into position-sorted lists of 10-byte layout entries and offers entries for
 * creation as a window around a stored position moves. One list is ordered by the halfword at
 * offset 0 of each entry, the other by the halfword at offset 2. RBO7_InitRoomEntities_Impl picks
 * both lists for a room index, sometimes by weighted random choice, then seeks the cursors and
 * offers every entry in the starting horizontal window. RBO7_UpdateRoomPosition_Impl reads two
 * signed step words and, by their signs, calls the CreateEntities* walkers; these move a cursor up
 * to the new edge and pass each entry to a range check that may call RBO7_CreateEntityFromLayout.
 * The Find* routines only move a cursor, and two direction bytes tell a walker whether the cursor
 * was last moved the other way and must be re-sought first. Each list holds 65534 as a key before
 * its entries and 65535 after them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo7
{
    /// <summary>
    /// Takes A0 as a pointer to a layout entry and creates its entity only if the signed halfword
    /// at offset 0 lies inside the inclusive window from V-64 (floored at 0) to V+320, where V is
    /// the halfword at 2147942400+12430, and its type bits allow it. Example: V=30 gives 30-64=-34,
    /// whose sign bit forces the low edge to 0, so the window is 0..350.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Opens a 24-byte frame and saves only RA at SP+16, because the nested call to
        // RBO7_CreateEntityFromLayout overwrites it.
        c.SP -= 24u;
        c.V1 = 2147942400u;
        c.V1 = a.ReadU16(c.V1 + 12430u);
        // The entry pointer moves to A1 so that A0 can hold the low edge, and A1 still points at
        // the entry when RBO7_CreateEntityFromLayout runs.
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V0 = c.V1 - 64u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // Tests bit 15 of V-64, its sign as a 16-bit value; V+320 is computed on both paths
        // because the branch only decides the clamp.
        if ((int)c.V0 >= 0) {
            c.A2 = c.V1 + 320u;
        }
        else {
            c.A2 = c.V1 + 320u;
            c.A0 = 0u;
        }

        // The entry position is sign-extended and both edges are sign-extended before comparing,
        // so all three compare as signed 16-bit values.
        c.V1 = (uint)(short)a.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1u : 0u);
        // Entries left of the low edge are skipped; an entry equal to either edge counts as
        // inside.
        if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
        }
        else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0u);
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.A1 + 4u);
                // Keeps the top three bits of the halfword at offset 4; of the eight possible
                // values only 0 and 40960 lead to a creation, while 32768 and every other value
                // fall through doing nothing.
                c.V1 = c.V0 & 57344u;
                c.V0 = 32768u;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0u);
                }
                else {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1u : 0u);
                    if (c.V0 == 0) {
                        if (c.V1 == 0) {
                            // Type 0: the byte at offset 6 selects a 188-byte slot at
                            // 2147942400+25304, built as ((v*3)<<4 - v)<<2 = 188v, and the entity
                            // is created only when the halfword at slot+38 is zero. Example: byte
                            // 3 gives slot offset 564.
                            c.V1 = a.ReadU8(c.A1 + 6u);
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 4;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2147942400u;
                            c.V1 = c.V1 + 25304u;
                            c.A0 = c.V0 + c.V1;
                            c.V0 = a.ReadU16(c.A0 + 38u);
                            if (c.V0 == 0) {
                                c.RA = 2149154216u;
                                RBO7_CreateEntityFromLayout(c, m);
                            }
                        }
                    }
                    else {
                        c.V0 = 40960u;
                        if (c.V1 == c.V0) {
                            // Type 40960 computes the same slot address into A0 but creates
                            // without checking slot+38.
                            c.V0 = a.ReadU8(c.A1 + 6u);
                            c.A0 = c.V0 << 1;
                            c.A0 = c.A0 + c.V0;
                            c.A0 = c.A0 << 4;
                            c.A0 = c.A0 - c.V0;
                            c.A0 = c.A0 << 2;
                            c.V0 = 2147942400u;
                            c.V0 = c.V0 + 25304u;
                            c.A0 = c.A0 + c.V0;
                            c.RA = 2149154216u;
                            RBO7_CreateEntityFromLayout(c, m);
                        }
                    }
                }
            }
        }

        // Restores RA and pops the frame on every path, including those that created nothing.
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Advances the horizontal cursor (the word at 2149187584+8244) in 10-byte steps until it rests
    /// on the first entry whose key is not below the sign-extended A0. Entries keyed 65534 are
    /// stepped over, and 65535 stops the walk since no signed 16-bit A0 exceeds it. Nothing is
    /// created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_FindFirstEntityToTheRight(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
            // Polling comes before the cursor is reread, so any memory change made during the poll
            // is seen by the read that follows.
            Interrupts.Poll(c, m);
            c.V1 = 2149187584u;
            c.V1 = a.ReadU32(c.V1 + 8244u);
            c.V0 = (uint)((ushort)a.ReadU16(c.V1));
            if (c.V0 == c.A1) {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1u : 0u);
            }
            else {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1u : 0u);
                if (c.V0 == 0) {
                    break;
                }
            }

            // The cursor lives only in memory, so each step is written back before the next pass
            // rereads it.
            c.V0 = c.V1 + 10u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8244u, c.V0);
        }
    }

    /// <summary>
    /// Steps the horizontal cursor back 10 bytes while the entry key is greater than the
    /// sign-extended A0, stepping over 65535 entries. It stops on the first key of A0 or less, or
    /// on the 65534 head. Example: keys 65534, 40, 200, 500 with the cursor on 500 and A0=100 stop
    /// on 40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584u;
            c.A1 = a.ReadU32(c.A1 + 8244u);
            c.V1 = (uint)((ushort)a.ReadU16(c.A1));
            if (c.V1 == c.A3) {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1u : 0u);
            }
            else {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1u : 0u);
                // The 65534 test is needed because 65534 exceeds any signed 16-bit A0 and would
                // otherwise keep the walk going past the head.
                if (c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }

            c.V0 = c.A1 - 10u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8244u, c.V0);
        }
    }

    /// <summary>
    /// Walks the horizontal cursor forward, offering each entry whose key is at most the
    /// sign-extended limit in A0 to RBO7_CreateEntityWhenInVerticalRange. It stops at the first key
    /// past the limit or at 65535 and leaves the cursor there. S0 and S1 are saved because they
    /// hold the limit and the bitmap base across calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CreateEntitiesToTheRight(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149187584u;
        // A nonzero byte at 2149187584+8252 means CreateEntitiesToTheLeft moved the cursor last.
        // In that case the cursor is first re-sought forward from the limit minus the halfword at
        // 2148073472+30984, and then the byte is cleared.
        c.V0 = a.ReadU8(c.V0 + 8252u);
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0) {
            a.WriteU32(c.SP + 20u, c.S1);
        }
        else {
            a.WriteU32(c.SP + 20u, c.S1);
            c.A0 = 2148073472u;
            c.A0 = (uint)((ushort)a.ReadU16(c.A0 + 30984u));
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149154456u;
            RBO7_FindFirstEntityToTheRight(c, m);
            c.At = 2149187584u;
            a.WriteU8(c.At + 8252u, 0);
        }

        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        // S1 is the base of a bitmap of 32-bit words whose set bits make matching entries be
        // skipped.
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584u;
            c.A1 = a.ReadU32(c.A1 + 8244u);
            c.V1 = (uint)((ushort)a.ReadU16(c.A1));
            c.V0 = 65535u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1u : 0u);
                break;
            }

            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1u : 0u);
            if (c.V0 != 0) {
                break;
            }

            // Takes the high byte of the halfword at offset 6 as n. When n=0 the entry always goes
            // to the range check; otherwise bit (n-1)&31 of word (n-1)>>5 must be clear. Example:
            // n=35 gives 34, so word 1 (S1+4) is tested with mask 4.
            c.V0 = (uint)((ushort)a.ReadU16(c.A1 + 6u));
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
                c.A0 = c.A1;
                c.RA = 2149154592u;
                RBO7_CreateEntityWhenInVerticalRange(c, m);
            }
            else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = a.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.A0 = c.A1;
                    c.RA = 2149154592u;
                    RBO7_CreateEntityWhenInVerticalRange(c, m);
                }
            }

            // The cursor is reread from memory after the call and then advanced 10 bytes, so the
            // walk resumes from wherever the stored cursor stands.
            c.V0 = 2149187584u;
            c.V0 = a.ReadU32(c.V0 + 8244u);
            c.V0 = c.V0 + 10u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8244u, c.V0);
        }

        // Restores the saved registers in reverse of the prologue and pops the 32-byte frame.
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Walks the horizontal cursor backward: the limit is floored at 0 when it is negative as a
    /// 16-bit value, and each entry keyed at or above the limit is offered until a key below the
    /// limit or the 65534 head is reached.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        a.WriteU32(c.SP + 24u, c.RA);
        if ((int)c.A0 >= 0) {
            a.WriteU32(c.SP + 20u, c.S1);
        }
        else {
            a.WriteU32(c.SP + 20u, c.S1);
            c.S0 = 0u;
        }

        c.V0 = 2149187584u;
        c.V0 = a.ReadU8(c.V0 + 8252u);
        // A zero byte at 2149187584+8252 means the cursor was last moved rightward. It is then
        // rewound with RBO7_FindFirstEntityToTheLeft from the limit minus the halfword at
        // 2148073472+30984, and the byte is set to 1 for CreateEntitiesToTheRight to see.
        if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
        }
        else {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = (uint)((ushort)a.ReadU16(c.A0 + 30984u));
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149154728u;
            RBO7_FindFirstEntityToTheLeft(c, m);
            c.V0 = 1u;
            c.At = 2149187584u;
            a.WriteU8(c.At + 8252u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }

        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584u;
            c.A1 = a.ReadU32(c.A1 + 8244u);
            c.V1 = (uint)((ushort)a.ReadU16(c.A1));
            c.V0 = 65534u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1u : 0u);
                break;
            }

            // A key below the limit ends the walk with the cursor left on that entry, ready for
            // the next call.
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1u : 0u);
            if (c.V0 != 0) {
                break;
            }

            // Same bitmap filter as in CreateEntitiesToTheRight, with n taken from the high byte
            // at offset 6.
            c.V0 = (uint)((ushort)a.ReadU16(c.A1 + 6u));
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
                c.A0 = c.A1;
                c.RA = 2149154868u;
                RBO7_CreateEntityWhenInVerticalRange(c, m);
            }
            else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = a.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.A0 = c.A1;
                    c.RA = 2149154868u;
                    RBO7_CreateEntityWhenInVerticalRange(c, m);
                }
            }

            c.V0 = 2149187584u;
            c.V0 = a.ReadU32(c.V0 + 8244u);
            c.V0 = c.V0 - 10u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8244u, c.V0);
        }

        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Same forward seek as RBO7_FindFirstEntityToTheRight, but on the vertical cursor at
    /// 2149187584+8248 and keyed on the halfword at offset 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_FindFirstEntityAbove(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149187584u;
            c.V1 = a.ReadU32(c.V1 + 8248u);
            c.V0 = (uint)((ushort)a.ReadU16(c.V1 + 2u));
            if (c.V0 == c.A1) {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1u : 0u);
            }
            else {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1u : 0u);
                if (c.V0 == 0) {
                    break;
                }
            }

            c.V0 = c.V1 + 10u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8248u, c.V0);
        }
    }

    /// <summary>
    /// Backward seek on the vertical cursor, matching RBO7_FindFirstEntityToTheLeft with the
    /// halfword at offset 2 as key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_FindFirstEntityBelow(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584u;
            c.A1 = a.ReadU32(c.A1 + 8248u);
            c.V1 = (uint)((ushort)a.ReadU16(c.A1 + 2u));
            if (c.V1 == c.A3) {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1u : 0u);
            }
            else {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1u : 0u);
                if (c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }

            c.V0 = c.A1 - 10u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8248u, c.V0);
        }
    }

    /// <summary>
    /// Vertical forward walk using direction byte 8256, step value 2148073472+30988 and key offset
    /// 2. Each passing entry goes to RBO7_CreateEntityWhenInHorizontalRange, which also tests the
    /// horizontal window. Unlike CreateEntitiesBelow, the limit here is not floored at 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CreateEntitiesAbove(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149187584u;
        c.V0 = a.ReadU8(c.V0 + 8256u);
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0) {
            a.WriteU32(c.SP + 20u, c.S1);
        }
        else {
            a.WriteU32(c.SP + 20u, c.S1);
            c.A0 = 2148073472u;
            c.A0 = (uint)((ushort)a.ReadU16(c.A0 + 30988u));
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149155148u;
            RBO7_FindFirstEntityAbove(c, m);
            c.At = 2149187584u;
            a.WriteU8(c.At + 8256u, 0);
        }

        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584u;
            c.A1 = a.ReadU32(c.A1 + 8248u);
            c.V1 = (uint)((ushort)a.ReadU16(c.A1 + 2u));
            c.V0 = 65535u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1u : 0u);
                break;
            }

            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1u : 0u);
            if (c.V0 != 0) {
                break;
            }

            c.V0 = (uint)((ushort)a.ReadU16(c.A1 + 6u));
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
                c.A0 = c.A1;
                c.RA = 2149155284u;
                RBO7_CreateEntityWhenInHorizontalRange(c, m);
            }
            else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = a.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.A0 = c.A1;
                    c.RA = 2149155284u;
                    RBO7_CreateEntityWhenInHorizontalRange(c, m);
                }
            }

            c.V0 = 2149187584u;
            c.V0 = a.ReadU32(c.V0 + 8248u);
            c.V0 = c.V0 + 10u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8248u, c.V0);
        }

        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Vertical backward walk that floors the limit at 0, rewinds the vertical cursor when byte
    /// 8256 is zero and sets that byte afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CreateEntitiesBelow(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        a.WriteU32(c.SP + 24u, c.RA);
        if ((int)c.A0 >= 0) {
            a.WriteU32(c.SP + 20u, c.S1);
        }
        else {
            a.WriteU32(c.SP + 20u, c.S1);
            c.S0 = 0u;
        }

        c.V0 = 2149187584u;
        c.V0 = a.ReadU8(c.V0 + 8256u);
        if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
        }
        else {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = (uint)((ushort)a.ReadU16(c.A0 + 30988u));
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149155420u;
            RBO7_FindFirstEntityBelow(c, m);
            c.V0 = 1u;
            c.At = 2149187584u;
            a.WriteU8(c.At + 8256u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }

        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584u;
            c.A1 = a.ReadU32(c.A1 + 8248u);
            c.V1 = (uint)((ushort)a.ReadU16(c.A1 + 2u));
            c.V0 = 65534u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1u : 0u);
                break;
            }

            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1u : 0u);
            if (c.V0 != 0) {
                break;
            }

            c.V0 = (uint)((ushort)a.ReadU16(c.A1 + 6u));
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
                c.A0 = c.A1;
                c.RA = 2149155560u;
                RBO7_CreateEntityWhenInHorizontalRange(c, m);
            }
            else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = a.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.A0 = c.A1;
                    c.RA = 2149155560u;
                    RBO7_CreateEntityWhenInHorizontalRange(c, m);
                }
            }

            c.V0 = 2149187584u;
            c.V0 = a.ReadU32(c.V0 + 8248u);
            c.V0 = c.V0 - 10u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8248u, c.V0);
        }

        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs the layout setup first and then WidescreenPatch.PostInitRoomEntities on the same
    /// context, so the hook sees both cursors already positioned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_InitRoomEntities(CpuContext c, IMemory m)
    {
        RBO7_InitRoomEntities_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <summary>
    /// Takes a room index in A0 and loads two list pointers from word tables at 2149056512+404 and
    /// +616, indexed by 4*A0, into the horizontal and vertical cursors.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_InitRoomEntities_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.A0 = c.A0 << 2;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = a.ReadU32(c.At + 404u);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = a.ReadU32(c.At + 616u);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        c.At = 2149187584u;
        a.WriteU32(c.At + 8244u, c.A1);
        c.At = 2149187584u;
        a.WriteU32(c.At + 8248u, c.V0);
        // If the horizontal pointer starts with 65534 it is already a list and both cursors are
        // kept; otherwise it starts a set of variants chosen at random.
        c.V1 = (uint)((ushort)a.ReadU16(c.A1));
        c.V0 = 65534u;
        if (c.V1 == c.V0) {
            c.V0 = c.A1 + 2u;
        }
        else {
            // Weighted choice: after the first halfword come 6-byte records, each a weight
            // followed by the two halves of a list pointer. Each weight is subtracted in turn from
            // a random byte until the 16-bit result goes negative, with A1 counting the records
            // passed. Example: random 150 with weights 100, 100 gives 50, then -50, so record 1 is
            // chosen.
            c.V0 = c.A1 + 2u;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8244u, c.V0);
            c.RA = 2149155716u;
            Random_rbo7(c, m);
            c.A0 = c.V0 & 255u;
            c.A1 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 2149187584u;
                c.V1 = a.ReadU32(c.V1 + 8244u);
                c.V0 = c.V1 + 2u;
                c.At = 2149187584u;
                a.WriteU32(c.At + 8244u, c.V0);
                c.V0 = (uint)((ushort)a.ReadU16(c.V1));
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V1 + 6u;
                    break;
                }

                c.V0 = c.V1 + 6u;
                c.At = 2149187584u;
                a.WriteU32(c.At + 8244u, c.V0);
                c.A1 = c.A1 + 1u;
            }

            // Rebuilds the horizontal cursor from the chosen record, taking the high half from
            // offset 4 and the low half from offset 2.
            c.V0 = (uint)((ushort)a.ReadU16(c.V1 + 4u));
            c.V1 = (uint)((ushort)a.ReadU16(c.V1 + 2u));
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8244u, c.V0);
            // Picks the vertical list with the same index: A1*4 past a 4-byte header, read as two
            // halfwords into the vertical cursor. Example: A1=1 reads the pointer at table+8.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 2149187584u;
            c.V1 = a.ReadU32(c.V1 + 8248u);
            c.V0 = c.V0 + 4u;
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)((ushort)a.ReadU16(c.V0 + 2u));
            c.At = 2149187584u;
            a.WriteU32(c.At + 8248u, c.V0);
            c.V0 = (uint)((ushort)a.ReadU16(c.V0));
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 2149187584u;
            a.WriteU32(c.At + 8248u, c.V1);
        }

        // The halfword at 2147942400+12430 sets the starting window, from V-64 floored at 0 to
        // V+320, the same window RBO7_CreateEntityWhenInHorizontalRange tests.
        c.A0 = (uint)((ushort)a.ReadU16(c.S1 + 10u));
        c.V0 = c.A0 - 64u;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.S0 = c.A0 + 320u;
        }
        else {
            c.S0 = c.A0 + 320u;
            c.A1 = 0u;
        }

        // Both direction bytes are cleared before any seek, so the following
        // CreateEntitiesToTheRight uses the cursor where RBO7_FindFirstEntityToTheRight left it
        // instead of re-seeking.
        c.A0 = c.A1 << 16;
        c.At = 2149187584u;
        a.WriteU8(c.At + 8252u, (byte)0);
        c.At = 2149187584u;
        a.WriteU8(c.At + 8256u, (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149155932u;
        // Seeking to the low edge and then walking to the high edge offers each horizontal entry
        // in the window once.
        RBO7_FindFirstEntityToTheRight(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149155944u;
        RBO7_CreateEntitiesToTheRight(c, m);
        // The vertical cursor is only positioned, at the halfword at S1+14 plus 288; no vertical
        // walk runs here.
        c.A0 = (uint)((ushort)a.ReadU16(c.S1 + 14u));
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149155968u;
        RBO7_FindFirstEntityAbove(c, m);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// RBO7_UpdateRoomPosition_Impl runs only when PreHook.Run returns true for
    /// WidescreenPatch.UpdateRoomPositionWide; a false result skips it entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_UpdateRoomPosition(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) {
            return;
        }
        RBO7_UpdateRoomPosition_Impl(c, m);
    }

    /// <summary>
    /// Reads signed step words at 2148073472+30984 for the horizontal direction and +30988 for the
    /// vertical one, and for each nonzero step extends creation toward the side its sign gives,
    /// horizontal first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2148073472u;
        c.V0 = a.ReadU32(c.V0 + 30984u);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12420u;
        if (c.V0 == 0) {
            a.WriteU32(c.SP + 20u, c.RA);
        }
        else {
            a.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 2147942400u;
            c.A0 = (uint)((ushort)a.ReadU16(c.A0 + 12430u));
            // A positive step walks right up to V+320. Otherwise the routine at 2149154648 is
            // reached through Dispatcher.Call with V-64 sign-extended, and no floor is applied at
            // this point.
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 320u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149156056u;
                RBO7_CreateEntitiesToTheRight(c, m);
            }
            else {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149156080u;
                Dispatcher.Call(c, m, 2149154648u);
            }
        }

        c.V0 = 2148073472u;
        c.V0 = a.ReadU32(c.V0 + 30988u);
        if (c.V0 != 0) {
            // Uses the halfword at S0+14: a positive step walks to it plus 288 with
            // RBO7_CreateEntitiesAbove, and any other step walks to it minus 64 with
            // RBO7_CreateEntitiesBelow.
            c.A0 = (uint)((ushort)a.ReadU16(c.S0 + 14u));
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 288u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149156128u;
                RBO7_CreateEntitiesAbove(c, m);
            }
            else {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149156152u;
                RBO7_CreateEntitiesBelow(c, m);
            }
        }

        // Restores RA and S0 and pops the 24-byte frame on every path.
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
