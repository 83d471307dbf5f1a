/*
 * Spawns up to sixteen child entities at random, then advances a small state machine held in
 * global halfwords and words, and returns 1 or 0 in V0. S3 keeps the caller's A0 as a mode flag
 * used in both halves. The loop allocates entities with TE4_AllocEntity and initialises them from
 * the entity whose pointer sits in a global word, with TE4_CreateEntityFromEntity. The state
 * halfword at 10804 then selects what runs. State 2 integrates a four-word block at 11912 and
 * recomputes its rates by dividing by the byte at +139 of that entity. State 0 may start state 1
 * and set that byte from TE4_GetDistanceToPlayerX.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

#nullable disable
namespace Recompiled;

public static partial class SoTN_te4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D22C8(CpuContext context, IMemory memory)
    {
        PSMemory m = (PSMemory)(object)memory;
        // The 40-byte frame saves S0–S4 and RA; Epilogue restores them and pops the frame, so
        // every exit path must reach it.
        context.SP -= 40u;
        m.WriteU32(context.SP + 28, context.S3);
        context.S3 = context.A0;
        m.WriteU32(context.SP + 24, context.S2);
        context.S2 = 0u;
        m.WriteU32(context.SP + 32, context.S4);
        // S4 is passed to TE4_AllocEntity as its first argument, and S4+6016 as its second.
        context.S4 = 2148007936u;
        context.S4 = context.S4 - 11512;
        m.WriteU32(context.SP + 20, context.S1);
        context.S1 = 0u;
        m.WriteU32(context.SP + 36, context.RA);
        m.WriteU32(context.SP + 16, context.S0);
        // Sixteen passes: S2 counts them and S1 holds 8 × pass index. A continue jumps to the
        // while condition, so both still advance on skipped passes.
        do
        {
            Interrupts.Poll(context, memory);
            context.RA = 2149393152u;
            Random_te4(context, memory);
            // A pass goes on only when the low three bits of the Random_te4 result are all zero.
            context.V0 = context.V0 & 7;
            if (context.V0 != 0)
            {
                continue;
            }
            // With S3 zero, the low three bits of a second global word must also be zero, or the
            // pass is skipped.
            if (context.S3 != 0)
            {
                context.A0 = context.S4;
            }
            else
            {
                context.A0 = context.S4;
                context.V0 = 2147745792u;
                context.V0 = m.ReadU32(context.V0 - 14252);
                context.V0 = context.V0 & 7;
                if (context.V0 != 0)
                {
                    continue;
                }
            }
            context.A1 = context.S4 + 6016;
            context.RA = 2149393204u;
            TE4_AllocEntity(context, memory);
            context.S0 = context.V0;
            // A zero return means no entity was allocated, and the pass spawns nothing.
            if (context.S0 == 0)
            {
                context.A0 = 65u;
                continue;
            }
            // The new entity in S0 is filled from the entity whose pointer is read from the global
            // word, with 65 as the first argument. That same pointer is reread below.
            context.A0 = 65u;
            context.A1 = 2147942400u;
            context.A1 = m.ReadU32(context.A1 - 15764);
            context.A2 = context.S0;
            context.RA = 2149393232u;
            TE4_CreateEntityFromEntity(context, memory);
            context.V0 = 2147942400u;
            context.V0 = m.ReadU32(context.V0 - 15764);
            context.V1 = 184u;
            m.WriteU16(context.S0 + 6, (ushort)context.V1);
            context.V0 = m.ReadU16(context.V0 + 20);
            // If the source's halfword at +20 is nonzero, S1 is added to the child's +2 halfword;
            // otherwise it is subtracted. This spreads children 8 apart in the chosen direction.
            if (context.V0 != 0)
            {
                context.V0 = m.ReadU16(context.S0 + 2);
                context.V0 = context.V0 + context.S1;
            }
            else
            {
                context.V0 = m.ReadU16(context.S0 + 2);
                context.V0 = context.V0 - context.S1;
            }
            m.WriteU16(context.S0 + 2, (ushort)context.V0);
            // Offsets +26 and +28 both get 320 − S1. For example, on pass 3, S1 = 24 and both get
            // 296, with +2 shifted by 24.
            context.V0 = 320u;
            context.V1 = 2147942400u;
            context.V1 = m.ReadU32(context.V1 - 15764);
            context.V0 = context.V0 - context.S1;
            m.WriteU16(context.S0 + 28, (ushort)context.V0);
            m.WriteU16(context.S0 + 26, (ushort)context.V0);
            context.V0 = m.ReadU16(context.V1 + 20);
            m.WriteU16(context.S0 + 20, (ushort)context.V0);
        } while ((int)(context.S2 = context.S2 + 1) < 16 && ((context.S1 = context.S1 + 8) == 0 || true));
        
        // The loop condition adds 8 only when another pass follows, so this final step leaves S1
        // at 128 after the loop.
        context.S1 = context.S1 + 8;
        context.V0 = 2147942400u;
        context.V0 = m.ReadU32(context.V0 - 15764);
        context.A1 = m.ReadU8(context.V0 + 139);
        context.A0 = 2149318656u;
        context.A0 = context.A0 - 8616;
        context.RA = 2149393376u;
        // Prints the source entity's byte at +139, the divisor used in state 2, through the format
        // string at the fixed address in A0.
        SoTN_main.FntPrint(context, memory);
        context.V1 = 2147942400u;
        context.V1 = m.ReadU16(context.V1 + 10804);
        context.V0 = 2;
        // The halfword at 10804 is the state. State 2 runs the motion step, state 0 runs the check
        // that can enter state 1, and any other value returns 0.
        if (context.V1 == 2)
        {
            context.V0 = 2147942400u;
            context.V0 = m.ReadU32(context.V0 + 11924);
            context.V1 = 2147942400u;
            context.V1 = m.ReadU32(context.V1 - 15764);
            // The word at 11924 (S0+12) drops by 8192 each call. The word at 11920 (S0+8) moves
            // ±8192, with the sign taken from the source's +20 halfword.
            context.V0 = context.V0 - 8192;
            context.At = 2147942400u;
            m.WriteU32(context.At + 11924, context.V0);
            context.V0 = m.ReadU16(context.V1 + 20);
            context.S0 = 2147942400u;
            context.S0 = context.S0 + 11912;
            if (context.V0 != 0)
            {
                context.V0 = 2147942400u;
                context.V0 = m.ReadU32(context.V0 + 11920);
                context.V0 = context.V0 + 8192;
            }
            else
            {
                context.V0 = 2147942400u;
                context.V0 = m.ReadU32(context.V0 + 11920);
                context.V0 = context.V0 - 8192;
            }
            context.At = 2147942400u;
            m.WriteU32(context.At + 11920, context.V0);
            context.V0 = m.ReadU32(context.S0);
            context.V1 = m.ReadU32(context.S0 + 4);
            context.A1 = m.ReadU32(context.S0 + 12);
            context.A0 = m.ReadU32(context.S0 + 8);
            // The rates are added to their positions: S0+12 into S0+4, and S0+8 into S0+0.
            context.V1 = context.V1 + context.A1;
            m.WriteU32(context.S0 + 4, context.V1);
            context.V1 = m.ReadU32(context.S0 + 12);
            context.V0 = context.V0 + context.A0;
            m.WriteU32(context.S0, context.V0);
            context.V0 = 4294705152u;
            // While S0+12 is still above −262144, the call returns 1 and nothing else changes.
            // Once it reaches that value or below, the rates and state are recomputed.
            context.V0 = (uint)(((int)context.V0 < (int)context.V1) ? 1 : 0);
            if (context.V0 != 0)
            {
                context.V0 = 1u;
            }
            else
            {
                context.V0 = 1u;
                context.A1 = 2147942400u;
                context.A1 = m.ReadU32(context.A1 - 15764);
                context.V0 = 2147745792u;
                context.V0 = m.ReadU32(context.V0 - 14588);
                context.A0 = m.ReadU8(context.A1 + 139);
                // The dividend is the signed halfword at offset 11006 of a pointer read from a
                // global word, and the divisor is the byte at +139.
                context.V0 = (uint)((short)m.ReadU16(context.V0 + 11006));
                if (context.A0 != 0)
                {
                    if (context.V0 == 2147483648u && context.A0 == 4294967295u)
                    {
                        context.LO = 2147483648u;
                        context.HI = 0u;
                    }
                    else
                    {
                        context.LO = (uint)((int)context.V0 / (int)context.A0);
                        context.HI = (uint)((int)context.V0 % (int)context.A0);
                    }
                }
                // Each guarded division sets LO only for a nonzero divisor. A zero divisor, or
                // −2147483648 divided by −1, calls Bios.Break instead. A zero byte leaves LO
                // unchanged.
                if (context.A0 == 0)
                {
                    Bios.Break(context, memory);
                }
                context.At = 4294967295u;
                if (context.A0 != context.At)
                {
                    context.At = 2147483648u;
                }
                else
                {
                    context.At = 2147483648u;
                    if (context.V0 == context.At)
                    {
                        Bios.Break(context, memory);
                    }
                }
                context.V0 = context.LO;
                context.V1 = 4u;
                context.At = 2147942400u;
                // The state becomes 4 and the quotient goes to 10808. A divisor of 3 or more then
                // overwrites the state with 0.
                m.WriteU16(context.At + 10804, (ushort)context.V1);
                context.At = 2147942400u;
                m.WriteU16(context.At + 10808, (ushort)context.V0);
                context.V0 = (uint)(((int)context.A0 < 3) ? 1 : 0);
                if (context.V0 == 0)
                {
                    context.At = 2147942400u;
                    m.WriteU16(context.At + 10804, (ushort)0);
                }
                context.V0 = m.ReadU16(context.A1 + 20);
                if (context.V0 != 0)
                {
                    // The new S0+8 is ±655360 divided by the byte, signed by the +20 halfword. The
                    // new S0+12 is −196608 divided by it. For example, a divisor of 2 gives
                    // ±327680 and −98304; a divisor of 3 gives ±218453 and −65536, each truncated
                    // toward zero.
                    context.V0 = 655360u;
                }
                else
                {
                    context.V0 = 655360u;
                    context.V0 = 4294311936u;
                }
                if (context.A0 != 0)
                {
                    if (context.V0 == 2147483648u && context.A0 == 4294967295u)
                    {
                        context.LO = 2147483648u;
                        context.HI = 0u;
                    }
                    else
                    {
                        context.LO = (uint)((int)context.V0 / (int)context.A0);
                        context.HI = (uint)((int)context.V0 % (int)context.A0);
                    }
                }
                if (context.A0 == 0)
                {
                    Bios.Break(context, memory);
                }
                context.At = 4294967295u;
                if (context.A0 != context.At)
                {
                    context.At = 2147483648u;
                }
                else
                {
                    context.At = 2147483648u;
                    if (context.V0 == context.At)
                    {
                        Bios.Break(context, memory);
                    }
                }
                context.V0 = context.LO;
                m.WriteU32(context.S0 + 8, context.V0);
                context.V1 = 4294770688u;
                if (context.A0 != 0)
                {
                    if (context.V1 == 2147483648u && context.A0 == 4294967295u)
                    {
                        context.LO = 2147483648u;
                        context.HI = 0u;
                    }
                    else
                    {
                        context.LO = (uint)((int)context.V1 / (int)context.A0);
                        context.HI = (uint)((int)context.V1 % (int)context.A0);
                    }
                }
                if (context.A0 == 0)
                {
                    Bios.Break(context, memory);
                }
                context.At = 4294967295u;
                if (context.A0 != context.At)
                {
                    context.At = 2147483648u;
                }
                else
                {
                    context.At = 2147483648u;
                    if (context.V1 == context.At)
                    {
                        Bios.Break(context, memory);
                    }
                }
                context.V1 = context.LO;
                context.V0 = 1u;
                // The recomputed path also returns 1.
                m.WriteU32(context.S0 + 12, context.V1);
            }
        }
        else if (context.V1 != 0)
        {
            context.V0 = 0u;
        }
        else
        {
            context.V0 = 0u;
            // State 0 does anything only when S3 is nonzero; otherwise it returns 0.
            if (context.S3 != 0)
            {
                context.S0 = 2147942400u;
                context.S0 = context.S0 + 11912;
                context.V0 = 2147942400u;
                context.V0 = m.ReadU32(context.V0 - 15764);
                context.V1 = 2147942400u;
                // The halfword at 11914 is S0+2, compared against the source entity's signed X
                // halfword at +2.
                context.V1 = (uint)((short)m.ReadU16(context.V1 + 11914));
                context.A0 = (uint)((short)m.ReadU16(context.V0 + 2));
                context.A1 = m.ReadU16(context.V0 + 20);
                if (context.A1 == 0)
                {
                    context.A0 = context.A0 - context.V1;
                }
                else
                {
                    context.A0 = context.A0 - context.V1;
                    // Negating the difference when the +20 halfword is nonzero measures distance
                    // along the facing given by that flag.
                    context.A0 = 0u - context.A0;
                }
                // The comparison is unsigned, so only differences 0..128 pass. A negative
                // difference wraps to a huge value and returns 0. For example, a difference of −5
                // fails and 100 passes.
                context.V0 = (uint)((context.A0 < 129) ? 1 : 0);
                if (context.V0 != 0)
                {
                    context.A0 = 2147942400u;
                    context.A0 = m.ReadU32(context.A0 + 11920);
                    if (context.A1 == 0)
                    {
                        context.V1 = 67108864u;
                    }
                    else
                    {
                        context.V1 = 67108864u;
                        context.A0 = 0u - context.A0;
                    }
                    context.V0 = 2147942400u;
                    context.V0 = m.ReadU32(context.V0 + 10720);
                    context.V0 = context.V0 & context.V1;
                    // If bit 0x4000000 of the word at 10720 is set and the signed S0+8 value is
                    // positive, half of S0+8 is subtracted from S0+0 and the call returns 0.
                    if (context.V0 != 0)
                    {
                        if ((int)context.A0 <= 0)
                        {
                            context.V0 = 0u;
                        }
                        else
                        {
                            context.V0 = 0u;
                            context.V1 = 2147942400u;
                            context.V1 = m.ReadU32(context.V1 + 11920);
                            // Adding the sign bit before the arithmetic shift rounds the halving
                            // toward zero. For example, −5 becomes −2, not −3.
                            context.A0 = context.V1 >> 31;
                            context.V1 = context.V1 + context.A0;
                            context.A0 = m.ReadU32(context.S0);
                            context.V1 = (uint)((int)context.V1 >> 1);
                            context.A0 = context.A0 - context.V1;
                            m.WriteU32(context.S0, context.A0);
                            goto Epilogue;
                        }
                    }
                    context.V1 = 327680u;
                    context.V0 = 2147942400u;
                    context.V0 = m.ReadU32(context.V0 + 10720);
                    context.V1 = context.V1 | 162;
                    context.V0 = context.V0 & context.V1;
                    // If any bit of the 0x500A2 mask is set in the word at 10720, the call returns
                    // 0 without changing the state.
                    if (context.V0 != 0)
                    {
                        context.V0 = 0u;
                    }
                    else
                    {
                        context.V0 = 0u;
                        context.V0 = 1u;
                        context.At = 2147942400u;
                        // Enters state 1 and clears the halfwords at 10806 and 10808.
                        m.WriteU16(context.At + 10804, (ushort)context.V0);
                        context.At = 2147942400u;
                        m.WriteU16(context.At + 10808, (ushort)0);
                        context.At = 2147942400u;
                        m.WriteU16(context.At + 10806, (ushort)0);
                        context.RA = 2149394012u;
                        TE4_GetDistanceToPlayerX(context, memory);
                        context.V1 = 715784192u;
                        context.V1 = context.V1 | 43691;
                        context.V0 = context.V0 - 48;
                        // Multiplying by 0x2AAAAAAB, shifting HI right by 2 and subtracting the
                        // sign bit divides by 24, truncating toward zero. For example, a distance
                        // of 120 gives 72/24 = 3.
                        long product = (long)(int)context.V0 * (long)(int)context.V1;
                        context.LO = (uint)product;
                        context.HI = (uint)(product >> 32);
                        context.V0 = (uint)((int)context.V0 >> 31);
                        context.V1 = context.HI;
                        context.V1 = (uint)((int)context.V1 >> 2);
                        context.A0 = context.V1 - context.V0;
                        if ((int)context.A0 > 0)
                        {
                            context.V0 = 1u;
                        }
                        else
                        {
                            context.V0 = 1u;
                            // Results of zero or below are raised to 1. For example, a distance of
                            // 60 gives 12/24 = 0, so 1 is stored. This keeps the later divisor
                            // from being zero.
                            context.A0 = 1u;
                        }
                        context.V1 = 2147942400u;
                        context.V1 = m.ReadU32(context.V1 - 15764);
                        // This byte at +139 is the divisor read in state 2 and the value printed
                        // by FntPrint.
                        m.WriteU8(context.V1 + 139, (byte)context.A0);
                    }
                }
                else
                {
                    context.V0 = 0u;
                }
            }
        }
    // V0 already holds the result here: 1 or 0.
    Epilogue:
        context.RA = m.ReadU32(context.SP + 36);
        context.S4 = m.ReadU32(context.SP + 32);
        context.S3 = m.ReadU32(context.SP + 28);
        context.S2 = m.ReadU32(context.SP + 24);
        context.S1 = m.ReadU32(context.SP + 20);
        context.S0 = m.ReadU32(context.SP + 16);
        context.SP = context.SP + 40;
    }
}
