/*
 * Spawns stage entities from two position-sorted lists of 10-byte layout records as the view
 * moves, working on emulated registers in CpuContext and guest memory through PSMemory.
 * InitRoomEntities_Impl picks a room's lists (optionally by weighted random choice), stores a
 * horizontal cursor word at 2149384192 − 17120 and a vertical one at 2149384192 − 17116, clears
 * both direction flags and runs the rightward pass over the starting window.
 * UpdateRoomPosition_Impl then reads a signed step word per axis and calls a forward scanner or
 * dispatches the opposite-direction one. Each CreateEntities* loop moves its cursor one 10-byte
 * record at a time, skips records whose bit is set in the bitset at 2148073472 + 29736, and passes
 * the rest to a range check that ends in RNO2_CreateEntityFromLayout. The Find* helpers only
 * reposition a cursor; a scanner re-seeks with one of them when its flag byte shows the cursor was
 * last moved the other way.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2
{
    /// <summary>
    /// Takes a layout record pointer in A0 and creates its entity only when the record's x (signed
    /// halfword at +0) lies within [reference x − 64 clamped to 0, reference x + 320], where
    /// reference x is the halfword at 2147942400 + 12430. The top three bits of the halfword at +4
    /// then choose the rule: 0 creates only if the target slot's halfword at +38 is zero, 0xA000
    /// creates unconditionally, and every other value creates nothing. The slot address is
    /// 2147942400 + 25304 + 188 × (byte at +6).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        // Opens a 24-byte frame in emulated stack memory; RA is saved at SP + 16 and reloaded at
        // L2, so every exit path restores it.
        c.SP = c.SP - 24u;
        c.V1 = 2147942400u;
        c.V1 = q.ReadU16(c.V1 + 12430u);
        // The record pointer stays in A1, which is also the second argument
        // RNO2_CreateEntityFromLayout receives.
        c.A1 = c.A0;
        q.WriteU32(c.SP + 16u, c.RA);
        c.V0 = c.V1 - 64u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // Bit 15 of the difference decides the clamp: with reference x = 40, 40 − 64 wraps to
        // 0xFFE8, so the left bound becomes 0 while the right bound is 360.
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.V1 + 320u;
        }
        else
        {
            c.A2 = c.V1 + 320u;
            c.A0 = 0u;
        }

        // Record x is sign-extended, and both bounds are sign-extended before use, so the
        // comparisons are signed 16-bit.
        c.V1 = (uint)(short)q.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        // An x below the left bound goes straight to the exit without creating anything.
        if (c.V0 != 0u)
        {
            c.V0 = c.A2 << 16;
        }
        else
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // Continues only when x ≤ right bound; x equal to either bound still counts as in
            // range.
            if (c.V0 == 0u)
            {
                c.V0 = q.ReadU16(c.A1 + 4u);
                // Keeps only the top three bits (mask 0xE000) of the halfword at +4.
                c.V1 = c.V0 & 57344u;
                c.V0 = 32768u;
                // Value 0x8000 leaves without creating an entity.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                }
                else
                {
                    // Values above 0x8000 (0xA000, 0xC000, 0xE000) take the else branch; of the
                    // smaller ones only 0 continues, so 0x2000, 0x4000 and 0x6000 exit.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto L2;
                        }
                    }
                    else
                    {
                        // Only 0xA000 reaches L0, which creates without checking the slot.
                        c.V0 = 40960u;
                        if (c.V1 != c.V0)
                        {
                            goto L2;
                        }

                        goto L0;
                    }

                    // Multiplies the byte at +6 by 188 using shifts: 3v, 48v, 47v, then ×4; byte 3
                    // gives offset 564 from 2147942400 + 25304.
                    c.V1 = q.ReadU8(c.A1 + 6u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 25304u;
                    c.A0 = c.V0 + c.V1;
                    // For rule 0, a nonzero halfword at slot + 38 blocks creation.
                    c.V0 = q.ReadU16(c.A0 + 38u);
                    if (c.V0 != 0u)
                    {
                        goto L2;
                    }

                    goto L1;
                L0:;
                    // Same 188-byte stride as above, but with no +38 check.
                    c.V0 = q.ReadU8(c.A1 + 6u);
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 << 2;
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 25304u;
                    c.A0 = c.A0 + c.V0;
                L1:;
                    // RA is set to the guest return address before each direct call so the
                    // callee's frame saves a consistent value; A0 holds the slot and A1 the
                    // record.
                    c.RA = 2149288900u;
                    RNO2_CreateEntityFromLayout(c, m);
                }
            }
        }

    L2:;
        // Common exit: reloads RA and releases the 24-byte frame.
        c.RA = q.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Moves the horizontal cursor forward in 10-byte steps until it rests on the first record
    /// whose x (halfword at +0) is ≥ the sign-extended A0. A record with x = 65534 is always
    /// stepped over, and 65535 stops the walk because, compared as an int, it is never below a
    /// 16-bit A0. Nothing is created; only the cursor word changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_FindFirstEntityToTheRight(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);

        while (true)
        {
            // Polls pending interrupts on every step of the walk.
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            // The cursor is reloaded from guest memory on each pass and written back after each
            // step.
            c.V1 = q.ReadU32(c.V1 - 17120u);
            c.V0 = q.ReadU16(c.V1);
            if (c.V0 == c.A1)
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
            }

            c.V0 = c.V1 + 10u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17120u, c.V0);
        }
    }

    /// <summary>
    /// Walks the horizontal cursor backward by 10 bytes per record until it reaches a record with x
    /// ≤ the sign-extended A0, or the 65534 start marker, which stops it even though 65534 &gt; A0.
    /// Records with x = 65535 are always stepped over, so a cursor left on the end marker moves
    /// back onto real records. Example: with A0 = 100 and records x = 40, 120, 65535 behind the
    /// cursor, it passes 65535 and 120 and stops on 40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;

        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = q.ReadU32(c.A1 - 17120u);
            c.V1 = q.ReadU16(c.A1);
            if (c.V1 == c.A3)
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u || c.V1 == c.A2)
                {
                    break;
                }
            }

            c.V0 = c.A1 - 10u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17120u, c.V0);
        }
    }

    /// <summary>
    /// Hands records from the horizontal cursor forward to the vertical range check while their x ≤
    /// the sign-extended A0, leaving the cursor on the first record past that bound or on the 65535
    /// end marker. If the flag byte at 2149384192 − 17112 is nonzero, which CreateEntitiesToTheLeft
    /// leaves behind, the cursor is first re-seeked with RNO2_FindFirstEntityToTheRight from A0
    /// minus the halfword at 2148073472 + 30984, and the flag is cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntitiesToTheRight(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.V0 = 2149384192u;
        c.V0 = q.ReadU8(c.V0 - 17112u);
        c.SP = c.SP - 32u;
        // S0 and S1 are callee-saved, so both go into the 32-byte frame and are restored at exit;
        // S0 keeps the bound across the calls in the loop.
        q.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        q.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0u)
        {
            q.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            q.WriteU32(c.SP + 20u, c.S1);
            c.A0 = 2148073472u;
            c.A0 = q.ReadU16(c.A0 + 30984u);
            // A0 minus the halfword at +30984, sign-extended, is the start x for the re-seek; with
            // A0 = 400 and halfword 4 the walk starts from 396.
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149289140u;
            RNO2_FindFirstEntityToTheRight(c, m);
            c.At = 2149384192u;
            q.WriteU8(c.At - 17112u, (byte)0);
        }

        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        // S1 points at the bitset consulted for every record, one bit per index and 32 per word.
        c.S1 = c.S1 + 29736u;

        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = q.ReadU32(c.A1 - 17120u);
            c.V1 = q.ReadU16(c.A1);
            c.V0 = 65535u;
            // The 65535 end marker ends the scan with the cursor left on it.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }

            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            // A record beyond the bound ends the scan; the cursor stays on it for the next call.
            if (c.V0 != 0u)
            {
                break;
            }

            c.V0 = q.ReadU16(c.A1 + 6u);
            c.V0 = c.V0 >> 8;
            // Index = upper byte of the halfword at +6 minus 1, modulo 256: upper byte 0 becomes
            // 255, which skips the bitset test, so such records always go on to the range check.
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                // Upper byte 35 gives index 34: word (34 >> 5) × 4 = 4 bytes into the bitset, bit
                // 34 & 31 = 2; a set bit jumps to L0 and the record is skipped.
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = q.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    goto L0;
                }
            }

            // Passes the record pointer in A0.
            c.A0 = c.A1;
            c.RA = 2149289276u;
            RNO2_CreateEntityWhenInVerticalRange(c, m);
        L0:;
            // The cursor is reread after the call, then advanced by one 10-byte record.
            c.V0 = 2149384192u;
            c.V0 = q.ReadU32(c.V0 - 17120u);
            c.V0 = c.V0 + 10u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17120u, c.V0);
        }

        c.RA = q.ReadU32(c.SP + 24u);
        c.S1 = q.ReadU32(c.SP + 20u);
        c.S0 = q.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Backward counterpart of CreateEntitiesToTheRight: A0 is clamped to 0 when its low 16 bits
    /// are negative, records are handled while x ≥ that bound, and the 65534 start marker or a
    /// smaller x stops the walk. The re-seek with RNO2_FindFirstEntityToTheLeft happens here when
    /// the flag byte is zero, after which the flag is set to 1, so switching between the two
    /// directions re-seeks once per switch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.SP = c.SP - 32u;
        q.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        q.WriteU32(c.SP + 24u, c.RA);
        // Bit 15 of A0 set means a negative position, so S0 becomes 0.
        if ((int)c.A0 >= 0)
        {
            q.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            q.WriteU32(c.SP + 20u, c.S1);
            c.S0 = 0u;
        }

        c.V0 = 2149384192u;
        c.V0 = q.ReadU8(c.V0 - 17112u);
        if (c.V0 != 0u)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = q.ReadU16(c.A0 + 30984u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149289412u;
            RNO2_FindFirstEntityToTheLeft(c, m);
            c.V0 = 1u;
            c.At = 2149384192u;
            q.WriteU8(c.At - 17112u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }

        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;

        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = q.ReadU32(c.A1 - 17120u);
            c.V1 = q.ReadU16(c.A1);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }

            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                break;
            }

            c.V0 = q.ReadU16(c.A1 + 6u);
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
                c.V1 = q.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    goto L0;
                }
            }

            c.A0 = c.A1;
            c.RA = 2149289552u;
            RNO2_CreateEntityWhenInVerticalRange(c, m);
        L0:;
            c.V0 = 2149384192u;
            c.V0 = q.ReadU32(c.V0 - 17120u);
            // Moves the cursor back one 10-byte record.
            c.V0 = c.V0 - 10u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17120u, c.V0);
        }

        c.RA = q.ReadU32(c.SP + 24u);
        c.S1 = q.ReadU32(c.SP + 20u);
        c.S0 = q.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Same forward walk as RNO2_FindFirstEntityToTheRight, but on the vertical cursor at
    /// 2149384192 − 17116, comparing y, the halfword at +2 of each record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_FindFirstEntityAbove(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);

        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            c.V1 = q.ReadU32(c.V1 - 17116u);
            c.V0 = q.ReadU16(c.V1 + 2u);
            if (c.V0 == c.A1)
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
            }

            c.V0 = c.V1 + 10u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17116u, c.V0);
        }
    }

    /// <summary>
    /// Backward walk on the vertical cursor: steps over 65535 and stops on y ≤ the sign-extended A0
    /// or on the 65534 marker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_FindFirstEntityBelow(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;

        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = q.ReadU32(c.A1 - 17116u);
            c.V1 = q.ReadU16(c.A1 + 2u);
            if (c.V1 == c.A3)
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u || c.V1 == c.A2)
                {
                    break;
                }
            }

            c.V0 = c.A1 - 10u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17116u, c.V0);
        }
    }

    /// <summary>
    /// Vertical form of CreateEntitiesToTheRight: same bitset filter, but it compares y at +2,
    /// re-seeks from A0 minus the halfword at 2148073472 + 30988 when the flag byte at 2149384192 −
    /// 17108 is nonzero, and passes records to RNO2_CreateEntityWhenInHorizontalRange, which then
    /// checks x.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntitiesAbove(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.V0 = 2149384192u;
        c.V0 = q.ReadU8(c.V0 - 17108u);
        c.SP = c.SP - 32u;
        q.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        q.WriteU32(c.SP + 24u, c.RA);
        if (c.V0 == 0u)
        {
            q.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            q.WriteU32(c.SP + 20u, c.S1);
            c.A0 = 2148073472u;
            c.A0 = q.ReadU16(c.A0 + 30988u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149289832u;
            RNO2_FindFirstEntityAbove(c, m);
            c.At = 2149384192u;
            q.WriteU8(c.At - 17108u, (byte)0);
        }

        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;

        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = q.ReadU32(c.A1 - 17116u);
            c.V1 = q.ReadU16(c.A1 + 2u);
            c.V0 = 65535u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }

            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                break;
            }

            c.V0 = q.ReadU16(c.A1 + 6u);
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
                c.V1 = q.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    goto L0;
                }
            }

            c.A0 = c.A1;
            c.RA = 2149289968u;
            RNO2_CreateEntityWhenInHorizontalRange(c, m);
        L0:;
            c.V0 = 2149384192u;
            c.V0 = q.ReadU32(c.V0 - 17116u);
            c.V0 = c.V0 + 10u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17116u, c.V0);
        }

        c.RA = q.ReadU32(c.SP + 24u);
        c.S1 = q.ReadU32(c.SP + 20u);
        c.S0 = q.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Vertical form of CreateEntitiesToTheLeft, with the same clamp of a negative A0 to 0, the
    /// flag at 2149384192 − 17108 set to 1 after its re-seek, and each surviving record checked for
    /// x range before creation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_CreateEntitiesBelow(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.SP = c.SP - 32u;
        q.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        q.WriteU32(c.SP + 24u, c.RA);
        if ((int)c.A0 >= 0)
        {
            q.WriteU32(c.SP + 20u, c.S1);
        }
        else
        {
            q.WriteU32(c.SP + 20u, c.S1);
            c.S0 = 0u;
        }

        c.V0 = 2149384192u;
        c.V0 = q.ReadU8(c.V0 - 17108u);
        if (c.V0 != 0u)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = q.ReadU16(c.A0 + 30988u);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149290104u;
            RNO2_FindFirstEntityBelow(c, m);
            c.V0 = 1u;
            c.At = 2149384192u;
            q.WriteU8(c.At - 17108u, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }

        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;

        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = q.ReadU32(c.A1 - 17116u);
            c.V1 = q.ReadU16(c.A1 + 2u);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }

            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                break;
            }

            c.V0 = q.ReadU16(c.A1 + 6u);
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
                c.V1 = q.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u)
                {
                    goto L0;
                }
            }

            c.A0 = c.A1;
            c.RA = 2149290244u;
            RNO2_CreateEntityWhenInHorizontalRange(c, m);
        L0:;
            c.V0 = 2149384192u;
            c.V0 = q.ReadU32(c.V0 - 17116u);
            c.V0 = c.V0 - 10u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17116u, c.V0);
        }

        c.RA = q.ReadU32(c.SP + 24u);
        c.S1 = q.ReadU32(c.SP + 20u);
        c.S0 = q.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Calls WidescreenPatch.PostInitRoomEntities only after the setup has placed both cursors and
    /// run the first rightward pass.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_InitRoomEntities(CpuContext c, IMemory m)
    {
        RNO2_InitRoomEntities_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <summary>
    /// Sets up both layout cursors for the room index in A0 and runs the first horizontal pass. The
    /// per-room pointers come from two word tables at 2149056512 + 1452 and + 1664, indexed by A0 ×
    /// 4. If the horizontal list does not begin with 65534 it is a weighted table: a random byte is
    /// reduced by each entry's weight until it goes negative, and the index reached picks both the
    /// horizontal list pointer and the vertical one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_InitRoomEntities_Impl(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.A0 = c.A0 << 2;
        q.WriteU32(c.SP + 24u, c.RA);
        q.WriteU32(c.SP + 20u, c.S1);
        q.WriteU32(c.SP + 16u, c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = q.ReadU32(c.At + 1452u);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = q.ReadU32(c.At + 1664u);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        c.At = 2149384192u;
        q.WriteU32(c.At - 17120u, c.A1);
        c.At = 2149384192u;
        q.WriteU32(c.At - 17116u, c.V0);
        c.V1 = q.ReadU16(c.A1);
        c.V0 = 65534u;
        // A leading 65534 means the table is already a record list, so the cursor stays on that
        // start marker.
        if (c.V1 == c.V0)
        {
            c.V0 = c.A1 + 2u;
        }
        else
        {
            c.V0 = c.A1 + 2u;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17120u, c.V0);
            c.RA = 2149290400u;
            Random_rno2(c, m);
            // Only the low byte of the random result is used, giving 0 to 255.
            c.A0 = c.V0 & 255u;
            c.A1 = 0u;
            // Each weighted entry is 6 bytes: a weight halfword, then a pointer split into two
            // halfwords. Example: byte 100 with weights 64, 64 leaves 36 after the first and −28
            // after the second, so entry 1 is chosen and A1 = 1.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = q.ReadU32(c.V1 - 17120u);
                c.V0 = c.V1 + 2u;
                c.At = 2149384192u;
                q.WriteU32(c.At - 17120u, c.V0);
                c.V0 = q.ReadU16(c.V1);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                // The test is on bit 15 of the remainder, so it behaves as a signed 16-bit
                // comparison.
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V1 + 6u;
                    break;
                }

                c.V0 = c.V1 + 6u;
                c.At = 2149384192u;
                q.WriteU32(c.At - 17120u, c.V0);
                c.A1 = c.A1 + 1u;
            }

            // Builds the 32-bit list pointer from the low halfword at +2 and the high halfword at
            // +4 of the chosen entry.
            c.V0 = q.ReadU16(c.V1 + 4u);
            c.V1 = q.ReadU16(c.V1 + 2u);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17120u, c.V0);
            // Sign-extends the count and multiplies it by 4; vertical pointers start 4 bytes into
            // their table, so entry 1 is read at base + 8.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 2149384192u;
            c.V1 = q.ReadU32(c.V1 - 17116u);
            c.V0 = c.V0 + 4u;
            c.V0 = c.V0 + c.V1;
            c.V1 = q.ReadU16(c.V0 + 2u);
            c.At = 2149384192u;
            q.WriteU32(c.At - 17116u, c.V0);
            c.V0 = q.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 2149384192u;
            q.WriteU32(c.At - 17116u, c.V1);
        }

        // Same bounds as the range check: reference x − 64 clamped to 0 on the left, + 320 on the
        // right.
        c.A0 = q.ReadU16(c.S1 + 10u);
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
        // Both direction flags are cleared, so the first rightward scan does not re-seek and the
        // first leftward one will.
        q.WriteU8(c.At - 17112u, (byte)0);
        c.At = 2149384192u;
        q.WriteU8(c.At - 17108u, (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149290616u;
        // Positions the cursor at the left bound so the pass that follows only sees records from
        // there up to the right bound.
        RNO2_FindFirstEntityToTheRight(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149290628u;
        RNO2_CreateEntitiesToTheRight(c, m);
        c.A0 = q.ReadU16(c.S1 + 14u);
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149290652u;
        // The vertical cursor is only positioned, at the halfword at 2147942400 + 12434 plus 288;
        // no vertical pass runs here.
        RNO2_FindFirstEntityAbove(c, m);
        c.RA = q.ReadU32(c.SP + 24u);
        c.S1 = q.ReadU32(c.SP + 20u);
        c.S0 = q.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs the WidescreenPatch.UpdateRoomPositionWide pre-hook first; when PreHook.Run returns
    /// false the routine below is skipped entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_UpdateRoomPosition(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m))
        {
            return;
        }

        RNO2_UpdateRoomPosition_Impl(c, m);
    }

    /// <summary>
    /// Runs entity passes after a move, driven by signed step words at 2148073472 + 30984 for x and
    /// + 30988 for y; a zero step skips that axis. A positive x step scans right up to reference x
    /// + 320, otherwise guest address 2149289332 is dispatched with reference x − 64. The y axis
    /// does the same with the halfword at 2147942400 + 12434: + 288 for a positive step, or address
    /// 2149290024 with y − 64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
    {
        PSMemory q = (PSMemory)m;
        c.V0 = 2148073472u;
        c.V0 = q.ReadU32(c.V0 + 30984u);
        c.SP = c.SP - 24u;
        q.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12420u;
        if (c.V0 == 0u)
        {
            q.WriteU32(c.SP + 20u, c.RA);
        }
        else
        {
            q.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 2147942400u;
            c.A0 = q.ReadU16(c.A0 + 12430u);
            // Signed test: a positive step runs the pass toward larger x, zero was excluded above,
            // and a negative one goes to the dispatched routine.
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 320u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149290740u;
                RNO2_CreateEntitiesToTheRight(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149290764u;
                // Called through Dispatcher by guest address rather than directly; A0 already
                // holds the sign-extended bound.
                Dispatcher.Call(c, m, 2149289332u);
            }
        }

        c.V0 = 2148073472u;
        c.V0 = q.ReadU32(c.V0 + 30988u);
        // The y axis is checked independently, so one call can run a pass on both axes.
        if (c.V0 != 0u)
        {
            c.A0 = q.ReadU16(c.S0 + 14u);
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 288u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149290812u;
                RNO2_CreateEntitiesAbove(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149290836u;
                Dispatcher.Call(c, m, 2149290024u);
            }
        }

        c.RA = q.ReadU32(c.SP + 20u);
        c.S0 = q.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
