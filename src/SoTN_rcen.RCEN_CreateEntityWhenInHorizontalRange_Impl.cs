/*
 * Decides which layout records come into play as a tracked position moves. It reads two record
 * tables through pointer words at fixed addresses: one table keyed by the halfword at record
 * offset 0, the other by the halfword at offset 2, each stepped 10 bytes at a time.
 * InitRoomEntities_Impl picks the starting table pointers, seeks the first pointer and creates
 * records inside the horizontal window; UpdateRoomPosition_Impl later reads signed step words and
 * calls the matching CreateEntities routine for each axis. Each CreateEntities routine first
 * re-seeks its pointer with a FindFirst scan when a shared flag byte says the pointer was last
 * left by the opposite direction, then walks and creates records until a key passes its bound. A
 * bitmap of 32-bit words, indexed by the high byte at record offset 6, can suppress individual
 * records.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rcen
    {
        /// <summary>
        /// Creates the layout slot for the record at A0 only when the record's signed key at offset
        /// 0 lies inside a window built from the halfword at 12430 past 2147942400, and its type
        /// bits select a creating case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // RA is saved at SP+16 because the nested RCEN_CreateEntityFromLayout calls overwrite
            // it, and it is restored before returning.
            c.SP = c.SP - 24;
            c.V1 = 2147942400;
            c.V1 = memory.ReadU16(c.V1 + 12430);
            c.A1 = c.A0;
            memory.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 320;
            }
            else
            {
                c.A2 = c.V1 + 320;
                c.A0 = 0;
            }
            // The key is sign-extended and compared against both bounds, also sign-extended. A key
            // below the left bound or above the right bound falls through to the return with
            // nothing created, so a key equal to either bound counts as inside.
            c.V1 = (uint)(short)memory.ReadU16(c.A1);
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
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = memory.ReadU16(c.A1 + 4);
                    // Only the top three bits (mask 57344) of the halfword at offset 4 are kept.
                    // Class 32768 creates nothing. Class 40960 creates unconditionally. Class 0
                    // creates only when the slot's halfword at +38 is zero. Every other class
                    // creates nothing.
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            if (c.V1 == 0)
                            {
                                c.V1 = memory.ReadU8(c.A1 + 6);
                                // The slot address is the table at 25304 past 2147942400 plus the
                                // byte at offset 6 times 188, computed as ((v*3)<<4 - v)<<2. For v
                                // = 2 this gives (96-2)*4 = 376.
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2147942400;
                                c.V1 = c.V1 + 25304;
                                c.A0 = c.V0 + c.V1;
                                c.V0 = memory.ReadU16(c.A0 + 38);
                                // At this call, A0 holds the slot address and A1 still holds the
                                // record pointer.
                                if (c.V0 == 0)
                                {
                                    c.RA = 2149196608;
                                    RCEN_CreateEntityFromLayout(c, m);
                                }
                            }
                        }
                        else
                        {
                            c.V0 = 40960;
                            if (c.V1 == c.V0)
                            {
                                // This uses the same 188-byte slot arithmetic as the zero class,
                                // but skips the +38 check.
                                c.V0 = memory.ReadU8(c.A1 + 6);
                                c.A0 = c.V0 << 1;
                                c.A0 = c.A0 + c.V0;
                                c.A0 = c.A0 << 4;
                                c.A0 = c.A0 - c.V0;
                                c.A0 = c.A0 << 2;
                                c.V0 = 2147942400;
                                c.V0 = c.V0 + 25304;
                                c.A0 = c.A0 + c.V0;
                                c.RA = 2149196608;
                                RCEN_CreateEntityFromLayout(c, m);
                            }
                        }
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Advances the horizontal pointer word (14644 below 2149253120) in 10-byte steps until it
        /// reaches a record whose key at offset 0 is at least the sign-extended bound in A0.
        /// Records keyed 65534 are stepped over whatever the bound. For example, a bound of 100
        /// over keys 40, 90 and 130 stops on 130.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_FindFirstEntityToTheRight(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A1 = 65534;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149253120;
                c.V1 = memory.ReadU32(c.V1 - 14644);
                // ReadU16 zero-extends, so keys of 32768 and above, including 65535, compare as
                // large positives and end the scan, while A0 itself may be negative.
                c.V0 = memory.ReadU16(c.V1);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0) break;
                }
                c.V0 = c.V1 + 10;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14644, c.V0);
            }
            return;
        }

        /// <summary>
        /// Moves the same horizontal pointer backwards in 10-byte steps until the key is at most
        /// the bound, stepping over keys of 65535. For example, a bound of 100 over keys 300, 150
        /// and 80 stops on 80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A3 = 65535;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120;
                c.A1 = memory.ReadU32(c.A1 - 14644);
                c.V1 = memory.ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0) break;
                    // A key of 65534 never satisfies the "at most" test against a sign-extended
                    // 16-bit bound, so this separate check is what ends the backward walk there.
                    if (c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 10;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14644, c.V0);
            }
            return;
        }

        /// <summary>
        /// Walks the horizontal pointer forward from its current record, creating each record whose
        /// key is at most the bound in A0, then leaves the pointer on the first record it did not
        /// handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_CreateEntitiesToTheRight(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 2149253120;
            // The flag byte 14636 below 2149253120 is set to 1 by RCEN_CreateEntitiesToTheLeft. A
            // nonzero value here forces a forward re-seek before walking, and the flag is then
            // cleared to 0.
            c.V0 = memory.ReadU8(c.V0 - 14636);
            c.SP = c.SP - 32;
            // S0, S1 and RA are kept on the stack because the loop holds the bound and the bitmap
            // base across nested calls, and all three are restored before returning.
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.S1);
                c.A0 = 2148073472;
                c.A0 = memory.ReadU16(c.A0 + 30984);
                // The re-seek bound is A0 minus the halfword at 30984 past 2148073472,
                // sign-extended. RCEN_UpdateRoomPosition_Impl reads a 32-bit word at the same
                // address as its signed horizontal step.
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149196848;
                RCEN_FindFirstEntityToTheRight(c, m);
                c.At = 2149253120;
                memory.WriteU8(c.At - 14636, 0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            // S1 is the base of the suppression bitmap tested for each record below.
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29736;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120;
                c.A1 = memory.ReadU32(c.A1 - 14644);
                c.V1 = memory.ReadU16(c.A1);
                c.V0 = 65535;
                // The walk stops at key 65535 or at the first key greater than the bound. A key
                // equal to the bound is still processed, and 65534 also stops the walk because it
                // exceeds any 16-bit bound.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0) break;
                // Let b be the high byte at offset 6. When b is 0, (b+255)&255 gives 255 and the
                // record is always created. Otherwise index b-1 selects word (b-1)>>5 and bit
                // (b-1)&31, and a set bit skips the record. For example, b = 40 gives index 39,
                // which is the word at S1+4, bit 7.
                c.V0 = memory.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                bool create = true;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 2149196984;
                    // A0 is the current record pointer for the vertical-range check.
                    RCEN_CreateEntityWhenInVerticalRange(c, m);
                }
                c.V0 = 2149253120;
                // The pointer is reloaded from memory after the call, and the 10-byte advance
                // applies to whatever the shared word holds then.
                c.V0 = memory.ReadU32(c.V0 - 14644);
                c.V0 = c.V0 + 10;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14644, c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Walks the horizontal pointer backwards, creating records whose key is at least the bound
        /// in A0. A bound that is negative as a 16-bit value is first floored to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            memory.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0)
            {
                memory.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149253120;
            c.V0 = memory.ReadU8(c.V0 - 14636);
            // A zero flag means the pointer was last positioned by the forward walk or by init. In
            // that case the routine re-seeks backwards using the bound minus the halfword at
            // 30984, then sets the flag to 1 so later leftward walks continue without re-seeking.
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472;
                c.A0 = memory.ReadU16(c.A0 + 30984);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149197120;
                RCEN_FindFirstEntityToTheLeft(c, m);
                c.V0 = 1;
                c.At = 2149253120;
                memory.WriteU8(c.At - 14636, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29736;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120;
                c.A1 = memory.ReadU32(c.A1 - 14644);
                c.V1 = memory.ReadU16(c.A1);
                c.V0 = 65534;
                // The walk stops at key 65534 or at the first key below the bound. A key equal to
                // the bound is still processed.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0) break;
                c.V0 = memory.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                // This is the same bitmap filter as in RCEN_CreateEntitiesToTheRight, indexed by
                // the high byte at offset 6.
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                bool create = true;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 2149197260;
                    RCEN_CreateEntityWhenInVerticalRange(c, m);
                }
                c.V0 = 2149253120;
                c.V0 = memory.ReadU32(c.V0 - 14644);
                // After the call, the pointer is reloaded and stepped back by one 10-byte record.
                c.V0 = c.V0 - 10;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14644, c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Mirrors RCEN_FindFirstEntityToTheRight on the vertical pointer word (14640 below
        /// 2149253120), using the key at record offset 2. It moves forward, steps over 65534, and
        /// stops at the first key that is at least the bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_FindFirstEntityAbove(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A1 = 65534;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149253120;
                c.V1 = memory.ReadU32(c.V1 - 14640);
                c.V0 = memory.ReadU16(c.V1 + 2);
                if (c.V0 == c.A1)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 == 0) break;
                }
                c.V0 = c.V1 + 10;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14640, c.V0);
            }
            return;
        }

        /// <summary>
        /// Mirrors RCEN_FindFirstEntityToTheLeft on the vertical pointer and the offset-2 key. It
        /// moves backward, steps over 65535, and stops at 65534 or at the first key that is at most
        /// the bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_FindFirstEntityBelow(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.A3 = 65535;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120;
                c.A1 = memory.ReadU32(c.A1 - 14640);
                c.V1 = memory.ReadU16(c.A1 + 2);
                if (c.V1 == c.A3)
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0) break;
                    if (c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 10;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14640, c.V0);
            }
            return;
        }

        /// <summary>
        /// Forward walk on the vertical pointer with the same stop rules and bitmap filter as
        /// RCEN_CreateEntitiesToTheRight. Creation goes through Dispatcher.Call to the fixed
        /// address with A0 set to the record pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_CreateEntitiesAbove(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 2149253120;
            // The flag byte 14632 below 2149253120 does for the vertical pair what 14636 does for
            // the horizontal pair: a nonzero value triggers a re-seek here, after which the flag
            // is cleared.
            c.V0 = memory.ReadU8(c.V0 - 14632);
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.S1);
                c.A0 = 2148073472;
                // The re-seek bound subtracts the halfword at 30988, the address
                // RCEN_UpdateRoomPosition_Impl reads as its signed vertical step.
                c.A0 = memory.ReadU16(c.A0 + 30988);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149197540;
                RCEN_FindFirstEntityAbove(c, m);
                c.At = 2149253120;
                memory.WriteU8(c.At - 14632, 0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29736;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120;
                c.A1 = memory.ReadU32(c.A1 - 14640);
                c.V1 = memory.ReadU16(c.A1 + 2);
                c.V0 = 65535;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0) break;
                c.V0 = memory.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                bool create = true;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 2149197676;
                    Dispatcher.Call(c, m, 2149196344);
                }
                c.V0 = 2149253120;
                c.V0 = memory.ReadU32(c.V0 - 14640);
                c.V0 = c.V0 + 10;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14640, c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Backward walk on the vertical pointer with the bound floored at 0. It re-seeks through
        /// RCEN_FindFirstEntityBelow when the vertical flag is zero, then sets the flag to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_CreateEntitiesBelow(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            memory.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0)
            {
                memory.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 2149253120;
            c.V0 = memory.ReadU8(c.V0 - 14632);
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 2148073472;
                c.A0 = memory.ReadU16(c.A0 + 30988);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149197812;
                RCEN_FindFirstEntityBelow(c, m);
                c.V0 = 1;
                c.At = 2149253120;
                memory.WriteU8(c.At - 14632, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472;
            c.S1 = c.S1 + 29736;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 2149253120;
                c.A1 = memory.ReadU32(c.A1 - 14640);
                c.V1 = memory.ReadU16(c.A1 + 2);
                c.V0 = 65534;
                // The walk stops at key 65534 or at the first key below the bound. Records that
                // pass the bitmap filter go to the same dispatched address as
                // RCEN_CreateEntitiesAbove.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                    break;
                }
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                if (c.V0 != 0) break;
                c.V0 = memory.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                bool create = true;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31;
                    c.V0 = 1;
                    c.V1 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    create = c.V0 == 0;
                }
                if (create)
                {
                    c.A0 = c.A1;
                    c.RA = 2149197952;
                    Dispatcher.Call(c, m, 2149196344);
                }
                c.V0 = 2149253120;
                c.V0 = memory.ReadU32(c.V0 - 14640);
                c.V0 = c.V0 - 10;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14640, c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Runs the setup first and then WidescreenPatch.PostInitRoomEntities on the same context,
        /// so the hook sees the pointer words and flags exactly as _Impl left them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_InitRoomEntities(CpuContext c, IMemory m)
        {
            RCEN_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// A0 indexes two 4-byte pointer tables at 688 and 900 past 2149056512. The chosen entries
        /// become the starting horizontal and vertical pointers, possibly refined by the weighted
        /// choice below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_InitRoomEntities_Impl(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32;
            c.A0 = c.A0 << 2;
            memory.WriteU32(c.SP + 24, c.RA);
            memory.WriteU32(c.SP + 20, c.S1);
            memory.WriteU32(c.SP + 16, c.S0);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.A1 = memory.ReadU32(c.At + 688);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = memory.ReadU32(c.At + 900);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 12420;
            c.At = 2149253120;
            memory.WriteU32(c.At - 14644, c.A1);
            c.At = 2149253120;
            memory.WriteU32(c.At - 14640, c.V0);
            c.V1 = memory.ReadU16(c.A1);
            c.V0 = 65534;
            // If the first halfword at the horizontal pointer is 65534, both pointers are used as
            // read. Otherwise that pointer leads a 2-byte header followed by 6-byte choice
            // entries: a weight halfword, then a pointer split into a low halfword at +2 and a
            // high halfword at +4.
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 2;
            }
            else
            {
                c.V0 = c.A1 + 2;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14644, c.V0);
                c.RA = 2149198108;
                Dispatcher.Call(c, m, 2149188716);
                // The starting budget is the low byte of the value returned in V0 by the
                // dispatched routine.
                c.A0 = c.V0 & 255;
                c.A1 = 0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = 2149253120;
                    c.V1 = memory.ReadU32(c.V1 - 14644);
                    c.V0 = c.V1 + 2;
                    c.At = 2149253120;
                    memory.WriteU32(c.At - 14644, c.V0);
                    c.V0 = memory.ReadU16(c.V1);
                    // Weights are subtracted until the 16-bit budget goes negative, and the entry
                    // that makes it negative is chosen, with A1 counting the entries passed. For
                    // example, a budget of 5 with weights 3 and 4 gives 5-3 = 2, which continues
                    // with A1 = 1, then 2-4 = -2, which stops on the second entry.
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V1 + 6;
                        break;
                    }
                    c.V0 = c.V1 + 6;
                    c.At = 2149253120;
                    memory.WriteU32(c.At - 14644, c.V0);
                    c.A1 = c.A1 + 1;
                }
                // The chosen horizontal pointer is rebuilt from the high halfword at +4 and the
                // low halfword at +2 of the selected entry.
                c.V0 = memory.ReadU16(c.V1 + 4);
                c.V1 = memory.ReadU16(c.V1 + 2);
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14644, c.V0);
                // The vertical table has a 4-byte header followed by one split pointer per choice.
                // A1<<16>>14 is A1*4 with sign extension, so choice 1 reads the entry at +8. The
                // write at 670 is replaced at 675 by the combined pointer.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 2149253120;
                c.V1 = memory.ReadU32(c.V1 - 14640);
                c.V0 = c.V0 + 4;
                c.V0 = c.V0 + c.V1;
                c.V1 = memory.ReadU16(c.V0 + 2);
                c.At = 2149253120;
                memory.WriteU32(c.At - 14640, c.V0);
                c.V0 = memory.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 2149253120;
                memory.WriteU32(c.At - 14640, c.V1);
            }
            // S1+10 is the same halfword RCEN_CreateEntityWhenInHorizontalRange_Impl reads. The
            // window runs from that value minus 64, floored at 0, to that value plus 320.
            c.A0 = memory.ReadU16(c.S1 + 10);
            c.V0 = c.A0 - 64;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0 + 320;
            }
            else
            {
                c.S0 = c.A0 + 320;
                c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            c.At = 2149253120;
            // Clearing both flags means the next forward and upward walks continue from the
            // current pointers, while the next backward walks re-seek.
            memory.WriteU8(c.At - 14636, 0);
            c.At = 2149253120;
            memory.WriteU8(c.At - 14632, 0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149198324;
            // The pointer is first moved to the left edge of the window, and the forward walk then
            // creates records up to the right edge. With the flag at 0, that walk does not
            // re-seek.
            RCEN_FindFirstEntityToTheRight(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149198336;
            RCEN_CreateEntitiesToTheRight(c, m);
            // The vertical pointer is only positioned, at the halfword at S1+14 plus 288; no
            // records are created on that axis here.
            c.A0 = memory.ReadU16(c.S1 + 14);
            c.A0 = c.A0 + 288;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149198360;
            RCEN_FindFirstEntityAbove(c, m);
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_UpdateRoomPosition(CpuContext c, IMemory m)
        {
            // When PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide, the
            // default _Impl is skipped.
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            RCEN_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Reads the signed 32-bit steps at 30984 and 30988 past 2148073472. A zero step means no
        /// work on that axis, and a positive step walks toward the far edge of the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            c.V0 = 2148073472;
            c.V0 = memory.ReadU32(c.V0 + 30984);
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2147942400;
            c.S0 = c.S0 + 12420;
            if (c.V0 == 0)
            {
                memory.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                memory.WriteU32(c.SP + 20, c.RA);
                c.A0 = 2147942400;
                c.A0 = memory.ReadU16(c.A0 + 12430);
                // The step is already known to be nonzero, so a value of zero or less here means a
                // negative step. The dispatched routine then receives the base halfword minus 64,
                // sign-extended.
                if ((int)c.V0 <= 0)
                {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149198472;
                    Dispatcher.Call(c, m, 2149197040);
                }
                else
                {
                    // A positive horizontal step creates records up to the base halfword plus 320,
                    // matching the right edge used by init.
                    c.A0 = c.A0 + 320;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149198448;
                    RCEN_CreateEntitiesToTheRight(c, m);
                }
            }
            c.V0 = 2148073472;
            c.V0 = memory.ReadU32(c.V0 + 30988);
            if (c.V0 != 0)
            {
                // This is the same halfword init uses for the vertical seek. A negative step calls
                // RCEN_CreateEntitiesBelow with value-64, and a positive step calls
                // RCEN_CreateEntitiesAbove with value+288.
                c.A0 = memory.ReadU16(c.S0 + 14);
                if ((int)c.V0 <= 0)
                {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149198544;
                    RCEN_CreateEntitiesBelow(c, m);
                }
                else
                {
                    c.A0 = c.A0 + 288;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149198520;
                    RCEN_CreateEntitiesAbove(c, m);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
    }
}
