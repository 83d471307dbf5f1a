/*
 * Runs one update of the record whose address arrives in A0. It works on emulated memory through
 * PSMemory inside a 72-byte stack frame that saves S0, S1 and RA. A pre-check of the byte at +72
 * and the word at +52 can force step 1. The halfword at +44 then selects the work: step 0
 * initializes and falls into the step 1 move code, step 1 moves, probes and may switch to step 2
 * or destroy the record, and step 2 probes, adjusts +8 and +30, animates and may return to step 1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rcat
    {
        /// <summary>
        /// Arguments and results travel in CpuContext registers, not C# parameters: A0 carries the
        /// record address on entry and nothing is returned. S0 and S1 are restored before leaving,
        /// so the caller's values survive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySalomeCat(CpuContext c, IMemory m)
        {
            // The explicit cast requires the memory passed in to be a PSMemory; any other IMemory
            // throws InvalidCastException.
            PSMemory _ = (PSMemory)m;
            // Frame layout: SP+16 up to SP+47 is the result block that the probe routine fills,
            // with halfwords read back at +36, +40 and +44. SP+56, +60 and +64 hold S0, S1 and RA,
            // and the epilogue restores from the same slots, so the frame size and these offsets
            // must change together.
            c.SP -= 72u;
            _.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            _.WriteU32(c.SP + 64u, c.RA);
            _.WriteU32(c.SP + 60u, c.S1);
            // Bit 256 of the word at +52 is treated as setting the low two flag bits, so such a
            // record takes the forced path below even when the byte at +72 is zero.
            c.V0 = _.ReadU32(c.S0 + 52u);
            c.V1 = _.ReadU8(c.S0 + 72u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V1 = c.V1 | 3u;
            }

            // A nonzero flag byte without bit 128 writes 1 to +157. Unless the step is already 1,
            // it also sets the word at +12 to 0xfffe0000 (-131072 signed) and calls SetStep_rcat
            // with 1. The step is reread from +44 afterwards, so the dispatch below sees whatever
            // SetStep_rcat left there.
            if (c.V1 == 0u)
            {
                c.V0 = c.V1 & 128u;
            }
            else
            {
                c.V0 = c.V1 & 128u;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V1 = _.ReadU16(c.S0 + 44u);
                    _.WriteU8(c.S0 + 157u, (byte)c.V0);
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0xfffe0000u;
                    }
                    else
                    {
                        c.V0 = 0xfffe0000u;
                        _.WriteU32(c.S0 + 12u, c.V0);
                        c.A0 = 1u;
                        c.RA = 0x801c1860u;
                        SetStep_rcat(c, m);
                    }
                }
            }

            // Dispatch on the step halfword: 1 runs the move code, 0 initializes and then also
            // runs the move code in the same call, 2 runs the turn code, and any other value goes
            // straight to the epilogue. The signed less-than-2 test works on a zero-extended
            // halfword, so values run from 0 to 65535 and never count as negative.
            c.V1 = _.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            bool moveStep = false;
            bool turnStep = false;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                moveStep = true;
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        // Initialization passes 0x80180000 + 4252 (0x8018109C) to
                        // InitializeEntity_rcat, then sets +66 to 7 and bit value 4 in the byte at
                        // +25.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 4252u;
                        c.RA = 0x801c18acu;
                        InitializeEntity_rcat(c, m);
                        c.V0 = 7u;
                        _.WriteU16(c.S0 + 66u, (ushort)c.V0);
                        c.V0 = _.ReadU8(c.S0 + 25u);
                        c.V1 = _.ReadU16(c.S0 + 20u);
                        c.V0 = c.V0 | 4u;
                        // The word at +8 starts at +0x8000 when the halfword at +20 is nonzero and
                        // at -0x8000 (0xffff8000) when it is zero.
                        if (c.V1 == 0u)
                        {
                            _.WriteU8(c.S0 + 25u, (byte)c.V0);
                            c.V0 = 0xffff8000u;
                        }
                        else
                        {
                            _.WriteU8(c.S0 + 25u, (byte)c.V0);
                            c.V0 = 32768u;
                        }

                        _.WriteU32(c.S0 + 8u, c.V0);
                        // The word at +12 and the flag byte at +156 start at zero, so the first
                        // probes use the short offset of 2. When +158 is nonzero, the halfword at
                        // +62 is multiplied by 4 through a shift, and results above 65535 wrap
                        // when truncated to 16 bits.
                        c.V0 = _.ReadU8(c.S0 + 158u);
                        _.WriteU32(c.S0 + 12u, 0u);
                        if (c.V0 == 0u)
                        {
                            _.WriteU8(c.S0 + 156u, (byte)0);
                        }
                        else
                        {
                            _.WriteU8(c.S0 + 156u, (byte)0);
                            c.V0 = _.ReadU16(c.S0 + 62u);
                            c.V0 = c.V0 << 2;
                            _.WriteU16(c.S0 + 62u, (ushort)c.V0);
                        }

                        moveStep = true;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        turnStep = true;
                    }
                }
            }

            // Move code: after MoveEntity_rcat, +30 is cleared and +86 gets 47, or 56 when +158 is
            // set.
            if (moveStep)
            {
                c.RA = 0x801c1900u;
                MoveEntity_rcat(c, m);
                c.V0 = _.ReadU8(c.S0 + 158u);
                if (c.V0 == 0u)
                {
                    _.WriteU16(c.S0 + 30u, (ushort)0);
                    c.V0 = 47u;
                }
                else
                {
                    _.WriteU16(c.S0 + 30u, (ushort)0);
                    c.V0 = 56u;
                }

                _.WriteU16(c.S0 + 86u, (ushort)c.V0);
                // The word at +8 is recomputed after MoveEntity_rcat: 0x8000 when +20 is nonzero,
                // else 0xffff8000 (-0x8000).
                c.V0 = _.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 32768u;
                }
                else
                {
                    c.V0 = 32768u;
                    c.V0 = 0xffff8000u;
                }

                _.WriteU32(c.S0 + 8u, c.V0);
                // The word at +12 grows by 6144 on each move frame, for example 0, then 6144, then
                // 12288, until a counted downward hit clears it. With +157 set, +86 becomes 48 (57
                // if +158 is set) and +8 is negated, so the sideways probe below looks to the
                // other side.
                c.V0 = _.ReadU32(c.S0 + 12u);
                c.V1 = _.ReadU8(c.S0 + 157u);
                c.V0 = c.V0 + 6144u;
                if (c.V1 == 0u)
                {
                    _.WriteU32(c.S0 + 12u, c.V0);
                }
                else
                {
                    _.WriteU32(c.S0 + 12u, c.V0);
                    c.V0 = 48u;
                    _.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.V0 = _.ReadU32(c.S0 + 8u);
                    c.V1 = _.ReadU8(c.S0 + 158u);
                    c.V0 = 0u - c.V0;
                    if (c.V1 == 0u)
                    {
                        _.WriteU32(c.S0 + 8u, c.V0);
                    }
                    else
                    {
                        _.WriteU32(c.S0 + 8u, c.V0);
                        c.V0 = 57u;
                        _.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    }
                }

                // Sideways probe: a positive word at +8 probes at the signed x from +2 plus the
                // offset, otherwise at x minus the offset. The offset is 2 while +156 is zero and
                // 8 once any bit of +156 is set. The signed halfword at +6 is the second
                // coordinate.
                bool bounce = false;
                c.A0 = (uint)(short)_.ReadU16(c.S0 + 2u);
                c.V0 = _.ReadU32(c.S0 + 8u);
                c.A1 = (uint)(short)_.ReadU16(c.S0 + 6u);
                if ((int)c.V0 > 0)
                {
                    c.V0 = _.ReadU8(c.S0 + 156u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.A0 + 2u;
                    }
                    else
                    {
                        c.A0 = c.A0 + 8u;
                    }

                    c.A2 = c.SP + 16u;
                    c.V0 = 0x80040000u;
                    // The probe routine's address is fetched from 0x80040000 - 14404 before every
                    // call and run through Dispatcher.Call, with A2 pointing at the result block
                    // and A3 zero.
                    c.V0 = _.ReadU32(c.V0 - 14404u);
                    c.A3 = 0u;
                    c.RA = 0x801c19b8u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Bit value 1 of the first result word decides the outcome. If it is clear,
                    // bit value 1 of +156 is set. If it is set, a bounce happens only when that
                    // +156 bit is already set, so contact is ignored until the probe has reported
                    // clear at least once.
                    c.V0 = _.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = _.ReadU8(c.S0 + 156u);
                        c.V0 = c.V0 | 1u;
                        _.WriteU8(c.S0 + 156u, (byte)c.V0);
                    }
                    else
                    {
                        c.V0 = _.ReadU8(c.S0 + 156u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = _.ReadU16(c.S0 + 2u);
                            // The positive-side probe takes its correction from the result
                            // halfword at SP+36, the negative-side probe from SP+44.
                            c.A0 = _.ReadU16(c.SP + 36u);
                            bounce = true;
                        }
                    }
                }
                else
                {
                    c.V0 = _.ReadU8(c.S0 + 156u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.A0 - 2u;
                    }
                    else
                    {
                        c.A0 = c.A0 - 8u;
                    }

                    c.A2 = c.SP + 16u;
                    c.V0 = 0x80040000u;
                    c.V0 = _.ReadU32(c.V0 - 14404u);
                    c.A3 = 0u;
                    c.RA = 0x801c1a24u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = _.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = _.ReadU8(c.S0 + 156u);
                        c.V0 = c.V0 | 1u;
                        _.WriteU8(c.S0 + 156u, (byte)c.V0);
                    }
                    else
                    {
                        c.V0 = _.ReadU8(c.S0 + 156u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = _.ReadU16(c.S0 + 2u);
                            c.A0 = _.ReadU16(c.SP + 44u);
                            bounce = true;
                        }
                    }
                }

                // Bounce: the chosen result halfword is added to x at +2, stored as 16 bits, and
                // the word at +8 is negated, for example 0x8000 becomes 0xffff8000.
                if (bounce)
                {
                    c.V1 = _.ReadU32(c.S0 + 8u);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 0u - c.V1;
                    _.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    _.WriteU32(c.S0 + 8u, c.V1);
                }

                // Downward probe at the signed y from +6 plus 8 once bit value 2 of +156 is set,
                // else plus 2. The signed x is the first coordinate.
                c.V0 = _.ReadU8(c.S0 + 156u);
                c.A0 = (uint)(short)_.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 & 2u;
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)(short)_.ReadU16(c.S0 + 6u);
                    c.A1 = c.V0 + 8u;
                }
                else
                {
                    c.V0 = (uint)(short)_.ReadU16(c.S0 + 6u);
                    c.A1 = c.V0 + 2u;
                }

                c.A2 = c.SP + 16u;
                c.V0 = 0x80040000u;
                c.V0 = _.ReadU32(c.V0 - 14404u);
                c.A3 = 0u;
                c.RA = 0x801c1ac0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = _.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                // A hit counts only after bit value 2 of +156 was set by an earlier clear result.
                // A clear result sets that bit instead.
                if (c.V0 != 0u)
                {
                    c.V0 = _.ReadU8(c.S0 + 156u);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 != 0u)
                    {
                        bool destroyed = false;
                        // On a counted hit, +12 is zeroed and y is moved by the result halfword at
                        // SP+40, truncated to 16 bits.
                        c.V0 = _.ReadU16(c.SP + 40u);
                        c.V1 = _.ReadU16(c.S0 + 6u);
                        c.A0 = _.ReadU8(c.S0 + 157u);
                        _.WriteU32(c.S0 + 12u, 0u);
                        c.V1 = c.V1 + c.V0;
                        // With +157 set and bit 256 of +52 set, the code calls
                        // PlaySfxPositional_rcat with 1683 and AllocEntity_rcat with 0x8007D858
                        // and 0x8007EFD8. For a nonzero result it calls
                        // CreateEntityFromEntity_rcat with 2, this record and the new one, and
                        // sets +48 of the new one to 1. It then calls DestroyEntity_rcat on this
                        // record; a zero from AllocEntity_rcat only skips the creation.
                        if (c.A0 == 0u)
                        {
                            _.WriteU16(c.S0 + 6u, (ushort)c.V1);
                        }
                        else
                        {
                            _.WriteU16(c.S0 + 6u, (ushort)c.V1);
                            c.V0 = _.ReadU32(c.S0 + 52u);
                            c.V0 = c.V0 & 256u;
                            if (c.V0 == 0u)
                            {
                                _.WriteU8(c.S0 + 157u, (byte)0);
                            }
                            else
                            {
                                _.WriteU8(c.S0 + 157u, (byte)0);
                                c.A0 = 1683u;
                                c.RA = 0x801c1b20u;
                                PlaySfxPositional_rcat(c, m);
                                c.A0 = 0x80080000u;
                                c.A0 = c.A0 - 10152u;
                                c.A1 = c.A0 + 6016u;
                                c.RA = 0x801c1b30u;
                                AllocEntity_rcat(c, m);
                                c.S1 = c.V0;
                                if (c.S1 == 0u)
                                {
                                    c.A0 = 2u;
                                }
                                else
                                {
                                    c.A0 = 2u;
                                    c.A1 = c.S0;
                                    c.A2 = c.S1;
                                    c.RA = 0x801c1b48u;
                                    CreateEntityFromEntity_rcat(c, m);
                                    c.V0 = 1u;
                                    _.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                }

                                c.A0 = c.S0;
                                c.RA = 0x801c1b58u;
                                DestroyEntity_rcat(c, m);
                                destroyed = true;
                            }
                        }

                        // Every other counted hit, including +157 set without bit 256, calls
                        // PlaySfxPositional_rcat with 1612 and SetStep_rcat with 2, after clearing
                        // +157 where it was set. The destroy path skips this, so nothing writes to
                        // the record after DestroyEntity_rcat.
                        if (!destroyed)
                        {
                            c.A0 = 1612u;
                            c.RA = 0x801c1b68u;
                            PlaySfxPositional_rcat(c, m);
                            c.A0 = 2u;
                            c.RA = 0x801c1d58u;
                            SetStep_rcat(c, m);
                        }
                    }
                }
                else
                {
                    c.V0 = _.ReadU8(c.S0 + 156u);
                    c.V0 = c.V0 | 2u;
                    _.WriteU8(c.S0 + 156u, (byte)c.V0);
                }
            }
            else if (turnStep)
            {
                // Turn code: +8 becomes 0x20000 when +20 is nonzero, else 0xfffe0000 (-0x20000),
                // and one probe is made at x and y+8.
                c.V0 = _.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 131072u;
                }
                else
                {
                    c.V0 = 131072u;
                    c.V0 = 0xfffe0000u;
                }

                _.WriteU32(c.S0 + 8u, c.V0);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)_.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)_.ReadU16(c.S0 + 6u);
                c.V0 = 0x80040000u;
                c.V0 = _.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 + 8u;
                c.RA = 0x801c1bc0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The result word picks a case in S1. Bit value 1 set with bit 32768 clear gives
                // 1. Bit 32768 set gives 2 or 4, chosen by bit 16384 and +20 together: for
                // example, bit 16384 set with +20 zero gives 2, and with +20 nonzero gives 4. The
                // reverse holds when bit 16384 is clear.
                c.V1 = _.ReadU32(c.SP + 16u);
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 & 32768u;
                }
                else
                {
                    c.V0 = c.V1 & 32768u;
                    if (c.V0 == 0u)
                    {
                        c.S1 = 1u;
                    }
                    else
                    {
                        c.S1 = 1u;
                        c.V0 = c.V1 & 16384u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = _.ReadU16(c.S0 + 20u);
                            if (c.V0 == 0u)
                            {
                                c.S1 = 2u;
                            }
                            else
                            {
                                c.S1 = 2u;
                                c.S1 = 4u;
                            }
                        }
                        else
                        {
                            c.V0 = _.ReadU16(c.S0 + 20u);
                            if (c.V0 == 0u)
                            {
                                c.S1 = 4u;
                            }
                            else
                            {
                                c.S1 = 4u;
                                c.S1 = 2u;
                            }
                        }
                    }
                }

                // Case 2 removes half of +8, rounding toward zero: 0x20000 becomes 0x10000 and
                // -0x20000 becomes -0x10000. +30 gets 512, then 256 if result bit 4096 is set,
                // then 128 if bit 8192 is set, with the last match winning. Every other case
                // zeroes +30 first.
                c.V0 = 2u;
                if (c.S1 != c.V0)
                {
                    _.WriteU16(c.S0 + 30u, (ushort)0);
                }
                else
                {
                    _.WriteU16(c.S0 + 30u, (ushort)0);
                    c.V1 = _.ReadU32(c.S0 + 8u);
                    c.V0 = 512u;
                    _.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V0 = c.V1 + c.V0;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V1 = c.V1 - c.V0;
                    _.WriteU32(c.S0 + 8u, c.V1);
                    c.V0 = _.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 4096u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 256u;
                    }
                    else
                    {
                        c.V0 = 256u;
                        _.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    }

                    c.V0 = _.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 8192u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 128u;
                    }
                    else
                    {
                        c.V0 = 128u;
                        _.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    }
                }

                // Case 4 adds an eighth of +8, rounding toward zero through the +7 bias for
                // negatives: 0x20000 becomes 0x24000 and -0x20000 becomes -0x24000. +30 gets -512,
                // then -256 or -128 under the same two result bits.
                c.V0 = 4u;
                if (c.S1 == c.V0)
                {
                    c.V1 = _.ReadU32(c.S0 + 8u);
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 7u;
                    }

                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V0 = c.V0 + c.V1;
                    _.WriteU32(c.S0 + 8u, c.V0);
                    c.V0 = 0xfffffe00u;
                    _.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    c.V0 = _.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 4096u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0xffffff00u;
                    }
                    else
                    {
                        c.V0 = 0xffffff00u;
                        _.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    }

                    c.V0 = _.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 8192u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0xffffff80u;
                    }
                    else
                    {
                        c.V0 = 0xffffff80u;
                        _.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    }
                }

                // AnimateEntity_rcat receives 0x8018224C, or 0x8018225C when +158 is set, plus
                // this record in A1. A zero return leads to PlaySfxPositional_rcat with 1725.
                c.V0 = _.ReadU8(c.S0 + 158u);
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 8780u;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 8796u;
                }

                c.A1 = c.S0;
                c.RA = 0x801c1cf8u;
                AnimateEntity_rcat(c, m);
                c.V1 = c.V0;
                if (c.V1 == 0u)
                {
                    c.A0 = 1725u;
                    c.RA = 0x801c1d0cu;
                    PlaySfxPositional_rcat(c, m);
                }

                // UnkCollisionFunc2_rcat with 0x80182190 returns a code in V0. A code of 255
                // toggles bit value 1 of +20, which for values 0 and 1 swaps the sign the next
                // turn frame gives +8. A code of 128 sets +12 to -0x20000 and calls SetStep_rcat
                // with 1, and at most one of the two applies per call.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 8592u;
                c.RA = 0x801c1d1cu;
                UnkCollisionFunc2_rcat(c, m);
                c.S1 = c.V0;
                c.V0 = 255u;
                if (c.S1 != c.V0)
                {
                    c.V0 = 128u;
                }
                else
                {
                    c.V0 = 128u;
                    c.V0 = _.ReadU16(c.S0 + 20u);
                    c.V0 = c.V0 ^ 1u;
                    _.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = 128u;
                }

                if (c.S1 != c.V0)
                {
                    c.V0 = 0xfffe0000u;
                }
                else
                {
                    c.V0 = 0xfffe0000u;
                    _.WriteU32(c.S0 + 12u, c.V0);
                    c.A0 = 1u;
                    c.RA = 0x801c1d58u;
                    SetStep_rcat(c, m);
                }
            }

            // Every path, including the destroy path, ends here, since no branch returns early.
            // RA, S1 and S0 are reloaded from their slots before the 72-byte frame is released.
            c.RA = _.ReadU32(c.SP + 64u);
            c.S1 = _.ReadU32(c.SP + 60u);
            c.S0 = _.ReadU32(c.SP + 56u);
            c.SP += 72u;
        }
    }
}
