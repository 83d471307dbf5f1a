/*
 * Game-object routines written against an emulated register file. Each method reads its arguments
 * from CpuContext registers A0–A3, leaves any result in V0, builds its own frame below SP for the
 * saved S registers and RA, and reaches memory only through the PSMemory cast of the IMemory
 * argument. Several of them work on the record whose pointer is stored at the fixed address
 * 2147942400 − 15432, reading and writing its halfword and word fields at offsets such as +2, +6,
 * +8 and +12. Terrain tests go through Dispatcher.Call on function pointers loaded from fixed
 * addresses, passing a scratch buffer at SP+16 that the callee fills and the caller then reads for
 * flag bits and correction values. PrizeDropFall2_no3 chains to MoveEntity_no3, FallEntity_no3 and
 * PrizeDropFall_no3, while the two collect handlers add a table value to a counter, clamp it and
 * finish with DestroyEntity_no3 on the current record.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Walks a table of offset pairs at A0, A1 entries long, stepping a probe point away from
        /// the current record's position and testing each point with a terrain callback. At the
        /// first accepted hit it adds a correction halfword from the callback's buffer to the
        /// record's +2 field and stops. The word at record +8 sets the direction of the X steps:
        /// negative adds each X step, positive subtracts it, and zero skips the walk entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_no3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The count arrives in A1, which is reused for the record pointer on the next line, so
            // it is parked in V0 first.
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32((c.A1 - 15432u));
            // 88-byte frame: S0–S5 and RA are saved at +56..+80, while +16 upward is the result
            // buffer that the callback fills.
            c.SP = c.SP - 88u;
            mem.WriteU32((c.SP + 80u), c.RA);
            mem.WriteU32((c.SP + 76u), c.S5);
            mem.WriteU32((c.SP + 72u), c.S4);
            mem.WriteU32((c.SP + 68u), c.S3);
            mem.WriteU32((c.SP + 64u), c.S2);
            mem.WriteU32((c.SP + 60u), c.S1);
            mem.WriteU32((c.SP + 56u), c.S0);
            // S3 is the word at record +8. Its sign selects the direction of the X step, and zero
            // means no probe is made.
            c.S3 = mem.ReadU32((c.A1 + 8u));
            if (c.S3 == 0)
            {
                c.S0 = c.A0;
            } else
            {
                c.S0 = c.A0;
                // Sign-extends the low 16 bits of the count, so 0xFFFF counts as −1, and a count
                // of zero or below performs no probe.
                c.V0 = (uint)(c.V0 << 16);
                c.V0 = (uint)(((int)c.V0) >> 16);
                // S1 and S4 are the running X and Y, seeded from the record's +2 and +6 halfwords.
                c.S1 = mem.ReadU16((c.A1 + 2u));
                c.S4 = mem.ReadU16((c.A1 + 6u));
                if (((int)c.V0 <= 0))
                {
                    c.S2 = 0u;
                } else
                {
                    c.S2 = 0u;
                    c.S5 = c.V0;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each table entry is four bytes: an X step read here and a Y step read
                        // after it. S0 advances 2 now and 2 more after the callback returns.
                        if (((int)c.S3 < 0))
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = (c.S0 + 2u);
                            c.V0 = (c.S1 + c.V0);
                        } else
                        {
                            c.V0 = mem.ReadU16(c.S0);
                            c.S0 = (c.S0 + 2u);
                            c.V0 = (c.S1 - c.V0);
                        }
                        c.S1 = c.V0;
                        // The callback takes sign-extended X in A0, sign-extended Y in A1, the
                        // buffer address in A2 and zero in A3. For example, S1 = 0xFFF0 arrives as
                        // −16.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)(((int)c.A0) >> 16);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = mem.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        // The callback address is loaded from memory on every pass, so whatever
                        // pointer is stored there at that moment is the one called.
                        c.V0 = mem.ReadU32((c.V0 - 14404u));
                        c.A1 = (c.S4 + c.A1);
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)(((int)c.A1) >> 16);
                        // RA is loaded with a fixed return address before the call, following the
                        // register calling convention used throughout.
                        c.RA = 2149342320u;
                        Dispatcher.Call(c, m, c.V0);
                        // The bit with value 2 in the first buffer word marks a hit; without it
                        // the loop moves on to the next entry.
                        c.V1 = mem.ReadU32((c.SP + 16u));
                        c.V0 = ((uint)c.V1 & ((uint)2u));
                        if (c.V0 == 0)
                        {
                            c.S0 = (c.S0 + 2u);
                        } else
                        {
                            c.S0 = (c.S0 + 2u);
                            // When bit 0x8000 is also set, a hit on the very first entry (counter
                            // low half zero) is ignored and the walk continues. On any later
                            // entry, or when 0x8000 is clear, the hit is applied.
                            c.V0 = (uint)c.V1 & ((uint)32768u);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 << 16;
                            } else
                            {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0)
                                {
                                    c.V0 = (c.S2 + 1u);
                                    goto L0;
                                }
                                c.V0 = (c.S2 + 1u);
                            }
                            if (((int)c.S3 < 0))
                            {
                                // The record pointer is fetched again because A1 was overwritten
                                // for the callback. The correction comes from buffer +44 when X
                                // steps are added and from +36 when they are subtracted.
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU32((c.V0 - 15432u));
                                c.A0 = mem.ReadU16((c.SP + 44u));
                            } else
                            {
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU32((c.V0 - 15432u));
                                c.A0 = mem.ReadU16((c.SP + 36u));
                            }
                            c.V1 = mem.ReadU16((c.V0 + 2u));
                            c.V1 = (c.V1 + c.A0);
                            // The sum is truncated to 16 bits when stored back, and the break ends
                            // the walk after the first applied hit.
                            mem.WriteU16((c.V0 + 2u), (ushort)(c.V1));
                            break;
                        }
                        c.V0 = (c.S2 + 1u);
                        L0:
                        c.S2 = c.V0;
                        // The counter is compared as a signed 16-bit value against the
                        // sign-extended count in S5. For example, a count of 3 runs passes 0, 1
                        // and 2 unless a hit breaks out.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
                    } while (c.V0 != 0);
                }
            }
            // The saved registers are restored and the frame released on every path, including the
            // early exits for a zero direction word or a non-positive count.
            c.RA = mem.ReadU32((c.SP + 80u));
            c.S5 = mem.ReadU32((c.SP + 76u));
            c.S4 = mem.ReadU32((c.SP + 72u));
            c.S3 = mem.ReadU32((c.SP + 68u));
            c.S2 = mem.ReadU32((c.SP + 64u));
            c.S1 = mem.ReadU32((c.SP + 60u));
            c.S0 = mem.ReadU32((c.SP + 56u));
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Box-overlap test between the record at A0 and the record at base 2147942400 + 13272
        /// (kept in S4), using half-extents from A1 and A2 widened by values the callback returns;
        /// A3 is a mask of permitted pushes. On an overlap near an edge it moves the S4 record,
        /// mirrors the move into a halfword at a second fixed address, ORs a code into a flags word
        /// and returns the push kind in V0. Paths that make no push return 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_no3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 88u;
            mem.WriteU32((c.SP + 76u), c.S5);
            c.S5 = c.A1;
            mem.WriteU32((c.SP + 68u), c.S3);
            c.S3 = c.A2;
            mem.WriteU32((c.SP + 64u), c.S2);
            mem.WriteU32((c.SP + 72u), c.S4);
            c.S4 = 2147942400u;
            c.S4 = (c.S4 + 13272u);
            mem.WriteU32((c.SP + 84u), c.RA);
            mem.WriteU32((c.SP + 80u), c.S6);
            mem.WriteU32((c.SP + 60u), c.S1);
            mem.WriteU32((c.SP + 56u), c.S0);
            // S0 and T0 are this record's +2 and +6 halfwords.
            c.S0 = mem.ReadU16((c.A0 + 2u));
            c.T0 = mem.ReadU16((c.A0 + 6u));
            c.S6 = 2147942400u;
            c.S6 = mem.ReadU32((c.S6 + 12076u));
            // X range gate: (S0 + 32) & 0xFFFF below 321 accepts 16-bit values −32 through 288.
            // Anything else returns 0 without calling the callback.
            c.V0 = c.S0 + 32u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(((uint)c.V0 < (uint)321u) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S2 = c.A3;
            } else
            {
                c.S2 = c.A3;
                // Y range gate: (T0 + 384) & 0xFFFF below 769 accepts −384 through 384.
                c.V0 = (uint)(c.T0 + 384u);
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(((uint)c.V0 < (uint)769u) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0u;
                    goto L7;
                }
                c.V0 = 0u;
                // T0 becomes the S4 record's +6 minus this record's Y, and A1 becomes the S4
                // record's +2 minus this record's X.
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16((c.V0 + 13278u));
                c.V0 = (c.V0 - c.T0);
                c.T0 = c.V0;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16((c.V0 + 13274u));
                c.V1 = mem.ReadU16((c.A0 + 20u));
                // The halfword at +20 decides how the +16 offset applies: nonzero adds +16 to the
                // X difference, and zero subtracts +16 from it.
                if (c.V1 == 0)
                {
                    c.A1 = c.V0 - c.S0;
                } else
                {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = mem.ReadU16((c.A0 + 16u));
                    c.S0 = (c.V0 + c.A1);
                    goto L0;
                }
                c.V0 = mem.ReadU16((c.A0 + 16u));
                c.S0 = (c.A1 - c.V0);
                L0:
                c.V0 = mem.ReadU16((c.A0 + 18u));
                // S1 is the Y difference less the +18 halfword.
                c.S1 = (c.T0 - c.V0);
                // This callback receives only the buffer address in A0. Its +36 and +40 halfwords
                // are read after it returns and serve as extra half-width and half-height.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32((c.V0 - 14232u));
                c.A0 = c.SP + 16u;
                c.RA = 2149342696u;
                Dispatcher.Call(c, m, c.V0);
                // T2 records which side the differences lie on: bit value 1 when the X difference
                // is positive as a 16-bit value, and bit value 2 when the Y difference is.
                c.V0 = (uint)(c.S0 << 16);
                c.A0 = (uint)((0 < (int)c.V0) ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = mem.ReadU16((c.SP + 36u));
                c.V1 = mem.ReadU16((c.SP + 40u));
                c.A1 = c.S5 + c.V0;
                c.V0 = (uint)(c.S1 << 16);
                if (((int)c.V0 <= 0))
                {
                    c.A2 = (c.S3 + c.V1);
                } else
                {
                    c.A2 = (c.S3 + c.V1);
                    c.T2 = (c.A0 | 2u);
                }
                // Shifting each difference by its half-extent turns the overlap test into one
                // unsigned compare against the full extent. For example, half-width 10 and
                // difference −5 give 5, which is within 0..20, while difference −15 gives 0xFFFB,
                // above 20, so there is no overlap.
                c.T1 = (c.S0 + c.A1);
                c.S0 = c.T1;
                c.A3 = (c.S1 + c.A2);
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = (uint)((uint)c.S0 & (uint)(ushort)(65535));
                c.A0 = (uint)((uint)c.S5 & (uint)(ushort)(65535));
                // X outside the box returns 0 through L6.
                c.V0 = (uint)(((uint)c.A0 < (uint)c.V0) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.S3 = c.A2 << 1;
                } else
                {
                    c.S3 = c.A2 << 1;
                    c.V1 = (uint)((uint)c.T0 & (uint)(ushort)(65535));
                    c.V0 = (uint)((uint)c.S3 & (uint)(ushort)(65535));
                    // Y outside the box, where the shifted T0 exceeds the full height S3, returns
                    // 0.
                    c.V0 = (uint)(((uint)c.V0 < (uint)c.V1) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0u;
                        goto L7;
                    }
                    c.V0 = 0u;
                    // When the shifted X sits exactly on the left edge (0) or the right edge (the
                    // full width), both vertical push tests are skipped.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)(((int)c.V0) >> 16);
                    if (c.V0 != 0)
                    {
                        if (c.V0 == (uint)c.A0)
                        {
                            c.V0 = (uint)c.S2 & (uint)4u;
                        } else
                        {
                            c.V0 = (uint)c.S2 & (uint)4u;
                            if (c.V0 == 0)
                            {
                                c.V1 = (uint)c.T2 & (uint)(ushort)(65535);
                            } else
                            {
                                c.V1 = (uint)c.T2 & (uint)(ushort)(65535);
                                // With permission bit 4 and T2 anything other than exactly 2, a
                                // push that lowers +6 is tried. When T2 is exactly 2, control goes
                                // straight to the bit-2 test instead.
                                c.V0 = 2u;
                                if (c.V1 == (uint)c.V0)
                                {
                                    c.V0 = (uint)c.S2 & (uint)2u;
                                    goto L1;
                                }
                                c.V0 = (uint)c.S2 & (uint)2u;
                                // This push needs the S4 record's +12 word to be non-negative and
                                // the shifted Y to be below 8 as a signed value; otherwise the
                                // bit-2 test is tried.
                                c.V0 = mem.ReadU32((c.S4 + 12u));
                                if (((int)c.V0 < 0))
                                {
                                    c.V0 = c.A3 << 16;
                                } else
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)(((int)c.V0) >> 16);
                                    c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = (uint)c.S6 & (uint)3u;
                                    } else
                                    {
                                        c.V0 = (uint)c.S6 & (uint)3u;
                                        // V0 becomes 4 when the low two bits of the S6 word are
                                        // zero and 0 otherwise, so this push can report 0 even
                                        // though it was applied.
                                        c.V0 = (uint)(((uint)c.V0 < (uint)1u) ? 1 : 0);
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 2148073472u;
                                        c.A1 = (c.A1 + 29838u);
                                        c.V1 = mem.ReadU16((c.S4 + 6u));
                                        c.A2 = 2147942400u;
                                        c.A2 = (c.A2 + 12064u);
                                        // Subtracts the shifted Y from the S4 record's +6 and from
                                        // the halfword at 2148073472 + 29838; the flags word
                                        // receives 65 at L5.
                                        c.V1 = (c.V1 - c.A3);
                                        mem.WriteU16((c.S4 + 6u), (ushort)(c.V1));
                                        c.V1 = mem.ReadU16((c.A1));
                                        c.A0 = mem.ReadU32((c.A2));
                                        c.V1 = (c.V1 - c.A3);
                                        c.A0 = (uint)((uint)c.A0 | (uint)65u);
                                        goto L5;
                                    }
                                }
                            }
                            c.V0 = (uint)c.S2 & (uint)2u;
                            L1:
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)c.T2 & (uint)2u;
                            } else
                            {
                                c.V0 = (uint)c.T2 & (uint)2u;
                                // The downward push needs both permission bit 2 and T2 bit 2. When
                                // +12 is positive it also needs permission bit 16.
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L2;
                                }
                                c.V0 = c.T0 << 16;
                                c.V0 = mem.ReadU32((c.S4 + 12u));
                                if (((int)c.V0 <= 0))
                                {
                                    // A3 is the full height minus the shifted Y, that is, the
                                    // depth from the opposite edge. For example, height 40 and
                                    // shifted Y 30 give 10.
                                    c.A3 = (uint)(c.S3 - c.T0);
                                } else
                                {
                                    c.A3 = (uint)(c.S3 - c.T0);
                                    c.V0 = (uint)c.S2 & (uint)16u;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.T0 << 16;
                                        goto L2;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                // A depth below 16 is added to +6 and to the mirror halfword, 66
                                // is ORed into the flags word, and V0 is 2 or 0 by the same S6
                                // test. A larger depth continues with T0 replaced by A3.
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)(((int)c.V0) >> 16);
                                c.V0 = (uint)(((int)c.V0 < 16) ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.T0 = c.A3;
                                } else
                                {
                                    c.T0 = c.A3;
                                    c.V0 = (uint)c.S6 & (uint)3u;
                                    c.V0 = (uint)(((uint)c.V0 < (uint)1u) ? 1 : 0);
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 2148073472u;
                                    c.A1 = (c.A1 + 29838u);
                                    c.V1 = mem.ReadU16((c.S4 + 6u));
                                    c.A2 = 2147942400u;
                                    c.A2 = (c.A2 + 12064u);
                                    c.V1 = (uint)(c.A3 + c.V1);
                                    mem.WriteU16((c.S4 + 6u), (ushort)(c.V1));
                                    c.V1 = mem.ReadU16((c.A1));
                                    c.A0 = mem.ReadU32((c.A2));
                                    c.V1 = (uint)(c.A3 + c.V1);
                                    c.A0 = (uint)(c.A0 | 66u);
                                    goto L5;
                                }
                            }
                        }
                    }
                    c.V0 = c.T0 << 16;
                    L2:
                    c.V1 = (uint)(((int)c.V0) >> 16);
                    // Horizontal stage: a T0 of 0 or exactly the full height, or a clear
                    // permission bit 1, returns 0.
                    if (c.V1 == 0)
                    {
                        c.V0 = (uint)c.S3 & (uint)(ushort)(65535);
                        goto L6;
                    }
                    c.V0 = (uint)c.S3 & (uint)(ushort)(65535);
                    if (c.V1 == (uint)c.V0)
                    {
                        c.V0 = (uint)c.S2 & (uint)1u;
                        goto L6;
                    }
                    c.V0 = (uint)c.S2 & (uint)1u;
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)c.T2 & (uint)1u;
                        goto L6;
                    }
                    c.V0 = (uint)c.T2 & (uint)1u;
                    // T2 bit value 1 set means the X difference is positive. In that case the push
                    // is the distance to the far side, S5 − S0, and is added to +2; otherwise S0
                    // itself is subtracted from +2.
                    if (c.V0 == 0)
                    {
                        c.A1 = (uint)(c.S5 - c.S0);
                    } else
                    {
                        c.A1 = (uint)(c.S5 - c.S0);
                        c.V0 = (uint)c.S2 & (uint)8u;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.A1;
                        } else
                        {
                            c.S0 = c.A1;
                            // With permission bit 8 the horizontal push is capped at 2 per call.
                            // For example, a depth of 5 becomes 2, while a depth of 2 stays 2.
                            c.V0 = (uint)c.A1 << 16;
                            c.V0 = (uint)(((int)c.V0) >> 16);
                            c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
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
                        c.A1 = (c.A1 + 29834u);
                        c.V1 = mem.ReadU16((c.S4 + 2u));
                        c.A2 = 2147942400u;
                        c.A2 = (c.A2 + 12064u);
                        // Adds the push to the S4 record's +2 and to the halfword at 2148073472 +
                        // 29834, sets 72 in the flags word, and returns 1.
                        c.V1 = c.S0 + c.V1;
                        mem.WriteU16((c.S4 + 2u), (ushort)(c.V1));
                        c.V1 = mem.ReadU16((c.A1));
                        c.A0 = mem.ReadU32((c.A2));
                        c.V1 = (uint)(c.S0 + c.V1);
                        c.A0 = (uint)(c.A0 | 72u);
                        goto L5;
                    }
                    c.V0 = (uint)c.S2 & (uint)8u;
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)c.S0 << 16;
                    } else
                    {
                        c.V0 = (uint)c.S0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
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
                    c.A1 = (c.A1 + 29834u);
                    c.V1 = mem.ReadU16((c.S4 + 2u));
                    c.A2 = 2147942400u;
                    c.A2 = (c.A2 + 12064u);
                    // Mirror case: subtracts the push from both halfwords, sets 68 in the flags
                    // word, and returns 1.
                    c.V1 = (uint)(c.V1 - c.S0);
                    mem.WriteU16((c.S4 + 2u), (ushort)(c.V1));
                    c.V1 = mem.ReadU16((c.A1));
                    c.A0 = mem.ReadU32((c.A2));
                    c.V1 = c.V1 - c.S0;
                    c.A0 = (uint)(c.A0 | 68u);
                    // L5 is the shared store for all four pushes: A1 holds the mirror halfword's
                    // address and V1 its new value, while A2 holds the flags word's address and A0
                    // its new value.
                    L5:
                    mem.WriteU16((c.A1), (ushort)(c.V1));
                    mem.WriteU32((c.A2), c.A0);
                    goto L7;
                }
            }
            // L6 forces a 0 result; L7 only restores registers and keeps V0 as set.
            L6:
            c.V0 = 0u;
            L7:
            c.RA = mem.ReadU32((c.SP + 84u));
            c.S6 = mem.ReadU32((c.SP + 80u));
            c.S5 = mem.ReadU32((c.SP + 76u));
            c.S4 = mem.ReadU32((c.SP + 72u));
            c.S3 = mem.ReadU32((c.SP + 68u));
            c.S2 = mem.ReadU32((c.SP + 64u));
            c.S1 = mem.ReadU32((c.SP + 60u));
            c.S0 = mem.ReadU32((c.SP + 56u));
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Calls PreventEntityFromRespawning_no3 on the record at A0. Then, depending on bit 2 of a
        /// byte at a fixed address, it either passes the record to DestroyEntity_no3 or rewrites
        /// its +38, +40, +44, +48 and +109 fields in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_no3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32((c.SP + 16u), c.S0);
            mem.WriteU32((c.SP + 20u), c.RA);
            // S0 keeps the record pointer across the calls, since A0 is an argument register that
            // the callees are free to change.
            c.S0 = c.A0;
            c.RA = 2149343344u;
            PreventEntityFromRespawning_no3(c, m);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU8((c.V0 + 31086u));
            c.V0 = (uint)((uint)c.V0 & (uint)2u);
            // When bit 2 is clear the record goes to DestroyEntity_no3, and this method writes
            // none of its fields.
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149343376u;
                DestroyEntity_no3(c, m);
            } else
            {
                c.V0 = mem.ReadU16((c.S0 + 48u));
                // Only the low 12 bits of +48 are kept, and values 0–127 select a different setup
                // from values 128 and above.
                c.A0 = (uint)(c.V0 & 4095u);
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)(((uint)c.V1 < (uint)128u) ? 1 : 0);
                if (c.V0 == 0)
                {
                    mem.WriteU16((c.S0 + 48u), (ushort)(c.V1));
                } else
                {
                    // Below 128: +38 is set to 3, +40 to one fixed address, +80 and +82 are
                    // cleared, and +48 keeps the masked value.
                    mem.WriteU16((c.S0 + 48u), (ushort)(c.V1));
                    c.V0 = 3u;
                    mem.WriteU16((c.S0 + 38u), (ushort)(c.V0));
                    c.V0 = 2149318656u;
                    c.V0 = (c.V0 + 26244u);
                    mem.WriteU32((c.S0 + 40u), c.V0);
                    mem.WriteU16((c.S0 + 82u), (ushort)(0u));
                    mem.WriteU16((c.S0 + 80u), (ushort)(0u));
                    goto L0;
                }
                // At 128 and above, 128 is subtracted, +38 is set to 10 and a second fixed address
                // goes into +40. For example, +48 = 0x1085 masks to 133 and is stored as 5; +80
                // and +82 are left as they were.
                c.V1 = c.A0 - 128u;
                c.V0 = 10u;
                mem.WriteU16((c.S0 + 38u), (ushort)(c.V0));
                c.V0 = 2149318656u;
                c.V0 = (c.V0 + 28824u);
                mem.WriteU32((c.S0 + 40u), c.V0);
                L0:
                c.V0 = 16u;
                // Both setups end by storing the final +48, writing 16 to the byte at +109 and
                // clearing +44.
                mem.WriteU16((c.S0 + 48u), (ushort)(c.V1));
                mem.WriteU8((c.S0 + 109u), (byte)(c.V0));
                mem.WriteU16((c.S0 + 44u), (ushort)(0u));
            }
            c.RA = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Leaf routine on the current record; A0 is reloaded from the fixed pointer, not read as
        /// an argument. While +12 is non-negative it swings +132 by the signed step at +136, copies
        /// the result to +8, and reverses the step at ±65536. It then adds 8192 to +12 whenever +12
        /// is below 16384.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_no3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32((c.A0 - 15432u));
            c.V0 = mem.ReadU32((c.A0 + 12u));
            if (((int)c.V0 >= 0))
            {
                // The step is sign-extended from 16 bits. For example, step 4096 takes +132 from
                // 61440 to 65536, which negates the step to −4096.
                c.V0 = (uint)(short)mem.ReadU16((c.A0 + 136u));
                c.V1 = mem.ReadU32((c.A0 + 132u));
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536u;
                mem.WriteU32((c.A0 + 132u), c.V1);
                // Only an exact hit on 65536 or 0xFFFF0000 (−65536) flips the direction.
                if (c.V1 == c.V0)
                {
                    mem.WriteU32((c.A0 + 8u), c.V1);
                } else
                {
                    mem.WriteU32((c.A0 + 8u), c.V1);
                    c.V0 = 4294901760u;
                    if (c.V1 != c.V0)
                    {
                        goto L0;
                    }
                }
                c.V0 = mem.ReadU16((c.A0 + 136u));
                // The negation is done in 32 bits and stored as a halfword, so 4096 becomes
                // 0xF000.
                c.V0 = (0u - c.V0);
                mem.WriteU16((c.A0 + 136u), (ushort)(c.V0));
                L0:
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32((c.A0 - 15432u));
            }
            // +12 climbs by 8192 per call while below 16384. For example, starting at −8192 it
            // goes to 0, 8192 and 16384, then stays there.
            c.V1 = mem.ReadU32((c.A0 + 12u));
            c.V0 = (uint)(((int)c.V1 < 16384) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 8192u;
                // At or above 16384 the field is left unchanged, though V0 still carries the sum.
                return;
            }
            c.V0 = c.V1 + 8192u;
            mem.WriteU32((c.A0 + 12u), c.V0);
        }

        /// <summary>
        /// Probes the terrain callback above and below the current record's position and moves the
        /// record accordingly. The low halfword of A0 selects the mode: nonzero moves with
        /// MoveEntity_no3 and FallEntity_no3 and handles landing, while zero moves with
        /// MoveEntity_no3 and PrizeDropFall_no3 and does nothing on contact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_no3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((c.V1 - 15432u));
            c.SP = c.SP - 64u;
            mem.WriteU32((c.SP + 60u), c.RA);
            mem.WriteU32((c.SP + 56u), c.S0);
            c.V0 = mem.ReadU32((c.V1 + 8u));
            // Only while +8 is negative is a point 7 above the record's Y probed first; a result
            // with bit value 1 or 4 set zeroes +12.
            if (((int)c.V0 >= 0))
            {
                c.S0 = c.A0;
            } else
            {
                c.S0 = c.A0;
                // Callback arguments are the sign-extended +2 as X, the sign-extended +6 minus 7
                // as Y, the result buffer at SP+16, and zero in A3.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)mem.ReadU16((c.V1 + 2u));
                c.A1 = (uint)(short)mem.ReadU16((c.V1 + 6u));
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32((c.V0 - 14404u));
                c.A1 = c.A1 - 7u;
                c.RA = 2149343712u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32((c.SP + 16u));
                c.V0 = (uint)c.V0 & (uint)5u;
                if (c.V0 == 0)
                {
                    c.A2 = c.SP + 16u;
                    goto L0;
                }
                c.A2 = c.SP + 16u;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32((c.V0 - 15432u));
                mem.WriteU32((c.V0 + 12u), 0u);
            }
            // The second probe is 7 below the record's Y. Its flags replace the first probe's in
            // the buffer, so every later test reads this result.
            c.A2 = c.SP + 16u;
            L0:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32((c.V0 - 15432u));
            c.A3 = 0u;
            c.A0 = (uint)(short)mem.ReadU16((c.V0 + 2u));
            c.A1 = (uint)(short)mem.ReadU16((c.V0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14404u));
            c.A1 = c.A1 + 7u;
            c.RA = 2149343792u;
            Dispatcher.Call(c, m, c.V0);
            // S0 holds the caller's A0, saved before the first call because A0 is rewritten for
            // the probes.
            c.V0 = (uint)c.S0 & (uint)(ushort)(65535);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32((c.SP + 16u));
                c.V0 = (uint)c.V0 & (uint)5u;
                if (c.V0 == 0)
                {
                    // No contact (flags & 5 zero): the record moves and then FallEntity_no3 runs.
                    c.RA = 2149343832u;
                    MoveEntity_no3(c, m);
                    c.RA = 2149343840u;
                    FallEntity_no3(c, m);
                } else
                {
                    // On contact, +8 and +12 are both cleared. Flag bit 4 then adds 8192 to +4;
                    // otherwise the buffer's +40 halfword is added to +6 to correct the Y.
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU32((c.A0 - 15432u));
                    mem.WriteU32((c.A0 + 8u), 0u);
                    mem.WriteU32((c.A0 + 12u), 0u);
                    c.V0 = mem.ReadU32((c.SP + 16u));
                    c.V0 = (uint)c.V0 & (uint)4u;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32((c.A0 + 4u));
                        c.V0 = c.V0 + 8192u;
                        mem.WriteU32((c.A0 + 4u), c.V0);
                    } else
                    {
                        c.V0 = mem.ReadU16((c.A0 + 6u));
                        c.V1 = mem.ReadU16((c.SP + 40u));
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16((c.A0 + 6u), (ushort)(c.V0));
                    }
                }
            } else
            {
                // With a zero A0 low half, a contact leaves the record untouched; otherwise the
                // record moves and the PrizeDropFall_no3 swing runs.
                c.V0 = mem.ReadU32((c.SP + 16u));
                c.V0 = (uint)c.V0 & (uint)5u;
                if (c.V0 == 0)
                {
                    c.RA = 2149343960u;
                    MoveEntity_no3(c, m);
                    c.RA = 2149343968u;
                    PrizeDropFall_no3(c, m);
                }
            }
            c.RA = mem.ReadU32((c.SP + 60u));
            c.S0 = mem.ReadU32((c.SP + 56u));
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Adds a signed byte from a table indexed by A0 to a counter word, caps it at a limit
        /// word, and destroys the current record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_no3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14372u));
            mem.WriteU32((c.SP + 20u), c.RA);
            // Calls the function stored at 2147745792 − 14372 with argument 1658 before touching
            // the counter.
            c.A0 = 1658u;
            c.RA = 2149344020u;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 2148073472u;
            c.A1 = (c.A1 + 31656u);
            // The index is A0's low 16 bits. The table byte is sign-extended, so entries above 127
            // lower the counter.
            c.S0 = (uint)((uint)c.S0 & (uint)(ushort)(65535));
            c.At = 2149056512u;
            c.At = (c.At + c.S0);
            c.V0 = (uint)(sbyte)mem.ReadU8((c.At + 9456u));
            c.V1 = mem.ReadU32((c.A1));
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32((c.A0 + 31660u));
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((c.A1), c.V0);
            // The clamp uses a signed compare against the limit at 2148073472 + 31660. For
            // example, 48 + 5 = 53 with a limit of 50 is stored as 50.
            c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU32((c.A1), c.A0);
            }
            // DestroyEntity_no3 receives the record from the fixed pointer, not the A0 argument,
            // which was an index.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32((c.A0 - 15432u));
            c.RA = 2149344096u;
            DestroyEntity_no3(c, m);
            c.RA = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Same shape with argument 1705. It adds a word from a table indexed by A0 − 2 to another
        /// counter capped at 999999, makes a pending call if a flag word is set, shows a table word
        /// through BottomCornerText_no3, and destroys the current record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_no3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((c.V0 - 14372u));
            c.A0 = 1705u;
            mem.WriteU32((c.SP + 24u), c.RA);
            mem.WriteU32((c.SP + 20u), c.S1);
            c.RA = 2149344152u;
            Dispatcher.Call(c, m, c.V0);
            // Index = (A0 − 2) & 0xFFFF, scaled by 4 for word tables. For example, A0 = 3 reads
            // +9316 and +9276, while A0 of 0 or 1 wraps to 65534 or 65535.
            c.S0 = (c.S0 - 2u);
            c.A1 = 983040u;
            c.A0 = 2148073472u;
            c.A0 = (c.A0 + 31728u);
            c.S0 = (uint)((uint)c.S0 & (uint)(ushort)(65535));
            c.S1 = c.S0 << 2;
            c.V0 = mem.ReadU32((c.A0));
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.V1 = mem.ReadU32((c.At + 9312u));
            // 983040 | 16959 = 0xF423F = 999999, the cap applied with a signed compare.
            c.A1 = (uint)((uint)c.A1 | (uint)16959u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32((c.A0), c.V0);
            c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU32((c.A0), c.A1);
            }
            c.S0 = 2148073472u;
            c.S0 = (c.S0 + 29712u);
            // A nonzero word at 2148073472 + 29712 triggers a call through the pointer at
            // 2147745792 − 14412, with the following word as its argument. The flag is then
            // cleared, so the call happens only once per setting.
            c.V0 = mem.ReadU32((c.S0));
            if (c.V0 != 0)
            {
                c.A0 = 2148073472u;
                c.A0 = mem.ReadU32((c.A0 + 29716u));
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32((c.V0 - 14412u));
                c.RA = 2149344272u;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32((c.S0), 0u);
            }
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.A0 = mem.ReadU32((c.At + 9272u));
            // BottomCornerText_no3 receives the table word in A0 and 1 in A1.
            c.A1 = 1u;
            c.RA = 2149344296u;
            BottomCornerText_no3(c, m);
            c.A0 = 2147942400u;
            // As in CollectHeart_no3, the record to destroy comes from the fixed pointer rather
            // than from A0.
            c.A0 = mem.ReadU32((c.A0 - 15432u));
            c.RA = 2149344312u;
            DestroyEntity_no3(c, m);
            c.RA = mem.ReadU32((c.SP + 24u));
            c.S1 = mem.ReadU32((c.SP + 20u));
            c.S0 = mem.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }
    }
}
