/*
 * Streams room objects in and out as a position moves. It uses two cursors into lists of 10-byte
 * entries: the horizontal list is compared on the halfword at entry offset 0, the vertical list on
 * the halfword at offset 2. InitRoomEntities picks both lists from tables indexed by A0, clears
 * the two direction flags and seeks the cursors. UpdateRoomPosition then reads two signed words
 * and, for each nonzero one, walks the matching cursor forward or backward past the new edge.
 * Entries whose bit is set in a word bitset are skipped; the rest go to range checks that may call
 * CreateEntityFromLayout_no1. Arguments travel in the register fields of c (A0, A1), and shared
 * state lives at fixed addresses in m.
 */
namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_no1_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The (object) cast to PSMemory throws InvalidCastException if m is any other IMemory
            // implementation, so every method here requires a PSMemory.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 24u;
            c.V1 = 2147942400u;
            // This is the horizontal position halfword, the same one InitRoomEntities_no1_Impl
            // reads at offset 10 of the structure at 2147942400+12420. A0 holds the entry pointer,
            // which moves to A1 because A0 is reused.
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.A1 = c.A0;
            // RA is saved because the call to CreateEntityFromLayout_no1 below overwrites it; it
            // is restored before returning.
            a.WriteU32(c.SP + 16u, c.RA);
            // Left edge = position - 64. Shifting left 16 tests the sign of the 16-bit result, so
            // a negative edge is clamped to 0. For example, position 30 gives -34, which becomes
            // 0.
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                // Right edge = position + 320, so position 30 gives 350. Both branches compute it;
                // only the negative branch also clamps A0.
                c.A2 = c.V1 + 320u;
            }
            else
            {
                c.A2 = c.V1 + 320u;
                c.A0 = 0u;
            }

            // The entry's first halfword is sign-extended and compared signed against both edges.
            c.V1 = (uint)(short)a.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // An entry left of the left edge is skipped.
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // An entry right of the right edge is also skipped, so the accepted range is
                // inclusive. With edges 0 and 350, x = 100 passes and x = 351 does not.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.A1 + 4u);
                    // The top three bits of the halfword at entry+4 choose the action. 0x8000 does
                    // nothing, 0xA000 always creates, 0 creates only if the slot's halfword at +38
                    // is zero, and any other value does nothing.
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        // The 0x8000 case falls through to the exit without creating anything.
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        // A signed compare splits the masked value into those above 0x8000 (only
                        // 0xA000 proceeds) and those below it (only 0 proceeds).
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            if (c.V1 != 0u) goto Label_003b;
                        }
                        else
                        {
                            c.V0 = 40960u;
                            if (c.V1 != c.V0) goto Label_003b;
                            goto Label_0017;
                        }

                        // Slot address = 2147942400+25304 + 188 * byte at entry+6. The shifts
                        // compute 3b<<4 = 48b, minus b = 47b, then <<2 = 188b. Byte 2 gives offset
                        // 376.
                        c.V1 = a.ReadU8(c.A1 + 6u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 25304u;
                        c.A0 = c.V0 + c.V1;
                        // A nonzero halfword at slot+38 stops the mask-0 case before creation.
                        c.V0 = a.ReadU16(c.A0 + 38u);
                        if (c.V0 != 0u) goto Label_003b;
                        goto Label_002e;
                        Label_0017: ;
                        // The 0xA000 path computes the same 188-byte slot address but skips the
                        // +38 check.
                        c.V0 = a.ReadU8(c.A1 + 6u);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 25304u;
                        c.A0 = c.A0 + c.V0;
                        Label_002e: ;
                        c.RA = 2149333188u;
                        // On entry to this call, A0 holds the slot address and A1 still holds the
                        // list entry pointer.
                        SoTN_no1.CreateEntityFromLayout_no1(c, m);
                    }
                }
            }

            Label_003b: ;
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Advances the horizontal cursor (word at 2149384192+25476) in 10-byte steps until it
        /// points at an entry whose first halfword is at least A0. Entries equal to 65534 are
        /// stepped over. The entry is zero-extended while A0 is sign-extended, so a 65535 entry
        /// always stops the walk.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.A1 = 65534u;
            // Shifting left 16 then arithmetic right 16 keeps A0 as a signed 16-bit value; 0xFFDE
            // becomes -34.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            do
            {
                // The interrupt poll runs once per pass because the walk can cover many entries.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = a.ReadU32(c.V1 + 25476u);
                c.V0 = a.ReadU16(c.V1);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    // The cursor is left on the stopping entry, not past it, so a later forward
                    // walk starts there.
                    if (c.V0 == 0u) break;
                }

                c.V0 = c.V1 + 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25476u, c.V0);
            }
            while (true);
        }

        /// <summary>
        /// Moves the horizontal cursor backward in 10-byte steps until its entry's first halfword
        /// is at most A0, or equals 65534. Entries equal to 65535 are stepped over.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.A3 = 65535u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 25476u);
                c.V1 = a.ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    // 65534 always exceeds a sign-extended 16-bit A0, so it passes the test above;
                    // this check is what stops the walk there.
                    if (c.V1 == c.A2) break;
                }

                c.V0 = c.A1 - 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25476u, c.V0);
            }
            while (true);
        }

        /// <summary>
        /// A0 is the right edge. If flag byte 2149384192+25484 is nonzero, the cursor is first
        /// re-sought with FindFirstEntityToTheRight_no1 and the flag is cleared. Entries are then
        /// handed on until the first one whose x exceeds the edge, or until 65535.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.V0 = 2149384192u;
            c.V0 = a.ReadU8(c.V0 + 25484u);
            c.SP = c.SP - 32u;
            // S0 and S1 are stored in the frame because this routine overwrites them and restores
            // them on exit; RA is stored because of the calls.
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                a.WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                // The re-seek threshold is the edge minus the halfword at 2148073472+30984, whose
                // word UpdateRoomPosition_no1_Impl tests for sign. Edge 400 and halfword 8 give
                // 392.
                c.A0 = a.ReadU16(c.A0 + 30984u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149333428u;
                SoTN_no1.FindFirstEntityToTheRight_no1(c, m);
                c.At = 2149384192u;
                // Clearing the flag means later rightward calls skip the re-seek until
                // CreateEntitiesToTheLeft_no1 sets it again.
                a.WriteU8(c.At + 25484u, 0);
            }

            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            // S1 points at the bitset that filters entries below; it is held in a saved register
            // so it survives each call.
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 25476u);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = 65535u;
                // 65535 ends the forward walk.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }

                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                // The walk stops at the first entry past the edge, leaving the cursor on it;
                // entries equal to the edge are processed.
                if (c.V0 != 0u) break;
                // A0 = high byte of the halfword at entry+6, plus 255, so its low byte is that
                // high byte minus 1. A high byte of 0 yields 255, which skips the bitset test and
                // always reaches the call.
                c.V0 = a.ReadU16(c.A1 + 6u);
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
                    // Word index = (highbyte-1) >> 5 and bit = (highbyte-1) & 31, since 255 & 31 =
                    // 31 acts as -1 mod 32. High byte 40 gives 39, which is word 1, bit 7.
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    // A set bit skips creation, but the cursor still advances.
                    if (c.V0 != 0u) goto Label_0019;
                }

                c.A0 = c.A1;
                c.RA = 2149333564u;
                SoTN_no1.CreateEntityWhenInVerticalRange_no1(c, m);
                Label_0019: ;
                // The cursor is read back from memory, not from A1, before stepping 10 bytes.
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 25476u);
                c.V0 = c.V0 + 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25476u, c.V0);
            }
            while (true);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// A0 is the left edge, clamped to 0 when negative as 16 bits. If flag 25484 is zero, the
        /// cursor is first re-sought leftward from edge minus the halfword at 2148073472+30984, and
        /// the flag is set to 1. The walk then goes backward, handing on entries at or right of the
        /// edge, and stops at 65534.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            a.WriteU32(c.SP + 24u, c.RA);
            if ((int)c.A0 >= 0)
            {
                a.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                a.WriteU32(c.SP + 20u, c.S1);
                // S0 gets the clamp, so both the re-seek and the loop use 0 instead of a negative
                // edge.
                c.S0 = 0u;
            }

            c.V0 = 2149384192u;
            c.V0 = a.ReadU8(c.V0 + 25484u);
            if (c.V0 != 0u)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472u;
                c.A0 = a.ReadU16(c.A0 + 30984u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149333700u;
                SoTN_no1.FindFirstEntityToTheLeft_no1(c, m);
                c.V0 = 1u;
                c.At = 2149384192u;
                // Setting the flag makes CreateEntitiesToTheRight_no1 re-seek on its next call.
                a.WriteU8(c.At + 25484u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }

            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 25476u);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = 65534u;
                // 65534 ends the backward walk.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }

                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                // The walk stops at the first entry left of the edge; equal values are processed.
                if (c.V0 != 0u) break;
                // This is the same bitset filter as the rightward walk: high byte 0 is always
                // processed, and otherwise bit (highbyte-1) of the bitset is tested.
                c.V0 = a.ReadU16(c.A1 + 6u);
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
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u) goto Label_0019;
                }

                c.A0 = c.A1;
                c.RA = 2149333840u;
                SoTN_no1.CreateEntityWhenInVerticalRange_no1(c, m);
                Label_0019: ;
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 25476u);
                // The backward walk steps the cursor down 10 bytes per entry.
                c.V0 = c.V0 - 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25476u, c.V0);
            }
            while (true);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Works like FindFirstEntityToTheRight_no1, but on the vertical cursor (word at
        /// 2149384192+25480), comparing the halfword at entry+2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.A1 = 65534u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = a.ReadU32(c.V1 + 25480u);
                c.V0 = a.ReadU16(c.V1 + 2u);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0u) break;
                }

                c.V0 = c.V1 + 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25480u, c.V0);
            }
            while (true);
        }

        /// <summary>
        /// Works like FindFirstEntityToTheLeft_no1 on the vertical cursor and entry+2: it steps
        /// back past 65535 and stops at 65534 or at the first value at most A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.A3 = 65535u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 25480u);
                c.V1 = a.ReadU16(c.A1 + 2u);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    if (c.V1 == c.A2) break;
                }

                c.V0 = c.A1 - 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25480u, c.V0);
            }
            while (true);
        }

        /// <summary>
        /// Mirrors CreateEntitiesToTheRight_no1 on the vertical cursor. It uses flag 25488 and the
        /// halfword at 2148073472+30988 for the re-seek, and compares each entry's halfword at +2
        /// against A0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.V0 = 2149384192u;
            c.V0 = a.ReadU8(c.V0 + 25488u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                a.WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = a.ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149334120u;
                SoTN_no1.FindFirstEntityAbove_no1(c, m);
                c.At = 2149384192u;
                // Clearing flag 25488 pairs with CreateEntitiesBelow_no1 setting it, just as flag
                // 25484 does horizontally.
                a.WriteU8(c.At + 25488u, 0);
            }

            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 25480u);
                c.V1 = a.ReadU16(c.A1 + 2u);
                c.V0 = 65535u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }

                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) break;
                c.V0 = a.ReadU16(c.A1 + 6u);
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
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u) goto Label_0019;
                }

                c.A0 = c.A1;
                c.RA = 2149334256u;
                // Each vertical entry that passes the bitset still has to fall within the
                // horizontal window checked by this call.
                SoTN_no1.CreateEntityWhenInHorizontalRange_no1(c, m);
                Label_0019: ;
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 25480u);
                c.V0 = c.V0 + 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25480u, c.V0);
            }
            while (true);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Mirrors CreateEntitiesToTheLeft_no1 on the vertical cursor: it clamps negative A0 to 0
        /// and re-seeks when flag 25488 is zero, then sets the flag. It walks backward until 65534
        /// or an entry whose +2 halfword is below the edge.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            a.WriteU32(c.SP + 24u, c.RA);
            if ((int)c.A0 >= 0)
            {
                a.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                a.WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }

            c.V0 = 2149384192u;
            c.V0 = a.ReadU8(c.V0 + 25488u);
            if (c.V0 != 0u)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472u;
                c.A0 = a.ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149334392u;
                // The re-seek is dispatched by address rather than called directly; A0 carries the
                // threshold computed above.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333972u);
                c.V0 = 1u;
                c.At = 2149384192u;
                a.WriteU8(c.At + 25488u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }

            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29736u;
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = a.ReadU32(c.A1 + 25480u);
                c.V1 = a.ReadU16(c.A1 + 2u);
                c.V0 = 65534u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }

                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0u) break;
                c.V0 = a.ReadU16(c.A1 + 6u);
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
                    c.V1 = a.ReadU32(c.V1);
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0u) goto Label_0019;
                }

                c.A0 = c.A1;
                c.RA = 2149334532u;
                SoTN_no1.CreateEntityWhenInHorizontalRange_no1(c, m);
                Label_0019: ;
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 25480u);
                c.V0 = c.V0 - 10u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25480u, c.V0);
            }
            while (true);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs the _Impl body, then WidescreenPatch.PostInitRoomEntities with the same context and
        /// memory, so that hook sees the cursors and flags _Impl left behind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            SoTN_no1.InitRoomEntities_no1_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// A0 is an index into two word tables of list pointers, one for the horizontal list and
        /// one for the vertical list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_no1_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 32u;
            // The index is scaled by 4 to address 32-bit table entries.
            c.A0 = c.A0 << 2;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A1 = a.ReadU32(c.At + 1560u);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = a.ReadU32(c.At + 1772u);
            c.S1 = 2147942400u;
            // S1 is the structure whose halfword at +10 is the horizontal position and at +14 the
            // vertical position.
            c.S1 = c.S1 + 12420u;
            c.At = 2149384192u;
            a.WriteU32(c.At + 25476u, c.A1);
            c.At = 2149384192u;
            a.WriteU32(c.At + 25480u, c.V0);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65534u;
            // If the horizontal list starts with 65534, both pointers are used as read. Otherwise
            // the list begins with a header of choices resolved below.
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 2u;
            }
            else
            {
                c.V0 = c.A1 + 2u;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25476u, c.V0);
                c.RA = 2149334688u;
                // The low byte of V0 from the dispatched call becomes the remainder to spend
                // across the choice records.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
                c.A0 = c.V0 & 255u;
                c.A1 = 0u;
                // Each 6-byte record is a count, a low half and a high half. Counts are subtracted
                // until the remainder goes negative, and A1 counts the records passed. With
                // remainder 5 and counts 3 and 4: 5-3 = 2 moves on, then 2-4 = -2 picks record 1.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = 2149384192u;
                    c.V1 = a.ReadU32(c.V1 + 25476u);
                    c.V0 = c.V1 + 2u;
                    c.At = 2149384192u;
                    a.WriteU32(c.At + 25476u, c.V0);
                    c.V0 = a.ReadU16(c.V1);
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
                    a.WriteU32(c.At + 25476u, c.V0);
                    c.A1 = c.A1 + 1u;
                }
                while (true);
                // The picked record's halfwords at +4 (high) and +2 (low) form the new horizontal
                // cursor.
                c.V0 = a.ReadU16(c.V1 + 4u);
                c.V1 = a.ReadU16(c.V1 + 2u);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25476u, c.V0);
                c.V0 = c.A1 << 16;
                // Shifting left 16 then arithmetic right 14 gives the sign-extended record count
                // times 4. The vertical table is a 4-byte header followed by 4-byte entries, so
                // record 1 reads vertical base + 8.
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149384192u;
                c.V1 = a.ReadU32(c.V1 + 25480u);
                c.V0 = c.V0 + 4u;
                c.V0 = c.V0 + c.V1;
                // This vertical entry stores its low half first and its high half at +2, the
                // reverse of the horizontal record.
                c.V1 = a.ReadU16(c.V0 + 2u);
                c.At = 2149384192u;
                a.WriteU32(c.At + 25480u, c.V0);
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149384192u;
                a.WriteU32(c.At + 25480u, c.V1);
            }

            // This is the same window as CreateEntityWhenInHorizontalRange_no1: the left edge is
            // position-64 clamped to 0, and the right edge is position+320.
            c.A0 = a.ReadU16(c.S1 + 10u);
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
            // Both flags start at 0, so forward walks do not re-seek while the first backward walk
            // on each axis does.
            a.WriteU8(c.At + 25484u, 0);
            c.At = 2149384192u;
            a.WriteU8(c.At + 25488u, 0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149334904u;
            // This places the horizontal cursor on the first entry at or past the left edge.
            SoTN_no1.FindFirstEntityToTheRight_no1(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149334916u;
            // The routine at this address is dispatched with the right edge in A0.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333368u);
            c.A0 = a.ReadU16(c.S1 + 14u);
            c.A0 = c.A0 + 288u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149334940u;
            // This places the vertical cursor on the first entry at or past vertical position +
            // 288.
            SoTN_no1.FindFirstEntityAbove_no1(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// When PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide, the _Impl
        /// body is skipped for this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            if (!ZalriVel.Runtime.Context.PreHook.Run((System.Func<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory, bool>)WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            SoTN_no1.UpdateRoomPosition_no1_Impl(c, m);
        }

        /// <summary>
        /// Reads two signed words at 2148073472+30984 and +30988. A word of zero means no work on
        /// that axis. A positive horizontal word dispatches with position+320, and a negative one
        /// calls CreateEntitiesToTheLeft_no1 with position-64. Vertically, a positive word calls
        /// CreateEntitiesAbove_no1 with position+288, and a negative one dispatches with
        /// position-64.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_no1_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30984u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 12420u;
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                a.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                c.A0 = a.ReadU16(c.A0 + 12430u);
                // The test is signed, so a word like 0xFFFFFFF8 counts as -8 and takes the
                // leftward path.
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 320u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149335028u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333368u);
                }
                else
                {
                    // Position-64 can be negative here; CreateEntitiesToTheLeft_no1 clamps it to 0
                    // itself.
                    c.A0 = c.A0 - 64u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149335052u;
                    SoTN_no1.CreateEntitiesToTheLeft_no1(c, m);
                }
            }

            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30988u);
            if (c.V0 != 0u)
            {
                // The vertical position is the halfword at offset 14 of the structure S0 points
                // to.
                c.A0 = a.ReadU16(c.S0 + 14u);
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 288u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149335100u;
                    SoTN_no1.CreateEntitiesAbove_no1(c, m);
                }
                else
                {
                    // The vertical leftover edge, position-64, is passed unclamped to the
                    // dispatched routine.
                    c.A0 = c.A0 - 64u;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149335124u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149334312u);
                }
            }

            // RA and S0 were saved because the calls above replace RA and this routine keeps its
            // structure pointer in S0.
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
