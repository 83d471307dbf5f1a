/*
 * Collision and pickup routines that work on entity records in emulated memory, taking arguments
 * from the CpuContext argument registers. Most of them read the record pointer P stored at
 * 2147942400 - 15432 and change its position and speed fields in place. Collision queries call
 * function pointers loaded from fixed slots through Dispatcher.Call, pass a buffer at SP + 16, and
 * then read the words the callee wrote there. GetPlayerCollisionWith_no2 returns its result in V0
 * and may push a second fixed record out of an overlap. The pickup routines add a table amount to
 * a global counter, clamp it, and destroy the record in P.
 */
using System.Numerics;

namespace Recompiled;

public static partial class SoTN_no2
{
    /// <summary>
    /// Walks a list of halfword step pairs at A0, with the pair count in the low 16 bits of A1. A
    /// probe point starts at P's offset-2 and offset-6 halfwords, and each step queries the
    /// collision callback. If P's word at offset 8 is zero, nothing runs. On the first accepted hit
    /// whose result has bit value 2, a buffer halfword is added to P's offset-2 field and the walk
    /// stops.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // The cast requires the memory passed in to be a PSMemory; any other IMemory
        // implementation throws InvalidCastException here.
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        {
            // A1 is about to be reused as a pointer, so the count argument is kept in V0 first.
            c.V0 = c.A1;
            c.A1 = 2147942400;
            c.A1 = ram.ReadU32(c.A1 - 15432);
            // Reserves an 88-byte frame. RA and S0 to S5 are saved at its top, and SP + 16 upward
            // is the buffer the collision callback fills.
            c.SP -= 88;
            ram.WriteU32(c.SP + 80, c.RA);
            ram.WriteU32(c.SP + 76, c.S5);
            ram.WriteU32(c.SP + 72, c.S4);
            ram.WriteU32(c.SP + 68, c.S3);
            ram.WriteU32(c.SP + 64, c.S2);
            ram.WriteU32(c.SP + 60, c.S1);
            ram.WriteU32(c.SP + 56, c.S0);
            // S3 is P's word at offset 8. Zero skips the whole walk, and its sign is tested at
            // every step.
            c.S3 = ram.ReadU32(c.A1 + 8);
            if (c.S3 == 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // Sign-extends the low 16 bits of the count, so 65535 becomes -1, and a count of
                // zero or less runs no steps.
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 start as P's halfwords at offsets 2 and 6 and accumulate the probe
                // coordinates across steps.
                c.S1 = ram.ReadU16(c.A1 + 2);
                c.S4 = ram.ReadU16(c.A1 + 6);
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    // S5 holds the count for the loop test, and S2 is the step index.
                    c.S5 = c.V0;
                    do
                    {
                        // Pending interrupts are polled once per step, before any memory work.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // A negative offset-8 word adds the first halfword of the pair and a
                        // positive one subtracts it. For example, a step of 4 from 100 probes 104
                        // or 96.
                        if ((int)c.S3 < 0)
                        {
                            c.V0 = ram.ReadU16(c.S0);
                            c.S0 += 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = ram.ReadU16(c.S0);
                            c.S0 += 2;
                            c.V0 = c.S1 - c.V0;
                        }

                        c.S1 = c.V0;
                        // Both coordinates are passed sign-extended from 16 bits, with A3 zero.
                        // The callback writes its result words into the buffer at SP + 16.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        // The second halfword of each pair is always added, whatever the sign of
                        // the offset-8 word.
                        c.A1 = ram.ReadU16(c.S0);
                        // The callback address is read from its slot again at every step, not
                        // cached.
                        c.V0 = 2147745792;
                        c.V0 = ram.ReadU32(c.V0 - 14404);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149305144;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // The first buffer word is the result. With bit value 2 clear, the walk
                        // moves on to the next pair.
                        c.V1 = ram.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 2;
                        if (c.V0 == 0)
                        {
                            c.S0 += 2;
                        }
                        else
                        {
                            c.S0 += 2;
                            // If bit value 32768 is also set, a hit on the very first pair (index
                            // 0) is ignored and the walk continues. On later pairs, or when that
                            // bit is clear, the hit is accepted.
                            c.V0 = c.V1 & 32768;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 << 16;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.S2 + 1;
                                    goto L0;
                                }

                                c.V0 = c.S2 + 1;
                            }

                            // The correction is read from SP + 44 when the offset-8 word is
                            // negative, otherwise from SP + 36. It is added to P's offset-2
                            // halfword, and the walk ends at this first accepted hit.
                            if ((int)c.S3 < 0)
                            {
                                c.V0 = 2147942400;
                                c.V0 = ram.ReadU32(c.V0 - 15432);
                                c.A0 = ram.ReadU16(c.SP + 44);
                            }
                            else
                            {
                                c.V0 = 2147942400;
                                c.V0 = ram.ReadU32(c.V0 - 15432);
                                c.A0 = ram.ReadU16(c.SP + 36);
                            }

                            c.V1 = ram.ReadU16(c.V0 + 2);
                            c.V1 = c.V1 + c.A0;
                            ram.WriteU16(c.V0 + 2, (ushort)c.V1);
                            break;
                        }

                        // Advances the step index. The loop compares it, sign-extended from 16
                        // bits, against the count.
                        c.V0 = c.S2 + 1;
                    L0:
                        c.S2 = c.V0;
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while ((int)c.V0 != 0);
                }
            }

            // Restores the callee-saved registers and RA from the slots written on entry, then
            // releases the frame.
            c.RA = ram.ReadU32(c.SP + 80);
            c.S5 = ram.ReadU32(c.SP + 76);
            c.S4 = ram.ReadU32(c.SP + 72);
            c.S3 = ram.ReadU32(c.SP + 68);
            c.S2 = ram.ReadU32(c.SP + 64);
            c.S1 = ram.ReadU32(c.SP + 60);
            c.S0 = ram.ReadU32(c.SP + 56);
            c.SP += 88;
            return;
        }
    }

    /// <summary>
    /// Tests a box around the record at A0 against the fixed record R at 2147942400 + 13272. The
    /// extents come from A1 and A2 plus sizes written by a callback, and A3 is a flag mask. V0 is 0
    /// when the record is out of range or the boxes don't overlap. Otherwise R may be pushed along
    /// its offset-2 or offset-6 halfword, with the push mirrored into a halfword near 2148073472
    /// and bits set in the status word at 2147942400 + 12064.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        {
            c.SP -= 88;
            ram.WriteU32(c.SP + 76, c.S5);
            // S5 and S3 keep the extents from A1 and A2, and S2 keeps the flag mask from A3; both
            // branches below copy it.
            c.S5 = c.A1;
            ram.WriteU32(c.SP + 68, c.S3);
            c.S3 = c.A2;
            ram.WriteU32(c.SP + 64, c.S2);
            ram.WriteU32(c.SP + 72, c.S4);
            // S4 points at R. Its halfwords at offsets 2 and 6 are the coordinates that pushes
            // change, and its signed word at offset 12 gates the offset-6 pushes.
            c.S4 = 2147942400;
            c.S4 += 13272;
            ram.WriteU32(c.SP + 84, c.RA);
            ram.WriteU32(c.SP + 80, c.S6);
            ram.WriteU32(c.SP + 60, c.S1);
            ram.WriteU32(c.SP + 56, c.S0);
            c.S0 = ram.ReadU16(c.A0 + 2);
            c.T0 = ram.ReadU16(c.A0 + 6);
            // S6 is a global word. On offset-6 pushes, its low two bits decide whether a nonzero
            // code is returned.
            c.S6 = 2147942400;
            c.S6 = ram.ReadU32(c.S6 + 12076);
            // Range check on the record's offset-2 halfword: adding 32 and masking to 16 bits maps
            // -32..288 onto 0..320. For example, -40 becomes 65528, fails, and returns 0.
            c.V0 = c.S0 + 32;
            c.V0 &= 65535;
            c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S2 = c.A3;
            }
            else
            {
                c.S2 = c.A3;
                // The same check on the offset-6 halfword accepts -384..384. For example, 400
                // gives 784 and returns 0.
                c.V0 = c.T0 + 384;
                c.V0 &= 65535;
                c.V0 = (uint)(c.V0 < 769 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0;
                    goto L7;
                }

                c.V0 = 0;
                c.V0 = 2147942400;
                // T0 becomes R's offset-6 coordinate minus the record's, and A1 becomes R's
                // offset-2 coordinate minus the record's.
                c.V0 = ram.ReadU16(c.V0 + 13278);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 2147942400;
                c.V0 = ram.ReadU16(c.V0 + 13274);
                // A nonzero halfword at record offset 20 mirrors the box, so the offset-16
                // halfword is added to the difference instead of subtracted.
                c.V1 = ram.ReadU16(c.A0 + 20);
                if (c.V1 == 0)
                {
                    c.A1 = c.V0 - c.S0;
                }
                else
                {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = ram.ReadU16(c.A0 + 16);
                    c.S0 = c.V0 + c.A1;
                    goto L0;
                }

                c.V0 = ram.ReadU16(c.A0 + 16);
                c.S0 = c.A1 - c.V0;
            L0:
                c.V0 = ram.ReadU16(c.A0 + 18);
                c.S1 = c.T0 - c.V0;
                // This callback receives only the buffer. The halfwords it leaves at SP + 36 and
                // SP + 40 are added to the two extents.
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14232);
                c.A0 = c.SP + 16;
                c.RA = 2149305520;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // T2 records the side: bit 1 when the low 16 bits of the offset-2 difference are
                // positive, bit 2 when those of the offset-6 difference are.
                c.V0 = c.S0 << 16;
                c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = ram.ReadU16(c.SP + 36);
                c.V1 = ram.ReadU16(c.SP + 40);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int)c.V0 <= 0)
                {
                    c.A2 = c.S3 + c.V1;
                }
                else
                {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 2;
                }

                // Adding the summed extent to each difference turns the overlap test into an
                // unsigned 16-bit range check: S0 must lie in 0..2*A1 and T0 in 0..2*A2. For
                // example, extent 10 and difference -3 give 7, which is inside 0..20; difference
                // -15 gives 65531, which is outside, so 0 is returned.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 65535;
                c.A0 = c.S5 & 65535;
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                if ((int)c.V0 != 0)
                {
                    c.S3 = c.A2 << 1;
                }
                else
                {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 65535;
                    c.V0 = c.S3 & 65535;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if ((int)c.V0 != 0) {
                        c.V0 = 0;
                        goto L7;
                    }

                    c.V0 = 0;
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Offset-6 pushes are tried only when the shifted offset-2 difference lies
                    // strictly inside its range, not at 0 or at 2*A1.
                    if ((int)c.V0 != 0)
                    {
                        if ((int)c.V0 == (int)c.A0)
                        {
                            c.V0 = c.S2 & 4;
                        }
                        else
                        {
                            // Flag bit 4 allows a push that lowers R's offset-6 coordinate. It is
                            // skipped when T2 is exactly 2, when R's offset-12 word is negative,
                            // or when the depth in A3 is 8 or more.
                            c.V0 = c.S2 & 4;
                            if ((int)c.V0 == 0)
                            {
                                c.V1 = c.T2 & 65535;
                            }
                            else
                            {
                                c.V1 = c.T2 & 65535;
                                c.V0 = 2;
                                if ((int)c.V1 == (int)c.V0)
                                {
                                    c.V0 = c.S2 & 2;
                                    goto L1;
                                }

                                c.V0 = c.S2 & 2;
                                c.V0 = ram.ReadU32(c.S4 + 12);
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = c.A3 << 16;
                                }
                                else
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                    if ((int)c.V0 == 0)
                                    {
                                        c.V0 = c.S6 & 3;
                                    }
                                    else
                                    {
                                        // Returns 4 when S6's low two bits are zero, else 0. R's
                                        // offset-6 halfword and the halfword at 2148073472 + 29838
                                        // both drop by the depth, for example from 120 to 115 with
                                        // depth 5, and the status word gets bits 64 and 1.
                                        c.V0 = c.S6 & 3;
                                        c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                        c.V0 <<= 2;
                                        c.A1 = 2148073472;
                                        c.A1 += 29838;
                                        c.V1 = ram.ReadU16(c.S4 + 6);
                                        c.A2 = 2147942400;
                                        c.A2 += 12064;
                                        c.V1 = c.V1 - c.A3;
                                        ram.WriteU16(c.S4 + 6, (ushort)c.V1);
                                        c.V1 = ram.ReadU16(c.A1);
                                        c.A0 = ram.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 |= 65;
                                        goto L5;
                                    }
                                }
                            }

                            // Flag bit 2 together with side bit 2 tries the opposite push. When
                            // R's offset-12 word is positive, flag bit 16 is also required.
                            c.V0 = c.S2 & 2;
                        L1:
                            if ((int)c.V0 == 0)
                            {
                                c.V0 = c.T2 & 2;
                            }
                            else {
                                c.V0 = c.T2 & 2;
                                if ((int)c.V0 == 0)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L2;
                                }

                                c.V0 = c.T0 << 16;
                                c.V0 = ram.ReadU32(c.S4 + 12);
                                if ((int)c.V0 <= 0)
                                {
                                    // The depth from the far edge is 2*A2 minus the shifted
                                    // difference. For example, extent 10 and shifted difference 17
                                    // give 3.
                                    c.A3 = c.S3 - c.T0;
                                }
                                else
                                {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 16;
                                    if ((int)c.V0 == 0)
                                    {
                                        c.V0 = c.T0 << 16;
                                        goto L2;
                                    }

                                    c.V0 = c.T0 << 16;
                                }

                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                                // A far-edge depth of 16 or more pushes nothing here, but it
                                // replaces T0, so the offset-2 checks below use this depth.
                                if ((int)c.V0 == 0)
                                {
                                    c.T0 = c.A3;
                                }
                                else
                                {
                                    c.T0 = c.A3;
                                    // Returns 2 when S6's low two bits are zero, else 0. Both
                                    // offset-6 halfwords rise by the depth, and the status word
                                    // gets bits 64 and 2.
                                    c.V0 = c.S6 & 3;
                                    c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                                    c.V0 <<= 1;
                                    c.A1 = 2148073472;
                                    c.A1 += 29838;
                                    c.V1 = ram.ReadU16(c.S4 + 6);
                                    c.A2 = 2147942400;
                                    c.A2 += 12064;
                                    c.V1 = c.A3 + c.V1;
                                    ram.WriteU16(c.S4 + 6, (ushort)c.V1);
                                    c.V1 = ram.ReadU16(c.A1);
                                    c.A0 = ram.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 |= 66;
                                    goto L5;
                                }
                            }
                        }
                    }

                    c.V0 = c.T0 << 16;
                L2:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S3 & 65535;
                        goto L6;
                    }

                    c.V0 = c.S3 & 65535;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S2 & 1;
                        goto L6;
                    }

                    c.V0 = c.S2 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.T2 & 1;
                        goto L6;
                    }

                    // Side bit 1 pushes R up its offset-2 coordinate by the far-edge depth, 2*A1
                    // minus the shifted difference. With side bit 1 clear, R is pushed down by the
                    // shifted difference itself.
                    c.V0 = c.T2 & 1;
                    if (c.V0 == 0)
                    {
                        c.A1 = c.S5 - c.S0;
                    }
                    else
                    {
                        c.A1 = c.S5 - c.S0;
                        // With flag bit 8, a push of 3 or more is clamped to 2. For example, depth
                        // 7 moves R by 2, and depth 1 moves it by 1.
                        c.V0 = c.S2 & 8;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.A1;
                        }
                        else
                        {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                            if ((int)c.V0 != 0)
                            {
                                c.V0 = 1;
                                goto L3;
                            }

                            c.V0 = 1;
                            c.S0 = 2;
                        }

                        c.V0 = 1;
                    L3:
                        c.A1 = 2148073472;
                        c.A1 += 29834;
                        c.V1 = ram.ReadU16(c.S4 + 2);
                        c.A2 = 2147942400;
                        c.A2 += 12064;
                        c.V1 = c.S0 + c.V1;
                        ram.WriteU16(c.S4 + 2, (ushort)c.V1);
                        c.V1 = ram.ReadU16(c.A1);
                        c.A0 = ram.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 |= 72;
                        goto L5;
                    }

                    c.V0 = c.S2 & 8;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                        if ((int)c.V0 != 0)
                        {
                            c.V0 = 1;
                            goto L4;
                        }

                        c.V0 = 1;
                        c.S0 = 2;
                    }

                    c.V0 = 1;
                L4:
                    c.A1 = 2148073472;
                    c.A1 += 29834;
                    c.V1 = ram.ReadU16(c.S4 + 2);
                    c.A2 = 2147942400;
                    c.A2 += 12064;
                    c.V1 = c.V1 - c.S0;
                    ram.WriteU16(c.S4 + 2, (ushort)c.V1);
                    c.V1 = ram.ReadU16(c.A1);
                    c.A0 = ram.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 |= 68;
                // Shared tail that stores the mirrored halfword and the status word prepared by
                // whichever push branch jumped here.
                L5:
                    ram.WriteU16(c.A1, (ushort)c.V1);
                    ram.WriteU32(c.A2, c.A0);
                    goto L7;
                }
            }

        // Every path that arrives here returns 0.
        L6:
            c.V0 = 0;
        L7:
            c.RA = ram.ReadU32(c.SP + 84);
            c.S6 = ram.ReadU32(c.SP + 80);
            c.S5 = ram.ReadU32(c.SP + 76);
            c.S4 = ram.ReadU32(c.SP + 72);
            c.S3 = ram.ReadU32(c.SP + 68);
            c.S2 = ram.ReadU32(c.SP + 64);
            c.S1 = ram.ReadU32(c.SP + 60);
            c.S0 = ram.ReadU32(c.SP + 56);
            c.SP += 88;
            return;
        }
    }

    /// <summary>
    /// Marks the record at A0 so it won't respawn, then uses bit value 2 of the byte at 2148073472
    /// + 31086 to choose between destroying the record and converting it in place.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        {
            c.SP -= 24;
            ram.WriteU32(c.SP + 16, c.S0);
            ram.WriteU32(c.SP + 20, c.RA);
            // S0 keeps the record pointer across the calls. A0 still holds it for
            // PreventEntityFromRespawning_no2.
            c.S0 = c.A0;
            c.RA = 2149306168;
            PreventEntityFromRespawning_no2(c, m);
            c.V0 = 2148073472;
            c.V0 = ram.ReadU8(c.V0 + 31086);
            c.V0 &= 2;
            if ((int)c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149306200;
                DestroyEntity_no2(c, m);
            }
            else
            {
                c.V0 = ram.ReadU16(c.S0 + 48);
                // The low 12 bits of offset 48 pick the setup. Values below 128 use the first
                // setup; others use the second with 128 subtracted. For example, 4229 masks to
                // 133, so 5 is stored with the second setup.
                c.A0 = c.V0 & 4095;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 < 128 ? 1 : 0);
                if ((int)c.V0 == 0)
                {
                    ram.WriteU16(c.S0 + 48, (ushort)c.V1);
                }
                else
                {
                    // First setup: offset 38 is set to 3, offset 40 to a fixed address, and the
                    // halfwords at 80 and 82 are cleared. The second setup uses 10 and a different
                    // address and leaves offsets 80 and 82 unchanged.
                    ram.WriteU16(c.S0 + 48, (ushort)c.V1);
                    c.V0 = 3;
                    ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.V0 = 2149318656;
                    c.V0 = c.V0 - 10932;
                    ram.WriteU32(c.S0 + 40, c.V0);
                    ram.WriteU16(c.S0 + 82, (ushort)0);
                    ram.WriteU16(c.S0 + 80, (ushort)0);
                    goto L0;
                }

                c.V1 = c.A0 - 128;
                c.V0 = 10;
                ram.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 2149318656;
                c.V0 = c.V0 - 8352;
                ram.WriteU32(c.S0 + 40, c.V0);
            L0:
                c.V0 = 16;
                ram.WriteU16(c.S0 + 48, (ushort)c.V1);
                ram.WriteU8(c.S0 + 109, (byte)c.V0);
                ram.WriteU16(c.S0 + 44, (ushort)0);
            }

            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }

    /// <summary>
    /// Updates P's speed words. While the offset-12 word is not negative, an oscillating value at
    /// offset 132 is stepped and copied to offset 8; then offset 12 is raised by 8192 if it is
    /// below 16384.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        {
            c.A0 = 2147942400;
            c.A0 = ram.ReadU32(c.A0 - 15432);
            c.V0 = ram.ReadU32(c.A0 + 12);
            if ((int)c.V0 >= 0)
            {
                // The signed halfword step at offset 136 is added to offset 132, and the sum also
                // becomes the offset-8 word.
                c.V0 = (uint)(short)ram.ReadU16(c.A0 + 136);
                c.V1 = ram.ReadU32(c.A0 + 132);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536;
                ram.WriteU32(c.A0 + 132, c.V1);
                // The step's sign flips only when the sum equals 65536 or -65536 exactly. For
                // example, a step of 4096 from 0 reaches 65536 after 16 calls and then counts
                // down.
                if (c.V1 == c.V0)
                {
                    ram.WriteU32(c.A0 + 8, c.V1);
                }
                else {
                    ram.WriteU32(c.A0 + 8, c.V1);
                    c.V0 = 4294901760;
                    if (c.V1 != c.V0) {
                        goto L0;
                    }
                }

                c.V0 = ram.ReadU16(c.A0 + 136);
                c.V0 = 0 - c.V0;
                ram.WriteU16(c.A0 + 136, (ushort)c.V0);
            L0:
                c.A0 = 2147942400;
                c.A0 = ram.ReadU32(c.A0 - 15432);
            }

            c.V1 = ram.ReadU32(c.A0 + 12);
            // Offset 12 grows by 8192 only from below 16384, so 0 becomes 8192, then 16384, and
            // then stays; 12000 ends at 20192. V0 holds the sum on both returns.
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if ((int)c.V0 == 0)
            {
                c.V0 = c.V1 + 8192;
                return;
            }

            c.V0 = c.V1 + 8192;
            ram.WriteU32(c.A0 + 12, c.V0);
            return;
        }
    }

    /// <summary>
    /// Probes the collision callback above and below P, then stops or moves it. A nonzero low 16
    /// bits of A0 selects MoveEntity_no2 with FallEntity_no2; zero selects MoveEntity_no2 with
    /// PrizeDropFall_no2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        {
            c.V1 = 2147942400;
            c.V1 = ram.ReadU32(c.V1 - 15432);
            c.SP -= 64;
            ram.WriteU32(c.SP + 60, c.RA);
            ram.WriteU32(c.SP + 56, c.S0);
            // The probe 7 units below P's offset-6 coordinate runs only while the offset-8 word is
            // negative. A result with bit value 1 or 4 zeroes offset 12.
            c.V0 = ram.ReadU32(c.V1 + 8);
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)ram.ReadU16(c.V1 + 2);
                c.A1 = (uint)(short)ram.ReadU16(c.V1 + 6);
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                c.RA = 2149306536;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ram.ReadU32(c.SP + 16);
                c.V0 &= 5;
                if (c.V0 == 0)
                {
                    c.A2 = c.SP + 16;
                    goto L0;
                }
                c.A2 = c.SP + 16;
                c.V0 = 2147942400;
                c.V0 = ram.ReadU32(c.V0 - 15432);
                ram.WriteU32(c.V0 + 12, 0);
            }

            // The probe 7 units above the offset-6 coordinate always runs. Its result bits 1 and 4
            // decide whether the record keeps moving.
            c.A2 = c.SP + 16;
        L0:
            c.V0 = 2147942400;
            c.V0 = ram.ReadU32(c.V0 - 15432);
            c.A3 = 0;
            c.A0 = (uint)(short)ram.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)ram.ReadU16(c.V0 + 6);
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 2149306616;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // With a nonzero A0, a hit stops P by clearing offsets 8 and 12. Then bit value 4 adds
            // 8192 to the offset-4 word; otherwise the halfword at SP + 40 is added to offset 6.
            c.V0 = c.S0 & 65535;
            if (c.V0 != 0)
            {
                c.V0 = ram.ReadU32(c.SP + 16);
                c.V0 &= 5;
                if (c.V0 == 0)
                {
                    c.RA = 2149306656;
                    MoveEntity_no2(c, m);
                    c.RA = 2149306664;
                    FallEntity_no2(c, m);
                }
                else
                {
                    c.A0 = 2147942400;
                    c.A0 = ram.ReadU32(c.A0 - 15432);
                    ram.WriteU32(c.A0 + 8, 0);
                    ram.WriteU32(c.A0 + 12, 0);
                    c.V0 = ram.ReadU32(c.SP + 16);
                    c.V0 &= 4;
                    if ((int)c.V0 != 0) {
                        c.V0 = ram.ReadU32(c.A0 + 4);
                        c.V0 = c.V0 + 8192;
                        ram.WriteU32(c.A0 + 4, c.V0);
                    }
                    else
                    {
                        c.V0 = ram.ReadU16(c.A0 + 6);
                        c.V1 = ram.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + c.V1;
                        ram.WriteU16(c.A0 + 6, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // With A0 zero, a hit leaves P unchanged. Only a free probe moves it and runs
                // PrizeDropFall_no2.
                c.V0 = ram.ReadU32(c.SP + 16);
                c.V0 &= 5;
                if ((int)c.V0 == 0)
                {
                    c.RA = 2149306784;
                    MoveEntity_no2(c, m);
                    c.RA = 2149306792;
                    PrizeDropFall_no2(c, m);
                }
            }

            c.RA = ram.ReadU32(c.SP + 60);
            c.S0 = ram.ReadU32(c.SP + 56);
            c.SP += 64;
            return;
        }
    }

    /// <summary>
    /// Calls the callback in the slot at 2147745792 - 14372 with 1658, adds a table amount to the
    /// counter word at 2148073472 + 31656, clamps it, and destroys the record in P.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectHeart_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        {
            c.SP -= 24;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            ram.WriteU32(c.SP + 20, c.RA);
            c.A0 = 1658;
            c.RA = 2149306844;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A1 = 2148073472;
            c.A1 += 31656;
            // The argument's low 16 bits index a byte table at 2149056512 + 6232.
            c.S0 &= 65535;
            c.At = 2149056512;
            c.At += c.S0;
            // The byte is sign-extended, so table bytes above 127 lower the counter.
            c.V0 = (uint)(sbyte)ram.ReadU8(c.At + 6232);
            c.V1 = ram.ReadU32(c.A1);
            c.A0 = 2148073472;
            c.A0 = ram.ReadU32(c.A0 + 31660);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.A1, c.V0);
            // The sum is clamped from above only, using a signed compare with the word at
            // 2148073472 + 31660. For example, 48 plus 5 with limit 50 stores 50.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if ((int)c.V0 != 0)
            {
                ram.WriteU32(c.A1, c.A0);
            }

            // DestroyEntity_no2 receives the record pointer from the global slot, not the
            // argument.
            c.A0 = 2147942400;
            c.A0 = ram.ReadU32(c.A0 - 15432);
            c.RA = 2149306920;
            DestroyEntity_no2(c, m);
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }

    /// <summary>
    /// Calls the callback in the slot at 2147745792 - 14372 with 1705, adds a table word to the
    /// counter at 2148073472 + 31728 and caps it, runs a pending callback once, shows text through
    /// BottomCornerText_no2, and destroys the record in P.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectGold_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        {
            c.SP -= 32;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            c.A0 = 1705;
            ram.WriteU32(c.SP + 24, c.RA);
            ram.WriteU32(c.SP + 20, c.S1);
            c.RA = 2149306976;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Indices start at 2: the argument minus 2, masked to 16 bits and multiplied by 4, is
            // the byte offset into two word tables. So 3 reads entry 1 at offset 4, while 0 or 1
            // wrap to entries 65534 or 65535.
            c.S0 -= 2;
            c.A1 = 983040;
            c.A0 = 2148073472;
            c.A0 += 31728;
            c.S0 &= 65535;
            c.S1 = c.S0 << 2;
            c.V0 = ram.ReadU32(c.A0);
            c.At = 2149056512;
            c.At += c.S1;
            c.V1 = ram.ReadU32(c.At + 6088);
            // 983040 | 16959 is 999999, the cap applied with a signed compare after the table word
            // is added.
            c.A1 |= 16959;
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if ((int)c.V0 != 0)
            {
                ram.WriteU32(c.A0, c.A1);
            }

            c.S0 = 2148073472;
            c.S0 += 29712;
            // A nonzero word at 2148073472 + 29712 triggers the callback in the slot at 2147745792
            // - 14412, with the following word as its argument. The word is then cleared, so this
            // runs only once until it is set again.
            c.V0 = ram.ReadU32(c.S0);
            if ((int)c.V0 != 0)
            {
                c.A0 = 2148073472;
                c.A0 = ram.ReadU32(c.A0 + 29716);
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14412);
                c.RA = 2149307096;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                ram.WriteU32(c.S0, 0);
            }

            c.At = 2149056512;
            c.At += c.S1;
            // The second table, at 2149056512 + 6048, supplies BottomCornerText_no2's first
            // argument, with 1 as the second.
            c.A0 = ram.ReadU32(c.At + 6048);
            c.A1 = 1;
            c.RA = 2149307120;
            BottomCornerText_no2(c, m);
            // As in CollectHeart_no2, the record destroyed is the one in the global slot.
            c.A0 = 2147942400;
            c.A0 = ram.ReadU32(c.A0 - 15432);
            c.RA = 2149307136;
            DestroyEntity_no2(c, m);
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
    }
}
