/*
 * Creates a room's entities from layout records as a position moves, by walking two cursors held
 * in global memory. A horizontal cursor steps through 10-byte records by the halfword at offset 0,
 * and a vertical cursor does the same by the halfword at offset 2. Halfwords 0xFFFE and 0xFFFF
 * mark the two ends of a list. RBO6_InitRoomEntities_Impl picks the lists and places both cursors,
 * and RBO6_UpdateRoomPosition_Impl later calls the directional creators according to the sign of
 * two stored 32-bit words. Per-axis flag bytes record which way a cursor last moved, and a record
 * is re-synced when the direction reverses.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// Creates the entity for record A0 if its halfword at offset 0 lies in the inclusive
        /// window [position−64 clamped to 0, position+320]. The top three bits of the halfword at
        /// +4 then choose whether a slot check is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            c.V1 = 2147942400U;
            // This position halfword is the same one RBO6_InitRoomEntities_Impl and
            // RBO6_UpdateRoomPosition_Impl read through S0/S1+10.
            c.V1 = a.ReadU16(c.V1 + 12430);
            // A1 keeps the record pointer, and it reaches RBO6_CreateEntityFromLayout as the
            // second argument.
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 <<= 16;
            // Clamps the low bound when position−64 is negative as 16 bits. For example, position
            // 40 gives −24, so the window becomes [0, 360].
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 320;
            } else {
                c.A2 = c.V1 + 320;
                c.A0 = 0;
            }
            // Sign-extends the record's halfword at offset 0 so it compares signed against both
            // bounds.
            c.V1 = (uint)(short)a.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
            } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A record exactly on either bound still passes, because only strict less-than is
            // tested.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
            c.V0 = a.ReadU16(c.A1 + 4);
            // Bits 0xE000 of the halfword at +4 select the case: 0x0000 or 0x8000 creates only if
            // the slot is free, 0xA000 creates without a check, and any other value does nothing.
            c.V1 = c.V0 & 57344;
            c.V0 = 32768;
            if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            } else {
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
            if (c.V1 != 0) goto L2;
            } else {
            c.V0 = 40960;
            if (c.V1 != c.V0) goto L2;
            goto L0;
            }
            // Slot address = base + byte at +6 × 188, built as ((3v)<<4 − v)<<2. For example, byte
            // 3 gives 9−3=… the shifts yield 144−3=141, then ×4 = 564 bytes past the base.
            c.V1 = a.ReadU8(c.A1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            c.V1 = 2147942400U;
            c.V1 += 25304;
            c.A0 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.A0 + 38);
            // A nonzero halfword at slot+38 skips creation.
            if (c.V0 != 0) goto L2;
            goto L1;
            // The 0xA000 case computes the same slot address but leaves out the +38 test.
            L0:
            c.V0 = a.ReadU8(c.A1 + 6);
            c.A0 = c.V0 << 1;
            c.A0 += c.V0;
            c.A0 <<= 4;
            c.A0 -= c.V0;
            c.A0 <<= 2;
            c.V0 = 2147942400U;
            c.V0 += 25304;
            c.A0 += c.V0;
            L1:
            c.RA = 0x801A7390;
            RBO6_CreateEntityFromLayout(c, m);
            }
            }
            }
            L2:
            c.RA = a.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }


        /// <summary>
        /// Moves the horizontal cursor forward past 0xFFFE markers and past records whose offset-0
        /// halfword is below sign-extended A0. It stops on the first record at or beyond A0, or on
        /// 0xFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_FindFirstEntityToTheRight(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = 65534;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149253120U;
            c.V1 = a.ReadU32(c.V1 + 10788);
            c.V0 = a.ReadU16(c.V1);
            // A 0xFFFE marker never stops the walk. Because the read is zero-extended, 0xFFFF
            // compares as 65535 and so stops for any 16-bit bound.
            if (c.V0 == c.A1) {
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            } else {
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 10;
            c.At = 2149253120U;
            // The cursor is written back to global memory, so callers resume from where the walk
            // stopped.
            a.WriteU32(c.At + 10788, c.V0);
            }
            return;
        }


        /// <summary>
        /// Moves the horizontal cursor back by 10 while the record's halfword exceeds A0 or is
        /// 0xFFFF. It stops at the first record at or below A0, or at the 0xFFFE marker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A3 = 65535;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534;
            while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120U;
            c.A1 = a.ReadU32(c.A1 + 10788);
            c.V1 = a.ReadU16(c.A1);
            if (c.V1 == c.A3) {
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            } else {
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 10;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10788, c.V0);
            }
        }


        /// <summary>
        /// Creates records up to and including horizontal bound A0, advancing the cursor past each
        /// record it handles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntitiesToTheRight(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149253120U;
            // A nonzero flag at +10796 means the cursor was last moved leftward and must first be
            // re-synced.
            c.V0 = a.ReadU8(c.V0 + 10796);
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
            a.WriteU32(c.SP + 20, c.S1);
            } else {
            a.WriteU32(c.SP + 20, c.S1);
            c.A0 = 2148073472U;
            c.A0 = a.ReadU16(c.A0 + 30984);
            // The re-sync bound is A0 minus the low 16 bits of the word that
            // RBO6_UpdateRoomPosition_Impl tests for horizontal sign.
            c.A0 = c.S0 - c.A0;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7480;
            RBO6_FindFirstEntityToTheRight(c, m);
            c.At = 2149253120U;
            // Clearing the flag marks the cursor as positioned for rightward walking.
            a.WriteU8(c.At + 10796, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472U;
            // S1 points to a table of 32-bit words that is used as a bitmap to suppress records.
            c.S1 += 29736;
            while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120U;
            c.A1 = a.ReadU32(c.A1 + 10788);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65535;
            // The 0xFFFF end marker stops the walk and leaves the cursor on it.
            if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            break;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            // A record beyond S0 stops the walk without being consumed, so the next call
            // re-examines it.
            if (c.V0 != 0) break;
            c.V0 = a.ReadU16(c.A1 + 6);
            c.V0 >>= 8;
            c.A0 = c.V0 + 255;
            // Bitmap index = (high byte of halfword +6) − 1, taken mod 256. For example, high byte
            // 35 gives index 34, which is word 1, bit 2.
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            // A high byte of 0 gives index 255, which means the record is never suppressed.
            if (c.V1 == c.V0) {
            c.V1 >>= 5;
            } else {
            c.V1 >>= 5;
            c.V1 <<= 2;
            c.V1 += c.S1;
            c.A0 &= 31;
            c.V0 = 1;
            c.V1 = a.ReadU32(c.V1);
            c.V0 <<= (int)(c.A0 & 31);
            c.V0 &= c.V1;
            // A set bit skips creation, but the cursor still advances.
            if (c.V0 != 0) goto L2;
            }
            c.A0 = c.A1;
            c.RA = 0x801A7508;
            // Records that pass the bitmap are handed to the vertical-range check with A0 =
            // record.
            RBO6_CreateEntityWhenInVerticalRange(c, m);
            L2:
            c.V0 = 2149253120U;
            c.V0 = a.ReadU32(c.V0 + 10788);
            c.V0 += 10;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10788, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }


        /// <summary>
        /// Mirror of RBO6_CreateEntitiesToTheRight, walking backward to bound A0, which is first
        /// clamped to 0 if it is negative as 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 <<= 16;
            a.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0) {
            a.WriteU32(c.SP + 20, c.S1);
            } else {
            a.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
            }
            c.V0 = 2149253120U;
            c.V0 = a.ReadU8(c.V0 + 10796);
            // A zero flag means the cursor was last moved rightward. The code re-syncs leftward,
            // then sets the flag to 1.
            if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
            } else {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472U;
            c.A0 = a.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7590;
            RBO6_FindFirstEntityToTheLeft(c, m);
            c.V0 = 1;
            c.At = 2149253120U;
            a.WriteU8(c.At + 10796, (byte)c.V0);
            c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472U;
            c.S1 += 29736;
            while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120U;
            c.A1 = a.ReadU32(c.A1 + 10788);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65534;
            // The 0xFFFE marker ends the backward walk.
            if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            break;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            // The walk stops at the first record below S0, so records at or above the bound are
            // handled.
            if (c.V0 != 0) break;
            c.V0 = a.ReadU16(c.A1 + 6);
            c.V0 >>= 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if (c.V1 == c.V0) {
            c.V1 >>= 5;
            } else {
            c.V1 >>= 5;
            c.V1 <<= 2;
            c.V1 += c.S1;
            c.A0 &= 31;
            c.V0 = 1;
            c.V1 = a.ReadU32(c.V1);
            c.V0 <<= (int)(c.A0 & 31);
            c.V0 &= c.V1;
            if (c.V0 != 0) goto L2;
            }
            c.A0 = c.A1;
            c.RA = 0x801A761C;
            RBO6_CreateEntityWhenInVerticalRange(c, m);
            L2:
            c.V0 = 2149253120U;
            c.V0 = a.ReadU32(c.V0 + 10788);
            // The cursor steps back 10 bytes per record, whether or not the record was suppressed.
            c.V0 -= 10;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10788, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }


        /// <summary>
        /// Vertical counterpart of RBO6_FindFirstEntityToTheRight: it uses the cursor at +10792 and
        /// the halfword at record+2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_FindFirstEntityAbove(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A1 = 65534;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149253120U;
            c.V1 = a.ReadU32(c.V1 + 10792);
            c.V0 = a.ReadU16(c.V1 + 2);
            if (c.V0 == c.A1) {
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            } else {
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 10;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10792, c.V0);
            }
            return;
        }


        /// <summary>
        /// Vertical counterpart of RBO6_FindFirstEntityToTheLeft, using the cursor at +10792 and
        /// the halfword at record+2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_rbo6(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A3 = 65535;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 65534;
            while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120U;
            c.A1 = a.ReadU32(c.A1 + 10792);
            c.V1 = a.ReadU16(c.A1 + 2);
            if (c.V1 == c.A3) {
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            } else {
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 10;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10792, c.V0);
            }
        }


        /// <summary>
        /// Vertical counterpart of RBO6_CreateEntitiesToTheRight. It uses flag +10800 and the delta
        /// at +30988, and it sends each record through the horizontal-range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntitiesAbove(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149253120U;
            c.V0 = a.ReadU8(c.V0 + 10800);
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
            a.WriteU32(c.SP + 20, c.S1);
            } else {
            a.WriteU32(c.SP + 20, c.S1);
            c.A0 = 2148073472U;
            c.A0 = a.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7734;
            RBO6_FindFirstEntityAbove(c, m);
            c.At = 2149253120U;
            a.WriteU8(c.At + 10800, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472U;
            c.S1 += 29736;
            while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120U;
            c.A1 = a.ReadU32(c.A1 + 10792);
            c.V1 = a.ReadU16(c.A1 + 2);
            c.V0 = 65535;
            if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            break;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) break;
            c.V0 = a.ReadU16(c.A1 + 6);
            c.V0 >>= 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if (c.V1 == c.V0) {
            c.V1 >>= 5;
            } else {
            c.V1 >>= 5;
            c.V1 <<= 2;
            c.V1 += c.S1;
            c.A0 &= 31;
            c.V0 = 1;
            c.V1 = a.ReadU32(c.V1);
            c.V0 <<= (int)(c.A0 & 31);
            c.V0 &= c.V1;
            if (c.V0 != 0) goto L2;
            }
            c.A0 = c.A1;
            c.RA = 0x801A77BC;
            RBO6_CreateEntityWhenInHorizontalRange(c, m);
            L2:
            c.V0 = 2149253120U;
            c.V0 = a.ReadU32(c.V0 + 10792);
            c.V0 += 10;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10792, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }


        /// <summary>
        /// Vertical counterpart of RBO6_CreateEntitiesToTheLeft, sharing flag +10800 with
        /// RBO6_CreateEntitiesAbove.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_CreateEntitiesBelow(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 <<= 16;
            a.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 >= 0) {
            a.WriteU32(c.SP + 20, c.S1);
            } else {
            a.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
            }
            c.V0 = 2149253120U;
            c.V0 = a.ReadU8(c.V0 + 10800);
            if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
            } else {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472U;
            c.A0 = a.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7844;
            // The re-sync goes through the dispatcher to a fixed address, with A0 = S0 minus the
            // low half of the vertical delta word.
            Dispatcher.Call(c, m, 2149217952U);
            c.V0 = 1;
            c.At = 2149253120U;
            a.WriteU8(c.At + 10800, (byte)c.V0);
            c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 2148073472U;
            c.S1 += 29736;
            while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 2149253120U;
            c.A1 = a.ReadU32(c.A1 + 10792);
            c.V1 = a.ReadU16(c.A1 + 2);
            c.V0 = 65534;
            if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            break;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0) break;
            c.V0 = a.ReadU16(c.A1 + 6);
            c.V0 >>= 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            if (c.V1 == c.V0) {
            c.V1 >>= 5;
            } else {
            c.V1 >>= 5;
            c.V1 <<= 2;
            c.V1 += c.S1;
            c.A0 &= 31;
            c.V0 = 1;
            c.V1 = a.ReadU32(c.V1);
            c.V0 <<= (int)(c.A0 & 31);
            c.V0 &= c.V1;
            if (c.V0 != 0) goto L2;
            }
            c.A0 = c.A1;
            c.RA = 0x801A78D0;
            RBO6_CreateEntityWhenInHorizontalRange(c, m);
            L2:
            c.V0 = 2149253120U;
            c.V0 = a.ReadU32(c.V0 + 10792);
            c.V0 -= 10;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10792, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }


        // patched here to run extra code
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_InitRoomEntities(CpuContext c, IMemory m)
        {
            // The stock setup runs first, so WidescreenPatch.PostInitRoomEntities sees both
            // cursors and flags already set.
            RBO6_InitRoomEntities_Impl(c, m);

            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Loads the horizontal and vertical list pointers for the index in A0, chooses a variant
        /// when the list does not start with 0xFFFE, and then positions the cursors. It creates
        /// only the records to the right in the starting window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_InitRoomEntities_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            // The index is scaled by 4 because both tables at +600 and +812 hold 32-bit pointers.
            c.A0 <<= 2;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.At = 2149056512U;
            c.At += c.A0;
            c.A1 = a.ReadU32(c.At + 600);
            c.At = 2149056512U;
            c.At += c.A0;
            c.V0 = a.ReadU32(c.At + 812);
            c.S1 = 2147942400U;
            c.S1 += 12420;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10788, c.A1);
            c.At = 2149253120U;
            a.WriteU32(c.At + 10792, c.V0);
            c.V1 = a.ReadU16(c.A1);
            c.V0 = 65534;
            // A list beginning with 0xFFFE keeps the loaded pointers as they are and skips variant
            // selection.
            if (c.V1 == c.V0) {
            c.V0 = c.A1 + 2;
            } else {
            c.V0 = c.A1 + 2;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10788, c.V0);
            c.RA = 0x801A796C;
            Dispatcher.Call(c, m, 2149209276U);
            // The low byte of the dispatched call's V0 result is the value that gets consumed by
            // the weights.
            c.A0 = c.V0 & 255;
            c.A1 = 0;
            // Subtracts each 6-byte record's weight until the 16-bit remainder goes negative, with
            // A1 counting the records passed. For example, value 50 with weights 30 and 40 stops
            // on the second record, giving A1 = 1.
            while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149253120U;
            c.V1 = a.ReadU32(c.V1 + 10788);
            c.V0 = c.V1 + 2;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10788, c.V0);
            c.V0 = a.ReadU16(c.V1);
            c.V0 = c.A0 - c.V0;
            c.A0 = c.V0;
            c.V0 <<= 16;
            if ((int)c.V0 < 0) {
            c.V0 = c.V1 + 6;
            break;
            }
            c.V0 = c.V1 + 6;
            c.At = 2149253120U;
            a.WriteU32(c.At + 10788, c.V0);
            c.A1 += 1;
            }
            c.V0 = a.ReadU16(c.V1 + 4);
            c.V1 = a.ReadU16(c.V1 + 2);
            c.V0 <<= 16;
            c.V0 += c.V1;
            c.At = 2149253120U;
            // The chosen record's halfwords at +2 (low) and +4 (high) form the new horizontal list
            // pointer.
            a.WriteU32(c.At + 10788, c.V0);
            c.V0 = c.A1 << 16;
            // Shifting by <<16 then >>14 sign-extends A1 and multiplies it by 4, selecting pair A1
            // after a 4-byte header in the vertical table.
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 2149253120U;
            c.V1 = a.ReadU32(c.V1 + 10792);
            c.V0 += 4;
            c.V0 += c.V1;
            c.V1 = a.ReadU16(c.V0 + 2);
            c.At = 2149253120U;
            a.WriteU32(c.At + 10792, c.V0);
            c.V0 = a.ReadU16(c.V0);
            c.V1 <<= 16;
            c.V1 += c.V0;
            c.At = 2149253120U;
            // This assembled pointer replaces the intermediate value written just above.
            a.WriteU32(c.At + 10792, c.V1);
            }
            // This is the same window as in the horizontal-range check: [x−64 clamped to 0,
            // x+320].
            c.A0 = a.ReadU16(c.S1 + 10);
            c.V0 = c.A0 - 64;
            c.A1 = c.V0;
            c.V0 <<= 16;
            if ((int)c.V0 >= 0) {
            c.S0 = c.A0 + 320;
            } else {
            c.S0 = c.A0 + 320;
            c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            c.At = 2149253120U;
            // Both direction flags are reset, so the next rightward or upward creation needs no
            // re-sync.
            a.WriteU8(c.At + 10796, (byte)0);
            c.At = 2149253120U;
            a.WriteU8(c.At + 10800, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7A44;
            // The cursor is placed at the left edge first, so RBO6_CreateEntitiesToTheRight starts
            // from there.
            RBO6_FindFirstEntityToTheRight(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7A50;
            RBO6_CreateEntitiesToTheRight(c, m);
            c.A0 = a.ReadU16(c.S1 + 14);
            c.A0 += 288;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7A68;
            // The vertical cursor is only positioned at y+288. No vertical creation happens here.
            RBO6_FindFirstEntityAbove(c, m);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
        
        
        // patched here to run extra code
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_UpdateRoomPosition(CpuContext c, IMemory m)
        {
            // When PreHook.Run returns false, the stock update is skipped entirely.
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
                return;
            RBO6_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Uses the signs of the two 32-bit words at +30984 (horizontal) and +30988 (vertical) to
        /// create entities along the edge the position moves toward. A zero word does nothing for
        /// that axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2148073472U;
            c.V0 = a.ReadU32(c.V0 + 30984);
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2147942400U;
            c.S0 += 12420;
            if (c.V0 == 0) {
            a.WriteU32(c.SP + 20, c.RA);
            } else {
            a.WriteU32(c.SP + 20, c.RA);
            c.A0 = 2147942400U;
            c.A0 = a.ReadU16(c.A0 + 12430);
            // A positive word extends the right edge at x+320. Otherwise the left edge is at x−64,
            // which RBO6_CreateEntitiesToTheLeft clamps to 0.
            if ((int)c.V0 > 0) {
            c.A0 += 320;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7AC0;
            RBO6_CreateEntitiesToTheRight(c, m);
            } else {
            c.A0 -= 64;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7AD8;
            RBO6_CreateEntitiesToTheLeft(c, m);
            }
            }
            c.V0 = 2148073472U;
            c.V0 = a.ReadU32(c.V0 + 30988);
            if (c.V0 != 0) {
            c.A0 = a.ReadU16(c.S0 + 14);
            // A positive word uses y+288 with RBO6_CreateEntitiesAbove. Otherwise it uses y−64
            // with RBO6_CreateEntitiesBelow.
            if ((int)c.V0 > 0) {
            c.A0 += 288;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7B08;
            RBO6_CreateEntitiesAbove(c, m);
            } else {
            c.A0 -= 64;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A7B20;
            RBO6_CreateEntitiesBelow(c, m);
            }
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
