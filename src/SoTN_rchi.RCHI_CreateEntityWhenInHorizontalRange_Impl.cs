/*
 * Streams entries from two lists of 10-byte records into a window around a pair of reference
 * halfwords. One list is walked by each entry's first halfword and the other by its second, each
 * through a cursor word kept in memory. RCHI_InitRoomEntities_Impl picks both lists for an index,
 * using a weighted random choice when the first list begins with a variant header. It then seeks
 * the first cursor to the window's lower edge, passes entries up to the upper edge to creation,
 * and seeks the second cursor. On later calls, RCHI_UpdateRoomPosition_Impl reads two signed
 * deltas and runs at most one scan per axis. Each scan gates entries by a shared bitmap and by a
 * range test on the other axis, and uses direction bytes that force a re-seek when the scanning
 * direction reverses.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rchi {
    // Create Entity When In Horizontal Range
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m) {
        // Takes an entry pointer in A0, moved to A1 so A0 can carry the call argument. The entry
        // goes to RCHI_CreateEntityFromLayout only if its first halfword lies inside a window
        // around the halfword at 2147942400 + 12430 and its flag bits allow it. Example: reference
        // 100 gives the window 36 to 420 inclusive, so an entry at 30 or 421 is skipped.
        c.SP = c.SP - 24u;
        c.V1 = 2147942400u;
        c.V1 = m.ReadU16(c.V1 + 12430u);
        c.A1 = c.A0;
        m.WriteU32(c.SP + 16u, c.RA);
        // The lower bound is reference minus 64, clamped to 0 when bit 15 of the result is set:
        // reference 20 gives -44, so the window starts at 0. The upper bound is reference plus 320
        // either way, which is why that addition appears on both paths.
        c.V0 = c.V1 - 64u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.A2 = c.V1 + 320u;
            goto L_80323C70;
        }
        c.A2 = c.V1 + 320u;
        c.A0 = 0u;
L_80323C70:
        c.V1 = (uint)(short)m.ReadU16(c.A1 + 0u);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.A2 << 16;
            goto L_80323D14;
        }
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0u) goto L_80323D14;
        // Only the top three bits of the halfword at entry + 4 matter. 0x8000 (32768), and every
        // other nonzero value except 0xA000 (40960), skips the entry. 0xA000 creates it
        // unconditionally, and zero creates it only if the record checked below is clear.
        c.V0 = m.ReadU16(c.A1 + 4u);
        c.V1 = c.V0 & 57344u;
        c.V0 = 32768u;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            goto L_80323D14;
        }
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0u) {
            if (c.V1 != 0u) goto L_80323D14;
        } else {
            c.V0 = 40960u;
            if (c.V1 != c.V0) goto L_80323D14;
            goto L_80323CA0;
        }
        // The byte n at entry + 6 selects a 188-byte record after 2147942400 + 25304: ((3n << 4) -
        // n) << 2 equals 188n, so n = 3 gives offset 564. A nonzero halfword at record + 38 skips
        // the entry.
        c.V1 = m.ReadU8(c.A1 + 6u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 25304u;
        c.A0 = c.V0 + c.V1;
        c.V0 = m.ReadU16(c.A0 + 38u);
        if (c.V0 != 0u) goto L_80323D14;
        goto L_80323CC8;
L_80323CA0:
        c.V0 = m.ReadU8(c.A1 + 6u);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 2147942400u;
        c.V0 = c.V0 + 25304u;
        c.A0 = c.A0 + c.V0;
L_80323CC8:
        c.RA = 0x8019CAC8u;
        RCHI_CreateEntityFromLayout(c, m);
L_80323D14:
        c.RA = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    // Find First Entity To The Right
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_FindFirstEntityToTheRight(CpuContext c, IMemory m) {
        // Advances the first-axis cursor (the word at 2149253120 - 24984) in 10-byte steps until
        // it reaches an entry whose first halfword is at least the signed 16-bit target in A0.
        // Entries holding 0xFFFE are always stepped over. The halfword is read zero-extended, so
        // 0xFFFF compares as 65535, exceeds any target and always stops the scan. Only the cursor
        // moves; nothing is created.
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
L_80323D44:
        Interrupts.Poll(c, m);
        c.V1 = 2149253120u;
        c.V1 = m.ReadU32(c.V1 - 24984u);
        c.V0 = m.ReadU16(c.V1 + 0u);
        if (c.V0 != c.A1) goto L_80323D58;
        // The comparison result is not used on this path; a 0xFFFE entry always advances.
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
        goto L_80323D68;
L_80323D58:
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
        if (c.V0 == 0u) goto L_80323D78;
L_80323D68:
        c.V0 = c.V1 + 10u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.V0);
        goto L_80323D44;
L_80323D78:
        return;
    }

    // Find First Entity To The Left
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_FindFirstEntityToTheLeft(CpuContext c, IMemory m) {
        // Moves the first-axis cursor backward in 10-byte steps while the current entry's first
        // halfword exceeds the signed target in A0. It steps over 0xFFFF entries and stops at a
        // 0xFFFE entry or at the first entry not above the target, leaving the cursor on that
        // entry.
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
L_80323D98:
        Interrupts.Poll(c, m);
        c.A1 = 2149253120u;
        c.A1 = m.ReadU32(c.A1 - 24984u);
        c.V1 = m.ReadU16(c.A1 + 0u);
        if (c.V1 != c.A3) goto L_80323DB0;
        c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
        goto L_80323DD0;
L_80323DB0:
        c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0u) goto L_80323DE0;
        if (c.V1 == c.A2) goto L_80323DE0;
L_80323DD0:
        c.V0 = c.A1 - 10u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.V0);
        goto L_80323D98;
L_80323DE0:
        return;
    }

    // Create Entities To The Right
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntitiesToTheRight(CpuContext c, IMemory m) {
        // RCHI_CreateEntitiesToTheLeft sets the byte at 2149253120 - 24976 to 1 and this routine
        // clears it, so the re-seek runs only on the first rightward call after a leftward one. It
        // moves the cursor to the argument minus the halfword at 2148073472 + 30984, the same
        // location RCHI_UpdateRoomPosition_Impl reads as a signed delta.
        c.V0 = 2149253120u;
        c.V0 = m.ReadU8(c.V0 - 24976u);
        c.SP = c.SP - 32u;
        // S0 and S1 are spilled here and restored before returning; the S1 spill is duplicated on
        // both branches so it happens either way.
        m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0u) goto L_80323E14;
        m.WriteU32(c.SP + 20u, c.S1);
        c.A0 = 2148073472u;
        c.A0 = m.ReadU16(c.A0 + 30984u);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019CBB8u;
        RCHI_FindFirstEntityToTheRight(c, m);
        c.At = 2149253120u;
        m.WriteU8(c.At - 24976u, (byte)0);
        goto L_80323E28;
L_80323E14:
        m.WriteU32(c.SP + 20u, c.S1);
L_80323E28:
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
L_80323E48:
        Interrupts.Poll(c, m);
        c.A1 = 2149253120u;
        c.A1 = m.ReadU32(c.A1 - 24984u);
        // The loop keeps going while the entry's first halfword is not above the edge; a 0xFFFF
        // entry reads as 65535 and always ends it.
        c.V1 = m.ReadU16(c.A1 + 0u);
        c.V0 = 65535u;
        if (c.V1 != c.V0) goto L_80323E74;
        c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
        goto L_80323E80;
L_80323E74:
        c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
L_80323E80:
        if (c.V0 != 0u) goto L_80323EEC;
        // The high byte h of the halfword at entry + 6 picks a bitmap bit, since h + 255 masked to
        // 8 bits is h - 1 modulo 256. h = 0 gives 255 and bypasses the bitmap. Otherwise bit (h -
        // 1) & 31 of word (h - 1) >> 5 is tested, and a set bit skips the entry. Example: h = 37
        // gives 36, which is word 1 at S1 + 4, bit 4.
        c.V0 = m.ReadU16(c.A1 + 6u);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255u;
        c.V1 = c.A0 & 255u;
        c.V0 = 255u;
        if (c.V1 == c.V0) {
            c.V1 = c.V1 >> 5;
            goto L_80323ED4;
        }
        c.V1 = c.V1 >> 5;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.S1;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.V1 = m.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) goto L_80323EDC;
L_80323ED4:
        c.A0 = c.A1;
        c.RA = 0x8019CC40u;
        RCHI_CreateEntityWhenInVerticalRange(c, m);
L_80323EDC:
        c.V0 = 2149253120u;
        c.V0 = m.ReadU32(c.V0 - 24984u);
        c.V0 = c.V0 + 10u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.V0);
        goto L_80323E48;
L_80323EEC:
        c.RA = m.ReadU32(c.SP + 24u);
        c.S1 = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    // Create Entities To The Left
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntitiesToTheLeft(CpuContext c, IMemory m) {
        // Mirrors RCHI_CreateEntitiesToTheRight but walks backward. The left edge in A0 is clamped
        // to 0 when bit 15 is set, so -44 becomes 0.
        c.SP = c.SP - 32u;
        m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        m.WriteU32(c.SP + 24u, c.RA);
        if ((int)c.A0 >= 0) goto L_80323F14;
        m.WriteU32(c.SP + 20u, c.S1);
        c.S0 = 0u;
        goto L_80323F28;
L_80323F14:
        m.WriteU32(c.SP + 20u, c.S1);
L_80323F28:
        c.V0 = 2149253120u;
        c.V0 = m.ReadU8(c.V0 - 24976u);
        if (c.V0 != 0u) {
            c.V0 = c.S0 << 16;
            goto L_80323F58;
        }
        c.V0 = c.S0 << 16;
        c.A0 = 2148073472u;
        c.A0 = m.ReadU16(c.A0 + 30984u);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019CCC8u;
        RCHI_FindFirstEntityToTheLeft(c, m);
        c.V0 = 1u;
        c.At = 2149253120u;
        m.WriteU8(c.At - 24976u, (byte)c.V0);
        c.V0 = c.S0 << 16;
L_80323F58:
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
L_80323F78:
        Interrupts.Poll(c, m);
        c.A1 = 2149253120u;
        c.A1 = m.ReadU32(c.A1 - 24984u);
        // A 0xFFFE entry, or an entry whose first halfword is below the edge, ends the loop.
        // 0xFFFF is not special here: read as 65535, it is processed like any entry at or above
        // the edge.
        c.V1 = m.ReadU16(c.A1 + 0u);
        c.V0 = 65534u;
        if (c.V1 != c.V0) goto L_80323FA4;
        c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
        goto L_8032401C;
L_80323FA4:
        c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
        if (c.V0 != 0u) goto L_8032401C;
        // Same bitmap test as the rightward loop; afterwards the cursor steps back 10 bytes
        // instead of forward.
        c.V0 = m.ReadU16(c.A1 + 6u);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255u;
        c.V1 = c.A0 & 255u;
        c.V0 = 255u;
        if (c.V1 == c.V0) {
            c.V1 = c.V1 >> 5;
            goto L_80324004;
        }
        c.V1 = c.V1 >> 5;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.S1;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.V1 = m.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) goto L_8032400C;
L_80324004:
        c.A0 = c.A1;
        c.RA = 0x8019CD54u;
        RCHI_CreateEntityWhenInVerticalRange(c, m);
L_8032400C:
        c.V0 = 2149253120u;
        c.V0 = m.ReadU32(c.V0 - 24984u);
        c.V0 = c.V0 - 10u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.V0);
        goto L_80323F78;
L_8032401C:
        c.RA = m.ReadU32(c.SP + 24u);
        c.S1 = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    // Find First Entity Above
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_FindFirstEntityAbove(CpuContext c, IMemory m) {
        // Same as RCHI_FindFirstEntityToTheRight, but it moves the second-axis cursor at
        // 2149253120 - 24980 and compares the halfword at entry + 2.
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
L_8032404C:
        Interrupts.Poll(c, m);
        c.V1 = 2149253120u;
        c.V1 = m.ReadU32(c.V1 - 24980u);
        c.V0 = m.ReadU16(c.V1 + 2u);
        if (c.V0 != c.A1) goto L_80324060;
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
        goto L_80324070;
L_80324060:
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
        if (c.V0 == 0u) goto L_80324080;
L_80324070:
        c.V0 = c.V1 + 10u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24980u, c.V0);
        goto L_8032404C;
L_80324080:
        return;
    }

    // Find First Entity Below
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_FindFirstEntityBelow(CpuContext c, IMemory m) {
        // Same as RCHI_FindFirstEntityToTheLeft, applied to the second-axis cursor and the
        // halfword at entry + 2.
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
L_803240A0:
        Interrupts.Poll(c, m);
        c.A1 = 2149253120u;
        c.A1 = m.ReadU32(c.A1 - 24980u);
        c.V1 = m.ReadU16(c.A1 + 2u);
        if (c.V1 != c.A3) goto L_803240B8;
        c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
        goto L_803240D8;
L_803240B8:
        c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0u) goto L_803240E8;
        if (c.V1 == c.A2) goto L_803240E8;
L_803240D8:
        c.V0 = c.A1 - 10u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24980u, c.V0);
        goto L_803240A0;
L_803240E8:
        return;
    }

    // Create Entities Above
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntitiesAbove(CpuContext c, IMemory m) {
        // Second-axis counterpart of RCHI_CreateEntitiesToTheRight, using the direction byte at
        // 2149253120 - 24972 and the delta at 2148073472 + 30988. It shares the bitmap at
        // 2148073472 + 29736 with the first axis.
        c.V0 = 2149253120u;
        c.V0 = m.ReadU8(c.V0 - 24972u);
        c.SP = c.SP - 32u;
        m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        m.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0u) goto L_8032413C;
        m.WriteU32(c.SP + 20u, c.S1);
        c.A0 = 2148073472u;
        c.A0 = m.ReadU16(c.A0 + 30988u);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019CE6Cu;
        RCHI_FindFirstEntityAbove(c, m);
        c.At = 2149253120u;
        m.WriteU8(c.At - 24972u, (byte)0);
        goto L_80324150;
L_8032413C:
        m.WriteU32(c.SP + 20u, c.S1);
L_80324150:
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
L_80324170:
        Interrupts.Poll(c, m);
        c.A1 = 2149253120u;
        c.A1 = m.ReadU32(c.A1 - 24980u);
        // Stops at the first entry whose halfword at + 2 exceeds the edge; 0xFFFF always stops it.
        c.V1 = m.ReadU16(c.A1 + 2u);
        c.V0 = 65535u;
        if (c.V1 != c.V0) goto L_8032419C;
        c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
        goto L_803241A8;
L_8032419C:
        c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
L_803241A8:
        if (c.V0 != 0u) goto L_80324214;
        c.V0 = m.ReadU16(c.A1 + 6u);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255u;
        c.V1 = c.A0 & 255u;
        c.V0 = 255u;
        if (c.V1 == c.V0) {
            c.V1 = c.V1 >> 5;
            goto L_803241FC;
        }
        c.V1 = c.V1 >> 5;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.S1;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.V1 = m.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) goto L_80324204;
L_803241FC:
        c.A0 = c.A1;
        c.RA = 0x8019CEF4u;
        RCHI_CreateEntityWhenInHorizontalRange(c, m);
L_80324204:
        c.V0 = 2149253120u;
        c.V0 = m.ReadU32(c.V0 - 24980u);
        c.V0 = c.V0 + 10u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24980u, c.V0);
        goto L_80324170;
L_80324214:
        c.RA = m.ReadU32(c.SP + 24u);
        c.S1 = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    // Create Entities Below
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_CreateEntitiesBelow(CpuContext c, IMemory m) {
        // Second-axis counterpart of RCHI_CreateEntitiesToTheLeft. It clamps the edge to 0 and
        // re-seeks only when the direction byte at 2149253120 - 24972 is zero, then sets that byte
        // to 1.
        c.SP = c.SP - 32u;
        m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        m.WriteU32(c.SP + 24u, c.RA);
        if ((int)c.A0 >= 0) goto L_80324244;
        m.WriteU32(c.SP + 20u, c.S1);
        c.S0 = 0u;
        goto L_80324258;
L_80324244:
        m.WriteU32(c.SP + 20u, c.S1);
L_80324258:
        c.V0 = 2149253120u;
        c.V0 = m.ReadU8(c.V0 - 24972u);
        if (c.V0 != 0u) {
            c.V0 = c.S0 << 16;
            goto L_80324288;
        }
        c.V0 = c.S0 << 16;
        c.A0 = 2148073472u;
        c.A0 = m.ReadU16(c.A0 + 30988u);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019CF7Cu;
        RCHI_FindFirstEntityBelow(c, m);
        c.V0 = 1u;
        c.At = 2149253120u;
        m.WriteU8(c.At - 24972u, (byte)c.V0);
        c.V0 = c.S0 << 16;
L_80324288:
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
L_803242A8:
        Interrupts.Poll(c, m);
        c.A1 = 2149253120u;
        c.A1 = m.ReadU32(c.A1 - 24980u);
        // Stops at a 0xFFFE entry or at one whose halfword at + 2 is below the edge.
        c.V1 = m.ReadU16(c.A1 + 2u);
        c.V0 = 65534u;
        if (c.V1 != c.V0) goto L_803242D4;
        c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
        goto L_8032434C;
L_803242D4:
        c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
        if (c.V0 != 0u) goto L_8032434C;
        c.V0 = m.ReadU16(c.A1 + 6u);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 255u;
        c.V1 = c.A0 & 255u;
        c.V0 = 255u;
        if (c.V1 == c.V0) {
            c.V1 = c.V1 >> 5;
            goto L_80324334;
        }
        c.V1 = c.V1 >> 5;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.S1;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.V1 = m.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) goto L_8032433C;
L_80324334:
        c.A0 = c.A1;
        c.RA = 0x8019D008u;
        RCHI_CreateEntityWhenInHorizontalRange(c, m);
L_8032433C:
        c.V0 = 2149253120u;
        c.V0 = m.ReadU32(c.V0 - 24980u);
        c.V0 = c.V0 - 10u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24980u, c.V0);
        goto L_803242A8;
L_8032434C:
        c.RA = m.ReadU32(c.SP + 24u);
        c.S1 = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    // Init Room Entities
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_InitRoomEntities(CpuContext c, IMemory m) {
        // WidescreenPatch.PostInitRoomEntities runs after RCHI_InitRoomEntities_Impl has set both
        // cursors and finished its creation pass.
        RCHI_InitRoomEntities_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_InitRoomEntities_Impl(CpuContext c, IMemory m) {
        // The index in A0 is scaled by 4 to read two word tables at 2149056512 + 844 and
        // 2149056512 + 1056. Their entries become the initial first-axis and second-axis cursors.
        c.SP = c.SP - 32u;
        c.A0 = c.A0 << 2;
        m.WriteU32(c.SP + 24u, c.RA);
        m.WriteU32(c.SP + 20u, c.S1);
        m.WriteU32(c.SP + 16u, c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = m.ReadU32(c.At + 844u);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = m.ReadU32(c.At + 1056u);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.A1);
        c.At = 2149253120u;
        m.WriteU32(c.At - 24980u, c.V0);
        // If the first list starts with 0xFFFE, both pointers are used as they are. Otherwise the
        // list is skipped 2 bytes and read as 6-byte variants: a weight halfword, then a pointer
        // split into low and high halfwords.
        c.V1 = m.ReadU16(c.A1 + 0u);
        c.V0 = 65534u;
        if (c.V1 == c.V0) goto L_8032447C;
        c.V0 = c.A1 + 2u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.V0);
        c.RA = 0x8019D0A4u;
        Random_rchi(c, m);
        // A random byte from 0 to 255 is reduced by each weight in turn, with A1 counting the
        // variants passed, until the 16-bit result goes negative. Example: a roll of 100 with
        // weights 60 and 50 gives 40, then -10, which selects variant 1.
        c.A0 = c.V0 & 255u;
        c.A1 = 0u;
L_80324418:
        Interrupts.Poll(c, m);
        c.V1 = 2149253120u;
        c.V1 = m.ReadU32(c.V1 - 24984u);
        c.V0 = c.V1 + 2u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.V0);
        c.V0 = m.ReadU16(c.V1 + 0u);
        c.V0 = c.A0 - c.V0;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) goto L_80324470;
        c.V0 = c.V1 + 6u;
        goto L_80324498;
L_80324470:
        c.V0 = c.V1 + 6u;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.V0);
        c.A1 = c.A1 + 1u;
        goto L_80324418;
L_80324498:
        c.V0 = m.ReadU16(c.V1 + 4u);
        c.V1 = m.ReadU16(c.V1 + 2u);
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24984u, c.V0);
        // The same index k picks a split pointer from the second list at offset 4 + 4k, past its
        // first 4 bytes; k = 1 reads offset 8.
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 14);
        c.V1 = 2149253120u;
        c.V1 = m.ReadU32(c.V1 - 24980u);
        c.V0 = c.V0 + 4u;
        c.V0 = c.V0 + c.V1;
        c.V1 = m.ReadU16(c.V0 + 2u);
        c.At = 2149253120u;
        m.WriteU32(c.At - 24980u, c.V0);
        c.V0 = m.ReadU16(c.V0 + 0u);
        c.V1 = c.V1 << 16;
        c.V1 = c.V1 + c.V0;
        c.At = 2149253120u;
        m.WriteU32(c.At - 24980u, c.V1);
L_8032447C:
        c.A0 = m.ReadU16(c.S1 + 10u);
        c.V0 = c.A0 - 64u;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 < 0) goto L_8032449C;
        c.S0 = c.A0 + 320u;
        goto L_803244AC;
L_8032449C:
        c.S0 = c.A0 + 320u;
        c.A1 = 0u;
L_803244AC:
        c.A0 = c.A1 << 16;
        c.At = 2149253120u;
        m.WriteU8(c.At - 24976u, (byte)0);
        c.At = 2149253120u;
        m.WriteU8(c.At - 24972u, (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019D17Cu;
        // Seeks to the lower edge, then passes every qualifying entry up to the upper edge to
        // creation.
        RCHI_FindFirstEntityToTheRight(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019D188u;
        RCHI_CreateEntitiesToTheRight(c, m);
        // The second-axis cursor is only sought, to reference + 288; no creation pass runs on that
        // axis here.
        c.A0 = m.ReadU16(c.S1 + 14u);
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019D1A0u;
        RCHI_FindFirstEntityAbove(c, m);
        c.RA = m.ReadU32(c.SP + 24u);
        c.S1 = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    // Update Room Position
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_UpdateRoomPosition(CpuContext c, IMemory m) {
        // RCHI_UpdateRoomPosition_Impl runs only when PreHook.Run returns true for
        // WidescreenPatch.UpdateRoomPositionWide.
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
        RCHI_UpdateRoomPosition_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_UpdateRoomPosition_Impl(CpuContext c, IMemory m) {
        // The signed word at 2148073472 + 30984 selects the first-axis pass. Zero skips it, a
        // positive value scans rightward to reference + 320, and a negative value scans leftward
        // to reference - 64. Example: reference 200 with a positive value passes 520 as the edge.
        c.V0 = 2148073472u;
        c.V0 = m.ReadU32(c.V0 + 30984u);
        c.SP = c.SP - 24u;
        m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12420u;
        if (c.V0 == 0u) {
            m.WriteU32(c.SP + 20u, c.RA);
            goto L_80324568;
        }
        m.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 2147942400u;
        c.A0 = m.ReadU16(c.A0 + 12430u);
        if ((int)c.V0 <= 0) goto L_803244F0;
        c.A0 = c.A0 + 320u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019D1F8u;
        RCHI_CreateEntitiesToTheRight(c, m);
        goto L_80324568;
L_803244F0:
        c.A0 = c.A0 - 64u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019D210u;
        RCHI_CreateEntitiesToTheLeft(c, m);
L_80324568:
        c.V0 = 2148073472u;
        c.V0 = m.ReadU32(c.V0 + 30988u);
        if (c.V0 == 0u) goto L_803245E0;
        c.A0 = m.ReadU16(c.S0 + 14u);
        if ((int)c.V0 <= 0) goto L_80324598;
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019D240u;
        RCHI_CreateEntitiesAbove(c, m);
        goto L_803245E0;
L_80324598:
        c.A0 = c.A0 - 64u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019D258u;
        RCHI_CreateEntitiesBelow(c, m);
L_803245E0:
        c.RA = m.ReadU32(c.SP + 20u);
        c.S0 = m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
