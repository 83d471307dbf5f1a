/*
 * These methods run on a MIPS-style register set held in CpuContext and on memory viewed through
 * PSMemory. Each one that makes calls moves SP down, saves RA and the S registers it uses, and
 * restores them in the same slots before returning. Arguments arrive in A0–A3 and results go back
 * in V0. Calls go either straight to sibling methods or through Dispatcher.Call to an address read
 * from a fixed table word, with RA set to the return address first. Several methods read the same
 * global pointer word and then adjust the fields of the record it points to.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rchi
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCHI_CheckFieldCollision(CpuContext c, IMemory m)
    {
        // Every method casts the IMemory to PSMemory, so any other implementation makes the cast
        // throw InvalidCastException.
        var ms = (PSMemory)m;
        // The second argument is copied into V0 before A1 is reused to hold the record pointer; it
        // is the iteration count.
        c.V0 = c.A1;
        c.A1 = 0x80070000u;
        c.A1 = ms.ReadU32(c.A1 + 0xFFFFC3B8u);
        // The frame is 0x58 bytes: S0–S5 and RA are saved at 0x38–0x50, and SP+0x10 onward is a
        // scratch buffer that the dispatched probe fills.
        c.SP = c.SP - 0x58u;
        ms.WriteU32(c.SP + 0x00000050u, c.RA);
        ms.WriteU32(c.SP + 0x0000004cu, c.S5);
        ms.WriteU32(c.SP + 0x00000048u, c.S4);
        ms.WriteU32(c.SP + 0x00000044u, c.S3);
        ms.WriteU32(c.SP + 0x00000040u, c.S2);
        ms.WriteU32(c.SP + 0x0000003cu, c.S1);
        ms.WriteU32(c.SP + 0x00000038u, c.S0);
        // The word at +8 of the record controls the walk: zero skips all work, and its sign picks
        // whether offsets are added or subtracted.
        c.S3 = ms.ReadU32(c.A1 + 0x00000008u);
        if (c.S3 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            // The count is sign-extended from 16 bits, so 0xFFFF becomes -1 and, like 0, runs no
            // iterations.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // S1 and S4 start from the halfwords at +2 and +6 of the record and accumulate the
            // offsets read from the A0 list.
            c.S1 = ms.ReadU16(c.A1 + 0x00000002u);
            c.S4 = ms.ReadU16(c.A1 + 0x00000006u);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.S5 = c.V0;
                do
                {
                    // Interrupts are polled once per iteration so a long offset list still lets
                    // pending interrupts run.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // With a negative +8 word each X offset is added, otherwise subtracted: for
                    // S1=100 and an offset of 8 this gives 108 or 92.
                    if ((int)c.S3 < 0)
                    {
                        c.V0 = ms.ReadU16(c.S0);
                        c.S0 = c.S0 + 0x00000002u;
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = ms.ReadU16(c.S0);
                        c.S0 = c.S0 + 0x00000002u;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    // The list holds pairs of halfwords: the first moves X (S1) and the second
                    // moves Y (S4), and each pair uses up 4 bytes of the list.
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // A2 points the probe at the scratch buffer, and the word written at SP+0x10
                    // is read back as hit flags.
                    c.A2 = c.SP + 0x00000010u;
                    c.A3 = 0x00000000u;
                    c.A1 = ms.ReadU16(c.S0);
                    c.V0 = 0x80040000u;
                    c.V0 = ms.ReadU32(c.V0 + 0xFFFFC7BCu);
                    c.A1 = c.S4 + c.A1;
                    c.S4 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // RA is set before the dispatch so the called code sees the expected return
                    // address.
                    c.RA = 0x8019F018u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = ms.ReadU32(c.SP + 0x00000010u);
                    // Bit 1 of the probe result marks a hit.
                    c.V0 = c.V1 & 0x00000002u;
                    c.S0 = c.S0 + 0x00000002u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 & 0x00008000u;
                        // A hit is accepted unless bit 0x8000 is also set on the first iteration
                        // (S2 low half zero); later iterations accept it either way.
                        if (c.V0 == 0 || (c.S2 << 16) != 0)
                        {
                            if ((int)c.S3 < 0)
                            {
                                // The record pointer is reloaded because the call may have
                                // clobbered registers. The correction halfword comes from
                                // buffer+0x1C when the +8 word is negative and from buffer+0x14
                                // otherwise, and it is added to the record's +2 field.
                                c.V0 = 0x80070000u;
                                c.V0 = ms.ReadU32(c.V0 + 0xFFFFC3B8u);
                                c.A0 = ms.ReadU16(c.SP + 0x0000002cu);
                            }
                            else
                            {
                                c.V0 = 0x80070000u;
                                c.V0 = ms.ReadU32(c.V0 + 0xFFFFC3B8u);
                                c.A0 = ms.ReadU16(c.SP + 0x00000024u);
                            }
                            c.V1 = ms.ReadU16(c.V0 + 0x00000002u);
                            c.V1 = c.V1 + c.A0;
                            ms.WriteU16(c.V0 + 0x00000002u, (ushort)(c.V1 & 0xFFFFu));
                            // Only the first accepted hit adjusts the record; the loop stops
                            // there.
                            break;
                        }
                    }
                    // The counter is compared as a sign-extended 16-bit value against the count
                    // saved in S5.
                    c.V0 = unchecked(c.S2 + 1);
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                }
                while (c.V0 != 0);
            }
        }
        c.RA = ms.ReadU32(c.SP + 0x00000050u);
        c.S5 = ms.ReadU32(c.SP + 0x0000004cu);
        c.S4 = ms.ReadU32(c.SP + 0x00000048u);
        c.S3 = ms.ReadU32(c.SP + 0x00000044u);
        c.S2 = ms.ReadU32(c.SP + 0x00000040u);
        c.S1 = ms.ReadU32(c.SP + 0x0000003cu);
        c.S0 = ms.ReadU32(c.SP + 0x00000038u);
        c.SP = c.SP + 0x58u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCHI_GetPlayerCollisionWith(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        // S5, S3 and S2 keep the second, third and fourth arguments (two sizes and a flag mask)
        // across the call below.
        c.SP = c.SP - 0x58u;
        ms.WriteU32(c.SP + 0x0000004cu, c.S5);
        c.S5 = c.A1;
        ms.WriteU32(c.SP + 0x00000044u, c.S3);
        c.S3 = c.A2;
        ms.WriteU32(c.SP + 0x00000040u, c.S2);
        ms.WriteU32(c.SP + 0x00000048u, c.S4);
        // S4 is the base of a block at 0x800733D8 whose halfwords +2 and +6 and word +0xC are both
        // read and written here; the reads at 0x800733DA and 0x800733DE are the same fields.
        c.S4 = 0x80070000u;
        c.S4 = c.S4 + 0x000033D8u;
        ms.WriteU32(c.SP + 0x00000054u, c.RA);
        ms.WriteU32(c.SP + 0x00000050u, c.S6);
        ms.WriteU32(c.SP + 0x0000003cu, c.S1);
        ms.WriteU32(c.SP + 0x00000038u, c.S0);
        c.S0 = ms.ReadU16(c.A0 + 0x00000002u);
        c.T0 = ms.ReadU16(c.A0 + 0x00000006u);
        c.S6 = 0x80070000u;
        // Only the low two bits of this word are used later, to choose the value returned in V0
        // for a vertical push.
        c.S6 = ms.ReadU32(c.S6 + 0x00002F2Cu);
        c.S2 = c.A3;
        // V0 stays 0 as the result whenever no overlap is found.
        c.V0 = 0x00000000u;
        // The 16-bit position at +2 must lie in -32..288 and the one at +6 in -384..384, because
        // adding the bias maps each range onto 0..0x140 and 0..0x300.
        if (((c.S0 + 0x00000020u) & 0x0000FFFFu) < 0x00000141u && ((c.T0 + 0x00000180u) & 0x0000FFFFu) < 0x00000301u)
        {
            // T0 becomes the Y difference between the block's +6 field and the record's +6 field.
            c.V0 = 0x80070000u;
            c.V0 = ms.ReadU16(c.V0 + 0x000033DEu);
            c.V0 = c.V0 - c.T0;
            c.T0 = c.V0;
            c.V0 = 0x80070000u;
            c.V0 = ms.ReadU16(c.V0 + 0x000033DAu);
            c.V1 = ms.ReadU16(c.A0 + 0x00000014u);
            c.A1 = c.V0 - c.S0;
            c.V0 = ms.ReadU16(c.A0 + 0x00000010u);
            // A nonzero +0x14 halfword adds the +0x10 offset to the X difference, and zero
            // subtracts it.
            if (c.V1 != 0)
            {
                c.S0 = c.V0 + c.A1;
            }
            else
            {
                c.S0 = c.A1 - c.V0;
            }
            c.V0 = ms.ReadU16(c.A0 + 0x00000012u);
            c.S1 = c.T0 - c.V0;
            c.V0 = 0x80040000u;
            // The dispatched call fills the buffer at SP+0x10, and its halfwords at +0x14 and
            // +0x18 are added to the argument sizes.
            c.V0 = ms.ReadU32(c.V0 + 0xFFFFC868u);
            c.A0 = c.SP + 0x00000010u;
            c.RA = 0x8019F190u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 << 16;
            // T2 bit 0 is set when the 16-bit X difference is positive and bit 1 when the Y
            // difference is positive; these bits pick the push direction.
            c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
            c.T2 = c.A0;
            c.V0 = ms.ReadU16(c.SP + 0x00000024u);
            c.V1 = ms.ReadU16(c.SP + 0x00000028u);
            c.A1 = c.S5 + c.V0;
            c.A2 = c.S3 + c.V1;
            c.V0 = c.S1 << 16;
            if ((int)c.V0 > 0)
            {
                c.T2 = c.A0 | 0x00000002u;
            }
            // Each difference is offset by its combined half-size (A1, A2), and S5 and S3 hold
            // twice those sizes. The unsigned 16-bit test offset ≤ 2·size is therefore
            // |difference| ≤ size: with size 10, a difference of -4 gives 6 ≤ 20 (overlap), and
            // -12 gives 0xFFFE (no overlap).
            c.T1 = c.S0 + c.A1;
            c.S0 = c.T1;
            c.A3 = c.S1 + c.A2;
            c.T0 = c.A3;
            c.S5 = c.A1 << 1;
            c.S3 = c.A2 << 1;
            c.A0 = c.S5 & 0x0000FFFFu;
            c.V0 = 0x00000000u;
            if ((c.S0 & 0x0000FFFFu) <= c.A0)
            {
                c.V1 = c.T0 & 0x0000FFFFu;
                if ((c.S3 & 0x0000FFFFu) >= c.V1)
                {
                    bool pushed = false;
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // A vertical push is tried only when the X offset is not at either edge, so a
                    // contact that only touches the side cannot push up or down.
                    if (c.V0 != 0 && c.V0 != c.A0)
                    {
                        c.V1 = c.T2 & 0x0000FFFFu;
                        // Flag bit 4 allows a push upward by the Y offset. It needs T2 to be other
                        // than exactly 2, the block's +0xC word to be non-negative, and a depth
                        // below 8.
                        if ((c.S2 & 0x00000004u) != 0 && c.V1 != 0x00000002u
                            && (int)ms.ReadU32(c.S4 + 0x0000000Cu) >= 0
                            && (int)(c.A3 << 16) >> 16 < 0x00000008)
                        {
                            // V0 becomes 4 when the low two bits of S6 are zero and 0 otherwise.
                            // The same depth is subtracted from the block's +6 field and from the
                            // halfword at 0x8009748E.
                            c.V0 = c.S6 & 0x00000003u;
                            c.V0 = (uint)(c.V0 < 0x00000001u ? 1 : 0);
                            c.V0 = c.V0 << 2;
                            c.A1 = 0x80090000u;
                            c.A1 = c.A1 + 0x0000748Eu;
                            c.V1 = ms.ReadU16(c.S4 + 0x00000006u);
                            c.A2 = 0x80070000u;
                            c.A2 = c.A2 + 0x00002F20u;
                            c.V1 = c.V1 - c.A3;
                            ms.WriteU16(c.S4 + 0x00000006u, (ushort)(c.V1 & 0xFFFFu));
                            c.V1 = ms.ReadU16(c.A1 + 0x00000000u);
                            c.A0 = ms.ReadU32(c.A2 + 0x00000000u);
                            c.V1 = c.V1 - c.A3;
                            // Bit 0x41 is ORed into the word at 0x80072F20. The write happens in
                            // the shared block at the end.
                            c.A0 = c.A0 | 0x00000041u;
                            pushed = true;
                        }
                        else if ((c.S2 & 0x00000002u) != 0 && (c.T2 & 0x00000002u) != 0)
                        {
                            // The depth from the opposite side is S3 minus T0. T0 is overwritten
                            // with it even when the depth test below fails, and the horizontal
                            // check then uses that new value.
                            c.A3 = c.S3 - c.T0;
                            if ((int)ms.ReadU32(c.S4 + 0x0000000Cu) <= 0 || (c.S2 & 0x00000010u) != 0)
                            {
                                c.T0 = c.A3;
                                if ((int)(c.A3 << 16) >> 16 < 0x00000010)
                                {
                                    // This path returns 2 (or 0), adds the depth to +6 and to
                                    // 0x8009748E, and ORs in 0x42.
                                    c.V0 = c.S6 & 0x00000003u;
                                    c.V0 = (uint)(c.V0 < 0x00000001u ? 1 : 0);
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 0x80090000u;
                                    c.A1 = c.A1 + 0x0000748Eu;
                                    c.V1 = ms.ReadU16(c.S4 + 0x00000006u);
                                    c.A2 = 0x80070000u;
                                    c.A2 = c.A2 + 0x00002F20u;
                                    c.V1 = c.A3 + c.V1;
                                    ms.WriteU16(c.S4 + 0x00000006u, (ushort)(c.V1 & 0xFFFFu));
                                    c.V1 = ms.ReadU16(c.A1 + 0x00000000u);
                                    c.A0 = ms.ReadU32(c.A2 + 0x00000000u);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 0x00000042u;
                                    pushed = true;
                                }
                            }
                        }
                    }
                    if (!pushed)
                    {
                        c.V0 = c.T0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.S3 & 0x0000FFFFu;
                        // A horizontal push needs flag bit 1, a Y offset that is not at either
                        // edge, and no vertical push.
                        if (c.V1 != 0 && c.V1 != c.V0 && (c.S2 & 0x00000001u) != 0)
                        {
                            // A1 is the depth measured from the far edge. Flag bit 8 caps either
                            // depth at 2 once it reaches 3: with S5=20 and S0=6, A1=14 becomes 2.
                            c.A1 = c.S5 - c.S0;
                            if ((c.T2 & 0x00000001u) != 0)
                            {
                                c.S0 = c.A1;
                                if ((c.S2 & 0x00000008u) != 0 && (int)(c.A1 << 16) >> 16 >= 0x00000003)
                                {
                                    c.S0 = 0x00000002u;
                                }
                                // A push in the positive direction adds to the block's +2 field
                                // and to 0x8009748A and ORs in 0x48. The other direction subtracts
                                // and ORs in 0x44, and both return 1.
                                c.V0 = 0x00000001u;
                                c.A1 = 0x80090000u;
                                c.A1 = c.A1 + 0x0000748Au;
                                c.V1 = ms.ReadU16(c.S4 + 0x00000002u);
                                c.A2 = 0x80070000u;
                                c.A2 = c.A2 + 0x00002F20u;
                                c.V1 = c.S0 + c.V1;
                                ms.WriteU16(c.S4 + 0x00000002u, (ushort)(c.V1 & 0xFFFFu));
                                c.V1 = ms.ReadU16(c.A1 + 0x00000000u);
                                c.A0 = ms.ReadU32(c.A2 + 0x00000000u);
                                c.V1 = c.S0 + c.V1;
                                c.A0 = c.A0 | 0x00000048u;
                            }
                            else
                            {
                                if ((c.S2 & 0x00000008u) != 0 && (int)(c.S0 << 16) >> 16 >= 0x00000003)
                                {
                                    c.S0 = 0x00000002u;
                                }
                                c.V0 = 0x00000001u;
                                c.A1 = 0x80090000u;
                                c.A1 = c.A1 + 0x0000748Au;
                                c.V1 = ms.ReadU16(c.S4 + 0x00000002u);
                                c.A2 = 0x80070000u;
                                c.A2 = c.A2 + 0x00002F20u;
                                c.V1 = c.V1 - c.S0;
                                ms.WriteU16(c.S4 + 0x00000002u, (ushort)(c.V1 & 0xFFFFu));
                                c.V1 = ms.ReadU16(c.A1 + 0x00000000u);
                                c.A0 = ms.ReadU32(c.A2 + 0x00000000u);
                                c.V1 = c.V1 - c.S0;
                                c.A0 = c.A0 | 0x00000044u;
                            }
                            pushed = true;
                        }
                        else
                        {
                            c.V0 = 0x00000000u;
                        }
                    }
                    if (pushed)
                    {
                        // Every pushing branch leaves the target address in A1 and A2 and the
                        // values in V1 and A0, so these two writes finish all of them.
                        ms.WriteU16(c.A1 + 0x00000000u, (ushort)(c.V1 & 0xFFFFu));
                        ms.WriteU32(c.A2 + 0x00000000u, c.A0);
                    }
                }
            }
        }
        c.RA = ms.ReadU32(c.SP + 0x00000054u);
        c.S6 = ms.ReadU32(c.SP + 0x00000050u);
        c.S5 = ms.ReadU32(c.SP + 0x0000004cu);
        c.S4 = ms.ReadU32(c.SP + 0x00000048u);
        c.S3 = ms.ReadU32(c.SP + 0x00000044u);
        c.S2 = ms.ReadU32(c.SP + 0x00000040u);
        c.S1 = ms.ReadU32(c.SP + 0x0000003cu);
        c.S0 = ms.ReadU32(c.SP + 0x00000038u);
        c.SP = c.SP + 0x58u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCHI_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        ms.WriteU32(c.SP + 0x00000010u, c.S0);
        ms.WriteU32(c.SP + 0x00000014u, c.RA);
        c.S0 = c.A0;
        c.RA = 0x8019F418u;
        // A0 still holds the entity, so the respawn call works on the same record that is changed
        // below.
        RCHI_PreventEntityFromRespawning(c, m);
        c.V0 = 0x80090000u;
        // When bit 1 of the byte at 0x8009796E is clear, the entity is destroyed outright instead
        // of being rewritten.
        c.V0 = ms.ReadU8(c.V0 + 0x0000796Eu);
        c.V0 = c.V0 & 0x00000002u;
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 0x8019F438u;
            DestroyEntity_rchi(c, m);
        }
        else
        {
            c.V0 = ms.ReadU16(c.S0 + 0x00000030u);
            // Only the low 12 bits of the +0x30 halfword are kept, and a value below 0x80 selects
            // the first setup.
            c.A0 = c.V0 & 0x00000FFFu;
            c.V0 = c.A0;
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 < 0x00000080u ? 1 : 0);
            if (c.V0 != 0)
            {
                ms.WriteU16(c.S0 + 0x00000030u, (ushort)(c.V1 & 0xFFFFu));
                // The first setup sets +0x26 to 3, sets the +0x28 word to 0x8019FA2C
                // (0x801A0000-0x5D4), and clears +0x50 and +0x52.
                c.V0 = 0x00000003u;
                ms.WriteU16(c.S0 + 0x00000026u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x801A0000u;
                c.V0 = c.V0 - 0x000005D4u;
                ms.WriteU32(c.S0 + 0x00000028u, c.V0);
                ms.WriteU16(c.S0 + 0x00000052u, (ushort)(0x00000000u & 0xFFFFu));
                ms.WriteU16(c.S0 + 0x00000050u, (ushort)(0x00000000u & 0xFFFFu));
            }
            else
            {
                ms.WriteU16(c.S0 + 0x00000030u, (ushort)(c.V1 & 0xFFFFu));
                // The second setup stores the value minus 0x80 and sets +0x26 to 10 and +0x28 to
                // 0x801A0440.
                c.V1 = c.A0 - 0x00000080u;
                c.V0 = 0x0000000Au;
                ms.WriteU16(c.S0 + 0x00000026u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x801A0000u;
                c.V0 = c.V0 + 0x00000440u;
                ms.WriteU32(c.S0 + 0x00000028u, c.V0);
            }
            c.V0 = 0x00000010u;
            // This final write sets +0x30 to V1: 0x2010 ends as 0x010, and 0x1085 ends as 0x005.
            ms.WriteU16(c.S0 + 0x00000030u, (ushort)(c.V1 & 0xFFFFu));
            ms.WriteU8(c.S0 + 0x0000006Du, (byte)(c.V0 & 0xFFu));
            ms.WriteU16(c.S0 + 0x0000002Cu, (ushort)(0x00000000u & 0xFFFFu));
        }
        c.RA = ms.ReadU32(c.SP + 0x00000014u);
        c.S0 = ms.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x18u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCHI_PrizeDropFall(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        c.A0 = 0x80070000u;
        c.A0 = ms.ReadU32(c.A0 + 0xFFFFC3B8u);
        c.V0 = ms.ReadU32(c.A0 + 0x0000000Cu);
        // The oscillation runs only while the +0xC word is non-negative.
        if ((int)c.V0 >= 0)
        {
            // The sign-extended step at +0x88 is added to the +0x84 word, and the result is also
            // copied to +8.
            c.V0 = (uint)(short)ms.ReadU16(c.A0 + 0x00000088u);
            c.V1 = ms.ReadU32(c.A0 + 0x00000084u);
            c.V1 = c.V0 + c.V1;
            c.V0 = 0x00010000u;
            ms.WriteU32(c.A0 + 0x00000084u, c.V1);
            ms.WriteU32(c.A0 + 0x00000008u, c.V1);
            // V0 is compared first against 0x10000 and then against 0xFFFF0000, so reaching either
            // bound negates the step. With a step of 0x800 the value climbs to 0x10000, then falls
            // back toward 0xFFFF0000.
            if (c.V1 != c.V0)
            {
                c.V0 = 0xFFFF0000u;
            }
            if (c.V1 == c.V0)
            {
                c.V0 = ms.ReadU16(c.A0 + 0x00000088u);
                c.V0 = 0x00000000u - c.V0;
                ms.WriteU16(c.A0 + 0x00000088u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.A0 = 0x80070000u;
            c.A0 = ms.ReadU32(c.A0 + 0xFFFFC3B8u);
        }
        // The +0xC word grows by 0x2000 per call only while it is below 0x4000: 0x3000 becomes
        // 0x5000 and then stays there, so it never exceeds 0x5FFF through this path.
        c.V1 = ms.ReadU32(c.A0 + 0x0000000Cu);
        c.V0 = (uint)((int)c.V1 < 0x00004000 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 + 0x00002000u;
            return;
        }
        c.V0 = c.V1 + 0x00002000u;
        ms.WriteU32(c.A0 + 0x0000000Cu, c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019F540_rchi(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        c.V1 = 0x80070000u;
        c.V1 = ms.ReadU32(c.V1 + 0xFFFFC3B8u);
        c.SP = c.SP - 0x40u;
        ms.WriteU32(c.SP + 0x0000003Cu, c.RA);
        ms.WriteU32(c.SP + 0x00000038u, c.S0);
        // When the +8 word is negative, the probe is first run 7 units above the record's +6
        // position, and a result with bit 0 or bit 2 set zeroes the +0xC word.
        c.V0 = ms.ReadU32(c.V1 + 0x00000008u);
        if ((int)c.V0 >= 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.A2 = c.SP + 0x00000010u;
            c.A3 = 0x00000000u;
            c.A0 = (uint)(short)ms.ReadU16(c.V1 + 0x00000002u);
            c.A1 = (uint)(short)ms.ReadU16(c.V1 + 0x00000006u);
            c.V0 = 0x80040000u;
            c.V0 = ms.ReadU32(c.V0 + 0xFFFFC7BCu);
            c.A1 = c.A1 - 0x00000007u;
            c.RA = 0x8019F588u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ms.ReadU32(c.SP + 0x00000010u);
            c.V0 = c.V0 & 0x00000005u;
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000u;
                c.V0 = ms.ReadU32(c.V0 + 0xFFFFC3B8u);
                ms.WriteU32(c.V0 + 0x0000000Cu, 0x00000000u);
            }
        }
        // A second probe always runs 7 units below the +6 position, and its flags in the buffer
        // decide the branch below.
        c.A2 = c.SP + 0x00000010u;
        c.V0 = 0x80070000u;
        c.V0 = ms.ReadU32(c.V0 + 0xFFFFC3B8u);
        c.A3 = 0x00000000u;
        c.A0 = (uint)(short)ms.ReadU16(c.V0 + 0x00000002u);
        c.A1 = (uint)(short)ms.ReadU16(c.V0 + 0x00000006u);
        c.V0 = 0x80040000u;
        c.V0 = ms.ReadU32(c.V0 + 0xFFFFC7BCu);
        c.A1 = c.A1 + 0x00000007u;
        c.RA = 0x8019F5D8u;
        Dispatcher.Call(c, m, c.V0);
        // The low 16 bits of the argument choose between the two follow-up paths.
        c.V0 = c.S0 & 0x0000FFFFu;
        if (c.V0 != 0)
        {
            c.V0 = ms.ReadU32(c.SP + 0x00000010u);
            c.V0 = c.V0 & 0x00000005u;
            // With no bit 0 or 2 in the result, func_8019E3C0 runs first and then RCHI_FallEntity.
            if (c.V0 == 0)
            {
                c.RA = 0x8019F600u;
                func_8019E3C0(c, m);
                c.RA = 0x8019F608u;
                RCHI_FallEntity(c, m);
            }
            else
            {
                c.A0 = 0x80070000u;
                c.A0 = ms.ReadU32(c.A0 + 0xFFFFC3B8u);
                // With a hit, the +8 and +0xC words are cleared, and the record is then moved
                // either by adding 0x2000 to the +4 word (bit 2) or by adding buffer+0x18 to the
                // +6 halfword.
                ms.WriteU32(c.A0 + 0x00000008u, 0x00000000u);
                ms.WriteU32(c.A0 + 0x0000000Cu, 0x00000000u);
                c.V0 = ms.ReadU32(c.SP + 0x00000010u);
                c.V0 = c.V0 & 0x00000004u;
                if (c.V0 != 0)
                {
                    c.V0 = ms.ReadU32(c.A0 + 0x00000004u);
                    c.V0 = c.V0 + 0x00002000u;
                    ms.WriteU32(c.A0 + 0x00000004u, c.V0);
                }
                else
                {
                    c.V0 = ms.ReadU16(c.A0 + 0x00000006u);
                    c.V1 = ms.ReadU16(c.SP + 0x00000028u);
                    c.V0 = c.V0 + c.V1;
                    ms.WriteU16(c.A0 + 0x00000006u, (ushort)(c.V0 & 0xFFFFu));
                }
            }
        }
        else
        {
            c.V0 = ms.ReadU32(c.SP + 0x00000010u);
            c.V0 = c.V0 & 0x00000005u;
            // When the argument is zero, the same no-hit test runs func_8019E3C0 followed by
            // RCHI_PrizeDropFall, and a hit leaves the record unchanged.
            if (c.V0 == 0)
            {
                c.RA = 0x8019F680u;
                func_8019E3C0(c, m);
                c.RA = 0x8019F688u;
                RCHI_PrizeDropFall(c, m);
            }
        }
        c.RA = ms.ReadU32(c.SP + 0x0000003Cu);
        c.S0 = ms.ReadU32(c.SP + 0x00000038u);
        c.SP = c.SP + 0x40u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCHI_CollectHeart(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        ms.WriteU32(c.SP + 0x00000010u, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000u;
        c.V0 = ms.ReadU32(c.V0 + 0xFFFFC7DCu);
        ms.WriteU32(c.SP + 0x00000014u, c.RA);
        // The dispatched routine is called with the constant 0x67A; RCHI_CollectGold uses the same
        // table slot with 0x6A9.
        c.A0 = 0x0000067Au;
        c.RA = 0x8019F6BCu;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x80090000u;
        c.A1 = c.A1 + 0x00007BA8u;
        // The argument's low 16 bits index a table of signed bytes at 0x8018114C. The entry is
        // added to the word at 0x80097BA8, and a result above the word at 0x80097BAC is clamped to
        // it: 95 + 5 with a limit of 99 stores 99.
        c.S0 = c.S0 & 0x0000FFFFu;
        c.At = 0x80180000u;
        c.At = c.At + c.S0;
        c.V0 = (uint)(sbyte)ms.ReadU8(c.At + 0x0000114Cu);
        c.V1 = ms.ReadU32(c.A1 + 0x00000000u);
        c.A0 = 0x80090000u;
        c.A0 = ms.ReadU32(c.A0 + 0x00007BACu);
        c.V0 = c.V0 + c.V1;
        ms.WriteU32(c.A1 + 0x00000000u, c.V0);
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            ms.WriteU32(c.A1 + 0x00000000u, c.A0);
        }
        // The entity destroyed here is the one read from the global pointer, not the index
        // argument.
        c.A0 = 0x80070000u;
        c.A0 = ms.ReadU32(c.A0 + 0xFFFFC3B8u);
        c.RA = 0x8019F708u;
        DestroyEntity_rchi(c, m);
        c.RA = ms.ReadU32(c.SP + 0x00000014u);
        c.S0 = ms.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x18u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCHI_CollectGold(CpuContext c, IMemory m)
    {
        var ms = (PSMemory)m;
        c.SP = c.SP - 0x20u;
        ms.WriteU32(c.SP + 0x00000010u, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000u;
        c.V0 = ms.ReadU32(c.V0 + 0xFFFFC7DCu);
        c.A0 = 0x000006A9u;
        ms.WriteU32(c.SP + 0x00000018u, c.RA);
        ms.WriteU32(c.SP + 0x00000014u, c.S1);
        c.RA = 0x8019F740u;
        Dispatcher.Call(c, m, c.V0);
        // The index is (argument − 2) & 0xFFFF and S1 is that index times 4, so argument 3 selects
        // the second entry of each 4-byte table below.
        c.S0 = c.S0 - 0x00000002u;
        c.A1 = 0x000F0000u;
        c.A0 = 0x80090000u;
        c.A0 = c.A0 + 0x00007BF0u;
        c.S0 = c.S0 & 0x0000FFFFu;
        c.S1 = c.S0 << 2;
        c.V0 = ms.ReadU32(c.A0 + 0x00000000u);
        c.At = 0x80180000u;
        c.At = c.At + c.S1;
        // The entry at 0x801810BC is added to the word at 0x80097BF0, and the sum is capped at
        // 0xF423F, which is 999999.
        c.V1 = ms.ReadU32(c.At + 0x000010BCu);
        c.A1 = c.A1 | 0x0000423Fu;
        c.V0 = c.V0 + c.V1;
        ms.WriteU32(c.A0 + 0x00000000u, c.V0);
        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            ms.WriteU32(c.A0 + 0x00000000u, c.A1);
        }
        c.S0 = 0x80090000u;
        c.S0 = c.S0 + 0x00007410u;
        c.V0 = ms.ReadU32(c.S0 + 0x00000000u);
        // When the word at 0x80097410 is nonzero, the dispatched routine is called with the word
        // at 0x80097414, and only after that call is 0x80097410 cleared.
        if (c.V0 != 0)
        {
            c.A0 = 0x80090000u;
            c.A0 = ms.ReadU32(c.A0 + 0x00007414u);
            c.V0 = 0x80040000u;
            c.V0 = ms.ReadU32(c.V0 + 0xFFFFC7B4u);
            c.RA = 0x8019F7B8u;
            Dispatcher.Call(c, m, c.V0);
            ms.WriteU32(c.S0 + 0x00000000u, 0x00000000u);
        }
        c.At = 0x80180000u;
        c.At = c.At + c.S1;
        // The same index offset reads a word from the table at 0x80181094, which is passed to
        // RCHI_BottomCornerText with A1 = 1.
        c.A0 = ms.ReadU32(c.At + 0x00001094u);
        c.A1 = 0x00000001u;
        c.RA = 0x8019F7D0u;
        RCHI_BottomCornerText(c, m);
        c.A0 = 0x80070000u;
        c.A0 = ms.ReadU32(c.A0 + 0xFFFFC3B8u);
        c.RA = 0x8019F7E0u;
        DestroyEntity_rchi(c, m);
        c.RA = ms.ReadU32(c.SP + 0x00000018u);
        c.S1 = ms.ReadU32(c.SP + 0x00000014u);
        c.S0 = ms.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x20u;
    }
}
