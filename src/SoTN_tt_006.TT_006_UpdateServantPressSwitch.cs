/*
 * Runs two cooperating entity updates that share state through fixed global words relative to one
 * shared base. TT_006_UpdateSubentitySwitch, on its step 0, stores its own entity address in the
 * global at −31572 and clears the flag at −31568. TT_006_UpdateServantPressSwitch reads that
 * address on each call, eases its own position toward the partner's with a sine bob, and runs a
 * step machine on the halfword at +44. When the servant's word at +76 matches a table word and its
 * halfword at +80 is 8, it sets the −31568 flag, and that flag lets the partner leave its waiting
 * step. Both methods take the entity address in A0, keep it in S0, and save S0 and RA in a stack
 * frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_006
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_006_UpdateServantPressSwitch(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 - 31576u);
        // Opens a 32-byte frame with S0 at +24 and RA at +28; the epilogue at the end reloads both
        // and pops the frame.
        c.SP -= 32u;
        a.WriteU32(c.SP + 24u, c.S0);
        c.S0 = c.A0;
        // While the global word at −31576 is nonzero, the halfword at +36 is set to a global
        // halfword minus 2 on every call.
        if (c.V0 != 0u)
        {
            a.WriteU32(c.SP + 28u, c.RA);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13308u);
            c.V0 -= 2u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
        }
        else
        {
            a.WriteU32(c.SP + 28u, c.RA);
        }

        c.V1 = 2149056512u;
        c.V1 = a.ReadU32(c.V1 - 31572u);
        // Partner entity address, registered by TT_006_UpdateSubentitySwitch; when it is zero, the
        // movement block is skipped and the position is left unchanged.
        if (c.V1 != 0u)
        {
            c.A0 = a.ReadU16(c.S0 + 148u);
            // The partner's two position words are copied to globals −31748 and −31744, and later
            // steps measure distance against these copies.
            c.V0 = a.ReadU32(c.V1);
            c.V1 = a.ReadU32(c.V1 + 4u);
            c.A0 += 64u;
            // The angle at +148 advances by 64 per call and wraps at 4096, so 4080 becomes 48.
            c.A0 &= 4095u;
            c.At = 2149056512u;
            a.WriteU32(c.At - 31748u, c.V0);
            c.At = 2149056512u;
            a.WriteU32(c.At - 31744u, c.V1);
            a.WriteU16(c.S0 + 148u, (ushort)c.A0);
            c.RA = 2149013076u;
            SoTN_main.rsin(c, m);
            // The sine result, shifted left by 7, is added to the copied second coordinate, so the
            // target bobs around the partner's position.
            c.V0 <<= 7;
            c.A0 = 2149056512u;
            c.A0 = a.ReadU32(c.A0 - 31744u);
            c.V1 = 2149056512u;
            c.V1 = a.ReadU32(c.V1 - 31748u);
            c.A1 = a.ReadU32(c.S0);
            c.V0 += c.A0;
            c.V1 -= c.A1;
            c.A0 = a.ReadU32(c.S0 + 4u);
            // Velocity is the arithmetic-shifted gap divided by 32: a target 3200 ahead of a
            // position of 0 gives 100, and a target behind gives a negative value.
            c.V1 = (uint)((int)c.V1 >> 5);
            a.WriteU32(c.S0 + 8u, c.V1);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.At = 2149056512u;
            a.WriteU32(c.At - 31744u, c.V0);
            c.V0 -= c.A0;
            c.V0 = (uint)((int)c.V0 >> 5);
            a.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.A0 = a.ReadU32(c.S0 + 8u);
            c.A1 = a.ReadU32(c.S0 + 12u);
            // Position advances by the new velocity, so each call closes about 1/32 of the
            // remaining gap.
            c.V0 += c.A0;
            c.V1 += c.A1;
            a.WriteU32(c.S0, c.V0);
            a.WriteU32(c.S0 + 4u, c.V1);
        }

        c.V1 = a.ReadU16(c.S0 + 44u);
        // Only steps 0 to 4 index the jump table; step 5 or higher skips the whole state block.
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2148990976u;
            c.At += c.V0;
            // Each table entry is a 4-byte code address, and it is matched against known handler
            // addresses to choose the branch.
            c.V0 = a.ReadU32(c.At + 10216u);
            uint target = c.V0;
            if (target == 2149013216u)
            {
                c.A0 = c.S0;
                c.RA = 2149013224u;
                TT_006_ExecuteAbilityInitialize_tt_003(c, m);
            }
            else if (target == 2149013232u)
            {
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 - 31748u);
                c.V1 = a.ReadU32(c.S0);
                c.V0 -= c.V1;
                // Only the upper 16 bits of each difference are squared, which keeps the squares
                // small: a dx of 3 and a dy of 4 give a sum of 25.
                c.V0 = (uint)((int)c.V0 >> 16);
                long e = (long)((int)c.V0) * (long)((int)c.V0);
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 - 31744u);
                c.V1 = a.ReadU32(c.S0 + 4u);
                c.A0 = c.LO;
                c.V0 -= c.V1;
                c.V0 = (uint)((int)c.V0 >> 16);
                long f = (long)((int)c.V0) * (long)((int)c.V0);
                c.LO = (uint)f;
                c.HI = (uint)(f >> 32);
                c.V0 = a.ReadU32(c.S0 + 8u);
                // The flag at +20 becomes 1 when the x velocity is zero or negative, and 0 when it
                // is positive.
                c.V0 = (uint)((int)c.V0 < 1 ? 1 : 0);
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = c.LO;
                c.A0 += c.V0;
                // The squared sum is scaled up by 12 bits before SquareRoot12, and its result is
                // shifted down 12 before it is compared with 16.
                c.A0 <<= 12;
                c.RA = 2149013320u;
                SoTN_main.SquareRoot12(c, m);
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU32(c.V0 + 29856u);
                    // The subtract and unsigned compare accept only values 32 to 52: 31 wraps to a
                    // large number and fails, 52 gives 20 and passes.
                    c.V0 -= 32u;
                    c.V0 = (uint)(c.V0 < 21u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1u;
                        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        c.V0 = 2148990976u;
                        c.V0 = a.ReadU32(c.V0 + 7768u);
                    }
                    else
                    {
                        c.V0 = 1u;
                        a.WriteU16(c.S0 + 20u, (ushort)0);
                        c.V0 = 2148990976u;
                        c.V0 = a.ReadU32(c.V0 + 7760u);
                    }

                    c.At = 2149056512u;
                    // The selected table address becomes the record cursor at −31736, and the step
                    // advances so that the record walk starts on the next call.
                    a.WriteU32(c.At - 31736u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    c.V0 += 1u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            else if (target == 2149013416u || target == 2149013456u)
            {
                if (target == 2149013416u)
                {
                    // Entry into the walk loads the first record's countdown into −31732, clears
                    // the global word at −14152, and advances the step.
                    c.V0 = 2149056512u;
                    c.V0 = a.ReadU32(c.V0 - 31736u);
                    c.V1 = a.ReadU16(c.S0 + 44u);
                    c.V0 = a.ReadU16(c.V0);
                    c.V1 += 1u;
                    c.At = 2147745792u;
                    a.WriteU32(c.At - 14152u, 0u);
                    a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    c.At = 2149056512u;
                    a.WriteU16(c.At - 31732u, (ushort)c.V0);
                }

                c.V0 = 2149056512u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 - 31732u);
                // A negative countdown ends the list. The walk waits until the word at +10132
                // reaches at least 5, then calls func_8017283C with the record's second halfword,
                // sets −14152 to 1 and advances the step.
                if ((int)c.V0 < 0)
                {
                    c.A0 = c.V0;
                    c.V0 = 2148990976u;
                    c.V0 = a.ReadU32(c.V0 + 10132u);
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2149056512u;
                        c.V0 = a.ReadU32(c.V0 - 31736u);
                        c.A1 = (uint)(short)a.ReadU16(c.V0 + 2u);
                        c.A0 = c.S0;
                        c.RA = 2149013524u;
                        func_8017283C(c, m);
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.V1 = 1u;
                        c.At = 2147745792u;
                        a.WriteU32(c.At - 14152u, c.V1);
                        c.V0 += 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    }
                }
                else
                {
                    c.A0 = c.V0;
                    c.V1 = 2148990976u;
                    c.V1 = a.ReadU32(c.V1 + 10132u);
                    c.V0 = 4u;
                    bool isFour = c.V1 == c.V0;
                    c.V0 = (uint)((int)c.V1 < 99 ? 1 : 0);
                    // The countdown drops by one only while the word at +10132 equals 4 or is at
                    // least 99; for any other value the walk stalls.
                    if (isFour || c.V0 == 0u)
                    {
                        c.V0 = c.A0 - 1u;
                        c.At = 2149056512u;
                        a.WriteU16(c.At - 31732u, (ushort)c.V0);
                    }

                    c.V0 = 2149056512u;
                    c.V0 = (uint)(short)a.ReadU16(c.V0 - 31732u);
                    // When a countdown goes from 0 to −1, its record fires: func_8017283C gets the
                    // record's second halfword as A1.
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 2149056512u;
                        c.V0 = a.ReadU32(c.V0 - 31736u);
                        c.A1 = (uint)(short)a.ReadU16(c.V0 + 2u);
                        c.A0 = c.S0;
                        c.RA = 2149013636u;
                        func_8017283C(c, m);
                        c.V0 = 2149056512u;
                        c.V0 = a.ReadU32(c.V0 - 31736u);
                        c.V0 = (uint)(short)a.ReadU16(c.V0 + 4u);
                        // A nonzero third halfword is passed on to func_80177EA4, but only if
                        // func_80177770(0, 217) returned zero.
                        if (c.V0 != 0u)
                        {
                            c.A0 = 0u;
                            c.A1 = 217u;
                            c.RA = 2149013672u;
                            func_80177770(c, m);
                            if (c.V0 != 0u)
                            {
                                c.A0 = c.S0;
                            }
                            else
                            {
                                c.A0 = c.S0;
                                c.V0 = 2149056512u;
                                c.V0 = a.ReadU32(c.V0 - 31736u);
                                c.A2 = (uint)(short)a.ReadU16(c.V0 + 4u);
                                c.A1 = 217u;
                                c.RA = 2149013704u;
                                func_80177EA4(c, m);
                            }
                        }
                        else
                        {
                            c.A0 = 0u;
                        }

                        c.V0 = 2149056512u;
                        c.V0 = a.ReadU32(c.V0 - 31736u);
                        // Records are 6 bytes: a countdown, then two halfword arguments. The
                        // cursor moves to the next record and reloads the countdown from it.
                        c.V1 = c.V0 + 6u;
                        c.At = 2149056512u;
                        a.WriteU32(c.At - 31736u, c.V1);
                        c.V0 = a.ReadU16(c.V0 + 6u);
                        c.At = 2149056512u;
                        a.WriteU16(c.At - 31732u, (ushort)c.V0);
                    }
                }
            }
            else if (target == 2149013748u)
            {
                // The timer at +146 counts calls in this step, compared as a signed 16-bit value.
                c.V0 = a.ReadU16(c.S0 + 146u);
                c.V0 += 1u;
                a.WriteU16(c.S0 + 146u, (ushort)c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // At 120 the step keeps running; once the timer reaches 121, +38 becomes 209 and
                // the step resets to 0.
                c.V0 = (uint)((int)c.V0 < 121 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 209u;
                }
                else
                {
                    c.V0 = 209u;
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 44u, (ushort)0);
                }
            }
            else
            {
                // Any table address that does not match a known handler goes through the
                // dispatcher, and the method returns at once, skipping the work below.
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        }

        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 - 31572u);
        // This block runs only while a partner exists and its halfword at +38 is zero.
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.V0 + 38u);
            if (c.V0 != 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                // The reset sets −14152 to 1, writes 209 to +38 and puts the step back to 0.
                c.A0 = 0u;
                c.A1 = 217u;
                c.V0 = 1u;
                c.At = 2147745792u;
                a.WriteU32(c.At - 14152u, c.V0);
                c.V0 = 209u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                a.WriteU16(c.S0 + 44u, (ushort)0);
                c.RA = 2149013860u;
                func_80177770(c, m);
                c.V1 = c.V0;
                // If func_80177770 returns an entity whose step at +44 is below 5, that step is
                // forced to 7.
                if (c.V1 != 0u)
                {
                    c.V0 = a.ReadU16(c.V1 + 44u);
                    c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 7u;
                    }
                    else
                    {
                        c.V0 = 7u;
                        a.WriteU16(c.V1 + 44u, (ushort)c.V0);
                    }
                }
            }
        }

        c.V1 = a.ReadU32(c.S0 + 76u);
        c.V0 = 2148990976u;
        c.V0 = a.ReadU32(c.V0 + 7568u);
        // The −31568 flag is raised only when the word at +76 equals the table word and the
        // halfword at +80 is 8.
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.V1 = a.ReadU16(c.S0 + 80u);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.At = 2149056512u;
                a.WriteU32(c.At - 31568u, c.V0);
            }
        }

        // Every path that reaches here calls func_80177524 with this entity, 0, and the address of
        // a table, and then restores the frame.
        c.A2 = 2148990976u;
        c.A2 += 7540u;
        c.A1 = 0u;
        c.RA = 2149013960u;
        func_80177524(c, m);
        c.RA = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP += 32u;
    }

    /// <summary>
    /// Advances a three-step machine on the halfword at +44: step 0 registers the entity and places
    /// it, step 1 waits for the −31568 flag, and step 2 or higher does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_006_UpdateSubentitySwitch(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        // Step 1 stays put on each call until TT_006_UpdateServantPressSwitch raises the flag at
        // −31568.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 - 31568u);
            if (c.V0 == 0u)
            {
                c.V0 = 24u;
            }
            else
            {
                c.V0 = 24u;
                // Once the flag is set, a fixed block of fields is written, then the callback
                // whose address is stored at −14332 is called with this entity, and the step
                // advances to 2.
                a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = 4u;
                a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU8(c.S0 + 70u, (byte)c.V0);
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.V0 = 32u;
                a.WriteU16(c.S0 + 66u, (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU16(c.S0 + 60u, (ushort)c.V0);
                c.V0 = 7u;
                a.WriteU16(c.S0 + 64u, (ushort)0);
                a.WriteU8(c.S0 + 73u, (byte)0);
                a.WriteU16(c.S0 + 88u, (ushort)0);
                a.WriteU16(c.S0 + 106u, (ushort)c.V0);
                a.WriteU16(c.S0 + 50u, (ushort)0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14332u);
                c.A0 = c.S0;
                c.RA = 2149014224u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 += 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                // Only step 0 does work here; with the flag still clear, step 1 falls through
                // unchanged.
                if (c.V1 != 0u)
                {
                    c.V0 = 201326592u;
                }
                else
                {
                    c.V0 = 201326592u;
                    c.V1 = 2148073472u;
                    c.V1 = a.ReadU32(c.V1 + 29856u);
                    a.WriteU32(c.S0 + 52u, c.V0);
                    c.At = 2149056512u;
                    // Publishing this entity's address at −31572 is what enables the partner's
                    // movement code, and clearing −31568 keeps step 1 waiting.
                    a.WriteU32(c.At - 31572u, c.S0);
                    c.At = 2149056512u;
                    a.WriteU32(c.At - 31568u, 0u);
                    c.V1 -= 32u;
                    // This is the same 32-to-52 range check as in the servant's distance step, and
                    // it chooses between two starting placements.
                    c.V1 = (uint)(c.V1 < 21u ? 1 : 0);
                    if (c.V1 != 0u)
                    {
                        c.V0 = 56u;
                        // The halfwords at +2 and +6 are the upper halves of the position words at
                        // +0 and +4, which the servant reads and shifts down by 16.
                        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = 196u;
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.V0 = 1u;
                        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 56u;
                        c.V0 = 200u;
                        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = 36u;
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 20u, (ushort)0);
                    }

                    // The step advances to 1, so the registration and placement run only once per
                    // reset to step 0.
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    c.V0 += 1u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
        }

        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }
}
