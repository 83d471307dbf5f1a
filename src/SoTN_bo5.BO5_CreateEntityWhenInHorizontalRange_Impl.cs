/*
 * Loads room entities from two lists of 10-byte layout records, walked by cursors stored at
 * 0x801B4928 (ordered by the u16 at record offset 0) and 0x801B492C (ordered by the u16 at offset
 * 2). BO5_InitRoomEntities_Impl selects a room's lists, sometimes by a weighted random choice. It
 * then seeks the first cursor to the left bound and creates every record up to the right bound,
 * and only seeks the second cursor. BO5_UpdateRoomPosition_Impl reads the signed step words at
 * 0x80097908 and 0x8009790C and runs a forward or backward walker for each nonzero step. Each
 * walker skips records whose bit in the word array at 0x80097428 is set and hands the rest to a
 * range check on the other axis. The flag bytes at 0x801B4930 and 0x801B4934 record which walker
 * last left a cursor, so a change of direction re-seeks the cursor first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo5
{
    // BO5_CreateEntityWhenInHorizontalRange
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
    {
        // Takes a layout record in A0 and creates its entity only when the record's signed value
        // at offset 0 lies in the inclusive window from (u16 at 0x8007308E minus 0x40, clamped to
        // 0) to (that u16 plus 0x140). For example, 0x30 gives -0x10, which is clamped to 0, and
        // 0x170.
        var mem = (PSMemory)m;
        // Opens a 0x18-byte frame and saves RA at SP+0x10, because the creation call below
        // overwrites RA; label1 restores both.
        c.SP -= 0x00000018u;
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x308Eu);
        // Moves the record to A1 so that A0 can hold the lower bound and later the slot address
        // passed to BO5_CreateEntityFromLayout.
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 0x00000010u, c.RA);
        c.V0 = c.V1 - 0x00000040u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // The shift moves bit 15 of the 16-bit difference into the sign bit, so any value below
        // 0x40 clamps the lower bound to 0. The upper bound is computed the same way on both
        // paths.
        if ((int)c.V0 >= 0) c.A2 = c.V1 + 0x00000140u; else
        {
            c.A2 = c.V1 + 0x00000140u;
            c.A0 = 0x00000000u;
        }
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0x00000000u);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A record below the lower bound falls through to label1 without creating anything.
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) c.V0 = c.A2 << 16; else
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A record above the upper bound also exits, so both limits are inclusive.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.A1 + 0x00000004u);
                // The top three bits of the u16 at offset 4 choose the mode: 0x0000 creates only
                // when the slot is free, and 0xA000 creates unconditionally. Every other value,
                // including 0x8000 handled just below, returns without creating.
                c.V1 = c.V0 & 0x0000E000u;
                c.V0 = 0x00008000u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto label1;
                        }
                    }
                    else
                    {
                        c.V0 = 0x0000A000u;
                        if (c.V1 != c.V0)
                        {
                            goto label1;
                        }
                        goto label10;
                    }
                    c.V1 = mem.ReadU8(c.A1 + 0x00000006u);
                    // Multiplies the slot index byte at offset 6 by 188 (times 3, times 16, minus
                    // one, times 4), the stride of the slot array at 0x800762D8. Index 3 gives
                    // 0x8007650C.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80070000u;
                    c.V1 = c.V1 + 0x62D8u;
                    c.A0 = c.V0 + c.V1;
                    // A nonzero u16 at slot offset 0x26 makes mode 0 leave the slot alone.
                    c.V0 = mem.ReadU16(c.A0 + 0x00000026u);
                    if (c.V0 != 0)
                    {
                        goto label1;
                    }
                    goto label11;
    label10:
                    c.V0 = mem.ReadU8(c.A1 + 0x00000006u);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000u;
                    c.V0 = c.V0 + 0x62D8u;
                    c.A0 = c.A0 + c.V0;
    label11:
                    c.RA = 0x801A8A88;
                    // Receives the slot address in A0 and the record in A1.
                    BO5_CreateEntityFromLayout(c, m);
                }
            }
        }
    // Every path ends here and undoes the prologue.
    label1:
        c.RA = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000018u;
        return;
    }

    // BO5_FindFirstEntityToTheRight
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_FindFirstEntityToTheRight(CpuContext c, IMemory m)
    {
        // Advances the cursor at 0x801B4928 in 10-byte steps until it rests on the first record
        // whose unsigned offset-0 value is not below the sign-extended target in A0. Records
        // holding 0xFFFE are always stepped over. A record holding 0xFFFF compares as 65535, so it
        // always stops the walk with the cursor on it.
        var mem = (PSMemory)m;
        c.A1 = 0x0000FFFEu;
        // Sign extension makes a negative target smaller than every record value, so the walk
        // stops at the first record that is not 0xFFFE.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 0x801B0000u;
            c.V1 = mem.ReadU32(c.V1 + 0x4928u);
            c.V0 = mem.ReadU16(c.V1 + 0x00000000u);
            // For 0xFFFE the comparison result is discarded and the cursor advances anyway.
            if (c.V0 == c.A1) c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0); else
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 0x0000000Au;
            c.At = 0x801B0000;
            // The cursor is kept only in memory and is re-read at the top of each pass.
            mem.WriteU32(c.At + 0x4928, c.V0);
        }
    }

    // BO5_FindFirstEntityToTheLeft
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
    {
        // Steps the cursor at 0x801B4928 backward by 10 bytes until a record's offset-0 value is
        // at or below the target, or equals 0xFFFE. Records holding 0xFFFF are stepped over, so
        // the two markers swap roles compared with the forward seek.
        var mem = (PSMemory)m;
        c.A3 = 0x0000FFFFu;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0x0000FFFEu;
        while (true)
        {

            Interrupts.Poll(c, m);
            c.A1 = 0x801B0000u;
            c.A1 = mem.ReadU32(c.A1 + 0x4928u);
            c.V1 = mem.ReadU16(c.A1 + 0x00000000u);
            if (c.V1 == c.A3) c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0); else
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                // The walk stops on a record at or below the target, or on 0xFFFE, so it never
                // steps past a 0xFFFE record.
                if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 0x0000000Au;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x4928u, c.V0);
        }
    }

    // BO5_CreateEntitiesToTheRight
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CreateEntitiesToTheRight(CpuContext c, IMemory m)
    {
        // Walks the offset-0 cursor forward and passes each record whose value is at most the
        // signed edge in A0 to BO5_CreateEntityWhenInVerticalRange. It leaves the cursor on the
        // first record past the edge or on 0xFFFF, so the next call resumes from there.
        var mem = (PSMemory)m;
        c.V0 = 0x801B0000u;
        c.V0 = mem.ReadU8(c.V0 + 0x4930u);
        c.SP -= 0x00000020u;
        // S0 and S1 are saved and restored at the end; S0 holds the edge across the calls below.
        mem.WriteU32(c.SP + 0x00000010u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x00000018u, c.RA);
        // A nonzero flag at 0x801B4930 means the backward walker moved the cursor last. In that
        // case the cursor is re-seeked forward from the edge minus the low 16 bits of the word at
        // 0x80097908, and the flag is cleared.
        if (c.V0 == 0) mem.WriteU32(c.SP + 0x00000014u, c.S1); else
        {
            mem.WriteU32(c.SP + 0x00000014u, c.S1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0 + 0x7908u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A8B78;
            BO5_FindFirstEntityToTheRight(c, m);
            c.At = 0x801B0000;
            mem.WriteU8(c.At + 0x4930u, 0x00);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000u;
        // Base of the array of 32-bit bit words at 0x80097428, tested for each record.
        c.S1 = c.S1 + 0x7428u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801B0000u;
            c.A1 = mem.ReadU32(c.A1 + 0x4928u);
            c.V1 = mem.ReadU16(c.A1 + 0x00000000u);
            c.V0 = 0x0000FFFFu;
            // 0xFFFF ends the walk; the comparison computed here is not used.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            // The first record beyond the edge stops the walk and is not consumed.
            if (c.V0 != 0) break;
            c.V0 = mem.ReadU16(c.A1 + 0x00000006u);
            // The high byte n of the u16 at offset 6 selects a bit. For n = 0 the record is always
            // passed on. Otherwise bit (n-1)&31 of word (n-1)>>5 is tested, and a set bit skips
            // the record. For n = 0x25 the test reads word 1 at 0x8009742C, bit 4.
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0x000000FFu;
            c.V1 = c.A0 & 0x000000FFu;
            c.V0 = 0x000000FFu;
            // Adding 0xFF and masking gives n-1 modulo 256, so only n = 0 yields 0xFF; the V1
            // shifted in that branch is discarded.
            if (c.V1 == c.V0) c.V1 = c.V1 >> 5; else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x0000001Fu;
                c.V0 = 0x00000001u;
                c.V1 = mem.ReadU32(c.V1 + 0x00000000u);
                c.V0 = c.V0 << (int)((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto label0;
            }

            c.A0 = c.A1;
            c.RA = 0x801A8C00;
            BO5_CreateEntityWhenInVerticalRange(c, m);
    label0:
            c.V0 = 0x801B0000u;
            c.V0 = mem.ReadU32(c.V0 + 0x4928u);
            c.V0 = c.V0 + 0x0000000Au;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x4928u, c.V0);
        }

        // Restores RA, S1 and S0 in the reverse order of the saves.
        c.RA = mem.ReadU32(c.SP + 0x00000018u);
        c.S1 = mem.ReadU32(c.SP + 0x00000014u);
        c.S0 = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000020u;
        return;
    }

    // BO5_CreateEntitiesToTheLeft
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
    {
        // Backward version of BO5_CreateEntitiesToTheRight. It clamps a negative edge to 0, then
        // passes each record whose offset-0 value is at least the edge, until a value falls below
        // the edge or 0xFFFE is reached.
        var mem = (PSMemory)m;
        c.SP -= 0x00000020u;
        mem.WriteU32(c.SP + 0x00000010, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 0x00000018, c.RA);
        // Bit 15 of the argument marks a negative edge, which is replaced by 0 in S0.
        if ((int)c.A0 >= 0) mem.WriteU32(c.SP + 0x00000014, c.S1); else
        {
            mem.WriteU32(c.SP + 0x00000014, c.S1);
            c.S0 = 0x00000000;
        }
        c.V0 = 0x801B0000u;
        c.V0 = mem.ReadU8(c.V0 + 0x4930u);
        // A zero flag means the forward walker moved the cursor last. The cursor is then re-seeked
        // with BO5_FindFirstEntityToTheLeft from the edge minus the low 16 bits of 0x80097908, and
        // the flag is set to 1.
        if (c.V0 != 0) c.V0 = c.S0 << 16; else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0 + 0x7908u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A8C88;
            BO5_FindFirstEntityToTheLeft(c, m);
            c.V0 = 0x00000001u;
            c.At = 0x801B0000;
            mem.WriteU8(c.At + 0x4930u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 0x7428u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801B0000u;
            c.A1 = mem.ReadU32(c.A1 + 0x4928u);
            c.V1 = mem.ReadU16(c.A1 + 0x00000000u);
            c.V0 = 0x0000FFFEu;
            // 0xFFFE stops the backward walk.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0) break;
            // Applies the same bit test against 0x80097428 as the forward walker.
            c.V0 = mem.ReadU16(c.A1 + 0x00000006u);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0x000000FFu;
            c.V1 = c.A0 & 0x000000FFu;
            c.V0 = 0x000000FFu;
            if (c.V1 == c.V0) c.V1 = c.V1 >> 5; else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x0000001Fu;
                c.V0 = 0x00000001u;
                c.V1 = mem.ReadU32(c.V1 + 0x00000000u);
                c.V0 = c.V0 << (int)((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto label0;
            }
            c.A0 = c.A1;
            c.RA = 0x801A8D14;
            BO5_CreateEntityWhenInVerticalRange(c, m);

    label0:
            c.V0 = 0x801B0000u;
            c.V0 = mem.ReadU32(c.V0 + 0x4928u);
            c.V0 = c.V0 - 0x0000000Au;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x4928u, c.V0);
        }

        c.RA = mem.ReadU32(c.SP + 0x00000018u);
        c.S1 = mem.ReadU32(c.SP + 0x00000014u);
        c.S0 = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000020u;
        return;
    }

    // BO5_FindFirstEntityAbove
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_FindFirstEntityAbove(CpuContext c, IMemory m)
    {
        // Works like BO5_FindFirstEntityToTheRight, but on the cursor at 0x801B492C and the u16 at
        // record offset 2.
        var mem = (PSMemory)m;
        c.A1 = 0x0000FFFEu;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 0x801B0000u;
            c.V1 = mem.ReadU32(c.V1 + 0x492Cu);
            c.V0 = mem.ReadU16(c.V1 + 0x00000002u);
            if (c.V0 == c.A1) c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0); else
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0) break;
            }
            c.V0 = c.V1 + 0x0000000Au;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x492Cu, c.V0);
        }
    }

    // BO5_FindFirstEntityBelow
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_FindFirstEntityBelow(CpuContext c, IMemory m)
    {
        // Works like BO5_FindFirstEntityToTheLeft on the offset-2 values through the cursor at
        // 0x801B492C. It stops at or below the target or on 0xFFFE, and steps over 0xFFFF.
        var mem = (PSMemory)m;
        c.A3 = 0x0000FFFFu;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0x0000FFFEu;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801B0000u;
            c.A1 = mem.ReadU32(c.A1 + 0x492Cu);
            c.V1 = mem.ReadU16(c.A1 + 0x00000002u);
            if (c.V1 == c.A3) c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0); else
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0 || c.V1 == c.A2) break;
            }
            c.V0 = c.A1 - 0x0000000Au;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x492Cu, c.V0);
        }

    }

    // CreateEntitiesAbove_bo5
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_bo5(CpuContext c, IMemory m)
    {
        // Forward walk of the offset-2 cursor that passes each record whose value is at most the
        // edge to BO5_CreateEntityWhenInHorizontalRange. The flag at 0x801B4934 and the step word
        // at 0x8009790C take the roles that 0x801B4930 and 0x80097908 have on the other axis.
        var mem = (PSMemory)m;
        c.V0 = 0x801B0000u;
        c.V0 = mem.ReadU8(c.V0 + 0x4934u);
        c.SP -= 0x00000020u;
        mem.WriteU32(c.SP + 0x00000010u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x00000018u, c.RA);
        if (c.V0 == 0) mem.WriteU32(c.SP + 0x00000014u, c.S1); else
        {
            mem.WriteU32(c.SP + 0x00000014u, c.S1);
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0 + 0x790Cu);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A8E2C;
            BO5_FindFirstEntityAbove(c, m);
            c.At = 0x801B0000;
            mem.WriteU8(c.At + 0x4934u, 0x00);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 0x7428u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801B0000u;
            c.A1 = mem.ReadU32(c.A1 + 0x492Cu);
            c.V1 = mem.ReadU16(c.A1 + 0x00000002u);
            c.V0 = 0x0000FFFFu;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) break;
            // Records in this list are filtered through the same bit array at 0x80097428.
            c.V0 = mem.ReadU16(c.A1 + 0x00000006u);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0x000000FFu;
            c.V1 = c.A0 & 0x000000FFu;
            c.V0 = 0x000000FFu;
            if (c.V1 == c.V0) c.V1 = c.V1 >> 5; else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x0000001Fu;
                c.V0 = 0x00000001u;
                c.V1 = mem.ReadU32(c.V1 + 0x00000000u);
                c.V0 = c.V0 << (int)((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto label0;
            }

            c.A0 = c.A1;
            c.RA = 0x801A8EB4;
            BO5_CreateEntityWhenInHorizontalRange(c, m);

    label0:
            c.V0 = 0x801B0000u;
            c.V0 = mem.ReadU32(c.V0 + 0x492Cu);
            c.V0 = c.V0 + 0x0000000Au;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x492Cu, c.V0);
        }

        c.RA = mem.ReadU32(c.SP + 0x00000018u);
        c.S1 = mem.ReadU32(c.SP + 0x00000014u);
        c.S0 = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000020u;
        return;
    }

    // BO5_CreateEntitiesBelow
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_CreateEntitiesBelow(CpuContext c, IMemory m)
    {
        // Backward walk of the offset-2 cursor with a negative edge clamped to 0. When the flag at
        // 0x801B4934 is 0, it re-seeks through BO5_FindFirstEntityBelow and sets the flag. It
        // stops at the first value below the edge or at 0xFFFE.
        var mem = (PSMemory)m;
        c.SP -= 0x00000020u;
        mem.WriteU32(c.SP + 0x00000010, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 0x00000018, c.RA);
        if ((int)c.A0 >= 0) mem.WriteU32(c.SP + 0x00000014, c.S1); else
        {
            mem.WriteU32(c.SP + 0x00000014, c.S1);
            c.S0 = 0x00000000;
        }
        c.V0 = 0x801B0000u;
        c.V0 = mem.ReadU8(c.V0 + 0x4934u);
        if (c.V0 != 0) c.V0 = c.S0 << 16; else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000u;
            c.A0 = mem.ReadU16(c.A0 + 0x790Cu);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801A8F3C;
            BO5_FindFirstEntityBelow(c, m);
            c.V0 = 0x00000001u;
            c.At = 0x801B0000;
            mem.WriteU8(c.At + 0x4934u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000u;
        c.S1 = c.S1 + 0x7428u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 0x801B0000u;
            c.A1 = mem.ReadU32(c.A1 + 0x492Cu);
            c.V1 = mem.ReadU16(c.A1 + 0x00000002u);
            c.V0 = 0x0000FFFEu;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0) break;
            c.V0 = mem.ReadU16(c.A1 + 0x00000006u);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0x000000FFu;
            c.V1 = c.A0 & 0x000000FFu;
            c.V0 = 0x000000FFu;
            if (c.V1 == c.V0) c.V1 = c.V1 >> 5; else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x0000001Fu;
                c.V0 = 0x00000001u;
                c.V1 = mem.ReadU32(c.V1 + 0x00000000u);
                c.V0 = c.V0 << (int)((int)c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) goto label0;
            }

            c.A0 = c.A1;
            c.RA = 0x801A8FC8;
            BO5_CreateEntityWhenInHorizontalRange(c, m);

    label0:
            c.V0 = 0x801B0000u;
            c.V0 = mem.ReadU32(c.V0 + 0x492Cu);
            c.V0 = c.V0 - 0x0000000Au;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x492Cu, c.V0);
        }

        c.RA = mem.ReadU32(c.SP + 0x00000018u);
        c.S1 = mem.ReadU32(c.SP + 0x00000014u);
        c.S0 = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000020u;
        return;
    }

    // BO5_InitRoomEntities
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_InitRoomEntities(CpuContext c, IMemory m)
    {
        // Runs the room setup first, then WidescreenPatch.PostInitRoomEntities on the state it
        // leaves behind.
        BO5_InitRoomEntities_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_InitRoomEntities_Impl(CpuContext c, IMemory m)
    {
        // Sets both cursors for the room index in A0, creates the records inside the horizontal
        // window, and only positions the offset-2 cursor.
        var mem = (PSMemory)m;
        c.SP -= 0x00000020u;
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 0x00000018u, c.RA);
        mem.WriteU32(c.SP + 0x00000014u, c.S1);
        mem.WriteU32(c.SP + 0x00000010u, c.S0);
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        // Looks up the per-room pointer tables at 0x801801F4 (offset-0 list) and 0x801802C8
        // (offset-2 list), indexed by the room number times 4.
        c.A1 = mem.ReadU32(c.At + 0x000001F4u);
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU32(c.At + 0x000002C8u);
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x3084u;
        c.At = 0x801B0000;
        mem.WriteU32(c.At + 0x4928u, c.A1);
        c.At = 0x801B0000;
        mem.WriteU32(c.At + 0x492Cu, c.V0);
        c.V1 = mem.ReadU16(c.A1 + 0x00000000u);
        c.V0 = 0x0000FFFEu;
        // When the first u16 is not 0xFFFE, the pointer leads to a weighted choice instead of a
        // list. Each 6-byte entry holds a weight followed by the two halves of an offset-0 list
        // pointer.
        if (c.V1 == c.V0) c.V0 = c.A1 + 0x00000002u; else
        {
            c.V0 = c.A1 + 0x00000002u;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x4928u, c.V0);
            c.RA = 0x801A9064;
            Random_bo5(c, m);
            // A random byte from 0 to 255 is reduced by successive weights until it goes negative
            // in 16 bits, and A1 counts the entries passed. With weights 0x80, 0x80 and a roll of
            // 0xA0, the first leaves 0x20 and the second goes negative, which selects entry 1.
            c.A0 = c.V0 & 0x000000FFu;
            c.A1 = 0x00000000u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 0x801B0000u;
                c.V1 = mem.ReadU32(c.V1 + 0x4928u);
                c.V0 = c.V1 + 0x00000002u;
                c.At = 0x801B0000;
                // The cursor word is used as scratch during the scan and is overwritten with the
                // chosen pointer afterwards.
                mem.WriteU32(c.At + 0x4928u, c.V0);
                c.V0 = mem.ReadU16(c.V1 + 0x00000000u);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V1 + 0x00000006u;
                    break;
                }
                c.V0 = c.V1 + 0x00000006u;
                c.At = 0x801B0000;
                mem.WriteU32(c.At + 0x4928u, c.V0);
                c.A1 = c.A1 + 0x00000001u;
            }

            c.V0 = mem.ReadU16(c.V1 + 0x00000004u);
            c.V1 = mem.ReadU16(c.V1 + 0x00000002u);
            c.V0 = c.V0 << 16;
            // Joins the low half at offset 2 and the high half at offset 4 into the offset-0 list
            // pointer.
            c.V0 = c.V0 + c.V1;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x4928u, c.V0);
            c.V0 = c.A1 << 16;
            // Shifting left 16 and then arithmetically right 14 turns the chosen index into
            // index*4. Past the table's 4-byte header, entry 1 is read at +8.
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 0x801B0000u;
            c.V1 = mem.ReadU32(c.V1 + 0x492Cu);
            c.V0 = c.V0 + 0x00000004u;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.V0 + 0x00000002u);
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x492Cu, c.V0);
            c.V0 = mem.ReadU16(c.V0 + 0x00000000u);
            c.V1 = c.V1 << 16;
            // Builds the pointer from the high half at +2 and the low half at +0 of the chosen
            // entry.
            c.V1 = c.V1 + c.V0;
            c.At = 0x801B0000;
            mem.WriteU32(c.At + 0x492Cu, c.V1);
        }

        // Uses the same window as the range check: u16 at 0x8007308E minus 0x40 (clamped to 0)
        // through plus 0x140.
        c.A0 = mem.ReadU16(c.S1 + 0x0000000Au);
        c.V0 = c.A0 - 0x00000040u;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) c.S0 = c.A0 + 0x00000140u; else
        {
            c.S0 = c.A0 + 0x00000140u;
            c.A1 = 0x00000000u;
        }
        c.A0 = c.A1 << 16;
        c.At = 0x801B0000;
        // Both direction flags start at 0, which matches cursors placed by forward seeks.
        mem.WriteU8(c.At + 0x4930u, (byte)0);
        c.At = 0x801B0000;
        mem.WriteU8(c.At + 0x4934u, (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A913C;
        // Places the offset-0 cursor at the first record at or past the left bound, then creates
        // records up to the right bound; with the flag at 0, no re-seek happens.
        BO5_FindFirstEntityToTheRight(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A9148;
        BO5_CreateEntitiesToTheRight(c, m);
        // The offset-2 cursor is only seeked, to the u16 at 0x80073092 plus 0x120; nothing is
        // created along that axis here.
        c.A0 = mem.ReadU16(c.S1 + 0x0000000Eu);
        c.A0 = c.A0 + 0x00000120u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801A9160;
        BO5_FindFirstEntityAbove(c, m);
        c.RA = mem.ReadU32(c.SP + 0x00000018u);
        c.S1 = mem.ReadU32(c.SP + 0x00000014u);
        c.S0 = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000020u;
        return;
    }

    // BO5_UpdateRoomPosition
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_UpdateRoomPosition(CpuContext c, IMemory m)
    {
        // When PreHook.Run returns false, the routine below is skipped entirely.
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
            return;
        BO5_UpdateRoomPosition_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // A signed 32-bit step of zero at 0x80097908 skips the horizontal walk.
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 0x7908u);
        c.SP -= 0x00000018u;
        mem.WriteU32(c.SP + 0x00000010u, c.S0);
        c.S0 = 0x80070000u;
        c.S0 = c.S0 + 0x3084u;
        if (c.V0 == 0) mem.WriteU32(c.SP + 0x00000014u, c.RA); else
        {
            mem.WriteU32(c.SP + 0x00000014u, c.RA);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU16(c.A0 + 0x308Eu);
            // A positive step walks forward from the u16 at 0x8007308E plus 0x140. A negative step
            // dispatches to the routine at 0x801A8C38 with that u16 minus 0x40. Both arguments are
            // sign-extended to 16 bits.
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 0x00000140u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A91B8;
                BO5_CreateEntitiesToTheRight(c, m);
            }
            else
            {
                c.A0 = c.A0 - 0x00000040u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A91D0;
                Dispatcher.Call(c, m, 0x801A8C38u);
            }
        }

        c.V0 = 0x80090000u;
        // The step at 0x8009790C works the same way using the u16 at 0x80073092, with offsets of
        // +0x120 for a positive step and -0x40 for a negative one.
        c.V0 = mem.ReadU32(c.V0 + 0x790Cu);
        if (c.V0 != 0)
        {
            c.A0 = mem.ReadU16(c.S0 + 0x0000000Eu);
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 0x00000120u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A9200;
                Dispatcher.Call(c, m, 0x801A8DF0u);
            }
            else
            {
                c.A0 = c.A0 - 0x00000040u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A9218;
                BO5_CreateEntitiesBelow(c, m);
            }
        }

        // Restores RA and S0 and releases the frame.
        c.RA = mem.ReadU32(c.SP + 0x00000014u);
        c.S0 = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000018u;
        return;
    }
}
