/*
 * Creates entities from layout entries as the 16-bit positions at 0x80070000+12430 and +12434
 * change. Two cursors, pointers stored at 0x801B0000+10360 and +10364, walk lists of 10-byte
 * entries ordered by the halfword at offset 0 or offset 2, with 0xFFFE at the low end and 0xFFFF
 * at the high end. BO3_InitRoomEntities_Impl picks a room's lists and seeks both cursors.
 * BO3_UpdateRoomPosition_Impl then runs one walker per axis, chosen by the sign of the words at
 * 0x80090000+30984 and +30988. Walkers skip ids set in a bitmap, and a flag byte per axis records
 * the last direction so that a reversal re-seeks first.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Takes an entry pointer in A0 and creates its entity only if the entry's signed halfword
        /// at offset 0 lies in [low, high]. Low is the position at 0x80070000+12430 minus 64,
        /// clamped to 0, and high is that position plus 320. Example: position 100 gives [36, 420];
        /// position 30 gives -34, which is clamped, so the range is [0, 350].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // Reserves a 24-byte frame. Only RA is saved, at SP+16, because the call below
            // overwrites RA.
            c.SP -= 24;
            c.V1 = 2147942400;
            c.V1 = p.ReadU16(c.V1 + 12430);
            // The entry pointer is kept in A1, which is also the second argument that
            // CreateEntityFromLayout receives.
            c.A1 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            // Shifting left by 16 tests the sign of the low 16 bits of the difference, so a
            // position below 64 sends control to loc_80037364, where the lower bound is forced to
            // 0.
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0) goto loc_80037364;
            c.A2 = c.V1 + 320;
            goto loc_80037370;
        loc_80037364:
            c.A2 = c.V1 + 320;
            c.A0 = 0;
        loc_80037370:
            c.V1 = (uint)(short)p.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            // An entry below the lower bound creates nothing.
            if (c.V0 != 0) goto loc_800373A8;
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // An entry inside the range falls through to the mode test; an entry above the upper
            // bound returns.
            if (c.V0 == 0) goto loc_800373AC;
            goto loc_80037468;
        loc_800373A8:
            c.V0 = c.A2 << 16;
            goto loc_80037468;
        loc_800373AC:
            c.V0 = p.ReadU16(c.A1 + 4);
            c.V1 = c.V0 & 0xE000;
            c.V0 = 0x8000;
            if (c.V1 == c.V0) goto loc_800373D0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) goto loc_8003740C;
            c.V0 = 0xA000;
            if (c.V1 != c.V0) goto loc_80037468;
            goto loc_8003743C;
        loc_800373D0:
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            goto loc_80037468;
        loc_8003740C:
            if (c.V1 != 0) goto loc_80037468;
            // The byte at offset 6 selects a 188-byte slot. The steps v*3, <<4, -v, <<2 give
            // v*188, which is added to 0x80070000+25304. Example: byte 3 gives 9, 144, 141, then
            // 564.
            c.V1 = p.ReadU8(c.A1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400;
            c.V1 = c.V1 + 25304;
            c.A0 = c.V0 + c.V1;
            // In mode 0, a nonzero halfword at slot offset 38 skips creation.
            c.V0 = p.ReadU16(c.A0 + 38);
            if (c.V0 != 0) goto loc_80037468;
            goto loc_80037458;
        loc_8003743C:
            c.V0 = p.ReadU8(c.A1 + 6);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 2147942400;
            c.V0 = c.V0 + 25304;
            c.A0 = c.A0 + c.V0;
        loc_80037458:
            c.RA = 2149221848;
            BO3_CreateEntityFromLayout(c, m);
        loc_80037468:
            c.RA = p.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }

        /// <summary>
        /// Moves the cursor at 0x801B0000+10360 forward in 10-byte steps, past the 0xFFFE marker
        /// and every entry whose offset-0 halfword is below the sign-extended A0. It stops on the
        /// first entry at or above A0. The halfword is read unsigned, so 0xFFFF (65535) is never
        /// below any A0 and always stops the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_FindFirstEntityToTheRight(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
        loc_800370E4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32(c.V1 + 10360);
            c.V0 = p.ReadU16(c.V1);
            if (c.V0 == c.A1) goto loc_80037118;
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0) goto loc_80037130;
        loc_80037118:
            c.V0 = c.V1 + 10;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.V0);
            goto loc_800370E4;
        loc_80037130:
            return;
        }

        /// <summary>
        /// Mirror of the forward seek. It steps the cursor back 10 bytes at a time while the entry
        /// is 0xFFFF or its halfword is above A0, and stops on the first entry at or below A0, or
        /// on 0xFFFE. Example with A0 = 100 and values 40, 90, 150, 0xFFFF, starting at 0xFFFF: it
        /// steps over 0xFFFF and 150 and stops at 90.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_bo3(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
        loc_800370C4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0x801B0000;
            c.A1 = p.ReadU32(c.A1 + 10360);
            c.V1 = p.ReadU16(c.A1);
            // At 0xFFFF the comparison result is not used, and the cursor always steps back.
            if (c.V1 != c.A3) goto loc_800370F4;
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            goto loc_8003710C;
        loc_800370F4:
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) goto loc_80037130;
            if (c.V1 == c.A2) goto loc_80037130;

        loc_8003710C:
            c.V0 = c.A1 - 10;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.V0);
            goto loc_800370C4;

        loc_80037130:
            return;
        }

        /// <summary>
        /// Creates every entry from the cursor at 10360 up to and including coordinate A0,
        /// advancing 10 bytes per entry. It stops at 0xFFFF or at the first entry above A0, and
        /// leaves the cursor on that stopping entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_CreateEntitiesToTheRight(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x801B0000;
            // Flag byte 10368 is nonzero when the last horizontal walk went left. In that case the
            // cursor is first re-seeked forward to A0 minus the halfword at 0x80090000+30984, and
            // the flag is cleared.
            c.V0 = p.ReadU8(c.V0 + 10368);
            c.SP -= 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) goto loc_800374D0;
            // S1 is saved on both branches because the loop below overwrites it either way.
            p.WriteU32(c.SP + 20, c.S1);
            c.A0 = 0x80090000;
            c.A0 = p.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149222088;
            BO3_FindFirstEntityToTheRight(c, m);
            c.At = 0x801B0000;
            p.WriteU8(c.At + 10368, 0);
            goto loc_800374D4;
        loc_800374D0:
            p.WriteU32(c.SP + 20, c.S1);
        loc_800374D4:
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            // S1 points to a bitmap with one bit per id and 32 ids per word. A set bit means the
            // entry is passed over.
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 29736;
        loc_800374F8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0x801B0000;
            c.A1 = p.ReadU32(c.A1 + 10360);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 0xFFFF;
            if (c.V1 == c.V0) goto loc_80037590;
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto loc_80037630;
            // The high byte of the offset-6 halfword is a one-based id. Adding 0xFF and masking
            // gives id-1, so id 0 becomes 0xFF and bypasses the bitmap. Example: id 40 gives 39,
            // which is word 39>>5 = 1 (byte offset 4) and bit 39&31 = 7.
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0) goto loc_800375DC;
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1F;
            c.V0 = 1;
            c.V1 = p.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            // A set bit skips creation, but the cursor still advances.
            if (c.V0 != 0) goto loc_80037604;
            goto loc_800375E0;
        loc_800375DC:
            c.V1 = c.V1 >> 5;
        loc_800375E0:
            c.A0 = c.A1;
            c.RA = 2149222224;
            // The callee receives the entry pointer in A0, and A1 holds the same pointer.
            BO3_CreateEntityWhenInVerticalRange(c, m);
        loc_80037604:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32(c.V0 + 10360);
            c.V0 = c.V0 + 10;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.V0);
            goto loc_800374F8;
        // Reached at 0xFFFF. The comparison result is not used.
        loc_80037590:
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
        loc_80037630:
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Leftward counterpart. It clamps a negative 16-bit A0 to 0, then creates entries from the
        /// cursor at 10360 down to and including coordinate A0, stepping back 10 bytes each time.
        /// It stops at 0xFFFE or at the first entry below A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            p.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 < 0) goto loc_80037684;
            p.WriteU32(c.SP + 20, c.S1);
            goto loc_80037690;
        loc_80037684:
            p.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        loc_80037690:
            c.V0 = 0x801B0000;
            // A zero flag means the last horizontal walk went right, or that nothing has walked
            // since the flags were cleared. In that case a seek is dispatched by address with A0 =
            // limit minus the halfword at 0x80090000+30984, and the flag is then set to 1.
            c.V0 = p.ReadU8(c.V0 + 10368);
            if (c.V0 != 0) goto loc_80037708;
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = p.ReadU16(c.A0 + 30984);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149222360;
            Dispatcher.Call(c, m, 2149221940);
            c.V0 = 1;
            c.At = 0x801B0000;
            p.WriteU8(c.At + 10368, (byte)c.V0);
            c.V0 = c.S0 << 16;
            goto loc_8003770C;
        loc_80037708:
            c.V0 = c.S0 << 16;
        loc_8003770C:
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 29736;
        loc_80037730:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0x801B0000;
            c.A1 = p.ReadU32(c.A1 + 10360);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 0xFFFE;
            if (c.V1 == c.V0) goto loc_80037864;
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0) goto loc_8003786C;
            // Uses the same one-based id and bitmap test as the forward walk.
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0) goto loc_80037818;
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1F;
            c.V0 = 1;
            c.V1 = p.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) goto loc_80037840;
            goto loc_8003781C;
        loc_80037818:
            c.V1 = c.V1 >> 5;
        loc_8003781C:
            c.A0 = c.A1;
            c.RA = 2149222500;
            BO3_CreateEntityWhenInVerticalRange(c, m);
        loc_80037840:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32(c.V0 + 10360);
            // Steps back one 10-byte entry and re-tests.
            c.V0 = c.V0 - 10;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.V0);
            goto loc_80037730;
        loc_80037864:
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
        loc_8003786C:
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Vertical counterpart of the forward seek. It works on the cursor at 10364 and compares
        /// the halfword at entry offset 2, skipping 0xFFFE and entries below A0. It stops at the
        /// first entry at or above A0, or at 0xFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_FindFirstEntityAbove(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A1 = 0xFFFE;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
        loc_80036EC0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32(c.V1 + 10364);
            c.V0 = p.ReadU16(c.V1 + 2);
            if (c.V0 == c.A1) goto loc_80036ED8;
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0) goto loc_80036EE8;
        loc_80036ED8:
            c.V0 = c.V1 + 10;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10364, c.V0);
            goto loc_80036EC0;
        loc_80036EE8:
            return;
        }

        /// <summary>
        /// Vertical counterpart of the backward seek on the cursor at 10364, using the offset-2
        /// halfword. It steps back over 0xFFFF and entries above A0, and stops at an entry at or
        /// below A0 or at 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_FindFirstEntityBelow(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A3 = 0xFFFF;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xFFFE;
        loc_80036E44:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0x801B0000;
            c.A1 = p.ReadU32(c.A1 + 10364);
            c.V1 = p.ReadU16(c.A1 + 2);
            if (c.V1 != c.A3) goto loc_80036E74;
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            goto loc_80036E8C;
        loc_80036E74:
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) goto loc_80036EA8;
            if (c.V1 == c.A2) goto loc_80036EA8;

        loc_80036E8C:
            c.V0 = c.A1 - 10;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10364, c.V0);
            goto loc_80036E44;

        loc_80036EA8:
            return;
        }

        /// <summary>
        /// Forward vertical walk. It advances the cursor at 10364 while the offset-2 halfword is at
        /// or below A0. Flag 10372 and the halfword at 0x80090000+30988 play the roles that 10368
        /// and 30984 play horizontally. Entries that pass the bitmap go to
        /// BO3_CreateEntityWhenInHorizontalRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_bo3(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU8(c.V0 + 10372);
            c.SP -= 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) goto loc_800378F0;
            p.WriteU32(c.SP + 20, c.S1);
            c.A0 = 0x80090000;
            c.A0 = p.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149222780;
            // Re-seeks only when flag 10372 says the last vertical walk went the other way. The
            // flag is cleared afterwards.
            BO3_FindFirstEntityAbove(c, m);
            c.At = 0x801B0000;
            p.WriteU8(c.At + 10372, 0);
            goto loc_800378F4;
        loc_800378F0:
            p.WriteU32(c.SP + 20, c.S1);
        loc_800378F4:
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 29736;
        loc_80037918:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0x801B0000;
            c.A1 = p.ReadU32(c.A1 + 10364);
            c.V1 = p.ReadU16(c.A1 + 2);
            c.V0 = 0xFFFF;
            if (c.V1 == c.V0) goto loc_800379B0;
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) goto loc_80037A50;
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0) goto loc_800379F8;
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1F;
            c.V0 = 1;
            c.V1 = p.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) goto loc_80037A24;
            goto loc_800379FC;
        loc_800379F8:
            c.V1 = c.V1 >> 5;
        loc_800379FC:
            c.A0 = c.A1;
            c.RA = 2149222916;
            // The entry pointer is passed in A0, with the same pointer in A1.
            BO3_CreateEntityWhenInHorizontalRange(c, m);
        loc_80037A24:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32(c.V0 + 10364);
            c.V0 = c.V0 + 10;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10364, c.V0);
            goto loc_80037918;
        loc_800379B0:
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
        loc_80037A50:
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Backward vertical walk. It clamps a negative A0 to 0. When flag 10372 is zero, it
        /// re-seeks with BO3_FindFirstEntityBelow and then sets the flag. It then steps the cursor
        /// at 10364 back while the offset-2 halfword is at or above A0, stopping at 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_CreateEntitiesBelow(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            p.WriteU32(c.SP + 24, c.RA);
            if ((int)c.A0 < 0) goto loc_80037AA4;
            p.WriteU32(c.SP + 20, c.S1);
            goto loc_80037AB0;
        loc_80037AA4:
            p.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        loc_80037AB0:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU8(c.V0 + 10372);
            if (c.V0 != 0) goto loc_80037B28;
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = p.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149223052;
            BO3_FindFirstEntityBelow(c, m);
            c.V0 = 1;
            c.At = 0x801B0000;
            p.WriteU8(c.At + 10372, (byte)c.V0);
            c.V0 = c.S0 << 16;
            goto loc_80037B2C;
        loc_80037B28:
            c.V0 = c.S0 << 16;
        loc_80037B2C:
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 29736;
        loc_80037B50:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0x801B0000;
            c.A1 = p.ReadU32(c.A1 + 10364);
            c.V1 = p.ReadU16(c.A1 + 2);
            c.V0 = 0xFFFE;
            if (c.V1 == c.V0) goto loc_80037C84;
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0) goto loc_80037C8C;
            // Same id and bitmap test as the other walkers.
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0xFF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0) goto loc_80037C38;
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 0x1F;
            c.V0 = 1;
            c.V1 = p.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) goto loc_80037C60;
            goto loc_80037C3C;
        loc_80037C38:
            c.V1 = c.V1 >> 5;
        loc_80037C3C:
            c.A0 = c.A1;
            c.RA = 2149223192;
            BO3_CreateEntityWhenInHorizontalRange(c, m);
        loc_80037C60:
            c.V0 = 0x801B0000;
            c.V0 = p.ReadU32(c.V0 + 10364);
            // Steps back one 10-byte entry.
            c.V0 = c.V0 - 10;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10364, c.V0);
            goto loc_80037B50;
        loc_80037C84:
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
        loc_80037C8C:
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Runs the room setup and then WidescreenPatch.PostInitRoomEntities on the same context,
        /// after the cursors and flags have been set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_InitRoomEntities(CpuContext c, IMemory m)
        {
            BO3_InitRoomEntities_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }

        /// <summary>
        /// Sets up both cursors for the room index in A0. The index times 4 selects 32-bit list
        /// bases from the tables at 0x80180000+640 (horizontal) and +852 (vertical).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_InitRoomEntities_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 32;
            c.A0 = c.A0 << 2;
            p.WriteU32(c.SP + 24, c.RA);
            p.WriteU32(c.SP + 20, c.S1);
            p.WriteU32(c.SP + 16, c.S0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.A1 = p.ReadU32(c.At + 640);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = p.ReadU32(c.At + 852);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 12420;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.A1);
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10364, c.V0);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 0xFFFE;
            // A list that starts with 0xFFFE is used as it stands. Otherwise the base holds a
            // weighted choice table, and the cursor moves past its first halfword.
            if (c.V1 == c.V0) goto loc_80038FE4;
            c.V0 = c.A1 + 2;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.V0);
            c.RA = 2149223348;
            Random_bo3(c, m);
            // A random byte (0 to 255) is reduced by each option's weight, and A1 counts the
            // options passed.
            c.A0 = c.V0 & 0xFF;
            c.A1 = 0;
        loc_80038F54:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32(c.V1 + 10360);
            c.V0 = c.V1 + 2;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.V0);
            // Each option is 6 bytes: a weight halfword, then a 32-bit list pointer split into two
            // halfwords. The first option that makes the remainder negative as a signed 16-bit
            // value is chosen. Example: random 80 with weights 30, 40, 20 leaves 50, then 10, then
            // -10, so option 2 is taken.
            c.V0 = p.ReadU16(c.V1);
            c.V0 = c.A0 - c.V0;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0) goto loc_80038F90;
            c.V0 = c.V1 + 6;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.V0);
            c.A1 = c.A1 + 1;
            goto loc_80038F54;
        loc_80038F90:
            c.V0 = c.V1 + 6;
            // The chosen pointer is rebuilt from its low halfword at +2 and its high halfword at
            // +4, and it becomes the horizontal cursor.
            c.V0 = p.ReadU16(c.V1 + 4);
            c.V1 = p.ReadU16(c.V1 + 2);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10360, c.V0);
            // Shifting left by 16 and right by 14 multiplies the sign-extended index by 4. Adding
            // 4 then selects a pointer in the vertical table, also stored as two halfwords.
            // Example: index 2 reads base+12. The first store of the entry address is replaced by
            // the rebuilt pointer.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 0x801B0000;
            c.V1 = p.ReadU32(c.V1 + 10364);
            c.V0 = c.V0 + 4;
            c.V0 = c.V0 + c.V1;
            c.V1 = p.ReadU16(c.V0 + 2);
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10364, c.V0);
            c.V0 = p.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 0x801B0000;
            p.WriteU32(c.At + 10364, c.V1);
            goto loc_80038FE8;
        loc_80038FE4:
            c.V0 = c.A1 + 2;
        loc_80038FE8:
            c.A0 = p.ReadU16(c.S1 + 10);
            c.V0 = c.A0 - 64;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 < 0) goto loc_8003900C;
            c.S0 = c.A0 + 320;
            goto loc_80039018;
        loc_8003900C:
            c.S0 = c.A0 + 320;
            c.A1 = 0;
        loc_80039018:
            c.A0 = c.A1 << 16;
            c.At = 0x801B0000;
            // Clearing both flags means that only a later leftward walk or BO3_CreateEntitiesBelow
            // re-seeks before walking.
            p.WriteU8(c.At + 10368, (byte)0);
            c.At = 0x801B0000;
            p.WriteU8(c.At + 10372, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149223564;
            // Seeks to the first entry at or above the lower bound, then creates every entry up to
            // the upper bound.
            BO3_FindFirstEntityToTheRight(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149223576;
            BO3_CreateEntitiesToTheRight(c, m);
            // The vertical cursor is only seeked, to the position at 0x80070000+12434 plus 288; no
            // vertical entries are created here.
            c.A0 = p.ReadU16(c.S1 + 14);
            c.A0 = c.A0 + 288;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149223600;
            BO3_FindFirstEntityAbove(c, m);
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }

        /// <summary>
        /// Runs WidescreenPatch.UpdateRoomPositionWide through PreHook.Run first. When that returns
        /// false, the standard update is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_UpdateRoomPosition(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            BO3_UpdateRoomPosition_Impl(c, m);
        }

        /// <summary>
        /// Reads the signed 32-bit words at 0x80090000+30984 and +30988, and a zero word skips its
        /// axis. Horizontally, a positive value walks forward to the position at 0x80070000+12430
        /// plus 320, and a negative value walks left to that position minus 64. Vertically, a
        /// negative value walks Below to the position at +12434 minus 64, and a positive value
        /// dispatches by address with that position plus 288.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO3_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x80090000;
            // The walkers read a halfword at this same address as their seek offset.
            c.V0 = p.ReadU32(c.V0 + 30984);
            c.SP -= 24;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = 2147942400;
            c.S0 = c.S0 + 12420;
            p.WriteU32(c.SP + 20, c.RA);
            if (c.V0 == 0) goto loc_80038CB8;
            c.A0 = 2147942400;
            c.A0 = p.ReadU16(c.A0 + 12430);
            // Only the sign chooses the direction; the magnitude is not used here.
            if (!((int)c.V0 <= 0)) goto loc_80038C6C;
            c.A0 = c.A0 - 64;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149223712;
            BO3_CreateEntitiesToTheLeft(c, m);
            goto loc_80038CB8;
        loc_80038C6C:
            c.A0 = c.A0 + 320;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149223688;
            BO3_CreateEntitiesToTheRight(c, m);
        loc_80038CB8:
            c.V0 = 0x80090000;
            c.V0 = p.ReadU32(c.V0 + 30988);
            if (c.V0 == 0) goto loc_80038D5C;
            // S0 still points at 0x80070000+12420, so offset 14 is the vertical position.
            c.A0 = p.ReadU16(c.S0 + 14);
            if (!((int)c.V0 <= 0)) goto loc_80038D30;
            c.A0 = c.A0 - 64;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149223784;
            BO3_CreateEntitiesBelow(c, m);
            goto loc_80038D5C;
        loc_80038D30:
            c.A0 = c.A0 + 288;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149223760;
            Dispatcher.Call(c, m, 2149222720);
        loc_80038D5C:
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
