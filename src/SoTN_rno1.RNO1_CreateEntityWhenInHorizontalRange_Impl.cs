/*
 * Walks two lists of 10-byte layout records through cursor words at 0x801B7428 and 0x801B742C, the
 * first ordered by the halfword at offset 0 and the second by the halfword at offset 2, and
 * requests creation for records that come within a window around the halfwords at 0x8007308E and
 * 0x80073092. RNO1_InitRoomEntities_Impl picks both list pointers for a room and positions the
 * cursors. After that, RNO1_UpdateRoomPosition_Impl uses the sign of the words at 0x80097908 and
 * 0x8009790C to pick a walk direction for each list. The Find functions only move a cursor, while
 * the Create functions move it and issue a creation call per record. A flag byte per list
 * (0x801B7430, 0x801B7434) is 1 after a backward walk and 0 after a forward one, so the cursor is
 * re-seated before the walk reverses. A nonzero high byte at record offset 6 selects a bit in the
 * array at 0x80097428, and a set bit suppresses that record.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        /// <summary>
        /// Takes a record pointer in A0 and calls RNO1_CreateEntityFromLayout only when the
        /// record's signed halfword at offset 0 lies in [lo, hi]. Here lo is the halfword at
        /// 0x8007308E minus 64, clamped to 0, and hi is that halfword plus 320. For example, 100
        /// gives [36, 420] and 30 gives [0, 350]. The top three bits of the halfword at offset 4
        /// then choose the rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1 + 12430);
            // A1 keeps the record pointer because A0 is reused, first for the lower bound and
            // later for the slot address passed on.
            c.A1 = c.A0;
            ps.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            // This tests the sign of the 16-bit difference: when value-64 has bit 15 set, the
            // lower bound becomes 0.
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 320;
            }
            else
            {
                c.A2 = c.V1 + 320;
                c.A0 = 0;
            }
            // The position is sign-extended, so both bound checks are signed 16-bit compares.
            c.V1 = (uint)(short)ps.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            // Below the lower bound, only V0 is set and control reaches the epilogue without a
            // call.
            if (c.V0 != 0)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU16(c.A1 + 4);
                    // The mode is flags & 0xE000. Mode 0x8000 creates nothing. Above 0x8000, only
                    // 0xA000 proceeds. Below 0x8000, only mode 0 proceeds, and only after a slot
                    // check.
                    c.V1 = c.V0 & 57344U;
                    c.V0 = 0x8000;
                    if (c.V1 == c.V0)
                    {
                        // Mode 0x8000 falls through to the shared exit, so no call is made.
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            if (c.V1 != 0)
                            {
                                goto L2;
                            }
                        }
                        else
                        {
                            c.V0 = 0xA000;
                            if (c.V1 != c.V0)
                            {
                                goto L2;
                            }
                            goto L0;
                        }
                        // In mode 0, the slot address is 0x800762D8 plus the byte at offset 6
                        // times 188, built as 3v, 48v, 47v, then 188v. For example, index 2 gives
                        // 0x800762D8 + 376. Creation is skipped when the halfword at slot+38 is
                        // nonzero.
                        c.V1 = ps.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 -= c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = ps.ReadU16(c.A0 + 38);
                        if (c.V0 != 0)
                        {
                            goto L2;
                        }
                        goto L1;
                    // Mode 0xA000 computes the same slot address but skips the slot+38 test, so
                    // creation happens whatever the slot holds.
                    L0:
                        c.V0 = ps.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 += c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 -= c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x80070000;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                    L1:
                        c.RA = 0x801ABB70;
                        RNO1_CreateEntityFromLayout(c, m);
                    }
                }
            }
        // This shared exit restores RA from the 24-byte frame for every path.
        L2:
            c.RA = ps.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Moves the cursor at 0x801B7428 forward in 10-byte steps past 0xFFFE and past each record
        /// whose offset-0 halfword is below the signed 16-bit bound in A0. The walk stops on the
        /// first record at or above the bound. The halfword is zero-extended, so the 0xFFFF end
        /// marker (65535) stops the walk for any bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_FindFirstEntityToTheRight(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = 0x801B0000;
                c.V1 = ps.ReadU32(c.V1 + 29736);
                c.V0 = ps.ReadU16(c.V1);
                // 0xFFFE is stepped over regardless of the bound; the compare in this branch only
                // sets V0.
                if (c.V0 == c.A1)
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                }
                c.V0 = c.V1 + 10;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29736, c.V0);
            }
        }

        /// <summary>
        /// Backward counterpart on the same cursor: it steps back 10 bytes over 0xFFFF and over
        /// records above the bound. It stops on the first record at or below the bound, or on the
        /// 0xFFFE start marker. For example, with bound 100, records 40, 90, 150 and the cursor on
        /// 150, it stops on 90.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = c.A3 - 1;
            for (;;)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = ps.ReadU32(c.A1 + 29736);
                c.V1 = ps.ReadU16(c.A1);
                if (c.V1 == c.A3)
                {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                    // The walk breaks when position <= bound, or on 0xFFFE, even though 65534
                    // exceeds any signed 16-bit bound.
                    if (c.V0 == 0 || c.V1 == c.A2)
                    {
                        break;
                    }
                }
                c.V0 = c.A1 - 10;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29736, c.V0);
            }
        }

        /// <summary>
        /// Forward walk from the current cursor at 0x801B7428. Each record whose offset-0 halfword
        /// is &lt;= the bound in A0 is passed to the routine at 0x801AB950. The walk stops at
        /// 0xFFFF or at the first record past the bound, and the cursor is left there so the next
        /// call resumes from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntitiesToTheRight(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x801B0000;
            c.V0 = ps.ReadU8(c.V0 + 29744);
            c.SP -= 32;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24, c.RA);
            // The flag at 0x801B7430 is nonzero after a backward walk. In that case the cursor is
            // re-seated forward using the bound minus the halfword at 0x80097908, and the flag is
            // then cleared.
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.S1);
                c.A0 = 0x80090000;
                c.A0 = ps.ReadU16(c.A0 + 30984);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801ABC60;
                RNO1_FindFirstEntityToTheRight(c, m);
                c.At = 0x801B0000;
                ps.WriteU8(c.At + 29744, (byte)0);
            }
            // S0 holds the sign-extended bound and S1 the bit-array base 0x80097428; both are
            // saved in the frame so they survive the calls inside the loop.
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 29736;
            for (;;)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = ps.ReadU32(c.A1 + 29736);
                c.V1 = ps.ReadU16(c.A1);
                c.V0 = 0xFFFF;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    break;
                }
                // Suppression check: let n be the high byte of the halfword at offset 6. When n is
                // 0, the record is always passed on. Otherwise the code tests bit (n-1)&31 of word
                // (n-1)>>5, computed as n+255 so that its low byte is n-1. For example, n = 40
                // tests bit 7 of the word at 0x8009742C.
                c.V0 = ps.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31U;
                    c.V0 = 1;
                    c.V1 = ps.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 &= c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }
                // The record pointer goes in A0; the cursor is re-read from memory after the call
                // rather than kept in a register.
                c.A0 = c.A1;
                c.RA = 0x801ABCE8;
                Dispatcher.Call(c, m, 0x801AB950);
            // L0 is reached both after a call and when a set bit skipped the call.
            L0:
                c.V0 = 0x801B0000;
                c.V0 = ps.ReadU32(c.V0 + 29736);
                c.V0 = c.V0 + 10;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29736, c.V0);
            }
            // Restores RA, S1 and S0 from the 32-byte frame.
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Backward create walk on the first list. A bound that is negative as 16 bits is clamped
        /// to 0. Records at or above the bound are passed to 0x801AB950 while the cursor moves back
        /// 10 bytes per step, stopping at 0xFFFE or at a record below the bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 32;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            ps.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0)
            {
                ps.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 0x801B0000;
            c.V0 = ps.ReadU8(c.V0 + 29744);
            // When the flag is clear (after a forward walk or room init), the cursor is first
            // re-seated backward using the bound minus the halfword at 0x80097908, and the flag is
            // set to 1.
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000;
                c.A0 = ps.ReadU16(c.A0 + 30984);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801ABD70;
                RNO1_FindFirstEntityToTheLeft(c, m);
                c.V0 = 1;
                c.At = 0x801B0000;
                ps.WriteU8(c.At + 29744, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 29736;
            for (;;)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = ps.ReadU32(c.A1 + 29736);
                c.V1 = ps.ReadU16(c.A1);
                c.V0 = 65534;
                // 0xFFFE ends the backward walk the way 0xFFFF ends the forward one.
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    break;
                }
                // This uses the same bit test as the forward walk, so suppressed records are
                // skipped in both directions.
                c.V0 = ps.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31U;
                    c.V0 = 1;
                    c.V1 = ps.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 &= c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801ABDFC;
                Dispatcher.Call(c, m, 0x801AB950);
            L0:
                c.V0 = 0x801B0000;
                c.V0 = ps.ReadU32(c.V0 + 29736);
                c.V0 = c.V0 - 10;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29736, c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Same forward seek as RNO1_FindFirstEntityToTheRight, but on the second cursor at
        /// 0x801B742C, comparing each record's halfword at offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_FindFirstEntityAbove(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = 0x801B0000;
                c.V1 = ps.ReadU32(c.V1 + 29740);
                c.V0 = ps.ReadU16(c.V1 + 2);
                if (c.V0 == c.A1)
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                }
                c.V0 = c.V1 + 10;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29740, c.V0);
            }
        }

        /// <summary>
        /// Backward seek on the cursor at 0x801B742C using the offset-2 halfword, with the stop
        /// rules of RNO1_FindFirstEntityToTheLeft.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_rno1(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = c.A3 - 1;
            for (;;)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = ps.ReadU32(c.A1 + 29740);
                c.V1 = ps.ReadU16(c.A1 + 2);
                if (c.V1 == c.A3)
                {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0 || c.V1 == c.A2)
                    {
                        break;
                    }
                }
                c.V0 = c.A1 - 10;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29740, c.V0);
            }
        }

        /// <summary>
        /// Forward create walk on the second list. The flag 0x801B7434 and the halfword at
        /// 0x8009790C play the roles that 0x801B7430 and 0x80097908 play for the first list.
        /// Records passing the bit test go to RNO1_CreateEntityWhenInHorizontalRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntitiesAbove(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x801B0000;
            c.V0 = ps.ReadU8(c.V0 + 29748);
            c.SP -= 32;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.S1);
                c.A0 = 0x80090000;
                c.A0 = ps.ReadU16(c.A0 + 30988);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801ABF14;
                RNO1_FindFirstEntityAbove(c, m);
                c.At = 0x801B0000;
                ps.WriteU8(c.At + 29748, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            // The bit array is the same one used by the first list, so one bit suppresses a record
            // number in both lists.
            c.S1 = c.S1 + 29736;
            for (;;)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = ps.ReadU32(c.A1 + 29740);
                c.V1 = ps.ReadU16(c.A1 + 2);
                c.V0 = 0xFFFF;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    break;
                }
                c.V0 = ps.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31U;
                    c.V0 = 1;
                    c.V1 = ps.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 &= c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801ABF9C;
                RNO1_CreateEntityWhenInHorizontalRange(c, m);
            L0:
                c.V0 = 0x801B0000;
                c.V0 = ps.ReadU32(c.V0 + 29740);
                c.V0 = c.V0 + 10;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29740, c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Backward create walk on the second list, mirroring RNO1_CreateEntitiesToTheLeft.
        /// Negative bounds clamp to 0, the flag at 0x801B7434 decides whether to re-seat, and
        /// records at or above the bound go to RNO1_CreateEntityWhenInHorizontalRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntitiesBelow(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 32;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            ps.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0)
            {
                ps.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.S1);
                c.S0 = 0;
            }
            c.V0 = 0x801B0000;
            c.V0 = ps.ReadU8(c.V0 + 29748);
            if (c.V0 != 0)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000;
                c.A0 = ps.ReadU16(c.A0 + 30988);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801AC024;
                // The re-seat goes through the dispatcher at 0x801ABE80 with A0 set to the bound
                // minus the halfword at 0x8009790C; afterwards the flag is set to 1.
                Dispatcher.Call(c, m, 0x801ABE80);
                c.V0 = 1;
                c.At = 0x801B0000;
                ps.WriteU8(c.At + 29748, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 29736;
            for (;;)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x801B0000;
                c.A1 = ps.ReadU32(c.A1 + 29740);
                c.V1 = ps.ReadU16(c.A1 + 2);
                c.V0 = 65534;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    break;
                }
                c.V0 = ps.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 255;
                c.V1 = c.A0 & 255;
                c.V0 = 255;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.V1 >> 5;
                }
                else
                {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 31U;
                    c.V0 = 1;
                    c.V1 = ps.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 &= c.V1;
                    if (c.V0 != 0)
                    {
                        goto L0;
                    }
                }
                c.A0 = c.A1;
                c.RA = 0x801AC0B0;
                RNO1_CreateEntityWhenInHorizontalRange(c, m);
            L0:
                c.V0 = 0x801B0000;
                c.V0 = ps.ReadU32(c.V0 + 29740);
                c.V0 = c.V0 - 10;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29740, c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Runs the room setup first, so WidescreenPatch.PostInitRoomEntities runs with the cursors
        /// and flags already written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_InitRoomEntities(CpuContext c, IMemory m)
        {
            RNO1_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Takes a room index in A0 and loads the two list pointers from the word tables at
        /// 0x80180400 and 0x801804D4 (index times 4). It then clears both flags, seeks the first
        /// cursor to lo, and creation-walks it up to hi, using the same window as the horizontal
        /// range test. Finally it seeks the second cursor to the halfword at 0x80073092 plus 288,
        /// without any creation walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_InitRoomEntities_Impl(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 32;
            c.A0 = c.A0 << 2;
            ps.WriteU32(c.SP + 24, c.RA);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.SP + 16, c.S0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.A1 = ps.ReadU32(c.At + 1024);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = ps.ReadU32(c.At + 1236);
            c.S1 = 0x80070000;
            c.S1 = c.S1 + 12420;
            c.At = 0x801B0000;
            ps.WriteU32(c.At + 29736, c.A1);
            c.At = 0x801B0000;
            ps.WriteU32(c.At + 29740, c.V0);
            c.V1 = ps.ReadU16(c.A1);
            c.V0 = 65534;
            // When the first halfword is 0xFFFE, the table pointers themselves are used as the
            // list starts.
            if (c.V1 == c.V0)
            {
                c.V0 = c.A1 + 2;
            }
            else
            {
                c.V0 = c.A1 + 2;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29736, c.V0);
                c.RA = 0x801AC14C;
                Random_rno1(c, m);
                // Weighted pick: r is Random_rno1 & 255, and 6-byte entries {weight, low, high}
                // are stepped through while r minus each weight stays non-negative as 16 bits. For
                // example, r = 60 with weights 40 and 30 gives 20, then -10, stopping on entry 1
                // with A1 = 1.
                c.A0 = c.V0 & 255;
                c.A1 = 0;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = 0x801B0000;
                    c.V1 = ps.ReadU32(c.V1 + 29736);
                    c.V0 = c.V1 + 2;
                    c.At = 0x801B0000;
                    ps.WriteU32(c.At + 29736, c.V0);
                    c.V0 = ps.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V1 + 6;
                        break;
                    }
                    c.V0 = c.V1 + 6;
                    c.At = 0x801B0000;
                    ps.WriteU32(c.At + 29736, c.V0);
                    c.A1 = c.A1 + 1;
                }
                // The first cursor becomes the 32-bit pointer built from the chosen entry's
                // halfwords at +2 (low) and +4 (high).
                c.V0 = ps.ReadU16(c.V1 + 4);
                c.V1 = ps.ReadU16(c.V1 + 2);
                c.V0 = c.V0 << 16;
                c.V0 += c.V1;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29736, c.V0);
                // The second list uses the same index: the address is the table pointer + 4 + 4*A1
                // (A1 sign-extended from 16 bits), and its two halfwords form the pointer. For
                // example, A1 = 1 reads at table + 8.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 0x801B0000;
                c.V1 = ps.ReadU32(c.V1 + 29740);
                c.V0 = c.V0 + 4;
                c.V0 = c.V0 + c.V1;
                c.V1 = ps.ReadU16(c.V0 + 2);
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29740, c.V0);
                c.V0 = ps.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 0x801B0000;
                ps.WriteU32(c.At + 29740, c.V1);
            }
            // Computes lo as the halfword at 0x8007308E minus 64, clamped to 0, and hi as that
            // halfword plus 320.
            c.A0 = ps.ReadU16(c.S1 + 10);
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
            c.At = 0x801B0000;
            // With both flags 0, the next forward walk does not re-seat, while the next backward
            // walk will.
            ps.WriteU8(c.At + 29744, (byte)0);
            c.At = 0x801B0000;
            ps.WriteU8(c.At + 29748, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AC224;
            RNO1_FindFirstEntityToTheRight(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AC230;
            RNO1_CreateEntitiesToTheRight(c, m);
            // On the second list only a seek is done here, so records before the bound are passed
            // over without creation.
            c.A0 = ps.ReadU16(c.S1 + 14);
            c.A0 = c.A0 + 288;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801AC248;
            RNO1_FindFirstEntityAbove(c, m);
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// When PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide,
        /// RNO1_UpdateRoomPosition_Impl is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_UpdateRoomPosition(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) { return; }
            RNO1_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Reads the signed word at 0x80097908. Positive walks the first list forward to the
        /// halfword at 0x8007308E plus 320, negative walks it backward to that halfword minus 64,
        /// and zero leaves it alone. The word at 0x8009790C does the same for the second list,
        /// using the halfword at 0x80073092 plus 288 or minus 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU32(c.V0 + 30984);
            c.SP -= 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 12420;
            if (c.V0 == 0)
            {
                ps.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.RA);
                c.A0 = 0x80070000;
                c.A0 = ps.ReadU16(c.A0 + 12430);
                // The signed compare lets a negative word select the backward walk; the bound is
                // truncated and sign-extended to 16 bits before the call.
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 320;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801AC2A0;
                    RNO1_CreateEntitiesToTheRight(c, m);
                }
                else
                {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801AC2B8;
                    RNO1_CreateEntitiesToTheLeft(c, m);
                }
            }
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU32(c.V0 + 30988);
            // The second list is handled after the first, independently of it, using the word at
            // 0x8009790C.
            if (c.V0 != 0)
            {
                c.A0 = ps.ReadU16(c.S0 + 14);
                if ((int)c.V0 > 0)
                {
                    c.A0 = c.A0 + 288;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801AC2E8;
                    RNO1_CreateEntitiesAbove(c, m);
                }
                else
                {
                    c.A0 = c.A0 - 64;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801AC300;
                    RNO1_CreateEntitiesBelow(c, m);
                }
            }
            // Restores RA and S0 from the 24-byte frame.
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 24;
        }
    }
}
