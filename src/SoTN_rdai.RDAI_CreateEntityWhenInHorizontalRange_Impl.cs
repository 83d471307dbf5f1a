/*
 * Drives entity creation from two sorted lists of 10-byte layout entries as the view moves. One
 * list is ordered by the halfword at entry offset 0 and walked by the cursor word at
 * 2149318656+30336; the other is ordered by the halfword at offset 2 and walked by the cursor at
 * 2149318656+30340. RDAI_InitRoomEntities_Impl picks a list pair for a room, seeks both cursors
 * and walks the initial horizontal window. RDAI_UpdateRoomPosition_Impl then reads a signed step
 * for each axis and calls the matching CreateEntities method, which resumes from where its cursor
 * last stopped. A flag byte per axis records the last walk direction, and a direction change first
 * re-seeks the cursor with a FindFirstEntity method.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        /// <summary>
        /// Takes an entry pointer in A0 and creates its entity only when the entry's signed
        /// halfword at offset 0 lies in a window. The window runs from the halfword at
        /// 2147942400+12430 minus 64, floored at 0, to that halfword plus 320, inclusive at both
        /// ends. Example: 200 gives 136..520, so an entry at 520 passes and one at 521 does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            // The 24-byte frame only uses SP+16 for RA, which is restored at L2; every path ends
            // at L2.
            c.SP -= 24;
            c.V1 = 2147942400;
            c.V1 = m.ReadU16(c.V1 + 12430);
            // Moves the entry pointer to A1 because A0 is reused for the low bound and later the
            // slot address; A1 still holds the entry when RDAI_CreateEntityFromLayout is called.
            c.A1 = c.A0;
            m.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            // Testing bit 15 after the shift treats the low bound as a signed 16-bit value, so
            // 40-64 = -24 is clamped to 0.
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 320;
            }
            else {
                c.A2 = c.V1 + 320;
                c.A0 = 0;
            }
            // Sign-extending the position makes 0xFFFE read as -2, which falls below any low
            // bound, since that bound is never negative.
            c.V1 = (uint)(short)m.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (((int)c.V1 < (int)c.V0) ? 1u : 0u);
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            }
            else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
                if (c.V0 == 0) {
                    // The top three bits of the halfword at offset 4 pick the rule. 0 creates only
                    // if the slot's halfword at +38 is zero, and 0xA000 creates without that
                    // check. Every other value, including 0x8000 handled in this branch, creates
                    // nothing.
                    c.V0 = m.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 0xE000;
                    c.V0 = 0x8000;
                    if (c.V1 == c.V0) {
                        // The values are equal, so this yields 0 and control reaches L2 without
                        // creating.
                        c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
                    }
                    else {
                        // A signed compare against 0x8000 splits the rest. 0x2000..0x6000 go to
                        // the first branch and are dropped unless zero. 0xC000 and 0xE000 are
                        // dropped in the second branch, leaving only 0xA000 to reach L0.
                        c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
                        if (c.V0 == 0) {
                            if (c.V1 != 0) {
                                goto L2;
                            }
                        }
                        else {
                            c.V0 = 0xA000;
                            if (c.V1 != c.V0) {
                                goto L2;
                            }
                            goto L0;
                        }
                        // The slot address is 2147942400+25304 plus 188 times the byte at offset
                        // 6, computed as ((3v<<4)-v)<<2. For v = 3 this is 9, 144, 141 and then
                        // 564 bytes.
                        c.V1 = m.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        // For type-0 entries a nonzero halfword at slot offset 38 blocks creation;
                        // 0xA000 entries reach L0 and skip this check.
                        c.V0 = m.ReadU16(c.A0 + 38);
                        if (c.V0 != 0) {
                            goto L2;
                        }
                        goto L1;
                        // Builds the same slot address for the 0xA000 case.
                        L0:;
                        c.V0 = m.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                        L1:;
                        // Both creating paths arrive here with A0 holding the slot address and A1
                        // the entry pointer.
                        c.RA = 0x801B6500;
                        RDAI_CreateEntityFromLayout(c, _m);
                    }
                }
            }
            L2:;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Advances the horizontal cursor in 10-byte steps past entries below the signed threshold
        /// in A0 and past every 0xFFFE entry. It stops on the first entry at or above the
        /// threshold. Positions are read unsigned and the threshold is at most 32767, so a 0xFFFF
        /// entry (65535) always stops the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_FindFirstEntityToTheRight(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
                Interrupts.Poll(c, _m);
                c.V1 = 2149318656;
                c.V1 = m.ReadU32(c.V1 + 30336);
                c.V0 = m.ReadU16(c.V1);
                // A 0xFFFE entry is stepped over whatever the threshold, so this seek never stops
                // on one.
                if (c.V0 == c.A1) {
                    c.V0 = (((int)c.V0 < (int)c.A0) ? 1u : 0u);
                }
                else {
                    c.V0 = (((int)c.V0 < (int)c.A0) ? 1u : 0u);
                    if (c.V0 == 0) {
                        break;
                    }
                }
                c.V0 = c.V1 + 10;
                c.At = 2149318656;
                m.WriteU32(c.At + 30336, c.V0);
            }
        }

        /// <summary>
        /// Backward counterpart of the right-hand seek. It steps the horizontal cursor back 10
        /// bytes while an entry lies above the threshold in A0 or equals 0xFFFF, and stops on the
        /// first entry at or below the threshold or on a 0xFFFE entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_FindFirstEntityToTheLeft(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
            while (true) {
                Interrupts.Poll(c, _m);
                c.A1 = 2149318656;
                c.A1 = m.ReadU32(c.A1 + 30336);
                c.V1 = m.ReadU16(c.A1);
                if (c.V1 == c.A3) {
                    c.V0 = (((int)c.A0 < (int)c.V1) ? 1u : 0u);
                }
                else {
                    c.V0 = (((int)c.A0 < (int)c.V1) ? 1u : 0u);
                    // 0xFFFE (65534) compares above any 16-bit signed threshold, so it needs its
                    // own test to end the walk.
                    if (c.V0 == 0 || c.V1 == c.A2) {
                        break;
                    }
                }
                c.V0 = c.A1 - 10;
                c.At = 2149318656;
                m.WriteU32(c.At + 30336, c.V0);
            }
        }

        /// <summary>
        /// Walks the horizontal cursor forward from where it last stopped, passing each entry at or
        /// below the signed bound in A0 to RDAI_CreateEntityWhenInVerticalRange. It stops on the
        /// first entry beyond the bound or on 0xFFFF and leaves the cursor there, so the next call
        /// resumes at that entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntitiesToTheRight(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.V0 = 2149318656;
            // The byte at 2149318656+30344 is set to 1 by RDAI_CreateEntitiesToTheLeft. When it is
            // set, the cursor is first re-seeked forward and the byte is cleared.
            c.V0 = m.ReadU8(c.V0 + 30344);
            c.SP -= 32;
            // S0 and S1 hold the bound and the bitmap base through the loop; the caller's values
            // are saved in the frame and restored before returning.
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
                m.WriteU32(c.SP + 20, c.S1);
            }
            else {
                m.WriteU32(c.SP + 20, c.S1);
                // The re-seek threshold is the bound minus the halfword at 2148073472+30984, an
                // address RDAI_UpdateRoomPosition_Impl reads as the signed horizontal step. It is
                // wrapped to a signed 16-bit value; bound 520 with step 8 seeks to 512.
                c.A0 = 2148073472;
                c.A0 = m.ReadU16(c.A0 + 30984);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801B65F0;
                RDAI_FindFirstEntityToTheRight(c, _m);
                c.At = 2149318656;
                m.WriteU8(c.At + 30344, 0);
            }
            // Positions are read unsigned against this signed bound, so a 0xFFFE entry also
            // compares above any bound and ends the walk.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29736;
            while (true) {
                Interrupts.Poll(c, _m);
                c.A1 = 2149318656;
                c.A1 = m.ReadU32(c.A1 + 30336);
                c.V1 = m.ReadU16(c.A1);
                c.V0 = 0xFFFF;
                if (c.V1 == c.V0) {
                    c.V0 = (((int)c.S0 < (int)c.V1) ? 1u : 0u);
                    break;
                }
                c.V0 = (((int)c.S0 < (int)c.V1) ? 1u : 0u);
                if (c.V0 != 0) {
                    break;
                }
                // The high byte h of the halfword at offset 6 selects a filter bit. h = 0 is never
                // filtered. Otherwise h-1 picks word (h-1)>>5 and bit (h-1)&31 of the bitmap at
                // 2148073472+29736. Example: h = 40 gives 39, so word 1 at byte offset 4, bit 7. A
                // set bit skips creation, but the cursor still advances.
                c.V0 = m.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                }
                else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = m.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) {
                        goto L0;
                    }
                }
                // A0 passes the entry pointer to the per-entry check.
                c.A0 = c.A1;
                c.RA = 0x801B6678;
                RDAI_CreateEntityWhenInVerticalRange(c, _m);
                L0:;
                // Advances to the next 10-byte entry whether or not this one was created.
                c.V0 = 2149318656;
                c.V0 = m.ReadU32(c.V0 + 30336);
                c.V0 = c.V0 + 10;
                c.At = 2149318656;
                m.WriteU32(c.At + 30336, c.V0);
            }
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Backward counterpart of RDAI_CreateEntitiesToTheRight. It clamps a negative bound in A0
        /// to 0, then walks the horizontal cursor back over entries at or above the bound,
        /// filtering and creating as in that method. It stops on an entry below the bound or on
        /// 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntitiesToTheLeft(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.SP -= 32;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            m.WriteU32(c.SP + 24, c.RA);
            // Bit 15 of the argument decides the clamp; a caller passing 40-64 = -24 gets a bound
            // of 0.
            if ((int)c.A0 >= 0) {
                m.WriteU32(c.SP + 20, c.S1);
            }
            else {
                m.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149318656;
            c.V0 = m.ReadU8(c.V0 + 30344);
            // A zero flag byte means the last walk went forward or the cursor was just
            // initialised. In that case the cursor is re-seeked backward from the bound minus the
            // signed step, and the flag is set to 1 for later calls.
            if (c.V0 != 0) {
                c.V0 = c.S0 << 16;
            }
            else {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472;
                c.A0 = m.ReadU16(c.A0 + 30984);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801B6700;
                RDAI_FindFirstEntityToTheLeft(c, _m);
                c.V0 = 1;
                c.At = 2149318656;
                m.WriteU8(c.At + 30344, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29736;
            while (true) {
                Interrupts.Poll(c, _m);
                c.A1 = 2149318656;
                c.A1 = m.ReadU32(c.A1 + 30336);
                c.V1 = m.ReadU16(c.A1);
                c.V0 = 0xFFFE;
                if (c.V1 == c.V0) {
                    // 0xFFFE stops the backward walk.
                    c.V0 = (((int)c.V1 < (int)c.S0) ? 1u : 0u);
                    break;
                }
                c.V0 = (((int)c.V1 < (int)c.S0) ? 1u : 0u);
                if (c.V0 != 0) {
                    break;
                }
                // Uses the same bitmap filter on the high byte of offset 6 as
                // RDAI_CreateEntitiesToTheRight.
                c.V0 = m.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                }
                else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = m.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801B678C;
                RDAI_CreateEntityWhenInVerticalRange(c, _m);
                L0:;
                c.V0 = 2149318656;
                c.V0 = m.ReadU32(c.V0 + 30336);
                // Steps back one 10-byte entry whether or not this one was created.
                c.V0 = c.V0 - 10;
                c.At = 2149318656;
                m.WriteU32(c.At + 30336, c.V0);
            }
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Same forward seek as RDAI_FindFirstEntityToTheRight, applied to the vertical cursor at
        /// 2149318656+30340 and the halfword at entry offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_FindFirstEntityAbove(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
                Interrupts.Poll(c, _m);
                c.V1 = 2149318656;
                c.V1 = m.ReadU32(c.V1 + 30340);
                c.V0 = m.ReadU16(c.V1 + 2);
                if (c.V0 == c.A1) {
                    c.V0 = (((int)c.V0 < (int)c.A0) ? 1u : 0u);
                }
                else {
                    c.V0 = (((int)c.V0 < (int)c.A0) ? 1u : 0u);
                    if (c.V0 == 0) {
                        break;
                    }
                }
                c.V0 = c.V1 + 10;
                c.At = 2149318656;
                m.WriteU32(c.At + 30340, c.V0);
            }
        }

        /// <summary>
        /// Same backward seek as RDAI_FindFirstEntityToTheLeft, applied to the vertical cursor and
        /// the halfword at entry offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_FindFirstEntityBelow(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
            while (true) {
                Interrupts.Poll(c, _m);
                c.A1 = 2149318656;
                c.A1 = m.ReadU32(c.A1 + 30340);
                c.V1 = m.ReadU16(c.A1 + 2);
                if (c.V1 == c.A3) {
                    c.V0 = (((int)c.A0 < (int)c.V1) ? 1u : 0u);
                }
                else {
                    c.V0 = (((int)c.A0 < (int)c.V1) ? 1u : 0u);
                    if (c.V0 == 0 || c.V1 == c.A2) {
                        break;
                    }
                }
                c.V0 = c.A1 - 10;
                c.At = 2149318656;
                m.WriteU32(c.At + 30340, c.V0);
            }
        }

        /// <summary>
        /// Vertical twin of RDAI_CreateEntitiesToTheRight. It walks the vertical cursor forward up
        /// to the bound in A0, re-seeking first if the flag byte at 2149318656+30348 is set. Each
        /// unfiltered entry goes to RDAI_CreateEntityWhenInHorizontalRange, which also checks its
        /// horizontal position against the current window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntitiesAbove(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.V0 = 2149318656;
            c.V0 = m.ReadU8(c.V0 + 30348);
            c.SP -= 32;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
                m.WriteU32(c.SP + 20, c.S1);
            }
            else {
                m.WriteU32(c.SP + 20, c.S1);
                c.A0 = 2148073472;
                // The vertical re-seek subtracts the halfword at 2148073472+30988, an address
                // RDAI_UpdateRoomPosition_Impl reads as the signed vertical step.
                c.A0 = m.ReadU16(c.A0 + 30988);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801B68A4;
                RDAI_FindFirstEntityAbove(c, _m);
                c.At = 2149318656;
                m.WriteU8(c.At + 30348, 0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29736;
            while (true) {
                Interrupts.Poll(c, _m);
                c.A1 = 2149318656;
                c.A1 = m.ReadU32(c.A1 + 30340);
                c.V1 = m.ReadU16(c.A1 + 2);
                c.V0 = 0xFFFF;
                if (c.V1 == c.V0) {
                    c.V0 = (((int)c.S0 < (int)c.V1) ? 1u : 0u);
                    break;
                }
                c.V0 = (((int)c.S0 < (int)c.V1) ? 1u : 0u);
                if (c.V0 != 0) {
                    break;
                }
                c.V0 = m.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                }
                else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = m.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801B692C;
                RDAI_CreateEntityWhenInHorizontalRange(c, _m);
                L0:;
                c.V0 = 2149318656;
                c.V0 = m.ReadU32(c.V0 + 30340);
                c.V0 = c.V0 + 10;
                c.At = 2149318656;
                m.WriteU32(c.At + 30340, c.V0);
            }
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Vertical twin of RDAI_CreateEntitiesToTheLeft. It also clamps a negative bound to 0, and
        /// after a re-seek it sets the flag byte at 2149318656+30348 to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_CreateEntitiesBelow(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.SP -= 32;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            m.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0) {
                m.WriteU32(c.SP + 20, c.S1);
            }
            else {
                m.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149318656;
            c.V0 = m.ReadU8(c.V0 + 30348);
            if (c.V0 != 0) {
                c.V0 = c.S0 << 16;
            }
            else {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472;
                c.A0 = m.ReadU16(c.A0 + 30988);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801B69B4;
                RDAI_FindFirstEntityBelow(c, _m);
                c.V0 = 1;
                c.At = 2149318656;
                m.WriteU8(c.At + 30348, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29736;
            while (true) {
                Interrupts.Poll(c, _m);
                c.A1 = 2149318656;
                c.A1 = m.ReadU32(c.A1 + 30340);
                c.V1 = m.ReadU16(c.A1 + 2);
                c.V0 = 0xFFFE;
                if (c.V1 == c.V0) {
                    c.V0 = (((int)c.V1 < (int)c.S0) ? 1u : 0u);
                    break;
                }
                c.V0 = (((int)c.V1 < (int)c.S0) ? 1u : 0u);
                if (c.V0 != 0) {
                    break;
                }
                c.V0 = m.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                }
                else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = m.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801B6A40;
                RDAI_CreateEntityWhenInHorizontalRange(c, _m);
                L0:;
                c.V0 = 2149318656;
                c.V0 = m.ReadU32(c.V0 + 30340);
                c.V0 = c.V0 - 10;
                c.At = 2149318656;
                m.WriteU32(c.At + 30340, c.V0);
            }
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Runs the room setup first and then WidescreenPatch.PostInitRoomEntities, so that call
        /// sees the cursors and flags already set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_InitRoomEntities(CpuContext c, IMemory m)
        {
            RDAI_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);

        }

        /// <summary>
        /// A0 is a room index scaled by 4 into two pointer tables based at 2149056512. The word at
        /// +1392 gives the horizontal list and the word at +1604 the vertical list; index 2 reads
        /// offsets 1400 and 1612.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_InitRoomEntities_Impl(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.SP -= 32;
            c.A0 = c.A0 << 2;
            m.WriteU32(c.SP + 24, c.RA);
            m.WriteU32(c.SP + 20, c.S1);
            m.WriteU32(c.SP + 16, c.S0);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.A1 = m.ReadU32(c.At + 1392);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = m.ReadU32(c.At + 1604);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 12420;
            c.At = 2149318656;
            m.WriteU32(c.At + 30336, c.A1);
            c.At = 2149318656;
            m.WriteU32(c.At + 30340, c.V0);
            // A list that starts with 0xFFFE is used directly. Any other first halfword means the
            // list is a table of weighted choices.
            c.V1 = m.ReadU16(c.A1);
            c.V0 = 0xFFFE;
            if (c.V1 == c.V0) {
                c.V0 = c.A1 + 2;
            }
            else {
                // Skips the leading halfword. Each choice record is a 2-byte weight followed by a
                // list pointer stored as a low and a high halfword.
                c.V0 = c.A1 + 2;
                c.At = 2149318656;
                m.WriteU32(c.At + 30336, c.V0);
                c.RA = 0x801B6ADC;
                Random_rdai(c, _m);
                // A random value cut to 0..255 is spent against the weights. The first record that
                // makes the remainder negative as a signed 16-bit value is chosen, and A1 counts
                // the records passed. Example: 100 with weights 60 and 50 leaves 40 and then -10,
                // so the second record is picked with A1 = 1.
                c.A0 = c.V0 & 255;
                c.A1 = 0;
                while (true) {
                    Interrupts.Poll(c, _m);
                    c.V1 = 2149318656;
                    c.V1 = m.ReadU32(c.V1 + 30336);
                    c.V0 = c.V1 + 2;
                    c.At = 2149318656;
                    m.WriteU32(c.At + 30336, c.V0);
                    c.V0 = m.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V1 + 6;
                        break;
                    }
                    c.V0 = c.V1 + 6;
                    c.At = 2149318656;
                    m.WriteU32(c.At + 30336, c.V0);
                    c.A1 = c.A1 + 1;
                }
                // Rebuilds the chosen pointer from the record's halves at +2 (low) and +4 (high)
                // and stores it as the horizontal cursor.
                c.V0 = m.ReadU16(c.V1 + 4);
                c.V1 = m.ReadU16(c.V1 + 2);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149318656;
                m.WriteU32(c.At + 30336, c.V0);
                // The vertical list uses the same count: a low/high halfword pair at 4 + A1*4
                // bytes past its start, offset 8 for A1 = 1. The first write to the cursor is then
                // overwritten by the assembled pointer.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149318656;
                c.V1 = m.ReadU32(c.V1 + 30340);
                c.V0 = c.V0 + 4;
                c.V0 = c.V0 + c.V1;
                c.V1 = m.ReadU16(c.V0 + 2);
                c.At = 2149318656;
                m.WriteU32(c.At + 30340, c.V0);
                c.V0 = m.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149318656;
                m.WriteU32(c.At + 30340, c.V1);
            }
            // S1+10 is the halfword at 2147942400+12430 used by the range checks. The initial
            // window runs from it minus 64, clamped to 0, up to it plus 320; 200 gives 136 to 520.
            c.A0 = m.ReadU16(c.S1 + 10);
            c.V0 = c.A0 - 64;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0 + 320;
            }
            else {
                c.S0 = c.A0 + 320;
                c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            // Both direction flags start at 0, so the first backward walk on either axis re-seeks
            // its cursor.
            c.At = 2149318656;
            m.WriteU8(c.At + 30344, 0);
            c.At = 2149318656;
            m.WriteU8(c.At + 30348, 0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B6BB4;
            // Seeks to the window's left edge, then creates entries up to the right edge.
            RDAI_FindFirstEntityToTheRight(c, _m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B6BC0;
            RDAI_CreateEntitiesToTheRight(c, _m);
            // The vertical cursor is only positioned, at the first entry whose offset-2 halfword
            // reaches the halfword at 2147942400+12434 plus 288; nothing is created along the
            // vertical list here.
            c.A0 = m.ReadU16(c.S1 + 14);
            c.A0 = c.A0 + 288;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801B6BD8;
            RDAI_FindFirstEntityAbove(c, _m);
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// When PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide, the update
        /// below is skipped entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_UpdateRoomPosition(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
                return;

            RDAI_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Reads signed per-axis steps at 2148073472+30984 and +30988, and a zero step skips that
        /// axis. A positive horizontal step walks right up to the halfword at 2147942400+12430 plus
        /// 320; a negative one walks left down to it minus 64. With 200 these are 520 and 136. The
        /// vertical axis works the same way, with plus 288 and minus 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RDAI_UpdateRoomPosition_Impl(CpuContext c, IMemory _m)
        {
            PSMemory m = (PSMemory)_m;
            c.V0 = 2148073472;
            c.V0 = m.ReadU32(c.V0 + 30984);
            c.SP -= 24;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2147942400;
            c.S0 = c.S0 + 12420;
            if (c.V0 == 0) {
                m.WriteU32(c.SP + 20, c.RA);
            }
            else {
                m.WriteU32(c.SP + 20, c.RA);
                c.A0 = 2147942400;
                c.A0 = m.ReadU16(c.A0 + 12430);
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 320;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801B6C30;
                    RDAI_CreateEntitiesToTheRight(c, _m);
                }
                else {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801B6C48;
                    RDAI_CreateEntitiesToTheLeft(c, _m);
                }
            }
            c.V0 = 2148073472;
            c.V0 = m.ReadU32(c.V0 + 30988);
            if (c.V0 != 0) {
                // S0+14 is the halfword at 2147942400+12434, used for the vertical window as
                // +12430 is for the horizontal one.
                c.A0 = m.ReadU16(c.S0 + 14);
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 288;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801B6C78;
                    RDAI_CreateEntitiesAbove(c, _m);
                }
                else {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801B6C90;
                    RDAI_CreateEntitiesBelow(c, _m);
                }
            }
            c.RA = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 24;
        }
    }
}
