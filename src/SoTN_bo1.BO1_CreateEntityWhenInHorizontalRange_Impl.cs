/*
 * Creates level entities from layout lists as the view moves. Each entry is a 10-byte record: its
 * first halfword is compared against a horizontal edge and its second halfword against a vertical
 * edge. Two cursors, stored 5888 and 5892 past 2149253120, walk a horizontal list and a vertical
 * list. BO1_InitRoomEntities_Impl chooses the lists for a room, places both cursors and creates
 * the entries already inside the horizontal window. BO1_UpdateRoomPosition_Impl then reads two
 * signed per-axis deltas and calls the walker for each nonzero axis. A walker first
 * re-synchronises its cursor through a Find routine when that axis's direction flag byte shows the
 * other direction, then steps entry by entry until it passes the edge or meets an end marker
 * (0xFFFF forward, 0xFFFE backward).
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    #pragma warning disable CS1591
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Decides whether the single layout entry at A0 is created now. The window runs from the
        /// halfword at 12430 past 2147942400 minus 64, clamped to 0, up to that halfword plus 320.
        /// Entries outside it are ignored. Inside it, the top three bits of the halfword at entry+4
        /// pick the case: 0 creates only if the chosen slot's halfword at +38 is zero, 0xA000
        /// always creates, and any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
        {
            c.SP -= 24u;
            c.V1 = 2147942400u;
            c.V1 = ((PSMemory)m).ReadU16(c.V1 + 12430u);
            // A1 keeps the entry pointer for the whole method and is still the second argument
            // when BO1_CreateEntityFromLayout runs.
            c.A1 = c.A0;
            ((PSMemory)m).WriteU32(c.SP + 16u, c.RA);
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 <<= 16;
            // The difference is tested as a signed 16-bit value. A base of 40 gives -24, so the
            // low edge is clamped to 0; a base of 200 gives 136.
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 320u;
            }
            else
            {
                c.A2 = c.V1 + 320u;
                c.A0 = 0u;
            }
            // The entry's first halfword is sign-extended, so it is compared signed against both
            // edges.
            c.V1 = (uint)(short)((PSMemory)m).ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                // Reached only when low <= x <= high, with both edges inclusive.
                if (c.V0 == 0u)
                {
                    c.V0 = ((PSMemory)m).ReadU16(c.A1 + 4u);
                    // Only bits 13-15 of the halfword at entry+4 matter here. A value of exactly
                    // 0x8000 falls through and nothing is created.
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            // Below 0x8000 only 0 creates; 0x2000, 0x4000 and 0x6000 do nothing.
                            if (c.V1 == 0u)
                            {
                                // The byte at entry+6 picks a 188-byte slot. The shifts compute
                                // ((3v << 4) - v) << 2 = 188v, so index 3 lands 564 bytes past
                                // 2147942400 + 25304.
                                c.V1 = ((PSMemory)m).ReadU8(c.A1 + 6u);
                                c.V0 = c.V1 << 1;
                                c.V0 += c.V1;
                                c.V0 <<= 4;
                                c.V0 -= c.V1;
                                c.V0 <<= 2;
                                c.V1 = 2147942400u;
                                c.V1 += 25304u;
                                c.A0 = c.V0 + c.V1;
                                c.V0 = ((PSMemory)m).ReadU16(c.A0 + 38u);
                                // A nonzero halfword at slot+38 leaves the slot untouched on this
                                // path.
                                if (c.V0 == 0u)
                                {
                                    c.RA = 2149217396u;
                                    SoTN_bo1.BO1_CreateEntityFromLayout(c, m);
                                }
                            }
                        }
                        else
                        {
                            // Above 0x8000 only 0xA000 creates, and that path has no +38 check, so
                            // the slot is filled whatever it holds.
                            c.V0 = 40960u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = ((PSMemory)m).ReadU8(c.A1 + 6u);
                                c.A0 = c.V0 << 1;
                                c.A0 += c.V0;
                                c.A0 <<= 4;
                                c.A0 -= c.V0;
                                c.A0 <<= 2;
                                c.V0 = 2147942400u;
                                c.V0 += 25304u;
                                c.A0 += c.V0;
                                c.RA = 2149217396u;
                                SoTN_bo1.BO1_CreateEntityFromLayout(c, m);
                            }
                        }
                    }
                }
            }
            // RA comes back from the frame written on entry, so the caller's return address
            // survives the nested call.
            c.RA = ((PSMemory)m).ReadU32(c.SP + 16u);
            c.SP += 24u;
            return;
        }
        /// <summary>
        /// Moves the horizontal cursor forward 10 bytes at a time. It passes every entry whose
        /// first halfword is below the sign-extended A0, and any entry holding 0xFFFE. It stops on
        /// the first other entry at or beyond A0. A 0xFFFF entry, read unsigned as 65535, is never
        /// below A0, so the search always stops there. Nothing is created; only the pointer at 5888
        /// changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_FindFirstEntityToTheRight(CpuContext c, IMemory m)
        {
            c.A1 = 65534u;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                // Each pass polls interrupts before reading memory, as every loop in these methods
                // does.
                Interrupts.Poll(c, m);
                c.V1 = 2149253120u;
                c.V1 = ((PSMemory)m).ReadU32(c.V1 + 5888u);
                c.V0 = (ushort)((PSMemory)m).ReadU16(c.V1);
                // An 0xFFFE entry never ends the forward search, whatever A0 is.
                if (c.V0 == c.A1)
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                }
                c.V0 = c.V1 + 10u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5888u, c.V0);
            }
        }
        /// <summary>
        /// Moves the horizontal cursor backward 10 bytes at a time while the current first halfword
        /// is 0xFFFF or greater than the sign-extended A0. It stops on 0xFFFE or on the first entry
        /// at or below A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
        {
            c.A3 = 65535u;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120u;
                c.A1 = ((PSMemory)m).ReadU32(c.A1 + 5888u);
                c.V1 = (ushort)((PSMemory)m).ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                    // Example with A0 = 100: halfwords 300, 150 and 90, read backward from the
                    // cursor, stop on 90. An 0xFFFE met earlier stops the search there instead.
                    if (c.V0 == 0u || c.V1 == c.A2)
                    {
                        break;
                    }
                }
                c.V0 = c.A1 - 10u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5888u, c.V0);
            }
        }
        /// <summary>
        /// Creates each horizontal entry from the cursor onward whose first halfword is at most the
        /// sign-extended A0. Each one goes through the routine at address 2149216852. Afterwards
        /// the cursor sits on the first entry beyond the edge, or on 0xFFFF. If the flag byte at
        /// 5896 (set by BO1_CreateEntitiesToTheLeft) is nonzero, the cursor is first moved forward
        /// to the edge minus the halfword at 30984 past 2148073472, and the flag is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CreateEntitiesToTheRight(CpuContext c, IMemory m)
        {
            c.V0 = 2149253120u;
            c.V0 = ((PSMemory)m).ReadU8(c.V0 + 5896u);
            c.SP -= 32u;
            ((PSMemory)m).WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ((PSMemory)m).WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u)
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = ((PSMemory)m).ReadU16(c.A0 + 30984u);
                // Example: an edge of 420 and a halfword of 4 re-sync the cursor to the first
                // entry at or past 416.
                c.A0 = c.S0 - c.A0;
                c.A0 <<= 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149217636u;
                SoTN_bo1.BO1_FindFirstEntityToTheRight(c, m);
                c.At = 2149253120u;
                ((PSMemory)m).WriteU8(c.At + 5896u, (byte)0);
            }
            // S0 holds the edge and S1 the base of the word array tested for each entry. Both are
            // callee-saved registers, so they persist across the creation calls inside the loop.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 += 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120u;
                c.A1 = ((PSMemory)m).ReadU32(c.A1 + 5888u);
                c.V1 = (ushort)((PSMemory)m).ReadU16(c.A1);
                c.V0 = 65535u;
                // 0xFFFF ends the forward walk and the cursor stays on it.
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0u;
                    break;
                }
                c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0u;
                // An entry beyond the edge is not created and the cursor stays on it, so the next
                // walk resumes from there.
                if (c.V0 != 0u)
                {
                    break;
                }
                // The high byte of the halfword at entry+6 is reduced by one, modulo 256. A byte
                // of 0 becomes 255 and means no bit test. A byte b from 1 to 255 tests bit (b-1) &
                // 31 of word (b-1) >> 5 in the array at S1. Example: b = 40 tests bit 7 of word 1,
                // at S1 + 4.
                c.V0 = ((PSMemory)m).ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                bool skip = false;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 <<= 2;
                    c.V1 += c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = ((PSMemory)m).ReadU32(c.V1);
                    c.V0 <<= (int)c.A0;
                    c.V0 = c.V0 & c.V1;
                    // A set bit skips creation, but the cursor still moves past the entry below.
                    skip = c.V0 != 0u;
                }
                if (!skip)
                {
                    c.A0 = c.A1;
                    c.RA = 2149217772u;
                    Dispatcher.Call(c, m, 2149216852u);
                }
                c.V0 = 2149253120u;
                c.V0 = ((PSMemory)m).ReadU32(c.V0 + 5888u);
                c.V0 = c.V0 + 10u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5888u, c.V0);
            }
            c.RA = ((PSMemory)m).ReadU32(c.SP + 24u);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 20u);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }
        /// <summary>
        /// Backward counterpart of the rightward walker. It clamps a negative 16-bit A0 to 0. When
        /// the flag at 5896 is clear, it re-syncs the cursor backward and sets the flag. It then
        /// creates each entry from the cursor backward whose first halfword is at least the edge,
        /// stopping on 0xFFFE or the first entry below the edge and leaving the cursor there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
        {
            c.SP -= 32u;
            ((PSMemory)m).WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 <<= 16;
            ((PSMemory)m).WriteU32(c.SP + 24u, c.RA);
            // Example: an edge of -30 is treated as 0, so entries at 0 and above are still
            // reached.
            if ((int)c.A0 >= 0)
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }
            c.V0 = 2149253120u;
            c.V0 = ((PSMemory)m).ReadU8(c.V0 + 5896u);
            // Flag 0 is written by the rightward walker and by room setup. It triggers the
            // backward re-sync to the edge minus the delta halfword, after which the flag marks
            // this axis as walked backward.
            if (c.V0 != 0u)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472u;
                c.A0 = ((PSMemory)m).ReadU16(c.A0 + 30984u);
                c.A0 = c.S0 - c.A0;
                c.A0 <<= 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149217908u;
                SoTN_bo1.BO1_FindFirstEntityToTheLeft(c, m);
                c.V0 = 1u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU8(c.At + 5896u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 += 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120u;
                c.A1 = ((PSMemory)m).ReadU32(c.A1 + 5888u);
                c.V1 = (ushort)((PSMemory)m).ReadU16(c.A1);
                c.V0 = 65534u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0u;
                    break;
                }
                // Entries below the edge wait for a later walk; entries equal to the edge are
                // created.
                c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    break;
                }
                c.V0 = ((PSMemory)m).ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                bool skip = false;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 <<= 2;
                    c.V1 += c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = ((PSMemory)m).ReadU32(c.V1);
                    c.V0 <<= (int)c.A0;
                    c.V0 = c.V0 & c.V1;
                    skip = c.V0 != 0u;
                }
                if (!skip)
                {
                    c.A0 = c.A1;
                    c.RA = 2149218048u;
                    Dispatcher.Call(c, m, 2149216852u);
                }
                c.V0 = 2149253120u;
                c.V0 = ((PSMemory)m).ReadU32(c.V0 + 5888u);
                c.V0 = c.V0 - 10u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5888u, c.V0);
            }
            c.RA = ((PSMemory)m).ReadU32(c.SP + 24u);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 20u);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }
        /// <summary>
        /// Same search as BO1_FindFirstEntityToTheRight, but on the vertical cursor at 5892 and
        /// each entry's halfword at +2. It skips 0xFFFE and values below the sign-extended A0, and
        /// stops on the first value at or beyond A0 or on 0xFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_FindFirstEntityAbove(CpuContext c, IMemory m)
        {
            c.A1 = 65534u;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149253120u;
                c.V1 = ((PSMemory)m).ReadU32(c.V1 + 5892u);
                c.V0 = (ushort)((PSMemory)m).ReadU16(c.V1 + 2u);
                if (c.V0 == c.A1)
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                }
                c.V0 = c.V1 + 10u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5892u, c.V0);
            }
        }
        /// <summary>
        /// Backward vertical search matching BO1_FindFirstEntityToTheLeft. It steps back over
        /// 0xFFFF and over values at +2 that exceed A0, stopping at 0xFFFE or the first entry at or
        /// below A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_FindFirstEntityBelow(CpuContext c, IMemory m)
        {
            c.A3 = 65535u;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120u;
                c.A1 = ((PSMemory)m).ReadU32(c.A1 + 5892u);
                c.V1 = (ushort)((PSMemory)m).ReadU16(c.A1 + 2u);
                if (c.V1 == c.A3)
                {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 == 0u || c.V1 == c.A2)
                    {
                        break;
                    }
                }
                c.V0 = c.A1 - 10u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5892u, c.V0);
            }
        }
        /// <summary>
        /// Forward walk over the vertical list. It uses flag byte 5900 and the halfword at 30988
        /// past 2148073472 in place of the horizontal ones. Entries pass the same bitmap test, then
        /// go to BO1_CreateEntityWhenInHorizontalRange, so they must also satisfy the horizontal
        /// check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CreateEntitiesAbove(CpuContext c, IMemory m)
        {
            c.V0 = 2149253120u;
            c.V0 = ((PSMemory)m).ReadU8(c.V0 + 5900u);
            c.SP -= 32u;
            ((PSMemory)m).WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ((PSMemory)m).WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u)
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = ((PSMemory)m).ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 <<= 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149218328u;
                SoTN_bo1.BO1_FindFirstEntityAbove(c, m);
                c.At = 2149253120u;
                ((PSMemory)m).WriteU8(c.At + 5900u, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 += 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120u;
                c.A1 = ((PSMemory)m).ReadU32(c.A1 + 5892u);
                c.V1 = (ushort)((PSMemory)m).ReadU16(c.A1 + 2u);
                c.V0 = 65535u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0u;
                    break;
                }
                c.V0 = (int)c.S0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    break;
                }
                c.V0 = ((PSMemory)m).ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                bool skip = false;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 <<= 2;
                    c.V1 += c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = ((PSMemory)m).ReadU32(c.V1);
                    c.V0 <<= (int)c.A0;
                    c.V0 = c.V0 & c.V1;
                    skip = c.V0 != 0u;
                }
                if (!skip)
                {
                    c.A0 = c.A1;
                    c.RA = 2149218464u;
                    SoTN_bo1.BO1_CreateEntityWhenInHorizontalRange(c, m);
                }
                c.V0 = 2149253120u;
                c.V0 = ((PSMemory)m).ReadU32(c.V0 + 5892u);
                c.V0 = c.V0 + 10u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5892u, c.V0);
            }
            c.RA = ((PSMemory)m).ReadU32(c.SP + 24u);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 20u);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }
        /// <summary>
        /// Backward vertical walk. A negative edge is clamped to 0, and the cursor is re-synced
        /// through BO1_FindFirstEntityBelow when flag 5900 is clear. Entries down to the edge pass
        /// the bitmap test and go to BO1_CreateEntityWhenInHorizontalRange. The walk stops at
        /// 0xFFFE or below the edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CreateEntitiesBelow(CpuContext c, IMemory m)
        {
            c.SP -= 32u;
            ((PSMemory)m).WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 <<= 16;
            ((PSMemory)m).WriteU32(c.SP + 24u, c.RA);
            if ((int)c.A0 >= 0)
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }
            c.V0 = 2149253120u;
            c.V0 = ((PSMemory)m).ReadU8(c.V0 + 5900u);
            if (c.V0 != 0u)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472u;
                c.A0 = ((PSMemory)m).ReadU16(c.A0 + 30988u);
                c.A0 = c.S0 - c.A0;
                c.A0 <<= 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149218600u;
                SoTN_bo1.BO1_FindFirstEntityBelow(c, m);
                c.V0 = 1u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU8(c.At + 5900u, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 += 29736u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120u;
                c.A1 = ((PSMemory)m).ReadU32(c.A1 + 5892u);
                c.V1 = (ushort)((PSMemory)m).ReadU16(c.A1 + 2u);
                c.V0 = 65534u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0u;
                    break;
                }
                c.V0 = (int)c.V1 < (int)c.S0 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    break;
                }
                c.V0 = ((PSMemory)m).ReadU16(c.A1 + 6u);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255u;
                c.V1 = c.A0 & 255u;
                c.V0 = 255u;
                bool skip = false;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 <<= 2;
                    c.V1 += c.S1;
                    c.A0 = c.A0 & 31u;
                    c.V0 = 1u;
                    c.V1 = ((PSMemory)m).ReadU32(c.V1);
                    c.V0 <<= (int)c.A0;
                    c.V0 = c.V0 & c.V1;
                    skip = c.V0 != 0u;
                }
                if (!skip)
                {
                    c.A0 = c.A1;
                    c.RA = 2149218740u;
                    SoTN_bo1.BO1_CreateEntityWhenInHorizontalRange(c, m);
                }
                c.V0 = 2149253120u;
                c.V0 = ((PSMemory)m).ReadU32(c.V0 + 5892u);
                c.V0 = c.V0 - 10u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5892u, c.V0);
            }
            c.RA = ((PSMemory)m).ReadU32(c.SP + 24u);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 20u);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }
        /// <summary>
        /// Runs room setup, then WidescreenPatch.PostInitRoomEntities on the same context, so the
        /// patch sees the cursors and flags the setup left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_InitRoomEntities(CpuContext c, IMemory m)
        {
            SoTN_bo1.BO1_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }
        /// <summary>
        /// Prepares both cursors for the room index in A0 and creates the entries inside the
        /// starting horizontal window. The word at index*4 in two tables past 2149056512, at
        /// offsets 2128 and 2340, gives the horizontal and vertical list pointers. When the
        /// horizontal list does not start with 0xFFFE, it is treated as a weighted table: a random
        /// byte picks one record, and the record number also selects the vertical pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_InitRoomEntities_Impl(CpuContext c, IMemory m)
        {
            c.SP -= 32u;
            c.A0 <<= 2;
            ((PSMemory)m).WriteU32(c.SP + 24u, c.RA);
            ((PSMemory)m).WriteU32(c.SP + 20u, c.S1);
            ((PSMemory)m).WriteU32(c.SP + 16u, c.S0);
            c.At = 2149056512u;
            c.At += c.A0;
            c.A1 = ((PSMemory)m).ReadU32(c.At + 2128u);
            c.At = 2149056512u;
            c.At += c.A0;
            c.V0 = ((PSMemory)m).ReadU32(c.At + 2340u);
            c.S1 = 2147942400u;
            c.S1 += 12420u;
            c.At = 2149253120u;
            ((PSMemory)m).WriteU32(c.At + 5888u, c.A1);
            c.At = 2149253120u;
            ((PSMemory)m).WriteU32(c.At + 5892u, c.V0);
            c.V1 = (ushort)((PSMemory)m).ReadU16(c.A1);
            c.V0 = 65534u;
            // A leading 0xFFFE means both pointers are used directly as the lists.
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 2u;
            }
            else
            {
                c.V0 = c.A1 + 2u;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5888u, c.V0);
                c.RA = 2149218896u;
                SoTN_bo1.Random_bo1(c, m);
                // Only the low byte of the random value is kept, so the roll is 0 to 255.
                c.A0 = c.V0 & 255u;
                c.A1 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 2149253120u;
                    c.V1 = ((PSMemory)m).ReadU32(c.V1 + 5888u);
                    c.V0 = c.V1 + 2u;
                    c.At = 2149253120u;
                    ((PSMemory)m).WriteU32(c.At + 5888u, c.V0);
                    // Each 6-byte record holds a weight halfword, then a pointer split into a low
                    // halfword (+2) and a high halfword (+4). Weights are subtracted until the
                    // remainder is negative as a 16-bit value. Example: a roll of 55 with weights
                    // 40 and 30 leaves 15, then -15, so record 1 is chosen.
                    c.V0 = (ushort)((PSMemory)m).ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 <<= 16;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V1 + 6u;
                        break;
                    }
                    c.V0 = c.V1 + 6u;
                    c.At = 2149253120u;
                    ((PSMemory)m).WriteU32(c.At + 5888u, c.V0);
                    // A1 counts the records passed and later indexes the vertical table.
                    c.A1 = c.A1 + 1u;
                }
                // The chosen record's pointer is rebuilt as (high << 16) + low.
                c.V0 = ((PSMemory)m).ReadU16(c.V1 + 4u);
                c.V1 = ((PSMemory)m).ReadU16(c.V1 + 2u);
                c.V0 <<= 16;
                c.V0 += c.V1;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5888u, c.V0);
                // The vertical table has 4 bytes ahead of one two-halfword pointer per record.
                // Record 1 therefore reads from the vertical base + 8.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149253120u;
                c.V1 = ((PSMemory)m).ReadU32(c.V1 + 5892u);
                c.V0 = c.V0 + 4u;
                c.V0 = c.V0 + c.V1;
                c.V1 = ((PSMemory)m).ReadU16(c.V0 + 2u);
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5892u, c.V0);
                c.V0 = (ushort)((PSMemory)m).ReadU16(c.V0);
                c.V1 <<= 16;
                c.V1 += c.V0;
                c.At = 2149253120u;
                ((PSMemory)m).WriteU32(c.At + 5892u, c.V1);
            }
            // This reads the same halfword (12430 past 2147942400) that
            // BO1_CreateEntityWhenInHorizontalRange_Impl uses. The window built here therefore
            // matches the one it checks: minus 64 clamped to 0, and plus 320.
            c.A0 = ((PSMemory)m).ReadU16(c.S1 + 10u);
            c.V0 = c.A0 - 64u;
            c.A1 = c.V0;
            c.V0 <<= 16;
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
            // Clearing both flags means the next BO1_CreateEntitiesToTheRight or
            // BO1_CreateEntitiesAbove call skips its re-sync. The next leftward or downward walk
            // re-syncs first.
            c.At = 2149253120u;
            ((PSMemory)m).WriteU8(c.At + 5896u, (byte)0);
            c.At = 2149253120u;
            ((PSMemory)m).WriteU8(c.At + 5900u, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149219112u;
            // The cursor first skips entries left of the low edge, then every entry up to the high
            // edge is created. This order keeps setup creation inside the window.
            SoTN_bo1.BO1_FindFirstEntityToTheRight(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149219124u;
            SoTN_bo1.BO1_CreateEntitiesToTheRight(c, m);
            // The vertical cursor is only positioned, at the halfword at 12434 plus 288; setup
            // runs no vertical walk.
            c.A0 = (ushort)((PSMemory)m).ReadU16(c.S1 + 14u);
            c.A0 += 288u;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149219148u;
            SoTN_bo1.BO1_FindFirstEntityAbove(c, m);
            c.RA = ((PSMemory)m).ReadU32(c.SP + 24u);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 20u);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16u);
            c.SP += 32u;
            return;
        }
        /// <summary>
        /// WidescreenPatch.UpdateRoomPositionWide runs through PreHook.Run first. The built-in
        /// update runs only when that call returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_UpdateRoomPosition(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            SoTN_bo1.BO1_UpdateRoomPosition_Impl(c, m);
        }
        /// <summary>
        /// Treats the signed words at 30984 and 30988 past 2148073472 as per-axis deltas, handling
        /// the horizontal axis before the vertical. A zero delta skips that axis. A positive delta
        /// walks forward to the far edge (+320 horizontally, +288 vertically). A negative delta
        /// walks backward to the base minus 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
        {
            c.V0 = 2148073472u;
            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 30984u);
            c.SP -= 24u;
            ((PSMemory)m).WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 += 12420u;
            if (c.V0 == 0u)
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                ((PSMemory)m).WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                c.A0 = ((PSMemory)m).ReadU16(c.A0 + 12430u);
                // Example: a base of 500 walks right to 820 or left to 436.
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 320u;
                    c.A0 <<= 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149219236u;
                    SoTN_bo1.BO1_CreateEntitiesToTheRight(c, m);
                }
                else
                {
                    c.A0 = c.A0 - 64u;
                    c.A0 <<= 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149219260u;
                    SoTN_bo1.BO1_CreateEntitiesToTheLeft(c, m);
                }
            }
            c.V0 = 2148073472u;
            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 30988u);
            if (c.V0 != 0u)
            {
                c.A0 = (ushort)((PSMemory)m).ReadU16(c.S0 + 14u);
                if ((int)c.V0 > 0)
                {
                    c.A0 += 288u;
                    c.A0 <<= 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149219308u;
                    // The positive vertical case reaches its walker by address 2149218268 through
                    // the dispatcher, with the edge already placed in A0.
                    Dispatcher.Call(c, m, 2149218268u);
                }
                else
                {
                    c.A0 = c.A0 - 64u;
                    c.A0 <<= 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149219332u;
                    SoTN_bo1.BO1_CreateEntitiesBelow(c, m);
                }
            }
            c.RA = ((PSMemory)m).ReadU32(c.SP + 20u);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16u);
            c.SP += 24u;
            return;
        }
    }
}
