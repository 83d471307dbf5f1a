/*
 * Spawns layout entities as a view window moves, working on CPU registers held in a CpuContext and
 * on PSMemory. Two layout lists of 10-byte records are walked by cursors stored at 0x801ADC40
 * (compared on each record's halfword at +0) and 0x801ADC44 (compared on the halfword at +2);
 * 0xFFFE marks the low end of a list and 0xFFFF the high end. RBO2_InitRoomEntities_Impl picks the
 * lists, seeks both cursors and spawns the records already inside the horizontal window. After
 * that, RBO2_UpdateRoomPosition_Impl uses the sign of the movement words at 0x80097908 and
 * 0x8009790C to run one of the four CreateEntities scans. The flag bytes at 0x801ADC48 and
 * 0x801ADC4C record which way each cursor last scanned, so a change of direction re-seeks the
 * cursor first.
 */
using System;
using System.Buffers.Binary;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Context.CpuContext;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_rbo2
    {
        /// <summary>
        /// Takes a record pointer in A0 and spawns it only if its signed halfword at +0 lies within
        /// [X-64, X+320], where X is the halfword at 0x8007308E and the left edge is clamped at 0.
        /// For example, X = 30 gives the window 0..350, so a record at 340 passes and one at 351
        /// does not. The top three bits of the halfword at +4 then decide the case: 0x0000 spawns
        /// only when a slot's +38 halfword is zero, 0xA000 always spawns, and every other value is
        /// ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntityWhenInHorizontalRange_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast requires the memory passed in to be a PSMemory; any other IMemory throws
            // InvalidCastException here.
            var memory = (PSMemory)m;
            // Opens a 24-byte frame, and only the slot at SP+16 is used: it keeps RA across the
            // nested spawn call.
            c.SP = c.SP - 24; // 0xFFFFFFE8
            c.V1 = 2147942400; // 0x80070000
            c.V1 = memory.ReadU16((uint)(c.V1 + 12430)); // 0x0000308E
            // The record pointer moves to A1 because A0 is reused for the left edge and later for
            // the spawn argument.
            c.A1 = c.A0;
            memory.WriteU32((uint)(c.SP + 16), c.RA);
            // The left edge is X-64. Shifting by 16 tests bit 15, so a result that is negative as
            // a 16-bit value is clamped to 0 below.
            c.V0 = c.V1 - 64; // 0xFFFFFFC0
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 320; // 0x00000140
            }
            else
            {
                c.A2 = c.V1 + 320; // 0x00000140
                c.A0 = 0;
            }
            // Unlike the scan loops, this read sign-extends the record coordinate, so values
            // 0x8000 to 0xFFFF compare as negative.
            c.V1 = (uint)(short)memory.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A record left of the window falls straight through to the epilogue; the shift in
            // this branch is all that runs on that path.
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // A record beyond X+320 is skipped in the same way. Both edges are inclusive.
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = memory.ReadU16((uint)(c.A1 + 4));
                    // Keeps the top three bits of the halfword at +4, giving one of 0x0000,
                    // 0x2000, and so on up to 0xE000.
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768; // 0x00008000
                    if (c.V1 == c.V0)
                    {
                        // The value 0x8000 only performs this comparison and spawns nothing.
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        // Values below 0x8000 arrive here, and of those only 0x0000 goes on, so
                        // 0x2000, 0x4000 and 0x6000 are dropped.
                        if (c.V0 == 0)
                        {
                            if (c.V1 == 0)
                            {
                                // Scales the byte b at +6 by 188 through shifts: 3b, then 48b,
                                // then 47b, then 188b. For b = 3 that is 564, giving the slot
                                // address 0x800762D8 + 564 = 0x8007650C.
                                c.V1 = memory.ReadU8((uint)(c.A1 + 6));
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2147942400; // 0x80070000
                                c.V1 = c.V1 + 25304; // 0x000062D8
                                c.A0 = c.V0 + c.V1;
                                // The spawn happens only while the halfword at +38 of that slot is
                                // zero. A0 still holds the slot address, and the layout record
                                // stays in A1.
                                c.V0 = memory.ReadU16((uint)(c.A0 + 38));
                                if (c.V0 == 0)
                                {
                                    // Before each nested call, RA is set to the return address
                                    // that call expects; the frame slot at SP+16 preserves the
                                    // caller's value.
                                    c.RA = 0x801A3954;
                                    RBO2_CreateEntityFromLayout(c, m);
                                }
                            }
                        }
                        else
                        {
                            c.V0 = 40960; // 0x0000A000
                            // Above 0x8000, only 0xA000 spawns, and it skips the +38 check; 0xC000
                            // and 0xE000 are dropped.
                            if (c.V1 == c.V0)
                            {
                                // Same 188-byte slot computation as in the 0x0000 case, built
                                // directly in A0.
                                c.V0 = memory.ReadU8((uint)(c.A1 + 6));
                                c.A0 = c.V0 << 1;
                                c.A0 = c.A0 + c.V0;
                                c.A0 = c.A0 << 4;
                                c.A0 = c.A0 - c.V0;
                                c.A0 = c.A0 << 2;
                                c.V0 = 2147942400; // 0x80070000
                                c.V0 = c.V0 + 25304; // 0x000062D8
                                c.A0 = c.A0 + c.V0;
                                c.RA = 0x801A3954;
                                RBO2_CreateEntityFromLayout(c, m);
                            }
                        }
                    }
                }
            }
            // Restores RA and releases the frame on every path, including the paths that skip the
            // spawn.
            c.RA = memory.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24; // 0x00000018
        }

        /// <summary>
        /// Advances the cursor at 0x801ADC40 until its record's +0 halfword is at least the signed
        /// 16-bit target in A0, skipping 0xFFFE markers. The cursor is left on that record, which
        /// may be the 0xFFFF end marker, since 65535 exceeds every sign-extended target. Nothing is
        /// spawned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_FindFirstEntityToTheRight(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            // 0xFFFE needs the explicit equality test below: 65534 is above every sign-extended
            // target, so without the test the scan would stop on the marker.
            c.A1 = 65534; // 0x0000FFFE
            // Truncates the target to signed 16 bits; for example, 0xFFC0 becomes -64.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                // Interrupts.Poll is called at the top of every iteration of each loop in this
                // file.
                Poll(c, m);
                c.V1 = 2149253120; // 0x801B0000
                c.V1 = memory.ReadU32((uint)(c.V1 - 9152)); // 0xFFFFDC40
                // Record coordinates are read unsigned here, so the comparison treats them as
                // values from 0 to 65535.
                c.V0 = memory.ReadU16((uint)c.V1);
                if (c.V0 == c.A1)
                {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                }
                // Steps over one 10-byte record. The cursor lives only in memory, so each pass
                // reloads it from there.
                c.V0 = c.V1 + 10; // 0x0000000A
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9152), c.V0); // 0xFFFFDC40
            }
        }

        /// <summary>
        /// Moves the cursor at 0x801ADC40 backward until its record's +0 halfword is at most the
        /// signed target in A0. It steps over 0xFFFF end markers, stops on a 0xFFFE start marker,
        /// and leaves the cursor on the stopping record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_FindFirstEntityToTheLeft(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.A3 = 65535; // 0x0000FFFF
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534; // 0x0000FFFE
            while (true)
            {
                Poll(c, m);
                c.A1 = 2149253120; // 0x801B0000
                c.A1 = memory.ReadU32((uint)(c.A1 - 9152)); // 0xFFFFDC40
                c.V1 = memory.ReadU16((uint)c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                    // The 0xFFFE test is needed here because 65534 is greater than every
                    // sign-extended target, so the scan would otherwise keep moving past the start
                    // of the list.
                    if (c.V0 == 0 || c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 10; // 0xFFFFFFF6
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9152), c.V0); // 0xFFFFDC40
            }
        }

        /// <summary>
        /// Spawns each record from the cursor rightward whose +0 halfword is at most the signed
        /// edge in A0. The cursor is left on the first record past the edge, or on the 0xFFFF end
        /// marker. If the flag at 0x801ADC48 shows a leftward last scan, the cursor is first
        /// re-seeked forward and the flag is cleared. A bitset filters records before they reach
        /// RBO2_CreateEntityWhenInVerticalRange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntitiesToTheRight(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.V0 = 2149253120; // 0x801B0000
            c.V0 = memory.ReadU8((uint)(c.V0 - 9144)); // 0xFFFFDC48
            c.SP = c.SP - 32; // 0xFFFFFFE0
            // S0 and S1 are saved and then restored with RA at the end; S0 carries the edge across
            // the nested calls.
            memory.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((uint)(c.SP + 24), c.RA);
            if (c.V0 == 0)
            {
                memory.WriteU32((uint)(c.SP + 20), c.S1);
            }
            else
            {
                memory.WriteU32((uint)(c.SP + 20), c.S1);
                c.A0 = 2148073472; // 0x80090000
                // Only the low 16 bits of the movement word are read. S0 minus that value is
                // truncated to a signed 16-bit seek target.
                c.A0 = memory.ReadU16((uint)(c.A0 + 30984)); // 0x00007908
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A3A44;
                RBO2_FindFirstEntityToTheRight(c, m);
                c.At = 2149253120; // 0x801B0000
                // Zero in this flag means the cursor is positioned for rightward scans; the
                // leftward routine sets it to 1.
                memory.WriteU8((uint)(c.At - 9144), (byte)0); // 0xFFFFDC48
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472; // 0x80090000
            // S1 points at a bitset of 32-bit words at 0x80097428 that suppresses records by the
            // number stored in their +7 byte.
            c.S1 = c.S1 + 29736; // 0x00007428
            while (true)
            {
                Poll(c, m);
                c.A1 = 2149253120; // 0x801B0000
                c.A1 = memory.ReadU32((uint)(c.A1 - 9152)); // 0xFFFFDC40
                c.V1 = memory.ReadU16((uint)c.A1);
                c.V0 = 65535; // 0x0000FFFF
                // The 0xFFFF end marker ends the scan, leaving the cursor parked on it.
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                // A record past the edge ends the scan without a step, so the next rightward call
                // resumes at that record.
                if (c.V0 != 0) break;
                // Takes the high byte h of the +6 halfword and forms h+255. Its low byte is h-1
                // modulo 256, which equals 255 only when h is 0.
                c.V0 = memory.ReadU16((uint)(c.A1 + 6));
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255; // 0x000000FF
                // Records with h = 0 have no bit and are always passed on.
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                    c.A0 = c.A1;
                    c.RA = 0x801A3ACC;
                    RBO2_CreateEntityWhenInVerticalRange(c, m);
                }
                else
                {
                    // Otherwise the code tests bit (h-1)&31 of word (h-1)>>5; for example, h = 40
                    // tests bit 7 of the word at 0x8009742C. A set bit suppresses the record.
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1; // 0x00000001
                    c.V1 = memory.ReadU32((uint)c.V1);
                    c.V0 = c.V0 << ((int)(c.A0 & 31));
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 == 0)
                    {
                        c.A0 = c.A1;
                        c.RA = 0x801A3ACC;
                        RBO2_CreateEntityWhenInVerticalRange(c, m);
                    }
                }
                // Steps the cursor by one record whether or not anything was spawned.
                c.V0 = 2149253120; // 0x801B0000
                c.V0 = memory.ReadU32((uint)(c.V0 - 9152)); // 0xFFFFDC40
                c.V0 = c.V0 + 10; // 0x0000000A
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9152), c.V0); // 0xFFFFDC40
            }
            c.RA = memory.ReadU32((uint)(c.SP + 24));
            c.S1 = memory.ReadU32((uint)(c.SP + 20));
            c.S0 = memory.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32; // 0x00000020
        }

        /// <summary>
        /// Leftward counterpart of the rightward spawn. It clamps a negative edge to 0, and if the
        /// flag at 0x801ADC48 is still 0 it re-seeks backward and sets the flag to 1. It then walks
        /// down the list, spawning records whose +0 halfword is at least the edge, and stops on the
        /// 0xFFFE marker or on the first record below the edge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntitiesToTheLeft(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 32; // 0xFFFFFFE0
            memory.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            memory.WriteU32((uint)(c.SP + 24), c.RA);
            // Bit 15 of the edge decides the clamp; for example, X = 44 gives an edge of -20,
            // which becomes 0.
            if ((int)c.A0 >= 0)
            {
                memory.WriteU32((uint)(c.SP + 20), c.S1);
            }
            else
            {
                memory.WriteU32((uint)(c.SP + 20), c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149253120; // 0x801B0000
            c.V0 = memory.ReadU8((uint)(c.V0 - 9144)); // 0xFFFFDC48
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472; // 0x80090000
                c.A0 = memory.ReadU16((uint)(c.A0 + 30984)); // 0x00007908
                // The seek target is the edge minus the low halfword of the movement word,
                // truncated to signed 16 bits.
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A3B54;
                RBO2_FindFirstEntityToTheLeft(c, m);
                c.V0 = 1; // 0x00000001
                c.At = 2149253120; // 0x801B0000
                // Setting the flag to 1 makes later leftward calls skip the seek until a rightward
                // call clears it.
                memory.WriteU8((uint)(c.At - 9144), (byte)c.V0); // 0xFFFFDC48
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472; // 0x80090000
            c.S1 = c.S1 + 29736; // 0x00007428
            while (true)
            {
                Poll(c, m);
                c.A1 = 2149253120; // 0x801B0000
                c.A1 = memory.ReadU32((uint)(c.A1 - 9152)); // 0xFFFFDC40
                c.V1 = memory.ReadU16((uint)c.A1);
                c.V0 = 65534; // 0x0000FFFE
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                // A record below the edge stops the scan and stays under the cursor.
                if (c.V0 != 0) break;
                // Applies the same bitset filter as the rightward scan, with the same bypass for h
                // = 0.
                c.V0 = memory.ReadU16((uint)(c.A1 + 6));
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255; // 0x000000FF
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                    c.A0 = c.A1;
                    c.RA = 0x801A3BE0;
                    RBO2_CreateEntityWhenInVerticalRange(c, m);
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1; // 0x00000001
                    c.V1 = memory.ReadU32((uint)c.V1);
                    c.V0 = c.V0 << ((int)(c.A0 & 31));
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 == 0)
                    {
                        c.A0 = c.A1;
                        c.RA = 0x801A3BE0;
                        RBO2_CreateEntityWhenInVerticalRange(c, m);
                    }
                }
                c.V0 = 2149253120; // 0x801B0000
                c.V0 = memory.ReadU32((uint)(c.V0 - 9152)); // 0xFFFFDC40
                // Steps back one 10-byte record.
                c.V0 = c.V0 - 10; // 0xFFFFFFF6
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9152), c.V0); // 0xFFFFDC40
            }
            c.RA = memory.ReadU32((uint)(c.SP + 24));
            c.S1 = memory.ReadU32((uint)(c.SP + 20));
            c.S0 = memory.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32; // 0x00000020
        }

        /// <summary>
        /// Moves the cursor at 0x801ADC44 forward until its record's +2 halfword is at least the
        /// signed target, skipping 0xFFFE markers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_FindFirstEntityAbove(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.A1 = 65534; // 0x0000FFFE
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Poll(c, m);
                c.V1 = 2149253120; // 0x801B0000
                c.V1 = memory.ReadU32((uint)(c.V1 - 9148)); // 0xFFFFDC44
                // This list is compared on the +2 halfword, and its markers are stored there too.
                c.V0 = memory.ReadU16((uint)(c.V1 + 2));
                if (c.V0 == c.A1)
                {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                }
                c.V0 = c.V1 + 10; // 0x0000000A
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9148), c.V0); // 0xFFFFDC44
            }
        }

        /// <summary>
        /// Moves the cursor at 0x801ADC44 backward until the +2 halfword is at most the target or
        /// equals the 0xFFFE start marker, stepping over 0xFFFF.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_FindFirstEntityBelow(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.A3 = 65535; // 0x0000FFFF
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534; // 0x0000FFFE
            while (true)
            {
                Poll(c, m);
                c.A1 = 2149253120; // 0x801B0000
                c.A1 = memory.ReadU32((uint)(c.A1 - 9148)); // 0xFFFFDC44
                c.V1 = memory.ReadU16((uint)(c.A1 + 2));
                if (c.V1 == c.A3)
                {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0 || c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 10; // 0xFFFFFFF6
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9148), c.V0); // 0xFFFFDC44
            }
        }

        /// <summary>
        /// Follows the rightward spawn scheme, applied to the cursor at 0x801ADC44, the +2
        /// halfword, the flag at 0x801ADC4C and the movement word at 0x8009790C. Records that pass
        /// the bitset go to RBO2_CreateEntityWhenInHorizontalRange with the record pointer in A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntitiesAbove(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.V0 = 2149253120; // 0x801B0000
            c.V0 = memory.ReadU8((uint)(c.V0 - 9140)); // 0xFFFFDC4C
            c.SP = c.SP - 32; // 0xFFFFFFE0
            memory.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            memory.WriteU32((uint)(c.SP + 24), c.RA);
            if (c.V0 == 0)
            {
                memory.WriteU32((uint)(c.SP + 20), c.S1);
            }
            else
            {
                memory.WriteU32((uint)(c.SP + 20), c.S1);
                c.A0 = 2148073472; // 0x80090000
                // Reads the low halfword of the vertical movement word to form the re-seek target.
                c.A0 = memory.ReadU16((uint)(c.A0 + 30988)); // 0x0000790C
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A3CF8;
                RBO2_FindFirstEntityAbove(c, m);
                c.At = 2149253120; // 0x801B0000
                memory.WriteU8((uint)(c.At - 9140), (byte)0); // 0xFFFFDC4C
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472; // 0x80090000
            c.S1 = c.S1 + 29736; // 0x00007428
            while (true)
            {
                Poll(c, m);
                c.A1 = 2149253120; // 0x801B0000
                c.A1 = memory.ReadU32((uint)(c.A1 - 9148)); // 0xFFFFDC44
                // The 0xFFFF end marker is tested on the +2 halfword.
                c.V1 = memory.ReadU16((uint)(c.A1 + 2));
                c.V0 = 65535; // 0x0000FFFF
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0) break;
                c.V0 = memory.ReadU16((uint)(c.A1 + 6));
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255; // 0x000000FF
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                    c.A0 = c.A1;
                    c.RA = 0x801A3D80;
                    RBO2_CreateEntityWhenInHorizontalRange(c, m);
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1; // 0x00000001
                    c.V1 = memory.ReadU32((uint)c.V1);
                    c.V0 = c.V0 << ((int)(c.A0 & 31));
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 == 0)
                    {
                        c.A0 = c.A1;
                        c.RA = 0x801A3D80;
                        RBO2_CreateEntityWhenInHorizontalRange(c, m);
                    }
                }
                c.V0 = 2149253120; // 0x801B0000
                c.V0 = memory.ReadU32((uint)(c.V0 - 9148)); // 0xFFFFDC44
                c.V0 = c.V0 + 10; // 0x0000000A
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9148), c.V0); // 0xFFFFDC44
            }
            c.RA = memory.ReadU32((uint)(c.SP + 24));
            c.S1 = memory.ReadU32((uint)(c.SP + 20));
            c.S0 = memory.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32; // 0x00000020
        }

        /// <summary>
        /// Backward counterpart on the +2 list. It clamps a negative edge to 0, re-seeks when the
        /// flag at 0x801ADC4C is 0, and walks back until it meets a record below the edge or the
        /// 0xFFFE start marker.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_CreateEntitiesBelow(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 32; // 0xFFFFFFE0
            memory.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            memory.WriteU32((uint)(c.SP + 24), c.RA);
            if ((int)c.A0 >= 0)
            {
                memory.WriteU32((uint)(c.SP + 20), c.S1);
            }
            else
            {
                memory.WriteU32((uint)(c.SP + 20), c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149253120; // 0x801B0000
            c.V0 = memory.ReadU8((uint)(c.V0 - 9140)); // 0xFFFFDC4C
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472; // 0x80090000
                c.A0 = memory.ReadU16((uint)(c.A0 + 30988)); // 0x0000790C
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A3E08;
                RBO2_FindFirstEntityBelow(c, m);
                c.V0 = 1; // 0x00000001
                c.At = 2149253120; // 0x801B0000
                // Sets the vertical flag so that repeated calls in this direction skip the seek.
                memory.WriteU8((uint)(c.At - 9140), (byte)c.V0); // 0xFFFFDC4C
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472; // 0x80090000
            c.S1 = c.S1 + 29736; // 0x00007428
            while (true)
            {
                Poll(c, m);
                c.A1 = 2149253120; // 0x801B0000
                c.A1 = memory.ReadU32((uint)(c.A1 - 9148)); // 0xFFFFDC44
                c.V1 = memory.ReadU16((uint)(c.A1 + 2));
                c.V0 = 65534; // 0x0000FFFE
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                if (c.V0 != 0) break;
                c.V0 = memory.ReadU16((uint)(c.A1 + 6));
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255; // 0x000000FF
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                    c.A0 = c.A1;
                    c.RA = 0x801A3E94;
                    RBO2_CreateEntityWhenInHorizontalRange(c, m);
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1; // 0x00000001
                    c.V1 = memory.ReadU32((uint)c.V1);
                    c.V0 = c.V0 << ((int)(c.A0 & 31));
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 == 0)
                    {
                        c.A0 = c.A1;
                        c.RA = 0x801A3E94;
                        RBO2_CreateEntityWhenInHorizontalRange(c, m);
                    }
                }
                c.V0 = 2149253120; // 0x801B0000
                c.V0 = memory.ReadU32((uint)(c.V0 - 9148)); // 0xFFFFDC44
                c.V0 = c.V0 - 10; // 0xFFFFFFF6
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9148), c.V0); // 0xFFFFDC44
            }
            c.RA = memory.ReadU32((uint)(c.SP + 24));
            c.S1 = memory.ReadU32((uint)(c.SP + 20));
            c.S0 = memory.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32; // 0x00000020
        }

        /// <summary>
        /// Runs the layout setup below, then passes the same context and memory to
        /// WidescreenPatch.PostInitRoomEntities.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_InitRoomEntities(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            RBO2_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Takes a layout index in A0 and loads one list pointer from each of the word tables at
        /// 0x801801F0 and 0x801802C4. If the first list does not begin with 0xFFFE, it is read as a
        /// weighted variant table, and a random byte picks a variant that replaces both cursors.
        /// The method then clears both flags, seeks and spawns across [X-64, X+320], and seeks the
        /// vertical cursor to Y+288. X and Y are the halfwords at 0x8007308E and 0x80073092.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_InitRoomEntities_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 32; // 0xFFFFFFE0
            // Scales the index to a word offset into both pointer tables.
            c.A0 = c.A0 << 2;
            memory.WriteU32((uint)(c.SP + 24), c.RA);
            memory.WriteU32((uint)(c.SP + 20), c.S1);
            memory.WriteU32((uint)(c.SP + 16), c.S0);
            c.At = 2149056512; // 0x80180000
            c.At = c.At + c.A0;
            c.A1 = memory.ReadU32((uint)(c.At + 496)); // 0x000001F0
            c.At = 2149056512; // 0x80180000
            c.At = c.At + c.A0;
            c.V0 = memory.ReadU32((uint)(c.At + 708)); // 0x000002C4
            c.S1 = 2147942400; // 0x80070000
            c.S1 = c.S1 + 12420; // 0x00003084
            c.At = 2149253120; // 0x801B0000
            memory.WriteU32((uint)(c.At - 9152), c.A1); // 0xFFFFDC40
            c.At = 2149253120; // 0x801B0000
            memory.WriteU32((uint)(c.At - 9148), c.V0); // 0xFFFFDC44
            c.V1 = memory.ReadU16((uint)c.A1);
            c.V0 = 65534; // 0x0000FFFE
            // A list that starts with the 0xFFFE marker is used as it stands; this branch only
            // computes a value that is later overwritten.
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 2; // 0x00000002
            }
            else
            {
                // Otherwise the cursor moves past the leading halfword and a random value is
                // drawn. Only its low byte, 0 to 255, is kept.
                c.V0 = c.A1 + 2; // 0x00000002
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9152), c.V0); // 0xFFFFDC40
                c.RA = 0x801A3F30;
                Random_rbo2(c, m);
                c.A0 = c.V0 & 255;
                c.A1 = 0;
                // Each 6-byte variant entry holds a weight halfword, then the low and high halves
                // of a list pointer. Weights are subtracted until the 16-bit remainder turns
                // negative, with A1 counting the entries skipped. For example, byte 100 with
                // weights 64 and 64 gives 36, then -28, which selects entry 1.
                while (true)
                {
                    Poll(c, m);
                    c.V1 = 2149253120; // 0x801B0000
                    c.V1 = memory.ReadU32((uint)(c.V1 - 9152)); // 0xFFFFDC40
                    c.V0 = c.V1 + 2; // 0x00000002
                    c.At = 2149253120; // 0x801B0000
                    memory.WriteU32((uint)(c.At - 9152), c.V0); // 0xFFFFDC40
                    c.V0 = memory.ReadU16((uint)c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V1 + 6; // 0x00000006
                        break;
                    }
                    c.V0 = c.V1 + 6; // 0x00000006
                    c.At = 2149253120; // 0x801B0000
                    memory.WriteU32((uint)(c.At - 9152), c.V0); // 0xFFFFDC40
                    c.A1 = c.A1 + 1;
                }
                // V1 still points at the chosen weight. The pointer is rebuilt from the halfwords
                // at +2 (low) and +4 (high) and becomes the horizontal cursor.
                c.V0 = memory.ReadU16((uint)(c.V1 + 4));
                c.V1 = memory.ReadU16((uint)(c.V1 + 2));
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9152), c.V0); // 0xFFFFDC40
                // The vertical table uses the same count: it skips a 4-byte header, then 4 bytes
                // per variant, so entry 1 sits at base + 8.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149253120; // 0x801B0000
                c.V1 = memory.ReadU32((uint)(c.V1 - 9148)); // 0xFFFFDC44
                c.V0 = c.V0 + 4;
                c.V0 = c.V0 + c.V1;
                // That slot also holds a pointer as two halfwords, low at +0 and high at +2, and
                // the rebuilt pointer replaces the vertical cursor.
                c.V1 = memory.ReadU16((uint)(c.V0 + 2));
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9148), c.V0); // 0xFFFFDC44
                c.V0 = memory.ReadU16((uint)c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149253120; // 0x801B0000
                memory.WriteU32((uint)(c.At - 9148), c.V1); // 0xFFFFDC44
            }
            // Builds the same horizontal window as the spawn check: the left edge X-64 is clamped
            // to 0 through bit 15, and the right edge X+320 is kept in S0.
            c.A0 = memory.ReadU16((uint)(c.S1 + 10));
            c.V0 = c.A0 - 64; // 0xFFFFFFC0
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0 + 320; // 0x00000140
            }
            else
            {
                c.S0 = c.A0 + 320; // 0x00000140
                c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            c.At = 2149253120; // 0x801B0000
            // Clearing both flags makes each cursor count as positioned for forward scans.
            memory.WriteU8((uint)(c.At - 9144), (byte)0); // 0xFFFFDC48
            c.At = 2149253120; // 0x801B0000
            memory.WriteU8((uint)(c.At - 9140), (byte)0); // 0xFFFFDC4C
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A4008;
            // Seeks to the first record at or past the left edge, so the following call spawns
            // from there up to X+320.
            RBO2_FindFirstEntityToTheRight(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A4014;
            RBO2_CreateEntitiesToTheRight(c, m);
            // Only positions the vertical cursor, at the first record whose +2 halfword reaches
            // Y+288; no vertical spawn pass runs here.
            c.A0 = memory.ReadU16((uint)(c.S1 + 14));
            c.A0 = c.A0 + 288; // 0x00000120
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A402C;
            RBO2_FindFirstEntityAbove(c, m);
            c.RA = memory.ReadU32((uint)(c.SP + 24));
            c.S1 = memory.ReadU32((uint)(c.SP + 20));
            c.S0 = memory.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32; // 0x00000020
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_UpdateRoomPosition(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // When the pre-hook run returns false, the body below is skipped for this call.
            if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            RBO2_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Checks the signed movement word at 0x80097908 and then the one at 0x8009790C, and a zero
        /// word does nothing. A positive horizontal word runs the rightward spawn at X+320 and a
        /// negative one the leftward spawn at X-64. The vertical word runs the Above spawn at Y+288
        /// or the Below spawn at Y-64.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO2_UpdateRoomPosition_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var memory = (PSMemory)m;
            c.V0 = 2148073472; // 0x80090000
            c.V0 = memory.ReadU32((uint)(c.V0 + 30984)); // 0x00007908
            c.SP = c.SP - 24; // 0xFFFFFFE8
            memory.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = 2147942400; // 0x80070000
            // S0 holds the base 0x80073084, whose halfwords at +10 and +14 are X and Y.
            c.S0 = c.S0 + 12420; // 0x00003084
            if (c.V0 == 0)
            {
                memory.WriteU32((uint)(c.SP + 20), c.RA);
            }
            else
            {
                memory.WriteU32((uint)(c.SP + 20), c.RA);
                c.A0 = 2147942400; // 0x80070000
                c.A0 = memory.ReadU16((uint)(c.A0 + 12430)); // 0x0000308E
                // The full 32-bit word is tested as signed here, while the spawn routines reuse
                // only its low halfword for re-seeking.
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 320; // 0x00000140
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801A4084;
                    RBO2_CreateEntitiesToTheRight(c, m);
                }
                else
                {
                    // The edge may go negative here; RBO2_CreateEntitiesToTheLeft clamps it to 0.
                    c.A0 = c.A0 - 64; // 0xFFFFFFC0
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801A409C;
                    RBO2_CreateEntitiesToTheLeft(c, m);
                }
            }
            c.V0 = 2148073472; // 0x80090000
            // The vertical word is handled on its own, so a diagonal move runs one scan on each
            // list.
            c.V0 = memory.ReadU32((uint)(c.V0 + 30988)); // 0x0000790C
            if (c.V0 != 0)
            {
                c.A0 = memory.ReadU16((uint)(c.S0 + 14));
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 288; // 0x00000120
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801A40CC;
                    RBO2_CreateEntitiesAbove(c, m);
                }
                else
                {
                    // The lower edge is clamped to 0 inside RBO2_CreateEntitiesBelow.
                    c.A0 = c.A0 - 64; // 0xFFFFFFC0
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801A40E4;
                    RBO2_CreateEntitiesBelow(c, m);
                }
            }
            c.RA = memory.ReadU32((uint)(c.SP + 20));
            c.S0 = memory.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24; // 0x00000018
        }
    }
}
