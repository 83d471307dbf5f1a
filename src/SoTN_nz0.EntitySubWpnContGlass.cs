/*
 * Four per-entity update routines, each driving a small state machine held in the halfword at
 * entity offset 44. Step 0 calls InitializeEntity_nz0 with a descriptor address and seeds fields,
 * and later steps call MoveEntity_nz0 and adjust the words at offsets 8 and 12. Each routine
 * reserves a stack frame, saves S0 (and S1 where used) and RA, keeps the entity pointer from A0 in
 * S0 across calls, and restores them before returning. RA is loaded before every call so that
 * callees see the expected return address. Two routines end with DestroyEntity_nz0 once the
 * halfword at offset 28 counts down to zero.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_nz0
{
    /// <summary>
    /// Handles step 0 and step 1 only. Any other value at offset 44 falls straight through to the
    /// epilogue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySubWpnContGlass(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // S0 is saved in the frame because it holds the entity pointer across the calls below, and
        // the caller expects S0 unchanged.
        c.SP -= 24u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20u, c.RA);
        c.V1 = memory.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == 0u)
        {
            // The descriptor address is formed from 0x8018 in the high half plus 3316.
            c.A0 = 0x8018u << 16;
            c.A0 += 3316u;
            c.RA = 0x801C7578u;
            SoTN_nz0.InitializeEntity_nz0(c, m);
            c.V1 = memory.ReadU16(c.S0 + 48u);
            c.V0 = 4u;
            ((PSMemory)memory).WriteU8(c.S0 + 25u, (byte)(c.V0));
            c.V0 = memory.ReadU16(c.S0 + 22u);
            c.A0 = memory.ReadU16(c.S0 + 134u);
            ((PSMemory)memory).WriteU16(c.S0 + 86u, (ushort)(c.V1));
            // The halfword at 132 is sign-extended before the shift, so a negative value gives a
            // negative word at offset 8. For example, -2 becomes -0x2000.
            c.V1 = (uint)(short)(memory.ReadU16(c.S0 + 132u));
            c.V0 += c.A0;
            ((PSMemory)memory).WriteU16(c.S0 + 22u, (ushort)(c.V0));
            c.V1 <<= 12;
            ((PSMemory)memory).WriteU32(c.S0 + 8u, c.V1);
            c.RA = 0x801C75A8u;
            // The first random value is subtracted from the word at offset 8 after a shift of 8,
            // offset by 0x8000. For example, with 0x2000 stored and a result of 0x40, the word
            // becomes 0x2000 + 0x8000 - 0x4000 = 0x6000.
            SoTN_nz0.Random_nz0(c, m);
            c.A0 = 0x8000u;
            c.V1 = memory.ReadU32(c.S0 + 8u);
            c.V0 <<= 8;
            c.V1 += c.A0;
            c.V1 -= c.V0;
            ((PSMemory)memory).WriteU32(c.S0 + 8u, c.V1);
            c.RA = 0x801C75C4u;
            SoTN_nz0.Random_nz0(c, m);
            // Only the low five bits of the second random value are used, so the word at offset 12
            // drops by at most 31 << 12 = 0x1F000.
            c.V0 &= 31u;
            c.V1 = memory.ReadU32(c.S0 + 12u);
            c.V0 <<= 12;
            c.V1 -= c.V0;
            ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V1);
        }
        else if (c.V1 == c.V0)
        {
            c.RA = 0x801C75E4u;
            // Step 1 adds 8192 to the word at offset 12 on both paths. The branch on the word at
            // offset 8 only chooses the sign of the 16-unit change to the halfword at offset 30.
            SoTN_nz0.MoveEntity_nz0(c, m);
            c.V0 = memory.ReadU32(c.S0 + 12u);
            c.V1 = memory.ReadU32(c.S0 + 8u);
            c.V0 += 8192u;
            // When offset 8 is zero, a nonzero flag at offset 20 subtracts 16. When offset 8 is
            // nonzero, the same flag adds 16. The two cases mirror each other.
            if (c.V1 == 0u)
            {
                ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V0);
                c.V0 = memory.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU16(c.S0 + 30u);
                    c.V0 -= 16u;
                }
                else
                {
                    c.V0 = memory.ReadU16(c.S0 + 30u);
                    c.V0 += 16u;
                }
            }
            else
            {
                ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V0);
                c.V0 = memory.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU16(c.S0 + 30u);
                    c.V0 += 16u;
                }
                else
                {
                    c.V0 = memory.ReadU16(c.S0 + 30u);
                    c.V0 -= 16u;
                }
            }
            ((PSMemory)memory).WriteU16(c.S0 + 30u, (ushort)(c.V0));
        }
        // The epilogue restores RA and S0 from the same frame slots used in the prologue and
        // releases the 24 bytes.
        c.RA = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// Step 0 sets the words at 8 and 12 from rcos and rsin of the angle at offset 30, each shifted
    /// left by 4. Step 1 animates, moves, adds 8192 to offset 12, and probes through a function
    /// pointer. Step 2 counts offset 28 down and destroys the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7654(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 64u;
        memory.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 60u, c.RA);
        c.V1 = memory.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 < 2u ? 1u : 0u;
            c.A0 = 0x8018u << 16;
            c.A0 += 9712u;
            c.A1 = c.S0;
            c.RA = 0x801C76FCu;
            SoTN_nz0.AnimateEntity_nz0(c, m);
            c.RA = 0x801C7704u;
            SoTN_nz0.MoveEntity_nz0(c, m);
            // A2 points at a stack buffer inside this frame, at SP+16. After the indirect call,
            // bit 0 of the word there decides whether the step advances.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)(memory.ReadU16(c.S0 + 2u));
            c.V0 = memory.ReadU32(c.S0 + 12u);
            c.A1 = (uint)(short)(memory.ReadU16(c.S0 + 6u));
            c.V0 += 8192u;
            ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 0x8004u << 16;
            // The call target is read from memory at 0x80040000 - 14404 and run through
            // Dispatcher.Call. Its arguments are the sign-extended halfwords at offsets 2 and 6,
            // with 8 added to the second.
            c.V0 = memory.ReadU32(c.V0 - 14404u);
            c.A1 += 8u;
            c.RA = 0x801C7734u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16u);
            c.V0 &= 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 2u;
            }
            else
            {
                // On a set bit, the byte at 25 becomes 2, the countdown at 28 starts at 256,
                // offset 12 is set to 16384, offset 8 is multiplied by 8, and the step at 44 is
                // incremented.
                c.V0 = 2u;
                c.V1 = memory.ReadU16(c.S0 + 44u);
                ((PSMemory)memory).WriteU8(c.S0 + 25u, (byte)(c.V0));
                c.V0 = 256u;
                ((PSMemory)memory).WriteU16(c.S0 + 28u, (ushort)(c.V0));
                c.V0 = 16384u;
                ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V0);
                c.V0 = memory.ReadU32(c.S0 + 8u);
                c.V1 += 1u;
                c.V0 <<= 3;
                ((PSMemory)memory).WriteU32(c.S0 + 8u, c.V0);
                ((PSMemory)memory).WriteU16(c.S0 + 44u, (ushort)(c.V1));
            }
        }
        else
        {
            c.V0 = c.V1 < 2u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = 0x8018u << 16;
                    c.A0 += 3040u;
                    c.RA = 0x801C76B0u;
                    SoTN_nz0.InitializeEntity_nz0(c, m);
                    c.A0 = (uint)(short)(memory.ReadU16(c.S0 + 30u));
                    c.V0 = 2u;
                    ((PSMemory)memory).WriteU16(c.S0 + 84u, (ushort)(c.V0));
                    c.V0 = 33133u;
                    ((PSMemory)memory).WriteU16(c.S0 + 22u, (ushort)(c.V0));
                    c.V0 = 112u;
                    ((PSMemory)memory).WriteU8(c.S0 + 24u, (byte)(c.V0));
                    c.RA = 0x801C76D0u;
                    // The angle is passed sign-extended. Each trig result is shifted left by 4
                    // before it is stored at offset 8 or 12.
                    SoTN_main.rcos(c, m);
                    c.A0 = (uint)(short)(memory.ReadU16(c.S0 + 30u));
                    c.V0 <<= 4;
                    ((PSMemory)memory).WriteU32(c.S0 + 8u, c.V0);
                    c.RA = 0x801C76E0u;
                    SoTN_main.rsin(c, m);
                    c.V0 <<= 4;
                    ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V0);
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.RA = 0x801C7780u;
                    SoTN_nz0.MoveEntity_nz0(c, m);
                    c.V0 = memory.ReadU16(c.S0 + 28u);
                    // The countdown drops by 8 per call, so a start of 256 reaches zero on the
                    // 32nd call. Only the low 16 bits are tested.
                    c.V0 -= 8u;
                    ((PSMemory)memory).WriteU16(c.S0 + 28u, (ushort)(c.V0));
                    c.V0 <<= 16;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801C77A4u;
                        SoTN_nz0.DestroyEntity_nz0(c, m);
                    }
                }
            }
        }
        c.RA = memory.ReadU32(c.SP + 60u);
        c.S0 = memory.ReadU32(c.SP + 56u);
        c.SP += 64u;
    }

    /// <summary>
    /// Step 0 uses the same descriptor as EntitySubWpnContGlass. It sets offsets 26 and 28 to 256
    /// and clears offset 8. It also picks the word at offset 12 from a table indexed by the
    /// halfword at offset 48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C77B8(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20u, c.RA);
        c.V1 = memory.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == 0u)
        {
            c.A0 = 0x8018u << 16;
            c.A0 += 3316u;
            c.RA = 0x801C77F8u;
            SoTN_nz0.InitializeEntity_nz0(c, m);
            c.V0 = 3u;
            ((PSMemory)memory).WriteU8(c.S0 + 25u, (byte)(c.V0));
            c.V0 = 256u;
            ((PSMemory)memory).WriteU16(c.S0 + 28u, (ushort)(c.V0));
            ((PSMemory)memory).WriteU16(c.S0 + 26u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.S0 + 48u);
            c.V1 = memory.ReadU16(c.S0 + 48u);
            ((PSMemory)memory).WriteU32(c.S0 + 8u, 0u);
            c.V0 += 8u;
            // The index is scaled by 4 because the table holds 32-bit words. For example, an index
            // of 2 reads 0x80180000 + 9728 + 8.
            c.V1 <<= 2;
            ((PSMemory)memory).WriteU16(c.S0 + 86u, (ushort)(c.V0));
            c.At = 0x8018u << 16;
            c.At += c.V1;
            c.V0 = memory.ReadU32(c.At + 9728u);
            ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V0);
        }
        else if (c.V1 == c.V0)
        {
            c.RA = 0x801C7840u;
            SoTN_nz0.MoveEntity_nz0(c, m);
            c.V0 = memory.ReadU32(c.S0 + 12u);
            c.V1 = memory.ReadU16(c.S0 + 28u);
            // Each call lowers offset 12 by 1024 and the countdown at 28 by 8. Offset 26 is kept
            // equal to offset 28 on both paths.
            c.V0 -= 1024u;
            c.V1 -= 8u;
            ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V0);
            c.V0 = c.V1;
            c.V1 <<= 16;
            ((PSMemory)memory).WriteU16(c.S0 + 28u, (ushort)(c.V0));
            // From 256, the 32nd call leaves zero in the low 16 bits, and that call destroys the
            // entity.
            if (c.V1 != 0u)
            {
                ((PSMemory)memory).WriteU16(c.S0 + 26u, (ushort)(c.V0));
            }
            else
            {
                ((PSMemory)memory).WriteU16(c.S0 + 26u, (ushort)(c.V0));
                c.A0 = c.S0;
                c.RA = 0x801C7870u;
                SoTN_nz0.DestroyEntity_nz0(c, m);
            }
        }
        c.RA = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// S1 holds the halfword at offset 48 across the calls, because it indexes the animation table
    /// after InitializeEntity_nz0 and MoveEntity_nz0 have run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7884(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 32u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 24u, c.RA);
        memory.WriteU32(c.SP + 20u, c.S1);
        c.V1 = memory.ReadU16(c.S0 + 44u);
        c.S1 = memory.ReadU16(c.S0 + 48u);
        c.V0 = 1u;
        bool initialize = c.V1 == 0u;
        // Step 0 runs its one-time setup, which includes clearing offset 60, and then the same
        // body as step 1 in the same call.
        if (initialize || c.V1 == c.V0)
        {
            if (initialize)
            {
                c.A0 = 0x8018u << 16;
                c.A0 += 3028u;
                c.RA = 0x801C78C8u;
                SoTN_nz0.InitializeEntity_nz0(c, m);
                ((PSMemory)memory).WriteU16(c.S0 + 60u, (ushort)0u);
            }
            c.RA = 0x801C78D4u;
            SoTN_nz0.MoveEntity_nz0(c, m);
            c.V0 = c.S1 << 2;
            c.At = 0x8018u << 16;
            c.At += c.V0;
            // The animation argument comes from a table of words at 0x80180000 + 7484, indexed by
            // S1 times 4.
            c.A0 = memory.ReadU32(c.At + 7484u);
            c.A1 = c.S0;
            c.RA = 0x801C78ECu;
            SoTN_nz0.AnimateEntity_nz0(c, m);
            c.A0 = (uint)(short)(memory.ReadU16(c.S0 + 30u));
            c.RA = 0x801C78F8u;
            SoTN_main.rsin(c, m);
            c.V1 = memory.ReadU16(c.S0 + 30u);
            // The word at offset 12 is twice the rsin of the angle at offset 30. The angle then
            // advances by 32 per call, wrapping within 16 bits.
            c.V0 <<= 1;
            ((PSMemory)memory).WriteU32(c.S0 + 12u, c.V0);
            c.V1 += 32u;
            ((PSMemory)memory).WriteU16(c.S0 + 30u, (ushort)(c.V1));
            // The halfword is read 144 bytes before this entity. A value of 1 keeps the entity in
            // its current step.
            c.V1 = memory.ReadU16(c.S0 - 144u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
            }
            else
            {
                // For any other value, the step at 44 returns to 0, offset 38 becomes 3, offset 40
                // gets 0x801C0000 - 7412, offsets 80 and 82 are cleared, and offset 60 is set to
                // 1.
                c.V0 = 3u;
                ((PSMemory)memory).WriteU16(c.S0 + 38u, (ushort)(c.V0));
                c.V0 = 0x801Cu << 16;
                c.V0 -= 7412u;
                ((PSMemory)memory).WriteU32(c.S0 + 40u, c.V0);
                c.V0 = 1u;
                ((PSMemory)memory).WriteU16(c.S0 + 82u, (ushort)0u);
                ((PSMemory)memory).WriteU16(c.S0 + 80u, (ushort)0u);
                ((PSMemory)memory).WriteU16(c.S0 + 44u, (ushort)0u);
                ((PSMemory)memory).WriteU16(c.S0 + 60u, (ushort)(c.V0));
            }
        }
        // S1 is restored along with RA and S0 because this routine is the only one here that uses
        // S1. That is why its frame is 32 bytes.
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP += 32u;
    }
}
