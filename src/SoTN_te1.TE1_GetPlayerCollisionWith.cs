/*
 * Collision and pickup routines that work on records in emulated memory through a CpuContext
 * register set and a PSMemory view. Each method takes its arguments in A0–A3 and leaves any result
 * in V0. Methods that make calls save RA and the S registers they use in a stack frame below SP
 * and restore them before returning. Direct calls set RA first, and Dispatcher.Call runs code at
 * an address that is either read from a pointer word or fixed. The drop and pickup routines act on
 * the record whose address is stored in the word at 0x8006C26C, and most of them end by passing
 * that record to TE1_DestroyEntity. The collision routine and the subweapon routine both read the
 * record at 0x80072E88.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Tests a box around the record at A0 against a box around the record at 0x80072E88 and,
        /// if flags in A3 allow, moves the latter record out of the overlap. A1 and A2 widen the
        /// extents returned by the pointer call. V0 ends as 1 for a sideways push, 4 or 2 for a
        /// vertical push, and 0 when there is no overlap or no push is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_GetPlayerCollisionWith(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            // The frame is 88 bytes, with RA and S0–S6 at SP+56..84. Every exit passes through
            // L_801C5178 so those registers are restored.
            c.SP = c.SP - 88;
            _m.WriteU32((uint)(c.SP + 76), (uint)(c.S5));
            c.S5 = c.A1;
            _m.WriteU32((uint)(c.SP + 68), (uint)(c.S3));
            c.S3 = c.A2;
            _m.WriteU32((uint)(c.SP + 64), (uint)(c.S2));
            _m.WriteU32((uint)(c.SP + 72), (uint)(c.S4));
            // S4 is set to 0x80072E88. Its halfwords +2 and +6 are the two positions compared
            // against the A0 record below, and they are the fields a push changes.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 11912;
            _m.WriteU32((uint)(c.SP + 84), (uint)(c.RA));
            _m.WriteU32((uint)(c.SP + 80), (uint)(c.S6));
            _m.WriteU32((uint)(c.SP + 60), (uint)(c.S1));
            _m.WriteU32((uint)(c.SP + 56), (uint)(c.S0));
            c.S0 = (uint)(_m.ReadU16((uint)(c.A0 + 2)));
            c.T0 = (uint)(_m.ReadU16((uint)(c.A0 + 6)));
            c.S6 = 2147942400u;
            // Only the low two bits of this word at 0x800729E0 are used later, to decide whether a
            // vertical push reports its code or 0.
            c.S6 = _m.ReadU32(c.S6 + 10720);
            // This is a range check on S0 as a signed 16-bit value: (S0+32)&0xFFFF < 321 holds
            // only for -32..288. For example, 0xFFF0 (-16) gives 16 and passes, while 300 gives
            // 332 and returns 0.
            c.V0 = c.S0 + 32;
            c.V0 = c.V0 & 65535;
            c.V0 = c.V0 < 321 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.S2 = c.A3;
            }
            else
            {
                c.S2 = c.A3;
                // The same trick for T0 lets only -384..384 pass.
                c.V0 = c.T0 + 384;
                c.V0 = c.V0 & 65535;
                c.V0 = c.V0 < 769 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0;
                    goto L_801C5178;
                }
                c.V0 = 0;
                c.V0 = 2147942400u;
                // T0 becomes the halfword at 0x80072E8E minus the A0 record's +6, which is the
                // vertical difference.
                c.V0 = (uint)(_m.ReadU16((uint)(c.V0 + 11918)));
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 2147942400u;
                c.V0 = (uint)(_m.ReadU16((uint)(c.V0 + 11914)));
                // A nonzero halfword +20 in the A0 record adds its +16 offset to the horizontal
                // difference. A zero value subtracts the difference from that offset instead.
                c.V1 = (uint)(_m.ReadU16((uint)(c.A0 + 20)));
                if (c.V1 == 0u)
                {
                    c.A1 = c.V0 - c.S0;
                }
                else
                {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = (uint)(_m.ReadU16((uint)(c.A0 + 16)));
                    c.S0 = c.V0 + c.A1;
                    goto L_801C51C0;
                }
                c.V0 = (uint)(_m.ReadU16((uint)(c.A0 + 16)));
                c.S0 = c.A1 - c.V0;
                L_801C51C0:
                c.V0 = (uint)(_m.ReadU16((uint)(c.A0 + 18)));
                // S1 is the vertical difference less the A0 record's halfword +18.
                c.S1 = c.T0 - c.V0;
                // Calls code whose address is held at 0x8003C764, with A0 pointing at a buffer at
                // SP+16. The halfwords it leaves at buffer offsets 20 and 24 (SP+36 and SP+40) are
                // the base extents to which A1 and A2 are added.
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14492);
                c.A0 = c.SP + 16;
                c.RA = 0x801C4AC8;
                Dispatcher.Call(c, m, c.V0);
                // T2 collects side bits. Bit 0 is set when the low 16 bits of S0 are positive as a
                // signed value, and bit 1 when those of S1 are.
                c.V0 = c.S0 << 16;
                c.A0 = 0 < (int)c.V0 ? 1u : 0u;
                c.T2 = c.A0;
                c.V0 = (uint)(_m.ReadU16((uint)(c.SP + 36)));
                c.V1 = (uint)(_m.ReadU16((uint)(c.SP + 40)));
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
                // S0 and T0 become the difference plus the extent, and S5 and S3 become twice the
                // extent. The boxes overlap on an axis only when that sum lies in 0..2×extent as
                // an unsigned 16-bit value. With extent 10, a difference of -5 gives 5 (overlap),
                // while 15 gives 25 and -15 gives 0xFFFB, both out.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 65535;
                c.A0 = c.S5 & 65535;
                // A horizontal miss falls through to L_801C51F4 and returns 0.
                c.V0 = c.A0 < c.V0 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.S3 = c.A2 << 1;
                }
                else
                {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 65535;
                    c.V0 = c.S3 & 65535;
                    // A vertical miss returns 0.
                    c.V0 = c.V0 < c.V1 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0;
                        goto L_801C5178;
                    }
                    c.V0 = 0;
                    // A horizontal sum of exactly 0 or exactly 2×extent (the boxes touch at an
                    // edge) skips both vertical pushes and goes straight to the horizontal stage
                    // at L_801C5440.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0u)
                    {
                        if (c.V0 == c.A0)
                        {
                            c.V0 = c.S2 & 4;
                        }
                        else
                        {
                            // Flag 4 in A3 enables the push that lowers +6. It is skipped when T2
                            // is exactly 2 or when the word at 0x80072E94 is negative.
                            c.V0 = c.S2 & 4;
                            if (c.V0 == 0u)
                            {
                                c.V1 = c.T2 & 65535;
                            }
                            else
                            {
                                c.V1 = c.T2 & 65535;
                                c.V0 = 2;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.S2 & 2;
                                    goto L_801C5394;
                                }
                                c.V0 = c.S2 & 2;
                                c.V0 = _m.ReadU32(c.S4 + 12);
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = c.A3 << 16;
                                }
                                else
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    // Only a vertical sum below 8 is pushed. V0 becomes 4 when
                                    // S6&3 is 0 and 0 otherwise, and bits 0x41 are set in the word
                                    // at 0x800729D4.
                                    c.V0 = (int)c.V0 < 8 ? 1u : 0u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.S6 & 3;
                                    }
                                    else
                                    {
                                        c.V0 = c.S6 & 3;
                                        c.V0 = c.V0 < 1u ? 1u : 0u;
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 2148073472u;
                                        c.A1 = c.A1 + 28478;
                                        // The sum in A3 is subtracted both from +6 of the record
                                        // at 0x80072E88 and from the halfword at 0x80096F3E.
                                        c.V1 = (uint)(_m.ReadU16((uint)(c.S4 + 6)));
                                        c.A2 = 2147942400u;
                                        c.A2 = c.A2 + 10708;
                                        c.V1 = c.V1 - c.A3;
                                        _m.WriteU16((uint)(c.S4 + 6), (ushort)(c.V1));
                                        c.V1 = (uint)(_m.ReadU16((uint)(c.A1)));
                                        c.A0 = _m.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 65;
                                        // All push branches meet at L_801C538C, which stores V1 to
                                        // the halfword at A1 and A0 to the word at A2. Each branch
                                        // must therefore load all four registers before it jumps
                                        // there.
                                        goto L_801C538C;
                                    }
                                }
                            }
                            c.V0 = c.S2 & 2;
                            // Flag 2 enables the opposite vertical push and needs T2 bit 1. When
                            // the word at 0x80072E94 is positive, it also needs flag 16.
                            L_801C5394:
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.T2 & 2;
                            }
                            else
                            {
                                c.V0 = c.T2 & 2;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L_801C5440;
                                }
                                c.V0 = c.T0 << 16;
                                c.V0 = _m.ReadU32(c.S4 + 12);
                                if ((int)c.V0 <= 0)
                                {
                                    // A3 = 2×extent − sum, which is the depth measured from the
                                    // other side. With extent 10 and S1 = 4, the sum is 14 and A3
                                    // is 6.
                                    c.A3 = c.S3 - c.T0;
                                }
                                else
                                {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 16;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.T0 << 16;
                                        goto L_801C5440;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // Only a depth below 16 is pushed, adding it to +6 and 0x80096F3E,
                                // setting bits 0x42, and leaving V0 = 2 when S6&3 is 0. Otherwise
                                // T0 takes the depth and the horizontal stage tests that value
                                // instead of the sum.
                                c.V0 = (int)c.V0 < 16 ? 1u : 0u;
                                if (c.V0 == 0u)
                                {
                                    c.T0 = c.A3;
                                }
                                else
                                {
                                    c.T0 = c.A3;
                                    c.V0 = c.S6 & 3;
                                    c.V0 = c.V0 < 1u ? 1u : 0u;
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 2148073472u;
                                    c.A1 = c.A1 + 28478;
                                    c.V1 = (uint)(_m.ReadU16((uint)(c.S4 + 6)));
                                    c.A2 = 2147942400u;
                                    c.A2 = c.A2 + 10708;
                                    c.V1 = c.A3 + c.V1;
                                    _m.WriteU16((uint)(c.S4 + 6), (ushort)(c.V1));
                                    c.V1 = (uint)(_m.ReadU16((uint)(c.A1)));
                                    c.A0 = _m.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 66;
                                    goto L_801C538C;
                                }
                            }
                        }
                    }
                    c.V0 = c.T0 << 16;
                    // In the horizontal stage, a vertical value of 0 or equal to 2×extent returns
                    // 0. A clear flag 1 also returns 0.
                    L_801C5440:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.S3 & 65535;
                        goto L_801C51F4;
                    }
                    c.V0 = c.S3 & 65535;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S2 & 1;
                        goto L_801C51F4;
                    }
                    c.V0 = c.S2 & 1;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.T2 & 1;
                        goto L_801C51F4;
                    }
                    c.V0 = c.T2 & 1;
                    // T2 bit 0 picks the direction. When it is set, the depth S5−S0 (extent minus
                    // difference) is added to +2 and to 0x80096F3A and bits 0x48 are set. When it
                    // is clear, the sum S0 is subtracted and bits 0x44 are set. Both directions
                    // leave V0 = 1.
                    if (c.V0 == 0u)
                    {
                        c.A1 = c.S5 - c.S0;
                    }
                    else
                    {
                        c.A1 = c.S5 - c.S0;
                        c.V0 = c.S2 & 8;
                        if (c.V0 == 0u)
                        {
                            c.S0 = c.A1;
                        }
                        else
                        {
                            c.S0 = c.A1;
                            // Flag 8 limits the step: values of 3 or more become 2. For example, 5
                            // becomes 2 and 1 stays 1.
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (int)c.V0 < 3 ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 1u;
                                goto L_801C54B0;
                            }
                            c.V0 = 1u;
                            c.S0 = 2u;
                        }
                        c.V0 = 1u;
                        L_801C54B0:
                        c.A1 = 2148073472u;
                        c.A1 = c.A1 + 28474;
                        c.V1 = (uint)(_m.ReadU16((uint)(c.S4 + 2)));
                        c.A2 = 2147942400u;
                        c.A2 = c.A2 + 10708;
                        c.V1 = c.S0 + c.V1;
                        _m.WriteU16((uint)(c.S4 + 2), (ushort)(c.V1));
                        c.V1 = (uint)(_m.ReadU16((uint)(c.A1)));
                        c.A0 = _m.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 72;
                        goto L_801C538C;
                    }
                    // This is the mirror case, where the same flag-8 limit applies to the sum
                    // before it is subtracted.
                    c.V0 = c.S2 & 8;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 3 ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                            goto L_801C569C;
                        }
                        c.V0 = 1u;
                        c.S0 = 2u;
                    }
                    c.V0 = 1u;
                    L_801C569C:
                    c.A1 = 2148073472u;
                    c.A1 = c.A1 + 28474;
                    c.V1 = (uint)(_m.ReadU16((uint)(c.S4 + 2)));
                    c.A2 = 2147942400u;
                    c.A2 = c.A2 + 10708;
                    c.V1 = c.V1 - c.S0;
                    _m.WriteU16((uint)(c.S4 + 2), (ushort)(c.V1));
                    c.V1 = (uint)(_m.ReadU16((uint)(c.A1)));
                    c.A0 = _m.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 68;
                    // This is the shared store for all three push kinds, followed by a jump to the
                    // exit so that V0 keeps the code set by the branch.
                    L_801C538C:
                    _m.WriteU16((uint)(c.A1), (ushort)(c.V1));
                    _m.WriteU32((uint)(c.A2), (uint)(c.A0));
                    goto L_801C5178;
                }
            }
            // Every no-overlap and no-push path arrives here with V0 = 0.
            L_801C51F4:
            c.V0 = 0;
            L_801C5178:
            c.RA = _m.ReadU32(c.SP + 84);
            c.S6 = _m.ReadU32(c.SP + 80);
            c.S5 = _m.ReadU32(c.SP + 76);
            c.S4 = _m.ReadU32(c.SP + 72);
            c.S3 = _m.ReadU32(c.SP + 68);
            c.S2 = _m.ReadU32(c.SP + 64);
            c.S1 = _m.ReadU32(c.SP + 60);
            c.S0 = _m.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }
        
        /// <summary>
        /// Calls TE1_PreventEntityFromRespawning for the record at A0. The record is destroyed when
        /// bit 2 of the byte at 0x8009741A is clear. Otherwise it is rewritten in place from its
        /// halfword +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 24;
            _m.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
            _m.WriteU32((uint)(c.SP + 20), (uint)(c.RA));
            // S0 keeps the record across both calls, and the first call still receives it in A0.
            c.S0 = c.A0;
            c.RA = 0x801C4D50;
            TE1_PreventEntityFromRespawning(c, m);
            c.V0 = 2148073472u;
            c.V0 = _m.ReadU8(c.V0 + 29722);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801C4D70;
                TE1_DestroyEntity(c, m);
            }
            else
            {
                // The low 12 bits of +48 choose the form. Below 128, +38 is set to 3, +40 to
                // 0x801C5388, and +80 and +82 are cleared. At 128 or more, 128 is subtracted, +38
                // is set to 10 and +40 to 0x801C5D94. For example, 0x1085 masks to 133 and is
                // stored as 5.
                c.V0 = (uint)(_m.ReadU16((uint)(c.S0 + 48)));
                c.A0 = c.V0 & 4095;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = c.V1 < 128 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    _m.WriteU16((uint)(c.S0 + 48), (ushort)(c.V1));
                }
                else
                {
                    _m.WriteU16((uint)(c.S0 + 48), (ushort)(c.V1));
                    c.V0 = 3;
                    _m.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 + 21384;
                    _m.WriteU32((uint)(c.S0 + 40), (uint)(c.V0));
                    _m.WriteU16((uint)(c.S0 + 82), (ushort)0u);
                    _m.WriteU16((uint)(c.S0 + 80), (ushort)0u);
                    goto L_801C56C0;
                }
                c.V1 = c.A0 - 128;
                c.V0 = 10;
                _m.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
                c.V0 = 2149318656u;
                c.V0 = c.V0 + 23956;
                _m.WriteU32((uint)(c.S0 + 40), (uint)(c.V0));
                // Both forms store the reduced value in +48 and 16 in byte +109, and clear +44.
                L_801C56C0:
                c.V0 = 16;
                _m.WriteU16((uint)(c.S0 + 48), (ushort)(c.V1));
                _m.WriteU8((uint)(c.S0 + 109), (byte)(c.V0));
                _m.WriteU16((uint)(c.S0 + 44), (ushort)0u);
            }
            c.RA = _m.ReadU32(c.SP + 20);
            c.S0 = _m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Steps the record whose address is in the word at 0x8006C26C, with no frame and no calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_PrizeDropFall(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = _m.ReadU32(c.A0 - 15764);
            c.V0 = _m.ReadU32(c.A0 + 12);
            // While word +12 is non-negative, the signed halfword +136 is added to word +132 and
            // the result is copied to +8. The step changes sign only when the sum is exactly
            // 0x10000 or 0xFFFF0000. For example, a step of 0x800 from 0 reaches 0x10000 after 32
            // calls and then counts back down.
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)(short)(_m.ReadU16((uint)(c.A0 + 136)));
                c.V1 = _m.ReadU32(c.A0 + 132);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536u;
                _m.WriteU32((uint)(c.A0 + 132), (uint)(c.V1));
                if (c.V1 == c.V0)
                {
                    _m.WriteU32((uint)(c.A0 + 8), (uint)(c.V1));
                }
                else
                {
                    _m.WriteU32((uint)(c.A0 + 8), (uint)(c.V1));
                    c.V0 = 4294901760u;
                    if (c.V1 != c.V0) goto L_801C3B2C;
                }
                c.V0 = (uint)(_m.ReadU16((uint)(c.A0 + 136)));
                c.V0 = 0u - c.V0;
                _m.WriteU16((uint)(c.A0 + 136), (ushort)(c.V0));
                L_801C3B2C:
                c.A0 = 2147942400u;
                c.A0 = _m.ReadU32(c.A0 - 15764);
            }
            // Word +12 grows by 8192 only while it is below 16384, so 0 goes to 8192, then 16384,
            // and then stays. V0 holds the sum even when it is not stored.
            c.V1 = _m.ReadU32(c.A0 + 12);
            c.V0 = (int)c.V1 < 16384 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 8192;
                return;
            }
            c.V0 = c.V1 + 8192;
            _m.WriteU32((uint)(c.A0 + 12), (uint)(c.V0));
        }
        
        /// <summary>
        /// The low half of A0 selects the mode. Collision code at 0x8003C6B8 is probed at the
        /// record's +2 and at +6 minus 7 and plus 7, with results written to SP+16. A hit is any of
        /// the bits in mask 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_PrizeDropFall2(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = _m.ReadU32(c.V1 - 15764);
            c.SP = c.SP - 64;
            _m.WriteU32((uint)(c.SP + 60), (uint)(c.RA));
            _m.WriteU32((uint)(c.SP + 56), (uint)(c.S0));
            c.V0 = _m.ReadU32(c.V1 + 8);
            // The probe at +6 minus 7 runs only when word +8 is negative. A hit there zeroes word
            // +12 of the record at 0x8006C26C.
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)(_m.ReadU16((uint)(c.V1 + 2)));
                c.A1 = (uint)(short)(_m.ReadU16((uint)(c.V1 + 6)));
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14664);
                c.A1 = c.A1 - 7;
                c.RA = 0x801C4EC0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = _m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 16;
                    goto L_801C3A58;
                }
                c.A2 = c.SP + 16;
                c.V0 = 2147942400u;
                c.V0 = _m.ReadU32(c.V0 - 15764);
                _m.WriteU32((uint)(c.V0 + 12), (uint)(0));
            }
            c.A2 = c.SP + 16;
            // The probe at +6 plus 7 always runs, and its result replaces the first one at SP+16.
            L_801C3A58:
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 - 15764);
            c.A3 = 0;
            c.A0 = (uint)(short)(_m.ReadU16((uint)(c.V0 + 2)));
            c.A1 = (uint)(short)(_m.ReadU16((uint)(c.V0 + 6)));
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14664);
            c.A1 = c.A1 + 7;
            c.RA = 0x801C4F10;
            Dispatcher.Call(c, m, c.V0);
            // In nonzero mode, a miss calls func_801C3A98 and then the code at 0x801C3AC8. A hit
            // zeroes +8 and +12, then either adds 8192 to word +4 (result bit 4) or adds the
            // halfword at SP+40 to +6. Word +4 covers the bytes of halfword +6.
            c.V0 = c.S0 & 65535;
            if (c.V0 != 0u)
            {
                c.V0 = _m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801C4F38;
                    func_801C3A98(c, m);
                    c.RA = 0x801C4F40;
                    Dispatcher.Call(c, m, 0x801C3AC8u);
                }
                else
                {
                    c.A0 = 2147942400u;
                    c.A0 = _m.ReadU32(c.A0 - 15764);
                    _m.WriteU32((uint)(c.A0 + 8), (uint)(0));
                    _m.WriteU32((uint)(c.A0 + 12), (uint)(0));
                    c.V0 = _m.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 4;
                    if (c.V0 != 0u)
                    {
                        c.V0 = _m.ReadU32(c.A0 + 4);
                        c.V0 = c.V0 + 8192;
                        _m.WriteU32((uint)(c.A0 + 4), (uint)(c.V0));
                    }
                    else
                    {
                        c.V0 = (uint)(_m.ReadU16((uint)(c.A0 + 6)));
                        c.V1 = (uint)(_m.ReadU16((uint)(c.SP + 40)));
                        c.V0 = c.V0 + c.V1;
                        _m.WriteU16((uint)(c.A0 + 6), (ushort)(c.V0));
                    }
                }
            }
            else
            {
                // In zero mode, a miss calls func_801C3A98 and then TE1_PrizeDropFall, while a hit
                // changes nothing.
                c.V0 = _m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 == 0u)
                {
                    c.RA = 0x801C4FB8;
                    func_801C3A98(c, m);
                    c.RA = 0x801C4FC0;
                    TE1_PrizeDropFall(c, m);
                }
            }
            c.RA = _m.ReadU32(c.SP + 60);
            c.S0 = _m.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }
        
        /// <summary>
        /// Adds a signed amount chosen by A0 to the word at 0x80097654, limits it to the word at
        /// 0x80097658, and then destroys the record at 0x8006C26C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_CollectHeart(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 40;
            _m.WriteU32((uint)(c.SP + 32), (uint)(c.S0));
            c.S0 = c.A0;
            _m.WriteU32((uint)(c.SP + 36), (uint)(c.RA));
            // Four signed bytes are copied to the stack: 0x801BE970 and 0x801BE971 go to SP+16 and
            // SP+17, and 0x801BE974 and 0x801BE975 go to SP+24 and SP+25. The index A0&0xFFFF
            // reads SP+16+index, so indexes 0, 1, 8 and 9 reach these copies.
            c.V0 = 2149318656u;
            c.V0 = (uint)(sbyte)(_m.ReadU8(c.V0 - 5776));
            c.V1 = 2149318656u;
            c.V1 = (uint)(sbyte)(_m.ReadU8(c.V1 - 5775));
            _m.WriteU8((uint)(c.SP + 16), (byte)(c.V0));
            _m.WriteU8((uint)(c.SP + 17), (byte)(c.V1));
            c.V0 = 2149318656u;
            c.V0 = (uint)(sbyte)(_m.ReadU8(c.V0 - 5772));
            c.V1 = 2149318656u;
            c.V1 = (uint)(sbyte)(_m.ReadU8(c.V1 - 5771));
            _m.WriteU8((uint)(c.SP + 24), (byte)(c.V0));
            _m.WriteU8((uint)(c.SP + 25), (byte)(c.V1));
            // The code at 0x8003C6D8 is called with 1648 before the amount is applied.
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14632);
            c.A0 = 1648;
            c.RA = 0x801C5028;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.SP + 16;
            c.A1 = 2148073472u;
            c.A1 = c.A1 + 30292;
            c.S0 = c.S0 & 65535;
            c.V0 = c.V0 + c.S0;
            c.V0 = (uint)(sbyte)(_m.ReadU8(c.V0));
            c.V1 = _m.ReadU32(c.A1);
            c.A0 = 2148073472u;
            c.A0 = _m.ReadU32(c.A0 + 30296);
            c.V0 = c.V0 + c.V1;
            _m.WriteU32((uint)(c.A1), (uint)(c.V0));
            // The compare is signed. For example, with a current value of 95, a limit of 99 and an
            // amount of 5, the stored 100 is replaced by 99.
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                _m.WriteU32((uint)(c.A1), (uint)(c.A0));
            }
            c.A0 = 2147942400u;
            c.A0 = _m.ReadU32(c.A0 - 15764);
            c.RA = 0x801C5074;
            TE1_DestroyEntity(c, m);
            c.RA = _m.ReadU32(c.SP + 36);
            c.S0 = _m.ReadU32(c.SP + 32);
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Uses index (A0−2)&amp;0xFFFF into two word tables. The amount from 0x80181684 is added
        /// to the word at 0x8009769C and capped at 999999, and the value from 0x8018165C is passed
        /// to func_801C2AC8 with A1 = 1. The record at 0x8006C26C is then destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_CollectGold(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 32;
            _m.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14632);
            c.A0 = 1693;
            _m.WriteU32((uint)(c.SP + 24), (uint)(c.RA));
            _m.WriteU32((uint)(c.SP + 20), (uint)(c.S1));
            c.RA = 0x801C50AC;
            Dispatcher.Call(c, m, c.V0);
            // An A0 of 2 gives index 0 and byte offset 0, while 5 gives index 3 and offset 12.
            c.S0 = c.S0 - 2;
            c.A1 = 983040u;
            c.A0 = 2148073472u;
            c.A0 = c.A0 + 30364;
            c.S0 = c.S0 & 65535;
            c.S1 = c.S0 << 2;
            c.V0 = _m.ReadU32(c.A0);
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.V1 = _m.ReadU32(c.At + 5764);
            // A1 = 0xF0000 | 0x423F = 999999, checked with a signed compare after the sum is
            // stored.
            c.A1 = c.A1 | 16959;
            c.V0 = c.V0 + c.V1;
            _m.WriteU32((uint)(c.A0), (uint)(c.V0));
            c.V0 = (int)c.A1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                _m.WriteU32((uint)(c.A0), (uint)(c.A1));
            }
            // When the word at 0x80096EC0 is nonzero, the code at 0x8003C6B0 is called with the
            // word at 0x80096EC4, and the flag word is then cleared, so this runs once for each
            // nonzero setting.
            c.S0 = 2148073472u;
            c.S0 = c.S0 + 28352;
            c.V0 = _m.ReadU32(c.S0);
            if (c.V0 != 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = _m.ReadU32(c.A0 + 28356);
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14672);
                c.RA = 0x801C5124;
                Dispatcher.Call(c, m, c.V0);
                _m.WriteU32((uint)(c.S0), (uint)(0u));
            }
            // S1 still holds the table offset because it is saved in the frame rather than changed
            // by the calls.
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.A0 = _m.ReadU32(c.At + 5724);
            c.A1 = 1;
            c.RA = 0x801C513C;
            func_801C2AC8(c, m);
            c.A0 = 2147942400u;
            c.A0 = _m.ReadU32(c.A0 - 15764);
            c.RA = 0x801C514C;
            TE1_DestroyEntity(c, m);
            c.RA = _m.ReadU32(c.SP + 24);
            c.S1 = _m.ReadU32(c.SP + 20);
            c.S0 = _m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
        /// <summary>
        /// Returns without touching registers, the stack or memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C5164(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// Passes the record at 0x8006C26C to TE1_DestroyEntity, using a 24-byte frame to keep RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C516C(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = _m.ReadU32(c.A0 - 15764);
            c.SP = c.SP - 24;
            _m.WriteU32((uint)(c.SP + 16), (uint)(c.RA));
            c.RA = 0x801C5184;
            TE1_DestroyEntity(c, m);
            c.RA = _m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Calls the code at 0x8003C6D8 with 1650 and stores a table value into 0x800976A8. It then
        /// either destroys the record at 0x8006C26C or sets it moving.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE1_CollectSubweapon(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 24;
            _m.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14632);
            _m.WriteU32((uint)(c.SP + 20), (uint)(c.RA));
            c.A0 = 1650;
            c.RA = 0x801C51B4;
            Dispatcher.Call(c, m, c.V0);
            // The new value is the halfword at 0x80181618 + (A0&0xFFFF)×2, and the old halfword is
            // kept in A2. The 32-bit store also zeroes the halfword at 0x800976AA, because a
            // 16-bit read is never above 65535.
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 30376;
            c.S0 = c.S0 & 65535;
            c.S0 = c.S0 << 1;
            c.A2 = (uint)(_m.ReadU16((uint)(c.V1)));
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = (uint)(_m.ReadU16((uint)(c.At + 5656)));
            // S0 is set to 0x80072E88, the same record moved by TE1_GetPlayerCollisionWith. Its +6
            // and +20 are read below.
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 11912;
            _m.WriteU32((uint)(c.V1), (uint)(c.V0));
            // If the new value equals the old one, A2 is 1 and byte +109 is 16. Otherwise A2 is
            // the halfword at 0x80181648 + old×2 and byte +109 is 0x60.
            c.V1 = c.A2 & 65535;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.A2 = 1;
                c.V1 = 2147942400u;
                c.V1 = _m.ReadU32(c.V1 - 15764);
                c.V0 = 16;
                goto L_801C6C40;
            }
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = (uint)(_m.ReadU16((uint)(c.At + 5704)));
            c.V1 = 2147942400u;
            c.V1 = _m.ReadU32(c.V1 - 15764);
            c.V0 = 0x60;
            // A zero A2 destroys the record. A nonzero A2 goes to +48, with +44 = 7, +46 = 0, +12
            // = 0xFFFD8000 (−0x28000), +86 = 0, +138 = 5, and +6 set to the +6 of 0x80072E88 plus
            // 12.
            L_801C6C40:
            if (c.A2 == 0u)
            {
                _m.WriteU8((uint)(c.V1 + 109), (byte)(c.V0));
            }
            else
            {
                _m.WriteU8((uint)(c.V1 + 109), (byte)(c.V0));
                c.A0 = 4294770688u;
                c.A1 = 2147942400u;
                c.A1 = _m.ReadU32(c.A1 - 15764);
                c.A0 = c.A0 | 32768;
                _m.WriteU16((uint)(c.A1 + 48), (ushort)(c.A2));
                c.V1 = (uint)(_m.ReadU16((uint)(c.S0 + 6)));
                c.V0 = 7;
                _m.WriteU16((uint)(c.A1 + 44), (ushort)(c.V0));
                c.V0 = 5;
                _m.WriteU16((uint)(c.A1 + 46), (ushort)0u);
                _m.WriteU32((uint)(c.A1 + 12), (uint)(c.A0));
                _m.WriteU16((uint)(c.A1 + 86), (ushort)0u);
                _m.WriteU16((uint)(c.A1 + 138), (ushort)(c.V0));
                c.V1 = c.V1 + 12;
                _m.WriteU16((uint)(c.A1 + 6), (ushort)(c.V1));
                // If +20 of 0x80072E88 equals 1, +8 is set to 0x20000. Any other value sets it to
                // 0xFFFE0000 (−0x20000).
                c.V1 = (uint)(_m.ReadU16((uint)(c.S0 + 20)));
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = 4294836224u;
                }
                else
                {
                    c.V0 = 4294836224u;
                    _m.WriteU32((uint)(c.A1 + 8), (uint)(c.V0));
                    goto L_801C6CE8;
                }
                c.V0 = 131072u;
                _m.WriteU32((uint)(c.A1 + 8), (uint)(c.V0));
                goto L_801C6CE8;
            }
            // This path is reached only when A2 is 0, and it skips all the field writes above.
            c.A0 = 2147942400u;
            c.A0 = _m.ReadU32(c.A0 - 15764);
            c.RA = 0x801C5290;
            TE1_DestroyEntity(c, m);
            L_801C6CE8:
            c.RA = _m.ReadU32(c.SP + 20);
            c.S0 = _m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
    }
}
