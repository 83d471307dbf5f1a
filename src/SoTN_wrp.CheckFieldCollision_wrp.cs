/*
 * Routines that run on an emulated CPU context and memory: arguments arrive in A0–A3, results
 * leave in V0, and routines that call other code reserve a stack frame, save RA and the S
 * registers they use, and restore them before returning. Several read a record pointer from the
 * fixed word at 0x800C0000 - 0x3C48 and update that record's fields. CheckFieldCollision_wrp and
 * PrizeDropFall2_wrp probe points through the routine whose address is stored at 0x80040000 -
 * 0x3844, which fills a result buffer on the stack. GetPlayerCollisionWith_wrp tests a record
 * against the fixed record at 0x800C33D8 and may push that record out.
 * ReplaceBreakableWithItemDrop_wrp, CollectHeart_wrp and CollectGold_wrp end in DestroyEntity_wrp
 * on some or all paths, and PrizeDropFall2_wrp chains into PrizeDropFall_wrp.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_wrp
    {
        /// <summary>
        /// Walks a list of offset pairs, probing each resulting point, and on the first qualifying
        /// hit adds a correction to the halfword at +2 of the record stored at 0x800C0000 - 0x3C48,
        /// then stops. A0 points to the pairs, two halfwords or 4 bytes per step, and A1 gives the
        /// count. The low 16 bits of A1 are read as signed, so a count of zero or less, or a zero
        /// word at record +8, probes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckFieldCollision_wrp(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            // The count is parked in V0 because A1 is reused at once for the record pointer.
            c.V0 = c.A1;
            c.A1 = 0x800C0000;
            c.A1 = _m.ReadU32(c.A1 - 0x3C48);
            // The 88-byte frame keeps seven saved registers at +56..+80; from +16 upward it is the
            // buffer the probe routine fills.
            c.SP = c.SP - 88;
            _m.WriteU32(c.SP + 80, c.RA);
            _m.WriteU32(c.SP + 76, c.S5);
            _m.WriteU32(c.SP + 72, c.S4);
            _m.WriteU32(c.SP + 68, c.S3);
            _m.WriteU32(c.SP + 64, c.S2);
            _m.WriteU32(c.SP + 60, c.S1);
            _m.WriteU32(c.SP + 56, c.S0);
            // The sign of this word picks the direction: when it is negative, each first offset is
            // added to the running S1 value, otherwise it is subtracted.
            c.S3 = _m.ReadU32(c.A1 + 8);
            if (c.S3 == 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The running values S1 and S4 start from the record's halfwords at +2 and +6 and
                // accumulate across iterations, so each pair is relative to the previous point,
                // not to the start.
                c.S1 = _m.ReadU16(c.A1 + 2);
                c.S4 = _m.ReadU16(c.A1 + 6);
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
                        Interrupts.Poll(c, m);
                        // With +2 = 100, +6 = 50, a nonnegative word at +8 and pairs
                        // (4,10),(4,10), the probes go to (96,60) and then (92,70); with a
                        // negative word they go to (104,60) and then (108,70).
                        if ((int)c.S3 < 0)
                        {
                            c.V0 = _m.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = _m.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        // Only the low 16 bits, sign-extended, are passed on, so wraparound in S1
                        // or S4 does not reach the probe.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // A2 points the probe at the stack buffer, and A3 is zero.
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A1 = _m.ReadU16(c.S0);
                        c.V0 = 0x80040000;
                        c.V0 = _m.ReadU32(c.V0 - 0x3844);
                        c.A1 = c.S4 + c.A1;
                        c.S4 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x8018C60C;
                        // Calls the routine whose address is stored at 0x80040000 - 0x3844; RA is
                        // set first, as a real call would leave it.
                        Dispatcher.Call(c, m, c.V0);
                        // Bit 0x2 of the first buffer word decides whether this point counts as a
                        // hit; without it the loop just advances past the second offset.
                        c.V1 = _m.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 0x2;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.S0 + 2;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2;
                            // A hit that also has bit 0x8000 set is ignored only while the
                            // counter's low 16 bits are zero, that is, on the first iteration, and
                            // the loop continues; from the second iteration on it is handled like
                            // any other hit.
                            c.V0 = c.V1 & 0x8000;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 << 16;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.S2 + 0x1;
                                    goto L0;
                                }
                                c.V0 = c.S2 + 0x1;
                            }
                            // The correction comes from buffer +28 (SP+44) for a negative word and
                            // from buffer +20 (SP+36) otherwise, and is added to record +2 with
                            // 16-bit wrap; the pointer is read again from its fixed address
                            // because A1 no longer holds it.
                            if ((int)c.S3 < 0)
                            {
                                c.V0 = 0x800C0000;
                                c.V0 = _m.ReadU32(c.V0 - 0x3C48);
                                c.A0 = _m.ReadU16(c.SP + 44);
                            }
                            else
                            {
                                c.V0 = 0x800C0000;
                                c.V0 = _m.ReadU32(c.V0 - 0x3C48);
                                c.A0 = _m.ReadU16(c.SP + 36);
                            }
                            c.V1 = _m.ReadU16(c.V0 + 2);
                            c.V1 = c.V1 + c.A0;
                            _m.WriteU16(c.V0 + 2, (ushort)(c.V1));
                            // At most one correction is applied per call, because the loop ends
                            // here.
                            break;
                        }
                        c.V0 = c.S2 + 0x1;
L0:
                        ;
                        // The counter is compared as a signed 16-bit value against the count held
                        // in S5.
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while(c.V0 != 0);
                }
            }
            c.RA = _m.ReadU32(c.SP + 80);
            c.S5 = _m.ReadU32(c.SP + 76);
            c.S4 = _m.ReadU32(c.SP + 72);
            c.S3 = _m.ReadU32(c.SP + 68);
            c.S2 = _m.ReadU32(c.SP + 64);
            c.S1 = _m.ReadU32(c.SP + 60);
            c.S0 = _m.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }
        
        /// <summary>
        /// Tests the record at A0 against the record at 0x800C33D8 as two boxes and, on overlap,
        /// pushes the latter along one axis, mirrors the push into a halfword at 0x8009748E or
        /// 0x8009748A, and ORs bits into the word at 0x800C2F20. A1 and A2 add to half-extents
        /// taken from a buffer, and A3 carries flag bits, kept in S2, that enable each push. V0
        /// returns 0 for no push, 1 for a push of +2, and 4, 2 or 0 for a push of +6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPlayerCollisionWith_wrp(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 88;
            _m.WriteU32(c.SP + 76, c.S5);
            c.S5 = c.A1;
            _m.WriteU32(c.SP + 68, c.S3);
            c.S3 = c.A2;
            _m.WriteU32(c.SP + 64, c.S2);
            _m.WriteU32(c.SP + 72, c.S4);
            // S4 keeps the other record's base; its halfwords at +2 and +6 are compared and
            // adjusted, and its word at +0xC gates the +6 pushes.
            c.S4 = 0x800C0000;
            c.S4 = c.S4 + 0x33D8;
            _m.WriteU32(c.SP + 84, c.RA);
            _m.WriteU32(c.SP + 80, c.S6);
            _m.WriteU32(c.SP + 60, c.S1);
            _m.WriteU32(c.SP + 56, c.S0);
            c.S0 = _m.ReadU16(c.A0 + 2);
            c.T0 = _m.ReadU16(c.A0 + 6);
            c.S6 = 0x800C0000;
            c.S6 = _m.ReadU32(c.S6 + 0x2F2C);
            // Early rejects: this record's +2 must lie in -32..288 and its +6 in -384..384 as
            // signed values. Adding the bias and comparing unsigned tests both ends at once; for
            // example, 300 + 32 = 332 is not below 0x141, so V0 = 0.
            c.V0 = c.S0 + 0x20;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (uint)(c.V0 < 0x141 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S2 = c.A3;
            }
            else
            {
                c.S2 = c.A3;
                c.V0 = c.T0 + 0x180;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (uint)(c.V0 < 0x301 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0;
                    goto L7;
                }
                c.V0 = 0;
                // T0 becomes the other record's +6 minus this one's. S0 becomes the +2 difference
                // adjusted by this record's halfword at +0x10, which is added when +0x14 is
                // nonzero and subtracted when it is zero, so +0x14 mirrors the offset.
                c.V0 = 0x800C0000;
                c.V0 = _m.ReadU16(c.V0 + 0x33DE);
                c.V0 = c.V0 - c.T0;
                c.T0 = c.V0;
                c.V0 = 0x800C0000;
                c.V0 = _m.ReadU16(c.V0 + 0x33DA);
                c.V1 = _m.ReadU16(c.A0 + 0x14);
                if (c.V1 == 0)
                {
                    c.A1 = c.V0 - c.S0;
                }
                else
                {
                    c.A1 = c.V0 - c.S0;
                    c.V0 = _m.ReadU16(c.A0 + 0x10);
                    c.S0 = c.V0 + c.A1;
                    goto L0;
                }
                c.V0 = _m.ReadU16(c.A0 + 0x10);
                c.S0 = c.A1 - c.V0;
L0:
                ;
                // S1 is the +6 difference less this record's +0x12 offset.
                c.V0 = _m.ReadU16(c.A0 + 0x12);
                c.S1 = c.T0 - c.V0;
                // Calls the routine stored at 0x80040000 - 0x3798 to fill the buffer at SP+16; its
                // halfwords at buffer +20 and +24 (SP+36, SP+40) are added to A1 and A2 to form
                // the two half-extents.
                c.V0 = 0x80040000;
                c.V0 = _m.ReadU32(c.V0 - 0x3798);
                c.A0 = c.SP + 16;
                c.RA = 0x8018C784;
                Dispatcher.Call(c, m, c.V0);
                // T2 records the sign of each difference: bit 0 is set when S0 is positive, and
                // bit 1 when S1 is.
                c.V0 = c.S0 << 16;
                c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
                c.T2 = c.A0;
                c.V0 = _m.ReadU16(c.SP + 36);
                c.V1 = _m.ReadU16(c.SP + 40);
                c.A1 = c.S5 + c.V0;
                c.V0 = c.S1 << 16;
                if ((int)c.V0 <= 0)
                {
                    c.A2 = c.S3 + c.V1;
                }
                else
                {
                    c.A2 = c.S3 + c.V1;
                    c.T2 = c.A0 | 0x2;
                }
                // S0 and T0 become difference plus half-extent, and S5 and S3 become twice each
                // half-extent. Overlap means 0 <= sum <= twice, tested as one unsigned 16-bit
                // compare: for half-extent 10, a difference of -4 gives 6 <= 20, while 15 gives 25
                // and -12 gives 0xFFFE, both rejected with V0 = 0.
                c.T1 = c.S0 + c.A1;
                c.S0 = c.T1;
                c.A3 = c.S1 + c.A2;
                c.T0 = c.A3;
                c.S5 = c.A1 << 1;
                c.V0 = c.S0 & 0xFFFF;
                c.A0 = c.S5 & 0xFFFF;
                c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.S3 = c.A2 << 1;
                }
                else
                {
                    c.S3 = c.A2 << 1;
                    c.V1 = c.T0 & 0xFFFF;
                    c.V0 = c.S3 & 0xFFFF;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0;
                        goto L7;
                    }
                    c.V0 = 0;
                    // When the first sum is exactly 0 or exactly twice its half-extent, the +6
                    // pushes are skipped and control goes straight to the +2 tests at L2.
                    c.V0 = c.T1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0)
                    {
                        if (c.V0 == c.A0)
                        {
                            c.V0 = c.S2 & 0x4;
                        }
                        else
                        {
                            // With S2 bit 0x4, the other record's +6 is lowered by the second sum
                            // A3. The push is skipped when T2 is exactly 2, when the word at +0xC
                            // is negative, or when A3 is 8 or more.
                            c.V0 = c.S2 & 0x4;
                            if (c.V0 == 0)
                            {
                                c.V1 = c.T2 & 0xFFFF;
                            }
                            else
                            {
                                c.V1 = c.T2 & 0xFFFF;
                                c.V0 = 0x2;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.S2 & 0x2;
                                    goto L1;
                                }
                                c.V0 = c.S2 & 0x2;
                                c.V0 = _m.ReadU32(c.S4 + 0xC);
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = c.A3 << 16;
                                }
                                else
                                {
                                    c.V0 = c.A3 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.S6 & 0x3;
                                    }
                                    else
                                    {
                                        // V0 becomes 4 when the low two bits of the word read from
                                        // 0x800C2F2C are zero, else 0. The halfword at 0x8009748E
                                        // also drops by A3, and bits 0x41 are prepared for the
                                        // word at 0x800C2F20.
                                        c.V0 = c.S6 & 0x3;
                                        c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
                                        c.V0 = c.V0 << 2;
                                        c.A1 = 0x80090000;
                                        c.A1 = c.A1 + 0x748E;
                                        c.V1 = _m.ReadU16(c.S4 + 6);
                                        c.A2 = 0x800C0000;
                                        c.A2 = c.A2 + 0x2F20;
                                        c.V1 = c.V1 - c.A3;
                                        _m.WriteU16(c.S4 + 6, (ushort)(c.V1));
                                        c.V1 = _m.ReadU16(c.A1);
                                        c.A0 = _m.ReadU32(c.A2);
                                        c.V1 = c.V1 - c.A3;
                                        c.A0 = c.A0 | 0x41;
                                        goto L5;
                                    }
                                }
                            }
                            c.V0 = c.S2 & 0x2;
L1:
                            ;
                            // With S2 bit 0x2 and T2 bit 1, +6 is raised by twice the half-extent
                            // minus the sum, only if that is below 16; when the word at +0xC is
                            // positive, S2 bit 0x10 is also required. For example, half-extent 12
                            // and sum 20 push by 24 - 20 = 4.
                            if (c.V0 == 0)
                            {
                                c.V0 = c.T2 & 0x2;
                            }
                            else
                            {
                                c.V0 = c.T2 & 0x2;
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.T0 << 16;
                                    goto L2;
                                }
                                c.V0 = c.T0 << 16;
                                c.V0 = _m.ReadU32(c.S4 + 0xC);
                                if ((int)c.V0 <= 0)
                                {
                                    c.A3 = c.S3 - c.T0;
                                }
                                else
                                {
                                    c.A3 = c.S3 - c.T0;
                                    c.V0 = c.S2 & 0x10;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.T0 << 16;
                                        goto L2;
                                    }
                                    c.V0 = c.T0 << 16;
                                }
                                c.V0 = c.A3 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    // When the size test fails, T0 keeps that remainder, and the
                                    // tests at L2 then use it.
                                    c.T0 = c.A3;
                                }
                                else
                                {
                                    c.T0 = c.A3;
                                    // Returns 2 or 0 by the same low-bit test, with bits 0x42 and
                                    // the same mirror halfword.
                                    c.V0 = c.S6 & 0x3;
                                    c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
                                    c.V0 = c.V0 << 1;
                                    c.A1 = 0x80090000;
                                    c.A1 = c.A1 + 0x748E;
                                    c.V1 = _m.ReadU16(c.S4 + 6);
                                    c.A2 = 0x800C0000;
                                    c.A2 = c.A2 + 0x2F20;
                                    c.V1 = c.A3 + c.V1;
                                    _m.WriteU16(c.S4 + 6, (ushort)(c.V1));
                                    c.V1 = _m.ReadU16(c.A1);
                                    c.A0 = _m.ReadU32(c.A2);
                                    c.V1 = c.A3 + c.V1;
                                    c.A0 = c.A0 | 0x42;
                                    goto L5;
                                }
                            }
                        }
                    }
                    c.V0 = c.T0 << 16;
L2:
                    ;
                    // At L2, a second value of 0 or of exactly its doubled half-extent, or a clear
                    // S2 bit 0x1, returns 0 without pushing.
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S3 & 0xFFFF;
                        goto L6;
                    }
                    c.V0 = c.S3 & 0xFFFF;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S2 & 0x1;
                        goto L6;
                    }
                    c.V0 = c.S2 & 0x1;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.T2 & 0x1;
                        goto L6;
                    }
                    // Otherwise +2 is pushed: with T2 bit 0 set, it rises by twice the half-extent
                    // minus the sum, with bits 0x48; with bit 0 clear, it drops by the sum, with
                    // bits 0x44. Both paths mirror into 0x8009748A and return 1.
                    c.V0 = c.T2 & 0x1;
                    if (c.V0 == 0)
                    {
                        c.A1 = c.S5 - c.S0;
                    }
                    else
                    {
                        c.A1 = c.S5 - c.S0;
                        // With S2 bit 0x8, a push of 3 or more is cut to 2; for example, 7 becomes
                        // 2, while 1 or 2 is kept.
                        c.V0 = c.S2 & 0x8;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.A1;
                        }
                        else
                        {
                            c.S0 = c.A1;
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x1;
                                goto L3;
                            }
                            c.V0 = 0x1;
                            c.S0 = 0x2;
                        }
                        c.V0 = 0x1;
L3:
                        ;
                        c.A1 = 0x80090000;
                        c.A1 = c.A1 + 0x748A;
                        c.V1 = _m.ReadU16(c.S4 + 2);
                        c.A2 = 0x800C0000;
                        c.A2 = c.A2 + 0x2F20;
                        c.V1 = c.S0 + c.V1;
                        _m.WriteU16(c.S4 + 2, (ushort)(c.V1));
                        c.V1 = _m.ReadU16(c.A1);
                        c.A0 = _m.ReadU32(c.A2);
                        c.V1 = c.S0 + c.V1;
                        c.A0 = c.A0 | 0x48;
                        goto L5;
                    }
                    c.V0 = c.S2 & 0x8;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x1;
                            goto L4;
                        }
                        c.V0 = 0x1;
                        c.S0 = 0x2;
                    }
                    c.V0 = 0x1;
L4:
                    ;
                    c.A1 = 0x80090000;
                    c.A1 = c.A1 + 0x748A;
                    c.V1 = _m.ReadU16(c.S4 + 2);
                    c.A2 = 0x800C0000;
                    c.A2 = c.A2 + 0x2F20;
                    c.V1 = c.V1 - c.S0;
                    _m.WriteU16(c.S4 + 2, (ushort)(c.V1));
                    c.V1 = _m.ReadU16(c.A1);
                    c.A0 = _m.ReadU32(c.A2);
                    c.V1 = c.V1 - c.S0;
                    c.A0 = c.A0 | 0x44;
// L5 is the shared tail that stores the mirror halfword and flag word prepared by whichever push
// ran.
L5:
                    ;
                    _m.WriteU16(c.A1, (ushort)(c.V1));
                    _m.WriteU32(c.A2, c.A0);
                    goto L7;
                }
            }
L6:
            ;
            // Every exit that pushes nothing returns 0 here.
            c.V0 = 0;
L7:
            ;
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
        /// Passes the record at A0 to PreventEntityFromRespawning_wrp, then either destroys it or
        /// rewrites it in place, depending on bit 0x2 of the byte at 0x8009796E.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceBreakableWithItemDrop_wrp(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 24;
            _m.WriteU32(c.SP + 16, c.S0);
            _m.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 0x8018CA0C;
            PreventEntityFromRespawning_wrp(c, m);
            c.V0 = 0x80090000;
            c.V0 = _m.ReadU8(c.V0 + 0x796E);
            c.V0 = c.V0 & 0x2;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8018CA2C;
                DestroyEntity_wrp(c, m);
            }
            else
            {
                // The low 12 bits of +0x30 pick the branch. Below 0x80 they are kept, +0x26
                // becomes 3, +0x28 gets 0x8018D020, and +0x50 and +0x52 are cleared. From 0x80 up,
                // 0x80 is subtracted, +0x26 becomes 0xA, and +0x28 gets 0x8018DA34. For example,
                // 0x1042 keeps 0x42, while 0x0085 becomes 5.
                c.V0 = _m.ReadU16(c.S0 + 0x30);
                c.A0 = c.V0 & 0xFFF;
                c.V0 = c.A0;
                c.V1 = c.V0;
                c.V0 = (uint)(c.V1 < 0x80 ? 1 : 0);
                if (c.V0 == 0)
                {
                    _m.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
                }
                else
                {
                    _m.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
                    c.V0 = 0x3;
                    _m.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                    c.V0 = 0x80190000;
                    c.V0 = c.V0 - 0x2FE0;
                    _m.WriteU32(c.S0 + 0x28, c.V0);
                    _m.WriteU16(c.S0 + 0x52, 0);
                    _m.WriteU16(c.S0 + 0x50, 0);
                    goto L0;
                }
                c.V1 = c.A0 - 0x80;
                c.V0 = 0xA;
                _m.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.V0 = 0x80190000;
                c.V0 = c.V0 - 0x25CC;
                _m.WriteU32(c.S0 + 0x28, c.V0);
L0:
                ;
                // Both branches end by storing the final value at +0x30, setting byte +0x6D to
                // 0x10 and clearing +0x2C.
                c.V0 = 0x10;
                _m.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
                _m.WriteU8(c.S0 + 0x6D, (byte)(c.V0));
                _m.WriteU16(c.S0 + 0x2C, 0);
            }
            c.RA = _m.ReadU32(c.SP + 20);
            c.S0 = _m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// One step for the record at 0x800C0000 - 0x3C48, with no frame and no calls. While its
        /// word at +0xC is nonnegative, the signed halfword step at +0x88 is added to the word at
        /// +0x84, the result is copied to +0x8, and the step is negated only when the sum lands
        /// exactly on 0x10000 or -0x10000; a step of 0x800 from 0 reaches 0x10000 after 32 calls
        /// and then runs back down. Then +0xC gains 0x2000 only while it is below 0x4000, so it
        /// stops at 0x4000 from 0, or at 0x5000 from 0x3000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall_wrp(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.A0 = 0x800C0000;
            c.A0 = _m.ReadU32(c.A0 - 0x3C48);
            c.V0 = _m.ReadU32(c.A0 + 0xC);
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)(short)(_m.ReadU16(c.A0 + 0x88));
                c.V1 = _m.ReadU32(c.A0 + 0x84);
                c.V1 = c.V0 + c.V1;
                c.V0 = 0x10000;
                _m.WriteU32(c.A0 + 0x84, c.V1);
                if (c.V1 == c.V0)
                {
                    _m.WriteU32(c.A0 + 0x8, c.V1);
                }
                else
                {
                    _m.WriteU32(c.A0 + 0x8, c.V1);
                    c.V0 = 0xFFFF0000;
                    if (c.V1 != c.V0)
                    {
                        goto L0;
                    }
                }
                c.V0 = _m.ReadU16(c.A0 + 0x88);
                c.V0 = 0 - c.V0;
                _m.WriteU16(c.A0 + 0x88, (ushort)(c.V0));
L0:
                ;
                c.A0 = 0x800C0000;
                // The pointer is reloaded on this path only; the other path still holds it in A0.
                c.A0 = _m.ReadU32(c.A0 - 0x3C48);
            }
            c.V1 = _m.ReadU32(c.A0 + 0xC);
            c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 + 0x2000;
                return;
            }
            c.V0 = c.V1 + 0x2000;
            _m.WriteU32(c.A0 + 0xC, c.V0);
        }
        
        /// <summary>
        /// Probes the points (+2, +6 - 7) and (+2, +6 + 7) of the record at 0x800C0000 - 0x3C48
        /// through the routine stored at 0x80040000 - 0x3844, and settles or moves the record by
        /// result bits 0x1 and 0x4. The low 16 bits of A0 choose between MoveEntity_wrp plus
        /// FallEntity_wrp and MoveEntity_wrp plus PrizeDropFall_wrp.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrizeDropFall2_wrp(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.V1 = 0x800C0000;
            c.V1 = _m.ReadU32(c.V1 - 0x3C48);
            c.SP = c.SP - 64;
            _m.WriteU32(c.SP + 60, c.RA);
            _m.WriteU32(c.SP + 56, c.S0);
            // The first probe runs only when the word at +8 is negative; a hit there, on bit 0x1
            // or 0x4, zeroes +0xC.
            c.V0 = _m.ReadU32(c.V1 + 0x8);
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)(_m.ReadU16(c.V1 + 2));
                c.A1 = (uint)(short)(_m.ReadU16(c.V1 + 6));
                c.V0 = 0x80040000;
                c.V0 = _m.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 0x7;
                c.RA = 0x8018CB7C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = _m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.A2 = c.SP + 16;
                    goto L0;
                }
                c.A2 = c.SP + 16;
                c.V0 = 0x800C0000;
                c.V0 = _m.ReadU32(c.V0 - 0x3C48);
                _m.WriteU32(c.V0 + 0xC, 0);
            }
            // The second probe overwrites the same buffer, so the tests below see only its result.
            c.A2 = c.SP + 16;
L0:
            ;
            c.V0 = 0x800C0000;
            c.V0 = _m.ReadU32(c.V0 - 0x3C48);
            c.A3 = 0;
            c.A0 = (uint)(short)(_m.ReadU16(c.V0 + 2));
            c.A1 = (uint)(short)(_m.ReadU16(c.V0 + 6));
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x8018CBCC;
            Dispatcher.Call(c, m, c.V0);
            // With a nonzero A0, a hit zeroes +8 and +0xC. Then bit 0x4 adds 0x2000 to the word at
            // +4; otherwise the halfword at buffer +24 (SP+40) is added to +6. Without a hit,
            // MoveEntity_wrp and FallEntity_wrp run instead.
            c.V0 = c.S0 & 0xFFFF;
            if (c.V0 != 0)
            {
                c.V0 = _m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.RA = 0x8018CBF4;
                    MoveEntity_wrp(c, m);
                    c.RA = 0x8018CBFC;
                    FallEntity_wrp(c, m);
                }
                else
                {
                    c.A0 = 0x800C0000;
                    c.A0 = _m.ReadU32(c.A0 - 0x3C48);
                    _m.WriteU32(c.A0 + 0x8, 0);
                    _m.WriteU32(c.A0 + 0xC, 0);
                    c.V0 = _m.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 0x4;
                    if (c.V0 != 0)
                    {
                        c.V0 = _m.ReadU32(c.A0 + 0x4);
                        c.V0 = c.V0 + 0x2000;
                        _m.WriteU32(c.A0 + 0x4, c.V0);
                    }
                    else
                    {
                        c.V0 = _m.ReadU16(c.A0 + 0x6);
                        c.V1 = _m.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + c.V1;
                        _m.WriteU16(c.A0 + 0x6, (ushort)(c.V0));
                    }
                }
            }
            else
            {
                // With A0 zero, a hit changes nothing; otherwise MoveEntity_wrp and then
                // PrizeDropFall_wrp run.
                c.V0 = _m.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 0x5;
                if (c.V0 == 0)
                {
                    c.RA = 0x8018CC74;
                    MoveEntity_wrp(c, m);
                    c.RA = 0x8018CC7C;
                    PrizeDropFall_wrp(c, m);
                }
            }
            c.RA = _m.ReadU32(c.SP + 60);
            c.S0 = _m.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }
        
        /// <summary>
        /// Calls the routine stored at 0x80040000 - 0x3824 with 0x67A, adds a signed byte from the
        /// table at 0x80180EC0, indexed by the low 16 bits of A0, to the word at 0x80097BA8, caps
        /// it at the word at 0x80097BAC, and destroys the record at 0x800C0000 - 0x3C48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeart_wrp(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 24;
            _m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 0x3824);
            _m.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x67A;
            c.RA = 0x8018CCB0;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80090000;
            c.A1 = c.A1 + 0x7BA8;
            c.S0 = c.S0 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = (uint)(sbyte)(_m.ReadU8(c.At + 0xEC0));
            c.V1 = _m.ReadU32(c.A1);
            c.A0 = 0x80090000;
            c.A0 = _m.ReadU32(c.A0 + 0x7BAC);
            // The cap is a signed compare: with total 95 and limit 100, an entry of 5 gives 100,
            // while 10 gives 105, which is stored and then replaced by 100. A negative entry
            // lowers the total and has no lower bound.
            c.V0 = c.V0 + c.V1;
            _m.WriteU32(c.A1, c.V0);
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                _m.WriteU32(c.A1, c.A0);
            }
            c.A0 = 0x800C0000;
            c.A0 = _m.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x8018CCFC;
            DestroyEntity_wrp(c, m);
            c.RA = _m.ReadU32(c.SP + 20);
            c.S0 = _m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Follows the same pattern as CollectHeart_wrp with argument 0x6A9, but indexes word
        /// tables: S0 is (A0 - 2) &amp; 0xFFFF and S1 is four times that, giving a byte offset into
        /// two tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        
        public static void CollectGold_wrp(CpuContext c, IMemory m)
        {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 32;
            _m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x6A9;
            _m.WriteU32(c.SP + 24, c.RA);
            _m.WriteU32(c.SP + 20, c.S1);
            c.RA = 0x8018CD34;
            Dispatcher.Call(c, m, c.V0);
            // A0 = 2 selects entry 0, and 5 selects entry 3 at byte offset 12; values below 2 wrap
            // to 0xFFFE or 0xFFFF.
            c.S0 = c.S0 - 0x2;
            c.A1 = 0xF0000;
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 0x7BF0;
            c.S0 = c.S0 & 0xFFFF;
            c.S1 = c.S0 << 2;
            c.V0 = _m.ReadU32(c.A0);
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.V1 = _m.ReadU32(c.At + 0xE30);
            // A1 becomes 0xF423F, which is 999999, the signed cap for the word at 0x80097BF0.
            c.A1 = c.A1 | 0x423F;
            c.V0 = c.V0 + c.V1;
            _m.WriteU32(c.A0, c.V0);
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                _m.WriteU32(c.A0, c.A1);
            }
            // When the word at 0x80097410 is nonzero, the routine stored at 0x80040000 - 0x384C is
            // called with the word at 0x80097414, and 0x80097410 is then cleared, so this runs
            // only until something sets it again.
            c.S0 = 0x80090000;
            c.S0 = c.S0 + 0x7410;
            c.V0 = _m.ReadU32(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = _m.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = _m.ReadU32(c.V0 - 0x384C);
                c.RA = 0x8018CDAC;
                Dispatcher.Call(c, m, c.V0);
                _m.WriteU32(c.S0, 0);
            }
            // The entry at 0x80180E08 with the same offset goes to BottomCornerText_wrp with A1 =
            // 1, before the record is destroyed.
            c.At = 0x80180000;
            c.At = c.At + c.S1;
            c.A0 = _m.ReadU32(c.At + 0xE08);
            c.A1 = 0x1;
            c.RA = 0x8018CDC4;
            BottomCornerText_wrp(c, m);
            c.A0 = 0x800C0000;
            c.A0 = _m.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x8018CDD4;
            DestroyEntity_wrp(c, m);
            c.RA = _m.ReadU32(c.SP + 24);
            c.S1 = _m.ReadU32(c.SP + 20);
            c.S0 = _m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
    }
}
