/*
 * Point-probing, overlap-push and entity-spawning routines that run on a register context and a
 * memory image: arguments arrive in A0–A3 and on the stack past the fourth, results leave in V0,
 * and each method saves the S registers and RA it uses in a frame below SP and restores them
 * before returning. func_801A9914_bo1 and BO1_CheckColliderOffsets both follow the same global
 * pointer to an object, take its halfwords at +2 and +6 as a base x and y, and pass probe points
 * to a routine whose address is loaded from another global and called through Dispatcher. The two
 * spawners fill freshly allocated entities' +38, +40 and +48 fields, the same offsets
 * BO1_ReplaceBreakableWithItemDrop rewrites on an existing entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo1
{
            /// <summary>
            /// Walks A1 pairs of halfword offsets at A0, with A1 taken as a signed 16-bit count,
            /// and turns them into a chain of points starting at the global object's position,
            /// probing each one. When a probe reports a hit, it shifts that object's x by a
            /// halfword from the probe's result block and stops. If the object's word at +8 is zero
            /// nothing is probed, and a count of zero or below probes nothing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9914_bo1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The count arrives in A1 and is parked in V0 because A1 is reused for the global object
        // pointer.
        c.V0 = c.A1;
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15432u);
        c.SP = c.SP - 88u;
        a.WriteU32(c.SP + 80u, c.RA);
        a.WriteU32(c.SP + 76u, c.S5);
        a.WriteU32(c.SP + 72u, c.S4);
        a.WriteU32(c.SP + 68u, c.S3);
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 60u, c.S1);
        a.WriteU32(c.SP + 56u, c.S0);
        // The word at +8 acts as a direction: zero skips all work, negative makes x offsets add,
        // and positive makes them subtract.
        c.S3 = a.ReadU32(c.A1 + 8u);
        if (c.S3 == 0u)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            // Sign-extends the low 16 bits of the count, so 0xFFFF counts as -1 and skips the
            // loop.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S4 carry the running x and y, seeded from the object's +2 and +6 halfwords.
            c.S1 = a.ReadU16(c.A1 + 2u);
            c.S4 = a.ReadU16(c.A1 + 6u);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                // S5 holds the loop limit and S2 the point index, which starts at 0.
                c.S5 = c.V0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if ((int)c.S3 < 0)
                    {
                        c.V0 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    // Offsets are cumulative: each pair moves from the previous point, not from
                    // the base position. For a base of (100, 50) and pairs (4, 2), (4, 2), the
                    // points are (104, 52) and (108, 54) when S3 is negative, or (96, 52) and
                    // (92, 54) when it is positive.
                    c.S1 = c.V0;
                    // The probe takes x and y as sign-extended 16-bit values in A0 and A1, fills a
                    // result block at SP+16 and gets A3 = 0.
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = a.ReadU16(c.S0);
                    // The probe routine's address is read from a global on every pass, so whatever
                    // is stored there when the loop runs is what gets called.
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149226948u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = a.ReadU32(c.SP + 16u);
                    // Bit 1 (value 2) of the result's first word marks a hit; without it the y
                    // halfword is stepped over and the next pair is tried.
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0u)
                    {
                        c.S0 = c.S0 + 2u;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2u;
                        // A hit whose word also has bit 0x8000 set is ignored only on the first
                        // point (index 0 in the low 16 bits of S2); on any later point, or when
                        // 0x8000 is clear, it counts.
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S2 << 16;
                        }
                        else
                        {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S2 + 1u;
                                goto L0;
                            }
                            c.V0 = c.S2 + 1u;
                        }
                        // On a counted hit the correction is the halfword at SP+44 when the
                        // direction word is negative, else the one at SP+36. It is added to the
                        // object's x at +2 with 16-bit wraparound, and the method returns at once
                        // without probing further points.
                        if ((int)c.S3 < 0)
                        {
                            c.V0 = 2147942400u;
                            c.V0 = a.ReadU32(c.V0 - 15432u);
                            c.A0 = a.ReadU16(c.SP + 44u);
                        }
                        else
                        {
                            c.V0 = 2147942400u;
                            c.V0 = a.ReadU32(c.V0 - 15432u);
                            c.A0 = a.ReadU16(c.SP + 36u);
                        }
                        c.V1 = a.ReadU16(c.V0 + 2u);
                        c.V1 = c.V1 + c.A0;
                        a.WriteU16(c.V0 + 2u, (ushort)c.V1);
                        goto done;
                    }
                    c.V0 = c.S2 + 1u;
                    L0:
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    continue;
                }
            }
        }
        done:
        c.RA = a.ReadU32(c.SP + 80u);
        c.S5 = a.ReadU32(c.SP + 76u);
        c.S4 = a.ReadU32(c.SP + 72u);
        c.S3 = a.ReadU32(c.SP + 68u);
        c.S2 = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Tests whether a box around the entity at A0 overlaps the object at a fixed global, which has
    /// x at +2, y at +6 and a status word at +12. On overlap it pushes that object out along one
    /// side chosen by the flag bits in A3 and returns a side code in V0: 4 for top, 2 for bottom, 1
    /// for left or right, and 0 when nothing is pushed. A1 and A2 are half-extents, widened by
    /// halfwords that the dispatched routine writes at SP+36 and SP+40.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_GetPlayerCollisionWith(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 88u;
        a.WriteU32(c.SP + 76u, c.S5);
        c.S5 = c.A1;
        a.WriteU32(c.SP + 68u, c.S3);
        c.S3 = c.A2;
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 72u, c.S4);
        // S4 points at the pushed object for the rest of the method.
        c.S4 = 2147942400u;
        c.S4 = c.S4 + 13272u;
        a.WriteU32(c.SP + 84u, c.RA);
        a.WriteU32(c.SP + 80u, c.S6);
        a.WriteU32(c.SP + 60u, c.S1);
        a.WriteU32(c.SP + 56u, c.S0);
        c.S0 = a.ReadU16(c.A0 + 2u);
        c.T0 = a.ReadU16(c.A0 + 6u);
        c.S6 = 2147942400u;
        c.S6 = a.ReadU32(c.S6 + 12076u);
        // Early range test on the entity: x + 32 must fall in 0..320 as a 16-bit value, so x lies
        // within -32..288; outside it the method returns 0 without probing. The y test below does
        // the same for -384..384.
        c.V0 = c.S0 + 32u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.S2 = c.A3;
        }
        else
        {
            c.S2 = c.A3;
            c.V0 = c.T0 + 384u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
            if (c.V0 == 0u) goto ret_zero;
            c.V0 = 0u;
            c.V0 = 2147942400u;
            // T0 becomes object y minus entity y, and A1 becomes object x minus entity x.
            c.V0 = a.ReadU16(c.V0 + 13278u);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = a.ReadU16(c.A0 + 20u);
            // When the halfword at +20 is nonzero, the +16 offset is added to the x difference;
            // when it is zero, the offset is subtracted.
            if (c.V1 == 0u)
            {
                c.A1 = c.V0 - c.S0;
            }
            else
            {
                c.A1 = c.V0 - c.S0;
                c.V0 = a.ReadU16(c.A0 + 16u);
                c.S0 = c.V0 + c.A1;
                goto offset_done;
            }
            c.V0 = a.ReadU16(c.A0 + 16u);
            c.S0 = c.A1 - c.V0;
            offset_done:
            c.V0 = a.ReadU16(c.A0 + 18u);
            // S1 is the y difference less the +18 offset.
            c.S1 = c.T0 - c.V0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14232u);
            // The dispatched routine gets only the result block at SP+16; its halfwords at +36 and
            // +40 are added to the half-extents from A1 and A2.
            c.A0 = c.SP + 16u;
            c.RA = 2149227324u;
            Dispatcher.Call(c, m, c.V0);
            // T2 records where the centre lies: bit 0 is set when the x difference is positive,
            // and bit 1 when the y difference is positive.
            c.V0 = c.S0 << 16;
            c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
            c.T2 = c.A0;
            c.V0 = a.ReadU16(c.SP + 36u);
            c.V1 = a.ReadU16(c.SP + 40u);
            c.A1 = c.S5 + c.V0;
            c.V0 = c.S1 << 16;
            if ((int)c.V0 <= 0)
            {
                c.A2 = c.S3 + c.V1;
            }
            else
            {
                c.A2 = c.S3 + c.V1;
                c.T2 = c.A0 | 2u;
            }
            // Shifting each difference by its half-extent lets one unsigned 16-bit compare test
            // both bounds. Example: a half-width of 10 and an x difference of -4 give 6, inside
            // 0..20; a difference of -12 gives -2, which as unsigned 65534 exceeds 20, so the
            // method returns 0.
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            c.S5 = c.A1 << 1;
            c.V0 = c.S0 & 65535u;
            c.A0 = c.S5 & 65535u;
            c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.S3 = c.A2 << 1;
            }
            else
            {
                c.S3 = c.A2 << 1;
                c.V1 = c.T0 & 65535u;
                c.V0 = c.S3 & 65535u;
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 0u;
                    goto ret_zero;
                }
                c.V0 = 0u;
                // A shifted x lying exactly on either edge (0 or the full width) skips the top and
                // bottom pushes and goes straight to the side checks.
                c.V0 = c.T1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != 0u)
                {
                    if (c.V0 == c.A0)
                    {
                        c.V0 = c.S2 & 4u;
                    }
                    else
                    {
                        // Flag bit 2 (value 4) enables the top push. The push is passed over when
                        // T2 is exactly 2 or when the object's word at +12 is negative, and the
                        // bottom check follows instead.
                        c.V0 = c.S2 & 4u;
                        if (c.V0 == 0u)
                        {
                            c.V1 = c.T2 & 65535u;
                        }
                        else
                        {
                            c.V1 = c.T2 & 65535u;
                            c.V0 = 2u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = c.S2 & 2u;
                                goto vert_clamp_small;
                            }
                            c.V0 = c.S2 & 2u;
                            c.V0 = a.ReadU32(c.S4 + 12u);
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.A3 << 16;
                            }
                            else
                            {
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // The top push happens only when the shifted y in A3 is below 8.
                                // The object's y and the second halfword drop by A3, bits 0x41 are
                                // ORed into the flag word, and V0 becomes 4 if the low two bits of
                                // S6 are zero, otherwise 0. Example: a shifted y of 5 moves the
                                // object's y from 100 to 95.
                                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S6 & 3u;
                                }
                                else
                                {
                                    c.V0 = c.S6 & 3u;
                                    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                    c.V0 = c.V0 << 2;
                                    c.A1 = 2148073472u;
                                    c.A1 = c.A1 + 29838u;
                                    c.V1 = a.ReadU16(c.S4 + 6u);
                                    c.A2 = 2147942400u;
                                    c.A2 = c.A2 + 12064u;
                                    c.V1 = c.V1 - c.A3;
                                    a.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                    c.V1 = a.ReadU16(c.A1);
                                    c.A0 = a.ReadU32(c.A2);
                                    c.V1 = c.V1 - c.A3;
                                    c.A0 = c.A0 | 65u;
                                    goto do_clamp;
                                }
                            }
                        }
                        c.V0 = c.S2 & 2u;
                        vert_clamp_small:
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.T2 & 2u;
                        }
                        else
                        {
                            c.V0 = c.T2 & 2u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.T0 << 16;
                                goto x_clamp;
                            }
                            c.V0 = c.T0 << 16;
                            c.V0 = a.ReadU32(c.S4 + 12u);
                            if ((int)c.V0 <= 0)
                            {
                                c.A3 = c.S3 - c.T0;
                            }
                            else
                            {
                                c.A3 = c.S3 - c.T0;
                                c.V0 = c.S2 & 16u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto x_clamp;
                                }
                                c.V0 = c.T0 << 16;
                            }
                            // The bottom depth is the full height minus the shifted y. Below 16,
                            // the object moves down by that depth, bits 0x42 are set, and V0 is 2
                            // when S6's low two bits are zero, else 0. A depth of 16 or more is
                            // kept in T0 and passed on to the side checks.
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.T0 = c.A3;
                            }
                            else
                            {
                                c.T0 = c.A3;
                                c.V0 = c.S6 & 3u;
                                c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                c.V0 = c.V0 << 1;
                                c.A1 = 2148073472u;
                                c.A1 = c.A1 + 29838u;
                                c.V1 = a.ReadU16(c.S4 + 6u);
                                c.A2 = 2147942400u;
                                c.A2 = c.A2 + 12064u;
                                c.V1 = c.A3 + c.V1;
                                a.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                c.V1 = a.ReadU16(c.A1);
                                c.A0 = a.ReadU32(c.A2);
                                c.V1 = c.A3 + c.V1;
                                c.A0 = c.A0 | 66u;
                                goto do_clamp;
                            }
                        }
                    }
                }
                c.V0 = c.T0 << 16;
                x_clamp:
                c.V1 = (uint)((int)c.V0 >> 16);
                // A y value on the top or bottom edge, or a clear flag bit 0, ends with 0 and no
                // push.
                if (c.V1 == 0u)
                {
                    c.V0 = c.S3 & 65535u;
                    goto replace_state;
                }
                c.V0 = c.S3 & 65535u;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.S2 & 1u;
                    goto replace_state;
                }
                c.V0 = c.S2 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.T2 & 1u;
                    goto replace_state;
                }
                // For a side push, when T2 bit 0 is set the object moves right by the full width
                // minus the shifted x; otherwise it moves left by the shifted x. Either way, flag
                // bit 3 (value 8) caps a move of 3 or more at 2, and V0 is 1. Example: a width of
                // 20, a shifted x of 15 and T2 bit 0 set give a move right of 5, or 2 when capped.
                c.V0 = c.T2 & 1u;
                if (c.V0 == 0u)
                {
                    c.A1 = c.S5 - c.S0;
                }
                else
                {
                    c.A1 = c.S5 - c.S0;
                    c.V0 = c.S2 & 8u;
                    if (c.V0 == 0u)
                    {
                        c.S0 = c.A1;
                    }
                    else
                    {
                        c.S0 = c.A1;
                        c.V0 = c.A1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto x_skip;
                        }
                        c.V0 = 1u;
                        c.S0 = 2u;
                    }
                    c.V0 = 1u;
                    x_skip:
                    c.A1 = 2148073472u;
                    c.A1 = c.A1 + 29834u;
                    c.V1 = a.ReadU16(c.S4 + 2u);
                    c.A2 = 2147942400u;
                    c.A2 = c.A2 + 12064u;
                    c.V1 = c.S0 + c.V1;
                    a.WriteU16(c.S4 + 2u, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.A1);
                    c.A0 = a.ReadU32(c.A2);
                    c.V1 = c.S0 + c.V1;
                    // The rightward push ORs 0x48 and the leftward one below ORs 0x44, so the flag
                    // word tells the two apart even though both return 1.
                    c.A0 = c.A0 | 72u;
                    goto do_clamp;
                }
                c.V0 = c.S2 & 8u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 << 16;
                }
                else
                {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 1u;
                        goto dec_skip;
                    }
                    c.V0 = 1u;
                    c.S0 = 2u;
                }
                c.V0 = 1u;
                dec_skip:
                c.A1 = 2148073472u;
                c.A1 = c.A1 + 29834u;
                c.V1 = a.ReadU16(c.S4 + 2u);
                c.A2 = 2147942400u;
                c.A2 = c.A2 + 12064u;
                c.V1 = c.V1 - c.S0;
                a.WriteU16(c.S4 + 2u, (ushort)c.V1);
                c.V1 = a.ReadU16(c.A1);
                c.A0 = a.ReadU32(c.A2);
                c.V1 = c.V1 - c.S0;
                c.A0 = c.A0 | 68u;
                do_clamp:
                a.WriteU16(c.A1, (ushort)c.V1);
                a.WriteU32(c.A2, c.A0);
                goto ret_zero;
            }
        }
        replace_state:
        c.V0 = 0u;
        ret_zero:
        c.RA = a.ReadU32(c.SP + 84u);
        c.S6 = a.ReadU32(c.SP + 80u);
        c.S5 = a.ReadU32(c.SP + 76u);
        c.S4 = a.ReadU32(c.SP + 72u);
        c.S3 = a.ReadU32(c.SP + 68u);
        c.S2 = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }

            /// <summary>
            /// Marks the entity at A0 as not respawning, then either destroys it or rewrites it in
            /// place from its +48 parameter, depending on bit 1 of a global byte.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        a.WriteU32(c.SP + 20u, c.RA);
        c.S0 = c.A0;
        c.RA = 2149227972u;
        BO1_PreventEntityFromRespawning(c, m);
        c.V0 = 2148073472u;
        c.V0 = a.ReadU8(c.V0 + 31086u);
        c.V0 = c.V0 & 2u;
        // With the global bit clear, the entity is simply destroyed.
        if (c.V0 == 0u)
        {
            c.A0 = c.S0;
            c.RA = 2149228004u;
            DestroyEntity_bo1(c, m);
        }
        else
        {
            // Only the low 12 bits of +48 are kept. Values below 128 set +38 to 3 with the first
            // address constant at +40 and clear the halfwords at +80 and +82. Values of 128 and
            // above set +38 to 10 with the second address and store the value minus 128. Example:
            // 0x1085 masks to 133, giving 10 at +38 and a parameter of 5.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.A0 = c.V0 & 4095u;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
            if (c.V0 == 0u)
            {
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V0 = 3u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 14476u;
                a.WriteU32(c.S0 + 40u, c.V0);
                a.WriteU16(c.S0 + 82u, (ushort)0);
                a.WriteU16(c.S0 + 80u, (ushort)0);
                goto exit_block;
            }
            c.V1 = c.A0 - 128u;
            c.V0 = 10u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = c.V0 - 11896u;
            a.WriteU32(c.S0 + 40u, c.V0);
            exit_block:
            c.V0 = 16u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            a.WriteU8(c.S0 + 109u, (byte)c.V0);
            a.WriteU16(c.S0 + 44u, (ushort)0);
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

                /// <summary>
                /// Probes one point per halfword pair in the list at A0, stopping at a halfword
                /// that reads 255 as a signed value, and returns in V0 a bit mask of hits with the
                /// first pair in the highest bit. Each point is an offset from the global object's
                /// position rather than from the previous point. A nonzero low byte in A1 makes x
                /// offsets add, and zero makes them subtract.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_CheckColliderOffsets(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 88u;
        a.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 76u, c.S1);
        // S1 collects hits and is shifted left before each probe, so earlier pairs move up in the
        // mask.
        c.S1 = 0u;
        a.WriteU32(c.SP + 80u, c.S2);
        c.S2 = c.A1;
        c.V0 = 255u;
        a.WriteU32(c.SP + 84u, c.RA);
        // The terminator is checked before the first probe, so a list that starts with 255 returns
        // 0.
        goto check_terminator;
        outer:
        Interrupts.Poll(c, m);
        if (c.V0 == 0u)
        {
            c.S1 = c.S1 << 1;
        }
        else
        {
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.A0;
            goto apply_offset;
        }
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        // The object's x and y are reread through the global pointer on every pass rather than
        // cached.
        c.V1 = a.ReadU16(c.S0);
        c.V0 = a.ReadU16(c.V0 + 2u);
        c.S0 = c.S0 + 2u;
        c.V0 = c.V0 - c.V1;
        apply_offset:
        c.A0 = c.V0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.A2 = c.SP + 16u;
        c.A1 = a.ReadU16(c.V0 + 6u);
        c.V0 = a.ReadU16(c.S0);
        c.A3 = 0u;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14404u);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149228300u;
        Dispatcher.Call(c, m, c.V0);
        // Here a hit is bit 0 of the result word, not bit 1 as in func_801A9914_bo1.
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            c.S0 = c.S0 + 2u;
        }
        else
        {
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
        }
        c.V0 = 255u;
        check_terminator:
        c.V1 = (uint)(short)a.ReadU16(c.S0);
        c.A0 = a.ReadU16(c.S0);
        // Only the low 8 bits of the mask are returned. Example: three pairs where the first and
        // third hit give 0b101 = 5; with nine pairs, the first pair's bit is shifted out.
        if (c.V1 == c.V0)
        {
            c.V0 = c.S2 & 255u;
            goto store_flags;
        }
        else
        {
            c.V0 = c.S2 & 255u;
            goto outer;
        }
        store_flags:
        c.V0 = c.S1 & 255u;
        c.RA = a.ReadU32(c.SP + 84u);
        c.S2 = a.ReadU32(c.SP + 80u);
        c.S1 = a.ReadU32(c.SP + 76u);
        c.S0 = a.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Drives the entity at A0 through a small state machine tied to the entity pointed to by its
    /// +128 word. In state 0 at +44 it initialises and records the linked entity's +38 value, then
    /// runs the update in the same call. In state 1 it only updates: it copies the linked entity's
    /// position, spawns another entity every sixth call, and destroys itself once the linked +38
    /// value changes. Any other state does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9F58_bo1(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        c.V1 = a.ReadU16(c.S0 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto exit_block;
            }
            goto update_block;
        }
        // Initialisation is given a fixed address, then the pointer at +128 is followed and its
        // +38 halfword is saved at +140 for the comparison at the end.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2760u;
        c.RA = 2149228444u;
        BO1_InitializeEntity(c, m);
        c.V0 = a.ReadU32(c.S0 + 128u);
        c.V0 = a.ReadU16(c.V0 + 38u);
        a.WriteU16(c.S0 + 140u, (ushort)c.V0);
        update_block:
        c.V0 = a.ReadU8(c.S0 + 124u);
        c.V1 = c.V0 + 1u;
        c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
        if (c.V0 != 0u)
        {
            a.WriteU8(c.S0 + 124u, (byte)c.V1);
        }
        else
        {
            a.WriteU8(c.S0 + 124u, (byte)c.V1);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149228504u;
            BO1_AllocEntity(c, m);
            c.S1 = c.V0;
            // If the allocation returns null nothing is filled, but the counter still resets.
            if (c.S1 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149228528u;
                // The dispatched routine is passed 2, this entity and the new one. After it
                // returns, the new entity gets 2 at +38, an address at +40, and this entity's +48
                // parameter.
                Dispatcher.Call(c, m, 2149219468u);
                c.V0 = 2u;
                a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 12312u;
                a.WriteU32(c.S1 + 40u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 48u);
                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
            }
            a.WriteU8(c.S0 + 124u, (byte)0);
        }
        // The position at +2 and +6 is copied from the linked entity on every update.
        c.V0 = a.ReadU32(c.S0 + 128u);
        c.V1 = a.ReadU32(c.S0 + 128u);
        c.V0 = a.ReadU16(c.V0 + 2u);
        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 6u);
        c.V1 = a.ReadU32(c.S0 + 128u);
        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V1 = a.ReadU16(c.V1 + 38u);
        c.V0 = a.ReadU16(c.S0 + 140u);
        // If the linked entity's +38 no longer matches the value saved at initialisation, this
        // entity destroys itself.
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149228624u;
            DestroyEntity_bo1(c, m);
        }
        exit_block:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
            /// <summary>
            /// Spawns a row of entities, as many as the low byte of A1 (zero spawns none), starting
            /// at the source entity's position plus an offset. Each gets 20 at +38, an address at
            /// +40, the low byte of A2 at +48, and a per-entity index that selects a halfword from
            /// a table.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 64u;
        // With the 64-byte frame reserved, the caller's fifth, sixth and seventh arguments sit at
        // SP+80, +84 and +88: the y offset, the base index byte and the x step.
        c.V1 = a.ReadU32(c.SP + 80u);
        a.WriteU32(c.SP + 36u, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 24u, c.S0);
        c.S0 = 0u;
        a.WriteU32(c.SP + 40u, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 52u, c.S7);
        a.WriteU32(c.SP + 60u, c.RA);
        a.WriteU32(c.SP + 56u, c.FP);
        a.WriteU32(c.SP + 48u, c.S6);
        a.WriteU32(c.SP + 44u, c.S5);
        a.WriteU32(c.SP + 32u, c.S2);
        a.WriteU32(c.SP + 28u, c.S1);
        c.V0 = a.ReadU16(c.S3 + 6u);
        c.S2 = a.ReadU8(c.SP + 84u);
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 2u);
        c.V1 = a.ReadU32(c.SP + 88u);
        // The first x is source x plus A3, and FP keeps the same y for every entity in the row.
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 255u;
        if ((int)c.V0 <= 0)
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 22184u;
            c.V0 = c.V1 << 16;
            // The step is sign-extended from 16 bits, so a step of 0xFFF8 places each entity 8 to
            // the left of the previous one.
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 2149228776u;
                BO1_AllocEntity(c, m);
                c.A0 = c.V0;
                // A null allocation skips only the fill; the index and x still advance, leaving a
                // gap in the row. Example: a count of 3, a first x of 100 and a step of 8 give x =
                // 100, 108 and 116, even if the middle allocation fails.
                if (c.A0 == 0u)
                {
                    c.V0 = 20u;
                }
                else
                {
                    c.V0 = 20u;
                    a.WriteU16(c.A0 + 38u, (ushort)c.V0);
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 - 23936u;
                    a.WriteU32(c.A0 + 40u, c.V0);
                    c.V0 = c.S7 & 255u;
                    a.WriteU16(c.A0 + 48u, (ushort)c.V0);
                    // The index byte at +148 is the base plus the loop count. Doubled, it indexes
                    // a halfword table at a fixed address, and that halfword is written to both
                    // +26 and +28.
                    c.V0 = c.S2 + c.S0;
                    a.WriteU8(c.A0 + 148u, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    a.WriteU16(c.A0 + 2u, (ushort)c.S1);
                    a.WriteU16(c.A0 + 6u, (ushort)c.FP);
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V1 = a.ReadU16(c.At + 5700u);
                    c.V0 = 3u;
                    a.WriteU8(c.A0 + 25u, (byte)c.V0);
                    a.WriteU16(c.A0 + 26u, (ushort)c.V1);
                    a.WriteU16(c.A0 + 28u, (ushort)c.V1);
                    // The new entity's +36 is one more than the source's, with 16-bit wraparound.
                    c.V0 = a.ReadU16(c.S3 + 36u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A0 + 36u, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S4 & 255u;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        c.RA = a.ReadU32(c.SP + 60u);
        c.FP = a.ReadU32(c.SP + 56u);
        c.S7 = a.ReadU32(c.SP + 52u);
        c.S6 = a.ReadU32(c.SP + 48u);
        c.S5 = a.ReadU32(c.SP + 44u);
        c.S4 = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 64u;
    }

}
