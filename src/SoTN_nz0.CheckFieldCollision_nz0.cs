/*
 * Walks collision probes, pushes objects apart, animates falling drops and applies pickup effects,
 * all on emulated CPU registers in CpuContext and on memory through PSMemory. Arguments arrive in
 * A0–A3 and a result, where there is one, leaves in V0. Each method that makes calls builds a
 * stack frame below SP, saves RA and the S registers it uses there, and restores them before
 * returning, so callers see them unchanged. Five of the seven methods work on the object whose
 * pointer is stored at 2147942400 - 15432, and CollectHeart_nz0 and CollectGold_nz0 end by passing
 * that pointer to DestroyEntity_nz0. Routines whose addresses are held in memory are reached
 * through Dispatcher.Call, and PrizeDropFall2_nz0 chains into MoveEntity_nz0 with FallEntity_nz0
 * or PrizeDropFall_nz0.
 */
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_nz0(CpuContext c, IMemory m)
        {
            // m must be a PSMemory; the cast throws otherwise.
            PSMemory a = (PSMemory)m;
            // A0 points at a list of 16-bit offset pairs and A1 holds how many pairs to try; the
            // count is parked in V0 because A1 is reused for the object pointer.
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32(c.A1 - 15432u);
            // The 88-byte frame holds RA and S0–S5 at SP+56..80, and SP+16 is the output buffer
            // that the probe routine fills.
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 80u, c.RA);
            a.WriteU32(c.SP + 76u, c.S5);
            a.WriteU32(c.SP + 72u, c.S4);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            a.WriteU32(c.SP + 56u, c.S0);
            // The 32-bit field at +8 of the object gates the whole walk: zero skips it, and its
            // sign later picks the direction in which the first offset of each pair is applied.
            c.S3 = a.ReadU32(c.A1 + 8u);
            if (c.S3 == 0u)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                // Only the low 16 bits of the count matter, sign-extended, so a count of 0 or a
                // negative one tries no pairs.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // S1 and S4 start at the object's 16-bit fields at +2 and +6 and accumulate every
                // pair, so each pair is relative to the previous point rather than to the object.
                // Example with +2 = 100, +6 = 50, +8 positive and pairs (4, 8), (4, 0): the probes
                // land at (96, 58) and then (92, 58).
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
                        // Poll runs once at the top of each pass, before the pair is read.
                        Poll(c, m);
                        // A negative +8 field adds the first offset to S1; any other value
                        // subtracts it.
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
                        // Both coordinates are sign-extended from 16 bits before the call; the
                        // running sums keep their full width in S1 and S4, but only their low 16
                        // bits reach the probe.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = a.ReadU16(c.S0);
                        // The probe is called through the pointer held at 2147745792 - 14404, with
                        // A0 and A1 as the point, A2 = SP+16 as its output buffer and A3 = 0;
                        // PrizeDropFall2_nz0 calls the same pointer the same way.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149308664u;
                        Dispatcher.Call(c, m, c.V0);
                        // Bit value 2 of the first output word decides whether this point hit;
                        // without it the loop moves on to the next pair.
                        c.V1 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 2u;
                        if (c.V0 == 0u)
                        {
                            // S0 is advanced past the second halfword in both branches, so it
                            // steps four bytes per pair.
                            c.S0 = c.S0 + 2u;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2u;
                            // A hit with bit value 32768 set is ignored on the first pair only
                            // (low half of S2 zero) and the walk continues; on later pairs, or
                            // without that bit, the hit is taken.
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

                            // The correction is a halfword from the probe's buffer, chosen by the
                            // same sign test as the offsets: SP+44 when +8 is negative, SP+36
                            // otherwise.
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

                            // The correction is added to the object's field at +2 and the loop
                            // ends, so at most one hit per call changes the object.
                            c.V1 = a.ReadU16(c.V0 + 2u);
                            c.V1 = c.V1 + c.A0;
                            a.WriteU16(c.V0 + 2u, (ushort)c.V1);
                            break;
                        }

                        c.V0 = c.S2 + 1u;

                    L0:
                        ;
                        // S2 counts pairs tried and is compared, sign-extended, against the count
                        // saved in S5.
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    }
                    while (c.V0 != 0u);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_nz0(CpuContext c, IMemory m)
        {
            // A0 is the object to test. A1 and A2 are added to the sizes at SP+36 and SP+40 to
            // form the half-widths of the overlap test, and A3 is a set of flag bits choosing
            // which pushes may happen. V0 returns 0 when nothing is applied.
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 76u, c.S5);
            c.S5 = c.A1;
            a.WriteU32(c.SP + 68u, c.S3);
            c.S3 = c.A2;
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 72u, c.S4);
            // S4 points at the block at 2147942400 + 13272, whose halfwords at +2 and +6 are the
            // reference point the object is measured against and which the push paths move.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 13272u;
            a.WriteU32(c.SP + 84u, c.RA);
            a.WriteU32(c.SP + 80u, c.S6);
            a.WriteU32(c.SP + 60u, c.S1);
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = a.ReadU16(c.A0 + 2u);
            c.T0 = a.ReadU16(c.A0 + 6u);
            c.S6 = 2147942400u;
            // S6 is read once here; only its low two bits are used, to pick the return value of
            // the vertical pushes.
            c.S6 = a.ReadU32(c.S6 + 12076u);
            // Range tests on the object's 16-bit position: adding 32 and masking makes -32..288
            // fall below 321, and adding 384 makes -384..384 fall below 769. A position outside
            // either range returns 0 without probing.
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
                if (c.V0 == 0u)
                {
                    c.V0 = 0u;
                    goto L7;
                }

                c.V0 = 0u;
                // T0 becomes the vertical distance (reference +6 minus object +6) and A1 the
                // horizontal one (reference +2 minus object +2).
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 13278u);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 13274u);
                // The halfword at +20 mirrors the horizontal offset at +16: when it is zero the
                // offset is subtracted from the distance, otherwise it is added. The vertical
                // offset at +18 is always subtracted.
                c.V1 = a.ReadU16(c.A0 + 20u);
                if (c.V1 == 0u)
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
                ;
                c.V0 = a.ReadU16(c.A0 + 18u);
                c.S1 = c.T0 - c.V0;
                c.V0 = 2147745792u;
                // The routine at 2147745792 - 14232 fills the buffer at SP+16, and the halfwords
                // at SP+36 and SP+40 are then taken from it.
                c.V0 = a.ReadU32(c.V0 - 14232u);
                c.A0 = c.SP + 16u;
                c.RA = 2149309040u;
                Dispatcher.Call(c, m, c.V0);
                // T2 records the signs: value 1 when the horizontal distance S0 is positive as a
                // 16-bit number, value 2 when the vertical distance S1 is.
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

                // S0 and T0 become distance plus half-width, and S5 and S3 the full widths, so one
                // unsigned compare per axis tests overlap. Example: half-width 10 and distance -3
                // give 7, inside 0..20; distance -12 gives 65534 after masking and misses.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 65535u;
                c.A0 = c.S5 & 65535u;
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                // A horizontal miss returns 0.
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
                    // A vertical miss also returns 0.
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0u;
                        goto L7;
                    }

                    c.V0 = 0u;
                    // A shifted horizontal distance of exactly 0 or exactly the full width means
                    // the edges only touch, so the vertical pushes are skipped and control goes to
                    // the horizontal part.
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
                            // Flag value 4 enables a push that subtracts the vertical overlap from
                            // S4+6. It is skipped when T2 is exactly 2 (vertical distance
                            // positive, horizontal not) or when the word at S4+12 is negative.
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
                                    // This push applies only when the overlap A3 is below 8;
                                    // otherwise control moves on to the flag value 2 test. V0
                                    // becomes 4 when the low two bits of S6 are zero and 0
                                    // otherwise, so this path can return 0 even though it moved
                                    // the point.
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
                                        // The halfword at 2148073472 + 29838 moves by the same
                                        // amount as S4+6, and 64 | 1 is ORed into the word at
                                        // 2147942400 + 12064. L5 writes both back, and no
                                        // horizontal push follows in the same call.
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
                            ;
                            // Flag value 2 enables the opposite vertical push. It needs T2 value 2
                            // set and, when the word at S4+12 is positive, flag value 16 as well.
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
                                    goto L2;
                                }

                                c.V0 = c.T0 << 16;
                                c.V0 = a.ReadU32(c.S4 + 12u);
                                if ((int)c.V0 <= 0)
                                {
                                    // A3 here is the overlap measured from the other edge: full
                                    // vertical width minus shifted distance.
                                    c.A3 = c.S3 - c.T0;
                                }
                                else
                                {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 16u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.T0 << 16;
                                        goto L2;
                                    }

                                    c.V0 = c.T0 << 16;
                                }

                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // Taken only when that overlap is below 16: it adds A3 to S4+6 and
                                // its twin halfword, ORs 64 | 2 into the status word, and returns
                                // 2 or 0 by the same S6 test. With 16 or more, T0 takes A3 and the
                                // horizontal checks use it.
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
                                    goto L5;
                                }
                            }
                        }
                    }

                    c.V0 = c.T0 << 16;

                L2:
                    ;
                    // A vertical measure of exactly 0, or one equal to the full vertical width,
                    // means the edges only touch, and 0 is returned; 0 is also returned when flag
                    // value 1 is clear.
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0u)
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
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.T2 & 1u;
                        goto L6;
                    }

                    // With T2 value 1 set, the push amount is full width minus shifted distance
                    // and is added to S4+2; otherwise it is the shifted distance itself and is
                    // subtracted. Flag value 8 caps the amount: 3 or more becomes 2. Example:
                    // half-width 10 and distance 4 give 14, so 20 - 14 = 6, which becomes 2 under
                    // flag 8.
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
                                goto L3;
                            }

                            c.V0 = 1u;
                            c.S0 = 2u;
                        }

                        c.V0 = 1u;

                    L3:
                        ;
                        // The halfword at 2148073472 + 29834 moves with S4+2, 64 | 8 goes into the
                        // status word, and this path returns 1.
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
                            goto L4;
                        }

                        c.V0 = 1u;
                        c.S0 = 2u;
                    }

                    c.V0 = 1u;

                L4:
                    ;
                    // In the subtracting case the same two halfwords decrease, the status word
                    // gets 64 | 4, and the result is 1.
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

                // This is the shared tail of every push: V1 goes to the twin halfword at A1 and
                // the status word to A2. Each path ORs 64 with a different bit (1, 2, 4 or 8), so
                // the word shows which push ran.
                L5:
                    ;
                    a.WriteU16(c.A1, (ushort)c.V1);
                    a.WriteU32(c.A2, c.A0);
                    goto L7;
                }
            }

        L6:
            ;
            // Paths that reach here return 0.
            c.V0 = 0u;

        L7:
            ;
            // Restores RA and S0–S6 and pops the frame; V0 keeps the result.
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_nz0(CpuContext c, IMemory m)
        {
            // A0 is the object to replace and is kept in S0 across the calls;
            // PreventEntityFromRespawning_nz0 runs first on every path.
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            a.WriteU32(c.SP + 20u, c.RA);
            c.S0 = c.A0;
            c.RA = 2149309688u;
            PreventEntityFromRespawning_nz0(c, m);
            c.V0 = 2148073472u;
            // Bit value 2 of the byte at 2148073472 + 31086 decides the outcome: when clear,
            // DestroyEntity_nz0 removes the object; when set, the object is rewritten in place.
            c.V0 = a.ReadU8(c.V0 + 31086u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149309720u;
                DestroyEntity_nz0(c, m);
            }
            else
            {
                // The low 12 bits of the halfword at +48 select the kind. Below 128: +38 becomes
                // 3, one address goes to +40, +80 and +82 are cleared, and the value is kept. At
                // 128 or more: +38 becomes 10, another address goes to +40, and the value less 128
                // is stored. Example: a raw 8322 masks to 130, so +38 becomes 10 and +48 becomes
                // 2.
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
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 7412u;
                    a.WriteU32(c.S0 + 40u, c.V0);
                    a.WriteU16(c.S0 + 82u, (ushort)0);
                    a.WriteU16(c.S0 + 80u, (ushort)0);
                    goto L0;
                }

                c.V1 = c.A0 - 128u;
                c.V0 = 10u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 4832u;
                a.WriteU32(c.S0 + 40u, c.V0);

            L0:
                ;
                // Both kinds finish by storing the adjusted value to +48, 16 to the byte at +109,
                // and 0 to +44.
                c.V0 = 16u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                a.WriteU8(c.S0 + 109u, (byte)c.V0);
                a.WriteU16(c.S0 + 44u, (ushort)0);
            }

            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_nz0(CpuContext c, IMemory m)
        {
            // Uses no stack frame. While the signed word at +12 is non-negative, the signed
            // halfword step at +136 is added to the word at +132 and the sum is copied to +8.
            PSMemory a = (PSMemory)m;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 = a.ReadU32(c.A0 + 12u);
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)(short)a.ReadU16(c.A0 + 136u);
                c.V1 = a.ReadU32(c.A0 + 132u);
                c.V1 = c.V0 + c.V1;
                c.V0 = 65536u;
                a.WriteU32(c.A0 + 132u, c.V1);
                // The step reverses only when +132 lands exactly on 65536 or -65536. Example: a
                // step of 16384 from 0 reaches 65536 after four calls and then counts down.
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
                ;
                // The object pointer is read again before the shared tail.
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432u);
            }

            // The word at +12 rises by 8192 per call while it is below 16384, so from 0 it goes to
            // 8192, then 16384, and then stays. Values of 16384 or more are left alone, although
            // V0 still receives the sum.
            c.V1 = a.ReadU32(c.A0 + 12u);
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 8192u;
                return;
            }

            c.V0 = c.V1 + 8192u;
            a.WriteU32(c.A0 + 12u, c.V0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_nz0(CpuContext c, IMemory m)
        {
            // A0 is a mode value kept in S0, and only its low 16 bits are tested after the probes.
            // The 64-byte frame holds RA and S0, and SP+16 is the probe buffer.
            PSMemory a = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 60u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            // When the word at +8 is negative, a first probe runs at the object's +2 and +6 minus
            // 7, and any of bit values 1 or 4 in its result clears the word at +12.
            c.V0 = a.ReadU32(c.V1 + 8u);
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)a.ReadU16(c.V1 + 2u);
                c.A1 = (uint)(short)a.ReadU16(c.V1 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 2149310056u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 16u;
                    goto L0;
                }

                c.A2 = c.SP + 16u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 - 15432u);
                a.WriteU32(c.V0 + 12u, 0u);
            }

            // A second probe always runs at +6 plus 7 and overwrites the buffer, so only its
            // result drives the rest.
            c.A2 = c.SP + 16u;

        L0:
            ;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149310136u;
            Dispatcher.Call(c, m, c.V0);
            // With a nonzero mode and no bit 1 or 4 in the result, MoveEntity_nz0 and then
            // FallEntity_nz0 run. On a hit, +8 and +12 are cleared; bit value 4 adds 8192 to the
            // 32-bit word at +4, which spans the halfword at +6, and otherwise the halfword at
            // SP+40 is added to +6.
            c.V0 = c.S0 & 65535u;
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.RA = 2149310176u;
                    MoveEntity_nz0(c, m);
                    c.RA = 2149310184u;
                    FallEntity_nz0(c, m);
                }
                else
                {
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU32(c.A0 - 15432u);
                    a.WriteU32(c.A0 + 8u, 0u);
                    a.WriteU32(c.A0 + 12u, 0u);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 4u;
                    if (c.V0 != 0u)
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
                // With a zero mode and no hit, MoveEntity_nz0 and then PrizeDropFall_nz0 run; a
                // hit leaves the object as it is.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 == 0u)
                {
                    c.RA = 2149310304u;
                    MoveEntity_nz0(c, m);
                    c.RA = 2149310312u;
                    PrizeDropFall_nz0(c, m);
                }
            }

            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_nz0(CpuContext c, IMemory m)
        {
            // The routine at 2147745792 - 14372 is called first with A0 = 1658. The original A0,
            // kept in S0 and masked to 16 bits, then indexes a signed byte table at 2149056512 +
            // 7588.
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            a.WriteU32(c.SP + 20u, c.RA);
            c.A0 = 1658u;
            c.RA = 2149310364u;
            Dispatcher.Call(c, m, c.V0);
            // The table value is added to the word at 2148073472 + 31656, then clamped with a
            // signed compare to the limit word 4 bytes later; only this upper limit is checked.
            // Example: 95 plus 10 against a limit of 100 stores 100.
            c.A1 = 2148073472u;
            c.A1 = c.A1 + 31656u;
            c.S0 = c.S0 & 65535u;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)a.ReadU8(c.At + 7588u);
            c.V1 = a.ReadU32(c.A1);
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 31660u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                a.WriteU32(c.A1, c.A0);
            }

            // The object at the pointer stored at 2147942400 - 15432 is destroyed last.
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149310440u;
            DestroyEntity_nz0(c, m);
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectGold_nz0(CpuContext c, IMemory m)
        {
            // After a call to the routine at 2147745792 - 14372 with A0 = 1705, A0 - 2 is masked
            // to 16 bits and multiplied by 4 to index the word tables at 2149056512 + 7444 and +
            // 7404. Example: A0 = 5 gives index 3 and byte offset 12, and A0 = 1 becomes index
            // 65535.
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1705u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.RA = 2149310496u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = c.S0 - 2u;
            // A1 is built as 983040 | 16959, which is 999999, and the total at 2148073472 + 31728
            // is clamped to it with a signed compare.
            c.A1 = 983040u;
            c.A0 = 2148073472u;
            c.A0 = c.A0 + 31728u;
            c.S0 = c.S0 & 65535u;
            c.S1 = c.S0 << 2;
            c.V0 = a.ReadU32(c.A0);
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.V1 = a.ReadU32(c.At + 7444u);
            c.A1 = c.A1 | 16959u;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                a.WriteU32(c.A0, c.A1);
            }

            // When the word at 2148073472 + 29712 is nonzero, the routine at 2147745792 - 14412 is
            // called with the word after it, and the first word is then zeroed, so the call is not
            // repeated until that word is set again.
            c.S0 = 2148073472u;
            c.S0 = c.S0 + 29712u;
            c.V0 = a.ReadU32(c.S0);
            if (c.V0 != 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = a.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 2149310616u;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU32(c.S0, 0u);
            }

            // The word from the second table goes to BottomCornerText_nz0 with A1 = 1, and only
            // after that is the object destroyed.
            c.At = 2149056512u;
            c.At = c.At + c.S1;
            c.A0 = a.ReadU32(c.At + 7404u);
            c.A1 = 1u;
            c.RA = 2149310640u;
            BottomCornerText_nz0(c, m);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149310656u;
            DestroyEntity_nz0(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
