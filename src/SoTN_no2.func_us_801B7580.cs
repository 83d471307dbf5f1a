/*
 * func_us_801B7580 runs one frame of a state machine for the entity whose address arrives in A0.
 * It picks a branch from the step halfword at +44. Steps 0 and 3 copy four rows of three halfwords
 * from a source table into the array pointed to by the word at 0x80073084. Step 1 waits on a
 * position sum and may spawn a second entity, and step 2 moves the entity until it reaches a
 * bound, snaps it there and advances. Step 255 edits the counter at +86 from two bits of the
 * halfword at 0x80097498. The halfword at +48 chooses between two variants of tables, directions
 * and bounds, and in step 255 it serves as a latch.
 */
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801B7580(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // Builds a 40-byte frame and saves S0, S1 and RA in it. S0 then holds the entity address
        // across the calls below, and the same three registers are restored before return.
        c.SP = c.SP - 40u;
        p.WriteU32(c.SP + 24u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 32u, c.RA);
        p.WriteU32(c.SP + 28u, c.S1);
        // V1 holds the step. A value other than 0, 1, 2, 3 or 255 matches no branch, so the entity
        // is left unchanged for that frame.
        c.V1 = p.ReadU16(c.S0 + 44u);
        c.V0 = 2u;
        bool advance = false;
        if (c.V1 == c.V0)
        {
            // case 0x2
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            // +46 is a once-only flag here. On the first frame of this step, +8 gets -32768
            // (0xFFFF8000) when +48 is set or 32768 otherwise, and +46 is raised so later frames
            // keep +8 as it is.
            c.V0 = p.ReadU16(c.S0 + 46u);
            c.A0 = c.S0;
            if (c.V0 == 0u)
            {
                c.V0 = p.ReadU16(c.S0 + 48u);
                if (c.V0 != 0u)
                    c.V0 = 4294934528u;
                else
                    c.V0 = 32768u;
                p.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = p.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.S0 + 46u, (ushort)c.V0);
                c.A0 = c.S0;
            }
            // GetPlayerCollisionWith_no2 receives the entity in A0 plus 24, 32 and 5, and
            // MoveEntity_no2 follows with the same A0. Before each call, RA is loaded with that
            // call's return address.
            c.A1 = 24u;
            c.A2 = 32u;
            c.A3 = 5u;
            c.RA = 2149283656u;
            GetPlayerCollisionWith_no2(c, m);
            c.RA = 2149283664u;
            MoveEntity_no2(c, m);
            // The position sum is the signed +2 plus the signed halfword at 0x8007308E. With +48
            // set, the step ends once the sum drops below 488, and the sum is snapped to exactly
            // 488. Otherwise the step ends once the sum reaches 25, and the sum is snapped to 24.
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 2u);
            c.V1 = 2147942400u; // hi
            c.V1 = (uint)(short)p.ReadU16(c.V1 + 12430u);
            c.A0 = c.V0 + c.V1;
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.A1 = c.V1;
            bool arrived;
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.A0 < 488 ? 1 : 0);
                arrived = c.V0 != 0u;
                c.V0 = 488u;
            }
            else
            {
                c.V0 = (uint)((int)c.A0 < 25 ? 1 : 0);
                arrived = c.V0 == 0u;
                c.V0 = 24u;
            }
            if (arrived)
            {
                c.V1 = p.ReadU16(c.S0 + 44u);
                // Example with +48 clear: a global of 100 and +2 of -74 give a sum of 26. So +2
                // becomes 24 - 100 = -76, stored as 0xFFB4, and +44 moves to 3.
                c.V0 = c.V0 - c.A1;
                p.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = c.V1 + 1u;
                p.WriteU16(c.S0 + 44u, (ushort)c.V1);
            }
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    // case 0x0
                    c.V0 = 1u;
                    c.A0 = 2149056512u; // hi
                    c.A0 = c.A0 + 2284u;
                    c.RA = 2149283312u;
                    InitializeEntity_no2(c, m);
                    c.V1 = p.ReadU16(c.S0 + 48u);
                    c.V0 = 105u;
                    p.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    bool altTiles = false;
                    // With +48 set, +2 starts at 536 minus the 0x8007308E halfword, which puts the
                    // step 2 sum at 536, above its stop of 488. The tiles then come from the table
                    // at offset 3916 with index 221. Otherwise +2 is left alone and the table at
                    // offset 3868 with index 192 is used.
                    if (c.V1 != 0u)
                    {
                        c.V0 = 536u;
                        c.V1 = 2147942400u; // hi
                        c.V1 = p.ReadU16(c.V1 + 12430u);
                        c.A0 = p.ReadU16(c.S0 + 48u);
                        c.V0 = c.V0 - c.V1;
                        p.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        if (c.A0 != 0u)
                        {
                            c.A1 = 2149056512u; // hi
                            c.A1 = c.A1 + 3916u;
                            c.A3 = 221u;
                            altTiles = true;
                        }
                    }
                    if (!altTiles)
                    {
                        c.A3 = 192u;
                        c.A1 = 2149056512u; // hi
                        c.A1 = c.A1 + 3868u;
                    }
                    // T0 counts four rows. Each row reads three consecutive halfwords, with A1 and
                    // A2 walking the source in 6-byte strides, and writes them to halfwords A3,
                    // A3+1 and A3+2 of the array at the pointer in 0x80073084. A3 then grows by
                    // 32, so index 192 fills 192-194, 224-226, 256-258 and 288-290. The pointer is
                    // read again before every store.
                    c.T0 = 0u;
                    c.A2 = c.A1 + 4u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.A3 << 1;
                        c.A3 = c.A3 + 32u;
                        c.T0 = c.T0 + 1u;
                        c.V0 = 2147942400u; // hi
                        c.V0 = p.ReadU32(c.V0 + 12420u);
                        c.V1 = p.ReadU16(c.A1);
                        c.A1 = c.A1 + 6u;
                        c.V0 = c.A0 + c.V0;
                        p.WriteU16(c.V0, (ushort)c.V1);
                        c.V0 = 2147942400u; // hi
                        c.V0 = p.ReadU32(c.V0 + 12420u);
                        c.V1 = p.ReadU16(c.A2 - 2u);
                        c.V0 = c.A0 + c.V0;
                        p.WriteU16(c.V0 + 2u, (ushort)c.V1);
                        c.V0 = 2147942400u; // hi
                        c.V0 = p.ReadU32(c.V0 + 12420u);
                        c.V1 = p.ReadU16(c.A2);
                        c.A2 = c.A2 + 6u;
                        c.A0 = c.A0 + c.V0;
                        c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
                        // On the fourth row the loop exits before its third store, and the store
                        // after the loop completes that row.
                        if (c.V0 == 0u)
                            { break; }
                        p.WriteU16(c.A0 + 4u, (ushort)c.V1);
                    }
                    p.WriteU16(c.A0 + 4u, (ushort)c.V1);
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        // case 0x1
                        c.S1 = 2147942400u; // hi
                        c.S1 = c.S1 + 12430u;
                        c.V0 = 2147942400u; // hi
                        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13274u);
                        c.V1 = (uint)(short)p.ReadU16(c.S1);
                        c.A0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.A0 < 488 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = p.ReadU16(c.S0 + 48u);
                            c.A0 = 50u;
                            // A second entity is made only when +48 is set.
                            // CreateEntityFromEntity_no2 gets 50, this entity, and the address 188
                            // bytes further on. The new entity's +48 (this entity's +236) is
                            // cleared, and its +2 (here +190) is set to -24 minus the 0x8007308E
                            // halfword.
                            if (c.V0 != 0u)
                            {
                                c.A1 = c.S0;
                                c.A2 = c.S0 + 188u;
                                c.RA = 2149283556u;
                                CreateEntityFromEntity_no2(c, m);
                                c.V1 = p.ReadU16(c.S1);
                                c.V0 = 4294967272u;
                                p.WriteU16(c.S0 + 236u, (ushort)0);
                                c.V0 = c.V0 - c.V1;
                                p.WriteU16(c.S0 + 190u, (ushort)c.V0);
                            }
                            advance = true;
                        }
                    }
                }
            }
            else
            {
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    // case 0x3
                    c.V0 = 255u;
                    c.V0 = p.ReadU16(c.S0 + 48u);
                    c.A3 = 221u;
                    if (c.V0 != 0u)
                    {
                        c.A1 = 2149056512u; // hi
                        c.A1 = c.A1 + 3940u;
                        c.T0 = 0u;
                    }
                    else
                    {
                        c.A3 = 192u;
                        c.A1 = 2149056512u; // hi
                        c.A1 = c.A1 + 3892u;
                        c.T0 = 0u;
                    }
                    c.A2 = c.A1 + 4u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.A3 << 1;
                        c.A3 = c.A3 + 32u;
                        c.T0 = c.T0 + 1u;
                        c.V0 = 2147942400u; // hi
                        c.V0 = p.ReadU32(c.V0 + 12420u);
                        c.V1 = p.ReadU16(c.A1);
                        c.A1 = c.A1 + 6u;
                        c.V0 = c.A0 + c.V0;
                        p.WriteU16(c.V0, (ushort)c.V1);
                        c.V0 = 2147942400u; // hi
                        c.V0 = p.ReadU32(c.V0 + 12420u);
                        c.V1 = p.ReadU16(c.A2 - 2u);
                        c.V0 = c.A0 + c.V0;
                        p.WriteU16(c.V0 + 2u, (ushort)c.V1);
                        c.V0 = 2147942400u; // hi
                        c.V0 = p.ReadU32(c.V0 + 12420u);
                        c.V1 = p.ReadU16(c.A2);
                        c.A2 = c.A2 + 6u;
                        c.A0 = c.A0 + c.V0;
                        c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
                        if (c.V0 == 0u)
                            { break; }
                        p.WriteU16(c.A0 + 4u, (ushort)c.V1);
                    }
                    p.WriteU16(c.A0 + 4u, (ushort)c.V1);
                    advance = true;
                }
                else
                {
                    c.V0 = 255u;
                    if (c.V1 == c.V0)
                    {
                        // case 0xff
                        c.A1 = (uint)(short)p.ReadU16(c.S0 + 86u);
                        c.A0 = 2149253120u; // hi
                        c.A0 = c.A0 + 11960u;
                        c.RA = 2149283936u;
                        SoTN_main.FntPrint(c, m);
                        c.V0 = 2148073472u; // hi
                        c.V0 = p.ReadU16(c.V0 + 29848u);
                        // Bit 0x80 raises +86 once per press. +48 latches while the bit stays set,
                        // so holding it adds only 1, and clearing the bit resets the latch. While
                        // the latch is already set, the bit 0x20 check is skipped for that frame.
                        c.V0 = c.V0 & 128u;
                        bool done = false;
                        if (c.V0 != 0u)
                        {
                            c.V0 = p.ReadU16(c.S0 + 48u);
                            if (c.V0 != 0u)
                            {
                                done = true;
                            }
                            else
                            {
                                c.V0 = p.ReadU16(c.S0 + 86u);
                                c.V1 = p.ReadU16(c.S0 + 48u);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 | 1u;
                                p.WriteU16(c.S0 + 86u, (ushort)c.V0);
                                p.WriteU16(c.S0 + 48u, (ushort)c.V1);
                            }
                        }
                        else
                        {
                            p.WriteU16(c.S0 + 48u, (ushort)0);
                        }
                        if (!done)
                        {
                            // Bit 0x20 lowers +86 the same way, with +46 as its latch. +86 wraps
                            // as 16 bits, so 0 minus 1 stores 0xFFFF and prints as -1.
                            c.V0 = 2148073472u; // hi
                            c.V0 = p.ReadU16(c.V0 + 29848u);
                            c.V0 = c.V0 & 32u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = p.ReadU16(c.S0 + 46u);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = p.ReadU16(c.S0 + 86u);
                                    c.V1 = p.ReadU16(c.S0 + 46u);
                                    c.V0 = c.V0 - 1u;
                                    c.V1 = c.V1 | 1u;
                                    p.WriteU16(c.S0 + 86u, (ushort)c.V0);
                                    p.WriteU16(c.S0 + 46u, (ushort)c.V1);
                                }
                            }
                            else
                            {
                                p.WriteU16(c.S0 + 46u, (ushort)0);
                            }
                        }
                    }
                }
            }
        }
        // Steps 1 and 3 reach here with advance set. Step 2 bumps +44 itself, and step 0 leaves it
        // unchanged.
        if (advance)
        {
            c.V0 = p.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
        c.RA = p.ReadU32(c.SP + 32u);
        c.S1 = p.ReadU32(c.SP + 28u);
        c.S0 = p.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
        return;
    }

    // Returns true if the sealed door is near the player.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SealedDoorIsNearPlayer_no2(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // The halfword at 0x800733DA minus the entity's +2 is truncated to 16 bits, sign-extended,
        // made absolute and truncated again. Only a distance below 25 goes on to the next check;
        // otherwise V0 is 0. Example: a global of 100 and +2 of 120 give -20, whose absolute value
        // 20 passes.
        c.V0 = 2147942400u; // hi
        c.V0 = p.ReadU16(c.V0 + 13274u);
        c.V1 = p.ReadU16(c.A0 + 2u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
            { c.V0 = 0u - c.V0; }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
        if (c.V0 == 0u)
            { c.V0 = 0u; return; }
        c.V0 = 0u;
        // The vertical check compares the halfword at 0x800733DE against +6 in the same steps with
        // a bound of 33. Its 1 or 0 in V0 is the result.
        c.V0 = 2147942400u; // hi
        c.V0 = p.ReadU16(c.V0 + 13278u);
        c.V1 = p.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
            { c.V0 = 0u - c.V0; }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        return;
    }
}
