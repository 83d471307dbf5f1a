/*
 * Creates entities from a room's layout lists as the reference positions at 2147942400+12430 and
 * +12434 move. Two cursor words point into lists of 10-byte records that the scans treat as
 * ordered by position: the horizontal cursor is at 2149384192+10088 and the vertical one at
 * +10092. InitRoomEntities_np3_Impl selects the lists and positions the cursors.
 * UpdateRoomPosition_np3_Impl picks a scan direction per axis from the sign of the words at
 * 2148073472+30984 and +30988. Each CreateEntities* routine walks its cursor while record
 * positions stay within its limit and skips records whose id bit is set in the word array at
 * 2148073472+29736. A byte flag per axis (+10096, +10100) records which way that cursor last
 * moved, so scanning the other way first repositions it with a FindFirstEntity* routine.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        /// <summary>
        /// Takes a record pointer in A0 and creates an entity from it only if the record's first
        /// halfword lies between two bounds, both as signed 16-bit values. The low bound is the
        /// value at 2147942400+12430 minus 64, clamped to 0, and the high bound is that value plus
        /// 320. Example: a value of 30 gives bounds 0 and 350, so a record at 400 creates nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_np3_Impl(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            // Reserves a 24-byte frame in emulated memory and saves RA at SP+16, because the calls
            // to CreateEntityFromLayout_np3 overwrite c.RA.
            c.SP = c.SP - 24u;
            c.V1 = 2147942400u;
            c.V1 = g.ReadU16(c.V1 + 12430u);
            // A1 keeps the record pointer for the rest of the method and is still the record
            // argument when CreateEntityFromLayout_np3 runs.
            c.A1 = c.A0;
            g.WriteU32(c.SP + 16u, c.RA);
            c.V0 = (uint)(c.V1 - 64u);
            c.A0 = c.V0;
            c.V0 = (uint)(c.V0 << 16);
            // Bit 15 of the difference is its 16-bit sign. A negative low bound is replaced by 0
            // in A0, while the high bound in A2 is never clamped.
            if ((int)c.V0 >= 0)
            {
                c.A2 = (uint)(c.V1 + 320u);
            }
            else
            {
                c.A2 = (uint)(c.V1 + 320u);
                c.A0 = 0u;
            }
            // The record's position is sign-extended and compared with both sign-extended bounds,
            // so the range test includes both ends.
            c.V1 = (uint)(short)g.ReadU16(c.A1);
            c.V0 = (uint)(c.A0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.A2 << 16);
            }
            else
            {
                c.V0 = (uint)(c.A2 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = g.ReadU16(c.A1 + 4u);
                    // Only the top three bits of the halfword at +4 select the action. 0x8000, and
                    // every masked value other than 0 and 0xA000, ends without creating anything.
                    c.V1 = (uint)(c.V0 & 57344);
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        // A masked value of 0x8000 lands here; the comparison result is unused and
                        // the method falls through to its epilogue.
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            if (c.V1 == 0u)
                            {
                                // The byte at +6 indexes a table of 188-byte elements at
                                // 2147942400+25304. The shifts compute ((index*3)<<4 - index)<<2,
                                // so index 2 gives (96-2)*4 = 376.
                                c.V1 = g.ReadU8(c.A1 + 6u);
                                c.V0 = (uint)(c.V1 << 1);
                                c.V0 = (uint)(c.V0 + c.V1);
                                c.V0 = (uint)(c.V0 << 4);
                                c.V0 = (uint)(c.V0 - c.V1);
                                c.V0 = (uint)(c.V0 << 2);
                                c.V1 = 2147942400u;
                                c.V1 = (uint)(c.V1 + 25304u);
                                c.A0 = (uint)(c.V0 + c.V1);
                                c.V0 = g.ReadU16(c.A0 + 38u);
                                // For type 0, creation happens only when the element's halfword at
                                // +38 is zero.
                                if (c.V0 == 0u)
                                {
                                    c.RA = 2149298064u;
                                    CreateEntityFromLayout_np3(c, m);
                                }
                            }
                        }
                        else
                        {
                            // Type 0xA000 builds the same element address but calls
                            // CreateEntityFromLayout_np3 without the +38 check.
                            c.V0 = 40960u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = g.ReadU8(c.A1 + 6u);
                                c.A0 = (uint)(c.V0 << 1);
                                c.A0 = (uint)(c.A0 + c.V0);
                                c.A0 = (uint)(c.A0 << 4);
                                c.A0 = (uint)(c.A0 - c.V0);
                                c.A0 = (uint)(c.A0 << 2);
                                c.V0 = 2147942400u;
                                c.V0 = (uint)(c.V0 + 25304u);
                                c.A0 = (uint)(c.A0 + c.V0);
                                c.RA = 2149298064u;
                                CreateEntityFromLayout_np3(c, m);
                            }
                        }
                    }
                }
            }
            // Restores RA from SP+16 and releases the 24-byte frame, so callers get RA and SP back
            // unchanged.
            c.RA = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Advances the horizontal cursor in 10-byte steps past records whose position halfword is
        /// below the sign-extended target in A0, and past the 0xFFFE marker. It stops on the first
        /// record at or above the target. Positions are read zero-extended, so 0xFFFF compares as
        /// 65535 and always stops the scan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_np3(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.A1 = 65534u;
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = g.ReadU32(c.V1 + 10088u);
                c.V0 = g.ReadU16(c.V1);
                // At 0xFFFE the comparison result is discarded and the cursor steps forward
                // unconditionally.
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0u) break;
                }
                c.V0 = (uint)(c.V1 + 10u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10088u, c.V0);
            }
        }

        /// <summary>
        /// Walks the horizontal cursor backwards in 10-byte steps while the record's position is
        /// above the target in A0 or equals 0xFFFF. It stops on the first record at or below the
        /// target or on 0xFFFE. That explicit test is needed because 0xFFFE, read zero-extended, is
        /// always greater than any sign-extended target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_np3(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.A3 = 65535u;
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = g.ReadU32(c.A1 + 10088u);
                c.V1 = g.ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u || c.V1 == c.A2) break;
                }
                c.V0 = (uint)(c.A1 - 10u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10088u, c.V0);
            }
        }

        /// <summary>
        /// Takes a limit in A0 and moves the horizontal cursor forward, passing each record whose
        /// position is at or below the limit to CreateEntityWhenInVerticalRange_np3. It stops at a
        /// position above the limit or at 0xFFFF. S0 and S1 are saved in the 32-byte frame because
        /// they hold the limit and the bit-array base across the calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_np3(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.V0 = 2149384192u;
            c.V0 = g.ReadU8(c.V0 + 10096u);
            c.SP = c.SP - 32u;
            g.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            g.WriteU32(c.SP + 24u, c.RA);
            // A nonzero flag at +10096 means the cursor last moved leftwards. It is repositioned
            // with FindFirstEntityToTheRight_np3, using the limit minus the low halfword at
            // 2148073472+30984, and the flag is cleared.
            if (c.V0 == 0u)
            {
                g.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                g.WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = g.ReadU16(c.A0 + 30984u);
                c.A0 = (uint)(c.S0 - c.A0);
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149298304u;
                FindFirstEntityToTheRight_np3(c, m);
                c.At = 2149384192u;
                g.WriteU8(c.At + 10096u, (byte)0);
            }
            // S0 becomes the sign-extended limit and S1 the base of the bit array tested for every
            // record.
            c.V0 = (uint)(c.S0 << 16);
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = (uint)(c.S1 + 29736u);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = g.ReadU32(c.A1 + 10088u);
                c.V1 = g.ReadU16(c.A1);
                c.V0 = 65535u;
                // 0xFFFF ends the list; the comparison result computed with it is discarded.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) break;
                c.V0 = g.ReadU16(c.A1 + 6u);
                // The id is the high byte of the halfword at +6. Adding 255 and masking gives id
                // minus 1 modulo 256, so id 0 becomes 255 and is always created without consulting
                // the bit array.
                c.V0 = (uint)(c.V0 >> 8);
                c.A0 = (uint)(c.V0 + 255u);
                c.V1 = (uint)(c.A0 & 255);
                c.V0 = 255u;
                bool create = true;
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)(c.V1 >> 5);
                }
                else
                {
                    // Otherwise bit (id-1)&31 of word (id-1)>>5 in the array is tested, and a set
                    // bit suppresses creation. For example, id 40 tests bit 7 of the word at
                    // offset 4.
                    c.V1 = (uint)(c.V1 >> 5);
                    c.V1 = (uint)(c.V1 << 2);
                    c.V1 = (uint)(c.V1 + c.S1);
                    c.A0 = (uint)(c.A0 & 31);
                    c.V0 = 1u;
                    c.V1 = g.ReadU32(c.V1);
                    c.V0 = (uint)(c.V0 << (int)(c.A0 & 31));
                    c.V0 = (uint)(c.V0 & c.V1);
                    create = c.V0 == 0u;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 2149298440u;
                    CreateEntityWhenInVerticalRange_np3(c, m);
                }
                // The cursor is read back from memory before the 10-byte step, so the step applies
                // to the stored value rather than the copy in A1.
                c.V0 = 2149384192u;
                c.V0 = g.ReadU32(c.V0 + 10088u);
                c.V0 = (uint)(c.V0 + 10u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10088u, c.V0);
            }
            c.RA = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Mirror of CreateEntitiesToTheRight_np3 that clamps a negative limit to 0 and walks the
        /// cursor backwards. It passes records at or above the limit and stops below the limit or
        /// at the 0xFFFE marker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_np3(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.SP = c.SP - 32u;
            g.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = (uint)(c.A0 << 16);
            g.WriteU32(c.SP + 24u, c.RA);
            // Bit 15 of the shifted limit is its 16-bit sign; a negative limit becomes 0 before
            // any use.
            if ((int)c.A0 >= 0)
            {
                g.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                g.WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }
            c.V0 = 2149384192u;
            c.V0 = g.ReadU8(c.V0 + 10096u);
            // Here a zero flag means the cursor last moved rightwards, so it is repositioned with
            // FindFirstEntityToTheLeft_np3 and the flag is set to 1. Together the two scans keep
            // the flag equal to the direction of the last scan.
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.S0 << 16);
            }
            else
            {
                c.V0 = (uint)(c.S0 << 16);
                c.A0 = 2148073472u;
                c.A0 = g.ReadU16(c.A0 + 30984u);
                c.A0 = (uint)(c.S0 - c.A0);
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149298576u;
                FindFirstEntityToTheLeft_np3(c, m);
                c.V0 = 1u;
                c.At = 2149384192u;
                g.WriteU8(c.At + 10096u, (byte)c.V0);
                c.V0 = (uint)(c.S0 << 16);
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = (uint)(c.S1 + 29736u);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = g.ReadU32(c.A1 + 10088u);
                c.V1 = g.ReadU16(c.A1);
                c.V0 = 65534u;
                // 0xFFFE ends the backward walk; the comparison result is discarded.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0u) break;
                c.V0 = g.ReadU16(c.A1 + 6u);
                c.V0 = (uint)(c.V0 >> 8);
                c.A0 = (uint)(c.V0 + 255u);
                c.V1 = (uint)(c.A0 & 255);
                c.V0 = 255u;
                bool create = true;
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)(c.V1 >> 5);
                }
                else
                {
                    c.V1 = (uint)(c.V1 >> 5);
                    c.V1 = (uint)(c.V1 << 2);
                    c.V1 = (uint)(c.V1 + c.S1);
                    c.A0 = (uint)(c.A0 & 31);
                    c.V0 = 1u;
                    c.V1 = g.ReadU32(c.V1);
                    c.V0 = (uint)(c.V0 << (int)(c.A0 & 31));
                    c.V0 = (uint)(c.V0 & c.V1);
                    create = c.V0 == 0u;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 2149298716u;
                    CreateEntityWhenInVerticalRange_np3(c, m);
                }
                c.V0 = 2149384192u;
                c.V0 = g.ReadU32(c.V0 + 10088u);
                // Steps back one 10-byte record from the stored cursor.
                c.V0 = (uint)(c.V0 - 10u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10088u, c.V0);
            }
            c.RA = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Vertical counterpart of FindFirstEntityToTheRight_np3. It uses the cursor at
        /// 2149384192+10092 and compares each record's halfword at +2 instead of +0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_np3(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.A1 = 65534u;
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = g.ReadU32(c.V1 + 10092u);
                c.V0 = g.ReadU16(c.V1 + 2u);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0u) break;
                }
                c.V0 = (uint)(c.V1 + 10u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10092u, c.V0);
            }
        }

        /// <summary>
        /// Vertical counterpart of FindFirstEntityToTheLeft_np3. It steps the cursor at +10092
        /// backwards and tests the halfword at +2, skipping 0xFFFF and stopping at 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_np3(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.A3 = 65535u;
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = g.ReadU32(c.A1 + 10092u);
                c.V1 = g.ReadU16(c.A1 + 2u);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u || c.V1 == c.A2) break;
                }
                c.V0 = (uint)(c.A1 - 10u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10092u, c.V0);
            }
        }

        /// <summary>
        /// Follows the steps of CreateEntitiesToTheRight_np3 on the vertical list. It uses the flag
        /// at +10100, the repositioning offset from 2148073472+30988, and each record's +2 halfword
        /// as its position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_np3(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.V0 = 2149384192u;
            c.V0 = g.ReadU8(c.V0 + 10100u);
            c.SP = c.SP - 32u;
            g.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            g.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u)
            {
                g.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                g.WriteU32(c.SP + 20u, c.S1);
                c.A0 = 2148073472u;
                c.A0 = g.ReadU16(c.A0 + 30988u);
                c.A0 = (uint)(c.S0 - c.A0);
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149298996u;
                FindFirstEntityAbove_np3(c, m);
                c.At = 2149384192u;
                g.WriteU8(c.At + 10100u, (byte)0);
            }
            c.V0 = (uint)(c.S0 << 16);
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = (uint)(c.S1 + 29736u);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = g.ReadU32(c.A1 + 10092u);
                c.V1 = g.ReadU16(c.A1 + 2u);
                c.V0 = 65535u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) break;
                c.V0 = g.ReadU16(c.A1 + 6u);
                c.V0 = (uint)(c.V0 >> 8);
                c.A0 = (uint)(c.V0 + 255u);
                c.V1 = (uint)(c.A0 & 255);
                c.V0 = 255u;
                bool create = true;
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)(c.V1 >> 5);
                }
                else
                {
                    c.V1 = (uint)(c.V1 >> 5);
                    c.V1 = (uint)(c.V1 << 2);
                    c.V1 = (uint)(c.V1 + c.S1);
                    c.A0 = (uint)(c.A0 & 31);
                    c.V0 = 1u;
                    c.V1 = g.ReadU32(c.V1);
                    c.V0 = (uint)(c.V0 << (int)(c.A0 & 31));
                    c.V0 = (uint)(c.V0 & c.V1);
                    create = c.V0 == 0u;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 2149299132u;
                    // Records that pass the bit test go to the routine at 2149297800 through
                    // Dispatcher.Call, with the record pointer in A0.
                    Dispatcher.Call(c, m, 2149297800u);
                }
                c.V0 = 2149384192u;
                c.V0 = g.ReadU32(c.V0 + 10092u);
                c.V0 = (uint)(c.V0 + 10u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10092u, c.V0);
            }
            c.RA = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Vertical mirror of CreateEntitiesToTheLeft_np3. It clamps a negative limit to 0 and,
        /// when the flag at +10100 is zero, repositions the cursor through the routine at
        /// 2149298848 before walking backwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_np3(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.SP = c.SP - 32u;
            g.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = (uint)(c.A0 << 16);
            g.WriteU32(c.SP + 24u, c.RA);
            if ((int)c.A0 >= 0)
            {
                g.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                g.WriteU32(c.SP + 20u, c.S1);
                c.S0 = 0u;
            }
            c.V0 = 2149384192u;
            c.V0 = g.ReadU8(c.V0 + 10100u);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.S0 << 16);
            }
            else
            {
                c.V0 = (uint)(c.S0 << 16);
                c.A0 = 2148073472u;
                c.A0 = g.ReadU16(c.A0 + 30988u);
                c.A0 = (uint)(c.S0 - c.A0);
                c.A0 = (uint)(c.A0 << 16);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149299268u;
                Dispatcher.Call(c, m, 2149298848u);
                c.V0 = 1u;
                c.At = 2149384192u;
                // Setting the flag to 1 lets later calls of this method skip repositioning until
                // CreateEntitiesAbove_np3 clears it.
                g.WriteU8(c.At + 10100u, (byte)c.V0);
                c.V0 = (uint)(c.S0 << 16);
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472u;
            c.S1 = (uint)(c.S1 + 29736u);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149384192u;
                c.A1 = g.ReadU32(c.A1 + 10092u);
                c.V1 = g.ReadU16(c.A1 + 2u);
                c.V0 = 65534u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0u) break;
                c.V0 = g.ReadU16(c.A1 + 6u);
                c.V0 = (uint)(c.V0 >> 8);
                c.A0 = (uint)(c.V0 + 255u);
                c.V1 = (uint)(c.A0 & 255);
                c.V0 = 255u;
                bool create = true;
                if (c.V1 == c.V0)
                {
                    c.V1 = (uint)(c.V1 >> 5);
                }
                else
                {
                    c.V1 = (uint)(c.V1 >> 5);
                    c.V1 = (uint)(c.V1 << 2);
                    c.V1 = (uint)(c.V1 + c.S1);
                    c.A0 = (uint)(c.A0 & 31);
                    c.V0 = 1u;
                    c.V1 = g.ReadU32(c.V1);
                    c.V0 = (uint)(c.V0 << (int)(c.A0 & 31));
                    c.V0 = (uint)(c.V0 & c.V1);
                    create = c.V0 == 0u;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 2149299408u;
                    Dispatcher.Call(c, m, 2149297800u);
                }
                c.V0 = 2149384192u;
                c.V0 = g.ReadU32(c.V0 + 10092u);
                c.V0 = (uint)(c.V0 - 10u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10092u, c.V0);
            }
            c.RA = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs the layout setup first and WidescreenPatch.PostInitRoomEntities afterwards, once
        /// the cursors and flags have been set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_np3(CpuContext c, IMemory m)
        {
            InitRoomEntities_np3_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Takes a room index in A0 and sets up both cursors. Index*4 selects a horizontal list
        /// pointer at 2149056512+1832 and a vertical one at 2149056512+2044.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_np3_Impl(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.A0 = (uint)(c.A0 << 2);
            g.WriteU32(c.SP + 24u, c.RA);
            g.WriteU32(c.SP + 20u, c.S1);
            g.WriteU32(c.SP + 16u, c.S0);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.A0);
            c.A1 = g.ReadU32(c.At + 1832u);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.A0);
            c.V0 = g.ReadU32(c.At + 2044u);
            c.S1 = 2147942400u;
            c.S1 = (uint)(c.S1 + 12420u);
            c.At = 2149384192u;
            g.WriteU32(c.At + 10088u, c.A1);
            c.At = 2149384192u;
            g.WriteU32(c.At + 10092u, c.V0);
            c.V1 = g.ReadU16(c.A1);
            c.V0 = 65534u;
            // A horizontal list starting with 0xFFFE is used as it stands. Otherwise it begins
            // with a weighted table that decides which pointers the cursors finally hold.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(c.A1 + 2u);
            }
            else
            {
                c.V0 = (uint)(c.A1 + 2u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10088u, c.V0);
                c.RA = 2149299564u;
                // The low byte of the value returned in V0 by the routine at 2149290172 becomes
                // the budget that the weights below consume.
                Dispatcher.Call(c, m, 2149290172u);
                c.A0 = (uint)(c.V0 & 255);
                c.A1 = 0u;
                // Each 6-byte entry holds a weight halfword followed by a pointer split into two
                // halfwords. Weights are subtracted until the 16-bit result turns negative, and A1
                // counts the entries passed. Example: budget 10 with weights 4, 5, 3 gives 6, then
                // 1, then -2, so the third entry is chosen with A1 = 2.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 2149384192u;
                    c.V1 = g.ReadU32(c.V1 + 10088u);
                    c.V0 = (uint)(c.V1 + 2u);
                    c.At = 2149384192u;
                    g.WriteU32(c.At + 10088u, c.V0);
                    c.V0 = g.ReadU16(c.V1);
                    c.V0 = (uint)(c.A0 - c.V0);
                    c.A0 = c.V0;
                    c.V0 = (uint)(c.V0 << 16);
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = (uint)(c.V1 + 6u);
                        break;
                    }
                    c.V0 = (uint)(c.V1 + 6u);
                    c.At = 2149384192u;
                    g.WriteU32(c.At + 10088u, c.V0);
                    c.A1 = (uint)(c.A1 + 1u);
                }
                // The chosen entry's halfwords at +4 and +2 are joined, high then low, into the
                // new horizontal cursor.
                c.V0 = g.ReadU16(c.V1 + 4u);
                c.V1 = g.ReadU16(c.V1 + 2u);
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)(c.V0 + c.V1);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10088u, c.V0);
                // Shifting left 16 and then arithmetic right 14 multiplies the count by 4 with
                // sign extension. The vertical pointer is read at base + 4 + count*4 and assembled
                // the same way from its two halfwords.
                c.V0 = (uint)(c.A1 << 16);
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149384192u;
                c.V1 = g.ReadU32(c.V1 + 10092u);
                c.V0 = (uint)(c.V0 + 4u);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = g.ReadU16(c.V0 + 2u);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10092u, c.V0);
                c.V0 = g.ReadU16(c.V0);
                c.V1 = (uint)(c.V1 << 16);
                c.V1 = (uint)(c.V1 + c.V0);
                c.At = 2149384192u;
                g.WriteU32(c.At + 10092u, c.V1);
            }
            // The horizontal bounds follow the rule in CreateEntityWhenInHorizontalRange_np3_Impl:
            // the value at S1+10 minus 64 clamped at 0, and that value plus 320.
            c.A0 = g.ReadU16(c.S1 + 10u);
            c.V0 = (uint)(c.A0 - 64u);
            c.A1 = c.V0;
            c.V0 = (uint)(c.V0 << 16);
            if ((int)c.V0 >= 0)
            {
                c.S0 = (uint)(c.A0 + 320u);
            }
            else
            {
                c.S0 = (uint)(c.A0 + 320u);
                c.A1 = 0u;
            }
            c.A0 = (uint)(c.A1 << 16);
            // Both direction flags are cleared before seeking. This keeps
            // CreateEntitiesToTheRight_np3 from repositioning the cursor that
            // FindFirstEntityToTheRight_np3 has just placed at the low bound.
            c.At = 2149384192u;
            g.WriteU8(c.At + 10096u, (byte)0);
            c.At = 2149384192u;
            g.WriteU8(c.At + 10100u, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149299780u;
            FindFirstEntityToTheRight_np3(c, m);
            c.A0 = (uint)(c.S0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149299792u;
            // Creates every record from the low bound up to and including the high bound, each
            // through CreateEntityWhenInVerticalRange_np3.
            CreateEntitiesToTheRight_np3(c, m);
            // The vertical cursor is only positioned, at the value at S1+14 plus 288; no vertical
            // creation pass runs here.
            c.A0 = g.ReadU16(c.S1 + 14u);
            c.A0 = (uint)(c.A0 + 288u);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149299816u;
            FindFirstEntityAbove_np3(c, m);
            c.RA = g.ReadU32(c.SP + 24u);
            c.S1 = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs WidescreenPatch.UpdateRoomPositionWide through PreHook.Run and skips the layout
        /// routine whenever that returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_np3(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            UpdateRoomPosition_np3_Impl(c, m);
        }

        /// <summary>
        /// The sign of the word at 2148073472+30984 picks the horizontal scan direction, and the
        /// sign of the word at +30988 picks the vertical one. A zero word skips that axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_np3_Impl(CpuContext c, IMemory m)
        {
            var g = (PSMemory)m;
            c.V0 = 2148073472u;
            c.V0 = g.ReadU32(c.V0 + 30984u);
            c.SP = c.SP - 24u;
            g.WriteU32(c.SP + 16u, c.S0);
            c.S0 = 2147942400u;
            c.S0 = (uint)(c.S0 + 12420u);
            if (c.V0 == 0u)
            {
                g.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                g.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                c.A0 = g.ReadU16(c.A0 + 12430u);
                // Positive values scan right up to the position at 2147942400+12430 plus 320.
                // Negative ones call the routine at 2149298496 with the position minus 64.
                // Example: position 1000 gives limit 1320 or 936.
                if ((int)c.V0 > 0)
                {
                    c.A0 = (uint)(c.A0 + 320u);
                    c.A0 = (uint)(c.A0 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149299904u;
                    CreateEntitiesToTheRight_np3(c, m);
                }
                else
                {
                    c.A0 = (uint)(c.A0 - 64u);
                    c.A0 = (uint)(c.A0 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149299928u;
                    Dispatcher.Call(c, m, 2149298496u);
                }
            }
            c.V0 = 2148073472u;
            c.V0 = g.ReadU32(c.V0 + 30988u);
            if (c.V0 != 0u)
            {
                c.A0 = g.ReadU16(c.S0 + 14u);
                // Vertically, positive values call CreateEntitiesAbove_np3 with the value at S0+14
                // plus 288. Negative ones call CreateEntitiesBelow_np3 with it minus 64, and that
                // method clamps a negative limit to 0.
                if ((int)c.V0 > 0)
                {
                    c.A0 = (uint)(c.A0 + 288u);
                    c.A0 = (uint)(c.A0 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149299976u;
                    CreateEntitiesAbove_np3(c, m);
                }
                else
                {
                    c.A0 = (uint)(c.A0 - 64u);
                    c.A0 = (uint)(c.A0 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149300000u;
                    CreateEntitiesBelow_np3(c, m);
                }
            }
            // Restores RA and S0 from the 24-byte frame before returning, since both scans
            // overwrite c.RA.
            c.RA = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
