/*
 * These routines act on a shared register context and memory. Arguments arrive in A0–A3 and
 * results return in V0. Most methods reserve a stack frame from SP, save the S registers and RA
 * there, and restore them before returning. Every call sets RA first and then either calls a
 * routine directly or goes through Dispatcher.Call using a function pointer loaded from a fixed
 * memory slot. CheckFieldCollision, PrizeDropFall, PrizeDropFall2, CollectHeart and CollectGold
 * all act on the record whose pointer sits in one fixed global slot. Probing routines pass a
 * scratch buffer at SP+16 to the indirect call and then read its flag word and halfwords back.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dre
{
    /// <summary>
    /// Moves a probe point through A1 pairs of 16-bit deltas at A0, starting from the halfwords at
    /// +2 and +6 of the global record. The walk stops at the first probe whose result word has bit
    /// 1 set. Unless that hit is skipped, it shifts the record's +2 halfword by a value taken from
    /// the probe buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_dre(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        // V0 keeps the pair count from A1, because A1 is reused for the record pointer on the next
        // lines.
        c.V0 = c.A1;
        c.A1 = 2147942400u;
        c.A1 = pm.ReadU32(c.A1 - 15432u);
        // The 88-byte frame holds the saved registers at 56–80 and the probe buffer from SP+16;
        // the adjustment values are read back from SP+36 and SP+44.
        c.SP = c.SP - 88u;
        pm.WriteU32(c.SP + 80u, c.RA);
        pm.WriteU32(c.SP + 76u, c.S5);
        pm.WriteU32(c.SP + 72u, c.S4);
        pm.WriteU32(c.SP + 68u, c.S3);
        pm.WriteU32(c.SP + 64u, c.S2);
        pm.WriteU32(c.SP + 60u, c.S1);
        pm.WriteU32(c.SP + 56u, c.S0);
        c.S3 = pm.ReadU32(c.A1 + 8u);
        // A zero word at record +8 skips the walk entirely. Otherwise its sign decides whether x
        // deltas are added or subtracted, and which buffer halfword is applied.
        if (c.S3 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            // The count is sign-extended from its low 16 bits, so 0 or any value from 0x8000 to
            // 0xFFFF (for example 0xFFFF, which is -1) runs no pass.
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = pm.ReadU16(c.A1 + 2u);
            c.S4 = pm.ReadU16(c.A1 + 6u);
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
                    // x accumulates across passes, so entries are deltas rather than absolute
                    // offsets. With +2 = 100 and S3 positive, a first entry of 4 gives 96; with S3
                    // negative it gives 104.
                    if ((int)c.S3 < 0)
                    {
                        c.V0 = pm.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = pm.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    // The y delta is read before S0 moves past it. S4 accumulates by addition
                    // whatever the sign of S3.
                    c.A1 = pm.ReadU16(c.S0);
                    c.V0 = 2147745792u;
                    c.V0 = pm.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149168052u;
                    // This is the probe call. A0 and A1 are the sign-extended x and y, A2 points
                    // at the buffer, and A3 is zero.
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = pm.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 2u;
                    // When bit 1 is clear the probe found nothing, and S0 steps past the y delta
                    // to the next pair.
                    if (c.V0 == 0)
                    {
                        c.S0 = c.S0 + 2u;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.V1 & 32768u;
                        // If bit 0x8000 is also set and this is the first pass (S2's low half is
                        // zero), the hit is ignored and the walk continues. On later passes the
                        // hit is applied.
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
                        // The record pointer is reloaded from the global slot. The buffer halfword
                        // at SP+44 (S3 negative) or SP+36 is added to the +2 halfword, truncated
                        // to 16 bits, and the break ends the walk after this single adjustment.
                        if ((int)c.S3 < 0)
                        {
                            c.V0 = 2147942400u;
                            c.V0 = pm.ReadU32(c.V0 - 15432u);
                            c.A0 = pm.ReadU16(c.SP + 44u);
                        }
                        else
                        {
                            c.V0 = 2147942400u;
                            c.V0 = pm.ReadU32(c.V0 - 15432u);
                            c.A0 = pm.ReadU16(c.SP + 36u);
                        }
                        c.V1 = pm.ReadU16(c.V0 + 2u);
                        c.V1 = c.V1 + c.A0;
                        pm.WriteU16(c.V0 + 2u, (ushort)c.V1);
                        break;
                    }
                    c.V0 = c.S2 + 1u;
                    L0:
                    c.S2 = c.V0;
                    // The pass counter is compared as a signed 16-bit value against the count
                    // saved in S5.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                } while (c.V0 != 0);
            }
        }
        c.RA = pm.ReadU32(c.SP + 80u);
        c.S5 = pm.ReadU32(c.SP + 76u);
        c.S4 = pm.ReadU32(c.SP + 72u);
        c.S3 = pm.ReadU32(c.SP + 68u);
        c.S2 = pm.ReadU32(c.SP + 64u);
        c.S1 = pm.ReadU32(c.SP + 60u);
        c.S0 = pm.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Tests for overlap between the box around the record in A0 and the fixed record at S4. When
    /// the flag bits in A3 allow it, it pushes the fixed record's +2 or +6 halfword out of the
    /// overlap and mirrors the push into a second fixed halfword. V0 returns 0 for no push, 1 for a
    /// horizontal push, or 2 or 4 for a vertical push (0 instead when S6 &amp; 3 is nonzero).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_dre(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP = c.SP - 88u;
        pm.WriteU32(c.SP + 76u, c.S5);
        // A1 and A2 are added to the extents from the probe buffer, so they widen the test box. A3
        // is a flag mask held in S2.
        c.S5 = c.A1;
        pm.WriteU32(c.SP + 68u, c.S3);
        c.S3 = c.A2;
        pm.WriteU32(c.SP + 64u, c.S2);
        pm.WriteU32(c.SP + 72u, c.S4);
        c.S4 = 2147942400u;
        // S4 is a fixed base address; the halfwords read later at 13274 and 13278 past the same
        // base are S4+2 and S4+6.
        c.S4 = c.S4 + 13272u;
        pm.WriteU32(c.SP + 84u, c.RA);
        pm.WriteU32(c.SP + 80u, c.S6);
        pm.WriteU32(c.SP + 60u, c.S1);
        pm.WriteU32(c.SP + 56u, c.S0);
        c.S0 = pm.ReadU16(c.A0 + 2u);
        c.T0 = pm.ReadU16(c.A0 + 6u);
        c.S6 = 2147942400u;
        c.S6 = pm.ReadU32(c.S6 + 12076u);
        // This is an unsigned range test: (x+32)&0xFFFF < 321 accepts signed x from -32 to 288.
        // For example, -16 becomes 16 and passes, while 300 becomes 332 and fails. Failing this
        // returns 0.
        c.V0 = c.S0 + 32u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S2 = c.A3;
        }
        else
        {
            c.S2 = c.A3;
            // The same test limits the record's y to -384..384; outside that range the method
            // returns 0 at once.
            c.V0 = c.T0 + 384u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0u;
                goto L7;
            }
            c.V0 = 0u;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 13278u);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 13274u);
            c.V1 = pm.ReadU16(c.A0 + 20u);
            // A nonzero halfword at +20 mirrors the +16 offset, giving S0 = (+16) + dx instead of
            // dx - (+16). The vertical offset S1 is always dy - (+18).
            if (c.V1 == 0)
            {
                c.A1 = c.V0 - c.S0;
            }
            else
            {
                c.A1 = c.V0 - c.S0;
                c.V0 = pm.ReadU16(c.A0 + 16u);
                c.S0 = c.V0 + c.A1;
                goto L0;
            }
            c.V0 = pm.ReadU16(c.A0 + 16u);
            c.S0 = c.A1 - c.V0;
            L0:
            c.V0 = pm.ReadU16(c.A0 + 18u);
            c.S1 = c.T0 - c.V0;
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14232u);
            c.A0 = c.SP + 16u;
            c.RA = 2149168428u;
            // The indirect call fills the buffer at SP+16 with A0 as its only set argument; the
            // halfwords at SP+36 and SP+40 become the horizontal and vertical extents.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 << 16;
            // T2 bit 0 records a positive horizontal offset and bit 1 a positive vertical offset,
            // both judged on the low 16 bits.
            c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
            c.T2 = c.A0;
            c.V0 = pm.ReadU16(c.SP + 36u);
            c.V1 = pm.ReadU16(c.SP + 40u);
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
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            // An axis overlaps when offset plus extent falls within 0..2*extent as unsigned
            // 16-bit. With extent 10: dx -5 gives 5 ≤ 20 (overlap), dx 15 gives 25 (no overlap)
            // and dx -15 gives 0xFFFB (no overlap). Failing either axis returns 0.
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
                // A horizontal value of exactly 0 or the full 2*extent means the edges only touch,
                // so the vertical pushes are skipped and only the horizontal section runs.
                if (c.V0 != 0)
                {
                    if (c.V0 == c.A0)
                    {
                        c.V0 = c.S2 & 4u;
                    }
                    else
                    {
                        c.V0 = c.S2 & 4u;
                        // Flag bit 4 enables a push that subtracts the vertical overlap, unless T2
                        // is exactly 2 (vertical offset positive, horizontal not), in which case
                        // it goes on to the flag-bit-2 check.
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
                            c.V0 = pm.ReadU32(c.S4 + 12u);
                            // A negative word at S4+12 skips this push. Otherwise it happens only
                            // for an overlap under 8: it subtracts from +6 and the mirrored
                            // halfword, ORs 65 into the status word, and returns 4 when S6 & 3 is
                            // zero.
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
                                    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                                    c.V0 = c.V0 << 2;
                                    c.A1 = 2148073472u;
                                    c.A1 = c.A1 + 29838u;
                                    c.V1 = pm.ReadU16(c.S4 + 6u);
                                    c.A2 = 2147942400u;
                                    c.A2 = c.A2 + 12064u;
                                    c.V1 = c.V1 - c.A3;
                                    pm.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                    c.V1 = pm.ReadU16(c.A1);
                                    c.A0 = pm.ReadU32(c.A2);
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
                            c.V0 = pm.ReadU32(c.S4 + 12u);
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
                                c.V1 = pm.ReadU16(c.S4 + 6u);
                                c.A2 = 2147942400u;
                                c.A2 = c.A2 + 12064u;
                                c.V1 = c.A3 + c.V1;
                                pm.WriteU16(c.S4 + 6u, (ushort)c.V1);
                                c.V1 = pm.ReadU16(c.A1);
                                c.A0 = pm.ReadU32(c.A2);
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
                // With T2 bit 0 set, the push is positive by 2*extent - overlap; otherwise it is
                // negative by the overlap. Flag bit 8 caps the push at 2, so 5 becomes 2 while 2
                // stays 2.
                c.V0 = c.T2 & 1u;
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
                    c.V1 = pm.ReadU16(c.S4 + 2u);
                    c.A2 = 2147942400u;
                    c.A2 = c.A2 + 12064u;
                    c.V1 = c.S0 + c.V1;
                    pm.WriteU16(c.S4 + 2u, (ushort)c.V1);
                    c.V1 = pm.ReadU16(c.A1);
                    c.A0 = pm.ReadU32(c.A2);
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
                c.V1 = pm.ReadU16(c.S4 + 2u);
                c.A2 = 2147942400u;
                c.A2 = c.A2 + 12064u;
                c.V1 = c.V1 - c.S0;
                pm.WriteU16(c.S4 + 2u, (ushort)c.V1);
                c.V1 = pm.ReadU16(c.A1);
                c.A0 = pm.ReadU32(c.A2);
                c.V1 = c.V1 - c.S0;
                c.A0 = c.A0 | 68u;
                // Shared tail for all four push paths: it stores the mirrored halfword and the
                // status word, then returns the V0 chosen earlier.
                L5:
                pm.WriteU16(c.A1, (ushort)c.V1);
                pm.WriteU32(c.A2, c.A0);
                goto L7;
            }
        }
        L6:
        c.V0 = 0u;
        L7:
        c.RA = pm.ReadU32(c.SP + 84u);
        c.S6 = pm.ReadU32(c.SP + 80u);
        c.S5 = pm.ReadU32(c.SP + 76u);
        c.S4 = pm.ReadU32(c.SP + 72u);
        c.S3 = pm.ReadU32(c.SP + 68u);
        c.S2 = pm.ReadU32(c.SP + 64u);
        c.S1 = pm.ReadU32(c.SP + 60u);
        c.S0 = pm.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Marks the record in A0 so it does not respawn. Then it either destroys the record or turns
    /// it in place into a drop, depending on a global byte flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_dre(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP = c.SP - 24u;
        pm.WriteU32(c.SP + 16u, c.S0);
        pm.WriteU32(c.SP + 20u, c.RA);
        c.S0 = c.A0;
        c.RA = 2149169076u;
        // This call runs on every path, with A0 still holding the record.
        PreventEntityFromRespawning_dre(c, m);
        c.V0 = 2148073472u;
        c.V0 = pm.ReadU8(c.V0 + 31086u);
        c.V0 = c.V0 & 2u;
        // When bit 2 of the global byte is clear, the record is simply destroyed.
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 2149169108u;
            DestroyEntity_dre(c, m);
        }
        else
        {
            c.V0 = pm.ReadU16(c.S0 + 48u);
            // Only the low 12 bits of +48 are kept. Values below 128 keep their number and set +38
            // to 3; values of 128 and up lose 128 and set +38 to 10. For example, 0x1085 masks to
            // 133, which becomes 5.
            c.A0 = c.V0 & 4095u;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
            if (c.V0 == 0)
            {
                pm.WriteU16(c.S0 + 48u, (ushort)c.V1);
            }
            else
            {
                // Only this branch clears the +80 and +82 halfwords; each branch stores its own
                // address constant at +40.
                pm.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V0 = 3u;
                pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149187584u;
                c.V0 = c.V0 - 16952u;
                pm.WriteU32(c.S0 + 40u, c.V0);
                pm.WriteU16(c.S0 + 82u, (ushort)0);
                pm.WriteU16(c.S0 + 80u, (ushort)0);
                goto L0;
            }
            c.V1 = c.A0 - 128u;
            c.V0 = 10u;
            pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 2149187584u;
            c.V0 = c.V0 - 14372u;
            pm.WriteU32(c.S0 + 40u, c.V0);
            L0:
            c.V0 = 16u;
            pm.WriteU16(c.S0 + 48u, (ushort)c.V1);
            pm.WriteU8(c.S0 + 109u, (byte)c.V0);
            pm.WriteU16(c.S0 + 44u, (ushort)0);
        }
        c.RA = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Updates the global record without a stack frame or any calls. It makes the +132 word swing
    /// between ±65536, copying it to +8, and raises +12 toward a cap.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_dre(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = pm.ReadU32(c.A0 - 15432u);
        c.V0 = pm.ReadU32(c.A0 + 12u);
        // The swing only runs while the +12 word is non-negative.
        if ((int)c.V0 >= 0)
        {
            c.V0 = (uint)(short)pm.ReadU16(c.A0 + 136u);
            c.V1 = pm.ReadU32(c.A0 + 132u);
            c.V1 = c.V0 + c.V1;
            c.V0 = 65536u;
            pm.WriteU32(c.A0 + 132u, c.V1);
            // Only an exact hit on 65536 or -65536 negates the step at +136. A step of 4096
            // starting from 0 reaches 65536 after 16 calls and then counts down; a step that skips
            // past those values never reverses.
            if (c.V1 == c.V0)
            {
                pm.WriteU32(c.A0 + 8u, c.V1);
            }
            else
            {
                pm.WriteU32(c.A0 + 8u, c.V1);
                c.V0 = 4294901760u;
                if (c.V1 != c.V0)
                {
                    goto L0;
                }
            }
            c.V0 = pm.ReadU16(c.A0 + 136u);
            c.V0 = 0u - c.V0;
            pm.WriteU16(c.A0 + 136u, (ushort)c.V0);
            L0:
            c.A0 = 2147942400u;
            c.A0 = pm.ReadU32(c.A0 - 15432u);
        }
        c.V1 = pm.ReadU32(c.A0 + 12u);
        // +12 grows by 8192 only while it is below 16384, so 12288 becomes 20480 and then stays.
        // The value can end up to 8191 past 16384.
        c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 + 8192u;
        }
        else
        {
            c.V0 = c.V1 + 8192u;
            pm.WriteU32(c.A0 + 12u, c.V0);
        }
    }

    /// <summary>
    /// Probes the ground around the global record and picks between a plain fall and a landing. The
    /// low half of A0 chooses which fall routine runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_dre(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = pm.ReadU32(c.V1 - 15432u);
        c.SP = c.SP - 64u;
        pm.WriteU32(c.SP + 60u, c.RA);
        pm.WriteU32(c.SP + 56u, c.S0);
        c.V0 = pm.ReadU32(c.V1 + 8u);
        // Only while +8 is negative, a probe at y - 7 runs first; a hit in buffer bits 0 or 2
        // (mask 5) zeroes +12.
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)pm.ReadU16(c.V1 + 2u);
            c.A1 = (uint)(short)pm.ReadU16(c.V1 + 6u);
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149169444u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0)
            {
                c.A2 = c.SP + 16u;
                goto L0;
            }
            c.A2 = c.SP + 16u;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432u);
            pm.WriteU32(c.V0 + 12u, 0u);
        }
        // The probe at y + 7 always runs. It refills the buffer, so later branches see only its
        // result.
        c.A2 = c.SP + 16u;
        L0:
        c.V0 = 2147942400u;
        c.V0 = pm.ReadU32(c.V0 - 15432u);
        c.A3 = 0u;
        c.A0 = (uint)(short)pm.ReadU16(c.V0 + 2u);
        c.A1 = (uint)(short)pm.ReadU16(c.V0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = pm.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 7u;
        c.RA = 2149169524u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 & 65535u;
        // A nonzero low half of A0 runs MoveEntity and FallEntity when there is no hit, or a
        // landing on a hit. A zero low half runs MoveEntity and PrizeDropFall, and nothing happens
        // on a hit.
        if (c.V0 != 0)
        {
            c.V0 = pm.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0)
            {
                c.RA = 2149169564u;
                MoveEntity_dre(c, m);
                c.RA = 2149169572u;
                FallEntity_dre(c, m);
            }
            else
            {
                c.A0 = 2147942400u;
                c.A0 = pm.ReadU32(c.A0 - 15432u);
                // The landing clears +8 and +12. Buffer bit 4 then adds 8192 to +4; otherwise the
                // buffer halfword at SP+40 is added to +6.
                pm.WriteU32(c.A0 + 8u, 0u);
                pm.WriteU32(c.A0 + 12u, 0u);
                c.V0 = pm.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 4u;
                if (c.V0 != 0)
                {
                    c.V0 = pm.ReadU32(c.A0 + 4u);
                    c.V0 = c.V0 + 8192u;
                    pm.WriteU32(c.A0 + 4u, c.V0);
                }
                else
                {
                    c.V0 = pm.ReadU16(c.A0 + 6u);
                    c.V1 = pm.ReadU16(c.SP + 40u);
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.A0 + 6u, (ushort)c.V0);
                }
            }
        }
        else
        {
            c.V0 = pm.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0)
            {
                c.RA = 2149169692u;
                MoveEntity_dre(c, m);
                c.RA = 2149169700u;
                PrizeDropFall_dre(c, m);
            }
        }
        c.RA = pm.ReadU32(c.SP + 60u);
        c.S0 = pm.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
    }

    /// <summary>
    /// Makes an indirect call with 1658, adds a signed byte from a table indexed by A0 to a fixed
    /// counter capped by the next word, and then destroys the global record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_dre(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP = c.SP - 24u;
        pm.WriteU32(c.SP + 16u, c.S0);
        // The index is kept in S0 because A0 is overwritten with 1658 for the call.
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = pm.ReadU32(c.V0 - 14372u);
        pm.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 1658u;
        c.RA = 2149169752u;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 2148073472u;
        c.A1 = c.A1 + 31656u;
        c.S0 = c.S0 & 65535u;
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        // The table entry is a signed byte, so it can lower the counter.
        c.V0 = (uint)(sbyte)pm.ReadU8(c.At + 4524u);
        c.V1 = pm.ReadU32(c.A1);
        c.A0 = 2148073472u;
        c.A0 = pm.ReadU32(c.A0 + 31660u);
        c.V0 = c.V0 + c.V1;
        pm.WriteU32(c.A1, c.V0);
        // The cap is a signed comparison with the word 4 bytes past the counter. For example, 48 +
        // 5 with a cap of 50 is stored as 50. There is no lower bound.
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            pm.WriteU32(c.A1, c.A0);
        }
        // The record destroyed comes from the global slot, not from A0.
        c.A0 = 2147942400u;
        c.A0 = pm.ReadU32(c.A0 - 15432u);
        c.RA = 2149169828u;
        DestroyEntity_dre(c, m);
        c.RA = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Makes an indirect call with 1705, adds a word from a table indexed by A0 - 2 to a fixed
    /// total capped at 999999, and may run a pending call. It then shows an entry from a second
    /// table via BottomCornerText and destroys the global record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_dre(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP = c.SP - 32u;
        pm.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = pm.ReadU32(c.V0 - 14372u);
        c.A0 = 1705u;
        pm.WriteU32(c.SP + 24u, c.RA);
        pm.WriteU32(c.SP + 20u, c.S1);
        c.RA = 2149169884u;
        Dispatcher.Call(c, m, c.V0);
        // The index is reduced by 2, masked to 16 bits and scaled by 4, so index 2 reads entry 0
        // and index 3 reads byte offset 4. The same offset S1 indexes both tables.
        c.S0 = c.S0 - 2u;
        c.A1 = 983040u;
        c.A0 = 2148073472u;
        c.A0 = c.A0 + 31728u;
        c.S0 = c.S0 & 65535u;
        c.S1 = c.S0 << 2;
        c.V0 = pm.ReadU32(c.A0);
        c.At = 2149056512u;
        c.At = c.At + c.S1;
        c.V1 = pm.ReadU32(c.At + 4380u);
        // 983040 | 16959 equals 999999, and the cap uses a signed comparison.
        c.A1 = c.A1 | 16959u;
        c.V0 = c.V0 + c.V1;
        pm.WriteU32(c.A0, c.V0);
        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            pm.WriteU32(c.A0, c.A1);
        }
        c.S0 = 2148073472u;
        c.S0 = c.S0 + 29712u;
        c.V0 = pm.ReadU32(c.S0);
        // A nonzero word at 29712 triggers an indirect call with its companion word at +4 as the
        // argument, then is cleared, so it runs once per setting.
        if (c.V0 != 0)
        {
            c.A0 = 2148073472u;
            c.A0 = pm.ReadU32(c.A0 + 29716u);
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14412u);
            c.RA = 2149170004u;
            Dispatcher.Call(c, m, c.V0);
            pm.WriteU32(c.S0, 0u);
        }
        c.At = 2149056512u;
        c.At = c.At + c.S1;
        // The word from the second table is passed as A0, with A1 set to 1.
        c.A0 = pm.ReadU32(c.At + 4340u);
        c.A1 = 1u;
        c.RA = 2149170028u;
        BottomCornerText_dre(c, m);
        c.A0 = 2147942400u;
        c.A0 = pm.ReadU32(c.A0 - 15432u);
        c.RA = 2149170044u;
        DestroyEntity_dre(c, m);
        c.RA = pm.ReadU32(c.SP + 24u);
        c.S1 = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
