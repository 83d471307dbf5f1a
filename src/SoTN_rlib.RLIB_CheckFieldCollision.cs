/*
 * Implements collision checks, pushing an object's box, falling pickups and pickup collection on
 * an emulated CPU state. Each method reads its arguments from the A0–A3 registers of CpuContext,
 * works on PSMemory through fixed addresses, and leaves any result in V0. Most methods open a
 * stack frame below SP to save RA and the S registers they use, and restore them before returning,
 * so callers see those registers unchanged. Several methods start from the same pointer loaded
 * from 0x80070000 - 0x3C48 and read or update its fields at +2, +4, +6, +8 and +0xC, so
 * RLIB_PrizeDropFall2 can hand off to RLIB_PrizeDropFall without passing it. Calls to routines
 * outside the class go through Dispatcher.Call with a target address loaded from memory, after RA
 * is set to a constant return address.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rlib
{
    /// <summary>
    /// Walks a list of 16-bit offset pairs at A0, with the count in the low 16 bits of A1,
    /// sign-extended. Each pair is applied cumulatively to coordinates taken from +2 and +6 of the
    /// shared pointer, and each resulting point is probed through the routine whose address is
    /// stored at 0x80040000 - 0x3844. Nothing is probed when the word at +8 is zero or the count is
    /// zero or negative. A hit with bit 0x2 set ends the walk and moves +2 by a halfword from the
    /// probe's result buffer, except when it also has bit 0x8000 on the first pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CheckFieldCollision(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // The count is kept in V0 before A1 is reused to hold the shared pointer.
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = memory.ReadU32((uint)(c.A1 - 0x3C48));
        // The 0x58-byte frame holds RA and S0–S5 at +0x38..+0x50, and the area from +0x10 receives
        // the probe's result.
        c.SP -= 0x58;
        memory.WriteU32(c.SP + 0x50, c.RA);
        memory.WriteU32(c.SP + 0x4C, c.S5);
        memory.WriteU32(c.SP + 0x48, c.S4);
        memory.WriteU32(c.SP + 0x44, c.S3);
        memory.WriteU32(c.SP + 0x40, c.S2);
        memory.WriteU32(c.SP + 0x3C, c.S1);
        memory.WriteU32(c.SP + 0x38, c.S0);
        // The sign of this word sets the direction in which the first offset of each pair is
        // applied, and zero skips the whole walk.
        c.S3 = memory.ReadU32((uint)(c.A1 + 0x00000008));
        if (c.S3 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            // Sign-extending the low 16 bits of the count makes 0xFFFF count as -1, so the loop
            // below is skipped.
            c.V0 <<= 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            // The running coordinates start from the shared pointer's +2 and +6 halfwords and
            // accumulate across pairs instead of being reset for each pair.
            c.S1 = memory.ReadU16((uint)(c.A1 + 0x00000002));
            c.S4 = memory.ReadU16((uint)(c.A1 + 0x00000006));
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0x00000000;
            }
            else
            {
                c.S2 = 0x00000000;
                c.S5 = c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    // When +8 is non-negative the first offset is subtracted, otherwise it is
                    // added: with S1 = 100 and an offset of 4 the probe uses 96 or 104.
                    if ((int)c.S3 >= 0)
                    {
                        c.V0 = memory.ReadU16(c.S0);
                        c.S0 += 0x00000002;
                        c.V0 = (uint)(c.S1 - c.V0);
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.S0);
                        c.S0 += 0x00000002;
                        c.V0 = (uint)(c.S1 + c.V0);
                    }
                    c.S1 = c.V0;
                    // Both probe coordinates are passed sign-extended from 16 bits. A2 points the
                    // routine at the frame buffer for its result, and A3 is zero.
                    c.A0 = (uint)(((int)c.S1) << 16);
                    c.A0 = (uint)(((int)c.A0) >> 16);
                    c.A2 = c.SP + 0x00000010;
                    c.A3 = 0x00000000;
                    c.A1 = memory.ReadU16(c.S0);
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32((uint)(c.V0 - 0x3844));
                    // The second offset accumulates into S4 like the first: S4 = 50 plus an offset
                    // of 8 gives 58 for this probe and the base for the next one.
                    c.A1 = (uint)(c.S4 + c.A1);
                    c.S4 = c.A1;
                    c.A1 <<= 16;
                    c.A1 = (uint)(((int)c.A1) >> 16);
                    c.RA = 0x801A6F84;
                    Dispatcher.Call(c, m, c.V0);
                    // The first result word is the flags word, and bit 0x2 marks a hit for this
                    // walk.
                    c.V1 = memory.ReadU32((uint)(c.SP + 0x00000010));
                    c.V0 = (uint)(c.V1 & 0x00000002);
                    // Both branches advance past the second offset, so S0 lands on the next pair.
                    if (c.V0 == 0)
                    {
                        c.S0 += 0x00000002;
                    }
                    else
                    {
                        c.S0 += 0x00000002;
                        c.V0 = (uint)(c.V1 & 0x00008000);
                        // A hit flagged 0x8000 on the first pair (index 0) is ignored and the walk
                        // continues. Any other hit adjusts +2 and stops.
                        if (c.V0 == 0 || (c.S2 << 16) != 0)
                        {
                            // The shared pointer is no longer in a register, so it is read again
                            // from its fixed slot.
                            c.V0 = 0x80070000;
                            c.V0 = memory.ReadU32((uint)(c.V0 - 0x3C48));
                            // The same sign test used for the offsets picks the result halfword to
                            // add: +0x24 when +8 is non-negative, +0x2C otherwise.
                            if ((int)c.S3 >= 0)
                            {
                                c.A0 = memory.ReadU16((uint)(c.SP + 0x00000024));
                            }
                            else
                            {
                                c.A0 = memory.ReadU16((uint)(c.SP + 0x0000002C));
                            }
                            c.V1 = memory.ReadU16((uint)(c.V0 + 0x00000002));
                            c.V1 = (uint)(c.V1 + c.A0);
                            memory.WriteU16((uint)(c.V0 + 0x00000002), (ushort)c.V1);
                            break;
                        }
                    }
                    // The 16-bit pair index is incremented and compared, sign-extended, with the
                    // count, so the loop runs at most count times.
                    c.V0 = (uint)(c.S2 + 0x00000001);
                    c.S2 = c.V0;
                    c.V0 <<= 16;
                    c.V0 = (uint)(((int)c.V0) >> 16);
                    c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
                } while (c.V0 != 0);
            }
        }
        c.RA = memory.ReadU32((uint)(c.SP + 0x50));
        c.S5 = memory.ReadU32((uint)(c.SP + 0x4C));
        c.S4 = memory.ReadU32((uint)(c.SP + 0x48));
        c.S3 = memory.ReadU32((uint)(c.SP + 0x44));
        c.S2 = memory.ReadU32((uint)(c.SP + 0x40));
        c.S1 = memory.ReadU32((uint)(c.SP + 0x3C));
        c.S0 = memory.ReadU32((uint)(c.SP + 0x38));
        c.SP += 0x58;
    }

    /// <summary>
    /// Tests the object at A0 against the box at 0x800733D8 (S4). On overlap it pushes the box out
    /// along one axis, mirrors the move into a halfword at 0x8009748A or 0x8009748E, and sets bits
    /// in the word at 0x80072F20. A1 and A2 are added to halfwords returned by a routine, and A3 is
    /// a mask whose bits 1, 2, 4, 8 and 0x10 enable the push cases below. V0 returns 0 when nothing
    /// is pushed and 1 for a push on the +2 axis. For a push on the +6 axis it returns 2 or 4 when
    /// the low two bits of the word at 0x80072F2C are zero, and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_GetPlayerCollisionWith(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Set by whichever push case fires, so that the shared tail performs that case's two
        // deferred stores.
        var pushed = false;
        c.SP -= 0x58;
        memory.WriteU32(c.SP + 0x4C, c.S5);
        c.S5 = c.A1;
        memory.WriteU32(c.SP + 0x44, c.S3);
        c.S3 = c.A2;
        memory.WriteU32(c.SP + 0x40, c.S2);
        memory.WriteU32(c.SP + 0x48, c.S4);
        c.S4 = 0x80070000;
        c.S4 = (uint)(c.S4 + 0x000033D8);
        memory.WriteU32(c.SP + 0x54, c.RA);
        memory.WriteU32(c.SP + 0x50, c.S6);
        memory.WriteU32(c.SP + 0x3C, c.S1);
        memory.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = memory.ReadU16((uint)(c.A0 + 0x00000002));
        c.T0 = memory.ReadU16((uint)(c.A0 + 0x00000006));
        c.S6 = 0x80070000;
        c.S6 = memory.ReadU32((uint)(c.S6 + 0x00002F2C));
        // A range gate on the object's +2 coordinate: adding 0x20 and comparing unsigned accepts
        // -0x20..0x120 as 16-bit values. For example 0xFFE0 becomes 0 and passes, while 0x121
        // becomes 0x141 and fails.
        c.V0 = (uint)(c.S0 + 0x00000020);
        c.V0 &= 0x0000FFFF;
        c.V0 = (uint)(c.V0 < 0x00000141 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S2 = c.A3;
        }
        else
        {
            c.S2 = c.A3;
            // The same gate on +6, with a bias of 0x180, passes only -0x180..0x180. Failing either
            // gate returns 0 without calling anything.
            c.V0 = (uint)(c.T0 + 0x00000180);
            c.V0 &= 0x0000FFFF;
            c.V0 = (uint)(c.V0 < 0x00000301 ? 1 : 0);
            if (c.V0 != 0)
            {
                // Distances run from the object to the box: T0 is box +6 minus object +6, and A1
                // is box +2 minus object +2.
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU16((uint)(c.V0 + 0x000033DE));
                c.V0 = (uint)(c.V0 - c.T0);
                c.T0 = c.V0;
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU16((uint)(c.V0 + 0x000033DA));
                c.V1 = memory.ReadU16((uint)(c.A0 + 0x00000014));
                c.A1 = (uint)(c.V0 - c.S0);
                c.V0 = memory.ReadU16((uint)(c.A0 + 0x00000010));
                // A nonzero halfword at +0x14 flips the sign with which the +0x10 offset is
                // applied to the +2 distance.
                if (c.V1 != 0)
                {
                    c.S0 = (uint)(c.V0 + c.A1);
                }
                else
                {
                    c.S0 = (uint)(c.A1 - c.V0);
                }
                // On this path the +0x12 offset is always subtracted from the +6 distance.
                c.V0 = memory.ReadU16((uint)(c.A0 + 0x00000012));
                c.S1 = (uint)(c.T0 - c.V0);
                c.V0 = 0x80040000;
                // The routine at 0x80040000 - 0x3798 fills the frame buffer at SP+0x10, and its
                // halfwords at +0x24 and +0x28 are added to A1 and A2 below.
                c.V0 = memory.ReadU32((uint)(c.V0 - 0x3798));
                c.A0 = (uint)(c.SP + 0x00000010);
                c.RA = 0x801A70FC;
                Dispatcher.Call(c, m, c.V0);
                // T2 records the object's side: bit 0 when the +2 distance is positive, and bit 1
                // when the +6 distance is positive, both tested as signed 16-bit values.
                c.V0 = (uint)(c.S0 << 16);
                c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = memory.ReadU16((uint)(c.SP + 0x00000024));
                c.V1 = memory.ReadU16((uint)(c.SP + 0x00000028));
                c.A1 = (uint)(c.S5 + c.V0);
                c.V0 = (uint)(c.S1 << 16);
                if ((int)c.V0 <= 0)
                {
                    c.A2 = (uint)(c.S3 + c.V1);
                }
                else
                {
                    c.A2 = (uint)(c.S3 + c.V1);
                    c.T2 = (uint)(c.A0 | 0x00000002);
                }
                // Each distance is shifted by its combined extent so that an overlap maps to
                // 0..2×extent. S5 and S3 hold the doubled extents.
                c.T1 = (uint)(c.S0 + c.A1);
                c.S0 = c.T1;
                c.A3 = (uint)(c.S1 + c.A2);
                c.T0 = c.A3;
                c.S5 = (uint)(c.A1 << 1);
                c.V0 = (uint)(c.S0 & 0x0000FFFF);
                c.A0 = (uint)(c.S5 & 0x0000FFFF);
                // A single unsigned compare per axis rejects both sides. With an extent of 10, a
                // distance of -5 gives 5 ≤ 20 (overlap), while -15 gives 0xFFFB > 20 (no overlap).
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                c.S3 = (uint)(c.A2 << 1);
                if (c.V0 == 0)
                {
                    c.V1 = (uint)(c.T0 & 0x0000FFFF);
                    c.V0 = (uint)(c.S3 & 0x0000FFFF);
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        // Pushes on the +6 axis are tried only when the object is strictly inside
                        // on the +2 axis, meaning not at 0 and not at exactly 2×extent.
                        c.V0 = (uint)(c.T1 << 16);
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        if (c.V0 != 0 && c.V0 != c.A0)
                        {
                            // The mask-bit-4 case is allowed unless T2 is exactly 2, needs a
                            // non-negative +0xC word in the box and a penetration (A3) under 8.
                            // The box's +6 and the halfword at 0x8009748E then both drop by A3,
                            // and the flags word gains 0x41.
                            c.V0 = (uint)(c.S2 & 0x00000004);
                            c.V1 = (uint)(c.T2 & 0x0000FFFF);
                            if (c.V0 != 0 && c.V1 != 0x00000002)
                            {
                                c.V0 = memory.ReadU32((uint)(c.S4 + 0x0000000C));
                                if ((int)c.V0 >= 0)
                                {
                                    c.V0 = (uint)(c.A3 << 16);
                                    c.V0 = (uint)(((int)c.V0) >> 16);
                                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = (uint)(c.S6 & 0x00000003);
                                        // V0 becomes 4 only when the low two bits of S6 are zero,
                                        // and 0 otherwise.
                                        c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                        c.V0 <<= 2;
                                        c.A1 = 0x80090000;
                                        c.A1 = (uint)(c.A1 + 0x0000748E);
                                        c.V1 = memory.ReadU16((uint)(c.S4 + 0x00000006));
                                        c.A2 = 0x80070000;
                                        c.A2 = (uint)(c.A2 + 0x00002F20);
                                        c.V1 = (uint)(c.V1 - c.A3);
                                        memory.WriteU16((uint)(c.S4 + 0x00000006), (ushort)c.V1);
                                        c.V1 = memory.ReadU16(c.A1);
                                        c.A0 = memory.ReadU32(c.A2);
                                        c.V1 = (uint)(c.V1 - c.A3);
                                        c.A0 |= 0x00000041;
                                        pushed = true;
                                    }
                                }
                            }
                            // The mask-bit-2 case needs T2 bit 1, plus either a box +0xC word ≤ 0
                            // or mask bit 0x10. Penetration from the far edge is S3 - T0 and must
                            // be under 16; then +6 and 0x8009748E grow by it and the flags word
                            // gains 0x42, with V0 set to 2 or 0.
                            if (!pushed)
                            {
                                c.V0 = (uint)(c.S2 & 0x00000002);
                                if (c.V0 != 0)
                                {
                                    c.V0 = (uint)(c.T2 & 0x00000002);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = memory.ReadU32((uint)(c.S4 + 0x0000000C));
                                        c.A3 = (uint)(c.S3 - c.T0);
                                        if ((int)c.V0 <= 0 || (c.S2 & 0x00000010) != 0)
                                        {
                                            c.V0 = (uint)(c.A3 << 16);
                                            c.V0 = (uint)(((int)c.V0) >> 16);
                                            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                                            // T0 is replaced here even when no push follows, and
                                            // that value feeds the +6-axis edge test below.
                                            c.T0 = c.A3;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = (uint)(c.S6 & 0x00000003);
                                                c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                                c.V0 <<= 1;
                                                c.A1 = 0x80090000;
                                                c.A1 = (uint)(c.A1 + 0x0000748E);
                                                c.V1 = memory.ReadU16((uint)(c.S4 + 0x00000006));
                                                c.A2 = 0x80070000;
                                                c.A2 = (uint)(c.A2 + 0x00002F20);
                                                c.V1 = (uint)(c.A3 + c.V1);
                                                memory.WriteU16((uint)(c.S4 + 0x00000006), (ushort)c.V1);
                                                c.V1 = memory.ReadU16(c.A1);
                                                c.A0 = memory.ReadU32(c.A2);
                                                c.V1 = (uint)(c.A3 + c.V1);
                                                c.A0 |= 0x00000042;
                                                pushed = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Pushes on the +2 axis are tried only when no +6 push fired and the
                        // object is strictly inside on the +6 axis.
                        if (!pushed)
                        {
                            c.V0 = (uint)(c.T0 << 16);
                            c.V1 = (uint)(((int)c.V0) >> 16);
                            c.V0 = (uint)(c.S3 & 0x0000FFFF);
                            if (c.V1 != 0 && c.V1 != c.V0)
                            {
                                c.V0 = (uint)(c.S2 & 0x00000001);
                                if (c.V0 != 0)
                                {
                                    // In the mask-bit-1 case, T2 bit 0 chooses the direction. A
                                    // push that increases +2 uses the distance to the far edge (S5
                                    // - S0), and the other direction uses S0 itself.
                                    c.V0 = (uint)(c.T2 & 0x00000001);
                                    c.A1 = (uint)(c.S5 - c.S0);
                                    var increase = c.V0 != 0;
                                    if (increase)
                                    {
                                        c.S0 = c.A1;
                                    }
                                    // Mask bit 8 caps the push at 2: any sign-extended amount of 3
                                    // or more becomes 2 (7 → 2), while 1 and 2 stay as they are.
                                    c.V0 = (uint)(c.S2 & 0x00000008);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = (uint)(c.S0 << 16);
                                        c.V0 = (uint)(((int)c.V0) >> 16);
                                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                                        if (c.V0 == 0)
                                        {
                                            c.S0 = 0x00000002;
                                        }
                                    }
                                    c.V0 = 0x00000001;
                                    c.A1 = 0x80090000;
                                    c.A1 = (uint)(c.A1 + 0x0000748A);
                                    c.V1 = memory.ReadU16((uint)(c.S4 + 0x00000002));
                                    c.A2 = 0x80070000;
                                    c.A2 = (uint)(c.A2 + 0x00002F20);
                                    // Both the box's +2 and the halfword at 0x8009748A move by S0.
                                    // The flags word gains 0x48 when increasing and 0x44 when
                                    // decreasing.
                                    if (increase)
                                    {
                                        c.V1 = (uint)(c.S0 + c.V1);
                                        memory.WriteU16((uint)(c.S4 + 0x00000002), (ushort)c.V1);
                                        c.V1 = memory.ReadU16(c.A1);
                                        c.A0 = memory.ReadU32(c.A2);
                                        c.V1 = (uint)(c.S0 + c.V1);
                                        c.A0 |= 0x00000048;
                                    }
                                    else
                                    {
                                        c.V1 = (uint)(c.V1 - c.S0);
                                        memory.WriteU16((uint)(c.S4 + 0x00000002), (ushort)c.V1);
                                        c.V1 = memory.ReadU16(c.A1);
                                        c.A0 = memory.ReadU32(c.A2);
                                        c.V1 = (uint)(c.V1 - c.S0);
                                        c.A0 |= 0x00000044;
                                    }
                                    pushed = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Each push case leaves the mirror address in A1 with its new value in V1, and the flags
        // address in A2 with its new value in A0. The stores happen only here.
        if (pushed)
        {
            memory.WriteU16(c.A1, (ushort)c.V1);
            memory.WriteU32(c.A2, c.A0);
        }
        else
        {
            c.V0 = 0x00000000;
        }
        c.RA = memory.ReadU32((uint)(c.SP + 0x54));
        c.S6 = memory.ReadU32((uint)(c.SP + 0x50));
        c.S5 = memory.ReadU32((uint)(c.SP + 0x4C));
        c.S4 = memory.ReadU32((uint)(c.SP + 0x48));
        c.S3 = memory.ReadU32((uint)(c.SP + 0x44));
        c.S2 = memory.ReadU32((uint)(c.SP + 0x40));
        c.S1 = memory.ReadU32((uint)(c.SP + 0x3C));
        c.S0 = memory.ReadU32((uint)(c.SP + 0x38));
        c.SP += 0x58;
    }

    /// <summary>
    /// Takes an object in A0 and first runs RLIB_PreventEntityFromRespawning on it. If bit 0x2 of
    /// the byte at 0x8009796E is clear, the object is destroyed; otherwise it is rewritten in place
    /// from the low 12 bits of its +0x30 halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 0x18;
        memory.WriteU32(c.SP + 0x10, c.S0);
        memory.WriteU32(c.SP + 0x14, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801A7384;
        // A0 still holds the object here, so the respawn call receives it, and S0 keeps it across
        // the call.
        RLIB_PreventEntityFromRespawning(c, m);
        c.V0 = 0x80090000;
        c.V0 = memory.ReadU8((uint)(c.V0 + 0x0000796E));
        c.V0 = (uint)(c.V0 & 0x00000002);
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801A73A4;
            DestroyEntity_rlib(c, m);
        }
        else
        {
            c.V0 = memory.ReadU16((uint)(c.S0 + 0x00000030));
            // Only the low 12 bits of +0x30 are kept, and values of 0x80 and above form a second
            // group.
            c.A0 = (uint)(c.V0 & 0x00000FFF);
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 0x00000080 ? 1 : 0);
            // For 0x80 and above, +0x26 = 10 and +0x28 = 0x801A83AC. The final +0x30 is the value
            // minus 0x80, so 0x0085 becomes 5.
            if (c.V0 == 0)
            {
                memory.WriteU16((uint)(c.S0 + 0x00000030), (ushort)c.V1);
                c.V1 = (uint)(c.A0 - 0x00000080);
                c.V0 = 0x0000000A;
                memory.WriteU16((uint)(c.S0 + 0x00000026), (ushort)c.V0);
                c.V0 = 0x801B0000;
                c.V0 = (uint)(c.V0 - 0x00007C54);
                memory.WriteU32((uint)(c.S0 + 0x00000028), c.V0);
            }
            else
            {
                // Below 0x80 the masked value is kept (0x1042 becomes 0x42), +0x26 = 3, +0x28 =
                // 0x801A7998, and +0x50 and +0x52 are cleared.
                memory.WriteU16((uint)(c.S0 + 0x00000030), (ushort)c.V1);
                c.V0 = 0x00000003;
                memory.WriteU16((uint)(c.S0 + 0x00000026), (ushort)c.V0);
                c.V0 = 0x801A0000;
                c.V0 = (uint)(c.V0 + 0x00007998);
                memory.WriteU32((uint)(c.S0 + 0x00000028), c.V0);
                memory.WriteU16((uint)(c.S0 + 0x00000052), 0);
                memory.WriteU16((uint)(c.S0 + 0x00000050), 0);
            }
            // The value chosen above is what ends up in +0x30 for both groups. Then byte +0x6D is
            // set to 0x10 and +0x2C is cleared.
            c.V0 = 0x00000010;
            memory.WriteU16((uint)(c.S0 + 0x00000030), (ushort)c.V1);
            memory.WriteU8((uint)(c.S0 + 0x0000006D), (byte)c.V0);
            memory.WriteU16((uint)(c.S0 + 0x0000002C), 0);
        }
        c.RA = memory.ReadU32((uint)(c.SP + 0x14));
        c.S0 = memory.ReadU32((uint)(c.SP + 0x10));
        c.SP += 0x18;
    }

    /// <summary>
    /// Updates the shared object with no stack frame and no calls. While its +0xC word is
    /// non-negative, the +0x88 halfword is a signed step added to the word at +0x84. The sum is
    /// copied to +8, and the step is negated when the sum equals 0x10000 or 0xFFFF0000. Then +0xC
    /// is raised by 0x2000 while it is below 0x4000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_PrizeDropFall(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32((uint)(c.A0 - 0x3C48));
        c.V0 = memory.ReadU32((uint)(c.A0 + 0x0000000C));
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.A0 + 0x00000088));
            c.V1 = memory.ReadU32((uint)(c.A0 + 0x00000084));
            c.V1 = (uint)(c.V0 + c.V1);
            c.V0 = 0x00010000;
            memory.WriteU32((uint)(c.A0 + 0x00000084), c.V1);
            // V0 ends as the bound for the side just tested, so one equality check serves both
            // ends. A step of 0x2000 from 0 reaches 0x10000 after 8 calls and then runs back down.
            // A sum that passes a bound without equaling it does not flip the step.
            if (c.V1 == c.V0)
            {
                memory.WriteU32((uint)(c.A0 + 0x00000008), c.V1);
            }
            else
            {
                memory.WriteU32((uint)(c.A0 + 0x00000008), c.V1);
                c.V0 = 0xFFFF0000;
            }
            if (c.V1 == c.V0)
            {
                c.V0 = memory.ReadU16((uint)(c.A0 + 0x00000088));
                c.V0 = (uint)(0x00000000 - c.V0);
                memory.WriteU16((uint)(c.A0 + 0x00000088), (ushort)c.V0);
            }
            // The pointer is reloaded so that A0 holds it on both paths into the test below.
            c.A0 = 0x80070000;
            c.A0 = memory.ReadU32((uint)(c.A0 - 0x3C48));
        }
        c.V1 = memory.ReadU32((uint)(c.A0 + 0x0000000C));
        // The compare is signed: +0xC values below 0x4000, including negatives, gain 0x2000, so
        // 0x3000 becomes 0x5000 and stays there. At 0x4000 or more nothing is written.
        c.V0 = (uint)(((int)c.V1) < 0x00004000 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.V1 + 0x00002000);
        }
        else
        {
            c.V0 = (uint)(c.V1 + 0x00002000);
            memory.WriteU32((uint)(c.A0 + 0x0000000C), c.V0);
        }
    }

    /// <summary>
    /// Probes the shared object's position through the routine at 0x80040000 - 0x3844 and chooses
    /// how the object moves, with the low 16 bits of A0 selecting between two modes. When +8 is
    /// negative it first probes at (+2, +6 - 7) and clears +0xC if the result has bit 1 or 4 set. A
    /// second probe at (+2, +6 + 7) always follows, and its flags decide the rest.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_PrizeDropFall2(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32((uint)(c.V1 - 0x3C48));
        c.SP -= 0x40;
        memory.WriteU32(c.SP + 0x3C, c.RA);
        memory.WriteU32(c.SP + 0x38, c.S0);
        // A non-negative +8 skips the first probe.
        c.V0 = memory.ReadU32((uint)(c.V1 + 0x00000008));
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.A2 = c.SP + 0x00000010;
            c.A3 = 0x00000000;
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.V1 + 0x00000002));
            c.A1 = (uint)(short)memory.ReadU16((uint)(c.V1 + 0x00000006));
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32((uint)(c.V0 - 0x3844));
            c.A1 = (uint)(c.A1 - 0x00000007);
            c.RA = 0x801A74F4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32((uint)(c.SP + 0x00000010));
            // The mask 0x5 tests result bits 0 and 2 together.
            c.V0 = (uint)(c.V0 & 0x00000005);
            if (c.V0 != 0)
            {
                c.A2 = c.SP + 0x00000010;
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU32((uint)(c.V0 - 0x3C48));
                memory.WriteU32((uint)(c.V0 + 0x0000000C), 0x00000000);
            }
            else
            {
                c.A2 = c.SP + 0x00000010;
            }
        }
        // The second probe reuses the buffer at SP+0x10, overwriting the first probe's result.
        c.A2 = c.SP + 0x00000010;
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32((uint)(c.V0 - 0x3C48));
        c.A3 = 0x00000000;
        c.A0 = (uint)(short)memory.ReadU16((uint)(c.V0 + 0x00000002));
        c.A1 = (uint)(short)memory.ReadU16((uint)(c.V0 + 0x00000006));
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32((uint)(c.V0 - 0x3844));
        c.A1 = (uint)(c.A1 + 0x00000007);
        c.RA = 0x801A7544;
        Dispatcher.Call(c, m, c.V0);
        // In nonzero mode with neither bit set, func_801A632C and then RLIB_FallEntity run.
        // Otherwise +8 and +0xC are zeroed and the position is corrected.
        c.V0 = (uint)(c.S0 & 0x0000FFFF);
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU32((uint)(c.SP + 0x00000010));
            c.V0 = (uint)(c.V0 & 0x00000005);
            if (c.V0 == 0)
            {
                c.RA = 0x801A756C;
                func_801A632C(c, m);
                c.RA = 0x801A7574;
                RLIB_FallEntity(c, m);
            }
            else
            {
                c.A0 = 0x80070000;
                c.A0 = memory.ReadU32((uint)(c.A0 - 0x3C48));
                memory.WriteU32((uint)(c.A0 + 0x00000008), 0x00000000);
                memory.WriteU32((uint)(c.A0 + 0x0000000C), 0x00000000);
                c.V0 = memory.ReadU32((uint)(c.SP + 0x00000010));
                c.V0 = (uint)(c.V0 & 0x00000004);
                // Bit 4 of the flags raises the +4 word by 0x2000; otherwise the +6 halfword gains
                // the result halfword at SP+0x28.
                if (c.V0 != 0)
                {
                    c.V0 = memory.ReadU32((uint)(c.A0 + 0x00000004));
                    c.V0 = (uint)(c.V0 + 0x00002000);
                    memory.WriteU32((uint)(c.A0 + 0x00000004), c.V0);
                }
                else
                {
                    c.V0 = memory.ReadU16((uint)(c.A0 + 0x00000006));
                    c.V1 = memory.ReadU16((uint)(c.SP + 0x00000028));
                    c.V0 = (uint)(c.V0 + c.V1);
                    memory.WriteU16((uint)(c.A0 + 0x00000006), (ushort)c.V0);
                }
            }
        }
        else
        {
            // In zero mode, func_801A632C and then RLIB_PrizeDropFall run only when neither bit is
            // set. A hit here makes no further change.
            c.V0 = memory.ReadU32((uint)(c.SP + 0x00000010));
            c.V0 = (uint)(c.V0 & 0x00000005);
            if (c.V0 == 0)
            {
                c.RA = 0x801A75EC;
                func_801A632C(c, m);
                c.RA = 0x801A75F4;
                RLIB_PrizeDropFall(c, m);
            }
        }
        c.RA = memory.ReadU32((uint)(c.SP + 0x3C));
        c.S0 = memory.ReadU32((uint)(c.SP + 0x38));
        c.SP += 0x40;
    }

    /// <summary>
    /// Calls the routine at 0x80040000 - 0x3824 with 0x67A. It then adds a signed byte from the
    /// table at 0x80181464, indexed by the low 16 bits of A0, to the word at 0x80097BA8 and caps it
    /// at the word at 0x80097BAC. Finally it passes the shared pointer to DestroyEntity_rlib.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CollectHeart(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 0x18;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32((uint)(c.V0 - 0x3824));
        memory.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x0000067A;
        c.RA = 0x801A7628;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x80090000;
        c.A1 = (uint)(c.A1 + 0x00007BA8);
        // A0 = 3 reads the byte at 0x80181467. The byte is sign-extended, so table entries may be
        // negative.
        c.S0 = (uint)(c.S0 & 0x0000FFFF);
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.S0);
        c.V0 = (uint)(sbyte)memory.ReadU8((uint)(c.At + 0x00001464));
        c.V1 = memory.ReadU32((uint)(c.A1 + 0x00000000));
        c.A0 = 0x80090000;
        c.A0 = memory.ReadU32((uint)(c.A0 + 0x00007BAC));
        c.V0 = (uint)(c.V0 + c.V1);
        memory.WriteU32((uint)(c.A1 + 0x00000000), c.V0);
        // The clamp is signed: with 95 stored, a cap of 99 and a table value of 5, the sum of 100
        // is replaced by 99. Only the upper bound is checked.
        c.V0 = (uint)(((int)c.A0) < ((int)c.V0) ? 1 : 0);
        if (c.V0 != 0)
        {
            memory.WriteU32((uint)(c.A1 + 0x00000000), c.A0);
        }
        // The object destroyed is the one in the shared slot, not anything derived from A0.
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32((uint)(c.A0 - 0x3C48));
        c.RA = 0x801A7674;
        DestroyEntity_rlib(c, m);
        c.RA = memory.ReadU32((uint)(c.SP + 0x14));
        c.S0 = memory.ReadU32((uint)(c.SP + 0x10));
        c.SP += 0x18;
    }

    /// <summary>
    /// Calls the routine at 0x80040000 - 0x3824 with 0x6A9. It adds the word at 0x801813D4 + 4 ×
    /// (A0 - 2) to the word at 0x80097BF0, capped at 0xF423F (999999), and handles a pending value
    /// at 0x80097410. It then shows text from a parallel table through RLIB_BottomCornerText and
    /// destroys the shared object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RLIB_CollectGold(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 0x20;
        memory.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32((uint)(c.V0 - 0x3824));
        c.A0 = 0x000006A9;
        memory.WriteU32(c.SP + 0x18, c.RA);
        memory.WriteU32(c.SP + 0x14, c.S1);
        c.RA = 0x801A76AC;
        Dispatcher.Call(c, m, c.V0);
        // The index is A0 - 2 in 16 bits, scaled by 4 into S1. A0 = 2 selects the first entry and
        // A0 = 5 the entry at +12, while A0 below 2 wraps to 0xFFFF, giving an offset of 0x3FFFC.
        c.S0 = (uint)(c.S0 - 0x00000002);
        c.A1 = 0x000F0000;
        c.A0 = 0x80090000;
        c.A0 = (uint)(c.A0 + 0x00007BF0);
        c.S0 = (uint)(c.S0 & 0x0000FFFF);
        c.S1 = (uint)(c.S0 << 2);
        c.V0 = memory.ReadU32((uint)(c.A0 + 0x00000000));
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.S1);
        c.V1 = memory.ReadU32((uint)(c.At + 0x000013D4));
        // A1 becomes 0x000F423F, the cap for the signed clamp below.
        c.A1 = (uint)(c.A1 | 0x0000423F);
        c.V0 = (uint)(c.V0 + c.V1);
        memory.WriteU32((uint)(c.A0 + 0x00000000), c.V0);
        c.V0 = (uint)(((int)c.A1) < ((int)c.V0) ? 1 : 0);
        if (c.V0 != 0)
        {
            memory.WriteU32((uint)(c.A0 + 0x00000000), c.A1);
        }
        c.S0 = 0x80090000;
        c.S0 = (uint)(c.S0 + 0x00007410);
        // When the word at 0x80097410 is nonzero, the routine at 0x80040000 - 0x384C is called
        // with the word at 0x80097414. The first word is cleared afterwards, so the call happens
        // once per nonzero setting.
        c.V0 = memory.ReadU32((uint)(c.S0 + 0x00000000));
        if (c.V0 != 0)
        {
            c.A0 = 0x80090000;
            c.A0 = memory.ReadU32((uint)(c.A0 + 0x00007414));
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32((uint)(c.V0 - 0x384C));
            c.RA = 0x801A7724;
            Dispatcher.Call(c, m, c.V0);
            memory.WriteU32((uint)(c.S0 + 0x00000000), 0x00000000);
        }
        // S1 survives the calls, so the same scaled index selects the text argument from the table
        // at 0x801813AC, passed along with A1 = 1.
        c.At = 0x80180000;
        c.At = (uint)(c.At + c.S1);
        c.A0 = memory.ReadU32((uint)(c.At + 0x000013AC));
        c.A1 = 0x00000001;
        c.RA = 0x801A773C;
        RLIB_BottomCornerText(c, m);
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32((uint)(c.A0 - 0x3C48));
        c.RA = 0x801A774C;
        DestroyEntity_rlib(c, m);
        c.RA = memory.ReadU32((uint)(c.SP + 0x18));
        c.S1 = memory.ReadU32((uint)(c.SP + 0x14));
        c.S0 = memory.ReadU32((uint)(c.SP + 0x10));
        c.SP += 0x20;
    }
}
