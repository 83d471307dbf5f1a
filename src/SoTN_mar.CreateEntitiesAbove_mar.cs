/*
 * Checks layout entries against coordinates as the room position changes and passes each entry
 * that is not masked out to CreateEntityWhenInHorizontalRange_mar. It keeps two list cursors in
 * global words: a vertical one, stepped here in 10-byte entries, and a horizontal one, set up here
 * but advanced by other methods. InitRoomEntities_mar_Impl picks a layout variant by weighted
 * random draw, stores both cursors, clears the direction flags and positions the cursors.
 * UpdateRoomPosition_mar_Impl then reads the horizontal and vertical deltas and calls the matching
 * CreateEntities method with an edge coordinate. CreateEntitiesAbove_mar and
 * CreateEntitiesBelow_mar share a byte flag that records which search last positioned the vertical
 * cursor, so a change of direction first repositions it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_mar
{
    /// <summary>
    /// Walks the vertical cursor forward through 10-byte entries while each entry's halfword at
    /// offset 2 is at most the sign-extended argument, passing each unmasked entry to
    /// CreateEntityWhenInHorizontalRange_mar. S0, S1 and RA are saved in the 32-byte frame and
    /// restored at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 2149187584;
        c.V0 = p.ReadU8(c.V0 - 23956);
        c.SP = c.SP - 32;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = (uint)(c.A0);
        p.WriteU32(c.SP + 24, c.RA);
        // A nonzero flag means the cursor was last positioned by the downward search. It is then
        // repositioned with FindFirstEntityAbove_mar at the argument minus the low halfword of the
        // vertical delta, and the flag is cleared so later calls in the same direction skip this
        // step.
        if (c.V0 == 0)
        {
            p.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            p.WriteU32(c.SP + 20, c.S1);
            c.A0 = 2148073472;
            c.A0 = p.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword, so
            // 0xFFC0 becomes -64. The same pair recurs for every 16-bit coordinate in these
            // methods.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.RA = 2149118440;
            FindFirstEntityAbove_mar(c, m);
            c.At = 2149187584;
            p.WriteU8(c.At - 23956, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)(((int)c.V0) >> 16);
        c.S1 = 2148073472;
        // S1 points at a bitmask array of 32 bits per word, which each entry is checked against
        // below.
        c.S1 = c.S1 + 29736;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584;
            c.A1 = p.ReadU32(c.A1 - 23964);
            c.V1 = p.ReadU16(c.A1 + 2);
            c.V0 = 65535;
            // A value of 0xFFFF at offset 2 ends the list. The loop also stops at the first entry
            // whose coordinate is above the limit, leaving the cursor on that entry for the next
            // call.
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0) break;
            // The high byte of the halfword at offset 6 selects a mask bit. Adding 255 and keeping
            // the low byte maps n to bit n-1, and maps 0 to 255, which means no mask check.
            // Example: high byte 5 gives 260, low byte 4, so word 0, bit 4.
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            bool skip = false;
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
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                // A set bit suppresses the entry: it is not created, but the cursor still moves
                // past it.
                c.V0 = c.V0 & c.V1;
                skip = c.V0 != 0;
            }
            if (!skip)
            {
                c.A0 = (uint)(c.A1);
                c.RA = 2149118576;
                CreateEntityWhenInHorizontalRange_mar(c, m);
            }
            c.V0 = 2149187584;
            c.V0 = p.ReadU32(c.V0 - 23964);
            // Advance by one 10-byte entry. The cursor is stored in a global word, so the next
            // call resumes from here.
            c.V0 = c.V0 + 10;
            c.At = 2149187584;
            p.WriteU32(c.At - 23964, c.V0);
        }
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Mirrors CreateEntitiesAbove_mar, with four differences. A negative argument is clamped to 0.
    /// The cursor moves backward by 10 bytes. The list ends at 0xFFFE. The loop stops at the first
    /// entry whose coordinate is below the limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = (uint)(c.A0);
        c.A0 = c.A0 << 16;
        p.WriteU32(c.SP + 24, c.RA);
        if ((int)c.A0 < 0)
        {
            p.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        }
        else
        {
            p.WriteU32(c.SP + 20, c.S1);
        }
        c.V0 = 2149187584;
        c.V0 = p.ReadU8(c.V0 - 23956);
        // A zero flag means the cursor was last positioned for the upward direction, which is also
        // how InitRoomEntities_mar_Impl leaves it. The cursor is then repositioned with
        // FindFirstEntityBelow_mar at the argument minus the vertical delta, and the flag is set
        // to 1.
        if (c.V0 != 0)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472;
            c.A0 = p.ReadU16(c.A0 + 30988);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.RA = 2149118712;
            FindFirstEntityBelow_mar(c, m);
            c.V0 = 1;
            c.At = 2149187584;
            p.WriteU8(c.At - 23956, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)(((int)c.V0) >> 16);
        c.S1 = 2148073472;
        c.S1 = c.S1 + 29736;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149187584;
            c.A1 = p.ReadU32(c.A1 - 23964);
            c.V1 = p.ReadU16(c.A1 + 2);
            c.V0 = 65534;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                break;
            }
            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V0 != 0) break;
            c.V0 = p.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255;
            c.V1 = c.A0 & 255;
            c.V0 = 255;
            // This is the same mask-bit test as in CreateEntitiesAbove_mar. The suppression rule
            // is unchanged.
            bool skip = false;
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
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                skip = c.V0 != 0;
            }
            if (!skip)
            {
                c.A0 = (uint)(c.A1);
                c.RA = 2149118852;
                CreateEntityWhenInHorizontalRange_mar(c, m);
            }
            c.V0 = 2149187584;
            c.V0 = p.ReadU32(c.V0 - 23964);
            c.V0 = c.V0 - 10;
            c.At = 2149187584;
            p.WriteU32(c.At - 23964, c.V0);
        }
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Runs the room setup first and then WidescreenPatch.PostInitRoomEntities with the same
    /// context, so the patch sees the cursors and registers that the setup leaves behind.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_mar(CpuContext c, IMemory m)
    {
        InitRoomEntities_mar_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }
    /// <summary>
    /// Takes a room index in A0, scales it by 4 to index two pointer tables, and stores the
    /// horizontal list pointer and the vertical list pointer into the two global cursors.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_mar_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32;
        c.A0 = c.A0 << 2;
        p.WriteU32(c.SP + 24, c.RA);
        p.WriteU32(c.SP + 20, c.S1);
        p.WriteU32(c.SP + 16, c.S0);
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.A1 = p.ReadU32(c.At + 360);
        c.At = 2149056512;
        c.At = c.At + c.A0;
        c.V0 = p.ReadU32(c.At + 572);
        c.S1 = 2147942400;
        c.S1 = c.S1 + 12420;
        c.At = 2149187584;
        p.WriteU32(c.At - 23968, c.A1);
        c.At = 2149187584;
        p.WriteU32(c.At - 23964, c.V0);
        c.V1 = p.ReadU16(c.A1);
        c.V0 = 65534;
        // A leading 0xFFFE halfword means the horizontal list has no variants, so both table
        // pointers stay as stored.
        if (c.V1 == c.V0)
        {
            c.V0 = c.A1 + 2;
        }
        else
        {
            c.V0 = c.A1 + 2;
            c.At = 2149187584;
            p.WriteU32(c.At - 23968, c.V0);
            c.RA = 2149119008;
            // Otherwise a variant is drawn. Each 6-byte record's leading weight is subtracted from
            // the low byte of Random_mar's result until the 16-bit result goes negative, and A1
            // counts the records passed. Example: a draw of 100 with weights 80 and 50 gives 20,
            // then -30, stopping on the second record with A1 = 1.
            Random_mar(c, m);
            c.A0 = c.V0 & 255;
            c.A1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149187584;
                c.V1 = p.ReadU32(c.V1 - 23968);
                c.V0 = c.V1 + 2;
                c.At = 2149187584;
                p.WriteU32(c.At - 23968, c.V0);
                c.V0 = p.ReadU16(c.V1);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V1 + 6;
                    break;
                }
                c.V0 = c.V1 + 6;
                c.At = 2149187584;
                p.WriteU32(c.At - 23968, c.V0);
                c.A1 = c.A1 + 1;
            }
            // The chosen record's halfwords at offsets 2 and 4 form a 32-bit pointer, low half
            // first, which becomes the horizontal cursor.
            c.V0 = p.ReadU16(c.V1 + 4);
            c.V1 = p.ReadU16(c.V1 + 2);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 2149187584;
            p.WriteU32(c.At - 23968, c.V0);
            // The record count, sign-extended and multiplied by 4, plus 4, indexes the vertical
            // table. The two halfwords there form the new vertical cursor, overwriting the entry
            // address stored just before.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)(((int)c.V0) >> 14);
            c.V1 = 2149187584;
            c.V1 = p.ReadU32(c.V1 - 23964);
            c.V0 = c.V0 + 4;
            c.V0 = c.V0 + c.V1;
            c.V1 = p.ReadU16(c.V0 + 2);
            c.At = 2149187584;
            p.WriteU32(c.At - 23964, c.V0);
            c.V0 = p.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 2149187584;
            p.WriteU32(c.At - 23964, c.V1);
        }
        // The left edge is the halfword at offset 10 minus 64, clamped to 0 when negative. The
        // right edge is that halfword plus 320.
        c.A0 = p.ReadU16(c.S1 + 10);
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
        c.At = 2149187584;
        // Both direction flags are cleared. A 0 in the second flag matches the
        // FindFirstEntityAbove_mar positioning done last.
        p.WriteU8(c.At - 23960, (byte)0);
        c.At = 2149187584;
        p.WriteU8(c.At - 23956, (byte)0);
        c.A0 = (uint)(((int)c.A0) >> 16);
        c.RA = 2149119224;
        // Only horizontal entities are created here. The vertical cursor is only positioned, at
        // the halfword at offset 14 plus 288.
        FindFirstEntityToTheRight_mar(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)(((int)c.A0) >> 16);
        c.RA = 2149119236;
        CreateEntitiesToTheRight_mar(c, m);
        c.A0 = p.ReadU16(c.S1 + 14);
        c.A0 = c.A0 + 288;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)(((int)c.A0) >> 16);
        c.RA = 2149119260;
        FindFirstEntityAbove_mar(c, m);
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_mar(CpuContext c, IMemory m)
    {
        // When PreHook.Run returns false, UpdateRoomPosition_mar_Impl is skipped for this call.
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
        UpdateRoomPosition_mar_Impl(c, m);
    }
    /// <summary>
    /// Reads the horizontal and vertical deltas as signed words, and a zero delta skips that axis.
    /// A positive delta creates entities to the right or above, at the halfword plus 320 or plus
    /// 288. A negative delta creates them to the left or below, at the halfword minus 64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_mar_Impl(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 2148073472;
        c.V0 = p.ReadU32(c.V0 + 30984);
        c.SP = c.SP - 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = 2147942400;
        c.S0 = c.S0 + 12420;
        if (c.V0 == 0)
        {
            p.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            p.WriteU32(c.SP + 20, c.RA);
            c.A0 = 2147942400;
            c.A0 = p.ReadU16(c.A0 + 12430);
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 320;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)(((int)c.A0) >> 16);
                c.RA = 2149119348;
                CreateEntitiesToTheRight_mar(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)(((int)c.A0) >> 16);
                c.RA = 2149119372;
                CreateEntitiesToTheLeft_mar(c, m);
            }
        }
        c.V0 = 2148073472;
        c.V0 = p.ReadU32(c.V0 + 30988);
        if (c.V0 != 0)
        {
            c.A0 = p.ReadU16(c.S0 + 14);
            if ((int)c.V0 > 0)
            {
                c.A0 = c.A0 + 288;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)(((int)c.A0) >> 16);
                c.RA = 2149119420;
                CreateEntitiesAbove_mar(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)(((int)c.A0) >> 16);
                c.RA = 2149119444;
                CreateEntitiesBelow_mar(c, m);
            }
        }
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    /// <summary>
    /// Takes an id in A0 and a target entity in A1 and destroys the target first. It then writes
    /// the id at offset 38 and the id-indexed table pointer at offset 40. Finally it copies the
    /// halfwords at offsets 2 and 6 from the entity whose pointer is held in a fixed global word.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32;
        p.WriteU32(c.SP + 20, c.S1);
        c.S1 = (uint)(c.A1);
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = (uint)(c.A0);
        p.WriteU32(c.SP + 24, c.RA);
        c.A0 = (uint)(c.S1);
        c.RA = 2149119496;
        DestroyEntity_mar(c, m);
        // Only the low 16 bits of the id are used, both for the stored halfword and for the table
        // index.
        p.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = c.S0 & 65535;
        c.S0 = c.S0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.S0;
        c.V0 = p.ReadU32(c.At + 780);
        c.V1 = 2147942400;
        c.V1 = p.ReadU32(c.V1 - 15432);
        p.WriteU32(c.S1 + 40, c.V0);
        c.V0 = p.ReadU16(c.V1 + 2);
        p.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = p.ReadU16(c.V1 + 6);
        p.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Works like CreateEntityFromCurrentEntity_mar, except the source entity comes in A1 and the
    /// target in A2. S2 is saved as well, so the frame holds four words.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 32;
        p.WriteU32(c.SP + 24, c.S2);
        c.S2 = (uint)(c.A1);
        p.WriteU32(c.SP + 20, c.S1);
        c.S1 = (uint)(c.A2);
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = (uint)(c.A0);
        p.WriteU32(c.SP + 28, c.RA);
        c.A0 = (uint)(c.S1);
        c.RA = 2149119620;
        DestroyEntity_mar(c, m);
        p.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = c.S0 & 65535;
        c.S0 = c.S0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.S0;
        c.V0 = p.ReadU32(c.At + 780);
        p.WriteU32(c.S1 + 40, c.V0);
        c.V0 = p.ReadU16(c.S2 + 2);
        p.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S2 + 6);
        p.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Returns 1 in V0 when the entity's halfword at offset 2 is within 16 of one global halfword
    /// and its halfword at offset 6 is within 32 of another; otherwise it returns 0. Example:
    /// differences of -10 and 40 give 10 &lt; 17 but 40 &gt;= 33, so the result is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_mar(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = p.ReadU16(c.V0 + 13274);
        c.V1 = p.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
        // The vertical check runs only after the horizontal check passes; a failed horizontal
        // check returns 0 at once.
        if (c.V0 == 0)
        {
            c.V0 = 0;
            return;
        }
        c.V0 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU16(c.V0 + 13278);
        c.V1 = p.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
    }
}
