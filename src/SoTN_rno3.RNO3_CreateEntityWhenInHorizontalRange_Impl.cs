/*
 * Brings layout records into play as two signed words at 2148073472+30984 and +30988 change, using
 * two cursors kept in memory: the word at 2149384192-26508 walks 10-byte records by their first
 * halfword, and the word at 2149384192-26504 walks records by their second halfword.
 * RNO3_InitRoomEntities_Impl loads both cursors from per-room tables, making a weighted random
 * choice for each, and places them. RNO3_UpdateRoomPosition_Impl then calls an edge routine for
 * each non-zero word, chosen by its sign. Each edge routine moves its cursor forward or back and
 * hands every record it steps over to a range check, unless a bit in the table at 2148073472+29736
 * suppresses it. Two flag bytes, at 2149384192-26500 for horizontal and -26496 for vertical,
 * record which way a cursor was last realigned, so a change of direction first realigns the cursor
 * with the matching FindFirst routine.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Takes a record pointer in A0 and passes it on only if its signed first halfword lies
        /// between H-64 (clamped to 0) and H+320, where H is the halfword at 2147942400+12430.
        /// Example: H=100 gives the window 36..420, so a record at 50 goes on to the flag checks
        /// and one at 500 is dropped. The record pointer is kept in A1 for the whole routine, so it
        /// is still in A1 when RNO3_CreateEntityFromLayout is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            // Reserves a 24-byte frame to save RA at SP+16, because the nested call to
            // RNO3_CreateEntityFromLayout overwrites RA.
            c.SP = (uint)(c.SP - 24u);
            c.V1 = (uint)(2147942400u);
            c.V1 = (uint)((ushort)(mem.ReadU16((uint)(uint)(c.V1 + 12430u))));
            mem.WriteU32((uint)(uint)(c.SP + 16u), c.RA);
            c.A1 = (uint)(c.A0);
            // The low edge is tested as a signed 16-bit value. For H=30, H-64 comes out negative
            // after the shift, so A0 is clamped to 0 on the else branch.
            c.V0 = (uint)(c.V1 - 64u);
            c.A0 = (uint)(c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if ((int)(c.V0) >= 0)
            {
                c.A2 = (uint)(c.V1 + 320u);
            }
            else
            {
                c.A2 = (uint)(c.V1 + 320u);
                c.A0 = (uint)(0);
            }
            // Sign-extends the record's first halfword so that it compares correctly against the
            // signed bounds.
            c.V1 = (uint)(unchecked((uint)((int)(short)(ushort)(mem.ReadU16((uint)(c.A1 + 0u))))));
            c.V0 = (uint)(c.A0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // A record left of the low edge is skipped, and control goes straight to the epilogue.
            c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? (uint)1 : (uint)0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.A2 << 16);
            }
            else
            {
                c.V0 = (uint)(c.A2 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                // The upper bound is H+320, truncated to 16 bits and sign-extended. Only a value
                // inside both bounds reaches the flag tests.
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? (uint)1 : (uint)0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 4u))));
                    // 57344 keeps the top three bits of the halfword at record+4. Only two of the
                    // eight patterns lead to a call.
                    c.V1 = (uint)(c.V0 & 57344u);
                    c.V0 = (uint)(32768u);
                    // When the pattern is exactly 32768, the record is dropped; the comparison
                    // here only sets V0.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? (uint)1 : (uint)0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? (uint)1 : (uint)0);
                        // This path covers patterns below 32768. Of these, only 0 continues, and
                        // 8192, 16384 and 24576 are dropped.
                        if (c.V0 == 0u)
                        {
                            if (c.V1 == 0u)
                            {
                                // The byte at record+6 selects a 188-byte slot: the shifts compute
                                // ((b*3*16)-b)*4 = 188*b. For example, b=2 gives
                                // 2147942400+25304+376.
                                c.V1 = (uint)((byte)(mem.ReadU8((uint)(c.A1 + 6u))));
                                c.V0 = (uint)(c.V1 << 1);
                                c.V0 = (uint)((c.V0) + (c.V1));
                                c.V0 = (uint)(c.V0 << 4);
                                c.V0 = (uint)((c.V0) - (c.V1));
                                c.V0 = (uint)(c.V0 << 2);
                                c.V1 = (uint)(2147942400u);
                                c.V1 = (uint)((c.V1) + (25304u));
                                c.A0 = (uint)((c.V0) + (c.V1));
                                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.A0 + 38u))));
                                // For pattern 0, the record is created only when the halfword at
                                // slot+38 is zero, so an occupied slot blocks it.
                                if (c.V0 == 0u)
                                {
                                    c.RA = 2149277060u;
                                    RNO3_CreateEntityFromLayout((CpuContext)c, m);
                                }
                            }
                        }
                        else
                        {
                            // Among patterns above 32768, only 40960 is created, and it is created
                            // without the slot+38 check. The slot address is computed the same way
                            // as above.
                            c.V0 = (uint)(40960u);
                            if (c.V1 == c.V0)
                            {
                                c.V0 = (uint)((byte)(mem.ReadU8((uint)(c.A1 + 6u))));
                                c.A0 = (uint)(c.V0 << 1);
                                c.A0 = (uint)((c.A0) + (c.V0));
                                c.A0 = (uint)(c.A0 << 4);
                                c.A0 = (uint)((c.A0) - (c.V0));
                                c.A0 = (uint)(c.A0 << 2);
                                c.V0 = (uint)(2147942400u);
                                c.V0 = (uint)((c.V0) + (25304u));
                                c.A0 = (uint)((c.A0) + (c.V0));
                                c.RA = 2149277060u;
                                RNO3_CreateEntityFromLayout((CpuContext)c, m);
                            }
                        }
                    }
                }
            }
            // Restores RA and releases the frame on every path, including the ones that skip
            // creation.
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
            return;
        }
            }

        /// <summary>
        /// Moves the horizontal cursor forward to the first record whose first halfword is at least
        /// the sign-extended A0. The cursor is left pointing at that record. Records holding 65534
        /// are always stepped over. The halfword is zero-extended, so 65535 is never below any
        /// 16-bit A0 and always stops the scan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_FindFirstEntityToTheRight(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.A1 = (uint)(65534u);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll((CpuContext)c, m);
                c.V1 = (uint)(2149384192u);
                c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 26508u)));
                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.V1 + 0u))));
                // A 65534 record never ends the scan, whatever the comparison gives.
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? (uint)1 : (uint)0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? (uint)1 : (uint)0);
                    if (c.V0 == 0u) break;
                }
                // Records are 10 bytes apart. The cursor is written back to memory each step, so
                // callers see the position where the scan stopped.
                c.V0 = (uint)((c.V1) + (10u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26508u)), c.V0);
            }
            return;
        }
            }

        /// <summary>
        /// Moves the horizontal cursor backward to the first record whose first halfword is at most
        /// the sign-extended A0, or that holds 65534. Records holding 65535 are stepped over. The
        /// cursor stays on the record where the scan stopped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.A3 = (uint)(65535u);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)(65534u);
            while (true)
            {
                Interrupts.Poll((CpuContext)c, m);
                c.A1 = (uint)(2149384192u);
                c.A1 = (uint)(mem.ReadU32((uint)(c.A1 - 26508u)));
                c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 0u))));
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? (uint)1 : (uint)0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? (uint)1 : (uint)0);
                    // The check for 65534 is needed because, zero-extended, 65534 is always
                    // greater than A0 and so would otherwise keep the scan moving backward.
                    if (c.V0 == 0u || c.V1 == c.A2) break;
                }
                c.V0 = (uint)((c.A1) - (10u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26508u)), c.V0);
            }
            return;
        }
            }

        /// <summary>
        /// Creates records entering from the right. The scan runs forward from the horizontal
        /// cursor while each record's first halfword is at most the sign-extended A0, and stops at
        /// a 65535 record. S0 and S1 are callee-saved registers, so they are stored in the frame
        /// and restored before the return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_CreateEntitiesToTheRight(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.V0 = (uint)(2149384192u);
            c.V0 = (uint)((byte)(mem.ReadU8((uint)(c.V0 - 26500u))));
            c.SP = (uint)(c.SP - 32u);
            mem.WriteU32((uint)(uint)(c.SP + 16u), c.S0);
            c.S0 = (uint)(c.A0);
            mem.WriteU32((uint)(uint)(c.SP + 24u), c.RA);
            // A non-zero flag at 2149384192-26500 means the cursor was last realigned for a
            // backward scan. It is first moved forward to A0 minus the halfword at
            // 2148073472+30984, and the flag is then cleared.
            if (c.V0 == 0u)
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
            }
            else
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
                c.A0 = (uint)(2148073472u);
                c.A0 = (uint)((ushort)(mem.ReadU16((uint)(c.A0 + 30984u))));
                c.A0 = (uint)((c.S0) - (c.A0));
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149277300u;
                RNO3_FindFirstEntityToTheRight((CpuContext)c, m);
                c.At = (uint)(2149384192u);
                mem.WriteU8((uint)((uint)(c.At - 26500u)), (byte)0);
            }
            c.V0 = (uint)(c.S0 << 16);
            c.S0 = (uint)((int)c.V0 >> 16);
            // S1 is the base of a bit table with one bit per layout index. A set bit stops that
            // record from being passed on.
            c.S1 = (uint)(2148073472u);
            c.S1 = (uint)((c.S1) + (29736u));
            while (true)
            {
                Interrupts.Poll((CpuContext)c, m);
                c.A1 = (uint)(2149384192u);
                c.A1 = (uint)(mem.ReadU32((uint)(c.A1 - 26508u)));
                c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 0u))));
                c.V0 = (uint)(65535u);
                // A 65535 record ends the scan and is not consumed, so the next call starts from
                // it again.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? (uint)1 : (uint)0);
                    break;
                }
                c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? (uint)1 : (uint)0);
                // The loop stops at the first record beyond the edge. That record stays under the
                // cursor for the next call.
                if (c.V0 != 0u) break;
                // Takes the high byte of the halfword at record+6 and subtracts 1 modulo 256 by
                // adding 255. Example: a byte of 37 gives index 36, and a byte of 0 gives 255.
                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 6u))));
                c.V0 = (uint)(c.V0 >> 8);
                c.A0 = (uint)((c.V0) + (255u));
                c.V1 = (uint)(c.A0 & 255u);
                c.V0 = (uint)(255u);
                // An index byte of 0 (255 after the subtraction) has no bit in the table, so the
                // record is always passed to the vertical range check.
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)((c.V1) >> (5 & 31));
                    c.A0 = (uint)(c.A1);
                    c.RA = 2149277436u;
                    RNO3_CreateEntityWhenInVerticalRange((CpuContext)c, m);
                }
                else
                {
                    // The bit is found with index>>5 for the word (each word is 4 bytes) and
                    // index&31 for the bit. Since (b+255)&31 equals (b-1)&31, index 36 tests bit 4
                    // of word 1.
                    c.V1 = (uint)((c.V1) >> (5 & 31));
                    c.V1 = (uint)(c.V1 << 2);
                    c.V1 = (uint)((c.V1) + (c.S1));
                    c.A0 = (uint)(c.A0 & 31u);
                    c.V0 = (uint)(1u);
                    c.V1 = (uint)(mem.ReadU32((uint)(c.V1 + 0u)));
                    c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
                    c.V0 = (uint)(c.V0 & c.V1);
                    if (c.V0 == 0u)
                    {
                        c.A0 = (uint)(c.A1);
                        c.RA = 2149277436u;
                        RNO3_CreateEntityWhenInVerticalRange((CpuContext)c, m);
                    }
                }
                // The cursor is read again from memory, not taken from A1, before moving forward
                // by 10. This is needed because the called routine does not keep A1.
                c.V0 = (uint)(2149384192u);
                c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 26508u)));
                c.V0 = (uint)((c.V0) + (10u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26508u)), c.V0);
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
            return;
        }
            }

        /// <summary>
        /// Mirrors RNO3_CreateEntitiesToTheRight in the backward direction. It clamps a negative
        /// sign-extended A0 to 0, moves the cursor back 10 bytes at a time while records are not
        /// below that edge, and stops at a 65534 record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.SP = (uint)(c.SP - 32u);
            mem.WriteU32((uint)(uint)(c.SP + 16u), c.S0);
            c.S0 = (uint)(c.A0);
            c.A0 = (uint)(c.A0 << 16);
            mem.WriteU32((uint)(uint)(c.SP + 24u), c.RA);
            // The clamped S0 serves both as the realignment target and as the loop bound.
            if ((int)(c.A0) >= 0)
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
            }
            else
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
                c.S0 = (uint)(0);
            }
            c.V0 = (uint)(2149384192u);
            c.V0 = (uint)((byte)(mem.ReadU8((uint)(c.V0 - 26500u))));
            // A zero flag means the cursor was last set up for forward scanning. It is moved back
            // to S0 minus the halfword at 2148073472+30984, and the flag is set to 1 so the next
            // rightward call knows to realign.
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.S0 << 16);
            }
            else
            {
                c.V0 = (uint)(c.S0 << 16);
                c.A0 = (uint)(2148073472u);
                c.A0 = (uint)((ushort)(mem.ReadU16((uint)(c.A0 + 30984u))));
                c.A0 = (uint)((c.S0) - (c.A0));
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149277572u;
                RNO3_FindFirstEntityToTheLeft((CpuContext)c, m);
                c.V0 = (uint)(1u);
                c.At = (uint)(2149384192u);
                mem.WriteU8((uint)((uint)(c.At - 26500u)), (byte)c.V0);
                c.V0 = (uint)(c.S0 << 16);
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = (uint)(2148073472u);
            c.S1 = (uint)((c.S1) + (29736u));
            while (true)
            {
                Interrupts.Poll((CpuContext)c, m);
                c.A1 = (uint)(2149384192u);
                c.A1 = (uint)(mem.ReadU32((uint)(c.A1 - 26508u)));
                c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 0u))));
                c.V0 = (uint)(65534u);
                // A 65534 record ends the backward scan. This is the end that
                // FindFirstEntityToTheLeft also stops at.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? (uint)1 : (uint)0);
                    break;
                }
                c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? (uint)1 : (uint)0);
                // Stops at the first record below the edge, so it stays under the cursor.
                if (c.V0 != 0u) break;
                // Uses the same index byte and bit-table test as the rightward scan.
                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 6u))));
                c.V0 = (uint)(c.V0 >> 8);
                c.A0 = (uint)((c.V0) + (255u));
                c.V1 = (uint)(c.A0 & 255u);
                c.V0 = (uint)(255u);
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)((c.V1) >> (5 & 31));
                    c.A0 = (uint)(c.A1);
                    c.RA = 2149277712u;
                    RNO3_CreateEntityWhenInVerticalRange((CpuContext)c, m);
                }
                else
                {
                    c.V1 = (uint)((c.V1) >> (5 & 31));
                    c.V1 = (uint)(c.V1 << 2);
                    c.V1 = (uint)((c.V1) + (c.S1));
                    c.A0 = (uint)(c.A0 & 31u);
                    c.V0 = (uint)(1u);
                    c.V1 = (uint)(mem.ReadU32((uint)(c.V1 + 0u)));
                    c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
                    c.V0 = (uint)(c.V0 & c.V1);
                    if (c.V0 == 0u)
                    {
                        c.A0 = (uint)(c.A1);
                        c.RA = 2149277712u;
                        RNO3_CreateEntityWhenInVerticalRange((CpuContext)c, m);
                    }
                }
                // Moves back one 10-byte record, reading the cursor again from memory because the
                // call may have clobbered A1.
                c.V0 = (uint)(2149384192u);
                c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 26508u)));
                c.V0 = (uint)((c.V0) - (10u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26508u)), c.V0);
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
            return;
        }
            }

        /// <summary>
        /// Moves the vertical cursor forward in the same way as RNO3_FindFirstEntityToTheRight, but
        /// compares each record's second halfword (offset +2) against the sign-extended A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_FindFirstEntityAbove(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.A1 = (uint)(65534u);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll((CpuContext)c, m);
                c.V1 = (uint)(2149384192u);
                c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 26504u)));
                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.V1 + 2u))));
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? (uint)1 : (uint)0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? (uint)1 : (uint)0);
                    if (c.V0 == 0u) break;
                }
                c.V0 = (uint)((c.V1) + (10u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26504u)), c.V0);
            }
            return;
        }
            }

        /// <summary>
        /// Moves the vertical cursor backward in the same way as RNO3_FindFirstEntityToTheLeft,
        /// using the second halfword. It steps over 65535 records and stops at 65534 or at a value
        /// at most A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_FindFirstEntityBelow(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.A3 = (uint)(65535u);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)(65534u);
            while (true)
            {
                Interrupts.Poll((CpuContext)c, m);
                c.A1 = (uint)(2149384192u);
                c.A1 = (uint)(mem.ReadU32((uint)(c.A1 - 26504u)));
                c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 2u))));
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? (uint)1 : (uint)0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? (uint)1 : (uint)0);
                    if (c.V0 == 0u || c.V1 == c.A2) break;
                }
                c.V0 = (uint)((c.A1) - (10u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26504u)), c.V0);
            }
            return;
        }
            }

        /// <summary>
        /// Vertical counterpart of RNO3_CreateEntitiesToTheRight. It scans forward on the halfword
        /// at +2 and passes records to RNO3_CreateEntityWhenInHorizontalRange. Its flag byte is at
        /// 2149384192-26496, and realignment uses the halfword at 2148073472+30988.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_CreateEntitiesAbove(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.V0 = (uint)(2149384192u);
            c.V0 = (uint)((byte)(mem.ReadU8((uint)(c.V0 - 26496u))));
            c.SP = (uint)(c.SP - 32u);
            mem.WriteU32((uint)(uint)(c.SP + 16u), c.S0);
            c.S0 = (uint)(c.A0);
            mem.WriteU32((uint)(uint)(c.SP + 24u), c.RA);
            // Realigns only when the vertical flag says the last realignment was backward, then
            // clears that flag.
            if (c.V0 == 0u)
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
            }
            else
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
                c.A0 = (uint)(2148073472u);
                c.A0 = (uint)((ushort)(mem.ReadU16((uint)(c.A0 + 30988u))));
                c.A0 = (uint)((c.S0) - (c.A0));
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149277992u;
                RNO3_FindFirstEntityAbove((CpuContext)c, m);
                c.At = (uint)(2149384192u);
                mem.WriteU8((uint)((uint)(c.At - 26496u)), (byte)0);
            }
            c.V0 = (uint)(c.S0 << 16);
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = (uint)(2148073472u);
            c.S1 = (uint)((c.S1) + (29736u));
            while (true)
            {
                Interrupts.Poll((CpuContext)c, m);
                c.A1 = (uint)(2149384192u);
                c.A1 = (uint)(mem.ReadU32((uint)(c.A1 - 26504u)));
                c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 2u))));
                c.V0 = (uint)(65535u);
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? (uint)1 : (uint)0);
                    break;
                }
                c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? (uint)1 : (uint)0);
                if (c.V0 != 0u) break;
                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 6u))));
                c.V0 = (uint)(c.V0 >> 8);
                c.A0 = (uint)((c.V0) + (255u));
                c.V1 = (uint)(c.A0 & 255u);
                c.V0 = (uint)(255u);
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)((c.V1) >> (5 & 31));
                    c.A0 = (uint)(c.A1);
                    c.RA = 2149278128u;
                    RNO3_CreateEntityWhenInHorizontalRange((CpuContext)c, m);
                }
                else
                {
                    c.V1 = (uint)((c.V1) >> (5 & 31));
                    c.V1 = (uint)(c.V1 << 2);
                    c.V1 = (uint)((c.V1) + (c.S1));
                    c.A0 = (uint)(c.A0 & 31u);
                    c.V0 = (uint)(1u);
                    c.V1 = (uint)(mem.ReadU32((uint)(c.V1 + 0u)));
                    c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
                    c.V0 = (uint)(c.V0 & c.V1);
                    if (c.V0 == 0u)
                    {
                        c.A0 = (uint)(c.A1);
                        c.RA = 2149278128u;
                        RNO3_CreateEntityWhenInHorizontalRange((CpuContext)c, m);
                    }
                }
                c.V0 = (uint)(2149384192u);
                c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 26504u)));
                c.V0 = (uint)((c.V0) + (10u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26504u)), c.V0);
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
            return;
        }
            }

        /// <summary>
        /// Vertical counterpart of RNO3_CreateEntitiesToTheLeft. It clamps a negative edge to 0,
        /// realigns backward when the vertical flag is 0 and then sets the flag to 1, and moves
        /// back until a 65534 record or a value below the edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_CreateEntitiesBelow(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.SP = (uint)(c.SP - 32u);
            mem.WriteU32((uint)(uint)(c.SP + 16u), c.S0);
            c.S0 = (uint)(c.A0);
            c.A0 = (uint)(c.A0 << 16);
            mem.WriteU32((uint)(uint)(c.SP + 24u), c.RA);
            if ((int)(c.A0) >= 0)
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
            }
            else
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
                c.S0 = (uint)(0);
            }
            c.V0 = (uint)(2149384192u);
            c.V0 = (uint)((byte)(mem.ReadU8((uint)(c.V0 - 26496u))));
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.S0 << 16);
            }
            else
            {
                c.V0 = (uint)(c.S0 << 16);
                c.A0 = (uint)(2148073472u);
                c.A0 = (uint)((ushort)(mem.ReadU16((uint)(c.A0 + 30988u))));
                c.A0 = (uint)((c.S0) - (c.A0));
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149278264u;
                RNO3_FindFirstEntityBelow((CpuContext)c, m);
                c.V0 = (uint)(1u);
                c.At = (uint)(2149384192u);
                mem.WriteU8((uint)((uint)(c.At - 26496u)), (byte)c.V0);
                c.V0 = (uint)(c.S0 << 16);
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = (uint)(2148073472u);
            c.S1 = (uint)((c.S1) + (29736u));
            while (true)
            {
                Interrupts.Poll((CpuContext)c, m);
                c.A1 = (uint)(2149384192u);
                c.A1 = (uint)(mem.ReadU32((uint)(c.A1 - 26504u)));
                c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 2u))));
                c.V0 = (uint)(65534u);
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? (uint)1 : (uint)0);
                    break;
                }
                c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? (uint)1 : (uint)0);
                if (c.V0 != 0u) break;
                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 6u))));
                c.V0 = (uint)(c.V0 >> 8);
                c.A0 = (uint)((c.V0) + (255u));
                c.V1 = (uint)(c.A0 & 255u);
                c.V0 = (uint)(255u);
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)((c.V1) >> (5 & 31));
                    c.A0 = (uint)(c.A1);
                    c.RA = 2149278404u;
                    RNO3_CreateEntityWhenInHorizontalRange((CpuContext)c, m);
                }
                else
                {
                    c.V1 = (uint)((c.V1) >> (5 & 31));
                    c.V1 = (uint)(c.V1 << 2);
                    c.V1 = (uint)((c.V1) + (c.S1));
                    c.A0 = (uint)(c.A0 & 31u);
                    c.V0 = (uint)(1u);
                    c.V1 = (uint)(mem.ReadU32((uint)(c.V1 + 0u)));
                    c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
                    c.V0 = (uint)(c.V0 & c.V1);
                    if (c.V0 == 0u)
                    {
                        c.A0 = (uint)(c.A1);
                        c.RA = 2149278404u;
                        RNO3_CreateEntityWhenInHorizontalRange((CpuContext)c, m);
                    }
                }
                c.V0 = (uint)(2149384192u);
                c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 26504u)));
                c.V0 = (uint)((c.V0) - (10u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26504u)), c.V0);
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
            return;
        }
            }

        /// <summary>
        /// Runs the full initialisation first, so WidescreenPatch.PostInitRoomEntities sees cursors
        /// and flags that are already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_InitRoomEntities(CpuContext c, IMemory m)
        {
            RNO3_InitRoomEntities_Impl(c, m);
            Recompiled.WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Takes a room index in A0 and reads two 32-bit table pointers at 2149056512+4*index+1516
        /// and +1728 as the initial horizontal and vertical cursors. If the horizontal list does
        /// not begin with 65534, it chooses a weighted variant, then clears both flags and places
        /// the cursors around the window derived from the halfwords at 2147942400+12430 and +12434.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_InitRoomEntities_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.SP = (uint)(c.SP - 32u);
            // The index is scaled by 4 because both tables hold 4-byte pointers.
            c.A0 = (uint)(c.A0 << 2);
            mem.WriteU32((uint)(uint)(c.SP + 24u), c.RA);
            mem.WriteU32((uint)(uint)(c.SP + 20u), c.S1);
            mem.WriteU32((uint)(uint)(c.SP + 16u), c.S0);
            c.At = (uint)(2149056512u);
            c.At = (uint)((c.At) + (c.A0));
            c.A1 = (uint)(mem.ReadU32((uint)(c.At + 1516u)));
            c.At = (uint)(2149056512u);
            c.At = (uint)((c.At) + (c.A0));
            c.V0 = (uint)(mem.ReadU32((uint)(c.At + 1728u)));
            // S1+10 and S1+14 are the same halfwords that the range check and
            // RNO3_UpdateRoomPosition_Impl read.
            c.S1 = (uint)(2147942400u);
            c.S1 = (uint)((c.S1) + (12420u));
            c.At = (uint)(2149384192u);
            mem.WriteU32((uint)((uint)(c.At - 26508u)), c.A1);
            c.At = (uint)(2149384192u);
            mem.WriteU32((uint)((uint)(c.At - 26504u)), c.V0);
            c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.A1 + 0u))));
            c.V0 = (uint)(65534u);
            // A leading 65534 means there is no variant list, so both cursors stay at the table
            // pointers.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((c.A1) + (2u));
            }
            else
            {
                c.V0 = (uint)((c.A1) + (2u));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26508u)), c.V0);
                c.RA = 2149278560u;
                // The low byte of Random_rno3's result, 0..255, is the roll. A1 counts how many
                // entries are skipped.
                Random_rno3((CpuContext)c, m);
                c.A0 = (uint)(c.V0 & 255u);
                c.A1 = (uint)(0u);
                while (true)
                {
                    Interrupts.Poll((CpuContext)c, m);
                    c.V1 = (uint)(2149384192u);
                    c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 26508u)));
                    c.V0 = (uint)((c.V1) + (2u));
                    c.At = (uint)(2149384192u);
                    mem.WriteU32((uint)((uint)(c.At - 26508u)), c.V0);
                    c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.V1 + 0u))));
                    // Each 6-byte entry begins with a weight that is subtracted from the roll. The
                    // first entry that makes the 16-bit remainder negative is chosen. Example: a
                    // roll of 200 with weights 100 and 150 gives 100, then -50, so entry 1 is
                    // picked.
                    c.V0 = (uint)((c.A0) - (c.V0));
                    c.A0 = (uint)(c.V0);
                    c.V0 = (uint)(c.V0 << 16);
                    if ((int)(c.V0) < 0)
                    {
                        c.V0 = (uint)((c.V1) + (6u));
                        break;
                    }
                    c.V0 = (uint)((c.V1) + (6u));
                    c.At = (uint)(2149384192u);
                    mem.WriteU32((uint)((uint)(c.At - 26508u)), c.V0);
                    c.A1 = (uint)((c.A1) + (1u));
                }
                // The chosen entry stores a 32-bit pointer as two halfwords, low at +2 and high at
                // +4. The pointer is assembled here and becomes the horizontal cursor.
                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.V1 + 4u))));
                c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.V1 + 2u))));
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)((c.V0) + (c.V1));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26508u)), c.V0);
                // The vertical list uses the same choice. It starts 4 bytes in and has one 4-byte
                // entry per variant, so A1=1 selects base+8. Shifting left 16 and then right 14
                // sign-extends the count and multiplies it by 4.
                c.V0 = (uint)(c.A1 << 16);
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = (uint)(2149384192u);
                c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 26504u)));
                c.V0 = (uint)((c.V0) + (4u));
                c.V0 = (uint)((c.V0) + (c.V1));
                c.V1 = (uint)((ushort)(mem.ReadU16((uint)(c.V0 + 2u))));
                c.At = (uint)(2149384192u);
                // This store is overwritten a few lines later by the pointer assembled from that
                // entry's two halfwords.
                mem.WriteU32((uint)((uint)(c.At - 26504u)), c.V0);
                c.V0 = (uint)((ushort)(mem.ReadU16((uint)(c.V0 + 0u))));
                c.V1 = (uint)(c.V1 << 16);
                c.V1 = (uint)((c.V1) + (c.V0));
                c.At = (uint)(2149384192u);
                mem.WriteU32((uint)((uint)(c.At - 26504u)), c.V1);
            }
            // Computes the same window as the range check: low edge H-64, clamped to 0 when
            // negative as a 16-bit value, and high edge H+320.
            c.A0 = (uint)((ushort)(mem.ReadU16((uint)(c.S1 + 10u))));
            c.V0 = (uint)((c.A0) - (64u));
            c.A1 = (uint)(c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if ((int)(c.V0) >= 0)
            {
                c.S0 = (uint)((c.A0) + (320u));
            }
            else
            {
                c.S0 = (uint)((c.A0) + (320u));
                c.A1 = (uint)(0);
            }
            c.A0 = (uint)(c.A1 << 16);
            c.At = (uint)(2149384192u);
            // Both flags start at 0, marking the cursors as realigned for forward scanning. A
            // later backward call will therefore realign first.
            mem.WriteU8((uint)((uint)(c.At - 26500u)), (byte)0);
            c.At = (uint)(2149384192u);
            mem.WriteU8((uint)((uint)(c.At - 26496u)), (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149278776u;
            // Places the horizontal cursor at the low edge, then dispatches to the routine at
            // 2149277240 with the high edge. This is the same target that
            // RNO3_UpdateRoomPosition_Impl uses for a positive horizontal word.
            RNO3_FindFirstEntityToTheRight((CpuContext)c, m);
            c.A0 = (uint)(c.S0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149278788u;
            Dispatcher.Call(c, m, 2149277240u);
            // Only places the vertical cursor, at the halfword at S1+14 plus 288. No vertical
            // creation pass runs here.
            c.A0 = (uint)((ushort)(mem.ReadU16((uint)(c.S1 + 14u))));
            c.A0 = (uint)((c.A0) + (288u));
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149278812u;
            RNO3_FindFirstEntityAbove((CpuContext)c, m);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
            return;
        }
            }

        /// <summary>
        /// PreHook.Run returning false skips the original update entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_UpdateRoomPosition(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            RNO3_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Checks the signed word at 2148073472+30984 and then the one at +30988. For each non-zero
        /// word, it calls the forward or backward edge routine with the matching edge of the
        /// window. Horizontal handling always runs before vertical.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void RNO3_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
        {
            c.V0 = (uint)(2148073472u);
            c.V0 = (uint)(mem.ReadU32((uint)(c.V0 + 30984u)));
            c.SP = (uint)(c.SP - 24u);
            mem.WriteU32((uint)(uint)(c.SP + 16u), c.S0);
            c.S0 = (uint)(2147942400u);
            c.S0 = (uint)((c.S0) + (12420u));
            // A zero horizontal word skips horizontal work, so neither the cursor nor the flag
            // changes.
            if (c.V0 == 0u)
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.RA);
            }
            else
            {
                mem.WriteU32((uint)(uint)(c.SP + 20u), c.RA);
                c.A0 = (uint)(2147942400u);
                c.A0 = (uint)((ushort)(mem.ReadU16((uint)(c.A0 + 12430u))));
                // A positive word feeds the far edge H+320 to the routine at 2149277240. A
                // negative word feeds H-64 to the leftward routine, which does the clamp itself.
                // Example: H=500 gives 820 or 436.
                if ((int)(c.V0) > 0)
                {
                    c.A0 = (uint)((c.A0) + (320u));
                    c.A0 = (uint)(c.A0 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149278900u;
                    Dispatcher.Call(c, m, 2149277240u);
                }
                else
                {
                    c.A0 = (uint)((c.A0) - (64u));
                    c.A0 = (uint)(c.A0 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149278924u;
                    RNO3_CreateEntitiesToTheLeft((CpuContext)c, m);
                }
            }
            c.V0 = (uint)(2148073472u);
            c.V0 = (uint)(mem.ReadU32((uint)(c.V0 + 30988u)));
            if (c.V0 != 0u)
            {
                c.A0 = (uint)((ushort)(mem.ReadU16((uint)(c.S0 + 14u))));
                // A positive vertical word uses the halfword at 2147942400+12434 plus 288 with
                // RNO3_CreateEntitiesAbove. A negative word uses that halfword minus 64 with
                // RNO3_CreateEntitiesBelow.
                if ((int)(c.V0) > 0)
                {
                    c.A0 = (uint)((c.A0) + (288u));
                    c.A0 = (uint)(c.A0 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149278972u;
                    RNO3_CreateEntitiesAbove((CpuContext)c, m);
                }
                else
                {
                    c.A0 = (uint)((c.A0) - (64u));
                    c.A0 = (uint)(c.A0 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149278996u;
                    RNO3_CreateEntitiesBelow((CpuContext)c, m);
                }
            }
            // Restores RA and S0, which held the base for the two window halfwords, before
            // returning.
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
            return;
        }
            }


    }
}
