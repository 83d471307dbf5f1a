/*
 * Spawns entities from two layout lists of 10-byte records as a reference position moves. A
 * horizontal cursor word at 2149187584+26660 walks one list by each record's first halfword, and a
 * vertical cursor word at +26664 walks the other by the halfword at record+2. InitRoomEntities
 * chooses the lists, seeks both cursors and spawns the first horizontal window. UpdateRoomPosition
 * then uses the sign of two step words to pick one of the four CreateEntities* walkers, which pass
 * each record to a range check that may call CreateEntityFromLayout. The Find* methods only move a
 * cursor, and each axis has a direction byte (+26668, +26672) that tells a walker to re-seek first
 * when the opposite walk last placed the cursor.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rbo0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_rbo0_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Reserves a 24-byte frame that holds only RA, at +16; every exit path goes through L2,
        // which restores it.
        c.SP = (uint)(c.SP - 24U);
        c.V1 = (uint)(2147942400U);
        // V1 is the 16-bit reference position at 2147942400+12430, the same value that
        // InitRoomEntities and UpdateRoomPosition offset by -64 and +320.
        c.V1 = a.ReadU16((uint)(c.V1 + 12430U));
        // A1 keeps the record pointer passed in A0, and it is still in A1 when
        // CreateEntityFromLayout is called.
        c.A1 = (uint)(c.A0);
        a.WriteU32((uint)(c.SP + 16U), c.RA);
        // The low bound is reference - 64, clamped to 0 when the difference is negative as a
        // 16-bit value. Reference 40 gives -24, so the window is [0, 360]; reference 500 gives
        // [436, 820].
        c.V0 = (uint)(c.V1 - 64U);
        c.A0 = (uint)(c.V0);
        c.V0 = (uint)(c.V0 << 16);
        if ((int)(c.V0) >= 0)
        {
            c.A2 = (uint)(c.V1 + 320U);
        }
        else
        {
            c.A2 = (uint)(c.V1 + 320U);
            c.A0 = (uint)(0U);
        }
        // The record's first halfword, sign-extended, is the position tested against the window.
        c.V1 = (uint)((uint)((short)a.ReadU16(c.A1)));
        c.V0 = (uint)(c.A0 << 16);
        c.V0 = (uint)((uint)((int)c.V0 >> 16));
        // A value below the low bound creates nothing.
        c.V0 = (uint)(((int)(c.V1) < (int)(c.V0) ? 1u : 0u));
        if (c.V0 != 0U)
        {
            c.V0 = (uint)(c.A2 << 16);
        }
        else
        {
            c.V0 = (uint)(c.A2 << 16);
            c.V0 = (uint)((uint)((int)c.V0 >> 16));
            // The window is inclusive at both ends, so only a value strictly greater than
            // reference + 320 is rejected here.
            c.V0 = (uint)(((int)(c.V0) < (int)(c.V1) ? 1u : 0u));
            if (c.V0 == 0U)
            {
                c.V0 = (uint)(a.ReadU16((uint)(c.A1 + 4U)));
                // The top three bits of the halfword at record+4 gate creation. 0x8000 never
                // creates, 0xA000 always creates, 0 creates only when the target slot is free, and
                // every other pattern falls to L2 without creating.
                c.V1 = (uint)(c.V0 & 57344U);
                c.V0 = (uint)(32768U);
                if (c.V1 == c.V0)
                {
                    // For 0x8000 this result is discarded and control falls through to L2 without
                    // a call.
                    c.V0 = (uint)(((int)(c.V0) < (int)(c.V1) ? 1u : 0u));
                }
                else
                {
                    c.V0 = (uint)(((int)(c.V0) < (int)(c.V1) ? 1u : 0u));
                    if (c.V0 == 0U)
                    {
                        if (c.V1 != 0U)
                        {
                            goto L2;
                        }
                    }
                    else
                    {
                        c.V0 = (uint)(40960U);
                        if (c.V1 != c.V0)
                        {
                            goto L2;
                        }

                        goto L0;
                    }
                    // The slot address is 2147942400+25304 + 188 * (byte at record+6), built as
                    // ((3v << 4) - v) << 2 = 188v. For example, byte 5 gives offset 940.
                    c.V1 = (uint)(a.ReadU8((uint)(c.A1 + 6U)));
                    c.V0 = (uint)(c.V1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)(c.V0 << 4);
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = (uint)(c.V0 << 2);
                    c.V1 = (uint)(2147942400U);
                    c.V1 = (uint)(c.V1 + 25304U);
                    c.A0 = (uint)(c.V0 + c.V1);
                    // A nonzero halfword at slot+38 counts as occupied, so nothing is created.
                    c.V0 = (uint)(a.ReadU16((uint)(c.A0 + 38U)));
                    if (c.V0 != 0U)
                    {
                        goto L2;
                    }

                    goto L1;
                    // The 0xA000 path computes the same slot address but skips the occupancy
                    // check.
                    L0:
                    c.V0 = (uint)(a.ReadU8((uint)(c.A1 + 6U)));
                    c.A0 = (uint)(c.V0 << 1);
                    c.A0 = (uint)(c.A0 + c.V0);
                    c.A0 = (uint)(c.A0 << 4);
                    c.A0 = (uint)(c.A0 - c.V0);
                    c.A0 = (uint)(c.A0 << 2);
                    c.V0 = (uint)(2147942400U);
                    c.V0 = (uint)(c.V0 + 25304U);
                    c.A0 = (uint)(c.A0 + c.V0);
                    // CreateEntityFromLayout receives the slot in A0 and the record in A1.
                    L1:
                    c.RA = 2149171000U;
                    CreateEntityFromLayout_rbo0(c, m);
                }
            }
        }

        L2:
        c.RA = a.ReadU32((uint)(c.SP + 16U));
        c.SP = (uint)(c.SP + 24U);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // 0xFFFE records are stepped over here. The 0xFFFF terminator always stops this scan,
        // because a zero-extended 65535 is never less than a sign-extended 16-bit target.
        c.A1 = (uint)(65534U);
        // The target is truncated to a signed 16-bit value before the scan.
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((uint)((int)c.A0 >> 16));
        while (true)
        {
            // Interrupts.Poll runs once for each record examined, so even a long scan still
            // reaches it.
            Interrupts.Poll(c, m);
            c.V1 = (uint)(2149187584U);
            // The result is left in the cursor word rather than returned, and that word is also
            // the loop's only iterator.
            c.V1 = (uint)(a.ReadU32((uint)(c.V1 + 26660U)));
            c.V0 = (uint)(a.ReadU16(c.V1));
            if (c.V0 == c.A1)
            {
                c.V0 = (uint)(((int)(c.V0) < (int)(c.A0) ? 1u : 0u));
            }
            else
            {
                // The scan stops on the first record whose value is >= target. With values 10, 50,
                // 90 and target 40, the cursor ends on 50.
                c.V0 = (uint)(((int)(c.V0) < (int)(c.A0) ? 1u : 0u));
                if (c.V0 == 0U)
                {
                    break;
                }
            }

            // Advances one 10-byte record.
            c.V0 = (uint)(c.V1 + 10U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26660U), c.V0);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Walking back, 0xFFFF records are stepped over and 0xFFFE stops the scan, which reverses
        // the marker roles of the rightward scan.
        c.A3 = (uint)(65535U);
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((uint)((int)c.A0 >> 16));
        c.A2 = (uint)(65534U);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)(2149187584U);
            c.A1 = (uint)(a.ReadU32((uint)(c.A1 + 26660U)));
            c.V1 = (uint)(a.ReadU16(c.A1));
            if (c.V1 == c.A3)
            {
                c.V0 = (uint)(((int)(c.A0) < (int)(c.V1) ? 1u : 0u));
            }
            else
            {
                c.V0 = (uint)(((int)(c.A0) < (int)(c.V1) ? 1u : 0u));
                // The scan stops on the first record whose value is <= target, or on 0xFFFE. With
                // values 10, 50, 90, the cursor starting on 90 and target 40, it stops on 10.
                if (c.V0 == 0U || c.V1 == c.A2)
                {
                    break;
                }
            }

            c.V0 = (uint)(c.A1 - 10U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26660U), c.V0);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = (uint)(2149187584U);
        // The horizontal direction byte is 1 after CreateEntitiesToTheLeft positioned the cursor
        // and 0 after a rightward walk or InitRoomEntities.
        c.V0 = (uint)(a.ReadU8((uint)(c.V0 + 26668U)));
        c.SP = (uint)(c.SP - 32U);
        a.WriteU32((uint)(c.SP + 16U), c.S0);
        // S0 holds the right edge across the callee calls, which is why S0 and S1 are saved in
        // this frame and restored at the end.
        c.S0 = (uint)(c.A0);
        a.WriteU32((uint)(c.SP + 24U), c.RA);
        if (c.V0 == 0U)
        {
            a.WriteU32((uint)(c.SP + 20U), c.S1);
        }
        else
        {
            a.WriteU32((uint)(c.SP + 20U), c.S1);
            c.A0 = (uint)(2148073472U);
            c.A0 = (uint)(a.ReadU16((uint)(c.A0 + 30984U)));
            // After a leftward walk, the cursor is re-sought to edge minus the halfword at
            // 2148073472+30984, the address UpdateRoomPosition reads as its horizontal step. For
            // example, edge 700 and value 4 seek to 696.
            c.A0 = (uint)(c.S0 - c.A0);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((uint)((int)c.A0 >> 16));
            c.RA = 2149171240U;
            FindFirstEntityToTheRight_rbo0(c, m);
            c.At = 2149187584U;
            // Clearing the byte makes later rightward calls skip the re-seek until
            // CreateEntitiesToTheLeft sets it again.
            a.WriteU8((uint)(c.At + 26668U), (byte)0U);
        }

        c.V0 = (uint)(c.S0 << 16);
        c.S0 = (uint)((uint)((int)c.V0 >> 16));
        c.S1 = (uint)(2148073472U);
        // S1 is the base of a bit array indexed by the high byte of each record's +6 halfword,
        // minus one.
        c.S1 = (uint)(c.S1 + 29736U);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)(2149187584U);
            c.A1 = (uint)(a.ReadU32((uint)(c.A1 + 26660U)));
            c.V1 = (uint)(a.ReadU16(c.A1));
            c.V0 = (uint)(65535U);
            // At the terminator the walk ends and the cursor stays on it.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)(c.S0) < (int)(c.V1) ? 1u : 0u));
                break;
            }

            // A record beyond the edge ends the walk and the cursor stays on it, so the next call
            // resumes from that record.
            c.V0 = (uint)(((int)(c.S0) < (int)(c.V1) ? 1u : 0u));
            if (c.V0 != 0U)
            {
                break;
            }

            c.V0 = (uint)(a.ReadU16((uint)(c.A1 + 6U)));
            c.V0 = (uint)(c.V0 >> 8);
            // (high byte + 255) & 255 equals high byte - 1 modulo 256. A high byte of 0 gives 255,
            // which skips the bit test and always reaches the create call.
            c.A0 = (uint)(c.V0 + 255U);
            c.V1 = (uint)(c.A0 & 255U);
            c.V0 = (uint)(255U);
            if (c.V1 == c.V0)
            {
                c.V1 = (uint)(c.V1 >> 5);
            }
            else
            {
                c.V1 = (uint)(c.V1 >> 5);
                c.V1 = (uint)(c.V1 << 2);
                c.V1 = (uint)(c.V1 + c.S1);
                // Tests bit (n & 31) of word n >> 5, where n is the high byte minus one. High byte
                // 35 gives n = 34, word 1 at S1+4 and mask 4; a set bit skips the record.
                c.A0 = (uint)(c.A0 & 31U);
                c.V0 = (uint)(1U);
                c.V1 = (uint)(a.ReadU32(c.V1));
                c.V0 = (uint)(c.V0 << ((int)((uint)(c.A0 & 31U))));
                c.V0 = (uint)(c.V0 & c.V1);
                if (c.V0 != 0U)
                {
                    goto L0;
                }
            }

            c.A0 = (uint)(c.A1);
            c.RA = 2149171376U;
            // The record is passed to CreateEntityWhenInVerticalRange in A0.
            CreateEntityWhenInVerticalRange_rbo0(c, m);
            L0:
            c.V0 = (uint)(2149187584U);
            // The cursor is re-read from memory rather than taken from A1, then advanced one
            // record whether or not anything was created.
            c.V0 = (uint)(a.ReadU32((uint)(c.V0 + 26660U)));
            c.V0 = (uint)(c.V0 + 10U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26660U), c.V0);
        }

        // Restores RA and the S0 and S1 registers that this walk used as loop state.
        c.RA = a.ReadU32((uint)(c.SP + 24U));
        c.S1 = a.ReadU32((uint)(c.SP + 20U));
        c.S0 = a.ReadU32((uint)(c.SP + 16U));
        c.SP = (uint)(c.SP + 32U);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = (uint)(c.SP - 32U);
        a.WriteU32((uint)(c.SP + 16U), c.S0);
        c.S0 = (uint)(c.A0);
        // The left edge is clamped to 0 when it is negative as a 16-bit value.
        c.A0 = (uint)(c.A0 << 16);
        a.WriteU32((uint)(c.SP + 24U), c.RA);
        if ((int)(c.A0) >= 0)
        {
            a.WriteU32((uint)(c.SP + 20U), c.S1);
        }
        else
        {
            a.WriteU32((uint)(c.SP + 20U), c.S1);
            c.S0 = (uint)(0U);
        }

        c.V0 = (uint)(2149187584U);
        c.V0 = (uint)(a.ReadU8((uint)(c.V0 + 26668U)));
        // The cursor is re-sought only when the last positioning was rightward (byte 0), and the
        // byte is then set to 1.
        if (c.V0 != 0U)
        {
            c.V0 = (uint)(c.S0 << 16);
        }
        else
        {
            c.V0 = (uint)(c.S0 << 16);
            c.A0 = (uint)(2148073472U);
            c.A0 = (uint)(a.ReadU16((uint)(c.A0 + 30984U)));
            // The seek target is edge minus the halfword at 2148073472+30984, truncated to 16
            // bits. For example, edge 100 and value 0xFFFC give 104.
            c.A0 = (uint)(c.S0 - c.A0);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((uint)((int)c.A0 >> 16));
            c.RA = 2149171512U;
            FindFirstEntityToTheLeft_rbo0(c, m);
            c.V0 = (uint)(1U);
            c.At = 2149187584U;
            a.WriteU8((uint)(c.At + 26668U), (byte)c.V0);
            c.V0 = (uint)(c.S0 << 16);
        }

        c.S0 = (uint)((uint)((int)c.V0 >> 16));
        c.S1 = (uint)(2148073472U);
        c.S1 = (uint)(c.S1 + 29736U);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)(2149187584U);
            c.A1 = (uint)(a.ReadU32((uint)(c.A1 + 26660U)));
            c.V1 = (uint)(a.ReadU16(c.A1));
            c.V0 = (uint)(65534U);
            // The 0xFFFE marker ends the leftward walk.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)(c.V1) < (int)(c.S0) ? 1u : 0u));
                break;
            }

            // A record below the edge ends the walk; each record with value >= edge is handled
            // while moving left.
            c.V0 = (uint)(((int)(c.V1) < (int)(c.S0) ? 1u : 0u));
            if (c.V0 != 0U)
            {
                break;
            }

            // Uses the same flag-bit test as the rightward walk, with the bit array in S1.
            c.V0 = (uint)(a.ReadU16((uint)(c.A1 + 6U)));
            c.V0 = (uint)(c.V0 >> 8);
            c.A0 = (uint)(c.V0 + 255U);
            c.V1 = (uint)(c.A0 & 255U);
            c.V0 = (uint)(255U);
            if (c.V1 == c.V0)
            {
                c.V1 = (uint)(c.V1 >> 5);
            }
            else
            {
                c.V1 = (uint)(c.V1 >> 5);
                c.V1 = (uint)(c.V1 << 2);
                c.V1 = (uint)(c.V1 + c.S1);
                c.A0 = (uint)(c.A0 & 31U);
                c.V0 = (uint)(1U);
                c.V1 = (uint)(a.ReadU32(c.V1));
                c.V0 = (uint)(c.V0 << ((int)((uint)(c.A0 & 31U))));
                c.V0 = (uint)(c.V0 & c.V1);
                if (c.V0 != 0U)
                {
                    goto L0;
                }
            }

            c.A0 = (uint)(c.A1);
            c.RA = 2149171652U;
            CreateEntityWhenInVerticalRange_rbo0(c, m);
            L0:
            c.V0 = (uint)(2149187584U);
            c.V0 = (uint)(a.ReadU32((uint)(c.V0 + 26660U)));
            // Steps the cursor back one record.
            c.V0 = (uint)(c.V0 - 10U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26660U), c.V0);
        }

        c.RA = a.ReadU32((uint)(c.SP + 24U));
        c.S1 = a.ReadU32((uint)(c.SP + 20U));
        c.S0 = a.ReadU32((uint)(c.SP + 16U));
        c.SP = (uint)(c.SP + 32U);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Works like FindFirstEntityToTheRight, but on the vertical cursor at +26664 and the
        // halfword at record+2.
        c.A1 = (uint)(65534U);
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((uint)((int)c.A0 >> 16));
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = (uint)(2149187584U);
            c.V1 = (uint)(a.ReadU32((uint)(c.V1 + 26664U)));
            c.V0 = (uint)(a.ReadU16((uint)(c.V1 + 2U)));
            if (c.V0 == c.A1)
            {
                c.V0 = (uint)(((int)(c.V0) < (int)(c.A0) ? 1u : 0u));
            }
            else
            {
                c.V0 = (uint)(((int)(c.V0) < (int)(c.A0) ? 1u : 0u));
                if (c.V0 == 0U)
                {
                    break;
                }
            }

            c.V0 = (uint)(c.V1 + 10U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26664U), c.V0);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Mirrors FindFirstEntityToTheLeft, on the vertical cursor and the halfword at record+2.
        c.A3 = (uint)(65535U);
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((uint)((int)c.A0 >> 16));
        c.A2 = (uint)(65534U);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)(2149187584U);
            c.A1 = (uint)(a.ReadU32((uint)(c.A1 + 26664U)));
            c.V1 = (uint)(a.ReadU16((uint)(c.A1 + 2U)));
            if (c.V1 == c.A3)
            {
                c.V0 = (uint)(((int)(c.A0) < (int)(c.V1) ? 1u : 0u));
            }
            else
            {
                c.V0 = (uint)(((int)(c.A0) < (int)(c.V1) ? 1u : 0u));
                if (c.V0 == 0U || c.V1 == c.A2)
                {
                    break;
                }
            }

            c.V0 = (uint)(c.A1 - 10U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26664U), c.V0);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = (uint)(2149187584U);
        // The vertical direction byte at +26672 has the same 0/1 meaning as the horizontal byte.
        c.V0 = (uint)(a.ReadU8((uint)(c.V0 + 26672U)));
        c.SP = (uint)(c.SP - 32U);
        a.WriteU32((uint)(c.SP + 16U), c.S0);
        c.S0 = (uint)(c.A0);
        a.WriteU32((uint)(c.SP + 24U), c.RA);
        if (c.V0 == 0U)
        {
            a.WriteU32((uint)(c.SP + 20U), c.S1);
        }
        else
        {
            a.WriteU32((uint)(c.SP + 20U), c.S1);
            c.A0 = (uint)(2148073472U);
            c.A0 = (uint)(a.ReadU16((uint)(c.A0 + 30988U)));
            // The re-seek uses the halfword at 2148073472+30988, the address UpdateRoomPosition
            // reads as its vertical step.
            c.A0 = (uint)(c.S0 - c.A0);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((uint)((int)c.A0 >> 16));
            c.RA = 2149171932U;
            FindFirstEntityAbove_rbo0(c, m);
            c.At = 2149187584U;
            a.WriteU8((uint)(c.At + 26672U), (byte)0U);
        }

        c.V0 = (uint)(c.S0 << 16);
        c.S0 = (uint)((uint)((int)c.V0 >> 16));
        c.S1 = (uint)(2148073472U);
        c.S1 = (uint)(c.S1 + 29736U);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)(2149187584U);
            c.A1 = (uint)(a.ReadU32((uint)(c.A1 + 26664U)));
            c.V1 = (uint)(a.ReadU16((uint)(c.A1 + 2U)));
            c.V0 = (uint)(65535U);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)(c.S0) < (int)(c.V1) ? 1u : 0u));
                break;
            }

            c.V0 = (uint)(((int)(c.S0) < (int)(c.V1) ? 1u : 0u));
            if (c.V0 != 0U)
            {
                break;
            }

            c.V0 = (uint)(a.ReadU16((uint)(c.A1 + 6U)));
            c.V0 = (uint)(c.V0 >> 8);
            c.A0 = (uint)(c.V0 + 255U);
            c.V1 = (uint)(c.A0 & 255U);
            c.V0 = (uint)(255U);
            if (c.V1 == c.V0)
            {
                c.V1 = (uint)(c.V1 >> 5);
            }
            else
            {
                c.V1 = (uint)(c.V1 >> 5);
                c.V1 = (uint)(c.V1 << 2);
                c.V1 = (uint)(c.V1 + c.S1);
                c.A0 = (uint)(c.A0 & 31U);
                c.V0 = (uint)(1U);
                c.V1 = (uint)(a.ReadU32(c.V1));
                c.V0 = (uint)(c.V0 << ((int)((uint)(c.A0 & 31U))));
                c.V0 = (uint)(c.V0 & c.V1);
                if (c.V0 != 0U)
                {
                    goto L0;
                }
            }

            c.A0 = (uint)(c.A1);
            c.RA = 2149172068U;
            // Vertical walks filter records by horizontal position through
            // CreateEntityWhenInHorizontalRange, while horizontal walks use the vertical check.
            CreateEntityWhenInHorizontalRange_rbo0(c, m);
            L0:
            c.V0 = (uint)(2149187584U);
            c.V0 = (uint)(a.ReadU32((uint)(c.V0 + 26664U)));
            c.V0 = (uint)(c.V0 + 10U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26664U), c.V0);
        }

        c.RA = a.ReadU32((uint)(c.SP + 24U));
        c.S1 = a.ReadU32((uint)(c.SP + 20U));
        c.S0 = a.ReadU32((uint)(c.SP + 16U));
        c.SP = (uint)(c.SP + 32U);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = (uint)(c.SP - 32U);
        a.WriteU32((uint)(c.SP + 16U), c.S0);
        c.S0 = (uint)(c.A0);
        c.A0 = (uint)(c.A0 << 16);
        a.WriteU32((uint)(c.SP + 24U), c.RA);
        if ((int)(c.A0) >= 0)
        {
            a.WriteU32((uint)(c.SP + 20U), c.S1);
        }
        else
        {
            a.WriteU32((uint)(c.SP + 20U), c.S1);
            // The edge is clamped to 0 when it is negative as a 16-bit value.
            c.S0 = (uint)(0U);
        }

        c.V0 = (uint)(2149187584U);
        c.V0 = (uint)(a.ReadU8((uint)(c.V0 + 26672U)));
        if (c.V0 != 0U)
        {
            c.V0 = (uint)(c.S0 << 16);
        }
        else
        {
            c.V0 = (uint)(c.S0 << 16);
            c.A0 = (uint)(2148073472U);
            c.A0 = (uint)(a.ReadU16((uint)(c.A0 + 30988U)));
            c.A0 = (uint)(c.S0 - c.A0);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((uint)((int)c.A0 >> 16));
            c.RA = 2149172204U;
            // Re-seeks when the last vertical walk went the other way, then sets the byte to 1.
            FindFirstEntityBelow_rbo0(c, m);
            c.V0 = (uint)(1U);
            c.At = 2149187584U;
            a.WriteU8((uint)(c.At + 26672U), (byte)c.V0);
            c.V0 = (uint)(c.S0 << 16);
        }

        c.S0 = (uint)((uint)((int)c.V0 >> 16));
        c.S1 = (uint)(2148073472U);
        c.S1 = (uint)(c.S1 + 29736U);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)(2149187584U);
            c.A1 = (uint)(a.ReadU32((uint)(c.A1 + 26664U)));
            c.V1 = (uint)(a.ReadU16((uint)(c.A1 + 2U)));
            c.V0 = (uint)(65534U);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)(c.V1) < (int)(c.S0) ? 1u : 0u));
                break;
            }

            c.V0 = (uint)(((int)(c.V1) < (int)(c.S0) ? 1u : 0u));
            if (c.V0 != 0U)
            {
                break;
            }

            c.V0 = (uint)(a.ReadU16((uint)(c.A1 + 6U)));
            c.V0 = (uint)(c.V0 >> 8);
            c.A0 = (uint)(c.V0 + 255U);
            c.V1 = (uint)(c.A0 & 255U);
            c.V0 = (uint)(255U);
            if (c.V1 == c.V0)
            {
                c.V1 = (uint)(c.V1 >> 5);
            }
            else
            {
                c.V1 = (uint)(c.V1 >> 5);
                c.V1 = (uint)(c.V1 << 2);
                c.V1 = (uint)(c.V1 + c.S1);
                c.A0 = (uint)(c.A0 & 31U);
                c.V0 = (uint)(1U);
                c.V1 = (uint)(a.ReadU32(c.V1));
                c.V0 = (uint)(c.V0 << ((int)((uint)(c.A0 & 31U))));
                c.V0 = (uint)(c.V0 & c.V1);
                if (c.V0 != 0U)
                {
                    goto L0;
                }
            }

            c.A0 = (uint)(c.A1);
            c.RA = 2149172344U;
            CreateEntityWhenInHorizontalRange_rbo0(c, m);
            L0:
            c.V0 = (uint)(2149187584U);
            c.V0 = (uint)(a.ReadU32((uint)(c.V0 + 26664U)));
            // Steps the vertical cursor back one record.
            c.V0 = (uint)(c.V0 - 10U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26664U), c.V0);
        }

        c.RA = a.ReadU32((uint)(c.SP + 24U));
        c.S1 = a.ReadU32((uint)(c.SP + 20U));
        c.S0 = a.ReadU32((uint)(c.SP + 16U));
        c.SP = (uint)(c.SP + 32U);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rbo0(CpuContext c, IMemory m)
    {
        // The _Impl body runs first, then WidescreenPatch.PostInitRoomEntities runs with the same
        // context.
        InitRoomEntities_rbo0_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rbo0_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = (uint)(c.SP - 32U);
        // The index in A0 is scaled by 4 to select a word in each of two pointer tables, at
        // 2149056512+464 and +676, giving the horizontal and vertical list pointers.
        c.A0 = (uint)(c.A0 << 2);
        a.WriteU32((uint)(c.SP + 24U), c.RA);
        a.WriteU32((uint)(c.SP + 20U), c.S1);
        a.WriteU32((uint)(c.SP + 16U), c.S0);
        c.At = 2149056512U;
        c.At = (uint)(c.At + c.A0);
        c.A1 = (uint)(a.ReadU32((uint)(c.At + 464U)));
        c.At = 2149056512U;
        c.At = (uint)(c.At + c.A0);
        c.V0 = (uint)(a.ReadU32((uint)(c.At + 676U)));
        c.S1 = (uint)(2147942400U);
        c.S1 = (uint)(c.S1 + 12420U);
        c.At = 2149187584U;
        a.WriteU32((uint)(c.At + 26660U), c.A1);
        c.At = 2149187584U;
        a.WriteU32((uint)(c.At + 26664U), c.V0);
        c.V1 = (uint)(a.ReadU16(c.A1));
        c.V0 = (uint)(65534U);
        // A first halfword of 0xFFFE means both pointers are used as loaded. Otherwise the lists
        // are tables from which one variant is picked by a random roll.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(c.A1 + 2U);
        }
        else
        {
            c.V0 = (uint)(c.A1 + 2U);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26660U), c.V0);
            c.RA = 2149172500U;
            // Random's result, masked to 0..255, is the roll.
            Random_rbo0(c, m);
            c.A0 = (uint)(c.V0 & 255U);
            c.A1 = (uint)(0U);
            // Entries are 6 bytes: a weight halfword and two halfwords forming a list pointer. The
            // roll drops by each weight until it is negative as 16 bits, and A1 counts the entries
            // passed; roll 70 with weights 50, 40 picks the second entry, so A1 = 1.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = (uint)(2149187584U);
                c.V1 = (uint)(a.ReadU32((uint)(c.V1 + 26660U)));
                c.V0 = (uint)(c.V1 + 2U);
                c.At = 2149187584U;
                a.WriteU32((uint)(c.At + 26660U), c.V0);
                c.V0 = (uint)(a.ReadU16(c.V1));
                c.V0 = (uint)(c.A0 - c.V0);
                c.A0 = (uint)(c.V0);
                c.V0 = (uint)(c.V0 << 16);
                if ((int)(c.V0) < 0)
                {
                    c.V0 = (uint)(c.V1 + 6U);
                    break;
                }

                c.V0 = (uint)(c.V1 + 6U);
                c.At = 2149187584U;
                a.WriteU32((uint)(c.At + 26660U), c.V0);
                c.A1 = (uint)(c.A1 + 1U);
            }

            // The horizontal cursor becomes (halfword at entry+4 << 16) + halfword at entry+2.
            c.V0 = (uint)(a.ReadU16((uint)(c.V1 + 4U)));
            c.V1 = (uint)(a.ReadU16((uint)(c.V1 + 2U)));
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)(c.V0 + c.V1);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26660U), c.V0);
            // The vertical pointer is read at offset 4 + 4 * A1 of the vertical table and
            // assembled the same way from two halfwords. For example, A1 = 1 reads offset 8.
            c.V0 = (uint)(c.A1 << 16);
            c.V0 = (uint)((uint)((int)c.V0 >> 14));
            c.V1 = (uint)(2149187584U);
            c.V1 = (uint)(a.ReadU32((uint)(c.V1 + 26664U)));
            c.V0 = (uint)(c.V0 + 4U);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(a.ReadU16((uint)(c.V0 + 2U)));
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26664U), c.V0);
            c.V0 = (uint)(a.ReadU16(c.V0));
            c.V1 = (uint)(c.V1 << 16);
            c.V1 = (uint)(c.V1 + c.V0);
            c.At = 2149187584U;
            a.WriteU32((uint)(c.At + 26664U), c.V1);
        }

        // The reference x at 2147942400+12430 gives the window [x - 64 clamped to 0, x + 320].
        c.A0 = (uint)(a.ReadU16((uint)(c.S1 + 10U)));
        c.V0 = (uint)(c.A0 - 64U);
        c.A1 = (uint)(c.V0);
        c.V0 = (uint)(c.V0 << 16);
        if ((int)(c.V0) >= 0)
        {
            c.S0 = (uint)(c.A0 + 320U);
        }
        else
        {
            c.S0 = (uint)(c.A0 + 320U);
            c.A1 = (uint)(0U);
        }

        c.A0 = (uint)(c.A1 << 16);
        c.At = 2149187584U;
        // Both direction bytes start at 0, so the first rightward and upward walks use the cursors
        // exactly as sought here.
        a.WriteU8((uint)(c.At + 26668U), (byte)0U);
        c.At = 2149187584U;
        a.WriteU8((uint)(c.At + 26672U), (byte)0U);
        c.A0 = (uint)((uint)((int)c.A0 >> 16));
        c.RA = 2149172716U;
        // Seeking to the low bound and then walking to x + 320 creates every eligible record
        // inside the initial window.
        FindFirstEntityToTheRight_rbo0(c, m);
        c.A0 = (uint)(c.S0 << 16);
        c.A0 = (uint)((uint)((int)c.A0 >> 16));
        c.RA = 2149172728U;
        CreateEntitiesToTheRight_rbo0(c, m);
        // The vertical cursor is only sought, to the first record whose +2 halfword is >= y + 288,
        // with y at 2147942400+12434; nothing is created vertically here.
        c.A0 = (uint)(a.ReadU16((uint)(c.S1 + 14U)));
        c.A0 = (uint)(c.A0 + 288U);
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((uint)((int)c.A0 >> 16));
        c.RA = 2149172752U;
        FindFirstEntityAbove_rbo0(c, m);
        c.RA = a.ReadU32((uint)(c.SP + 24U));
        c.S1 = a.ReadU32((uint)(c.SP + 20U));
        c.S0 = a.ReadU32((uint)(c.SP + 16U));
        c.SP = (uint)(c.SP + 32U);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rbo0(CpuContext c, IMemory m)
    {
        // When PreHook.Run returns false, the _Impl body is not run.
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
        UpdateRoomPosition_rbo0_Impl(c, m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rbo0_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = (uint)(2148073472U);
        // The signed horizontal step decides the walk: zero creates nothing, a positive step walks
        // right from x + 320 and a negative step walks left from x - 64. With x = 200 and step 3,
        // CreateEntitiesToTheRight gets 520.
        c.V0 = (uint)(a.ReadU32((uint)(c.V0 + 30984U)));
        c.SP = (uint)(c.SP - 24U);
        a.WriteU32((uint)(c.SP + 16U), c.S0);
        c.S0 = (uint)(2147942400U);
        c.S0 = (uint)(c.S0 + 12420U);
        if (c.V0 == 0U)
        {
            a.WriteU32((uint)(c.SP + 20U), c.RA);
        }
        else
        {
            a.WriteU32((uint)(c.SP + 20U), c.RA);
            c.A0 = (uint)(2147942400U);
            c.A0 = (uint)(a.ReadU16((uint)(c.A0 + 12430U)));
            if ((int)(c.V0) > 0)
            {
                c.A0 = (uint)(c.A0 + 320U);
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((uint)((int)c.A0 >> 16));
                c.RA = 2149172840U;
                CreateEntitiesToTheRight_rbo0(c, m);
            }
            else
            {
                c.A0 = (uint)(c.A0 - 64U);
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((uint)((int)c.A0 >> 16));
                c.RA = 2149172864U;
                CreateEntitiesToTheLeft_rbo0(c, m);
            }
        }

        c.V0 = (uint)(2148073472U);
        // The vertical step works the same way: positive calls CreateEntitiesAbove with y + 288,
        // negative calls CreateEntitiesBelow with y - 64, where y is the halfword at
        // 2147942400+12434.
        c.V0 = (uint)(a.ReadU32((uint)(c.V0 + 30988U)));
        if (c.V0 != 0U)
        {
            c.A0 = (uint)(a.ReadU16((uint)(c.S0 + 14U)));
            if ((int)(c.V0) > 0)
            {
                c.A0 = (uint)(c.A0 + 288U);
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((uint)((int)c.A0 >> 16));
                c.RA = 2149172912U;
                CreateEntitiesAbove_rbo0(c, m);
            }
            else
            {
                c.A0 = (uint)(c.A0 - 64U);
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((uint)((int)c.A0 >> 16));
                c.RA = 2149172936U;
                CreateEntitiesBelow_rbo0(c, m);
            }
        }

        c.RA = a.ReadU32((uint)(c.SP + 20U));
        c.S0 = a.ReadU32((uint)(c.SP + 16U));
        c.SP = (uint)(c.SP + 24U);
        return;
    }
}
