/*
 * Three of the four entity routines do work here; each takes an entity's base address in A0 and
 * branches on a step halfword at offset 44, and the tile helper rewrites a block of tilemap
 * entries. On step 0 each of the three sets its entity up through InitializeEntity_no0 and moves
 * it by a value from a per-parameter table, indexed by the halfword at offset 48. Later steps
 * watch shared globals or the halfword at offset 126 and move the step forward or back.
 * EntityStatue_no0 also fills a companion slot 376 bytes past its entity and copies its offset-2
 * halfword into that slot on every call. EntityStatueGear_no0 claims a 52-byte record through a
 * function pointer. The three entity routines with bodies keep S registers and RA in a stack frame
 * and reload them on every exit path.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0
{
    /// <summary>
    /// Advances one entity at A0. Step 0 sets it up and fills the companion slot, step 1 waits for
    /// its table entry to change, and step 2 moves it for 96 calls before returning to step 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityStatue_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // The cast throws InvalidCastException if the memory passed in is not a PSMemory.
        PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves a 40-byte frame; S0–S3 and RA go to offsets 16–32 and are reloaded at L4, which
        // every path reaches.
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.S2);
        // S2 points at a second entity slot 376 bytes past this one; it is filled on step 0, and
        // its offset-2 halfword is overwritten from this entity's at every exit.
        c.S2 = c.S0 + 376u;
        a.WriteU32(c.SP + 28u, c.S3);
        c.V0 = 1u;
        a.WriteU32(c.SP + 32u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        // V1 holds the step and S1 the parameter; S1 indexes every table below, doubled for
        // halfword tables and quadrupled for the word table.
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.S1 = a.ReadU16(c.S0 + 48u);
        // Step 1 skips this whole block to the watch code after it; step 0 initializes, step 2
        // goes to L2, and any other step exits.
        if (c.V1 == c.V0)
        {
            // S3 + 126 addresses offset 2194 of this entity, the halfword that step 1 sets to 1 or
            // 2 and that step 2 clears when it finishes.
            c.S3 = c.S0 + 2068u;
        }
        else
        {
            c.S3 = c.S0 + 2068u;
            c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L4;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.A0 = c.S0;
                    goto L2;
                }
                c.A0 = c.S0;
                goto L4;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2792u;
            c.RA = 2149374868u;
            InitializeEntity_no0(c, m);
            // Only the low 16 bits, 0x8001, are stored at offset 84.
            c.V0 = 4294934529u;
            a.WriteU16(c.S0 + 84u, (ushort)(uint)c.V0);
            c.V0 = c.S1 + 10u;
            a.WriteU16(c.S0 + 86u, (ushort)(uint)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S0 + 70u, (byte)(uint)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S0 + 71u, (byte)(uint)c.V0);
            c.V0 = 64u;
            c.V1 = c.S1 << 1;
            a.WriteU16(c.S0 + 36u, (ushort)(uint)c.V0);
            // The halfword at 2149449728 + 2*S1 - 2744 (for S1 = 3, 6 bytes past 2149446984)
            // chooses the adjustment table, +7228 when zero or +7232 when nonzero, and the tile
            // arguments; it is cached at offset 126 below.
            c.At = 2149449728u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU16(c.At - 2744u);
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU16(c.At + 7228u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + c.V1;
                // UpdateStatueTiles_no0 gets A0 = 12 when the parameter is 0 and 2 otherwise; A1
                // is 1431 on this branch and 0 on the nonzero-entry branch.
                if (c.A0 == 0u)
                {
                    a.WriteU16(c.S0 + 2u, (ushort)(uint)c.V0);
                }
                else
                {
                    a.WriteU16(c.S0 + 2u, (ushort)(uint)c.V0);
                    c.A0 = 2u;
                    c.A1 = 1431u;
                    goto L1;
                }
                c.A0 = 12u;
                c.A1 = 1431u;
            }
            else
            {
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU16(c.At + 7232u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + c.V1;
                if (c.A0 == 0u)
                {
                    a.WriteU16(c.S0 + 2u, (ushort)(uint)c.V0);
                }
                else
                {
                    a.WriteU16(c.S0 + 2u, (ushort)(uint)c.V0);
                    c.A0 = 2u;
                    goto L0;
                }
                c.A0 = 12u;
    L0:
                c.A1 = 0u;
            }
    L1:
            c.RA = 2149375048u;
            UpdateStatueTiles_no0(c, m);
            // A0 = 32 and A1 = S2 are the arguments for CreateEntityFromCurrentEntity_no0, which
            // fills the companion slot.
            c.A0 = 32u;
            c.V0 = c.S1 << 1;
            c.At = 2149449728u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU16(c.At - 2744u);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.A1 = c.S2;
            // Offset 6 is lowered by 58 before the call; afterwards the companion's own offset-6
            // value is raised by 8.
            c.V0 = c.V0 - 58u;
            a.WriteU16(c.S0 + 126u, (ushort)(uint)c.V1);
            a.WriteU16(c.S0 + 6u, (ushort)(uint)c.V0);
            c.RA = 2149375092u;
            CreateEntityFromCurrentEntity_no0(c, m);
            c.V0 = 4294934529u;
            a.WriteU16(c.S2 + 84u, (ushort)(uint)c.V0);
            c.V0 = c.S1 + 10u;
            a.WriteU16(c.S2 + 86u, (ushort)(uint)c.V0);
            c.V0 = 63u;
            a.WriteU16(c.S2 + 36u, (ushort)(uint)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S2 + 25u, (byte)(uint)c.V0);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V1 = 16u;
            a.WriteU8(c.S2 + 24u, (byte)(uint)c.V1);
            c.V0 = c.V0 + 8u;
            a.WriteU16(c.S2 + 6u, (ushort)(uint)c.V0);
            goto L4;
        }
        // Step 1 compares this parameter's table entry with the value cached at offset 126 and
        // does nothing while they match.
        c.V1 = 2149449728u;
        c.V1 = c.V1 - 2744u;
        c.V0 = c.S1 << 1;
        c.A0 = c.V0 + c.V1;
        c.V1 = a.ReadU16(c.A0);
        c.V0 = a.ReadU16(c.S0 + 126u);
        if (c.V1 == c.V0)
        {
            goto L4;
        }
        c.V0 = a.ReadU16(c.A0);
        a.WriteU16(c.S0 + 126u, (ushort)(uint)c.V0);
        c.V0 = a.ReadU16(c.S0 + 126u);
        // On a change, offset 2194 gets 1 for a nonzero entry and 2 for zero.
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            c.V0 = 2u;
        }
        a.WriteU16(c.S0 + 2194u, (ushort)(uint)c.V0);
        // Before moving to step 2, offset 60 is set to 2 and the routine at 2149369432 is called
        // through the dispatcher with A0 = 1545.
        c.A0 = 1545u;
        c.V0 = a.ReadU16(c.S0 + 44u);
        c.V1 = 2u;
        a.WriteU16(c.S0 + 60u, (ushort)(uint)c.V1);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
        c.RA = 2149375248u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149369432u);
        goto L4;
    L2:
        c.A1 = 16u;
        c.A2 = 32u;
        c.A3 = 19u;
        c.RA = 2149375272u;
        GetPlayerCollisionWith_no0(c, m);
        // Offset 46 is zero only on the first step-2 call. That call redraws the tiles when offset
        // 126 is nonzero, loads the countdown at offset 124 with 96 and sets offset 46 to 1.
        c.V0 = a.ReadU16(c.S0 + 46u);
        if (c.V0 == 0u)
        {
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 == 0u)
                {
                    c.A0 = 12u;
                }
                else
                {
                    c.A0 = 12u;
                    c.A0 = 2u;
                }
                c.A1 = 0u;
                c.RA = 2149375332u;
                UpdateStatueTiles_no0(c, m);
            }
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V1 = 96u;
            a.WriteU16(c.S0 + 124u, (ushort)(uint)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (ushort)(uint)c.V0);
        }
        // The 32-bit value at offset 0 overlaps the offset-2 halfword. It is shifted by the word
        // at 2149056512 + 7252 + 4*S1: added when offset 126 is nonzero, subtracted when it is
        // zero.
        c.V0 = a.ReadU16(c.S0 + 126u);
        if (c.V0 == 0u)
        {
            c.V0 = c.S1 << 2;
        }
        else
        {
            c.V0 = c.S1 << 2;
            c.V1 = a.ReadU32(c.S0);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 7252u);
            c.V1 = c.V1 + c.V0;
            goto L3;
        }
        c.V1 = a.ReadU32(c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 7252u);
        c.V1 = c.V1 - c.V0;
    L3:
        a.WriteU32(c.S0, c.V1);
        // The countdown is masked to 16 bits before the test, so it ends when the halfword drops
        // from 1 to 0; starting at 96, the shift is applied 96 times.
        c.V0 = a.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S0 + 124u, (ushort)(uint)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 == 0u)
        {
            // On finishing, the tiles are redrawn with A1 = 1431 only when offset 126 is zero.
            // Offsets 2194, 60 and 46 are then cleared and the step drops back to 1.
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU16(c.S0 + 48u);
                if (c.V0 == 0u)
                {
                    c.A0 = 12u;
                }
                else
                {
                    c.A0 = 12u;
                    c.A0 = 2u;
                }
                c.A1 = 1431u;
                c.RA = 2149375492u;
                UpdateStatueTiles_no0(c, m);
            }
            a.WriteU16(c.S3 + 126u, (ushort)(uint)0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 60u, (ushort)(uint)0);
            a.WriteU16(c.S0 + 46u, (ushort)(uint)0);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
        }
    L4:
        c.V0 = a.ReadU16(c.S0 + 2u);
        a.WriteU16(c.S2 + 2u, (ushort)(uint)c.V0);
        c.RA = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Drives the entity at A0 through steps 0–3. Step 0 initializes it and claims a 52-byte
    /// record, step 1 picks step 2 or 3 from offset 126, and steps 2 and 3 call a handler until
    /// offset 126 reads zero, then return to step 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityStatueGear_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 1u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        // For step 1, V1 stays 1 into the block after this if, where it is compared with offset
        // 126.
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.S1 = a.ReadU16(c.S0 + 48u);
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L4;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto L0;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L4;
                }
                goto L1;
            }
            // Offset 46 guards the setup; once it is nonzero, a retry at step 0 skips
            // InitializeEntity_no0 and only repeats the record request.
            c.V0 = a.ReadU16(c.S0 + 46u);
            if (c.V0 != 0u)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2792u;
                c.RA = 2149375684u;
                InitializeEntity_no0(c, m);
                c.V0 = 4294934529u;
                a.WriteU16(c.S0 + 84u, (ushort)(uint)c.V0);
                c.V0 = 17u;
                a.WriteU16(c.S0 + 86u, (ushort)(uint)c.V0);
                c.V0 = 128u;
                a.WriteU16(c.S0 + 36u, (ushort)(uint)c.V0);
                c.V0 = c.S1 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU16(c.At + 7236u);
                c.A0 = a.ReadU16(c.S0 + 46u);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = a.ReadU16(c.S0 + 6u);
                // The step is zeroed here and raised to 1 at L3 only after a record has been
                // obtained.
                a.WriteU16(c.S0 + 44u, (ushort)(uint)0);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 + c.A1;
                c.V1 = c.V1 - 44u;
                a.WriteU16(c.S0 + 2u, (ushort)(uint)c.V0);
                a.WriteU16(c.S0 + 6u, (ushort)(uint)c.V1);
                a.WriteU16(c.S0 + 46u, (ushort)(uint)c.A0);
                c.A0 = 1u;
            }
            // Calls the function whose address is stored at 2147745792 - 14408, with A0 = A1 = 1.
            // The result is sign-extended from 16 bits, and -1 leaves the step at 0 so the request
            // runs again on the next call.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149375788u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V1 = 8388608u;
                goto L4;
            }
            c.V1 = 8388608u;
            // On success, the index is kept at offset 100 and bit 23 (0x800000) is set in the word
            // at offset 52.
            c.V0 = a.ReadU32(c.S0 + 52u);
            a.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            // These shifts and adds compute index * 52: for index 2, (2*3)<<2 = 24, plus 2 is 26,
            // <<2 is 104.
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            a.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.V1 = c.V1 + c.V0;
            // The record at 2148007936 + 28652 + 52*index gets bytes 4–6 cleared, offset 8 =
            // entity offset 2 minus 6, offset 10 = entity offset 6 minus 16, and fixed values at
            // 12, 13, 38 and 50.
            a.WriteU8(c.V1 + 6u, (byte)(uint)0);
            a.WriteU8(c.V1 + 5u, (byte)(uint)0);
            a.WriteU8(c.V1 + 4u, (byte)(uint)0);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - 6u;
            a.WriteU16(c.V1 + 8u, (ushort)(uint)c.V0);
            c.A0 = a.ReadU16(c.S0 + 6u);
            c.V0 = 12u;
            a.WriteU8(c.V1 + 12u, (byte)(uint)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.V1 + 13u, (byte)(uint)c.V0);
            c.V0 = 127u;
            a.WriteU16(c.V1 + 38u, (ushort)(uint)c.V0);
            a.WriteU16(c.V1 + 50u, (ushort)(uint)0);
            c.A0 = c.A0 - 16u;
            a.WriteU16(c.V1 + 10u, (ushort)(uint)c.A0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L3;
        }
        // Step 1: offset 126 equal to 1 selects step 2 with offset 80 = offset 86 - 17, and equal
        // to 2 selects step 3 with offset 80 = 20 - offset 86. If offset 86 still holds the 17
        // from setup, that gives 0 and 3. Any other value leaves the step at 1.
        c.V0 = a.ReadU16(c.S0 + 126u);
        if (c.V0 != c.V1)
        {
            c.V1 = 2u;
        }
        else
        {
            c.V1 = 2u;
            c.V0 = a.ReadU16(c.S0 + 86u);
            a.WriteU16(c.S0 + 44u, (ushort)(uint)c.V1);
            c.V0 = c.V0 - 17u;
            a.WriteU16(c.S0 + 80u, (ushort)(uint)c.V0);
        }
        c.V1 = a.ReadU16(c.S0 + 126u);
        c.V0 = 2u;
        if (c.V1 != c.V0)
        {
            c.V0 = 3u;
        }
        else
        {
            c.V0 = 3u;
            c.V1 = a.ReadU16(c.S0 + 86u);
            a.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
            c.V0 = 20u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 80u, (ushort)(uint)c.V0);
        }
        // Offset 82 is cleared on every step-1 call, whether or not the step changed.
        a.WriteU16(c.S0 + 82u, (ushort)(uint)0);
        goto L4;
    // Steps 2 and 3 differ only in the descriptor passed in A0 (base + 7288 or + 7300); the entity
    // goes in A1 for the routine at 2149349680.
    L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7288u;
        goto L2;
    L1:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7300u;
    L2:
        c.A1 = c.S0;
        c.RA = 2149376044u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149349680u);
        // While offset 126 stays nonzero the step is kept; zero sends it back to step 1 to wait
        // for the next 1 or 2.
        c.V0 = a.ReadU16(c.S0 + 126u);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
            goto L4;
        }
        c.V0 = 1u;
    // Shared store of the new step, reached from a successful setup (0 to 1) and from steps 2 and
    // 3 returning to 1.
    L3:
        a.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
    L4:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Writes a 2-row by 8-column block into the halfword array whose pointer is stored at
    /// 2147942400 + 12420, starting at index 196: row 0 covers 196–203 and row 1 covers 212–219.
    /// With A0 nonzero every entry becomes 1431. With A0 zero, column j of each row takes the j-th
    /// halfword of the table at 2149056512 + 7312, so both rows get the same eight values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateStoneDoorTiles_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.T0 = c.A0;
        c.A1 = 196u;
        c.A3 = 0u;
        c.T2 = 1431u;
        c.T1 = 2149056512u;
        c.T1 = c.T1 + 7312u;
        while (true)
        {
            // The runtime's interrupt poll runs on every pass of both loops.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = 0u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.T0 == 0u)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 + 12420u);
                    c.A1 = c.A1 + 1u;
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.V0, (ushort)(uint)c.T2);
                    goto L0;
                }
                c.A0 = c.A1 << 1;
                c.A1 = c.A1 + 1u;
                // A2 is sign-extended from 16 bits and doubled to index the halfword table; A2
                // runs 0–7, giving byte offsets 0–14.
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)(c.V0) >> 15);
                c.V0 = c.V0 + c.T1;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 + 12420u);
                c.V0 = a.ReadU16(c.V0);
                c.A0 = c.A0 + c.V1;
                a.WriteU16(c.A0, (ushort)(uint)c.V0);
        L0:
                c.V0 = c.A2 + 1u;
                c.A2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                // The inner loop ends after 8 columns; the test on A3 below ends the outer loop
                // after 2 rows.
                c.V0 = (uint)(((int)(c.V0) < 8) ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.A3 + 1u;
            }
            c.V0 = c.A3 + 1u;
            c.A3 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)(((int)(c.V0) < 2) ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }
            // Skipping 8 more indices puts each row 16 entries after the previous one.
            c.A1 = c.A1 + 8u;
        }
        c.A1 = c.A1 + 8u;
    }

    /// <summary>
    /// Updates the entity at A0 from the byte flag at 2147745792 - 16916. Setup picks its offset
    /// and tile pattern from the flag, step 1 waits for the flag to go from zero to nonzero, and
    /// step 2 moves the entity every other call until its counter reaches 97, then returns to step
    /// 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityStoneDoor_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 1u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.S1 = a.ReadU16(c.S0 + 48u);
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)(((int)(c.V1) < 2) ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L4;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L4;
                }
                goto L3;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2792u;
            c.RA = 2149376348u;
            InitializeEntity_no0(c, m);
            c.V0 = 4294934529u;
            a.WriteU16(c.S0 + 84u, (ushort)(uint)c.V0);
            c.V0 = c.S1 + 27u;
            a.WriteU16(c.S0 + 86u, (ushort)(uint)c.V0);
            c.V0 = 64u;
            a.WriteU16(c.S0 + 36u, (ushort)(uint)c.V0);
            c.V0 = 2147745792u;
            // A nonzero flag uses the +7244 offset table and draws the table tiles (A0 = 0); a
            // zero flag uses +7240 and fills with 1431 (A0 = 1).
            c.V0 = a.ReadU8(c.V0 - 16916u);
            if (c.V0 != 0u)
            {
                c.V0 = c.S1 << 1;
            }
            else
            {
                c.V0 = c.S1 << 1;
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 7240u);
                c.A0 = 1u;
                goto L0;
            }
            c.V1 = a.ReadU16(c.S0 + 2u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 7244u);
            c.A0 = 0u;
    L0:
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 + 2u, (ushort)(uint)c.V1);
            c.RA = 2149376448u;
            UpdateStoneDoorTiles_no0(c, m);
            // Offset 6 is raised by 88 after the tiles are drawn, and L1 then stores the current
            // flag at offset 124 as the baseline for step 1.
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 88u;
            a.WriteU16(c.S0 + 6u, (ushort)(uint)c.V0);
            goto L1;
        }
        // Step 1: offset 124 holds the flag as last seen. Only a zero stored value together with a
        // nonzero current flag clears the counter at offset 128 and moves to step 2; the flag is
        // re-stored on every path.
        c.V0 = a.ReadU32(c.S0 + 124u);
        if (c.V0 == 0u)
        {
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16916u);
            if (c.V0 == 0u)
            {
                goto L2;
            }
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 128u, (ushort)(uint)0);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
        }
    L1:
        c.V0 = 2147745792u;
        c.V0 = a.ReadU8(c.V0 - 16916u);
    L2:
        a.WriteU32(c.S0 + 124u, c.V0);
        goto L4;
    L3:
        c.V0 = a.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 & 31u;
        if (c.V0 == 0u)
        {
            c.A0 = 1543u;
            c.RA = 2149376564u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149369432u);
        }
        c.V0 = a.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S0 + 128u, (ushort)(uint)c.V0);
        // On an odd new counter value, the offset-2 halfword moves by one, up when the parameter
        // is nonzero and down when it is zero, and the word at 2147942400 - 15456 is set to 1;
        // even values write 0 there.
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            if (c.S1 != 0u)
            {
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 + 1u;
            }
            else
            {
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 - 1u;
            }
            a.WriteU16(c.S0 + 2u, (ushort)(uint)c.V0);
            c.V0 = 1u;
            c.At = 2147942400u;
            a.WriteU32(c.At - 15456u, c.V0);
        }
        else
        {
            c.At = 2147942400u;
            a.WriteU32(c.At - 15456u, 0u);
        }
        c.V0 = a.ReadU16(c.S0 + 128u);
        // This is an unsigned compare. The run ends at 97, after 49 one-unit moves (odd values 1
        // to 97); the tiles are then redrawn from the table, the shared word is zeroed and the
        // step goes back to 1.
        c.V0 = (uint)((c.V0 < 97u) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.A0 = 0u;
            c.RA = 2149376684u;
            UpdateStoneDoorTiles_no0(c, m);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15456u, 0u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 44u, (ushort)(uint)c.V0);
        }
    L4:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Has an empty body and returns at once without reading or changing the context or memory.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityClockRoomUnused_no0(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
    }

}
