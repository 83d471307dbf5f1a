/*
 * Two per-frame entity updates run a small state machine keyed on the halfword at offset 44 of the
 * entity that A0 points to: 0 runs setup, 1 and 2 do per-step work, and any other value only
 * returns. Both keep the entity pointer in S0 across calls, so they save S0 and RA in a 24-byte
 * stack frame on entry and restore them at one shared exit label. EntityGremlinEffect_cat copies
 * halfwords from an entity record further back in memory and destroys itself once that record's
 * field at 38 stops reading 71. EntityGremlinFire_cat advances an angle for a counted number of
 * frames, then shrinks the halfwords at 26 and 28 until the one at 26 reaches zero and the entity
 * is destroyed.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static Recompiled.SoTN_main;

namespace Recompiled;
public static partial class SoTN_cat
{
    /// <summary>
    /// The step at offset 44 picks the path: 0 runs setup, 1 follows the record 188 bytes before
    /// S0, 2 follows the record 376 bytes before it, and anything else only restores registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGremlinEffect_cat(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20u, c.RA);
        // The step is read unsigned, so the signed less-than-2 test only separates 0 and 1 from 2
        // and above; for example, step 5 fails both the equal-1 and equal-2 checks and exits
        // through L2.
        c.V1 = memory.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L2;
                }
                goto L0;
            }
            else
            {
                if (c.V1 != 0)
                {
                    goto L2;
                }
            }
            // No animation runs in the setup frame; the call returns after choosing the next step.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4752u;
            c.RA = 2149394616u;
            InitializeEntity_cat(c, m);
            c.V0 = memory.ReadU32(c.S0 + 52u);
            c.V1 = memory.ReadU16(c.S0 + 48u);
            memory.WriteU16(c.S0 + 60u, 0);
            // Bit 0x2000 is set in the flags word at 52 on both branches; only the halfword at 48
            // decides the next step.
            c.V0 = c.V0 | 8192u;
            // A nonzero halfword at 48 sends the entity straight to step 2 and skips the byte
            // fields that step 1 needs.
            if (c.V1 == 0)
            {
                memory.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                memory.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 2u;
                memory.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                goto L2;
            }
            c.V0 = 1u;
            memory.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            c.V0 = 48u;
            memory.WriteU8(c.S0 + 24u, (byte)(c.V0));
            c.V0 = 192u;
            memory.WriteU8(c.S0 + 108u, (byte)(c.V0));
            c.V0 = 8u;
            memory.WriteU8(c.S0 + 25u, (byte)(c.V0));
            goto L2;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10172u;
        c.A1 = c.S0;
        c.RA = 2149394704u;
        AnimateEntity_cat(c, m);
        // Offsets -186, -168, -182, -102 and -150 are fields 2, 20, 6, 86 and 38 of a record
        // starting 188 bytes before S0; the L0 path reads the same fields 376 bytes back, for
        // example -374 = -376 + 2.
        c.V1 = memory.ReadU16(c.S0 - 186u);
        c.V0 = memory.ReadU16(c.S0 - 168u);
        c.A0 = memory.ReadU16(c.S0 - 182u);
        memory.WriteU16(c.S0 + 2u, (ushort)(c.V1));
        c.V1 = (uint)(short)memory.ReadU16(c.S0 - 102u);
        memory.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        c.V0 = 19u;
        // The value at 6 is always stored first; when field 86 of the source record reads 19 as a
        // signed halfword, it is overwritten with that value minus 16, so 100 becomes 84.
        if (c.V1 != c.V0)
        {
            memory.WriteU16(c.S0 + 6u, (ushort)(c.A0));
        }
        else
        {
            memory.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            c.V0 = c.A0 - 16u;
            memory.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        }
        c.V1 = memory.ReadU16(c.S0 - 150u);
        c.V0 = 71u;
        goto L1;
    L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10148u;
        c.A1 = c.S0;
        c.RA = 2149394776u;
        AnimateEntity_cat(c, m);
        c.V1 = memory.ReadU16(c.S0 - 374u);
        c.V0 = memory.ReadU16(c.S0 - 356u);
        c.A0 = memory.ReadU16(c.S0 - 370u);
        memory.WriteU16(c.S0 + 2u, (ushort)(c.V1));
        c.V1 = (uint)(short)memory.ReadU16(c.S0 - 290u);
        memory.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        c.V0 = 19u;
        if (c.V1 != c.V0)
        {
            memory.WriteU16(c.S0 + 6u, (ushort)(c.A0));
        }
        else
        {
            memory.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            c.V0 = c.A0 - 16u;
            memory.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        }
        c.V1 = memory.ReadU16(c.S0 - 338u);
        c.V0 = 71u;
    // Both steps arrive here with V1 holding field 38 of their source record; any value other than
    // 71 ends this entity through DestroyEntity_cat.
    L1:
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149394844u;
            DestroyEntity_cat(c, m);
        }
    // Restores RA and S0 and pops the 24 bytes reserved on entry.
    L2:
        c.RA = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// If bit 256 of the flags word at 52 is set, step 2 is forced unless the entity is already
    /// there. Step 0 loads a 1024-frame counter at 128 and falls into step 1 in the same call. Step
    /// 1 advances the angle at 30 and stores rcos of it at 12. Step 2 runs a sub-step kept at 46.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGremlinFire_cat(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20u, c.RA);
        c.V0 = memory.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0)
        {
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 2u;
            c.V1 = memory.ReadU16(c.S0 + 44u);
            if (c.V1 == c.V0)
            {
                c.A0 = 1u;
                goto L0;
            }
            // The halfword at 60 is cleared before SetStep_cat with 2, as on the timer-expiry
            // path; the step is then re-read from offset 44 rather than assumed.
            c.A0 = 1u;
            memory.WriteU16(c.S0 + 60u, 0);
            c.A0 = 2u;
            c.RA = 2149394928u;
            SetStep_cat(c, m);
        }
        c.V1 = memory.ReadU16(c.S0 + 44u);
        // A0 holds 1 on every path into L0, and L1 later compares the sub-step against it.
        c.A0 = 1u;
    L0:
        if (c.V1 == c.A0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 2u;
                if (c.V1 != c.V0)
                {
                    goto L3;
                }
                goto L1;
            }
            else
            {
                if (c.V1 != 0)
                {
                    goto L3;
                }
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4776u;
            c.RA = 2149395004u;
            InitializeEntity_cat(c, m);
            // No jump follows setup, so this call also runs the first step-1 update.
            c.V0 = 1024u;
            memory.WriteU16(c.S0 + 128u, (ushort)(c.V0));
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10180u;
        c.A1 = c.S0;
        c.RA = 2149395028u;
        AnimateEntity_cat(c, m);
        c.RA = 2149395036u;
        MoveEntity_cat(c, m);
        // The angle is sign-extended for rcos; the result is stored as a full word at 12, and the
        // angle then grows by 64 per call.
        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 30u);
        c.RA = 2149395048u;
        rcos(c, m);
        memory.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 30u);
        c.V1 = memory.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 + 64u;
        c.V1 = c.V1 - 1u;
        memory.WriteU16(c.S0 + 128u, (ushort)(c.V1));
        // The shift makes the zero test look only at the 16-bit value just stored; starting from
        // 1024, the step changes on the 1024th update.
        c.V1 = c.V1 << 16;
        if (c.V1 != 0)
        {
            memory.WriteU16(c.S0 + 30u, (ushort)(c.V0));
            goto L3;
        }
        memory.WriteU16(c.S0 + 30u, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 60u, 0);
        c.A0 = 2u;
        c.RA = 2149395096u;
        SetStep_cat(c, m);
        goto L3;
    L1:
        c.V0 = memory.ReadU16(c.S0 + 46u);
        // Sub-step 0 sets byte 25 to 3, halfwords 26 and 28 to 256 and the top bit 0x80000000 of
        // the flags word, then moves the sub-step to 1. Sub-step 1 skips this setup, and any other
        // value exits.
        if (c.V0 == 0)
        {
            c.V1 = 2147483648u;
        }
        else
        {
            c.V1 = 2147483648u;
            if (c.V0 != c.A0)
            {
                goto L3;
            }
            goto L2;
        }
        c.V0 = 3u;
        memory.WriteU8(c.S0 + 25u, (byte)(c.V0));
        c.V0 = 256u;
        c.A0 = memory.ReadU16(c.S0 + 46u);
        memory.WriteU16(c.S0 + 26u, (ushort)(c.V0));
        memory.WriteU16(c.S0 + 28u, (ushort)(c.V0));
        c.V0 = memory.ReadU32(c.S0 + 52u);
        c.A0 = c.A0 + 1u;
        c.V0 = c.V0 | c.V1;
        memory.WriteU32(c.S0 + 52u, c.V0);
        memory.WriteU16(c.S0 + 46u, (ushort)(c.A0));
    L2:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10180u;
        c.A1 = c.S0;
        c.RA = 2149395196u;
        AnimateEntity_cat(c, m);
        // Each call lowers 26 by 8 and 28 by 6; starting from 256, 26 reaches 0 on the 32nd call,
        // when 28 is 64, and the entity is destroyed.
        c.V0 = memory.ReadU16(c.S0 + 26u);
        c.V0 = c.V0 - 8u;
        memory.WriteU16(c.S0 + 26u, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S0 + 28u);
        c.V1 = (uint)(short)memory.ReadU16(c.S0 + 26u);
        c.V0 = c.V0 - 6u;
        if (c.V1 != 0)
        {
            memory.WriteU16(c.S0 + 28u, (ushort)(c.V0));
        }
        else
        {
            memory.WriteU16(c.S0 + 28u, (ushort)(c.V0));
            c.A0 = c.S0;
            c.RA = 2149395240u;
            DestroyEntity_cat(c, m);
        }
    L3:
        c.RA = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

}
