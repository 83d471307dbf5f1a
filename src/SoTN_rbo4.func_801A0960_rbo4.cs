/*
 * Collision and entity routines that all work the same way: each takes the register context and
 * memory, takes its arguments in A0–A3, lowers SP to make a stack frame, and saves the
 * callee-saved registers and RA it uses. Each restores those registers and SP before returning,
 * and puts any result in V0. func_801A0960 probes a shared object, reached through a pointer
 * stored at a fixed address, in one of four directions and returns a flag byte; the four private
 * helpers move the word at offset 8 into offset 12, or the reverse, for it. Two updaters use the
 * halfword at offset 0x2C to choose between one-time setup and per-call stepping, and call
 * DestroyEntity_rbo4 when their end condition is met. RBO4_MakeEntityFromId fills one entity from
 * another plus an id-indexed table, and RBO4_MakeExplosions allocates up to six entities that
 * share one pair of random values.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo4
{
    /// <summary>
    /// A0 carries a value whose low two bits pick a direction. Directions 1 and 0 move the halfword
    /// at offset 6 by −3 and +3; directions 2 and 3 move the halfword at offset 2 by +3 and −3. The
    /// probe is the routine whose address is stored at 0x8003C7BC. V0 returns the low byte of a
    /// direction code plus a contact flag plus bits decoded from the probe's first halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A0960_rbo4(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // 88-byte frame. The seven saved registers sit at SP+56..80, and SP+0x10..0x37 is the
        // 40-byte buffer that the probe fills.
        c.SP = c.SP - 88u;
        memory.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 80u, c.RA);
        memory.WriteU32(c.SP + 76u, c.S5);
        memory.WriteU32(c.SP + 72u, c.S4);
        memory.WriteU32(c.SP + 68u, c.S3);
        memory.WriteU32(c.SP + 64u, c.S2);
        memory.WriteU32(c.SP + 60u, c.S1);
        c.RA = 0x801A0988;
        // The caller's A0 is still in place for this call; S0 keeps that argument for the
        // direction decode that follows.
        func_8019C5D8(c, m);
        // S2 holds the contact flag (0x80 or 0x40), S4 and S5 hold the flag-derived bits, and S1
        // holds the probe halfword. Any of them the path taken never sets adds nothing to the
        // result.
        c.S2 = 0u;
        c.S4 = 0u;
        c.S5 = 0u;
        // Only the low two bits matter. Since S0 is then 0..3, the shift pair on this unsigned
        // value leaves V1 equal to S0.
        c.S0 &= 0x3u;
        c.V1 = (c.S0 << 24) >> 24;
        c.V0 = 0x1u;
        c.S1 = 0u;
        c.A2 = c.SP + 0x10u;
        if (c.V1 == c.V0)
        {
            c.A3 = 0u;
            c.V0 = 0x80070000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
            c.S3 = 0x80040000u;
            c.S3 = c.S3 - 0x3844u;
            c.A1 = memory.ReadU16(c.V0 + 0x6u);
            // The probe gets the offset-2 halfword in A0 and the adjusted offset-6 halfword in A1,
            // both sign-extended. The adjusted value is written back, so the object moves even
            // when nothing is hit. Example: offset 6 = 2 gives 0xFFFF stored and A1 = 0xFFFFFFFF.
            c.A0 = (uint)(short)memory.ReadU16(c.V0 + 0x2u);
            c.A1 = c.A1 - 0x3u;
            memory.WriteU16(c.V0 + 0x6u, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = memory.ReadU32(c.S3 + 0x0u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A0B24;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 0x10u);
            c.A2 = c.SP + 0x10u;
            // A zero first word in the buffer means the first probe found nothing. The offset-8
            // word is then subtracted from the offset-0 word, S2 becomes 0x80, and S1 stays 0.
            if (c.V0 == 0)
            {
                c.A0 = 0x80070000u;
                c.A0 = memory.ReadU32(c.A0 - 0x3C48u);
                c.S2 = 0x80u;
                c.V0 = memory.ReadU32(c.A0 + 0x0u);
                c.V1 = memory.ReadU32(c.A0 + 0x8u);
                c.A1 = memory.ReadU32(c.A0 + 0x8u);
                c.V0 = c.V0 - c.V1;
                memory.WriteU32(c.A0 + 0x0u, c.V0);
                // Example: offset 8 = −3 makes offset 0 gain 3, offset 8 becomes 3 and S0 = 2. The
                // helper then leaves 0 at offset 8 and −3 at offset 12. A positive offset-8 value
                // gives S0 = 3 and is not negated here.
                if ((int)c.A1 <= 0)
                {
                    c.S0 = 0x2u;
                    c.V0 = 0u - c.A1;
                    memory.WriteU32(c.A0 + 0x8u, c.V0);
                }
                else
                {
                    c.S0 = 0x3u;
                }

                NegateVelocityXIntoY(c, memory);
            }
            else
            {
                // On a hit, S1 keeps the first probe's first halfword for the flag decoding at the
                // end. The halfword at buffer offset 0x20 (SP+0x30) is added to offset 6. A second
                // probe then runs with A1 = new value + 4, A3 = 0 and A2 still on the buffer,
                // which it overwrites.
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
                c.S1 = memory.ReadU16(c.SP + 0x10u);
                c.V1 = memory.ReadU16(c.SP + 0x30u);
                c.A1 = memory.ReadU16(c.V0 + 0x6u);
                c.A0 = (uint)(short)memory.ReadU16(c.V0 + 0x2u);
                c.A1 = c.A1 + c.V1;
                memory.WriteU16(c.V0 + 0x6u, (ushort)c.A1);
                c.A1 = c.A1 + 0x4u;
                c.A1 = c.A1 << 16;
                c.V0 = memory.ReadU32(c.S3 + 0x0u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801A0B70;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 0x10u);
                // Only bit 1 of the second probe's first word counts. If it is clear, S0 keeps the
                // direction value 1 and S2 stays 0.
                c.V0 = c.V0 & 0x2u;
                if (c.V0 != 0)
                {
                    c.V1 = 0x80070000u;
                    c.V1 = memory.ReadU32(c.V1 - 0x3C48u);
                    c.V0 = memory.ReadU32(c.V1 + 0x8u);
                    c.S2 = 0x40u;
                    // This mapping is the reverse of the no-hit case: a non-positive value is
                    // negated and gives S0 = 3, and a positive one gives 2.
                    if ((int)c.V0 <= 0)
                    {
                        c.S0 = 0x3u;
                        c.V0 = 0u - c.V0;
                        memory.WriteU32(c.V1 + 0x8u, c.V0);
                    }
                    else
                    {
                        c.S0 = 0x2u;
                    }

                    MoveVelocityXToY(c, memory);
                }
            }
        }
        else
        {
            // Directions 0, 2 and 3 arrive here. V1 never exceeds 3, so the less-than-2 test is
            // true only for direction 0.
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    // Direction 0 mirrors direction 1 with three differences: offset 6 gains 3,
                    // the second probe uses buffer offset 0x18 (SP+0x28) and subtracts 4, and the
                    // test on the first probe's word is inverted.
                    c.A3 = 0u;
                    c.V0 = 0x80070000u;
                    c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
                    c.S3 = 0x80040000u;
                    c.S3 = c.S3 - 0x3844u;
                    c.A1 = memory.ReadU16(c.V0 + 0x6u);
                    c.A0 = (uint)(short)memory.ReadU16(c.V0 + 0x2u);
                    c.A1 = c.A1 + 0x3u;
                    memory.WriteU16(c.V0 + 0x6u, (ushort)c.A1);
                    c.A1 = c.A1 << 16;
                    c.V0 = memory.ReadU32(c.S3 + 0x0u);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801A0A18;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.SP + 0x10u);
                    c.A2 = c.SP + 0x10u;
                    if (c.V0 != 0)
                    {
                        c.A3 = 0u;
                        c.V0 = 0x80070000u;
                        c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
                        c.S1 = memory.ReadU16(c.SP + 0x10u);
                        c.V1 = memory.ReadU16(c.SP + 0x28u);
                        c.A1 = memory.ReadU16(c.V0 + 0x6u);
                        c.A0 = (uint)(short)memory.ReadU16(c.V0 + 0x2u);
                        c.A1 = c.A1 + c.V1;
                        memory.WriteU16(c.V0 + 0x6u, (ushort)c.A1);
                        c.A1 = c.A1 - 0x4u;
                        c.A1 = c.A1 << 16;
                        c.V0 = memory.ReadU32(c.S3 + 0x0u);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801A0A64;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU32(c.SP + 0x10u);
                        c.V0 = c.V0 & 0x2u;
                        if (c.V0 != 0)
                        {
                            c.V1 = 0x80070000u;
                            c.V1 = memory.ReadU32(c.V1 - 0x3C48u);
                            c.V0 = memory.ReadU32(c.V1 + 0x8u);
                            c.S2 = 0x40u;
                            if ((int)c.V0 <= 0)
                            {
                                c.S0 = 0x3u;
                                c.V0 = 0u - c.V0;
                                memory.WriteU32(c.V1 + 0x8u, c.V0);
                            }
                            else
                            {
                                c.S0 = 0x2u;
                            }

                            NegateVelocityXIntoY(c, memory);
                        }
                    }
                    else
                    {
                        // When the first probe finds nothing, this path does the same offset-0
                        // update and sets S2 = 0x80 as direction 1. It then finishes through
                        // MoveVelocityXToY, so offset 12 receives the offset-8 value without
                        // negation.
                        c.A0 = 0x80070000u;
                        c.A0 = memory.ReadU32(c.A0 - 0x3C48u);
                        c.S2 = 0x80u;
                        c.V0 = memory.ReadU32(c.A0 + 0x0u);
                        c.V1 = memory.ReadU32(c.A0 + 0x8u);
                        c.A1 = memory.ReadU32(c.A0 + 0x8u);
                        c.V0 = c.V0 - c.V1;
                        memory.WriteU32(c.A0 + 0x0u, c.V0);
                        if ((int)c.A1 <= 0)
                        {
                            c.S0 = 0x2u;
                            c.V0 = 0u - c.A1;
                            memory.WriteU32(c.A0 + 0x8u, c.V0);
                        }
                        else
                        {
                            c.S0 = 0x3u;
                        }

                        MoveVelocityXToY(c, memory);
                    }
                }
            }
            else if (c.V1 == 0x2u)
            {
                // Directions 2 and 3 work on the other coordinate. The offset-2 halfword is
                // adjusted and passed in A0, and offset 6 goes unchanged in A1. The checks use
                // offset 12 with offset 4 in place of offset 8 with offset 0, and a hit on the
                // second probe is bit 0.
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
                c.S3 = 0x80040000u;
                c.S3 = c.S3 - 0x3844u;
                c.A0 = memory.ReadU16(c.V0 + 0x2u);
                c.A1 = (uint)(short)memory.ReadU16(c.V0 + 0x6u);
                c.A0 = c.A0 + 0x3u;
                memory.WriteU16(c.V0 + 0x2u, (ushort)c.A0);
                c.A0 = c.A0 << 16;
                c.V0 = memory.ReadU32(c.S3 + 0x0u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A0C64;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 0x10u);
                c.A2 = c.SP + 0x10u;
                if (c.V0 != 0)
                {
                    c.A3 = 0u;
                    c.V0 = 0x80070000u;
                    c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
                    c.S1 = memory.ReadU16(c.SP + 0x10u);
                    // Direction 2 adds the halfword at buffer offset 0x14 (SP+0x24), and its
                    // second probe subtracts 4.
                    c.V1 = memory.ReadU16(c.SP + 0x24u);
                    c.A0 = memory.ReadU16(c.V0 + 0x2u);
                    c.A1 = (uint)(short)memory.ReadU16(c.V0 + 0x6u);
                    c.A0 = c.A0 + c.V1;
                    memory.WriteU16(c.V0 + 0x2u, (ushort)c.A0);
                    c.A0 = c.A0 - 0x4u;
                    c.A0 = c.A0 << 16;
                    c.V0 = memory.ReadU32(c.S3 + 0x0u);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801A0CB0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.SP + 0x10u);
                    c.V0 = c.V0 & 0x1u;
                    if (c.V0 != 0)
                    {
                        c.V1 = 0x80070000u;
                        c.V1 = memory.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = memory.ReadU32(c.V1 + 0xCu);
                        c.S2 = 0x40u;
                        // On this axis the direction codes are 1 and 0, in place of 3 and 2.
                        if ((int)c.V0 <= 0)
                        {
                            c.S0 = 0x1u;
                            c.V0 = 0u - c.V0;
                            memory.WriteU32(c.V1 + 0xCu, c.V0);
                        }
                        else
                        {
                            c.S0 = 0x0u;
                        }

                        NegateVelocityYIntoX(c, memory);
                    }
                }
                else
                {
                    // No hit: the offset-12 word is subtracted from the offset-4 word. A
                    // non-positive offset-12 value is negated and gives S0 = 0; a positive one
                    // gives S0 = 1.
                    c.A0 = 0x80070000u;
                    c.A0 = memory.ReadU32(c.A0 - 0x3C48u);
                    c.S2 = 0x80u;
                    c.V0 = memory.ReadU32(c.A0 + 0x4u);
                    c.V1 = memory.ReadU32(c.A0 + 0xCu);
                    c.A1 = memory.ReadU32(c.A0 + 0xCu);
                    c.V0 = c.V0 - c.V1;
                    memory.WriteU32(c.A0 + 0x4u, c.V0);
                    if ((int)c.A1 <= 0)
                    {
                        c.S0 = 0x0u;
                        c.V0 = 0u - c.A1;
                        memory.WriteU32(c.A0 + 0xCu, c.V0);
                    }
                    else
                    {
                        c.S0 = 0x1u;
                    }

                    MoveVelocityYToX(c, memory);
                }
            }
            else if (c.V1 == 0x3u)
            {
                // Direction 3 subtracts 3 from offset 2. Its second probe adds the halfword at
                // buffer offset 0x1C (SP+0x2C) and then 4.
                c.A3 = 0u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
                c.S3 = 0x80040000u;
                c.S3 = c.S3 - 0x3844u;
                c.A0 = memory.ReadU16(c.V0 + 0x2u);
                c.A1 = (uint)(short)memory.ReadU16(c.V0 + 0x6u);
                c.A0 = c.A0 - 0x3u;
                memory.WriteU16(c.V0 + 0x2u, (ushort)c.A0);
                c.A0 = c.A0 << 16;
                c.V0 = memory.ReadU32(c.S3 + 0x0u);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801A0D6C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 0x10u);
                c.A2 = c.SP + 0x10u;
                if (c.V0 == 0)
                {
                    c.A0 = 0x80070000u;
                    c.A0 = memory.ReadU32(c.A0 - 0x3C48u);
                    c.S2 = 0x80u;
                    c.V0 = memory.ReadU32(c.A0 + 0x4u);
                    c.V1 = memory.ReadU32(c.A0 + 0xCu);
                    c.A1 = memory.ReadU32(c.A0 + 0xCu);
                    c.V0 = c.V0 - c.V1;
                    memory.WriteU32(c.A0 + 0x4u, c.V0);
                    if ((int)c.A1 <= 0)
                    {
                        c.S0 = 0x0u;
                        c.V0 = 0u - c.A1;
                        memory.WriteU32(c.A0 + 0xCu, c.V0);
                    }
                    else
                    {
                        c.S0 = 0x1u;
                    }

                    NegateVelocityYIntoX(c, memory);
                }
                else
                {
                    c.A3 = 0u;
                    c.V0 = 0x80070000u;
                    c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
                    c.S1 = memory.ReadU16(c.SP + 0x10u);
                    c.V1 = memory.ReadU16(c.SP + 0x2Cu);
                    c.A0 = memory.ReadU16(c.V0 + 0x2u);
                    c.A1 = (uint)(short)memory.ReadU16(c.V0 + 0x6u);
                    c.A0 = c.A0 + c.V1;
                    memory.WriteU16(c.V0 + 0x2u, (ushort)c.A0);
                    c.A0 = c.A0 + 0x4u;
                    c.A0 = c.A0 << 16;
                    c.V0 = memory.ReadU32(c.S3 + 0x0u);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801A0DB8;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.SP + 0x10u);
                    c.V0 = c.V0 & 0x1u;
                    if (c.V0 != 0)
                    {
                        c.V1 = 0x80070000u;
                        c.V1 = memory.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = memory.ReadU32(c.V1 + 0xCu);
                        c.S2 = 0x40u;
                        if ((int)c.V0 <= 0)
                        {
                            c.S0 = 0x1u;
                            c.V0 = 0u - c.V0;
                            memory.WriteU32(c.V1 + 0xCu, c.V0);
                        }
                        else
                        {
                            c.S0 = 0x0u;
                        }

                        MoveVelocityYToX(c, memory);
                    }
                }
            }
        }

        // S1 is the first probe's first halfword, or 0 when it found nothing. Later tests override
        // earlier ones, so S4 is 0xC for bit 0x2000, else 8 for 0x1000, else 4 for 0x8000, else 0.
        // S5 is 0x10 for 0x4000, else 0x20 for 0x800, else 0. Each next mask is computed on both
        // arms so the following if can test V0.
        c.V0 = c.S1 & 0x8000u;
        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x1000u;
        }
        else
        {
            c.V0 = c.S1 & 0x1000u;
            c.S4 = 0x4u;
        }

        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x2000u;
        }
        else
        {
            c.V0 = c.S1 & 0x2000u;
            c.S4 = 0x8u;
        }

        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x800u;
        }
        else
        {
            c.V0 = c.S1 & 0x800u;
            c.S4 = 0xCu;
        }

        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x4000u;
        }
        else
        {
            c.V0 = c.S1 & 0x4000u;
            c.S5 = 0x20u;
        }

        if (c.V0 == 0)
        {
            c.V0 = c.S0 + c.S2;
        }
        else
        {
            c.V0 = c.S0 + c.S2;
            c.S5 = 0x10u;
        }

        // Example: direction 1, first halfword 0x9000, and a second probe with bit 1 set and
        // offset 8 = 5. That gives S0 = 2, S2 = 0x40, S4 = 8 (0x1000 overrides 0x8000) and S5 = 0,
        // so V0 = 0x4A.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = (byte)c.S0;
        // S0 is restored after the sum, so the result survives only in V0.
        c.RA = memory.ReadU32(c.SP + 0x50u);
        c.S5 = memory.ReadU32(c.SP + 0x4Cu);
        c.S4 = memory.ReadU32(c.SP + 0x48u);
        c.S3 = memory.ReadU32(c.SP + 0x44u);
        c.S2 = memory.ReadU32(c.SP + 0x40u);
        c.S1 = memory.ReadU32(c.SP + 0x3Cu);
        c.S0 = memory.ReadU32(c.SP + 0x38u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Reads the shared object pointer from the same fixed address, moves the offset-8 word into
    /// offset 12 and leaves 0 at offset 8. The previous offset-12 value is discarded.
    /// </summary>
    private static void MoveVelocityXToY(CpuContext c, PSMemory memory)
    {
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
        c.V1 = memory.ReadU32(c.V0 + 0x8u);
        memory.WriteU32(c.V0 + 0x8u, 0u);
        memory.WriteU32(c.V0 + 0xCu, c.V1);
    }

    /// <summary>
    /// Like MoveVelocityXToY, but stores the two's-complement negation. Example: offset 8 = 5
    /// leaves offset 12 = 0xFFFFFFFB (−5) and offset 8 = 0.
    /// </summary>
    private static void NegateVelocityXIntoY(CpuContext c, PSMemory memory)
    {
        c.V1 = 0x80070000u;
        c.V1 = memory.ReadU32(c.V1 - 0x3C48u);
        c.V0 = memory.ReadU32(c.V1 + 0x8u);
        memory.WriteU32(c.V1 + 0x8u, 0u);
        c.V0 = 0u - c.V0;
        memory.WriteU32(c.V1 + 0xCu, c.V0);
    }

    /// <summary>
    /// The reverse move: offset 12 goes unchanged into offset 8, and offset 12 becomes 0.
    /// </summary>
    private static void MoveVelocityYToX(CpuContext c, PSMemory memory)
    {
        c.V0 = 0x80070000u;
        c.V0 = memory.ReadU32(c.V0 - 0x3C48u);
        c.V1 = memory.ReadU32(c.V0 + 0xCu);
        memory.WriteU32(c.V0 + 0xCu, 0u);
        memory.WriteU32(c.V0 + 0x8u, c.V1);
    }

    /// <summary>
    /// Negates offset 12 into offset 8 and zeroes offset 12.
    /// </summary>
    private static void NegateVelocityYIntoX(CpuContext c, PSMemory memory)
    {
        c.V1 = 0x80070000u;
        c.V1 = memory.ReadU32(c.V1 - 0x3C48u);
        c.V0 = memory.ReadU32(c.V1 + 0xCu);
        memory.WriteU32(c.V1 + 0xCu, 0u);
        c.V0 = 0u - c.V0;
        memory.WriteU32(c.V1 + 0x8u, c.V0);
    }

    /// <summary>
    /// Updates the entity whose address is in A0. When its halfword at 0x2C is 0 it runs setup;
    /// otherwise it advances a counter at 0x52 and destroys the entity once the counter reaches 37.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_EntityIntenseExplosion(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20u, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0)
        {
            // Setup passes 0x80180478 to RBO4_InitializeEntity before writing any field, so the
            // values below land after that call.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x478u;
            c.RA = 0x801A0F10;
            RBO4_InitializeEntity(c, m);
            c.V0 = 0x8170u;
            memory.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
            c.V0 = 0x5u;
            memory.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
            c.V0 = 0x1u;
            memory.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
            // Any bit in 0xF0 of offset 0x30 switches offset 0x16 to 0x8195 and byte 0x18 to 0x10.
            // A nonzero high byte replaces offset 0x24 before 8 is added. Example: 0x0312 gives
            // 0x8195, 0x10 and offset 0x24 = 3 + 8 = 11; 0x0002 keeps 0x8170 and 0x30 and just
            // adds 8.
            c.V0 = memory.ReadU16(c.S0 + 0x30u);
            c.V1 = 0x30u;
            c.V0 = c.V0 & 0xF0u;
            if (c.V0 == 0)
            {
                memory.WriteU8(c.S0 + 0x18u, (byte)c.V1);
            }
            else
            {
                memory.WriteU8(c.S0 + 0x18u, (byte)c.V1);
                c.V0 = 0x8195u;
                memory.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                c.V0 = 0x10u;
                memory.WriteU8(c.S0 + 0x18u, (byte)c.V0);
            }

            c.V0 = memory.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 & 0xFF00u;
            if (c.V0 == 0)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                memory.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
            }

            c.V0 = memory.ReadU16(c.S0 + 0x24u);
            c.V0 = c.V0 + 0x8u;
            memory.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
        }
        else
        {
            // Each call increments offset 0x52 and lowers the word at offset 4 by 0x4000. On even
            // counts it also raises offset 0x56, so offset 0x56 grows once every two calls.
            c.V0 = memory.ReadU16(c.S0 + 0x52u);
            c.V0 = c.V0 + 0x1u;
            memory.WriteU16(c.S0 + 0x52u, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S0 + 0x4u);
            c.V1 = memory.ReadU16(c.S0 + 0x52u);
            c.V0 = c.V0 - 0x4000u;
            c.V1 = c.V1 & 0x1u;
            if (c.V1 != 0)
            {
                memory.WriteU32(c.S0 + 0x4u, c.V0);
            }
            else
            {
                memory.WriteU32(c.S0 + 0x4u, c.V0);
                c.V0 = memory.ReadU16(c.S0 + 0x56u);
                c.V0 = c.V0 + 0x1u;
                memory.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
            }

            // The counter is compared as signed. Starting from 0, the entity is destroyed on the
            // 37th call, by which time offset 4 has dropped by 37 × 0x4000 = 0x94000.
            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x52u);
            c.V0 = (int)c.V0 < 0x25 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801A0FCC;
                DestroyEntity_rbo4(c, m);
            }
        }

        c.RA = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Same two-phase pattern, but setup ends by incrementing offset 0x2C. That value is read after
    /// RBO4_InitializeEntity returns, so later calls take the update branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_InitializeUnkEntity(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20u, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x478u;
            c.RA = 0x801A1010;
            RBO4_InitializeEntity(c, m);
            c.V0 = 0xF0u;
            memory.WriteU8(c.S0 + 0x6Cu, (byte)c.V0);
            c.V0 = 0x1A0u;
            memory.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
            memory.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            c.V0 = 0x8u;
            memory.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
            c.V0 = 0x1u;
            memory.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 0x24u);
            // An offset 0x30 of 0 selects 0x8160 for offset 0x16; any other value is copied there
            // as it is. Offset 0x24 gains 0x10 either way.
            c.V1 = memory.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 + 0x10u;
            if (c.V1 == 0)
            {
                memory.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                c.V0 = 0x8160u;
                memory.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
            }
            else
            {
                memory.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + 0x30u);
                memory.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
            }

            c.V0 = memory.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 0x1u;
            memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
        }
        else
        {
            // The update calls func_8019C5D8 with the entity still in A0. It then runs
            // RBO4_AnimateEntity on the data at 0x80181218 with the entity in A1, and a zero V0
            // destroys the entity.
            c.RA = 0x801A1078;
            func_8019C5D8(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1218u;
            c.A1 = c.S0;
            c.RA = 0x801A1088;
            RBO4_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801A1098;
                DestroyEntity_rbo4(c, m);
            }
        }

        c.RA = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// A0 is an id, A1 a source entity and A2 the target. The target goes through
    /// DestroyEntity_rbo4 first, then takes the id at 0x26, a table word at 0x28, halfwords copied
    /// from the source and the constant 0xCD002000 at 0x34.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_MakeEntityFromId(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        memory.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A2;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 28u, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801A10D4;
        DestroyEntity_rbo4(c, m);
        memory.WriteU16(c.S1 + 0x26u, (ushort)c.S0);
        // The table at 0x801803EC is indexed by the id's low 16 bits times 4. Example: id 3 gives
        // index 12, so the word is read from 0x801803F8.
        c.S0 = c.S0 & 0xFFFFu;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.S0;
        c.V0 = memory.ReadU32(c.At + 0x3ECu);
        memory.WriteU32(c.S1 + 0x28u, c.V0);
        c.V0 = memory.ReadU16(c.S2 + 0x2u);
        memory.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 0x6u);
        memory.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 0x5Au);
        memory.WriteU16(c.S1 + 0x5Au, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 0x24u);
        c.V1 = 0xCD000000u;
        memory.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 0x54u);
        c.V1 = c.V1 | 0x2000u;
        memory.WriteU32(c.S1 + 0x34u, c.V1);
        memory.WriteU16(c.S1 + 0x54u, (ushort)c.V0);
        // If bit 0x8000 of the source's offset 0x16 is set, the target's 0x16 takes the source's
        // offset 0x6A instead.
        c.V1 = memory.ReadU16(c.S2 + 0x16u);
        c.V0 = c.V1 & 0x8000u;
        if (c.V0 == 0)
        {
            memory.WriteU16(c.S1 + 0x16u, (ushort)c.V1);
        }
        else
        {
            c.V0 = memory.ReadU16(c.S2 + 0x6Au);
            memory.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
        }

        c.RA = memory.ReadU32(c.SP + 0x1Cu);
        c.S2 = memory.ReadU32(c.SP + 0x18u);
        c.S1 = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Draws two random values once, then makes six allocation attempts. Each attempt passes
    /// 0x8007D858 in A0 and that address plus 0x1780 in A1. Each allocated entity is set up by
    /// RBO4_CreateEntityFromEntity with 2 and the shared object pointer, then stamped with a
    /// countdown byte and both random values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_MakeExplosions(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 48u;
        memory.WriteU32(c.SP + 40u, c.RA);
        memory.WriteU32(c.SP + 36u, c.S5);
        memory.WriteU32(c.SP + 32u, c.S4);
        memory.WriteU32(c.SP + 28u, c.S3);
        memory.WriteU32(c.SP + 24u, c.S2);
        memory.WriteU32(c.SP + 20u, c.S1);
        memory.WriteU32(c.SP + 16u, c.S0);
        c.RA = 0x801A1198;
        Random_rbo4(c, m);
        // S4 is 0..3. S3 = (r & 0xF) × 0x100 − 0x800, stored as 16 bits from −0x800 to 0x700.
        // Example: 5 gives 0xFD00 (−0x300). All six entities receive the same S3 and S4.
        c.S4 = c.V0 & 0x3u;
        c.RA = 0x801A11A0;
        Random_rbo4(c, m);
        c.V0 = c.V0 & 0xFu;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 0x800u;
        c.S1 = 0u;
        c.S2 = 0x80080000u;
        c.S2 = c.S2 - 0x27A8u;
        c.S5 = 0x6u;
        c.A0 = c.S2;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A1 = c.S2 + 0x1780u;
            c.RA = 0x801A11C8;
            RBO4_AllocEntity(c, m);
            c.S0 = c.V0;
            // A failed allocation (V0 = 0) skips setup but still uses up one of the six attempts,
            // so fewer than six entities may be made.
            if (c.S0 == 0)
            {
                c.A0 = 0x2u;
            }
            else
            {
                c.A0 = 0x2u;
                c.A1 = 0x80070000u;
                c.A1 = memory.ReadU32(c.A1 - 0x3C48u);
                c.A2 = c.S0;
                c.RA = 0x801A11E4;
                RBO4_CreateEntityFromEntity(c, m);
                // Byte 0x85 gets 6 − i: 6 on the first attempt down to 1 on the sixth. A value is
                // skipped when its attempt fails.
                c.V0 = c.S5 - c.S1;
                memory.WriteU8(c.S0 + 0x85u, (byte)c.V0);
                memory.WriteU16(c.S0 + 0x80u, (ushort)c.S3);
                memory.WriteU8(c.S0 + 0x84u, (byte)c.S4);
            }

            c.S1 = c.S1 + 0x1u;
            c.V0 = c.S1 < 0x6u ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }

            // A0 is reset before each attempt because both branches above leave 2 in it.
            c.A0 = c.S2;
        }

        // A0 is left holding 0x8007D858 on return.
        c.A0 = c.S2;
        c.RA = memory.ReadU32(c.SP + 0x28u);
        c.S5 = memory.ReadU32(c.SP + 0x24u);
        c.S4 = memory.ReadU32(c.SP + 0x20u);
        c.S3 = memory.ReadU32(c.SP + 0x1Cu);
        c.S2 = memory.ReadU32(c.SP + 0x18u);
        c.S1 = memory.ReadU32(c.SP + 0x14u);
        c.S0 = memory.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 48u;
    }
}
