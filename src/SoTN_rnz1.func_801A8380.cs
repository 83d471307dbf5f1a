/*
 * Runs three per-update routines for objects in guest memory, with CPU registers held in
 * CpuContext and memory reached through PSMemory. Each routine takes the object's address in A0
 * and saves callee-saved registers on a guest stack frame. It then branches on the halfword step
 * at object+44 (0 initialises through RNZ1_InitializeEntity, later steps do the work) and restores
 * the registers on exit. All three write 16-bit entries into the table whose base pointer is the
 * word at 0x80073084, add the halfword at 0x8007308E to object coordinates, and spawn children
 * with RNZ1_AllocEntity followed by RNZ1_CreateEntityFromEntity. The last two share a flag byte
 * near 0x80040000 that each reads at step 0 and sets later, so a fresh object starts in its
 * finished state.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_rnz1 {

    /// <summary>
    /// Steps through object+44 and, on steps 1 and 2, through a substep at +46. Every path ends at
    /// entity_construct_end, which checks collision and copies four table entries, so those run on
    /// each call whatever the step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A8380(CpuContext c, IMemory m)
    {
        // The casts in all three routines assume the IMemory passed in is a PSMemory.
        var mem = (PSMemory)m;
        // Uses a 32-byte guest frame; S0, S1 and RA are restored from the same offsets at the end,
        // so any new call made here must keep them intact.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        // A0 is loaded with 1 before the compare and is still 1 when step 2 reaches
        // entity_construct_xy, where it is compared against the substep.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.A0 = 1u;
        // Step 1 skips the else block and continues at the substep read.
        if (c.V1 == c.A0)
        {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
        }
        else
        {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A0 = c.S1;
                    goto entity_construct_reverse;
                }

                // V1 below 2 and not 0 would be step 1, which the outer test already took, so step
                // 0 is the case handled here.
                c.A0 = c.S1;
                goto entity_construct_end;
            }

            c.V0 = 0x2u;
            if (c.V1 == c.V0)
            {
                goto entity_construct_xy;
            }

            // Steps of 3 and above do nothing but the shared collision check and table copy.
            c.A0 = c.S1;
            goto entity_construct_end;

            entity_construct_reverse:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xba0u;
            c.RA = 0x801a83e0u;
            RNZ1_InitializeEntity(c, m);
            c.V1 = 0x80180000u;
            // The word at 0x80180F6C is compared with 0xF in four places; it picks the next step
            // here, gates the sound on each substep 0 path and picks the source table at the end.
            c.V1 = mem.ReadU32(c.V1 + 0xf6cu);
            c.V0 = 0x7u;
            mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
            c.V0 = 0xfu;
            // The next step is 2 when the word equals 0xF and 1 otherwise.
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                c.V0 = 0x2u;
                mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                goto entity_construct_setup_transition;
            }

            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            goto entity_construct_setup_transition;
        }

        // Substep 0 positions the object, substep 1 moves it and spawns a child each call, and
        // other substeps do nothing.
        c.V0 = mem.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u)
        {
            // Substep 1 moves the object upward in value (+0x8000 to the word at +0), while step 2
            // adds 0xFFFF8000, which moves it the other way.
            if (c.V0 == c.A0)
            {
                c.V1 = 0x8000u;
                goto xy_preload_position;
            }

            c.V1 = 0x8000u;
            c.A0 = c.S1;
            goto entity_construct_end;
        }

        // Sets the halfword at +2 to 0xF8 minus the halfword at 0x8007308E, so their sum starts at
        // exactly 0xF8.
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x308eu);
        c.V0 = 0xf8u;
        c.V0 = c.V0 - c.V1;
        c.V1 = 0x80180000u;
        c.V1 = mem.ReadU32(c.V1 + 0xf6cu);
        mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
        c.V0 = 0xfu;
        // On this step the substep advances and the sound plays only when the word equals 0xF;
        // otherwise the object stays in substep 0 and is repositioned on every call.
        if (c.V1 != c.V0)
        {
            c.A0 = c.S1;
            goto entity_construct_end;
        }

        c.A0 = c.S1;
        c.V0 = mem.ReadU16(c.S1 + 46u);
        c.A0 = 0x608u;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46u, (ushort)(c.V0));
        // Sound id 0x608 is passed in A0.
        c.RA = 0x801a846cu;
        RNZ1_PlaySfxPositional(c, m);
        c.A0 = c.S1;
        goto entity_construct_end;

        xy_preload_position:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27a8u;
        c.A1 = c.A0 + 0x1780u;
        // The 32-bit word at +0 spans the halfword at +2, so adding 0x8000 per call moves that
        // halfword by one every two calls when memory is little-endian.
        c.V0 = mem.ReadU32(c.S1 + 0u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 0u, c.V0);
        c.RA = 0x801a8494u;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        // A failed allocation (zero) skips setting up the child, but the threshold check below
        // still runs.
        if (c.S0 == 0u)
        {
            c.A0 = 0x6u;
        }
        else
        {
            c.A0 = 0x6u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801a84acu;
            // The child is created as type 6 from this object. Its +48 is set to 0x10, its +6 is
            // raised by 0x20 and its +2 is lowered by 0 to 7 using the low three bits of
            // Random_rnz1's result.
            RNZ1_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = 0x10u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V1));
            c.V0 = c.V0 + 0x20u;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.RA = 0x801a84c4u;
            Random_rnz1(c, m);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 0x7u;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V1));
        }

        // Both halfwords are sign-extended before adding. For example, with 0x30 at 0x8007308E,
        // substep 0 set +2 to 0xC8 and the sum starts at 0xF8. Once movement brings it to 0x110 or
        // more, func_801B0EF8 is called with 2 on each later call.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x308eu);
        c.V0 = c.V0 + c.V1;
        c.V0 = ((int)c.V0 < 0x110) ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A0 = c.S1;
            goto entity_construct_end;
        }

        c.A0 = c.S1;
        c.A0 = 0x2u;
        goto entity_construct_setup;

        entity_construct_xy:
        c.V0 = mem.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u)
        {
            if (c.V0 == c.A0)
            {
                c.V1 = 0xffff8000u;
                goto xy_preload_position_2;
            }

            c.V1 = 0xffff8000u;
            c.A0 = c.S1;
            goto entity_construct_end;
        }

        // Starts the sum of +2 and the halfword at 0x8007308E at 0x110, the upper threshold of
        // step 1.
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x308eu);
        c.V0 = 0x110u;
        c.V0 = c.V0 - c.V1;
        c.V1 = 0x80180000u;
        c.V1 = mem.ReadU32(c.V1 + 0xf6cu);
        mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
        c.V0 = 0xfu;
        // This is the inverse of step 1: the sound plays and the substep advances only when the
        // word is not 0xF.
        if (c.V1 == c.V0)
        {
            c.A0 = c.S1;
            goto entity_construct_end;
        }

        c.A0 = c.S1;
        c.A0 = 0x608u;
        c.RA = 0x801a854cu;
        RNZ1_PlaySfxPositional(c, m);
        c.V0 = mem.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 46u, (ushort)(c.V0));
        // This jump skips func_801B0EF8 but not the collision check and table copy.
        goto entity_construct_setup_transition;

        xy_preload_position_2:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27a8u;
        c.A1 = c.A0 + 0x1780u;
        c.V0 = mem.ReadU32(c.S1 + 0u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 0u, c.V0);
        c.RA = 0x801a8580u;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 0x6u;
        }
        else
        {
            c.A0 = 0x6u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801a8598u;
            RNZ1_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            c.V1 = 0x10u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V1));
            c.V0 = c.V0 + 0x20u;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.RA = 0x801a85b0u;
            Random_rnz1(c, m);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 0x7u;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.S0 + 2u, (ushort)(c.V1));
        }

        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x308eu);
        c.V0 = c.V0 + c.V1;
        // While the sum is below 0xF7, func_801B0EF8 is called with 1 on every call; at 0xF7 or
        // more the call is skipped.
        c.V0 = ((int)c.V0 < 0xf7) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A0 = 0x1u;
            goto entity_construct_setup_transition;
        }

        c.A0 = 0x1u;
        entity_construct_setup:
        c.RA = 0x801a85e8u;
        // Reached with A0 set to 2 from step 1 or to 1 from step 2.
        func_801B0EF8(c, m);
        entity_construct_setup_transition:
        c.A0 = c.S1;
        entity_construct_end:
        c.A1 = 0x8u;
        c.A2 = 0x20u;
        c.A3 = 0x5u;
        c.RA = 0x801a85fcu;
        RNZ1_GetPlayerCollisionWith(c, m);
        // The four source halfwords come from 0x80180F78, or from 0x80180F80 when the word at
        // 0x80180F6C equals 0xF.
        c.A1 = 0x80180000u;
        c.A1 = c.A1 + 0xf78u;
        c.V1 = 0x80180000u;
        c.V1 = mem.ReadU32(c.V1 + 0xf6cu);
        c.V0 = 0xfu;
        if (c.V1 != c.V0)
        {
            c.A3 = 0x53fu;
        }
        else
        {
            c.A3 = 0x53fu;
            c.A1 = c.A1 + 0x8u;
        }

        c.A2 = 0x0u;
        // Writes four halfwords to table indices 0x53F, 0x52F, 0x51F and 0x50F, at address base +
        // index × 2. A2 counts the writes, and the loop breaks after the fourth, before A3 is
        // lowered again.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = c.A2 + 1u;
            c.A0 = mem.ReadU16(c.A1);
            c.A1 = c.A1 + 2u;
            c.V0 = c.A3 << 1;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)(c.A0));
            c.V0 = ((int)c.A2 < 4) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }

            c.A3 = c.A3 - 0x10u;
        }

        c.A3 = c.A3 - 0x10u;
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Steps through object+44: 0 initialises, 1 waits on byte +72, 2 advances a counter at +0x84
    /// and writes table entries, and 3 counts down a timer at +0x80 back to step 1. When the
    /// counter reaches 3, it sets a shared flag, spawns up to eight children and destroys the
    /// object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A8668(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Uses a 40-byte guest frame for RA and S0 to S3.
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // Steps of 4 or more go straight to routine_end without changing anything.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = 0x1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
        }
        else
        {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto routine_end;
                }
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x3u;
                    goto routine_sprite_place;
                }

                c.V0 = 0x3u;
                if (c.V1 != c.V0)
                {
                    goto routine_end;
                }

                goto routine_award_to_finish;
            }

            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xb40u;
            c.RA = 0x801a86d8u;
            // Step 0 initialises the object from the table at 0x80180B40.
            RNZ1_InitializeEntity(c, m);
            // +48 selects one of two flag bytes: index 0xAA when nonzero and 0xA9 when zero. The
            // same choice picks the table and the start index below.
            c.A3 = 0xaau;
            c.V1 = mem.ReadU16(c.S2 + 48u);
            c.V0 = 0x10u;
            mem.WriteU8(c.S2 + 70u, (byte)(c.V0));
            c.V0 = 0x20u;
            mem.WriteU8(c.S2 + 71u, (byte)(c.V0));
            c.V0 = 0x2u;
            if (c.V1 != 0u)
            {
                mem.WriteU16(c.S2 + 60u, (ushort)(c.V0));
            }
            else
            {
                mem.WriteU16(c.S2 + 60u, (ushort)(c.V0));
                c.A3 = 0xa9u;
            }

            c.At = 0x80040000u;
            c.At = c.At + c.A3;
            // Reads the flag byte at 0x8003BDEC plus A3.
            c.V0 = mem.ReadU8(c.At - 0x4214u);
            // Turns the flag into a mask of all ones when nonzero or zero when clear, so S1
            // becomes 0x18 or 0. Doubled, 0x18 gives 0x30, the same group that step 2 reaches when
            // its counter is 3.
            c.V0 = 0u < c.V0 ? 1u : 0u;
            c.V0 = 0u - c.V0;
            if (c.V1 != 0u)
            {
                c.S1 = c.V0 & 0x18u;
            }
            else
            {
                c.S1 = c.V0 & 0x18u;
                // With +48 zero, the source is 0x80180F88 and the first index is 0x45F; otherwise
                // it is 0x80180FC8 with index 0x391.
                c.V1 = c.S1 << 1;
                c.V0 = 0x80180000u;
                c.V0 = c.V0 + 0xf88u;
                c.A2 = c.V1 + c.V0;
                c.A1 = 0x45fu;
                goto spawn_done_slots;
            }

            c.V1 = c.S1 << 1;
            c.V0 = 0x80180000u;
            c.V0 = c.V0 + 0xfc8u;
            c.A2 = c.V1 + c.V0;
            c.A1 = 0x391u;
            spawn_done_slots:
            c.S1 = 0x0u;
            // Each pass writes two source halfwords, to the entry at the index and to the one
            // before it, and then moves the source on by 4 bytes. Four passes use one 16-byte
            // group.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.A1 << 1;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 + 0x3084u);
                c.V1 = mem.ReadU16(c.A2);
                c.V0 = c.A0 + c.V0;
                mem.WriteU16(c.V0, (ushort)(c.V1));
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 + 0x3084u);
                c.V1 = mem.ReadU16(c.A2 + 2u);
                c.A0 = c.A0 + c.V0;
                mem.WriteU16(c.A0 - 2u, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.S2 + 48u);
                // The index drops by 0x10 per pass when +48 is nonzero and by 0x70 when it is
                // zero.
                if (c.V0 != 0u)
                {
                    c.A1 = c.A1 - 0x10u;
                }
                else
                {
                    c.A1 = c.A1 - 0x70u;
                }

                c.S1 = c.S1 + 1u;
                c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }

                c.A2 = c.A2 + 0x4u;
            }

            c.A2 = c.A2 + 0x4u;
            c.At = 0x80040000u;
            c.At = c.At + c.A3;
            c.V0 = mem.ReadU8(c.At - 0x4214u);
            // A set flag means the final group was just drawn, so the object destroys itself at
            // once.
            if (c.V0 != 0u)
            {
                goto routine_award_gold;
            }
        }

        // Step 1, and step 0 with the flag clear, wait until byte +72 becomes nonzero.
        c.V0 = mem.ReadU8(c.S2 + 72u);
        if (c.V0 == 0u)
        {
            goto routine_end;
        }

        c.V0 = 0x80040000u;
        // Calls the function whose address is stored at 0x8003C7DC, with 0x644 in A0, and then
        // advances the step by one.
        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x644u;
        c.RA = 0x801a87e4u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
        goto routine_finish;

        routine_sprite_place:
        c.V0 = mem.ReadU32(c.S2 + 0x84u);
        c.V1 = mem.ReadU16(c.S2 + 48u);
        c.V0 = c.V0 + 1u;
        if (c.V1 != 0u)
        {
            mem.WriteU32(c.S2 + 0x84u, c.V0);
        }
        else
        {
            mem.WriteU32(c.S2 + 0x84u, c.V0);
            // The counter times 16 selects the group; for example, counter 2 reads from 0x80180FA8
            // when +48 is zero.
            c.V1 = c.V0 << 4;
            c.V0 = 0x80180000u;
            c.V0 = c.V0 + 0xf88u;
            c.A2 = c.V1 + c.V0;
            c.A1 = 0x45fu;
            goto spawn_tail_slots;
        }

        c.V1 = c.V0 << 4;
        c.V0 = 0x80180000u;
        c.V0 = c.V0 + 0xfc8u;
        c.A2 = c.V1 + c.V0;
        c.A1 = 0x391u;
        spawn_tail_slots:
        c.S1 = 0x0u;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.A1 << 1;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x3084u);
            c.V1 = mem.ReadU16(c.A2);
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.V0, (ushort)(c.V1));
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x3084u);
            c.V1 = mem.ReadU16(c.A2 + 2u);
            c.A0 = c.A0 + c.V0;
            mem.WriteU16(c.A0 - 2u, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.S2 + 48u);
            if (c.V0 != 0u)
            {
                c.A1 = c.A1 - 0x10u;
            }
            else
            {
                c.A1 = c.A1 - 0x70u;
            }

            c.S1 = c.S1 + 1u;
            c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }

            c.A2 = c.A2 + 0x4u;
        }

        c.A2 = c.A2 + 0x4u;
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27a8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801a889cu;
        // Spawns a type 2 child and sets its +48 to 0x13.
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 0x2u;
        }
        else
        {
            c.A0 = 0x2u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801a88b4u;
            RNZ1_CreateEntityFromEntity(c, m);
            c.V0 = 0x13u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        }

        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.V1 = 0x20u;
        // Arms a 0x20-call timer for step 3.
        mem.WriteU32(c.S2 + 0x80u, c.V1);
        c.V1 = mem.ReadU32(c.S2 + 0x84u);
        c.V0 = c.V0 + 1u;
        // The step is stored as 3 before the counter test, even on the call that goes on to
        // destroy the object.
        mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
        c.V0 = 0x3u;
        if (c.V1 != c.V0)
        {
            goto routine_end;
        }

        c.V0 = mem.ReadU16(c.S2 + 48u);
        if (c.V0 != 0u)
        {
            c.A0 = 0xaau;
        }
        else
        {
            c.A0 = 0xaau;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3794u);
            c.V0 = 0x1u;
            c.At = 0x80040000u;
            // Writes 1 to 0x8003BE95, which is 0x8003BDEC + 0xA9, the same flag that step 0 tests
            // when +48 is zero. The other branch writes 0x8003BE96 for index 0xAA.
            mem.WriteU8(c.At - 0x416bu, (byte)(c.V0));
            c.A0 = 0xa9u;
            goto after_spawn_center;
        }

        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3794u);
        c.V0 = 0x1u;
        c.At = 0x80040000u;
        mem.WriteU8(c.At - 0x416au, (byte)(c.V0));
        after_spawn_center:
        c.S1 = 0x0u;
        c.RA = 0x801a8928u;
        // Calls the function stored at 0x8003C86C, with the flag index (0xA9 or 0xAA) in A0.
        Dispatcher.Call(c, m, c.V1);
        c.S3 = 0x80080000u;
        c.S3 = c.S3 - 0x27a8u;
        c.A0 = c.S3;
        // S1 counts attempts and not successes, so exactly eight allocations are tried and fewer
        // children appear if some fail.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780u;
            c.RA = 0x801a893cu;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.S1 = c.S1 + 1u;
            }
            else
            {
                c.S1 = c.S1 + 1u;
                c.A0 = 0x1fu;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801a8958u;
                RNZ1_CreateEntityFromEntity(c, m);
                c.RA = 0x801a8960u;
                Random_rnz1(c, m);
                c.V1 = mem.ReadU16(c.S0 + 2u);
                // Each child's +2 is raised by 0 to 15, and its +6 is moved by -32 to +31.
                c.V0 = c.V0 & 0xfu;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 2u, (ushort)(c.V1));
                c.RA = 0x801a8974u;
                Random_rnz1(c, m);
                c.V1 = mem.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 & 0x3fu;
                c.V1 = c.V1 - 0x20u;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.S2 + 48u);
                // Each child gets the parent's +48 with its low bit flipped.
                c.V0 = c.V0 ^ 0x1u;
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }

            c.V0 = ((int)c.S1 < 8) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }

            c.A0 = c.S3;
        }

        c.A0 = c.S3;
        routine_award_gold:
        c.A0 = c.S2;
        c.RA = 0x801a89acu;
        DestroyEntity_rnz1(c, m);
        goto routine_end;

        routine_award_to_finish:
        c.V0 = mem.ReadU32(c.S2 + 0x80u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u)
        {
            mem.WriteU32(c.S2 + 0x80u, c.V0);
            goto routine_end;
        }

        mem.WriteU32(c.S2 + 0x80u, c.V0);
        c.V0 = 0x1u;
        routine_finish:

        mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
        routine_end:
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
    /// <summary>
    /// Steps through object+44. Step 0 tests bit (+48) of the byte at 0x8003BE97: when set, it
    /// writes three table entries and parks the step at 0x10; when clear, it configures the object
    /// and waits on +72. Step 2 writes the same entries, spawns children and sets that bit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A89F0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Uses a 40-byte guest frame for RA and S0 to S4.
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 36u, c.RA);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        // Step 1, and step 0 with the bit clear, check +72; step 2 does the work; step 3 and above
        // do nothing.
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = 0x1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
        }
        else
        {
            c.V0 = (c.V1 < 2u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto routine_deal_aoe;
                }
            }
            else
            {
                c.V0 = 0x2u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 0x0u;
                    goto routine_deal_xy;
                }

                c.S1 = 0x0u;
                goto routine_deal_aoe;
            }

            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xb40u;
            c.RA = 0x801a8a5cu;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 0x80040000u;
            // The byte is shifted right by +48 (masked to 0–31) and only bit 0 is kept.
            c.V0 = mem.ReadU8(c.V0 - 0x4169u);
            c.V1 = mem.ReadU16(c.S2 + 48u);
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 0x1f));
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0u)
            {
                c.S1 = 0x0u;
            }
            else
            {
                c.S1 = 0x0u;
                // The column is ((short)+2 + (short)[0x8007308E]) >> 4. The starting row comes
                // from (short)+6 + 0x10 + (short)[0x80073092], and the word at 0x800730A4 acts as
                // the stride.
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 0x308eu;
                c.T0 = c.V1 + 0x16u;
                c.A2 = 0x80180000u;
                c.A2 = c.A2 + 0x100eu;
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
                c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
                c.A1 = c.V0 + 0x10u;
                c.V0 = (uint)(short)mem.ReadU16(c.V1);
                c.V1 = 0x80070000u;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092u);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A3 = (uint)((int)c.A0 >> 4);
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU32(c.T0);
                    c.V0 = (uint)((int)c.A1 >> 4);
                    // Only LO is used later; HI is set to keep the full 64-bit signed product in
                    // the context.
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A1 = c.A1 - 0x10u;
                    c.A0 = mem.ReadU16(c.A2);
                    c.S1 = c.S1 + 1u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 + 0x3084u);
                    c.V0 = c.LO;
                    // Index = column + row × stride × 16, written at base + index × 2. For
                    // example, column 6, row 8 and stride 2 give 6 + 256 = 0x106. A1 drops by 0x10
                    // per pass, so the three writes go to rows 8, 7 and 6, reading consecutive
                    // halfwords from 0x8018100E.
                    c.V0 = c.V0 << 4;
                    c.V0 = c.A3 + c.V0;
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.V0, (ushort)(c.A0));
                    c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    c.A2 = c.A2 + 0x2u;
                }

                c.A2 = c.A2 + 0x2u;
                c.V0 = 0x10u;
                // Stores 0x10 as the step, a value that no branch handles, so later calls do
                // nothing.
                goto routine_award_damage_xy;
            }

            c.V0 = 0x2u;
            // The bit was clear, so the object is configured: +60 = 2, +62 = 0x7FFF, +70 = 8 and
            // +71 = 0x18.
            mem.WriteU16(c.S2 + 60u, (ushort)(c.V0));
            c.V0 = 0x7fffu;
            mem.WriteU16(c.S2 + 62u, (ushort)(c.V0));
            c.V0 = 0x8u;
            mem.WriteU8(c.S2 + 70u, (byte)(c.V0));
            c.V0 = 0x18u;
            mem.WriteU8(c.S2 + 71u, (byte)(c.V0));
        }

        // Advances the step by one only when byte +72 is nonzero.
        c.V0 = mem.ReadU8(c.S2 + 72u);
        if (c.V0 != 0u)
        {
            goto routine_update_pos_floor;
        }

        goto routine_deal_aoe;

        routine_deal_xy:
        c.V1 = 0x80070000u;
        c.V1 = c.V1 + 0x308eu;
        c.T0 = c.V1 + 0x16u;
        c.A2 = 0x80180000u;
        c.A2 = c.A2 + 0x100eu;
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
        c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2u);
        c.A1 = c.V0 + 0x10u;
        c.V0 = (uint)(short)mem.ReadU16(c.V1);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092u);
        c.A0 = c.A0 + c.V0;
        c.A1 = c.A1 + c.V1;
        c.A3 = (uint)((int)c.A0 >> 4);
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32(c.T0);
            c.V0 = (uint)((int)c.A1 >> 4);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A1 = c.A1 - 0x10u;
            c.A0 = mem.ReadU16(c.A2);
            c.S1 = c.S1 + 1u;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.A3 + c.V0;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)(c.A0));
            c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }

            c.A2 = c.A2 + 0x2u;
        }

        c.A2 = c.A2 + 0x2u;
        // Clears +60 before spawning.
        mem.WriteU16(c.S2 + 60u, (ushort)0);
        c.S3 = 0x80080000u;
        c.S3 = c.S3 - 0x27a8u;
        c.A0 = c.S3;
        c.A1 = c.S3 + 0x1780u;
        c.RA = 0x801a8bccu;
        // Spawns a type 2 child and sets its +48 to 0x13.
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.S1 = 0x0u;
        }
        else
        {
            c.S1 = 0x0u;
            c.A0 = 0x2u;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801a8be8u;
            RNZ1_CreateEntityFromEntity(c, m);
            c.V0 = 0x13u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        }

        c.S4 = 0x1u;
        c.A0 = c.S3;
        // S1 counts attempts, so exactly three allocations are tried for the type 0x1F children.
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780u;
            c.RA = 0x801a8c00u;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.S1 = c.S1 + 1u;
            }
            else
            {
                c.S1 = c.S1 + 1u;
                c.A0 = 0x1fu;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801a8c1cu;
                RNZ1_CreateEntityFromEntity(c, m);
                c.RA = 0x801a8c24u;
                Random_rnz1(c, m);
                c.V1 = mem.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 & 0x1fu;
                // Each of these children gets +48 = 1, and its +6 is moved by -16 to +15.
                mem.WriteU16(c.S0 + 48u, (ushort)(c.S4));
                c.V1 = c.V1 - 0x10u;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 6u, (ushort)(c.V1));
            }

            c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }

            c.A0 = c.S3;
        }

        c.A0 = c.S3;
        // This allocation uses a different range, from 0x8007A958 to 0x8007C0D8, that lies just
        // below the usual one.
        c.A0 = c.S3 - 0x2f00u;
        c.A1 = c.S3 - 0x1780u;
        c.A3 = 0x80040000u;
        c.A3 = c.A3 - 0x4169u;
        c.V1 = 0x1u;
        c.A2 = mem.ReadU16(c.S2 + 48u);
        c.V0 = mem.ReadU8(c.A3);
        // Sets bit (+48) in the byte tested at step 0, so a later object with the same +48 takes
        // the set-bit path there.
        c.V1 = c.V1 << ((int)c.A2 & 0x1f);
        c.V0 = c.V0 | c.V1;
        mem.WriteU8(c.A3, (byte)(c.V0));
        c.RA = 0x801a8c74u;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 0xau;
        }
        else
        {
            c.A0 = 0xau;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801a8c8cu;
            RNZ1_CreateEntityFromEntity(c, m);
            // Gives the type 0xA child a +48 value read from 0x80181014 + (+48) × 4.
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 0x1014u);
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        }

        routine_update_pos_floor:
        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
        routine_award_damage_xy:
        mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
        routine_deal_aoe:
        c.RA = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
}
