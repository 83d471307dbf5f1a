using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mad
{
    /// <summary>
    /// On the first call (step +44 is 0) it sets the entity up. Later calls count frames in +82 and
    /// destroy the entity once that count reaches 37.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_mad(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;
        // S0 holds the entity across the nested calls, and RA is overwritten by each one. Both are
        // saved here and restored before returning.
        c.SP = c.SP - 24u;
        ms.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ms.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ms.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1288u;
            c.RA = 2149147924u;
            InitializeEntity_mad(c, m);
            c.V0 = 33136u;
            ms.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 5u;
            ms.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            ms.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = ms.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            c.V0 = c.V0 & 240u;
            // Both paths write 48 to +24. A nonzero bits-4..7 nibble of +48 then overrides it with
            // 16 and swaps +22 to 33173.
            if (c.V0 == 0u)
            {
                ms.WriteU8(c.S0 + 24u, (byte)c.V1);
            }
            else
            {
                ms.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.V0 = 33173u;
                ms.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                ms.WriteU8(c.S0 + 24u, (byte)c.V0);
            }

            c.V0 = ms.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 65280u;
            // A nonzero high byte of +48 replaces +36. In every case, 8 is then added. For
            // example, 0x0320 gives 11.
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                ms.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }

            c.V0 = ms.ReadU16(c.S0 + 36u);
            c.V0 = c.V0 + 8u;
            ms.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        else
        {
            c.V0 = ms.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + 1u;
            ms.WriteU16(c.S0 + 82u, (ushort)c.V0);
            c.V0 = ms.ReadU32(c.S0 + 4u);
            c.V1 = ms.ReadU16(c.S0 + 82u);
            // +4 drops by 16384 on every update. +86 is bumped only when the new count is even.
            c.V0 = c.V0 - 16384u;
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u)
            {
                ms.WriteU32(c.S0 + 4u, c.V0);
            }
            else
            {
                ms.WriteU32(c.S0 + 4u, c.V0);
                c.V0 = ms.ReadU16(c.S0 + 86u);
                c.V0 = c.V0 + 1u;
                ms.WriteU16(c.S0 + 86u, (ushort)c.V0);
            }

            c.V0 = (uint)(short)ms.ReadU16(c.S0 + 82u);
            // This is a signed compare, so the entity survives while the count is 36 or less.
            c.V0 = ((short)c.V0 < 37) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149148112u;
                DestroyEntity_mad(c, m);
            }
        }

        c.RA = ms.ReadU32(c.SP + 20u);
        c.S0 = ms.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
    /// <summary>
    /// Sets up on step 0, defaulting +22 to 33120 when +48 is 0. On later calls it moves and
    /// animates, and it is destroyed when the animation call returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_mad(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;
        c.SP = c.SP - 24u;
        ms.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ms.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ms.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1288u;
            c.RA = 2149148180u;
            InitializeEntity_mad(c, m);
            c.V0 = 240u;
            ms.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = 416u;
            ms.WriteU16(c.S0 + 26u, (ushort)c.V0);
            ms.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = 8u;
            ms.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 1u;
            ms.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = ms.ReadU16(c.S0 + 36u);
            c.V1 = ms.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + 16u;
            if (c.V1 == 0u)
            {
                ms.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 33120u;
                ms.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            else
            {
                ms.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = ms.ReadU16(c.S0 + 48u);
                ms.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }

            // This advances step +44 so that the next call takes the update path.
            c.V0 = ms.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            ms.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
        else
        {
            c.RA = 2149148284u;
            MoveEntity_mad(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4112u;
            c.A1 = c.S0;
            c.RA = 2149148300u;
            AnimateEntity_mad(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149148316u;
                DestroyEntity_mad(c, m);
            }
        }

        c.RA = ms.ReadU32(c.SP + 20u);
        c.S0 = ms.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
#endif

#if false // Left out of the build (see README): needs UnkCollisionFunc3_mad, which nothing defines
    /// <summary>
    /// Step machine on halfword +46 of the entity whose pointer sits in a global slot. The pointer
    /// is re-read after calls and between steps instead of being kept in a register. Steps above 3
    /// do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801966B0(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = ms.ReadU32(c.A1 - 15764u);
        c.SP = c.SP - 24u;
        ms.WriteU32(c.SP + 16u, c.RA);
        c.V1 = ms.ReadU16(c.A1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.RA = 2149148504u;
            UnkCollisionFunc3_mad(c, m);
            // Step 1 stays put until the returned value has its low bit set. Then it sets +86 to 1
            // and advances.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.V0 = 2147942400u;
                c.V0 = ms.ReadU32(c.V0 - 15764u);
                c.V1 = ms.ReadU16(c.V0 + 46u);
                ms.WriteU16(c.V0 + 86u, (ushort)c.A0);
                c.V1 = c.V1 + 1u;
                ms.WriteU16(c.V0 + 46u, (ushort)c.V1);
            }
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = ms.ReadU8(c.A1 + 25u);
                    ms.WriteU16(c.A1 + 86u, (ushort)0);
                    ms.WriteU16(c.A1 + 60u, (ushort)0);
                    c.V0 = c.V0 | 8u;
                    ms.WriteU8(c.A1 + 25u, (byte)c.V0);
                    c.V0 = ms.ReadU16(c.A1 + 36u);
                    c.V1 = 2147942400u;
                    c.V1 = ms.ReadU32(c.V1 - 15764u);
                    c.V0 = c.V0 - 16u;
                    ms.WriteU16(c.A1 + 36u, (ushort)c.V0);
                    ms.WriteU8(c.V1 + 108u, (byte)0);
                    c.V1 = 2147942400u;
                    c.V1 = ms.ReadU32(c.V1 - 15764u);
                    c.V0 = ms.ReadU16(c.V1 + 46u);
                    c.V0 = c.V0 + 1u;
                    ms.WriteU16(c.V1 + 46u, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    c.V0 = ms.ReadU8(c.A1 + 108u);
                    c.V0 = c.V0 + 2u;
                    ms.WriteU8(c.A1 + 108u, (byte)c.V0);
                    c.A0 = 2147942400u;
                    c.A0 = ms.ReadU32(c.A0 - 15764u);
                    c.V1 = ms.ReadU8(c.A0 + 108u);
                    c.V0 = 192u;
                    // This is an equality test. From the 0 written in step 0, adding 2 per call
                    // lands on 192 on the 96th call.
                    if (c.V1 == c.V0)
                    {
                        ms.WriteU8(c.A0 + 25u, (byte)0);
                        c.V0 = 2147942400u;
                        c.V0 = ms.ReadU32(c.V0 - 15764u);
                        ms.WriteU8(c.V0 + 24u, (byte)0);
                        c.V1 = 2147942400u;
                        c.V1 = ms.ReadU32(c.V1 - 15764u);
                        c.V0 = 64u;
                        c.At = 2149187584u;
                        // Loads the global countdown that step 3 runs on, so step 3 lasts 64
                        // calls.
                        ms.WriteU16(c.At - 25112u, (ushort)c.V0);
                        c.V0 = ms.ReadU16(c.V1 + 46u);
                        c.A0 = ms.ReadU16(c.V1 + 22u);
                        c.V0 = c.V0 + 1u;
                        // Saves the current +22 into +106 so step 3 can alternate with it and
                        // restore it.
                        ms.WriteU16(c.V1 + 106u, (ushort)c.A0);
                        ms.WriteU16(c.V1 + 46u, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 2149187584u;
                        c.V0 = ms.ReadU16(c.V0 - 25112u);
                        // Odd countdown values show the saved +106 and even values show 33183, so
                        // +22 flips every call.
                        c.V0 = c.V0 & 1u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 33183u;
                            ms.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = 33183u;
                            c.V0 = ms.ReadU16(c.A1 + 106u);
                            ms.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        }

                        c.V0 = 2149187584u;
                        c.V0 = ms.ReadU16(c.V0 - 25112u);
                        c.V0 = c.V0 - 1u;
                        c.At = 2149187584u;
                        ms.WriteU16(c.At - 25112u, (ushort)c.V0);
                        // Only the low 16 bits are tested, because the value was read as a
                        // halfword before subtracting 1.
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u)
                        {
                            c.A0 = 1u;
                        }
                        else
                        {
                            c.A0 = 1u;
                            c.V0 = 2147942400u;
                            c.V0 = ms.ReadU32(c.V0 - 15764u);
                            c.A1 = ms.ReadU16(c.V0 + 106u);
                            c.V1 = 3u;
                            ms.WriteU16(c.V0 + 60u, (ushort)c.V1);
                            ms.WriteU16(c.V0 + 22u, (ushort)c.A1);
                            c.RA = 2149148764u;
                            SetStep_mad(c, m);
                        }
                    }
                }
            }
        }

        c.RA = ms.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
#endif

    /// <summary>
    /// Resets the destination entity, then fills it from the source entity at A1 and the id in A0.
    /// A2 is the destination. The reset has to run first, because it would otherwise wipe the
    /// fields copied below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_mad(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;
        c.SP = c.SP - 32u;
        ms.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        ms.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        ms.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ms.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149148820u;
        DestroyEntity_mad(c, m);
        ms.WriteU16(c.S1 + 38u, (ushort)c.S0);
        c.S0 = c.S0 & 65535u;
        c.S0 = c.S0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        // The id's low 16 bits select a 4-byte table entry. For example, id 2 reads the entry 8
        // bytes past the table base.
        c.V0 = ms.ReadU32(c.At + 1176u);
        ms.WriteU32(c.S1 + 40u, c.V0);
        c.V0 = ms.ReadU16(c.S2 + 2u);
        ms.WriteU16(c.S1 + 2u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S2 + 6u);
        ms.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S2 + 90u);
        ms.WriteU16(c.S1 + 90u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S2 + 36u);
        c.V1 = 3439329280u;
        ms.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S2 + 84u);
        c.V1 = c.V1 | 8192u;
        ms.WriteU32(c.S1 + 52u, c.V1);
        ms.WriteU16(c.S1 + 84u, (ushort)c.V0);
        c.V1 = ms.ReadU16(c.S2 + 22u);
        c.V0 = c.V1 & 32768u;
        // If the source halfword +22 has bit 15 set, the copy takes the source's +106 instead.
        // 33183, written in func_801966B0, is such a value.
        if (c.V0 != 0u)
        {
            c.V0 = ms.ReadU16(c.S2 + 106u);
            ms.WriteU16(c.S1 + 22u, (ushort)c.V0);
        }
        else
        {
            ms.WriteU16(c.S1 + 22u, (ushort)c.V1);
        }

        c.RA = ms.ReadU32(c.SP + 28u);
        c.S2 = ms.ReadU32(c.SP + 24u);
        c.S1 = ms.ReadU32(c.SP + 20u);
        c.S0 = ms.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Tries six allocations and creates each entity from the global entity with id 2. A failed
    /// allocation skips that slot but still counts, so fewer than six may appear.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeExplosions_mad(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;
        c.SP = c.SP - 48u;
        ms.WriteU32(c.SP + 40u, c.RA);
        ms.WriteU32(c.SP + 36u, c.S5);
        ms.WriteU32(c.SP + 32u, c.S4);
        ms.WriteU32(c.SP + 28u, c.S3);
        ms.WriteU32(c.SP + 24u, c.S2);
        ms.WriteU32(c.SP + 20u, c.S1);
        ms.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149149016u;
        Random_mad(c, m);
        // One mode (0..3) and one angle are drawn once and shared by every spawned entity.
        c.S4 = c.V0 & 3u;
        c.RA = 2149149024u;
        Random_mad(c, m);
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 8;
        // (rand & 15) * 256 - 2048 gives an angle from -2048 to 1792 in steps of 256.
        c.S3 = c.V0 - 2048u;
        c.S1 = 0u;
        c.S2 = 2148007936u;
        c.S2 = c.S2 - 11512u;
        c.S5 = 6u;
        c.A0 = c.S2;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016u;
            c.RA = 2149149064u;
            AllocEntity_mad(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = 2147942400u;
                c.A1 = ms.ReadU32(c.A1 - 15764u);
                c.A2 = c.S0;
                c.RA = 2149149092u;
                CreateEntityFromEntity_mad(c, m);
                // Writes 6 - i, so the entities get 6, 5, ..., 1 in the byte at +133.
                c.V0 = c.S5 - c.S1;
                ms.WriteU8(c.S0 + 133u, (byte)c.V0);
                ms.WriteU16(c.S0 + 128u, (ushort)c.S3);
                ms.WriteU8(c.S0 + 132u, (byte)c.S4);
            }

            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0u)
            {
                break;
            }

            c.A0 = c.S2;
        }

        c.A0 = c.S2;
        c.RA = ms.ReadU32(c.SP + 40u);
        c.S5 = ms.ReadU32(c.SP + 36u);
        c.S4 = ms.ReadU32(c.SP + 32u);
        c.S3 = ms.ReadU32(c.SP + 28u);
        c.S2 = ms.ReadU32(c.SP + 24u);
        c.S1 = ms.ReadU32(c.SP + 20u);
        c.S0 = ms.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }

#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
    /// <summary>
    /// Byte +132 selects how the angle at +128 is adjusted. Byte +133 sets the speed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_mad(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;
        c.SP = c.SP - 32u;
        ms.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        ms.WriteU32(c.SP + 24u, c.RA);
        ms.WriteU32(c.SP + 16u, c.S0);
        c.V0 = ms.ReadU16(c.S1 + 44u);
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1288u;
            c.RA = 2149149216u;
            InitializeEntity_mad(c, m);
            c.V1 = ms.ReadU8(c.S1 + 24u);
            c.V0 = 2u;
            ms.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 33206u;
            ms.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 112u;
            ms.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = 192u;
            ms.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = ms.ReadU8(c.S1 + 25u);
            c.V1 = c.V1 | 48u;
            ms.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.V1 = ms.ReadU8(c.S1 + 132u);
            c.V0 = c.V0 | 12u;
            ms.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2u;
                c.V0 = ms.ReadU8(c.S1 + 133u);
                // In mode 1, a value of 4 or more loses 3 (adding 253 wraps within the byte), and
                // the angle turns by 2048. For example, 5 becomes 2.
                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 715784192u;
                }
                else
                {
                    c.A0 = 715784192u;
                    c.V0 = ms.ReadU8(c.S1 + 133u);
                    c.V1 = ms.ReadU16(c.S1 + 128u);
                    c.V0 = c.V0 + 253u;
                    c.V1 = c.V1 - 2048u;
                    ms.WriteU8(c.S1 + 133u, (byte)c.V0);
                    ms.WriteU16(c.S1 + 128u, (ushort)c.V1);
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 715784192u;
                    c.V0 = ms.ReadU8(c.S1 + 133u);
                    // In mode 2, the angle gains byte133 * 192. For example, 4 adds 768.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = ms.ReadU16(c.S1 + 128u);
                    c.V1 = c.V1 << 6;
                    c.V0 = c.V0 + c.V1;
                    ms.WriteU16(c.S1 + 128u, (ushort)c.V0);
                }
                else
                {
                    c.A0 = 715784192u;
                }
            }

            c.V0 = ms.ReadU8(c.S1 + 133u);
            c.A0 = c.A0 | 43691u;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            // 0x2AAAAAAB times the value with HI >> 2 divides by 24. Subtracting the sign word
            // rounds toward zero. Speed = byte133 * 320 / 24, so 6 gives 80.
            long b = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V0 = ms.ReadU16(c.S1 + 128u);
            // The angle is kept in 0..4095, stored, and mirrored to +30.
            c.V0 = c.V0 & 4095u;
            ms.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.A0 = (uint)(short)ms.ReadU16(c.S1 + 128u);
            c.V1 = (uint)((int)c.V1 >> 31);
            ms.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 2149149452u;
            SoTN_main.rsin(c, m);
            long e = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)e;
            c.HI = (uint)(e >> 32);
            c.A0 = (uint)(short)ms.ReadU16(c.S1 + 128u);
            c.V0 = c.LO;
            ms.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149149472u;
            SoTN_main.rcos(c, m);
            long f = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)f;
            c.HI = (uint)(f >> 32);
            c.V0 = c.LO;
            // The cosine product is negated, so +12 is -(speed * cos).
            c.V0 = 0u - c.V0;
            ms.WriteU32(c.S1 + 12u, c.V0);
        }

        // Once halfword +80 is 13 or more, every call scales both velocities by 3/4.
        c.V0 = ms.ReadU16(c.S1 + 80u);
        c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V1 = ms.ReadU32(c.S1 + 8u);
            // Adding 3 before the arithmetic shift makes the divide by 4 round toward zero. For
            // example, -10 becomes -2, then -6.
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 3u;
            }

            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = ms.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + c.V1;
            // Both branches store +8. The branch only biases +12 when it is negative.
            if ((int)c.A0 >= 0)
            {
                ms.WriteU32(c.S1 + 8u, c.V0);
            }
            else
            {
                ms.WriteU32(c.S1 + 8u, c.V0);
                c.A0 = c.A0 + 3u;
            }

            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            ms.WriteU32(c.S1 + 12u, c.V0);
        }

        c.RA = 2149149580u;
        MoveEntity_mad(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3648u;
        c.A1 = c.S1;
        c.RA = 2149149596u;
        AnimateEntity_mad(c, m);
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
            c.RA = 2149149612u;
            DestroyEntity_mad(c, m);
        }

        c.RA = ms.ReadU32(c.SP + 24u);
        c.S1 = ms.ReadU32(c.SP + 20u);
        c.S0 = ms.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
#endif
}
