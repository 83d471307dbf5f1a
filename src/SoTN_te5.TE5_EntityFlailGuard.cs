/*
 * Advances the entity whose address arrives in A0, and is kept in S1 for the whole routine,
 * through a state machine keyed by the 16-bit step field at +44. After saving S0–S4 and RA in a
 * 40-byte stack frame, it may force the step to 4, then reads a code address from a seven-entry
 * table indexed by the step and switches on that address. The states initialize the entity, spawn
 * child entities, move it with alternating direction, and count down a per-entity byte.
 * func_801CBDE4 and func_801CBDEC reuse the same frame to finish and restore registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_te5
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_EntityFlailGuard(CpuContext c, IMemory m)
    {
        // All field accesses go through PSMemory, so the IMemory passed in must be that type or
        // this cast throws.
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 40U;
        // S1 is saved before it is overwritten with the entity pointer; swapping these two lines
        // would lose the caller's S1.
        a.WriteU32(c.SP + 20U, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 36U, c.RA);
        a.WriteU32(c.SP + 32U, c.S4);
        a.WriteU32(c.SP + 28U, c.S3);
        a.WriteU32(c.SP + 24U, c.S2);
        a.WriteU32(c.SP + 16U, c.S0);
        // When bit 256 of the flags word at +52 is set and the step is still below 4, sound 1579
        // plays and the step jumps to 4. A step already at 4 or above is left alone, so the sound
        // does not repeat.
        c.V0 = a.ReadU32(c.S1 + 52U);
        c.V0 = c.V0 & 256U;
        if (c.V0 != 0U)
        {
            c.V0 = a.ReadU16(c.S1 + 44U);
            c.V0 = c.V0 < 4U ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.A0 = 1579U;
                c.RA = 2149366260U;
            TE5_PlaySfxPositional(c, m);
                c.V0 = 4U;
                a.WriteU16(c.S1 + 44U, (ushort)c.V0);
            }

        }

        // Steps 7 and above match no table entry and go straight to the register restore with no
        // state logic run.
        c.V1 = a.ReadU16(c.S1 + 44U);
        c.V0 = c.V1 < 7U ? 1U : 0U;
        if (c.V0 == 0U)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table holds 4-byte entries, so step 3 reads the word 12 bytes past the table
            // start. The case labels below are the addresses such entries can hold.
            c.At = 2149318656U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 14236U);
            uint b = c.V0;
            switch (b)
            {
                // The first state: it runs TE5_InitializeEntity with a data block, sets +18 to 2,
                // and stores the inverse of the low bit of TE5_GetSideToPlayer into +20.
                case 2149366312U:
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 2108U;
                    c.RA = 2149366328U;
                    TE5_InitializeEntity(c, m);
                    c.V0 = 2U;
                    a.WriteU16(c.S1 + 18U, (ushort)c.V0);
                    c.RA = 2149366340U;
                    TE5_GetSideToPlayer(c, m);
                    c.A0 = 34U;
                    c.A1 = c.S1;
                    // The child built here is placed inside this entity at +188 instead of a
                    // freshly allocated slot. The matching cleanup at the end of the spawn state
                    // targets the same address.
                    c.A2 = c.S1 + 188U;
                    c.V0 = c.V0 & 1U;
                    c.V0 = c.V0 ^ 1U;
                    a.WriteU16(c.S1 + 20U, (ushort)c.V0);
                    c.RA = 2149366368U;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU8(c.S1 + 24U);
                    c.V1 = 4U;
                    // +16 is set to 4 and bit 16 of the byte at +24 is set, leaving the other bits
                    // of that byte intact.
                    a.WriteU16(c.S1 + 16U, (ushort)c.V1);
                    c.V0 = c.V0 | 16U;
                    a.WriteU8(c.S1 + 24U, (byte)c.V0);
                    break;
                // Waits until the value returned by the fixed dispatched routine is below 80,
                // compared as signed. Then it clears the counter at +124, copies the byte at +20
                // into the direction byte at +125 and sets step 2.
                case 2149366392U:
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 5932U;
                    c.RA = 2149366408U;
                    TE5_UnkCollisionFunc3(c, m);
                    c.RA = 2149366416U;
                    Dispatcher.Call(c, m, 2149325296U);
                    c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        c.V0 = 2U;
                        break;
                    }

                    c.V0 = 2U;
                    c.V1 = a.ReadU8(c.S1 + 20U);
                    a.WriteU8(c.S1 + 124U, (byte)0);
                    a.WriteU16(c.S1 + 44U, (ushort)c.V0);
                    a.WriteU8(c.S1 + 125U, (byte)c.V1);
                    break;
                // Each call in this state advances the animation. A zero result from
                // TE5_AnimateEntity counts one completed cycle in +124.
                case 2149366448U:
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 5872U;
                    c.A1 = c.S1;
                    c.RA = 2149366464U;
                    TE5_AnimateEntity(c, m);
                    if (c.V0 == 0U)
                    {
                        c.V0 = a.ReadU8(c.S1 + 124U);
                        c.V0 = c.V0 + 1U;
                        a.WriteU8(c.S1 + 124U, (byte)c.V0);
                    }

                    // Position at +2 moves only while the halfword at +82 is zero. It moves 4
                    // units down when +125 is nonzero and 4 units up when it is zero.
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 82U);
                    if (c.V0 == 0U)
                    {
                        c.V0 = a.ReadU8(c.S1 + 125U);
                        if (c.V0 != 0U)
                        {
                            c.V0 = a.ReadU16(c.S1 + 2U);
                            c.V0 = c.V0 - 4U;
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.S1 + 2U);
                            c.V0 = c.V0 + 4U;
                        }

                        a.WriteU16(c.S1 + 2U, (ushort)c.V0);
                    }

                    // After the fourth counted cycle (+124 reaches 4), the counter and the 32-bit
                    // word at +80 are cleared. The direction byte is flipped and the step becomes
                    // 3.
                    c.V0 = a.ReadU8(c.S1 + 124U);
                    c.V0 = c.V0 < 4U ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        c.V1 = 3U;
                        break;
                    }

                    c.V1 = 3U;
                    c.V0 = a.ReadU8(c.S1 + 125U);
                    a.WriteU8(c.S1 + 124U, (byte)0);
                    a.WriteU16(c.S1 + 80U, (ushort)0);
                    a.WriteU16(c.S1 + 82U, (ushort)0);
                    a.WriteU16(c.S1 + 44U, (ushort)c.V1);
                    c.V0 = c.V0 ^ 1U;
                    a.WriteU8(c.S1 + 125U, (byte)c.V0);
                    break;
                // Here a zero result from TE5_AnimateEntity returns the entity to step 2 and
                // clears +80/+82. A nonzero result keeps it in this state.
                case 2149366600U:
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 5884U;
                    c.A1 = c.S1;
                    c.RA = 2149366616U;
                    TE5_AnimateEntity(c, m);
                    if (c.V0 != 0U)
                    {
                        c.V0 = 2U;
                    }
                    else
                    {
                        c.V0 = 2U;
                        a.WriteU16(c.S1 + 80U, (ushort)0);
                        a.WriteU16(c.S1 + 82U, (ushort)0);
                        a.WriteU16(c.S1 + 44U, (ushort)c.V0);
                    }

                    // The word at +80 is checked twice: value 1 plays sound 1723 and value 3 plays
                    // sound 1709. V1 is reloaded after the first sound call because that call may
                    // change it.
                    c.V1 = a.ReadU32(c.S1 + 80U);
                    c.V0 = 1U;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 3U;
                    }
                    else
                    {
                        c.V0 = 3U;
                        c.A0 = 1723U;
                        c.RA = 2149366660U;
                        TE5_PlaySfxPositional(c, m);
                        c.V1 = a.ReadU32(c.S1 + 80U);
                        c.V0 = 3U;
                    }

                    if (c.V1 != c.V0)
                    {
                        break;
                    }

                    c.A0 = 1709U;
                    c.RA = 2149366684U;
                    TE5_PlaySfxPositional(c, m);
                    break;
                // Spawns eight children, then one more. S3 is the child index 0..7 and S2 the byte
                // offset into an 8-byte-per-entry table. S4 marks the start of the slot range
                // given to TE5_AllocEntity, which spans 6016 bytes.
                case 2149366692U:
                    c.S3 = 0U;
                    c.S4 = 2148007936U;
                    c.S4 = c.S4 - 11512U;
                    c.S2 = 0U;
                    while (true)
                    {
                        // Interrupts are polled once per loop pass.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.S4;
                        c.A1 = c.S4 + 6016U;
                        c.RA = 2149366720U;
                        TE5_AllocEntity(c, m);
                        // When no slot is free (result 0), that index is skipped but the loop
                        // still advances. Fewer than eight children can result.
                        c.S0 = c.V0;
                        if (c.S0 == 0U)
                        {
                            c.A0 = 33U;
                        }
                        else
                        {
                            c.A0 = 33U;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 2149366744U;
                            TE5_CreateEntityFromEntity(c, m);
                            c.A0 = 2149580800U;
                            c.A0 = c.A0 | 8192U;
                            c.V1 = a.ReadU32(c.S0 + 52U);
                            c.V0 = 5U;
                            // Each child records its index at +48, starts at step 5 and gets the
                            // same two flag bits that the entity-initializing state sets on
                            // itself.
                            a.WriteU16(c.S0 + 48U, (ushort)c.S3);
                            a.WriteU16(c.S0 + 44U, (ushort)c.V0);
                            c.V1 = c.V1 | c.A0;
                            a.WriteU32(c.S0 + 52U, c.V1);
                            c.RA = 2149366780U;
                            TE5_GetSideToPlayer(c, m);
                            // The first word of the table pair becomes the child's +8 value,
                            // negated when the low bit of the side result is 0. The second word is
                            // always negated into +12.
                            c.V0 = c.V0 & 1U;
                            if (c.V0 == 0U)
                            {
                                c.At = 2149056512U;
                                c.At = c.At + c.S2;
                                c.V0 = a.ReadU32(c.At + 5800U);
                                c.V0 = 0U - c.V0;
                            }
                            else
                            {
                                c.At = 2149056512U;
                                c.At = c.At + c.S2;
                                c.V0 = a.ReadU32(c.At + 5800U);
                            }

                            a.WriteU32(c.S0 + 8U, c.V0);
                            c.At = 2149056512U;
                            c.At = c.At + c.S2;
                            c.V0 = a.ReadU32(c.At + 5804U);
                            c.V0 = 0U - c.V0;
                            a.WriteU32(c.S0 + 12U, c.V0);
                            c.At = 2149056512U;
                            c.At = c.At + c.S3;
                            // The child's countdown byte at +124 comes from a separate byte table
                            // indexed directly by the child index.
                            c.V0 = a.ReadU8(c.At + 5864U);
                            a.WriteU8(c.S0 + 124U, (byte)c.V0);
                        }

                        c.S3 = c.S3 + 1U;
                        c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                        if (c.V0 == 0U)
                        {
                            break;
                        }

                        c.S2 = c.S2 + 8U;
                    }

                    // The extra 8 added to S2 here is not read again before the frame is restored.
                    c.S2 = c.S2 + 8U;
                    c.A0 = 2148007936U;
                    c.A0 = c.A0 - 11512U;
                    c.A1 = c.A0 + 6016U;
                    c.RA = 2149366908U;
                    // A ninth entity of kind 2 is allocated from the same range and marked with 3
                    // at +48 when the allocation succeeds.
                    TE5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U)
                    {
                        c.A0 = 2U;
                    }
                    else
                    {
                        c.A0 = 2U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149366932U;
                        TE5_CreateEntityFromEntity(c, m);
                        c.V0 = 3U;
                        a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                    }

                    // The same fixed routine is run first on the embedded child at +188 and then
                    // on this entity, in that order.
                    c.A0 = c.S1 + 188U;
                    c.RA = 2149366948U;
                    Dispatcher.Call(c, m, 2149324528U);
                    c.A0 = c.S1;
                    c.RA = 2149367276U;
                    Dispatcher.Call(c, m, 2149324528U);
                    break;
                // Sets step 6 and clears +60. It stores the index at +48 plus 8 into +86, so child
                // index 3 gives 11, and adds the same flag bits to +52.
                case 2149366956U:
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 2108U;
                    c.RA = 2149366972U;
                    TE5_InitializeEntity(c, m);
                    c.A0 = 2149580800U;
                    c.V0 = 6U;
                    a.WriteU16(c.S1 + 44U, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 48U);
                    c.V1 = a.ReadU32(c.S1 + 52U);
                    c.A0 = c.A0 | 8192U;
                    a.WriteU16(c.S1 + 60U, (ushort)0);
                    c.V0 = c.V0 + 8U;
                    c.V1 = c.V1 | c.A0;
                    a.WriteU16(c.S1 + 86U, (ushort)c.V0);
                    a.WriteU32(c.S1 + 52U, c.V1);
                    break;
                // Each pass decrements the countdown byte at +124 and adds 16384 to the 32-bit
                // value at +12. Masking the byte with 255 detects the wrap from 0 to 255: a start
                // value of 2 triggers on the third pass.
                case 2149367020U:
                    c.RA = 2149367028U;
                    func_801C1AA4(c, m);
                    c.V0 = a.ReadU8(c.S1 + 124U);
                    c.V1 = a.ReadU32(c.S1 + 12U);
                    c.V0 = c.V0 - 1U;
                    c.V1 = c.V1 + 16384U;
                    a.WriteU8(c.S1 + 124U, (byte)c.V0);
                    c.V0 = c.V0 & 255U;
                    a.WriteU32(c.S1 + 12U, c.V1);
                    c.V1 = 255U;
                    if (c.V0 != c.V1)
                    {
                        break;
                    }

                    c.A0 = 2148007936U;
                    c.A0 = c.A0 - 11512U;
                    c.A1 = c.A0 + 6016U;
                    c.RA = 2149367084U;
                    TE5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // When allocation fails, the kind-2 spawn is skipped, but the call through the
                    // stored pointer and the final routine below still run.
                    if (c.S0 == 0U)
                    {
                        c.A0 = 2U;
                    }
                    else
                    {
                        c.A0 = 2U;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149367108U;
                        TE5_CreateEntityFromEntity(c, m);
                        c.V0 = 1U;
                        a.WriteU16(c.S0 + 48U, (ushort)c.V0);
                        // +86 minus 8 recovers the child index, times 4 selects a pair of
                        // halfwords at +5900/+5902 of the data block. Index 3 gives offset 12,
                        // reading +5912 and +5914. The first halfword is subtracted from x when
                        // +20 is nonzero and added when +20 is zero.
                        c.V0 = a.ReadU16(c.S1 + 20U);
                        if (c.V0 != 0U)
                        {
                            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86U);
                            c.V1 = a.ReadU16(c.S0 + 2U);
                            c.V0 = c.V0 - 8U;
                            c.V0 = c.V0 << 2;
                            c.At = 2149056512U;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU16(c.At + 5900U);
                            c.V1 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86U);
                            c.V1 = a.ReadU16(c.S0 + 2U);
                            c.V0 = c.V0 - 8U;
                            c.V0 = c.V0 << 2;
                            c.At = 2149056512U;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU16(c.At + 5900U);
                            c.V1 = c.V1 + c.V0;
                        }

                        a.WriteU16(c.S0 + 2U, (ushort)c.V1);
                        // The second halfword of the pair is always added to the new entity's +6,
                        // whatever the side.
                        c.V0 = (uint)(short)a.ReadU16(c.S1 + 86U);
                        c.V1 = a.ReadU16(c.S0 + 6U);
                        c.V0 = c.V0 - 8U;
                        c.V0 = c.V0 << 2;
                        c.At = 2149056512U;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU16(c.At + 5902U);
                        c.V1 = c.V1 + c.V0;
                        a.WriteU16(c.S0 + 6U, (ushort)c.V1);
                    }

                    // The routine called with 1617 is not fixed. Its address is read from a memory
                    // word each time, so whatever that word holds at that moment is what runs.
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14632U);
                    c.A0 = 1617U;
                    c.RA = 2149367268U;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149367276U;
                    Dispatcher.Call(c, m, 2149324528U);
                    break;
                // An unmatched table address is run through the dispatcher. The method then
                // returns without the restore below, leaving SP 40 bytes lower.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // Registers come back from the same offsets the prologue used, and SP is raised by 40 to
        // drop the frame.
        c.RA = a.ReadU32(c.SP + 36U);
        c.S4 = a.ReadU32(c.SP + 32U);
        c.S3 = a.ReadU32(c.SP + 28U);
        c.S2 = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 40U;
    }

    /// <summary>
    /// Runs the fixed final routine on the entity in S1 and then restores the registers. It reads
    /// them from SP-relative offsets laid out by TE5_EntityFlailGuard's prologue, so SP must still
    /// point at that frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CBDE4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.A0 = c.S1;
        c.RA = 2149367276U;
        Dispatcher.Call(c, m, 2149324528U);
        c.RA = a.ReadU32(c.SP + 36U);
        c.S4 = a.ReadU32(c.SP + 32U);
        c.S3 = a.ReadU32(c.SP + 28U);
        c.S2 = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 40U;
    }

    /// <summary>
    /// Performs only the register restore and frame release, using the same layout as
    /// TE5_EntityFlailGuard.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CBDEC(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.RA = a.ReadU32(c.SP + 36U);
        c.S4 = a.ReadU32(c.SP + 32U);
        c.S3 = a.ReadU32(c.SP + 28U);
        c.S2 = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = c.SP + 40U;
    }
}
