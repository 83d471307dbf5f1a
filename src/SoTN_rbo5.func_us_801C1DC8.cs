/*
 * Runs one step of a selector-driven routine that fills a 32-bit bit mask at 0x801D4314 from
 * positions and flags in shared memory. Every call first clears that mask and stores 2 at
 * 0x801D431C. It then derives three values from signed halfwords: S3 is the sum of 0x8007308E and
 * 0x800762DA, S1 is 1 when 0x800762DA is not below 0x800733DA, and S2 is their absolute
 * difference. An optional func_us_801C1DB0 call comes next, followed by a dispatch on the selector
 * word at 0x801D32F4 through a 22-entry address table at 0x801B2ED4. The chosen case sets or ORs
 * mask bits, advances the sub-step at 0x801D32F8 and the counters at 0x801D32FC and 0x801D3300,
 * and often ends by passing a code in A0 to func_us_801C1DB0.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        // Address: 801C1DC8
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C1DC8(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory implementation throws
            // InvalidCastException here.
            PSMemory ps = (PSMemory)m;
            c.A0 = 0x80070000;
            // Halfwords read through this (uint)(short) pattern are sign-extended, so 0xFFFF
            // becomes 0xFFFFFFFF and compares as -1 in the signed tests below.
            c.A0 = (uint)(short)ps.ReadU16(c.A0 + 0x308E);
            c.V0 = 0x2;
            c.At = 0x801D0000;
            // This store runs on every call before any branch. Within this method, only the cases
            // at 0x801C2BE0 and 0x801C2CD8 overwrite it, and both write 4.
            ps.WriteU32(c.At + 0x431C, c.V0);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DA);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x33DA);
            // Opens a 0x28-byte frame and saves S0 to S3 and RA in it, because the body reuses
            // those registers. The epilogue at L39 reloads them from the same offsets.
            c.SP = c.SP - 0x28;
            ps.WriteU32(c.SP + 0x10, c.S0);
            ps.WriteU32(c.SP + 0x20, c.RA);
            ps.WriteU32(c.SP + 0x1C, c.S3);
            ps.WriteU32(c.SP + 0x18, c.S2);
            ps.WriteU32(c.SP + 0x14, c.S1);
            c.At = 0x801D0000;
            // The output mask starts at zero on every call. A case that only ORs bits in, or
            // writes nothing, therefore leaves just the bits set during this call.
            ps.WriteU32(c.At + 0x4314, 0);
            // S3 adds the halfword from 0x8007308E, still held in A0, to the one from 0x800762DA.
            // Only case 0x801C1FAC uses it, against the bounds 48 and 209.
            c.S3 = c.A0 + c.V0;
            c.V0 = c.V0 - c.V1;
            // S1 is the inverted sign bit of the difference. It is 1 when the halfword at
            // 0x800762DA is not below the one at 0x800733DA, otherwise 0. For 100 and 40 the
            // difference 60 gives S1 = 1; for 40 and 100 the difference -60 gives S1 = 0.
            c.V1 = ~(0 | c.V0);
            c.S1 = c.V1 >> 31;
            // S2 is the absolute value of the same difference, so both examples above give 60. The
            // cases test S2 against 16, 64 and 81.
            if ((int)(c.V0) >= 0)
            {
                c.S2 = c.V0;
            }
            else
            {
                c.S2 = c.V0;
                c.S2 = 0 - c.S2;
            }
            c.V0 = 0x80070000;
            // Bit 0x40000 of the word at 0x80072F2C takes precedence over the other pre-dispatch
            // checks. When it is set, func_us_801C1DB0 gets A0 = 0x10 and the flags at 0x801D434C
            // are not examined.
            c.V0 = ps.ReadU32(c.V0 + 0x2F2C);
            c.V1 = 0x40000;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0)
            {
                // S0 is cleared on both paths because the cases at 0x801C2BE0 and 0x801C2CD8 build
                // a two-bit result in it.
                c.S0 = 0;
            }
            else
            {
                c.S0 = 0;
                c.A0 = 0x10;
                goto L0;
            }
            c.V1 = 0x801D0000;
            // The flag word at 0x801D434C picks the pre-dispatch code. Bit 0x80 gives 0xF;
            // otherwise bit 0x10000 gives 0. Both of these fall into the call at L0.
            c.V1 = ps.ReadU32(c.V1 + 0x434C);
            c.V0 = c.V1 & 0x80;
            if (c.V0 != 0)
            {
                c.A0 = 0xF;
            }
            else
            {
                c.A0 = 0xF;
                c.V0 = 0x10000;
                c.V0 = c.V1 & c.V0;
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.V0 = 0x80070000;
                    // With neither flag bit set, the halfword at 0x80072F18 decides. Zero skips
                    // the call entirely. Otherwise code 0xE is sent, unless the selector already
                    // equals 0xE; then the call is skipped and the selector just read is reused at
                    // L2.
                    c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x2F18);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xE;
                        goto L1;
                    }
                    c.V0 = 0xE;
                    c.V1 = 0x801D0000;
                    c.V1 = ps.ReadU32(c.V1 + 0x32F4);
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0xE;
                        goto L2;
                    }
                    c.A0 = 0xE;
                }
            }

            // Pre-dispatch call. A0 holds 0x10, 0xF, 0 or 0xE, depending on the checks above.
            L0:
            c.RA = 0x801C1EA0;
            func_us_801C1DB0(c, m);

            // The selector is read again after the pre-dispatch call, so any change
            // func_us_801C1DB0 makes to 0x801D32F4 decides the case taken in this same call.
            L1:
            c.V1 = 0x801D0000;
            c.V1 = ps.ReadU32(c.V1 + 0x32F4);

            // The bound is an unsigned compare. A selector of 22 or more, including any negative
            // value, skips every case and goes straight to the epilogue, leaving the mask at zero.
            L2:
            c.V0 = (uint)(c.V1 < 22 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                // The entry address is 0x801B2ED4 plus four times the selector, so selector 3
                // reads the word at 0x801B2EE0. The address read is then matched against the known
                // case entries by nested range comparisons.
                c.V0 = ps.ReadU32(c.At + 0x2ED4);
                uint b = c.V0;
                if (b <= 0x801C2568)
                {
                    if (b <= 0x801C20CC)
                    {
                        if (b <= 0x801C1FAC)
                        {
                            if (b == 0x801C1ED0)
                            {
                                goto L3;
                            }
                            if (b == 0x801C1FAC)
                            {
                                goto L4;
                            }
                        }
                        else
                        {
                            if (b == 0x801C20BC)
                            {
                                goto L5;
                            }
                            if (b == 0x801C20C4)
                            {
                                goto L6;
                            }
                            if (b == 0x801C20CC)
                            {
                                goto L7;
                            }
                        }
                    }
                    else if (b <= 0x801C23A8)
                    {
                        if (b == 0x801C21BC)
                        {
                            goto L9;
                        }
                        if (b == 0x801C2228)
                        {
                            goto L10;
                        }
                        if (b == 0x801C23A8)
                        {
                            goto L14;
                        }
                    }
                    else
                    {
                        if (b == 0x801C2414)
                        {
                            goto L15;
                        }
                        if (b == 0x801C24C4)
                        {
                            goto L16;
                        }
                        if (b == 0x801C2568)
                        {
                            goto L17;
                        }
                    }
                }
                else if (b <= 0x801C2ABC)
                {
                    if (b <= 0x801C27C0)
                    {
                        if (b == 0x801C26AC)
                        {
                            goto L21;
                        }
                        if (b == 0x801C27C0)
                        {
                            goto L22;
                        }
                    }
                    else
                    {
                        if (b == 0x801C294C)
                        {
                            goto L27;
                        }
                        if (b == 0x801C29D0)
                        {
                            goto L28;
                        }
                        if (b == 0x801C2ABC)
                        {
                            goto L29;
                        }
                    }
                }
                else if (b <= 0x801C2BE0)
                {
                    if (b == 0x801C2B04)
                    {
                        goto L31;
                    }
                    if (b == 0x801C2BA0)
                    {
                        goto L32;
                    }
                    if (b == 0x801C2BE0)
                    {
                        goto L33;
                    }
                }
                else
                {
                    if (b == 0x801C2C74)
                    {
                        goto L34;
                    }
                    if (b == 0x801C2CD8)
                    {
                        goto L37;
                    }
                    // 0x801C2D70 is the return address set for the call at L38. A table slot
                    // holding it leads straight to the epilogue with no case logic.
                    if (b == 0x801C2D70)
                    {
                        goto L39;
                    }
                }
                // An address that matches no case here is passed to Dispatcher.Call, and this
                // method returns immediately after.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;

                // Case 0x801C1ED0 does nothing further while bit 0x10000 of 0x801D434C is set.
                // Otherwise it may set a direction bit, then sends code 5 or 7, code 7, code 1, or
                // no code. The choice depends on the flag at 0x80072F14 and on two distances.
                L3:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x434C);
                c.V1 = 0x10000;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0)
                {
                    goto L39;
                }
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x62EC);
                // Direction-bit pattern shared by several cases. When the unsigned halfword at
                // 0x800762EC differs from S1, the mask is written as 0x8000 for S1 = 1 or 0x2000
                // for S1 = 0. A halfword other than 0 or 1 can never equal S1, so it always
                // triggers the write.
                if (c.V0 != c.S1)
                {
                    if (c.S1 != 0)
                    {
                        c.V0 = 0x8000;
                    }
                    else
                    {
                        c.V0 = 0x8000;
                        c.V0 = 0x2000;
                    }
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                }
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x2F14);
                // A nonzero halfword at 0x80072F14 makes the choice random: an even rand result
                // sends code 5, an odd one sends code 7.
                if (c.V0 != 0)
                {
                    c.RA = 0x801C1F2C;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x5;
                        goto L38;
                    }
                    c.A0 = 0x5;
                    c.A0 = 0x7;
                    goto L38;
                }
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DE);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x33DE);
                // The second distance is the absolute difference of the signed halfwords at
                // 0x800762DE and 0x800733DE, computed the same way as S2.
                c.V0 = c.V0 - c.V1;
                if ((int)(c.V0) < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                // A second distance of 33 or more sends code 7. Below 33, an S2 under 81 sends
                // code 1. For distances 10 and S2 = 50 the code is 1; for 10 and S2 = 90 no code
                // is sent.
                c.V0 = (uint)((int)(c.V0) < 33 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)((int)(c.S2) < 81 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.S2) < 81 ? 1 : 0);
                    c.A0 = 0x7;
                    goto L38;
                }
                if (c.V0 != 0)
                {
                    c.A0 = 0x1;
                    goto L38;
                }
                c.A0 = 0x1;
                // When the second distance is small but S2 is 81 or more, only the direction bit
                // is written and the case ends without a call. The bit is 0x8000 for S1 = 1 and
                // 0x2000 for S1 = 0.
                if (c.S1 == 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                    goto L39;
                }
                c.V0 = 0x2000;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V0);
                goto L39;

                // Case 0x801C1FAC. On sub-step 0 it seeds the counter at 0x801D32FC with 0x20 and
                // the one at 0x801D3300 with 8, then sets the sub-step to 1. Seeding therefore
                // happens only while 0x801D32F8 is zero.
                L4:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                if (c.V0 != 0)
                {
                    c.V0 = 0x20;
                }
                else
                {
                    c.V0 = 0x20;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32FC, c.V0);
                    c.V0 = 8;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x3300, c.V0);
                    c.V0 = 1;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32F8, c.V0);
                }
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x62EC);
                if (c.V0 != c.S1)
                {
                    if (c.S1 != 0)
                    {
                        c.V0 = 0x8000;
                    }
                    else
                    {
                        c.V0 = 0x8000;
                        c.V0 = 0x2000;
                    }
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                }
                // S2 of 81 or more sends code 0. Otherwise S3 is checked against two bounds. Below
                // 48, with the halfword at 0x800762EC clear, the mask becomes 0x2000 and code 3 is
                // sent. At 209 or more, with that halfword set, the mask becomes 0x8000 and code 3
                // is sent.
                c.V0 = (uint)((int)(c.S2) < 81 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)((int)(c.S3) < 48 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.S3) < 48 ? 1 : 0);
                    c.A0 = 0;
                    goto L38;
                }
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)(c.S3) < 209 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.S3) < 209 ? 1 : 0);
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU16(c.V0 + 0x62EC);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)((int)(c.S3) < 209 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)(c.S3) < 209 ? 1 : 0);
                        c.V0 = 0x2000;
                        c.At = 0x801D0000;
                        ps.WriteU32(c.At + 0x4314, c.V0);
                        c.A0 = 0x3;
                        goto L38;
                    }
                }
                if (c.V0 == 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU16(c.V0 + 0x62EC);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x8000;
                    }
                    else
                    {
                        c.V0 = 0x8000;
                        c.At = 0x801D0000;
                        ps.WriteU32(c.At + 0x4314, c.V0);
                        c.A0 = 0x3;
                        goto L38;
                    }
                }
                // Any S3 that did not trigger code 3 reaches here. A zero halfword at 0x80072F12
                // moves on to the counter logic at L8; otherwise a random pick is made.
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x2F12);
                if (c.V0 == 0)
                {
                    goto L8;
                }
                c.RA = 0x801C2094;
                SoTN_main.rand(c, m);
                // The rand result is masked to 0..7, so it always indexes one of eight address
                // words at 0x801B2F2C. Addresses matching L5, L6 or L7 send codes 6, 5 or 2; any
                // other address goes to Dispatcher.Call.
                c.V1 = c.V0 & 7;
                c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                    goto L39;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 0x2F2C);
                b = c.V0;
                if (b != 0x801C20BC)
                {
                    if (b == 0x801C20C4)
                    {
                        goto L6;
                    }
                    if (b == 0x801C20CC)
                    {
                        goto L7;
                    }
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                }

                // Targets of the random table: L5 sends code 6, L6 sends code 5 and L7 sends code
                // 2, each through the shared call at L38.
                L5:
                c.A0 = 0x6;
                goto L38;

                L6:
                c.A0 = 0x5;
                goto L38;

                L7:
                c.A0 = 0x2;
                goto L38;

                // Reached from case 0x801C1FAC when the halfword at 0x80072F12 is zero. Before any
                // counter is consulted, the flag at 0x80072F14 again picks a random code 5 or 7,
                // and bit 0x20 of the word at 0x80072F2C forces code 7.
                L8:
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x2F14);
                if (c.V0 != 0)
                {
                    c.RA = 0x801C20F0;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x5;
                        goto L38;
                    }
                    c.A0 = 0x5;
                    c.A0 = 0x7;
                    goto L38;
                }
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 0x2F2C);
                c.V0 = c.V0 & 0x20;
                if (c.V0 != 0)
                {
                    c.A0 = 0x7;
                    goto L38;
                }
                c.A0 = 0x7;
                // S2 below 16 sets a direction bit from the signed halfword at 0x800762DA alone:
                // below 128 gives 0x2000, otherwise 0x8000. Code 2 is then sent immediately, and
                // control continues into the S2-below-64 branch, since 16 is under 64.
                c.V0 = (uint)((int)(c.S2) < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)((int)(c.S2) < 64 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.S2) < 64 ? 1 : 0);
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DA);
                    c.V0 = (uint)((int)(c.V0) < 128 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x2000;
                    }
                    else
                    {
                        c.V0 = 0x2000;
                        c.V0 = 0x8000;
                    }
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                    c.A0 = 0x2;
                    c.RA = 0x801C2154;
                    func_us_801C1DB0(c, m);
                    c.V0 = (uint)((int)(c.S2) < 64 ? 1 : 0);
                }
                // S2 below 64 uses the counter at 0x801D3300, seeded with 8 by sub-step 0. A
                // nonzero count is decremented, stored, and the call ends. A zero count sends code
                // 8 and is left at zero, so code 8 repeats on every later such call until
                // reseeded. Starting from 8, the ninth such call is the first to send code 8.
                if (c.V0 != 0)
                {
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU32(c.V0 + 0x3300);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V0 - 1;
                    }
                    else
                    {
                        c.V0 = c.V0 - 1;
                        c.At = 0x801D0000;
                        ps.WriteU32(c.At + 0x3300, c.V0);
                        goto L39;
                    }
                    c.A0 = 0x8;
                    goto L38;
                }
                // S2 of 64 or more uses the counter at 0x801D32FC the same way. It is seeded with
                // 0x20 and sends code 9 when found at zero, so the 33rd such call is the first to
                // send it.
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32FC);
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 - 1;
                }
                else
                {
                    c.V0 = c.V0 - 1;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32FC, c.V0);
                    goto L39;
                }
                c.A0 = 0x9;
                goto L38;

                // Case 0x801C21BC. On sub-step 0, a word of 0x30001 at 0x80076304 advances the
                // sub-step to 1 through L35. Otherwise, bit 0 of the word at 0x8003C998
                // (0x80040000 minus 0x3668) sets the mask to 0x10.
                L9:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                if (c.V0 != 0)
                {
                    c.V1 = 0x30000;
                }
                else
                {
                    c.V1 = 0x30000;
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU32(c.V0 + 0x6304);
                    c.V1 = c.V1 | 1;
                    if (c.V0 == c.V1)
                    {
                        c.V0 = 0x1;
                        goto L35;
                    }
                    c.V0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x10;
                        goto L39;
                    }
                    c.V0 = 0x10;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                    goto L39;
                }
                // On later sub-steps the same 0x30001 value ends the call quietly; any other value
                // sends code 9.
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 0x6304);
                c.V1 = c.V1 | 1;
                if (c.V0 == c.V1)
                {
                    c.A0 = 0x9;
                    goto L39;
                }
                c.A0 = 0x9;
                goto L38;

                // Case 0x801C2228 branches on the sub-step. Sub-step 0 checks bit 0 of 0x801D434C,
                // 1 waits for the word 0x30006 at 0x80076304, and 2 counts down at L12. A negative
                // sub-step, or one above 2, returns at once.
                L10:
                c.V1 = 0x801D0000;
                c.V1 = ps.ReadU32(c.V1 + 0x32F8);
                c.A0 = 0x1;
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L39;
                        }
                    }
                    else
                    {
                        c.V0 = 0x2;
                        if (c.V1 != c.V0)
                        {
                            goto L39;
                        }
                        goto L12;
                    }
                    // Sub-step 0: bit 0 of 0x801D434C advances to sub-step 1, using the 1 still
                    // held in A0. Otherwise bit 0 of 0x8003C998 sets the mask to 8. Either way the
                    // word at 0x800762E0 is cleared and the call ends.
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU32(c.V0 + 0x434C);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.At = 0x801D0000;
                        ps.WriteU32(c.At + 0x32F8, c.A0);
                    }
                    else
                    {
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3668);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x8;
                        }
                        else
                        {
                            c.V0 = 0x8;
                            c.At = 0x801D0000;
                            ps.WriteU32(c.At + 0x4314, c.V0);
                        }
                    }
                    c.At = 0x80070000;
                    ps.WriteU32(c.At + 0x62E0, 0);
                    goto L39;
                }
                // Sub-step 1: a word of 0x30006 at 0x80076304 seeds the counter at 0x801D32FC with
                // 10 and moves to sub-step 2. Any other value sets the mask to 0x80. Both paths
                // then go to L11.
                c.V1 = 0x30000;
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 0x6304);
                c.V1 = c.V1 | 6;
                if (c.V0 != c.V1)
                {
                    c.V0 = 0x80;
                }
                else
                {
                    c.V0 = 0x80;
                    c.V0 = 0xA;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32FC, c.V0);
                    c.V0 = 0x2;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32F8, c.V0);
                    goto L11;
                }
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V0);

                // Ends quietly when the halfword at 0x80076304 equals 6; any other value sends
                // code 0 through L38.
                L11:
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU16(c.V1 + 0x6304);
                c.V0 = 0x6;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0;
                    goto L39;
                }
                c.A0 = 0;
                goto L38;

                // Sub-step 2: the mask is set to 0x1000 when bit 0 of the word at 0x8003C8C4
                // (0x80040000 minus 0x373C) is clear. The counter seeded with 10 is decremented
                // while nonzero. Once it is found at zero, bit 0 of 0x8003C998 ORs 8 into the mask
                // on each call.
                L12:
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x373C);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 0x1000;
                }
                else
                {
                    c.V0 = 0x1000;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                }
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32FC);
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 - 1;
                }
                else
                {
                    c.V0 = c.V0 - 1;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32FC, c.V0);
                    goto L13;
                }
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V1 = 0x801D0000;
                    c.V1 = c.V1 + 0x4314;
                    c.V0 = ps.ReadU32(c.V1);
                    c.V0 = c.V0 | 0x8;
                    ps.WriteU32(c.V1, c.V0);
                }

                // The counting and zero-count paths of sub-step 2 both end with the same
                // halfword-6 test used at L11.
                L13:
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU16(c.V1 + 0x6304);
                c.V0 = 0x6;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0;
                    goto L39;
                }
                c.A0 = 0;
                goto L38;

                // Case 0x801C23A8 sets the mask to 0x4000 on every sub-step. On sub-step 0, a
                // nonzero halfword at 0x801D4386 advances to sub-step 1; otherwise bit 0 of
                // 0x8003C998 widens the mask to 0x4080.
                L14:
                c.A0 = 0x801D0000;
                c.A0 = c.A0 + 0x4314;
                c.V1 = 0x801D0000;
                c.V1 = ps.ReadU32(c.V1 + 0x32F8);
                c.V0 = 0x4000;
                if (c.V1 != 0)
                {
                    ps.WriteU32(c.A0, c.V0);
                }
                else
                {
                    ps.WriteU32(c.A0, c.V0);
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU16(c.V0 + 0x4386);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x1;
                        goto L35;
                    }
                    c.V0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x4080;
                        goto L39;
                    }
                    c.V0 = 0x4080;
                    ps.WriteU32(c.A0, c.V0);
                    goto L39;
                }
                // On later sub-steps, a nonzero halfword at 0x801D4386 ends the call and zero
                // sends code 0.
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU16(c.V0 + 0x4386);
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                    goto L39;
                }
                c.A0 = 0;
                goto L38;

                // Case 0x801C2414. After the shared direction check, 0x4000 is ORed into the mask
                // on every sub-step, so the mask becomes 0x4000, 0x6000 or 0xC000.
                L15:
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x62EC);
                if (c.V0 != c.S1)
                {
                    if (c.S1 != 0)
                    {
                        c.V0 = 0x8000;
                    }
                    else
                    {
                        c.V0 = 0x8000;
                        c.V0 = 0x2000;
                    }
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                }
                c.V0 = 0x801D0000;
                c.V0 = c.V0 + 0x4314;
                c.V1 = ps.ReadU32(c.V0);
                c.A0 = 0x801D0000;
                c.A0 = ps.ReadU32(c.A0 + 0x32F8);
                c.V1 = c.V1 | 0x4000;
                // Sub-step 0 waits for the halfword at 0x80076304 to equal 3, then moves to
                // sub-step 1 with the counter at 0x801D32FC set to 6.
                if (c.A0 != 0)
                {
                    ps.WriteU32(c.V0, c.V1);
                }
                else
                {
                    ps.WriteU32(c.V0, c.V1);
                    c.V1 = 0x80070000;
                    c.V1 = ps.ReadU16(c.V1 + 0x6304);
                    c.V0 = 0x3;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 0x1;
                        goto L39;
                    }
                    c.V0 = 0x1;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32F8, c.V0);
                    c.V0 = 0x6;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32FC, c.V0);
                    goto L39;
                }
                // Later sub-steps decrement and store the counter with no zero check, so a counter
                // already at zero wraps to 0xFFFFFFFF. Reaching zero sends code 0xA; starting from
                // 6, that happens on the sixth call. Before then, S2 below 64 sends code 4 and a
                // larger S2 sends nothing.
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32FC);
                c.V0 = c.V0 - 1;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32FC, c.V0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)((int)(c.S2) < 64 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.S2) < 64 ? 1 : 0);
                    c.A0 = 0xA;
                    goto L38;
                }
                if (c.V0 == 0)
                {
                    c.A0 = 0x4;
                    goto L39;
                }
                c.A0 = 0x4;
                goto L38;

                // Case 0x801C24C4. On sub-step 0, a halfword of 5 at 0x80076304 jumps to L18,
                // which zeroes the counter and sets sub-step 1. Otherwise, bit 0 of 0x8003C998
                // sets the mask to 0x40.
                L16:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                if (c.V0 != 0)
                {
                    c.V0 = 0x5;
                }
                else
                {
                    c.V0 = 0x5;
                    c.V1 = 0x80070000;
                    c.V1 = ps.ReadU16(c.V1 + 0x6304);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x1;
                        goto L18;
                    }
                    c.V0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x40;
                        goto L39;
                    }
                    c.V0 = 0x40;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                    goto L39;
                }
                // On later sub-steps, bit 0 of the word at 0x801D4340 sends code 0 and skips the
                // counting.
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x4340);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                    goto L38;
                }
                // Otherwise the mask is 0x40 and the counter at 0x801D32FC counts up. Whenever its
                // low four bits return to zero, the mask becomes 0x10C0 instead. Counting from the
                // 0 set by L18, the 16th call reaches 16 and gives 0x10C0.
                c.A0 = 0;
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32FC);
                c.V1 = 0x40;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V1);
                c.V0 = c.V0 + 1;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32FC, c.V0);
                c.V0 = c.V0 & 0xF;
                if (c.V0 != 0)
                {
                    c.V0 = 0x10C0;
                    goto L39;
                }
                c.V0 = 0x10C0;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V0);
                goto L39;

                // Case 0x801C2568. On sub-step 0 it advances through L18 when the halfword at
                // 0x80076304 is 5, otherwise it builds the mask at L19. Later sub-steps go to L20.
                L17:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                if (c.V0 != 0)
                {
                    c.V0 = 0x5;
                    goto L20;
                }
                c.V0 = 0x5;
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU16(c.V1 + 0x6304);
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x1;
                    goto L19;
                }
                c.V0 = 0x1;

                // Shared with case 0x801C24C4. Zeroes the counter and stores V0 as the sub-step;
                // both callers set V0 to 1.
                L18:
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32FC, 0);
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32F8, c.V0);
                goto L39;

                // Sets the direction bit from S1 alone and adds 0x40 when bit 0 of 0x8003C998 is
                // set. It then saves only the 0x8000 and 0x2000 bits (mask 0xA000) to 0x801D3304,
                // so L20 can reuse the direction. For a mask of 0x8040 the saved value is 0x8000.
                L19:
                if (c.S1 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V0);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V1 = 0x801D0000;
                    c.V1 = c.V1 + 0x4314;
                    c.V0 = ps.ReadU32(c.V1);
                    c.V0 = c.V0 | 0x40;
                    ps.WriteU32(c.V1, c.V0);
                }
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x4314);
                c.V0 = c.V0 & 0xA000;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x3304, c.V0);
                goto L39;

                // Bit 0 of 0x801D4340 sends code 0. Otherwise the mask is the saved direction plus
                // 0x40. Because the saved value can only hold 0x8000 or 0x2000, the addition acts
                // as an OR, giving 0x40, 0x2040 or 0x8040.
                L20:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x4340);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                    goto L38;
                }
                c.A0 = 0;
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x3304);
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU32(c.V1 + 0x62E4);
                c.A0 = c.V0 + 0x40;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.A0);
                // The signed word at 0x800762E4 controls the extra bits. Zero or negative ends the
                // call with no more bits; above 0x20000, 0x4080 is ORed in. For a word of 0x30000
                // and a saved 0x8000, the mask becomes 0xC0C0.
                if ((int)(c.V1) <= 0)
                {
                    c.V0 = 0x20000;
                    goto L39;
                }
                c.V0 = 0x20000;
                c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 | 0x4080;
                }
                else
                {
                    c.V0 = c.A0 | 0x4080;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                }
                // Whenever the word at 0x800762E4 is positive, a second distance under 16 also ORs
                // 0x4080 into the stored mask, so that bit pair can come from either test.
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DE);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x33DE);
                c.V0 = c.V0 - c.V1;
                if ((int)(c.V0) < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                c.V0 = (uint)((int)(c.V0) < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L39;
                }
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x4314);
                c.V0 = c.V0 | 0x4080;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V0);
                goto L39;

                // Case 0x801C26AC. On sub-step 0, a nonzero halfword at 0x801D4386 advances to
                // sub-step 1; otherwise bit 0 of 0x8003C998 ORs 0x80 into the mask.
                L21:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                if (c.V0 == 0)
                {
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU16(c.V0 + 0x4386);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x1;
                        goto L35;
                    }
                    c.V0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        goto L39;
                    }
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU32(c.V0 + 0x4314);
                    c.V0 = c.V0 | 0x80;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                    goto L39;
                }
                // On later sub-steps, a nonzero halfword at 0x801D4386 ends the call. Otherwise
                // the direction bit from S1 is ORed in and code 0 is sent directly, before the
                // further checks.
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU16(c.V0 + 0x4386);
                if (c.V0 != 0)
                {
                    goto L39;
                }
                if (c.S1 != 0)
                {
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU32(c.V0 + 0x4314);
                    c.V0 = c.V0 | 0x8000;
                }
                else
                {
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU32(c.V0 + 0x4314);
                    c.V0 = c.V0 | 0x2000;
                }
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V0);
                c.A0 = 0;
                c.RA = 0x801C2758;
                func_us_801C1DB0(c, m);
                // S0 now holds the address 0x800762EC, so the halfword there can be read again
                // after the next call. Reading it again means a change made by func_us_801C1DB0 is
                // seen.
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x62EC;
                c.V0 = ps.ReadU16(c.S0);
                // With that halfword set, a signed value below 160 at 0x800762DA sends code 2, and
                // the call ends if the flag is still set afterwards. With the flag clear, values
                // of 97 or more send code 2 through L38, and smaller values end quietly.
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DA);
                    c.V0 = (uint)((int)(c.V0) < 160 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x2;
                        c.RA = 0x801C2790;
                        func_us_801C1DB0(c, m);
                    }
                    c.V0 = ps.ReadU16(c.S0);
                    if (c.V0 != 0)
                    {
                        goto L39;
                    }
                }
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DA);
                c.V0 = (uint)((int)(c.V0) < 97 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0x2;
                    goto L39;
                }
                c.A0 = 0x2;
                goto L38;

                // Case 0x801C27C0 runs three sub-steps. Sub-step 0 seeds the counter with 0x18,
                // sets the mask to 0x1080 and moves to 1. Sub-step 1 counts down, and 2 counts
                // down again before adding the direction bit. A negative or larger sub-step goes
                // straight to L25.
                L22:
                c.V1 = 0x801D0000;
                c.V1 = ps.ReadU32(c.V1 + 0x32F8);
                c.A0 = 0x1;
                if (c.V1 == c.A0)
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.V0 = 0x18;
                            goto L23;
                        }
                        c.V0 = 0x18;
                        goto L25;
                    }
                    c.V0 = 0x2;
                    if (c.V1 != c.V0)
                    {
                        goto L25;
                    }
                    goto L24;

                    L23:
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32FC, c.V0);
                    c.V0 = 0x1080;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32F8, c.A0);
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                    goto L39;
                }
                // Sub-step 1 decrements and stores the counter. When it reaches zero, 24 calls
                // after sub-step 0, the case moves to sub-step 2. The counter is reseeded with
                // 0x10, and the mask becomes 0x9080 for S1 = 1 or 0x3080 for S1 = 0, which is
                // 0x1080 plus the direction bit.
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32FC);
                c.V0 = c.V0 - 1;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32FC, c.V0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x2;
                    goto L39;
                }
                c.V0 = 0x2;
                c.V1 = 0x801D0000;
                c.V1 = c.V1 + 0x4314;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32F8, c.V0);
                c.V0 = 0x1080;
                ps.WriteU32(c.V1, c.V0);
                c.V0 = 0x10;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32FC, c.V0);
                if (c.S1 == 0)
                {
                    c.V0 = 0x9080;
                }
                else
                {
                    c.V0 = 0x9080;
                    ps.WriteU32(c.V1, c.V0);
                    goto L39;
                }
                c.V0 = 0x3080;
                ps.WriteU32(c.V1, c.V0);
                goto L39;

                // Sub-step 2: when the counter reaches zero after 0x10 calls, the direction bit is
                // ORed in and the sub-step becomes 3. This case treats sub-step 3 as out of range
                // and sends it straight to L25.
                L24:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32FC);
                c.V0 = c.V0 - 1;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32FC, c.V0);
                if (c.V0 == 0)
                {
                    if (c.S1 != 0)
                    {
                        c.V1 = 0x801D0000;
                        c.V1 = c.V1 + 0x4314;
                        c.V0 = ps.ReadU32(c.V1);
                        c.V0 = c.V0 | 0x8000;
                    }
                    else
                    {
                        c.V1 = 0x801D0000;
                        c.V1 = c.V1 + 0x4314;
                        c.V0 = ps.ReadU32(c.V1);
                        c.V0 = c.V0 | 0x2000;
                    }
                    ps.WriteU32(c.V1, c.V0);
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                    c.V0 = c.V0 + 1;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32F8, c.V0);
                }

                // Picks the final code from the halfword at 0x800762EC and the signed halfword at
                // 0x800762DA. With the flag set, below 160 gives code 2 and 160 or more gives 0.
                // With the flag clear, below 97 gives 0 and 97 or more gives 2. Every path through
                // here sends a code.
                L25:
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 0x62EC);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DA);
                    c.V0 = (uint)((int)(c.V0) < 160 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x2;
                        goto L26;
                    }
                    c.A0 = 0x2;
                    goto L38;
                }
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DA);
                c.V0 = (uint)((int)(c.V0) < 97 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                    goto L38;
                }
                c.A0 = 0;
                c.A0 = 0x2;
                goto L38;

                L26:
                c.A0 = 0;
                goto L38;

                // Case 0x801C294C. Sub-step 0 sets the mask to 0x4000 and advances to sub-step 1
                // when the halfword at 0x80076304 is 9. It widens the mask to 0x4010 when bit 0 of
                // 0x8003C998 is set.
                L27:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                if (c.V0 != 0)
                {
                    c.V0 = 0x9;
                }
                else
                {
                    c.V0 = 0x9;
                    c.A0 = 0x801D0000;
                    c.A0 = c.A0 + 0x4314;
                    c.V0 = 0x4000;
                    ps.WriteU32(c.A0, c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = ps.ReadU16(c.V1 + 0x6304);
                    c.V0 = 0x9;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 0x1;
                    }
                    else
                    {
                        c.V0 = 0x1;
                        c.At = 0x801D0000;
                        ps.WriteU32(c.At + 0x32F8, c.V0);
                    }
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x4010;
                        goto L39;
                    }
                    c.V0 = 0x4010;
                    ps.WriteU32(c.A0, c.V0);
                    goto L39;
                }
                // On later sub-steps, a halfword other than 9 sets the selector itself to 6 and
                // the sub-step to 1 through L35, with no code sent. The next call then dispatches
                // through table entry 6.
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU16(c.V1 + 0x6304);
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x6;
                    goto L39;
                }
                c.V0 = 0x6;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32F4, c.V0);
                c.V0 = 0x1;
                goto L35;

                // Case 0x801C29D0. On sub-step 0, bit 0 of 0x8003C998 sets the mask to 2. Bit 1 of
                // 0x801D434C then clears the mask, seeds the counter with 0xA0 and increments the
                // sub-step.
                L28:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                if (c.V0 == 0)
                {
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x2;
                    }
                    else
                    {
                        c.V0 = 0x2;
                        c.At = 0x801D0000;
                        ps.WriteU32(c.At + 0x4314, c.V0);
                    }
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU32(c.V0 + 0x434C);
                    c.V0 = c.V0 & 2;
                    if (c.V0 == 0)
                    {
                        c.V1 = 0xA0;
                        goto L39;
                    }
                    c.V1 = 0xA0;
                    c.V0 = 0x801D0000;
                    c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, 0);
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32FC, c.V1);
                    c.V0 = c.V0 + 1;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32F8, c.V0);
                    goto L39;
                }
                // Later sub-steps count 0xA0 (160) calls down. While counting, the low five bits
                // of 0x8003C8C4 go to L30, which sets the mask to 0x1000 only when all five are
                // zero.
                c.V1 = 0x801D0000;
                c.V1 = ps.ReadU32(c.V1 + 0x32FC);
                if (c.V1 == 0)
                {
                    c.V1 = c.V1 - 1;
                }
                else
                {
                    c.V1 = c.V1 - 1;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x373C);
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x32FC, c.V1);
                    c.V0 = c.V0 & 0x1F;
                    goto L30;
                }
                // With the counter at zero, bit 0 of 0x8003C998 sets the mask to 2. If bit 1 of
                // 0x801D434C is clear, the mask is cleared again and code 0 is sent; otherwise the
                // call ends keeping the 2.
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = 0x2;
                }
                else
                {
                    c.V0 = 0x2;
                    c.At = 0x801D0000;
                    ps.WriteU32(c.At + 0x4314, c.V0);
                }
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x434C);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                    goto L39;
                }
                c.A0 = 0;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, 0);
                goto L38;

                // Case 0x801C2ABC sends code 0 unless bit 0x80 of 0x801D434C is set. L30 then
                // tests the low six bits of 0x8003C8C4, so the mask gets 0x1000 only when those
                // bits are zero, which is one value in 64.
                L29:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x434C);
                c.V0 = c.V0 & 0x80;
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                    c.RA = 0x801C2ADC;
                    func_us_801C1DB0(c, m);
                }
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x373C);
                c.V0 = c.V0 & 0x3F;

                // Shared tail: a zero V0 overwrites the mask with 0x1000, dropping any bits set
                // earlier in this call; a nonzero V0 leaves the mask unchanged.
                L30:
                if (c.V0 != 0)
                {
                    c.V0 = 0x1000;
                    goto L39;
                }
                c.V0 = 0x1000;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V0);
                goto L39;

                // Case 0x801C2B04 sends code 0 unless bit 0x40000 of 0x80072F2C is set, and then
                // sets the mask to 0x1000.
                L31:
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 0x2F2C);
                c.V1 = 0x40000;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                    c.RA = 0x801C2B24;
                    func_us_801C1DB0(c, m);
                }
                c.A0 = 0x801D0000;
                c.A0 = c.A0 + 0x4314;
                c.V0 = 0x801D0000;
                // The mask is replaced by 8 when bit 0 of 0x8003C998 is set together with bit 0 of
                // 0x801D434C. Bit 1 of 0x801D434C has the same effect. So 0x1000 survives only
                // when neither pairing holds.
                c.V0 = ps.ReadU32(c.V0 + 0x434C);
                c.V1 = 0x1000;
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    ps.WriteU32(c.A0, c.V1);
                }
                else
                {
                    ps.WriteU32(c.A0, c.V1);
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3668);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x8;
                    }
                    else
                    {
                        c.V0 = 0x8;
                        ps.WriteU32(c.A0, c.V0);
                    }
                }
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x434C);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0)
                {
                    goto L39;
                }
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3668);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = 0x8;
                    goto L39;
                }
                c.V0 = 0x8;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x4314, c.V0);
                goto L39;

                // Case 0x801C2BA0 resets the selector to 0 once the second distance is below 8;
                // for example, 100 and 95 give 5. This case sends no code and does not write the
                // mask.
                L32:
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DE);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x33DE);
                c.V0 = c.V0 - c.V1;
                if ((int)(c.V0) < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                c.V0 = (uint)((int)(c.V0) < 8 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L39;
                }
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32F4, 0);
                goto L39;

                // Case 0x801C2BE0 calls func_us_801C4A30 with 1 and 4. It then stores 0x8000 at
                // 0x80072EF4, 4 at both 0x80072EFC and 0x801D431C, and 0x2000 in the mask.
                L33:
                c.A0 = 0x1;
                c.A1 = 0x4;
                c.RA = 0x801C2BEC;
                func_us_801C4A30(c, m);
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x2EF4;
                c.V0 = 0x8000;
                c.A0 = 0x4;
                c.A2 = 0x801D0000;
                c.A2 = c.A2 + 0x4314;
                ps.WriteU32(c.A1, c.V0);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x33DA);
                c.V0 = 0x2000;
                c.At = 0x80070000;
                ps.WriteU32(c.At + 0x2EFC, c.A0);
                ps.WriteU32(c.A2, c.V0);
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x431C, c.A0);
                // Each test below clears one of the two words just written and records this in S0.
                // A signed halfword below 184 at 0x800733DA clears 0x80072EF4 and sets 1 in S0. A
                // value of 73 or more at 0x800762DA clears the mask and sets 2.
                c.V1 = (uint)((int)(c.V1) < 184 ? 1 : 0);
                if (c.V1 != 0)
                {
                    ps.WriteU32(c.A1, 0);
                    c.S0 = c.S0 | 0x1;
                }
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DA);
                c.V0 = (uint)((int)(c.V0) < 73 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x3;
                }
                else
                {
                    c.V0 = 0x3;
                    ps.WriteU32(c.A2, 0);
                    c.S0 = c.S0 | 0x2;
                }
                // Only when both conditions hold (S0 = 3) is 0xE stored at 0x801805B0 and code
                // 0x13 sent. Otherwise the call ends with whichever of the two words remain
                // nonzero.
                if (c.S0 != c.V0)
                {
                    c.V0 = 0xE;
                    goto L39;
                }
                c.V0 = 0xE;
                c.At = 0x80180000;
                ps.WriteU32(c.At + 0x5B0, c.V0);
                c.A0 = 0x13;
                goto L38;

                // Case 0x801C2C74 calls func_us_801C4A30 with 1 and 4 on every call. On sub-step 0
                // it also seeds the counter with 0x40 and moves to sub-step 1.
                L34:
                c.A0 = 0x1;
                c.A1 = 0x4;
                c.RA = 0x801C2C80;
                func_us_801C4A30(c, m);
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32F8);
                if (c.V0 != 0)
                {
                    c.V0 = 0x40;
                    goto L36;
                }
                c.V0 = 0x40;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32FC, c.V0);
                c.V0 = 0x1;

                // Shared tail that stores V0 as the sub-step; every jump to it sets V0 to 1.
                L35:
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32F8, c.V0);
                goto L39;

                // Later sub-steps decrement and store the counter. It reaches zero on the 64th
                // call after seeding, which sends code 0. A counter already at zero wraps to
                // 0xFFFFFFFF.
                L36:
                c.V0 = 0x801D0000;
                c.V0 = ps.ReadU32(c.V0 + 0x32FC);
                c.V0 = c.V0 - 1;
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x32FC, c.V0);
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                    goto L39;
                }
                c.A0 = 0;
                goto L38;

                // Case 0x801C2CD8 follows case 0x801C2BE0 with the values swapped: 0x2000 goes to
                // 0x80072EF4 and 0x8000 to the mask. The two bounds are tested in the opposite
                // sense.
                L37:
                c.A0 = 0x1;
                c.A1 = 0x4;
                c.RA = 0x801C2CE4;
                func_us_801C4A30(c, m);
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x2EF4;
                c.V0 = 0x2000;
                c.A0 = 0x4;
                c.A2 = 0x801D0000;
                c.A2 = c.A2 + 0x4314;
                ps.WriteU32(c.A1, c.V0);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x33DA);
                c.V0 = 0x8000;
                c.At = 0x80070000;
                ps.WriteU32(c.At + 0x2EFC, c.A0);
                ps.WriteU32(c.A2, c.V0);
                c.At = 0x801D0000;
                ps.WriteU32(c.At + 0x431C, c.A0);
                // A signed halfword of 73 or more at 0x800733DA clears 0x80072EF4 and sets 1 in
                // S0. A value below 184 at 0x800762DA clears the mask and sets 2. When both hold,
                // 7 is stored at 0x801805B0 and code 0x15 is sent.
                c.V1 = (uint)((int)(c.V1) < 73 ? 1 : 0);
                if (c.V1 == 0)
                {
                    ps.WriteU32(c.A1, 0);
                    c.S0 = c.S0 | 0x1;
                }
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 0x62DA);
                c.V0 = (uint)((int)(c.V0) < 184 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x3;
                }
                else
                {
                    c.V0 = 0x3;
                    ps.WriteU32(c.A2, 0);
                    c.S0 = c.S0 | 0x2;
                }
                if (c.S0 != c.V0)
                {
                    c.V0 = 0x7;
                    goto L39;
                }
                c.V0 = 0x7;
                c.At = 0x80180000;
                ps.WriteU32(c.At + 0x5B0, c.V0);
                c.A0 = 0x15;

                // Common call site: each case that chooses a code passes it here in A0 to
                // func_us_801C1DB0, then falls into the epilogue.
                L38:
                c.RA = 0x801C2D70;
                func_us_801C1DB0(c, m);
            }

            // Epilogue for every path except the Dispatcher.Call returns. It restores RA and S0 to
            // S3 from the frame and releases its 0x28 bytes.
            L39:
            c.RA = ps.ReadU32(c.SP + 0x20);
            c.S3 = ps.ReadU32(c.SP + 0x1C);
            c.S2 = ps.ReadU32(c.SP + 0x18);
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }

    }
}
