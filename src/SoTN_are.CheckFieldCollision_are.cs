/*
 * Routines that run on a register context c and emulated memory m. Each one that makes calls
 * lowers SP for a frame, saves RA and the saved registers it uses there, and restores them before
 * returning. Most work on a record whose pointer is the word at 0x8006C3B8 (0x80070000 +
 * 0xFFFFC3B8 with 32-bit wraparound), using 16-bit coordinates at +2 and +6 and 32-bit values at
 * +8 and +0xC. A routine whose address is held in a global word is reached through
 * Dispatcher.Call; other routines of this class are called directly; RA is set first in both
 * cases. Probes go to the routine stored at 0x8003C7BC, which is passed a stack buffer at SP+0x10
 * whose first word is then tested with bit masks.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{
    /// <summary>
    /// Walks a list of halfword pairs at A0, one pair per step, for as many steps as the count in
    /// A1. It moves a probe point away from the record's (+2, +6) coordinates and queries the
    /// routine stored at 0x8003C7BC at each point. On the first accepted point whose result has bit
    /// 0x2 set, it adds a halfword from the result buffer to the record's +2 and stops. Nothing is
    /// probed when the record's +8 word is zero or the count is zero or negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.V0 = c.A1;
    c.A1 = 0x8007_0000u;
    c.A1 = mem.ReadU32(c.A1 + 0xFFFFC3B8u);
    // The 0x58-byte frame keeps the saved registers at +0x38..+0x50; +0x10 upward is the result
    // buffer handed to the query routine.
    c.SP = c.SP - 0x58u;
    mem.WriteU32(c.SP + 0x50u, c.RA);
    mem.WriteU32(c.SP + 0x4Cu, c.S5);
    mem.WriteU32(c.SP + 0x48u, c.S4);
    mem.WriteU32(c.SP + 0x44u, c.S3);
    mem.WriteU32(c.SP + 0x40u, c.S2);
    mem.WriteU32(c.SP + 0x3Cu, c.S1);
    mem.WriteU32(c.SP + 0x38u, c.S0);
    // The sign of the record's +8 word sets the direction of every horizontal step and picks which
    // buffer halfword is applied on a hit.
    c.S3 = mem.ReadU32(c.A1 + 0x8u);
    if (c.S3 == 0u)
    {
        c.S0 = c.A0;
    }
    else
    {
        c.S0 = c.A0;
        c.V0 = c.V0 << 16;
        // The count is sign-extended from its low 16 bits, so 0xFFFF becomes -1 and the loop is
        // skipped.
        c.V0 = (uint)((int)c.V0 >> 16);
        // S1 and S4 start at the record's coordinates and accumulate the list's offsets, so each
        // probe point is relative to the previous one, not to the start.
        c.S1 = mem.ReadU16(c.A1 + 0x2u);
        c.S4 = mem.ReadU16(c.A1 + 0x6u);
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
                // The first halfword of each pair is a horizontal offset: it is subtracted when
                // the +8 word is non-negative and added when it is negative. Example: S1 = 100,
                // offset 8 and a positive +8 word give 92.
                if ((int)c.S3 < 0)
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 0x2u;
                    c.V0 = c.S1 + c.V0;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 0x2u;
                    c.V0 = c.S1 - c.V0;
                }
                c.S1 = c.V0;
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = c.SP + 0x10u;
                c.A3 = 0u;
                // The second halfword is read without advancing S0; S0 moves past it after the
                // call, so each iteration consumes 4 bytes.
                c.A1 = mem.ReadU16(c.S0);
                c.V0 = 0x8004_0000u;
                c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7BCu);
                c.A1 = c.S4 + c.A1;
                c.S4 = c.A1;
                // Both coordinates are passed sign-extended from 16 bits, with A2 pointing at the
                // buffer and A3 = 0.
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801B_CAF8u;
                Dispatcher.Call(c, m, c.V0);
                // Without bit 0x2 in the first buffer word, the loop goes on to the next pair.
                c.V1 = mem.ReadU32(c.SP + 0x10u);
                c.V0 = c.V1 & 0x2u;
                if (c.V0 == 0u)
                {
                    c.S0 = c.S0 + 0x2u;
                }
                else
                {
                    c.S0 = c.S0 + 0x2u;
                    // A hit that also carries bit 0x8000 is ignored only at the first pair (low
                    // half of S2 zero); the counter then advances and probing continues. At later
                    // pairs such a hit is handled like any other.
                    c.V0 = c.V1 & 0x8000u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S2 << 16;
                    }
                    else
                    {
                        c.V0 = c.S2 << 16;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S2 + 0x1u;
                            goto prev_assign;
                        }
                        c.V0 = c.S2 + 0x1u;
                    }
                    // The record pointer is read again from the global. The amount is the buffer
                    // halfword at +0x2C for a negative +8 word, or at +0x24 otherwise, and it is
                    // added to the record's +2 with 16-bit wraparound.
                    if ((int)c.S3 < 0)
                    {
                        c.V0 = 0x8007_0000u;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8u);
                        c.A0 = mem.ReadU16(c.SP + 0x2Cu);
                    }
                    else
                    {
                        c.V0 = 0x8007_0000u;
                        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8u);
                        c.A0 = mem.ReadU16(c.SP + 0x24u);
                    }
                    c.V1 = mem.ReadU16(c.V0 + 0x2u);
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.V0 + 0x2u, (ushort)c.V1);
                    break;
                }
                // S2 counts the pairs processed; it is truncated to 16 bits and compared signed
                // against the count held in S5.
                c.V0 = c.S2 + 0x1u;
            prev_assign:
                c.S2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
            } while (c.V0 != 0u);
        }
    }
    // Every path, the skipped cases included, reaches this restore, so the frame is always
    // unwound.
    c.RA = mem.ReadU32(c.SP + 0x50u);
    c.S5 = mem.ReadU32(c.SP + 0x4Cu);
    c.S4 = mem.ReadU32(c.SP + 0x48u);
    c.S3 = mem.ReadU32(c.SP + 0x44u);
    c.S2 = mem.ReadU32(c.SP + 0x40u);
    c.S1 = mem.ReadU32(c.SP + 0x3Cu);
    c.S0 = mem.ReadU32(c.SP + 0x38u);
    c.SP = c.SP + 0x58u;
}

    /// <summary>
    /// Tests the entity at A0 for box overlap with the record at 0x800733D8. When the flags in A3
    /// allow it, the record is pushed out along one axis: its +2 or +6 and a matching halfword at
    /// 0x8009748A or 0x8009748E move by the same amount, and a direction bit is ORed into the word
    /// at 0x80072F20. V0 returns 0 for no push and 1 for a horizontal push. After a vertical push
    /// it returns 4 (the case that subtracts) or 2 (the case that adds), but only when the low two
    /// bits of the word at 0x80072F2C are zero, and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 0x58u;
    mem.WriteU32(c.SP + 0x4Cu, c.S5);
    c.S5 = c.A1;
    mem.WriteU32(c.SP + 0x44u, c.S3);
    c.S3 = c.A2;
    mem.WriteU32(c.SP + 0x40u, c.S2);
    mem.WriteU32(c.SP + 0x48u, c.S4);
    c.S4 = 0x8007_0000u;
    c.S4 = c.S4 + 0x33D8u;
    mem.WriteU32(c.SP + 0x54u, c.RA);
    mem.WriteU32(c.SP + 0x50u, c.S6);
    mem.WriteU32(c.SP + 0x3Cu, c.S1);
    mem.WriteU32(c.SP + 0x38u, c.S0);
    c.S0 = mem.ReadU16(c.A0 + 0x2u);
    c.T0 = mem.ReadU16(c.A0 + 0x6u);
    c.S6 = 0x8007_0000u;
    c.S6 = mem.ReadU32(c.S6 + 0x2F2Cu);
    // This is an early reject: (x + 0x20) & 0xFFFF < 0x141 holds only for a signed x from -0x20 to
    // 0x120. Outside that range, control falls to nohit and returns 0.
    c.V0 = c.S0 + 0x20u;
    c.V0 = c.V0 & 0xFFFFu;
    c.V0 = (uint)(c.V0 < 0x141u ? 1 : 0);
    if (c.V0 == 0u)
    {
        c.S2 = c.A3;
    }
    else
    {
        c.S2 = c.A3;
        // Likewise y must lie in -0x180..0x180, or V0 = 0 is returned.
        c.V0 = c.T0 + 0x180u;
        c.V0 = c.V0 & 0xFFFFu;
        c.V0 = (uint)(c.V0 < 0x301u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 0u;
            goto done;
        }
        c.V0 = 0u;
        // T0 becomes the record's +6 (read at 0x800733DE) minus the entity's y, and A1 the
        // record's +2 minus the entity's x.
        c.V0 = 0x8007_0000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33DEu);
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        c.V0 = 0x8007_0000u;
        c.V0 = mem.ReadU16(c.V0 + 0x33DAu);
        c.V1 = mem.ReadU16(c.A0 + 0x14u);
        // The entity's +0x10 offset is added to the x difference when its +0x14 halfword is
        // nonzero and subtracted otherwise. The +0x12 offset is always subtracted from the y
        // difference.
        if (c.V1 == 0u)
        {
            c.A1 = c.V0 - c.S0;
        }
        else
        {
            c.A1 = c.V0 - c.S0;
            c.V0 = mem.ReadU16(c.A0 + 0x10u);
            c.S0 = c.V0 + c.A1;
            goto merged;
        }
        c.V0 = mem.ReadU16(c.A0 + 0x10u);
        c.S0 = c.A1 - c.V0;
    merged:
        c.V0 = mem.ReadU16(c.A0 + 0x12u);
        c.S1 = c.T0 - c.V0;
        c.V0 = 0x8004_0000u;
        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC868u);
        c.A0 = c.SP + 0x10u;
        c.RA = 0x801B_CC70u;
        Dispatcher.Call(c, m, c.V0);
        // T2 gets bit 0 when dx (signed low 16 bits) is positive and bit 1 when dy is. The
        // half-extents are the incoming A1 plus buffer +0x24, and the incoming A2 plus buffer
        // +0x28.
        c.V0 = c.S0 << 16;
        c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
        c.T2 = c.A0;
        c.V0 = mem.ReadU16(c.SP + 0x24u);
        c.V1 = mem.ReadU16(c.SP + 0x28u);
        c.A1 = c.S5 + c.V0;
        c.V0 = c.S1 << 16;
        if ((int)c.V0 <= 0)
        {
            c.A2 = c.S3 + c.V1;
        }
        else
        {
            c.A2 = c.S3 + c.V1;
            c.T2 = c.A0 | 0x2u;
        }
        // Shifting a difference by its half-extent and comparing it unsigned against twice the
        // extent tests a range with one compare: dx + w <= 2w holds only for -w <= dx <= w.
        // Example: w = 10 and dx = -4 give 6 <= 20, an overlap, while dx = -12 gives 0xFFFE > 20,
        // which leads to nohit.
        c.T1 = c.S0 + c.A1;
        c.S0 = c.T1;
        c.A3 = c.S1 + c.A2;
        c.T0 = c.A3;
        c.S5 = c.A1 << 1;
        c.V0 = c.S0 & 0xFFFFu;
        c.A0 = c.S5 & 0xFFFFu;
        c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.S3 = c.A2 << 1;
        }
        else
        {
            c.S3 = c.A2 << 1;
            c.V1 = c.T0 & 0xFFFFu;
            c.V0 = c.S3 & 0xFFFFu;
            // The same test is applied to dy against 2h in S3; failing it returns 0.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 0u;
                goto done;
            }
            c.V0 = 0u;
            // The vertical cases run only when dx + w is nonzero, and the flag-0x4 case also needs
            // dx + w to differ from 2w. When dx + w is 0, control goes straight to the horizontal
            // checks.
            c.V0 = c.T1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0u)
            {
                if (c.V0 == c.A0)
                {
                    c.V0 = c.S2 & 0x4u;
                }
                else
                {
                    c.V0 = c.S2 & 0x4u;
                    // Flag 0x4 enables the case that subtracts from +6. It is passed over when T2
                    // is exactly 2 (dy positive, dx not), when the record's +0xC word is negative,
                    // or when the overlap A3 = dy + h is 8 or more.
                    if (c.V0 == 0u)
                    {
                        c.V1 = c.T2 & 0xFFFFu;
                    }
                    else
                    {
                        c.V1 = c.T2 & 0xFFFFu;
                        c.V0 = 0x2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = c.S2 & 0x2u;
                            goto vertical;
                        }
                        c.V0 = c.S2 & 0x2u;
                        c.V0 = mem.ReadU32(c.S4 + 0xCu);
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.A3 << 16;
                        }
                        else
                        {
                            c.V0 = c.A3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S6 & 0x3u;
                            }
                            else
                            {
                                c.V0 = c.S6 & 0x3u;
                                c.V0 = (uint)(c.V0 < 0x1u ? 1 : 0);
                                // (S6 & 3) < 1 is 1 only when both low bits are zero, so V0 is 4
                                // then and 0 otherwise. The overlap is subtracted from +6 here and
                                // from 0x8009748E at store, which also merges bits 0x41 into the
                                // flag word.
                                c.V0 = c.V0 << 2;
                                c.A1 = 0x8009_0000u;
                                c.A1 = c.A1 + 0x748Eu;
                                c.V1 = mem.ReadU16(c.S4 + 0x6u);
                                c.A2 = 0x8007_0000u;
                                c.A2 = c.A2 + 0x2F20u;
                                c.V1 = c.V1 - c.A3;
                                mem.WriteU16(c.S4 + 0x6u, (ushort)c.V1);
                                c.V1 = mem.ReadU16(c.A1);
                                c.A0 = mem.ReadU32(c.A2);
                                c.V1 = c.V1 - c.A3;
                                c.A0 = c.A0 | 0x41u;
                                goto store;
                            }
                        }
                    }
                    c.V0 = c.S2 & 0x2u;
                vertical:
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.T2 & 0x2u;
                    }
                    else
                    {
                        c.V0 = c.T2 & 0x2u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.T0 << 16;
                            goto horizontal;
                        }
                        c.V0 = c.T0 << 16;
                        c.V0 = mem.ReadU32(c.S4 + 0xCu);
                        if ((int)c.V0 <= 0)
                        {
                            c.A3 = c.S3 - c.T0;
                        }
                        else
                        {
                            c.A3 = c.S3 - c.T0;
                            c.V0 = c.S2 & 0x10u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.T0 << 16;
                                goto horizontal;
                            }
                            c.V0 = c.T0 << 16;
                        }
                        c.V0 = c.A3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The push is applied only when this amount is below 0x10 (signed). It is
                        // then added to +6 and 0x8009748E, bits 0x42 are set, and V0 is 2 when
                        // S6's low bits are zero. Larger amounts leave T0 = h - dy for the
                        // horizontal checks.
                        c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.T0 = c.A3;
                        }
                        else
                        {
                            c.T0 = c.A3;
                            c.V0 = c.S6 & 0x3u;
                            c.V0 = (uint)(c.V0 < 0x1u ? 1 : 0);
                            c.V0 = c.V0 << 1;
                            c.A1 = 0x8009_0000u;
                            c.A1 = c.A1 + 0x748Eu;
                            c.V1 = mem.ReadU16(c.S4 + 0x6u);
                            c.A2 = 0x8007_0000u;
                            c.A2 = c.A2 + 0x2F20u;
                            c.V1 = c.A3 + c.V1;
                            mem.WriteU16(c.S4 + 0x6u, (ushort)c.V1);
                            c.V1 = mem.ReadU16(c.A1);
                            c.A0 = mem.ReadU32(c.A2);
                            c.V1 = c.A3 + c.V1;
                            c.A0 = c.A0 | 0x42u;
                            goto store;
                        }
                    }
                }
            }
            c.V0 = c.T0 << 16;
        horizontal:
            c.V1 = (uint)((int)c.V0 >> 16);
            if (c.V1 == 0u)
            {
                c.V0 = c.S3 & 0xFFFFu;
                goto nohit;
            }
            c.V0 = c.S3 & 0xFFFFu;
            if (c.V1 == c.V0)
            {
                c.V0 = c.S2 & 0x1u;
                goto nohit;
            }
            c.V0 = c.S2 & 0x1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.T2 & 0x1u;
                goto nohit;
            }
            c.V0 = c.T2 & 0x1u;
            // With dx positive, the push is w - dx and is added to +2; otherwise it is dx + w and
            // is subtracted. Flag 0x8 caps the amount at 2 whenever it is 3 or more, so an overlap
            // of 7 moves only 2. Both paths return 1 and set bit 0x48 or 0x44.
            if (c.V0 == 0u)
            {
                c.A1 = c.S5 - c.S0;
            }
            else
            {
                c.A1 = c.S5 - c.S0;
                c.V0 = c.S2 & 0x8u;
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
                        goto pushRight;
                    }
                    c.V0 = 1u;
                    c.S0 = 2u;
                }
                c.V0 = 1u;
            pushRight:
                c.A1 = 0x8009_0000u;
                c.A1 = c.A1 + 0x748Au;
                c.V1 = mem.ReadU16(c.S4 + 0x2u);
                c.A2 = 0x8007_0000u;
                c.A2 = c.A2 + 0x2F20u;
                c.V1 = c.S0 + c.V1;
                mem.WriteU16(c.S4 + 0x2u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1);
                c.A0 = mem.ReadU32(c.A2);
                c.V1 = c.S0 + c.V1;
                c.A0 = c.A0 | 0x48u;
                goto store;
            }
            c.V0 = c.S2 & 0x8u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 << 16;
            }
            else
            {
                c.V0 = c.S0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto pushLeft;
                }
                c.V0 = 1u;
                c.S0 = 2u;
            }
            c.V0 = 1u;
        pushLeft:
            c.A1 = 0x8009_0000u;
            c.A1 = c.A1 + 0x748Au;
            c.V1 = mem.ReadU16(c.S4 + 0x2u);
            c.A2 = 0x8007_0000u;
            c.A2 = c.A2 + 0x2F20u;
            c.V1 = c.V1 - c.S0;
            mem.WriteU16(c.S4 + 0x2u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.A1);
            c.A0 = mem.ReadU32(c.A2);
            c.V1 = c.V1 - c.S0;
            c.A0 = c.A0 | 0x44u;
        // This tail is shared by all four pushes: A1 and V1 are the mirror halfword's address and
        // new value, A2 and A0 are the flag word's address and new value, and V0 already holds the
        // result.
        store:
            mem.WriteU16(c.A1, (ushort)c.V1);
            mem.WriteU32(c.A2, c.A0);
            goto done;
        }
    }
nohit:
    c.V0 = 0u;
done:
    c.RA = mem.ReadU32(c.SP + 0x54u);
    c.S6 = mem.ReadU32(c.SP + 0x50u);
    c.S5 = mem.ReadU32(c.SP + 0x4Cu);
    c.S4 = mem.ReadU32(c.SP + 0x48u);
    c.S3 = mem.ReadU32(c.SP + 0x44u);
    c.S2 = mem.ReadU32(c.SP + 0x40u);
    c.S1 = mem.ReadU32(c.SP + 0x3Cu);
    c.S0 = mem.ReadU32(c.SP + 0x38u);
    c.SP = c.SP + 0x58u;
}

    /// <summary>
    /// Marks the entity at A0 as not respawning. It then destroys the entity when bit 0x2 of the
    /// byte at 0x8009796E is clear; otherwise it rewrites the entity in place according to its
    /// +0x30 halfword. Both rewrite paths finish by setting byte +0x6D to 0x10 and clearing +0x2C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.S0);
    mem.WriteU32(c.SP + 0x14u, c.RA);
    c.S0 = c.A0;
    c.RA = 0x801B_CEF8u;
    PreventEntityFromRespawning_are(c, m);
    c.V0 = 0x8009_0000u;
    c.V0 = mem.ReadU8(c.V0 + 0x796Eu);
    c.V0 = c.V0 & 0x2u;
    if (c.V0 == 0u)
    {
        c.A0 = c.S0;
        c.RA = 0x801B_CF18u;
        DestroyEntity_are(c, m);
    }
    else
    {
        c.V0 = mem.ReadU16(c.S0 + 0x30u);
        // Only the low 12 bits of +0x30 are kept, so higher bits are dropped on both paths.
        c.A0 = c.V0 & 0xFFFu;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = (uint)(c.V1 < 0x80u ? 1 : 0);
        if (c.V0 == 0u)
        {
            mem.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
        }
        else
        {
            // For values below 0x80, +0x30 keeps the masked value, +0x26 becomes 3 and +0x28
            // becomes 0x801BD50C (0x801C0000 - 0x2AF4), and +0x50 and +0x52 are cleared.
            mem.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
            c.V0 = 0x3u;
            mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
            c.V0 = 0x801C_0000u;
            c.V0 = c.V0 - 0x2AF4u;
            mem.WriteU32(c.S0 + 0x28u, c.V0);
            mem.WriteU16(c.S0 + 0x52u, (ushort)0);
            mem.WriteU16(c.S0 + 0x50u, (ushort)0);
            goto postMove;
        }
        // For 0x80 or more, the value is rebased by 0x80, +0x26 becomes 0xA and +0x28 becomes
        // 0x801BDF20. The masked value written just above is replaced at postMove. Example: 0x1085
        // masks to 0x85 and ends as 0x05.
        c.V1 = c.A0 - 0x80u;
        c.V0 = 0xAu;
        mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
        c.V0 = 0x801C_0000u;
        c.V0 = c.V0 - 0x20E0u;
        mem.WriteU32(c.S0 + 0x28u, c.V0);
    postMove:
        c.V0 = 0x10u;
        mem.WriteU16(c.S0 + 0x30u, (ushort)c.V1);
        mem.WriteU8(c.S0 + 0x6Du, (byte)c.V0);
        mem.WriteU16(c.S0 + 0x2Cu, (ushort)0);
    }
    c.RA = mem.ReadU32(c.SP + 0x14u);
    c.S0 = mem.ReadU32(c.SP + 0x10u);
    c.SP = c.SP + 0x18u;
}

    /// <summary>
    /// While the record's +0xC word is non-negative, the signed halfword at +0x88 is added to the
    /// word at +0x84 and the sum is copied to +8. +0x88 is negated only when the sum lands exactly
    /// on 0x10000 or 0xFFFF0000, e.g. 0xFF00 + 0x100 turns +0x88 into -0x100. After that, +0xC
    /// grows by 0x2000 while it stays below 0x4000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.A0 = 0x8007_0000u;
    c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8u);
    c.V0 = mem.ReadU32(c.A0 + 0xCu);
    if ((int)c.V0 >= 0)
    {
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x88u);
        c.V1 = mem.ReadU32(c.A0 + 0x84u);
        c.V1 = c.V0 + c.V1;
        c.V0 = 0x10000u;
        mem.WriteU32(c.A0 + 0x84u, c.V1);
        if (c.V1 == c.V0)
        {
            mem.WriteU32(c.A0 + 0x8u, c.V1);
        }
        else
        {
            mem.WriteU32(c.A0 + 0x8u, c.V1);
            c.V0 = 0xFFFF0000u;
            if (c.V1 != c.V0) goto s2;
        }
        c.V0 = mem.ReadU16(c.A0 + 0x88u);
        c.V0 = 0u - c.V0;
        mem.WriteU16(c.A0 + 0x88u, (ushort)c.V0);
    s2:
        c.A0 = 0x8007_0000u;
        c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8u);
    }
    c.V1 = mem.ReadU32(c.A0 + 0xCu);
    c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
    if (c.V0 == 0u)
    {
        // At 0x4000 or above the sum is computed but never stored, so +0xC stops changing;
        // starting from 0, it goes 0x2000, then 0x4000, and stays there.
        c.V0 = c.V1 + 0x2000u;
        return;
    }
    c.V0 = c.V1 + 0x2000u;
    mem.WriteU32(c.A0 + 0xCu, c.V0);
}

    /// <summary>
    /// Probes the routine stored at 0x8003C7BC at y - 7 and y + 7 from the record's (+2, +6) point
    /// and tests bits 0x5 of the first buffer word. When the low 16 bits of A0 are nonzero, a clear
    /// result leads to MoveEntity_are then FallEntity_are, and a contact zeroes +8 and +0xC and
    /// adjusts the position. When they are zero, a clear result leads to MoveEntity_are then
    /// PrizeDropFall_are, and a contact does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.V1 = 0x8007_0000u;
    c.V1 = mem.ReadU32(c.V1 + 0xFFFFC3B8u);
    c.SP = c.SP - 0x40u;
    mem.WriteU32(c.SP + 0x3Cu, c.RA);
    mem.WriteU32(c.SP + 0x38u, c.S0);
    c.V0 = mem.ReadU32(c.V1 + 0x8u);
    // The y - 7 probe runs only when the +8 word is negative, and a contact there zeroes +0xC
    // before the y + 7 probe.
    if ((int)c.V0 >= 0)
    {
        c.S0 = c.A0;
    }
    else
    {
        c.S0 = c.A0;
        c.A2 = c.SP + 0x10u;
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x2u);
        c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x6u);
        c.V0 = 0x8004_0000u;
        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7BCu);
        c.A1 = c.A1 - 0x7u;
        c.RA = 0x801B_D068u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 0x5u;
        if (c.V0 == 0u)
        {
            c.A2 = c.SP + 0x10u;
            goto pickEntity;
        }
        c.A2 = c.SP + 0x10u;
        c.V0 = 0x8007_0000u;
        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8u);
        mem.WriteU32(c.V0 + 0xCu, 0u);
    }
    c.A2 = c.SP + 0x10u;
pickEntity:
    c.V0 = 0x8007_0000u;
    c.V0 = mem.ReadU32(c.V0 + 0xFFFFC3B8u);
    c.A3 = 0u;
    c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2u);
    c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6u);
    c.V0 = 0x8004_0000u;
    c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7BCu);
    c.A1 = c.A1 + 0x7u;
    c.RA = 0x801B_D0B8u;
    Dispatcher.Call(c, m, c.V0);
    // The branches below test only the y + 7 probe's buffer word.
    c.V0 = c.S0 & 0xFFFFu;
    if (c.V0 != 0u)
    {
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 0x5u;
        if (c.V0 == 0u)
        {
            c.RA = 0x801B_D0E0u;
            MoveEntity_are(c, m);
            c.RA = 0x801B_D0E8u;
            FallEntity_are(c, m);
        }
        else
        {
            c.A0 = 0x8007_0000u;
            c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8u);
            mem.WriteU32(c.A0 + 0x8u, 0u);
            mem.WriteU32(c.A0 + 0xCu, 0u);
            c.V0 = mem.ReadU32(c.SP + 0x10u);
            c.V0 = c.V0 & 0x4u;
            if (c.V0 != 0u)
            {
                // With bit 0x4, 0x2000 is added to the 32-bit word at +4, which overlaps the +6
                // halfword. Otherwise +6 moves by the buffer halfword at +0x28.
                c.V0 = mem.ReadU32(c.A0 + 0x4u);
                c.V0 = c.V0 + 0x2000u;
                mem.WriteU32(c.A0 + 0x4u, c.V0);
            }
            else
            {
                c.V0 = mem.ReadU16(c.A0 + 0x6u);
                c.V1 = mem.ReadU16(c.SP + 0x28u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.A0 + 0x6u, (ushort)c.V0);
            }
        }
    }
    else
    {
        c.V0 = mem.ReadU32(c.SP + 0x10u);
        c.V0 = c.V0 & 0x5u;
        if (c.V0 == 0u)
        {
            c.RA = 0x801B_D160u;
            MoveEntity_are(c, m);
            c.RA = 0x801B_D168u;
            PrizeDropFall_are(c, m);
        }
    }
    c.RA = mem.ReadU32(c.SP + 0x3Cu);
    c.S0 = mem.ReadU32(c.SP + 0x38u);
    c.SP = c.SP + 0x40u;
}

    /// <summary>
    /// Calls the routine stored at 0x8003C7DC with A0 = 0x67A. It then adds a signed table byte
    /// chosen by the low 16 bits of the original A0 to the word at 0x80097BA8, clamps the total to
    /// the word at 0x80097BAC, and destroys the record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 0x18u;
    mem.WriteU32(c.SP + 0x10u, c.S0);
    c.S0 = c.A0;
    c.V0 = 0x8004_0000u;
    c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7DCu);
    mem.WriteU32(c.SP + 0x14u, c.RA);
    c.A0 = 0x67Au;
    c.RA = 0x801B_D19Cu;
    Dispatcher.Call(c, m, c.V0);
    c.A1 = 0x8009_0000u;
    c.A1 = c.A1 + 0x7BA8u;
    c.S0 = c.S0 & 0xFFFFu;
    c.At = 0x8018_0000u;
    c.At = c.At + c.S0;
    // The entry is a signed byte, so negative entries lower the total. Example: total 48, entry 5
    // and limit 50 give 53, which the signed compare cuts back to 50.
    c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 0x1848u);
    c.V1 = mem.ReadU32(c.A1);
    c.A0 = 0x8009_0000u;
    c.A0 = mem.ReadU32(c.A0 + 0x7BACu);
    c.V0 = c.V0 + c.V1;
    mem.WriteU32(c.A1, c.V0);
    c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
    if (c.V0 != 0u) mem.WriteU32(c.A1, c.A0);
    c.A0 = 0x8007_0000u;
    // The entity destroyed is the record at 0x8006C3B8, not one chosen by the argument.
    c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8u);
    c.RA = 0x801B_D1E8u;
    DestroyEntity_are(c, m);
    c.RA = mem.ReadU32(c.SP + 0x14u);
    c.S0 = mem.ReadU32(c.SP + 0x10u);
    c.SP = c.SP + 0x18u;
}

    /// <summary>
    /// Calls the routine stored at 0x8003C7DC with 0x6A9. It then uses (A0 - 2) &amp; 0xFFFF as an
    /// index into two word tables at 0x801817B8 and 0x80181790, so A0 = 2 selects entry 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_are(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    c.SP = c.SP - 0x20u;
    mem.WriteU32(c.SP + 0x10u, c.S0);
    c.S0 = c.A0;
    c.V0 = 0x8004_0000u;
    c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7DCu);
    c.A0 = 0x6A9u;
    mem.WriteU32(c.SP + 0x18u, c.RA);
    mem.WriteU32(c.SP + 0x14u, c.S1);
    c.RA = 0x801B_D220u;
    Dispatcher.Call(c, m, c.V0);
    c.S0 = c.S0 - 0x2u;
    c.A1 = 0xF0000u;
    c.A0 = 0x8009_0000u;
    c.A0 = c.A0 + 0x7BF0u;
    c.S0 = c.S0 & 0xFFFFu;
    c.S1 = c.S0 << 2;
    c.V0 = mem.ReadU32(c.A0);
    c.At = 0x8018_0000u;
    c.At = c.At + c.S1;
    c.V1 = mem.ReadU32(c.At + 0x17B8u);
    // The amount from the first table is added to the word at 0x80097BF0, and the total is clamped
    // by a signed compare at 0xF0000 | 0x423F = 0xF423F.
    c.A1 = c.A1 | 0x423Fu;
    c.V0 = c.V0 + c.V1;
    mem.WriteU32(c.A0, c.V0);
    c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
    if (c.V0 != 0u) mem.WriteU32(c.A0, c.A1);
    c.S0 = 0x8009_0000u;
    c.S0 = c.S0 + 0x7410u;
    // When the word at 0x80097410 is nonzero, the routine stored at 0x8003C7B4 is called with the
    // word at 0x80097414, and the flag word is then cleared.
    c.V0 = mem.ReadU32(c.S0);
    if (c.V0 != 0u)
    {
        c.A0 = 0x8009_0000u;
        c.A0 = mem.ReadU32(c.A0 + 0x7414u);
        c.V0 = 0x8004_0000u;
        c.V0 = mem.ReadU32(c.V0 + 0xFFFFC7B4u);
        c.RA = 0x801B_D298u;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S0, 0u);
    }
    // S1 (index times 4) was kept in a saved register across the calls. The second table's word
    // goes to BottomCornerText_are with A1 = 1, and the record is then destroyed.
    c.At = 0x8018_0000u;
    c.At = c.At + c.S1;
    c.A0 = mem.ReadU32(c.At + 0x1790u);
    c.A1 = 0x1u;
    c.RA = 0x801B_D2B0u;
    BottomCornerText_are(c, m);
    c.A0 = 0x8007_0000u;
    c.A0 = mem.ReadU32(c.A0 + 0xFFFFC3B8u);
    c.RA = 0x801B_D2C0u;
    DestroyEntity_are(c, m);
    c.RA = mem.ReadU32(c.SP + 0x18u);
    c.S1 = mem.ReadU32(c.SP + 0x14u);
    c.S0 = mem.ReadU32(c.SP + 0x10u);
    c.SP = c.SP + 0x20u;
}
}
