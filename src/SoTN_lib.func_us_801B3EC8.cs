/*
 * Writes numbers and nibble pairs into a chain of records, where the first word of each record is
 * the address of the next. It also copies halfwords between a fixed global block and caller
 * buffers, and fills two records returned by func_us_801B1064 from a table. Arguments and results
 * pass through the CpuContext registers (A0–A3 in, V0 out) and the emulated memory. The two
 * writers return the record after the last one they filled, so a caller can chain further writes
 * from there. Every loop pass calls Interrupts.Poll.
 */
namespace Recompiled
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
using Context = ZalriVel.Runtime.Context;
using Interrupts = ZalriVel.Runtime.Interrupts;
using IMemory = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

    public static partial class SoTN_lib
    {
        /// <summary>
        /// Writes A1 as A2 decimal digits, most significant first, one digit per record. Example:
        /// A1=305 with count 3 yields digits 3, 0, 5; +12 receives 24, 0, 40 and +13 receives 8
        /// each time. With count 4, the leading zero instead stores 8 into the halfword at +50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B3EC8(Context.CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.SP -= 16;
            // The count is taken as 16-bit unsigned; minus one it is the power of ten of the first
            // digit. A count of 0 becomes -1, so nothing is written and V0 returns A0 unchanged.
            c.A2 = (uint)(ushort)c.A2;
            c.A2 -= 1;
            if ((int)c.A2 < 0)
            {
                c.T0 = 0;
            }
            else
            {
                c.T0 = 0;
                // T1 assembles 0xCCCCCCCD; the high word of x*T1 shifted right by 3 equals
                // floor(x/10) for every 32-bit x, which divides by ten without a divide
                // instruction.
                c.T1 = 3435921408;
                c.T1 |= 52429;
                c.T2 = 8;
                c.A3 = c.A1;

                while (true)
                {
                    Interrupts.Poll(c, m);
                    if ((int)c.A2 <= 0)
                    {
                        c.V1 = 0;
                    }
                    else
                    {
                        c.V1 = 0;
                        // Divides A3 by ten A2 times, giving the remaining A1 / 10^A2, the digit
                        // at this position. The product after the loop only leaves HI/LO set.
                        ulong product = (ulong)c.A3 * c.T1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.HI;
                            c.A3 = c.V0 >> 3;
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            product = (ulong)c.A3 * c.T1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        product = (ulong)c.A3 * c.T1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    }
                    if (c.A3 != 0)
                    {
                        // A digit of 10 or more means A1 needs more digits than the count gives;
                        // then the fixed pair 40, 16 is written instead of digit*8 and 8.
                        c.V0 = (uint)(c.A3 < 10 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A3 << 3;
                            mem.WriteU8(c.A0 + 12, (byte)c.V0);
                            mem.WriteU8(c.A0 + 13, (byte)c.T2);
                        }
                        else
                        {
                            c.V0 = 40;
                            mem.WriteU8(c.A0 + 12, (byte)c.V0);
                            c.V0 = 16;
                            mem.WriteU8(c.A0 + 13, (byte)c.V0);
                        }
                        if ((int)c.A2 <= 0)
                        {
                            c.V1 = 0;
                        }
                        else
                        {
                            c.V1 = 0;
                            // Each pass computes (A3*4 + A3)*2 = 10*A3, repeated A2 times, so A3
                            // becomes digit*10^A2. Subtracting it from A1 leaves only the lower
                            // digits.
                            c.V0 = c.A3 << 2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = c.V0 + c.A3;
                                c.A3 = c.V0 << 1;
                                c.V1 = c.V1 + 1;
                                c.V0 = c.V1;
                                c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    break;
                                }
                                c.V0 = c.A3 << 2;
                            }
                            c.V0 = c.A3 << 2;
                        }
                        c.A1 = c.A1 - c.A3;
                        // Marks that a nonzero digit has been written, so later zero digits are
                        // written rather than suppressed.
                        c.T0 = 1;
                        mem.WriteU16(c.A0 + 50, (ushort)0);
                        goto L2;
                    }
                    // For a zero digit after a nonzero one, or at the last position (A2 == 0),
                    // digit 0 is written and +50 is cleared. A leading zero before the last
                    // position only stores 8 at +50 and leaves +12/+13 as they were.
                    if (c.T0 != 0)
                    {
                        c.V0 = c.T2;
                    }
                    else
                    {
                        c.V0 = 8;
                        if (c.A2 != 0)
                        {
                            goto L1;
                        }
                    }
                    mem.WriteU8(c.A0 + 12, (byte)0);
                    mem.WriteU8(c.A0 + 13, (byte)c.V0);
                    mem.WriteU16(c.A0 + 50, (ushort)0);
                    goto L2;
                L1:
                    mem.WriteU16(c.A0 + 50, (ushort)c.T2);
                L2:
                    c.A0 = mem.ReadU32(c.A0);
                    c.A2 = c.A2 - 1;
                    if ((int)c.A2 < 0)
                    {
                        break;
                    }
                    c.A3 = c.A1;
                }
                c.A3 = c.A1;
            }
            c.V0 = c.A0;
            c.SP += 16;
            return;
        }

        /// <summary>
        /// For A2 (16-bit) records, reads one byte from A1 and writes the low nibble times 8 to +12
        /// and the high nibble times 8 to +13. Example: byte 0x2B gives 88 and 16. When A3 is
        /// nonzero it also clears the halfword at +50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B3FB4(Context.CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.SP -= 8;
            c.A2 = (uint)(ushort)c.A2;
            if ((int)c.A2 <= 0)
            {
                c.T0 = 0;
            }
            else
            {
                c.T0 = 0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU8(c.A1);
                    c.A1 = c.A1 + 1;
                    c.V0 = c.V1 & 15;
                    c.V0 = c.V0 << 3;
                    c.V1 = c.V1 & 240;
                    // (b & 0xF0) >> 1 equals the high nibble times 8, the same scale as the low
                    // nibble.
                    c.V1 = c.V1 >> 1;
                    mem.WriteU8(c.A0 + 12, (byte)c.V0);
                    if (c.A3 != 0)
                    {
                        mem.WriteU8(c.A0 + 13, (byte)c.V1);
                        mem.WriteU16(c.A0 + 50, (ushort)0);
                    }
                    else
                    {
                        mem.WriteU8(c.A0 + 13, (byte)c.V1);
                    }
                    {
                        c.A0 = mem.ReadU32(c.A0);
                    }
                    c.T0 = c.T0 + 1;
                    c.V0 = c.T0;
                    c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
                } while (c.V0 != 0);
            }
            // Returns the record after the last one filled; with a count of 0 this is A0 itself.
            c.V0 = c.A0;
            c.SP += 8;
            return;
        }

        /// <summary>
        /// Copies the halfword at the start of each of seven 4-byte slots, from 0x80097C00 to
        /// 0x80097C18, into seven consecutive halfwords at A0. A0 is left at A0+10 because the last
        /// store uses a +2 offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B4010(Context.CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31744);
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31748);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31752);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31756);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31760);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31764);
            c.A0 = c.A0 + 2;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31768);
            mem.WriteU16(c.A0 + 2, (ushort)c.V0);
            return;
        }

        /// <summary>
        /// Reverses func_us_801B4010: reads seven consecutive halfwords from A0 and stores each
        /// zero-extended as a full word into the same seven slots, which clears their upper halves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B4080(Context.CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 31744, c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 31748, c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 31752, c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 31756, c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 31760, c.V0);
            c.V0 = mem.ReadU16(c.A0);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 31764, c.V0);
            // Reads the seventh entry at A0+2 because A0 was not advanced after the sixth.
            c.V0 = mem.ReadU16(c.A0 + 2);
            c.At = 0x80090000u;
            mem.WriteU32(c.At + 31768, c.V0);
            return;
        }

        /// <summary>
        /// Writes seven halfwords at a 4-byte stride, A0 through A0+24. The first three are copied
        /// from slots 31772, 31776 and 31780. The last four are sums of slot 31672+4k and slot
        /// 31688+4k for k = 0..3, truncated to 16 bits on store (0xFFFF + 2 stores 1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B40F0(Context.CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31772);
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31776);
            c.A0 = c.A0 + 4;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31780);
            c.A0 = c.A0 + 4;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31672);
            c.V1 = 0x80090000u;
            c.V1 = mem.ReadU16(c.V1 + 31688);
            c.A0 = c.A0 + 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31676);
            c.V1 = 0x80090000u;
            c.V1 = mem.ReadU16(c.V1 + 31692);
            c.A0 = c.A0 + 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31680);
            c.V1 = 0x80090000u;
            c.V1 = mem.ReadU16(c.V1 + 31696);
            c.A0 = c.A0 + 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 31684);
            c.V1 = 0x80090000u;
            c.V1 = mem.ReadU16(c.V1 + 31700);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A0 + 4, (ushort)c.V0);
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B4194(Context.CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // In a 32-byte frame, the fifth argument (406) is stored at SP+16 as in the MIPS o32
            // convention. A0 passes through, A1=170, A2=176, and A3 is a word loaded from
            // 0x80181674. RA is saved at SP+24 because setting it for the call overwrites the
            // caller's return address.
            c.SP -= 32;
            c.V0 = 406;
            c.A1 = 170;
            c.A3 = 0x80180000u;
            c.A3 = mem.ReadU32(c.A3 + 5748);
            c.A2 = 176;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 16, c.V0);
            // Sets RA to the address after the call, as a jal would.
            c.RA = 0x801B41B8u;

            func_us_801B1064(c, m);
            // The record returned by func_us_801B1064 is kept in A2 for the return value and
            // starts the chain walk.
            c.A2 = c.V0;
            c.A0 = c.A2;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 5764;
            c.A1 = 0;
            // Runs exactly twice over the table at 0x80181684: the first record gets entries 0 and
            // 1 at +8/+10, the second gets entries 2 and 3. The next pointer is followed after
            // each record.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.V1);
                c.V1 = c.V1 + 2;
                c.A1 = c.A1 + 1;
                mem.WriteU16(c.A0 + 8, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1);
                mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
                {
                    c.A0 = mem.ReadU32(c.A0);
                }
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // Returns the first record, not the advanced chain pointer.
            c.V0 = c.A2;
            c.RA = mem.ReadU32(c.SP + 24);
            c.SP += 32;
            return;
        }
    }


}
