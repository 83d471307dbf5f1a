/*
 * Each routine works on a register file (CpuContext) and the memory behind PSMemory. Most carve a
 * frame out of SP, save RA and the S registers they use, and restore them in reverse before
 * returning. Calls go through Dispatcher.Call, either to a fixed address or to an address loaded
 * from a table word, with RA set to the return address first. Several routines share the object
 * pointer kept in the global word at 2147942400 - 15432. Two of them hand a stack buffer at SP+16
 * to a probe routine and then read its flag word and halfwords back from fixed offsets.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Walks a list of halfword pairs at A0, each giving a step from the previous probe point.
    /// Probing starts at the global object's halfwords +2 and +6, and each point is checked with
    /// the probe routine. The low 16 bits of A1 give the pair count. The walk stops on the first
    /// qualifying hit, after shifting the object's halfword +2. Nothing happens when the object's
    /// word +8 is zero or the count is not positive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_bo4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The count is parked in V0 because A1 is reused at once for the object pointer.
        c.V0 = c.A1;
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15432u);
        // The 88-byte frame keeps the saved registers at 56..80, so SP+16 upward is free for the
        // probe's result buffer (read at +16, +36 and +44).
        c.SP = c.SP - 88u;
        a.WriteU32(c.SP + 80u, c.RA);
        a.WriteU32(c.SP + 76u, c.S5);
        a.WriteU32(c.SP + 72u, c.S4);
        a.WriteU32(c.SP + 68u, c.S3);
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 60u, c.S1);
        a.WriteU32(c.SP + 56u, c.S0);
        // The sign of word +8 sets the horizontal direction. When it is negative, each pair's
        // first halfword is added to the running x; otherwise it is subtracted.
        c.S3 = a.ReadU32(c.A1 + 8u);
        if (c.S3 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            // The shift pair sign-extends the low 16 bits. For example, A1 = 0x0001FFFF becomes
            // -1, so the loop is skipped.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S4 accumulate across pairs. Example: start x 100, word +8 positive, pairs
            // (4,0),(4,0): probes run at x 96 and then x 92.
            c.S1 = a.ReadU16(c.A1 + 2u);
            c.S4 = a.ReadU16(c.A1 + 6u);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u;
                c.S5 = c.V0;
                do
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
                    c.S1 = c.V0;
                    // Probe arguments are A0 = x and A1 = y (both sign-extended), A2 = result
                    // buffer and A3 = 0. The target comes from the word at 2147745792 - 14404, the
                    // same one PrizeDropFall2_bo4 uses.
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = a.ReadU16(c.S0);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149297632u;
                    Dispatcher.Call(c, m, c.V0);
                    // Only value 2 in the probe's flag word ends the walk. Without it the loop
                    // moves on to the next pair.
                    c.V1 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0)
                    {
                        // S0 steps past the y halfword on both branches, so the next iteration
                        // starts on the next pair.
                        c.S0 = c.S0 + 2u;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2u;
                        // A hit that also carries 0x8000 is ignored only on the first pair, when
                        // the low 16 bits of S2 are zero; the loop then continues. Any other hit
                        // goes on to the correction.
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S2 << 16;
                        }
                        else
                        {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 + 1u;
                                goto L0;
                            }
                            c.V0 = c.S2 + 1u;
                        }
                        // The correction adds the buffer halfword at SP+44 (word +8 negative) or
                        // SP+36 (otherwise) to the object's halfword +2. The object pointer is
                        // reloaded from the global word because no register still holds it.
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
                        break;
                    }
                    // S2 counts pairs done and is compared, sign-extended, against the count in
                    // S5. If no pair qualifies, the loop runs through every pair.
                    c.V0 = c.S2 + 1u;
                    L0:
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
        }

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
    /// Checks the hitbox of object A0 against the object at 2147942400 + 13272 (held in S4). A1 and
    /// A2 are extra half-width and half-height, and A3 is a mask of allowed pushes. When allowed,
    /// the second object is pushed out along one axis. V0 returns 0 for no push, 1 for a horizontal
    /// push, and 4 or 2 for a vertical push if the word at 2147942400 + 12076 has its low two bits
    /// zero (otherwise 0).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_bo4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 88u;
        a.WriteU32(c.SP + 76u, c.S5);
        // A1, A2 and A3 are copied into S5, S3 and S2 so they survive the probe call.
        c.S5 = c.A1;
        a.WriteU32(c.SP + 68u, c.S3);
        c.S3 = c.A2;
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 72u, c.S4);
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
        // Adding 32 and masking maps signed x values -32..288 onto 0..320, so one compare checks
        // both ends. Example: x = -10 gives 22 and passes; x = 300 gives 332 and the result is 0.
        c.V0 = c.S0 + 32u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)((int)c.V0 < 321 ? 1 : 0);

        if (c.V0 == 0)
        {
            c.S2 = c.A3;
        }
        else
        {
            c.S2 = c.A3;
            // The same trick limits y to -384..384.
            c.V0 = c.T0 + 384u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0u;
                goto L7;
            }
            c.V0 = 0u;
            c.V0 = 2147942400u;
            // The halfwords at 13278 and 13274 are the target's +6 and +2, so T0 starts as target
            // y minus object y.
            c.V0 = a.ReadU16(c.V0 + 13278u);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = a.ReadU16(c.A0 + 20u);
            // A nonzero halfword +20 mirrors the horizontal hitbox offset at +16: it is added to
            // the x difference instead of subtracted. The vertical offset at +18 is always
            // subtracted.
            if (c.V1 == 0)
            {
                c.A1 = c.V0 - c.S0;
            }
            else
            {
                c.A1 = c.V0 - c.S0;
                c.V0 = a.ReadU16(c.A0 + 16u);
                c.S0 = c.V0 + c.A1;
                goto L0;
            }
            c.V0 = a.ReadU16(c.A0 + 16u);
            c.S0 = c.A1 - c.V0;
            L0:
            c.V0 = a.ReadU16(c.A0 + 18u);
            c.S1 = c.T0 - c.V0;
            c.V0 = 2147745792u;
            // This routine fills the buffer at SP+16. Its halfwords at SP+36 and SP+40 are then
            // added to A1 and A2 to form the combined half-extents.
            c.V0 = a.ReadU32(c.V0 - 14232u);
            c.A0 = c.SP + 16u;
            c.RA = 2149298008u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 << 16;
            // T2 records direction: value 1 when the x difference is positive as a signed 16-bit
            // number, and value 2 (set below) when the y difference is positive.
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
            // S0 = dx + halfW and S5 = 2·halfW; the boxes overlap when 0 ≤ S0 ≤ S5. Negative S0
            // wraps high and fails the unsigned compare. With halfW 12: dx -5 gives 7 (overlap),
            // while dx -20 gives 65528 (result 0).
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            c.S5 = c.A1 << 1;
            c.V0 = c.S0 & 65535u;
            c.A0 = c.S5 & 65535u;
            c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);

            if (c.V0 != 0)
            {
                c.S3 = c.A2 << 1;
            }
            else
            {
                // The same test applies vertically, with T0 = dy + halfH against S3 = 2·halfH.
                c.S3 = c.A2 << 1;
                c.V1 = c.T0 & 65535u;
                c.V0 = c.S3 & 65535u;
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0u;
                    goto L7;
                }
                c.V0 = 0u;
                c.V0 = c.T1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Vertical pushes are tried only when the horizontal overlap is nonzero and
                // differs from the full width. An edge-level overlap goes straight to the
                // horizontal section.
                if (c.V0 != 0)
                {
                    if (c.V0 == c.A0)
                    {
                        c.V0 = c.S2 & 4u;
                    }
                    else
                    {
                        // With mask value 4, and unless T2 is exactly 2, a push happens when the
                        // target's word +12 is non-negative and the overlap is below 8. The
                        // overlap is subtracted from target +6 and from the halfword at 2148073472
                        // + 29838, and 65 is ORed into the word at 2147942400 + 12064.
                        c.V0 = c.S2 & 4u;
                        if (c.V0 == 0)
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
                                goto L1;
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
                                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.S6 & 3u;
                                }
                                else
                                {
                                    c.V0 = c.S6 & 3u;
                                    // The result is 4 when the low two bits of the word at 12076
                                    // are zero and 0 otherwise; for example, 8 gives 4 and 9 gives
                                    // 0.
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
                                    goto L5;
                                }
                            }
                        }
                        c.V0 = c.S2 & 2u;
                        L1:
                        if (c.V0 == 0)
                        {
                            c.V0 = c.T2 & 2u;
                        }
                        else
                        {
                            c.V0 = c.T2 & 2u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.T0 << 16;
                                goto L2;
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
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L2;
                                }
                                c.V0 = c.T0 << 16;
                            }
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                // When the amount is 16 or more, it replaces T0 as the vertical
                                // overlap for the horizontal section.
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
                    c.V0 = c.S3 & 65535u;
                    goto L6;
                }
                c.V0 = c.S3 & 65535u;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.S2 & 1u;
                    goto L6;
                }
                c.V0 = c.S2 & 1u;
                if (c.V0 == 0)
                {
                    c.V0 = c.T2 & 1u;
                    goto L6;
                }
                c.V0 = c.T2 & 1u;
                // With T2 value 1, the push is full width minus the overlap: it is added to target
                // +2 and to 2148073472 + 29834, and 72 is ORed in. Without it, the overlap itself
                // is subtracted and 68 is ORed in. Both paths return 1.
                if (c.V0 == 0)
                {
                    c.A1 = c.S5 - c.S0;
                }
                else
                {
                    c.A1 = c.S5 - c.S0;
                    c.V0 = c.S2 & 8u;
                    if (c.V0 == 0)
                    {
                        c.S0 = c.A1;
                    }
                    else
                    {
                        c.S0 = c.A1;
                        // Mask value 8 caps a push of 3 or more at 2. For example, an overlap of 5
                        // pushes by 2.
                        c.V0 = c.A1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 1u;
                            goto L3;
                        }
                        c.V0 = 1u;
                        c.S0 = 2u;
                    }
                    c.V0 = 1u;
                    L3:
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
                    c.A0 = c.A0 | 72u;
                    goto L5;
                }
                c.V0 = c.S2 & 8u;
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 << 16;
                }
                else
                {
                    c.V0 = c.S0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 1u;
                        goto L4;
                    }
                    c.V0 = 1u;
                    c.S0 = 2u;
                }
                c.V0 = 1u;
                L4:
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
                // This store is shared by every push branch: it writes back the adjusted halfword
                // and the flag word that the branch prepared in A1, V1, A2 and A0.
                L5:
                a.WriteU16(c.A1, (ushort)c.V1);
                a.WriteU32(c.A2, c.A0);
                goto L7;
            }
        }
        // Every exit for "out of range" or "no push allowed" lands here with result 0.
        L6:
        c.V0 = 0u;
        L7:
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
    /// First calls PreventEntityFromRespawning_bo4 on object A0. If value 2 in the byte at
    /// 2148073472 + 31086 is clear, the object goes to the fixed routine 2149293524, which
    /// CollectHeart_bo4 and CollectGold_bo4 also call last. Otherwise the object is rewritten in
    /// place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_bo4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        a.WriteU32(c.SP + 20u, c.RA);
        c.S0 = c.A0;
        c.RA = 2149298656u;
        PreventEntityFromRespawning_bo4(c, m);
        c.V0 = 2148073472u;
        c.V0 = a.ReadU8(c.V0 + 31086u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 2149298688u;
            Dispatcher.Call(c, m, 2149293524u);
        }
        else
        {
            // The low 12 bits of halfword +48 pick the kind. Below 128, the index is kept, +38 =
            // 3, +40 gets 2149318656 - 18444, and +80/+82 are cleared. At 128 or above, 128 is
            // removed, +38 = 10, and +40 gets 2149318656 - 15864. Example: 0x1085 → 133 → 5 with
            // 10, while 0x1005 → 5 with 3.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.A0 = c.V0 & 4095u;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
            if (c.V0 == 0)
            {
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V0 = 3u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 18444u;
                a.WriteU32(c.S0 + 40u, c.V0);
                a.WriteU16(c.S0 + 82u, 0);
                a.WriteU16(c.S0 + 80u, 0);
                goto L0;
            }
            c.V1 = c.A0 - 128u;
            c.V0 = 10u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = c.V0 - 15864u;
            a.WriteU32(c.S0 + 40u, c.V0);
        L0:
            c.V0 = 16u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            a.WriteU8(c.S0 + 109u, (byte)c.V0);
            a.WriteU16(c.S0 + 44u, 0);
        }

        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Updates the global object without calling anything or using the stack. While word +12 is
    /// non-negative, word +132 is advanced by the signed halfword +136 and copied into word +8.
    /// Then word +12 grows by 8192 if it is below 16384.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_bo4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V0 = a.ReadU32(c.A0 + 12u);
        if ((int)c.V0 >= 0)
        {
            // The step's sign flips only when the sum lands exactly on 65536 or -65536. Example:
            // +132 = 61440 with step 4096 reaches 65536, the step becomes 0xF000 (-4096), and the
            // next call gives 61440.
            c.V0 = (uint)(short)a.ReadU16(c.A0 + 136u);
            c.V1 = a.ReadU32(c.A0 + 132u);
            c.V1 = c.V0 + c.V1;
            c.V0 = 65536u;
            a.WriteU32(c.A0 + 132u, c.V1);
            if (c.V1 == c.V0)
            {
                a.WriteU32(c.A0 + 8u, c.V1);
            }
            else
            {
                a.WriteU32(c.A0 + 8u, c.V1);
                c.V0 = 4294901760u;
                if (c.V1 != c.V0)
                {
                    goto L0;
                }
            }
            c.V0 = a.ReadU16(c.A0 + 136u);
            c.V0 = 0u - c.V0;
            a.WriteU16(c.A0 + 136u, (ushort)c.V0);
        L0:
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
        }
        c.V1 = a.ReadU32(c.A0 + 12u);
        // Example: 12288 becomes 20480. Any value of 16384 or more is left alone, so growth stops
        // at the first value that reaches 16384.
        c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 + 8192u;
            return;
        }
        c.V0 = c.V1 + 8192u;
        a.WriteU32(c.A0 + 12u, c.V0);
    }

    /// <summary>
    /// Probes the global object at (x, y-7), but only when word +8 is negative, and always at (x,
    /// y+7). Result values 1 and 4 (mask 5) count as a hit. The low 16 bits of A0 decide which
    /// follow-up runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_bo4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.SP = c.SP - 64u;
        a.WriteU32(c.SP + 60u, c.RA);
        a.WriteU32(c.SP + 56u, c.S0);
        c.V0 = a.ReadU32(c.V1 + 8u);
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            // A hit on the y-7 probe clears word +12. The object pointer is reloaded because V0
            // was overwritten by the flag read.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.V1 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.V1 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149299024u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0)
            {
                c.A2 = c.SP + 16u;
                goto L0;
            }
            c.A2 = c.SP + 16u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            a.WriteU32(c.V0 + 12u, 0u);
        }
        // Both paths meet at L0 with A2 pointing at the same buffer, so the y+7 probe overwrites
        // the earlier result.
        c.A2 = c.SP + 16u;
        L0:
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.A3 = 0u;
        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 7u;
        c.RA = 2149299104u;
        Dispatcher.Call(c, m, c.V0);
        // When A0 is nonzero and there is no hit, MoveEntity_bo4 runs and then 2149294520. On a
        // hit, words +8 and +12 are zeroed. Then result value 4 adds 8192 to word +4; otherwise
        // the buffer halfword at SP+40 is added to halfword +6.
        c.V0 = c.S0 & 65535u;
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0)
            {
                c.RA = 2149299144u;
                MoveEntity_bo4(c, m);
                c.RA = 2149299152u;
                Dispatcher.Call(c, m, 2149294520u);
            }
            else
            {
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432u);
                a.WriteU32(c.A0 + 8u, 0u);
                a.WriteU32(c.A0 + 12u, 0u);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU32(c.A0 + 4u);
                    c.V0 = c.V0 + 8192u;
                    a.WriteU32(c.A0 + 4u, c.V0);
                }
                else
                {
                    c.V0 = a.ReadU16(c.A0 + 6u);
                    c.V1 = a.ReadU16(c.SP + 40u);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.A0 + 6u, (ushort)c.V0);
                }
            }
        }
        else
        {
            // When A0 is zero, MoveEntity_bo4 and PrizeDropFall_bo4 run only on a miss. On a hit
            // the object is left unchanged.
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0)
            {
                c.RA = 2149299272u;
                MoveEntity_bo4(c, m);
                c.RA = 2149299280u;
                PrizeDropFall_bo4(c, m);
            }
        }

        c.RA = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// A0 is a table index. The routine from the word at 2147745792 - 14372 is called with 1658. A
    /// signed byte from the table at 2149056512 + 3808 is added to the word at 2148073472 + 31656,
    /// and the sum is clamped to the word at +31660. Finally the global object goes to 2149293524.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_bo4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        a.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 1658u;
        c.RA = 2149299332u;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 2148073472u;
        c.A1 = c.A1 + 31656u;
        // The index is masked to 16 bits, and the table byte is sign-extended, so an entry can
        // lower the counter.
        c.S0 = c.S0 & 65535u;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = (uint)(sbyte)a.ReadU8(c.At + 3808u);
        c.V1 = a.ReadU32(c.A1);
        c.A0 = 2148073472u;
        c.A0 = a.ReadU32(c.A0 + 31660u);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1, c.V0);
        // Only the upper bound is enforced, by a signed compare. Example: counter 98, limit 99,
        // entry 5 gives 103, which is stored as 99.
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            a.WriteU32(c.A1, c.A0);
        }
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149299408u;
        Dispatcher.Call(c, m, 2149293524u);

        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// The argument minus 2 selects slot n in two word tables at 2149056512: the amount at +3664
    /// and the text argument at +3624. Example: A0 = 3 gives slot 1, byte offset 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_bo4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        c.A0 = 1705u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        c.RA = 2149299464u;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = c.S0 - 2u;
        c.A1 = 983040u;
        c.A0 = 2148073472u;
        c.A0 = c.A0 + 31728u;
        c.S0 = c.S0 & 65535u;
        // The byte offset is kept in S1, a saved register, so the second table lookup still has it
        // after the calls.
        c.S1 = c.S0 << 2;
        c.V0 = a.ReadU32(c.A0);
        c.At = 2149056512u;
        c.At = c.At + c.S1;
        c.V1 = a.ReadU32(c.At + 3664u);
        // The cap is 983040 | 16959 = 999999. Example: 999990 + 50 is stored as 999999.
        c.A1 = c.A1 | 16959u;
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A0, c.V0);
        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            a.WriteU32(c.A0, c.A1);
        }
        c.S0 = 2148073472u;
        c.S0 = c.S0 + 29712u;
        // If the word at 2148073472 + 29712 is nonzero, the routine from the word at 2147745792 -
        // 14412 is called with the word at +29716. The flag is then cleared, so the call happens
        // once per time it is set.
        c.V0 = a.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 29716u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412u);
            c.RA = 2149299584u;
            Dispatcher.Call(c, m, c.V0);
            a.WriteU32(c.S0, 0u);
        }
        c.At = 2149056512u;
        c.At = c.At + c.S1;
        // BottomCornerText_bo4 receives the slot's word from the +3624 table, with A1 = 1.
        c.A0 = a.ReadU32(c.At + 3624u);
        c.A1 = 1u;
        c.RA = 2149299608u;
        BottomCornerText_bo4(c, m);
        // As in CollectHeart_bo4, the global object pointer is passed to 2149293524 last.
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149299624u;
        Dispatcher.Call(c, m, 2149293524u);

        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
