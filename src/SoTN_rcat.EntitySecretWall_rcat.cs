/*
 * Runs one update step of an entity whose record address arrives in A0 and stays in S1. The 16-bit
 * step at offset 0x2c picks a handler address from a jump table, which is matched against twelve
 * known addresses to reach a local block. An unmatched address goes to Dispatcher.Call. The first
 * block group ends at a loop that writes three 16-bit values into the table whose base is loaded
 * from 0x80073084, and exits through the epilogue. The blocks from line_3cdc on use animation,
 * movement, player distance and a collision query through a function pointer, and leave through
 * the 'done' exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rcat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySecretWall_rcat(CpuContext c, IMemory m)
    {
        // The cast needs the memory passed in to be a PSMemory; any other IMemory throws
        // InvalidCastException.
        var mem = (PSMemory)m;
        // Reserves a 0x30-byte frame and saves RA and S0 to S3 so the epilogue can restore them;
        // from here on S1 holds the entity record pointer.
        c.SP = c.SP - 0x30;
        mem.WriteU32(c.SP + 0x1c, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x28, c.RA);
        mem.WriteU32(c.SP + 0x24, c.S3);
        mem.WriteU32(c.SP + 0x20, c.S2);
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 0x2c);
        // The step is unsigned, so any value of 17 or more skips the table and falls straight to
        // the tile update at line_3b94; step 5, for example, reads the word at 0x801b0000 + 20 -
        // 0x9a8.
        c.V0 = c.V1 < 0x11 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801b0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x9a8);
            uint target = c.V0;
            // The range comparisons only narrow the search among the twelve handler addresses; an
            // equality test then picks the label.
            if (target <= 0x801b3a68u)
            {
                if (target <= 0x801b3960u)
                {
                    if (target == 0x801b37d4u)
                        goto line_37d4;
                    if (target == 0x801b388cu)
                        goto line_388c;
                    if (target == 0x801b3960u)
                        goto line_3960;
                }
                else
                {
                    if (target == 0x801b3974u)
                        goto line_3974;
                    if (target == 0x801b3994u)
                        goto line_3994;
                    if (target == 0x801b3a68u)
                        goto line_3a68;
                }
            }
            else if (target <= 0x801b3d14u)
            {
                if (target == 0x801b3b94u)
                    goto line_3b94;
                if (target == 0x801b3cdcu)
                    goto line_3cdc;
                if (target == 0x801b3d14u)
                    goto line_3d14;
            }
            else
            {
                if (target == 0x801b3d7cu)
                    goto line_3d7c;
                if (target == 0x801b3df4u)
                    goto line_3df4;
                if (target == 0x801b3ea4u)
                    goto line_3ea4;
            }
            // An address that matches no handler is called indirectly, and the method returns at
            // once.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Initializes from the descriptor at 0x80181018, then reads one of two global byte flags:
        // the byte at -0x41cb when field 48 is zero, otherwise the byte at -0x41c9.
        line_37d4:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 4120;
            c.RA = 0x801b37e4u;
            InitializeEntity_rcat(c, m);
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.V0 = 10;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 168;
            if (c.V1 != 0)
            {
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU8(c.V0 - 0x41cb);
                goto flagChecked;
            }

            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU8(c.V0 - 0x41c9);
        // If the chosen flag is already set, counter 86 is cleared, the step becomes 4 and only
        // the tile update runs; otherwise two child entities are created.
        flagChecked:
            if (c.V0 == 0)
            {
                c.V0 = 4;
            }
            else
            {
                c.V0 = 4;
                mem.WriteU16(c.S1 + 86, 0);
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto line_3b94;
            }

            // Creates type-47 children in the two records 188 and 376 bytes after this one and
            // tags them 1 and 2 at their offset 48. The first is shifted by -4 at +2 and -16 at
            // +6, the second by -4 and -48.
            c.A0 = 47;
            c.A1 = c.S1;
            c.A2 = c.S1 + 188;
            c.RA = 0x801b383cu;
            CreateEntityFromEntity_rcat(c, m);
            c.A0 = 47;
            c.A1 = c.S1;
            c.A2 = c.S1 + 376;
            c.V0 = 1;
            mem.WriteU16(c.S1 + 236, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 190);
            c.V1 = mem.ReadU16(c.S1 + 194);
            c.V0 = c.V0 - 4;
            c.V1 = c.V1 - 16;
            mem.WriteU16(c.S1 + 190, (ushort)c.V0);
            mem.WriteU16(c.S1 + 194, (ushort)c.V1);
            c.RA = 0x801b386cu;
            CreateEntityFromEntity_rcat(c, m);
            c.V0 = 2;
            mem.WriteU16(c.S1 + 424, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 378);
            c.V1 = mem.ReadU16(c.S1 + 382);
            c.V0 = c.V0 - 4;
            c.V1 = c.V1 - 48;
            mem.WriteU16(c.S1 + 378, (ushort)c.V0);
            mem.WriteU16(c.S1 + 382, (ushort)c.V1);
        // Nothing is spawned while the signed counter at 130 is below 3. At 3 or more it calls the
        // function pointer at 0x8003c7dc with A0 = 1604, resets the counter and attempts four
        // spawns.
        line_388c:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 130);
            c.V0 = (int)c.V0 < 3 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 1604;
            }
            else
            {
                c.A0 = 1604;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.S3 = 0x80080000u;
                c.S3 = c.S3 - 10152;
                c.S2 = 0u;
                c.RA = 0x801b38b8u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU16(c.S1 + 130, 0);
                c.A0 = c.S3;
                // A zero from AllocEntity_rcat skips that piece, but the loop still counts it, so
                // there are exactly four attempts; each piece gets its index 0 to 3 at +48 and is
                // shifted by -8 and -32.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016;
                    c.RA = 0x801b38c8u;
                    AllocEntity_rcat(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 48;
                    }
                    else
                    {
                        c.A0 = 48;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801b38e0u;
                        CreateEntityFromEntity_rcat(c, m);
                        c.V0 = mem.ReadU16(c.S0 + 2);
                        c.V1 = mem.ReadU16(c.S0 + 6);
                        mem.WriteU16(c.S0 + 48, (ushort)c.S2);
                        c.V0 = c.V0 - 8;
                        c.V1 = c.V1 - 32;
                        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                    }

                    c.S2 = c.S2 + 1;
                    c.V0 = (int)c.S2 < 4 ? 1u : 0u;
                    if (c.V0 == 0)
                        break;
                    c.A0 = c.S3;
                }

                c.A0 = c.S3;
                // Counter 86 is incremented only while it is below 13, so 12 becomes 13 and 13
                // stays 13.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                c.V1 = c.V0;
                c.V0 = (int)c.V0 < 13 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 + 1;
                }
                else
                {
                    c.V0 = c.V1 + 1;
                    mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                }
            }

            // A nonzero byte at 132 clears sub-step 46 and sets the step to that byte plus one (1
            // gives 2, 2 gives 3), except that 3 sends the step to 2; zero leaves the step alone.
            c.V0 = mem.ReadU8(c.S1 + 132);
            if (c.V0 == 0)
                goto line_3b94;
            c.V0 = mem.ReadU8(c.S1 + 132);
            c.V1 = mem.ReadU8(c.S1 + 132);
            mem.WriteU16(c.S1 + 46, 0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.V0 = 3;
            if (c.V1 != c.V0)
            {
                c.V0 = 2;
                goto line_3b94;
            }

            c.V0 = 2;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto line_3b94;
        // This block and line_3974 set counter 86 to 14 or 15 and test bit 1 or bit 0 of the byte
        // at 132; a set bit moves the step to 4.
        line_3960:
            c.V0 = mem.ReadU8(c.S1 + 132);
            c.V1 = 14;
            mem.WriteU16(c.S1 + 86, (ushort)c.V1);
            c.V0 = c.V0 & 2;
            goto bitChecked;
        line_3974:
            c.V0 = mem.ReadU8(c.S1 + 132);
            c.V1 = 15;
            mem.WriteU16(c.S1 + 86, (ushort)c.V1);
            c.V0 = c.V0 & 1;
        bitChecked:
            if (c.V0 == 0)
            {
                c.V0 = 4;
                goto line_3b94;
            }

            c.V0 = 4;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto line_3b94;
        // Clears counter 86 and sets the same global flag the first block reads for this value of
        // field 48, so a later first step takes its early branch.
        line_3994:
            c.V0 = mem.ReadU16(c.S1 + 48);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 86, 0);
            }
            else
            {
                mem.WriteU16(c.S1 + 86, 0);
                c.V0 = 1;
                c.At = 0x80040000u;
                mem.WriteU8(c.At - 0x41cb, (byte)c.V0);
                c.S2 = 0u;
                goto wallTiles;
            }

            c.V0 = 1;
            c.At = 0x80040000u;
            mem.WriteU8(c.At - 0x41c9, (byte)c.V0);
            c.S2 = 0u;
        // Writes row 0 of the value list at 0x801814e0 into the table from 0x80073084. The indices
        // come from 0x801814d0 when field 48 is zero, otherwise from 0x801814d8, and each index is
        // doubled to a byte offset.
        wallTiles:
            c.T0 = 0x80180000u;
            c.T0 = c.T0 + 5344;
            c.A3 = 0x80180000u;
            c.A3 = c.A3 + 5336;
            c.A2 = 0x80180000u;
            c.A2 = c.A2 + 5328;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.A1 = mem.ReadU16(c.A2);
                if (c.V0 == 0)
                {
                    c.A2 = c.A2 + 2;
                }
                else
                {
                    c.A2 = c.A2 + 2;
                    c.A1 = mem.ReadU16(c.A3);
                }

                c.A0 = mem.ReadU16(c.T0);
                c.T0 = c.T0 + 2;
                c.S2 = c.S2 + 1;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (int)c.S2 < 3 ? 1u : 0u;
                if (c.V0 == 0)
                    break;
                c.A3 = c.A3 + 2;
            }

            // Stores a code address at offset 40, clears the step, sub-step and fields 80 and 82,
            // moves +2 by -8, then rewrites field 48: zero becomes 1 and nonzero becomes 8.
            c.A3 = c.A3 + 2;
            c.V0 = 0x801c0000u;
            c.V0 = c.V0 - 21756;
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(c.S1 + 48);
            mem.WriteU16(c.S1 + 44, 0);
            mem.WriteU16(c.S1 + 46, 0);
            mem.WriteU16(c.S1 + 80, 0);
            mem.WriteU16(c.S1 + 82, 0);
            c.V0 = c.V0 - 8;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 2, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                goto epilogue;
            }

            c.V0 = 1;
            mem.WriteU16(c.S1 + 48, (ushort)c.V0);
            goto epilogue;
        // For i = 0 to 3 the row is (+6 + 16i + 2 + halfword at 0x80073092), sign-extended to 16
        // bits and shifted right by 4, times the word at 0x800730a4. The column is (+2 + 8 +
        // halfword at 0x8007308e), reduced the same way. The table entry at column + row*16 is
        // printed with FntPrint.
        line_3a68:
            c.S2 = 0u;
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 12430;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V1 = c.S2 << 4;
                c.V0 = c.V0 + c.V1;
                c.V1 = mem.ReadU16(c.S0 + 4);
                c.V0 = c.V0 + 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = mem.ReadU32(c.S0 + 22);
                c.V0 = (uint)((int)c.V0 >> 20);
                long mulResult = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mulResult;
                c.HI = (uint)(mulResult >> 32);
                c.A0 = 0x801b0000u;
                c.A0 = c.A0 - 2508;
                c.V1 = mem.ReadU16(c.S1 + 2);
                c.V0 = mem.ReadU16(c.S0);
                c.V1 = c.V1 + 8;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.A1 = c.V1 + c.V0;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A2 = mem.ReadU16(c.V0);
                c.S2 = c.S2 + 1;
                c.RA = 0x801b3ae4u;
                SoTN_main.FntPrint(c, m);
                c.V0 = (int)c.S2 < 4 ? 1u : 0u;
            } while (c.V0 != 0);

            // Prints counter 86. Bits 128 and 32 of the halfword at 0x80097498 then raise or lower
            // the counter only once per press, because fields 48 and 46 act as latches until the
            // bit clears. While bit 128 stays latched, the bit 32 check is skipped.
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86);
            c.A0 = 0x801b0000u;
            c.A0 = c.A0 - 2488;
            c.RA = 0x801b3b04u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 0x7498);
            c.V0 = c.V0 & 128;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 48);
                if (c.V0 != 0)
                    goto line_3b94;
                c.V0 = mem.ReadU16(c.S1 + 86);
                c.V1 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                mem.WriteU16(c.S1 + 48, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1 + 48, 0);
            }

            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 0x7498);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 86);
                    c.V1 = mem.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 46, (ushort)c.V1);
                }
            }
            else
            {
                mem.WriteU16(c.S1 + 46, 0);
            }
        }

    // Picks a 6-byte row of three values from 0x801814e0. A nonzero low byte of counter 86 selects
    // row (byte - 9), so 10 gives row 1 at offset 6; zero selects row 0.
    line_3b94:
        c.V0 = mem.ReadU8(c.S1 + 86);
        if (c.V0 == 0)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            c.V0 = c.V0 - 9;
        }

        c.V0 = c.V0 & 255;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5344;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 1;
        c.T0 = c.V1 + c.A0;
        c.A3 = 0x80180000u;
        c.A3 = c.A3 + 5336;
        c.A2 = 0x80180000u;
        c.A2 = c.A2 + 5328;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.A1 = mem.ReadU16(c.A2);
            if (c.V0 == 0)
            {
                c.A2 = c.A2 + 2;
            }
            else
            {
                c.A2 = c.A2 + 2;
                c.A1 = mem.ReadU16(c.A3);
            }

            c.A0 = mem.ReadU16(c.T0);
            c.T0 = c.T0 + 2;
            c.S2 = c.S2 + 1;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084);
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = (int)c.S2 < 3 ? 1u : 0u;
            if (c.V0 == 0)
                break;
            c.A3 = c.A3 + 2;
        }

        c.A3 = c.A3 + 2;
    // Restores the registers and the frame saved by the prologue.
    epilogue:
        c.RA = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1c);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x30;
        return;
    // Sets 192 at 128 and 120 at 132, and stores rand()&63 + 32 at 136, a value from 32 to 95. It
    // then initializes from the descriptor at 0x801810a8 and sets counter 86 to 31.
    line_3cdc:
        c.V0 = 192;
        mem.WriteU32(c.S1 + 128, c.V0);
        c.V0 = 120;
        mem.WriteU32(c.S1 + 132, c.V0);
        c.RA = 0x801b3cf0u;
        SoTN_main.rand(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 4264;
        c.V0 = c.V0 & 63;
        c.V0 = c.V0 + 32;
        mem.WriteU32(c.S1 + 136, c.V0);
        c.RA = 0x801b3d08u;
        InitializeEntity_rcat(c, m);
        c.V0 = 31;
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
        goto done;
    // Advances the step only when the sign-extended X distance to the player is below the value at
    // 132, the Y distance is below the value at 128, and bit 1 of the result from the routine at
    // 0x801b76d8 is clear.
    line_3d14:
        c.RA = 0x801b3d1cu;
        GetDistanceToPlayerX_rcat(c, m);
        c.S0 = c.V0;
        c.RA = 0x801b3d24u;
        GetDistanceToPlayerY_rcat(c, m);
        c.V1 = c.V0;
        c.S0 = c.S0 << 16;
        c.V0 = mem.ReadU32(c.S1 + 132);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
        if (c.S0 == 0)
        {
            c.V0 = c.V1 << 16;
            goto done;
        }

        c.V0 = c.V1 << 16;
        c.V1 = mem.ReadU32(c.S1 + 128);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 == 0)
            goto done;
        c.RA = 0x801b3d5cu;
        Dispatcher.Call(c, m, 0x801b76d8u);
        c.V0 = c.V0 & 2;
        if (c.V0 != 0)
            goto done;
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto done;
    // Once AnimateEntity_rcat returns zero, field 20 becomes bit 0 of that routine's result,
    // inverted. It then stores 0x12000 at 12 and +0x4000 at 8 when 20 is nonzero, -0x4000
    // otherwise. Field 80 becomes 3 times (Random & 3), so 0, 3, 6 or 9; 82 is cleared and the
    // step advances.
    line_3d7c:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5416;
        c.A1 = c.S1;
        c.RA = 0x801b3d8cu;
        AnimateEntity_rcat(c, m);
        if (c.V0 != 0)
            goto done;
        c.RA = 0x801b3d9cu;
        Dispatcher.Call(c, m, 0x801b76d8u);
        c.V1 = 0x00010000u;
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        c.V1 = c.V1 | 8192;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.S1 + 12, c.V1);
        }
        else
        {
            mem.WriteU32(c.S1 + 12, c.V1);
            c.V0 = 16384;
            goto storeVelocityX;
        }

        c.V0 = 0xffffc000u;
    storeVelocityX:
        mem.WriteU32(c.S1 + 8, c.V0);
        c.RA = 0x801b3dd0u;
        Random_rcat(c, m);
        c.V0 = c.V0 & 3;
        c.V1 = c.V0 << 1;
        c.A0 = mem.ReadU16(c.S1 + 44);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S1 + 80, (ushort)c.V1);
        mem.WriteU16(c.S1 + 82, 0);
        c.A0 = c.A0 + 1;
        mem.WriteU16(c.S1 + 44, (ushort)c.A0);
        goto done;
    // Animates and moves, then queries the function pointer at 0x8003c7bc at the position plus 32
    // vertically, with a result word at SP+16. A result with either bit of mask 9 set zeroes the
    // word at 12 and ends this phase, and so does a Y player distance below the threshold at 136.
    line_3df4:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5388;
        c.A1 = c.S1;
        c.RA = 0x801b3e04u;
        AnimateEntity_rcat(c, m);
        c.S0 = 0u;
        c.RA = 0x801b3e0cu;
        MoveEntity_rcat(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0u;
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 + 32;
        c.RA = 0x801b3e30u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 9;
        if (c.V0 != 0)
        {
            mem.WriteU32(c.S1 + 12, 0u);
            c.S0 = 1;
        }

        c.RA = 0x801b3e54u;
        GetDistanceToPlayerY_rcat(c, m);
        c.V1 = mem.ReadU32(c.S1 + 136);
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.S0 = 1;
        }

        if (c.S0 == 0)
            goto done;

        // The phase ends with 8 set to 0x18000 when field 20 is nonzero or 0xfffe8000 otherwise,
        // 2048 stored at 124, and the step set to 4.
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = 0x00010000u;
        }
        else
        {
            c.V0 = 0x00010000u;
            c.V0 = 0xfffe0000u;
        }

        c.V0 = c.V0 | 32768;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 2048;
        mem.WriteU32(c.S1 + 124, c.V0);
        c.V0 = 4;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto done;
    // Each call adds the value at 124 to the word at 12. The value at 124 is negated when the word
    // at 12 lies outside -0x10000 to 0x10000, since only then does adding 0x10000 exceed 0x20000
    // unsigned. While the sum is positive, a collision hit 4 below the position zeroes it.
    line_3ea4:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5388;
        c.A1 = c.S1;
        c.RA = 0x801b3eb4u;
        AnimateEntity_rcat(c, m);
        c.RA = 0x801b3ebcu;
        MoveEntity_rcat(c, m);
        c.V0 = mem.ReadU32(c.S1 + 12);
        c.V1 = 0x00010000u;
        c.V0 = c.V0 + c.V1;
        c.V1 = 0x00020000u;
        c.V1 = c.V1 < c.V0 ? 1u : 0u;
        if (c.V1 != 0)
        {
            c.V0 = mem.ReadU32(c.S1 + 124);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S1 + 124, c.V0);
        }

        c.V0 = mem.ReadU32(c.S1 + 12);
        c.V1 = mem.ReadU32(c.S1 + 124);
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.V0 = c.V0 + c.V1;
        if ((int)c.V0 <= 0)
        {
            mem.WriteU32(c.S1 + 12, c.V0);
        }
        else
        {
            mem.WriteU32(c.S1 + 12, c.V0);
            c.A1 = c.A1 + 4;
            c.A2 = c.SP + 16;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A3 = 0u;
            c.RA = 0x801b3f20u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 9;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S1 + 12, 0u);
            }
        }

    // This exit restores RA, S1 and S0 from offsets 0x40, 0x3c and 0x38 and releases 0x48 bytes,
    // unlike the epilogue.
    done:
        c.RA = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3c);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 0x48;
    }
}
