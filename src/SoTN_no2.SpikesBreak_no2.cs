/*
 * Checks up to three tiles 96 indices apart under a fixed entity's position each time a spikes
 * entity runs. Depending on a tile's table byte and an indirect call, it either spawns one entity
 * at the tile or rewrites the tile and spawns a group of entities there. Tile positions pass
 * between methods as one index in a 96-tile-wide grid; SpikesBreak_no2 and SpikesApplyDamage_no2
 * turn that index back into pixel centres minus two stored halfword offsets. Each method saves the
 * callee-saved registers it uses in a stack frame and restores them on exit, so EntitySpikes_no2
 * keeps its loop state in S1 to S4 across calls. A separate routine initializes an entity with
 * fixed fields on one call and destroys it on a later call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2
{
    /// <summary>
    /// Decodes the tile index in A0 and spawns five entities at that tile: three with id 34 tagged
    /// 0, 1 and 2 at offset 48, one with id 6 tagged 16, and one with id 35. Each spawn first asks
    /// a dispatched routine for an entity address within a 6016-byte range starting at S4. A zero
    /// result skips only that spawn; the remaining spawns still run.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SpikesBreak_no2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // The constant, with its low half ORed in below, is a fixed-point reciprocal of 3. HI
        // after the multiply, shifted right by 6, is the exact floor of A0 / 96 for any 32-bit A0.
        c.V0 = 2863267840u;
        c.V0 |= 43691U;
        ulong multResult = (ulong)c.A0 * (ulong)c.V0;
        c.LO = (uint)multResult;
        c.HI = (uint)(multResult >> 32);
        // The 0x28-byte frame holds RA and S0 to S4, which the calls below overwrite. All of them
        // are restored before return.
        c.SP -= 0x28u;
        mem.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = 0u;
        mem.WriteU32(c.SP + 0x20u, c.S4);
        c.S4 = 2148007936u;
        c.S4 -= 10152u;
        mem.WriteU32(c.SP + 0x24u, c.RA);
        mem.WriteU32(c.SP + 0x1Cu, c.S3);
        mem.WriteU32(c.SP + 0x18u, c.S2);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        // Example: A0 = 200 gives V1 = 2 (row) and 200 - 192 = 8 (column). The column becomes
        // 8*16+8 = 136 and the row 2*16+8 = 40, each then reduced by a stored halfword.
        c.V1 = c.HI;
        c.V1 >>= 6;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 5;
        c.A0 -= c.V0;
        c.A0 <<= 4;
        c.A0 += 8u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 12430u);
        c.V1 <<= 4;
        // S3 and S2 are written into every spawned entity at offsets 2 and 6.
        c.S3 = c.A0 - c.V0;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 12434u);
        c.V1 += 8u;
        c.S2 = c.V1 - c.V0;
        while (true)
        {
            // Poll for asynchronous actions such as interrupts
            Interrupts.Poll(c, m);

            c.A0 = c.S4;
            c.A1 = c.S4 + 6016u;
            c.RA = 0x801B55F8u;
            // V0 is used as the new entity's address; zero means this spawn is skipped.
            Dispatcher.Call(c, m, 2149303196u);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 34u;
            }
            else
            {
                c.A0 = 34u;
                c.A1 = c.S0;
                c.RA = 0x801B560Cu;
                CreateEntityFromCurrentEntity_no2(c, m);
                mem.WriteU16(c.S0 + 2u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 6u, (ushort)c.S2);
                // S1 is the loop counter, so the three id-34 entities get 0, 1 and 2 here.
                mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
            }

            c.S1 += 1;
            c.V0 = (int)c.S1 < 3 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
        }

        c.A0 = c.S4;
        // S1 now holds the range end and is reused as A1 for the last call, because the counter is
        // no longer needed.
        c.S1 = c.A0 + 6016u;
        c.A1 = c.S1;
        c.RA = 0x801B5634u;
        Dispatcher.Call(c, m, 2149303196u);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 6u;
        }
        else
        {
            c.A0 = 6u;
            c.A1 = c.S0;
            c.RA = 0x801B5648u;
            CreateEntityFromCurrentEntity_no2(c, m);
            c.V0 = 16u;
            mem.WriteU16(c.S0 + 2u, (ushort)c.S3);
            mem.WriteU16(c.S0 + 6u, (ushort)c.S2);
            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }

        c.A0 = c.S4;
        c.A1 = c.S1;
        c.RA = 0x801B5664u;
        Dispatcher.Call(c, m, 2149303196u);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 35u;
        }
        else
        {
            c.A0 = 35u;
            c.A1 = c.S0;
            c.RA = 0x801B5678u;
            // This last spawn writes nothing at offset 48.
            CreateEntityFromCurrentEntity_no2(c, m);
            mem.WriteU16(c.S0 + 2u, (ushort)c.S3);
            mem.WriteU16(c.S0 + 6u, (ushort)c.S2);
        }

        // Restoring S1 to S4 here lets a caller's loop state survive this call.
        c.RA = mem.ReadU32(c.SP + 0x24u);
        c.S4 = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x28u;
    }

    /// <summary>
    /// Spawns one id-49 entity at the tile index in A0. It uses the same divide-by-96 decode as
    /// SpikesBreak_no2, but a different 6016-byte range for the address lookup, and saves only S0
    /// to S2 and RA.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SpikesApplyDamage_no2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // A0 is needed as the range start for the lookup, so the tile index moves to A2 first.
        c.A2 = c.A0;
        c.V0 = 2863267840u;
        c.V0 |= 43691U;
        ulong multResult = (ulong)c.A2 * (ulong)c.V0;
        c.LO = (uint)multResult;
        c.HI = (uint)(multResult >> 32);
        c.SP -= 0x20u;
        c.A0 = 2148007936u;
        c.A0 -= 22184u;
        c.A1 = c.A0 + 6016u;
        mem.WriteU32(c.SP + 0x1Cu, c.RA);
        mem.WriteU32(c.SP + 0x18u, c.S2);
        mem.WriteU32(c.SP + 0x14u, c.S1);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.V1 = c.HI;
        c.V1 >>= 6;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 5;
        c.A2 -= c.V0;
        c.A2 <<= 4;
        c.A2 += 8u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 12430u);
        c.V1 <<= 4;
        c.S2 = c.A2 - c.V0;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 12434u);
        c.V1 += 8u;
        c.S1 = c.V1 - c.V0;
        c.RA = 0x801B5718u;
        Dispatcher.Call(c, m, 2149303196u);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 49u;
        }
        else
        {
            c.A0 = 49u;
            c.A1 = c.S0;
            c.RA = 0x801B572Cu;
            CreateEntityFromCurrentEntity_no2(c, m);
            mem.WriteU16(c.S0 + 2u, (ushort)c.S2);
            mem.WriteU16(c.S0 + 6u, (ushort)c.S1);
        }

        c.RA = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x20u;
    }

    /// <summary>
    /// Uses only the halfword at offset 44 of the entity in A0 as a step. Zero initializes and
    /// falls through to the tile check in the same call, one runs the tile check, and any other
    /// value returns at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySpikes_no2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.SP -= 0x28u;
        mem.WriteU32(c.SP + 0x24u, c.RA);
        mem.WriteU32(c.SP + 0x20u, c.S4);
        mem.WriteU32(c.SP + 0x1Cu, c.S3);
        mem.WriteU32(c.SP + 0x18u, c.S2);
        mem.WriteU32(c.SP + 0x14u, c.S1);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.V1 = mem.ReadU16(c.A0 + 44u);
        // S0 is a fixed record whose halfwords at offsets 2 and 6 give the position tested below.
        c.S0 = 2147942400u;
        c.S0 += 13272u;
        bool active = true;
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
            c.A0 = 2149056512u;
            c.A0 += 2116u;
            c.RA = 0x801B57A0u;
            InitializeEntity_no2(c, m);
            // Stores 16 into six fixed bytes, in two runs of three consecutive bytes.
            c.V0 = 16u;
            c.At = 2147745792u;
            mem.WriteU8(c.At - 13531, (byte)c.V0);
            c.At = 2147745792u;
            mem.WriteU8(c.At - 13530, (byte)c.V0);
            c.At = 2147745792u;
            mem.WriteU8(c.At - 13529, (byte)c.V0);
            c.At = 2147811328u;
            mem.WriteU8(c.At + 17177, (byte)c.V0);
            c.At = 2147811328u;
            mem.WriteU8(c.At + 17178, (byte)c.V0);
            c.At = 2147811328u;
            mem.WriteU8(c.At + 17179, (byte)c.V0);
        }
        else
        {
            c.V0 = 1u;
            active = c.V1 == c.V0;
        }

        if (active)
        {
            // Row: the halfword at offset 6 plus a stored halfword, sign-extended from 16 bits by
            // the shift pair and divided by 16.
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12434u);
            c.V0 += c.V1;
            c.V0 <<= 16;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 + 12452u);
            c.V0 = (uint)((int)c.V0 >> 20);
            // The row is multiplied by the word read above and shifted left by 4 below. That gives
            // the row's start index, so the word counts blocks of 16 tiles.
            long multResult = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)multResult;
            c.HI = (uint)(multResult >> 32);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 12430u);
            c.S4 = 0u;
            c.V1 += c.V0;
            c.V1 <<= 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 <<= 4;
            c.S1 = c.V1 + c.V0;
            // Starting one row up (96 tiles per row, as SpikesBreak_no2 assumes) means the loop
            // tests the rows above, at and below the point. Example: sums of 200 and 100 with a
            // width word of 6 give column 12, row 6 and index 588, so S1 starts at 492 and S2, its
            // byte offset into the halfword tile array, at 984.
            c.S1 = c.S1 - 96;
            c.S2 = c.S1 << 1;
            while (true)
            {
                // Poll for asynchronous actions such as interrupts
                Interrupts.Poll(c, m);

                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 12420u);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 + 12424u);
                c.V0 = unchecked((uint)((int)c.S2 + (int)c.V0));
                // S0 is the tile value. It indexes a byte table whose pointer sits at offset 12 of
                // the record read above.
                c.S0 = mem.ReadU16(c.V0 + 0u);
                c.V0 = mem.ReadU32(c.V1 + 12u);
                c.V0 = unchecked(c.V0 + c.S0);
                c.V0 = mem.ReadU8(c.V0 + 0u);
                c.V0 = unchecked(c.V0 + 12u);
                c.V0 &= 255u;
                // Only table bytes 244 through 247 pass, because adding 12 wraps them to 0 through
                // 3.
                c.V0 = c.V0 < 4u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 14u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14236u);
                    c.A1 = 2u;
                    c.RA = 0x801B5884u;
                    // Indirect call through a stored pointer with 14 and 2; its V0 result chooses
                    // between the two branches.
                    Dispatcher.Call(c, m, c.V0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 1711u;
                        c.A0 = c.S1;
                        c.RA = 0x801B5910u;
                        // On a zero result, only the single id-49 entity is spawned at this tile
                        // index.
                        SpikesApplyDamage_no2(c, m);
                    }
                    else
                    {
                        c.V0 = 1711u;
                        // Tiles 1710, 1711 and 1712 map to 1713, 1714 and 1715.
                        if (c.S0 == c.V0)
                        {
                            c.V0 = c.S0 < 1712u ? 1u : 0u;
                            c.S3 = 1714u;
                        }
                        else
                        {
                            c.V0 = c.S0 < 1712u ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 1712u;
                                if (c.S0 == c.V0)
                                {
                                    c.S3 = 1715u;
                                }
                            }
                            else
                            {
                                c.V0 = 1710u;
                                if (c.S0 == c.V0)
                                {
                                    c.S3 = 1713u;
                                }
                            }
                        }

                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 + 12420u);
                        c.A0 = c.S1;
                        c.V0 = unchecked((uint)((int)c.S2 + (int)c.V0));
                        // The new value goes into the tile array before SpikesBreak_no2 spawns its
                        // group at the same index.
                        mem.WriteU16(c.V0 + 0u, (ushort)c.S3);
                        c.RA = 0x801B58ECu;
                        // SpikesBreak_no2 restores S1 to S4, so the index, offset and counter
                        // survive this call.
                        SpikesBreak_no2(c, m);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14372u);
                        c.A0 = 1618u;
                        c.RA = 0x801B5900u;
                        // Second indirect call, through another stored pointer, with 1618 in A0.
                        Dispatcher.Call(c, m, c.V0);
                    }
                }

                // Advances one row: 192 bytes is 96 halfword tiles. S1 gets its matching +96 only
                // after the exit test.
                c.S2 += 192;
                c.S4 += 1;
                c.V0 = (int)c.S4 < 3 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }

                c.S1 += 96;
            }

            c.S1 = c.S1 + 96;
        }

        c.RA = mem.ReadU32(c.SP + 0x24u);
        c.S4 = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x28u;
    }

    /// <summary>
    /// When the step halfword at offset 44 is zero, initializes from fixed data and sets halfwords
    /// 66, 64, 60 and 82 and bytes 70 and 71. Any other step destroys the entity.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySpikesDamage_no2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        c.SP -= 0x18u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        // S0 is saved first, then takes the entity pointer, so the pointer survives the
        // InitializeEntity_no2 call that reuses A0.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 += 2128u;
            c.RA = 0x801B5978u;
            InitializeEntity_no2(c, m);
            c.V0 = 80u;
            mem.WriteU16(c.S0 + 66u, (ushort)c.V0);
            c.V0 = 15u;
            mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = 4u;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            mem.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 4u;
            mem.WriteU16(c.S0 + 82u, (ushort)c.V0);
        }
        else
        {
            c.A0 = c.S0;
            c.RA = 0x801B59B0u;
            DestroyEntity_no2(c, m);
        }

        c.RA = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x18u;
    }
}
