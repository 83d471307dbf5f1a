/*
 * Five routines work on the emulated registers in a CpuContext and on memory reached through a
 * PSMemory cast of the IMemory argument. They take inputs from registers and fixed addresses, and
 * leave results in memory or in V0. vmNoiseOn scales two 16-bit levels from a 172-byte record by
 * several byte factors and stores them for the slot in the low byte of A0. It then marks that
 * slot's 52-byte entry and sets its bit in one of two 16-bit masks, and vmNoiseOn2 does the same
 * with levels passed ready-made in A1 and A2. note2pitch, note2pitch2 and func_80023324 split a
 * note number into quotient and remainder by 12, read a halfword from a table with 16 entries per
 * remainder, and shift it by the quotient minus 5. Each loop calls Interrupts.Poll on every pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void vmNoiseOn(CpuContext c, IMemory m)
        {
            // All memory access below goes through PSMemory, so m must be one; the cast throws
            // InvalidCastException otherwise.
            PSMemory ps = (PSMemory)m;

            c.V1 = 2148073472u;
            // The low byte of this halfword selects a 4-byte pointer in the table at the same base
            // plus 31900. The high byte selects a 172-byte record within the block that pointer
            // addresses.
            c.V1 = ps.ReadU16((c.V1 + 30942u));
            // The slot index in A0 is parked in T2 because A0 is reused as scratch; it is read
            // back near the end.
            c.T2 = c.A0;
            c.A0 = c.V1 & 255u;
            c.A0 = c.A0 << 2;
            c.V1 = c.V1 >> 8;
            // The record offset is built from the high byte h by shifts and subtractions giving
            // 2h, 3h, 12h, 11h, 44h and 43h, and the shift below makes 172h. For example, h = 2
            // gives offset 344.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.At = 2148073472u;
            c.At = c.At + c.A0;
            c.V1 = ps.ReadU32((c.At + 31900u));
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            // The first level is the halfword at record offset 116, and the second is at 118. Each
            // is multiplied by 129 through the shift-and-add that follows, then by the byte at
            // base plus 30930.
            c.V1 = ps.ReadU16((c.V0 + 116u));
            c.A3 = 2148073472u;
            c.A3 = ps.ReadU8((c.A3 + 30930u));
            c.A0 = c.V1 << 7;
            c.A0 = c.A0 + c.V1;

            // Signed product; only LO is carried forward.
            long product1 = (long)(int)c.A0 * (long)(int)c.A3;
            c.LO = (uint)product1;
            c.HI = (uint)(product1 >> 32);
            c.V1 = c.LO;
            // A2 is the multiplier for an unsigned division by 127: take HI of the product, form
            // ((x - HI) >> 1) + HI, then shift right by 6. Example x = 127: HI = 1, (126 >> 1) + 1
            // = 64, and 64 >> 6 = 1.
            c.A2 = 33816576u;
            c.A2 = c.A2 | 2065u;

            ulong productU1 = (ulong)c.V1 * (ulong)c.A2;
            c.LO = (uint)productU1;
            c.HI = (uint)(productU1 >> 32);
            // The second level goes through the same steps, interleaved with the first. HI from
            // each division is copied out before the next multiply overwrites LO and HI.
            c.A0 = ps.ReadU16((c.V0 + 118u));
            c.A1 = c.HI;
            c.V0 = c.A0 << 7;
            c.T0 = c.V0 + c.A0;

            long product2 = (long)(int)c.T0 * (long)(int)c.A3;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.V0 = c.LO;

            ulong productU2 = (ulong)c.V0 * (ulong)c.A2;
            c.LO = (uint)productU2;
            c.HI = (uint)(productU2 >> 32);
            // This finishes the first division except for its final >> 6, which is applied where
            // A1 is next used.
            c.V1 = c.V1 - c.A1;
            c.V1 = c.V1 >> 1;
            c.A1 = c.A1 + c.V1;
            c.V1 = c.HI;
            c.A3 = 2148073472u;
            // Both levels are next multiplied by the byte at base plus 30933 and divided by 127
            // again. Example: record value 127 with both bytes at 127 gives 127*129 = 16383, then
            // 16383*127/127 = 16383, and the same again, so full scale keeps 16383.
            c.A3 = ps.ReadU8((c.A3 + 30933u));
            c.A0 = c.A1 >> 6;

            long product3 = (long)(int)c.A0 * (long)(int)c.A3;
            c.LO = (uint)product3;
            c.HI = (uint)(product3 >> 32);
            c.A0 = c.LO;

            ulong productU3 = (ulong)c.A0 * (ulong)c.A2;
            c.LO = (uint)productU3;
            c.HI = (uint)(productU3 >> 32);
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 >> 1;
            c.A1 = c.HI;
            c.V1 = c.V1 + c.V0;
            c.T0 = c.V1 >> 6;

            long product4 = (long)(int)c.T0 * (long)(int)c.A3;
            c.LO = (uint)product4;
            c.HI = (uint)(product4 >> 32);
            c.V1 = c.LO;

            ulong productU4 = (ulong)c.V1 * (ulong)c.A2;
            c.LO = (uint)productU4;
            c.HI = (uint)(productU4 >> 32);
            c.V0 = 2147680256u;
            // The pointer comes from the word at 2147680256 plus 12048. Its halfword at offset 426
            // is kept in T1 and rewritten later.
            c.V0 = ps.ReadU32((c.V0 + 12048u));
            // SP drops by 8 here and is raised by 8 at the end, so the caller sees it unchanged.
            c.SP = c.SP - 8u;
            c.T1 = ps.ReadU16((c.V0 + 426u));
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 >> 1;
            c.A1 = c.A1 + c.A0;
            c.A2 = 2148073472u;
            c.A2 = ps.ReadU8((c.A2 + 30934u));
            c.V0 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.T0 = c.V0 >> 6;
            // The byte at base plus 30934 splits at 64. A value of 64 or above scales the first
            // level by (127 - value) and leaves the second. A value below 64 scales the second
            // level by the value and leaves the first. Each scaled product is then divided by 63.
            c.V0 = (uint)(c.A2 < 64u ? 1 : 0);

            if (c.V0 == 0u)
            {
                c.A0 = c.A1 >> 6;
                c.V0 = 127u;
                c.V0 = c.V0 - c.A2;

                long product5 = (long)(int)c.A0 * (long)(int)c.V0;
                c.LO = (uint)product5;
                c.HI = (uint)(product5 >> 32);
                c.V1 = c.LO;
                // Division by 63: take HI, form ((x - HI) >> 1) + HI, then shift right by 5.
                // Example x = 126: HI = 2, (124 >> 1) + 2 = 64, and 64 >> 5 = 2. A value of 127
                // makes the factor 0, so the first level becomes 0.
                c.V0 = 68157440u;
                c.V0 = c.V0 | 16645u;

                ulong productU5 = (ulong)c.V1 * (ulong)c.V0;
                c.LO = (uint)productU5;
                c.HI = (uint)(productU5 >> 32);
                c.A3 = c.T0;
                c.V0 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.A1 = c.V0 >> 5;
            }
            else
            {
                c.A0 = c.A1 >> 6;

                // Example: value 32 gives the second level times 32/63, about half of it; value 0
                // gives 0.
                long product6 = (long)(int)c.T0 * (long)(int)c.A2;
                c.LO = (uint)product6;
                c.HI = (uint)(product6 >> 32);
                c.V0 = c.LO;
                c.V1 = 68157440u;
                c.V1 = c.V1 | 16645u;

                ulong productU6 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)productU6;
                c.HI = (uint)(productU6 >> 32);
                c.A1 = c.A0;
                c.V1 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 + c.V0;
                c.A3 = c.V1 >> 5;
            }

            c.A2 = 2148073472u;
            // The second scaling uses the byte at base plus 30931 with the same split at 64 and
            // the same division by 63. The levels stay in A1 and A3.
            c.A2 = ps.ReadU8((c.A2 + 30931u));
            c.V0 = (uint)(c.A2 < 64u ? 1 : 0);

            if (c.V0 == 0u)
            {
                long product7 = (long)(int)c.A3 * (long)(int)c.A2;
                c.LO = (uint)product7;
                c.HI = (uint)(product7 >> 32);
                c.V0 = 127u;
                c.V0 = c.V0 - c.A2;

                long product8 = (long)(int)c.A1 * (long)(int)c.V0;
                c.LO = (uint)product8;
                c.HI = (uint)(product8 >> 32);
                c.V1 = c.LO;
                c.V0 = 68157440u;
                c.V0 = c.V0 | 16645u;

                ulong productU8 = (ulong)c.V1 * (ulong)c.V0;
                c.LO = (uint)productU8;
                c.HI = (uint)(productU8 >> 32);
                c.V0 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.A1 = c.V0 >> 5;
            }
            else
            {
                long product9 = (long)(int)c.A3 * (long)(int)c.A2;
                c.LO = (uint)product9;
                c.HI = (uint)(product9 >> 32);
                c.V0 = c.LO;
                c.V1 = 68157440u;
                c.V1 = c.V1 | 16645u;

                ulong productU9 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)productU9;
                c.HI = (uint)(productU9 >> 32);
                c.V1 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 + c.V0;
                c.A3 = c.V1 >> 5;
            }

            c.A2 = 2148073472u;
            // The third scaling uses the byte at base plus 30925 with the same rule.
            c.A2 = ps.ReadU8((c.A2 + 30925u));
            c.V0 = (uint)(c.A2 < 64u ? 1 : 0);

            if (c.V0 == 0u)
            {
                long product10 = (long)(int)c.A2 * (long)(int)c.A3;
                c.LO = (uint)product10;
                c.HI = (uint)(product10 >> 32);
                c.V0 = 127u;
                c.V0 = c.V0 - c.A2;

                long product11 = (long)(int)c.A1 * (long)(int)c.V0;
                c.LO = (uint)product11;
                c.HI = (uint)(product11 >> 32);
                c.V1 = c.LO;
                c.V0 = 68157440u;
                c.V0 = c.V0 | 16645u;

                ulong productU11 = (ulong)c.V1 * (ulong)c.V0;
                c.LO = (uint)productU11;
                c.HI = (uint)(productU11 >> 32);
                c.V0 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.A1 = c.V0 >> 5;
            }
            else
            {
                long product12 = (long)(int)c.A2 * (long)(int)c.A3;
                c.LO = (uint)product12;
                c.HI = (uint)(product12 >> 32);
                c.V0 = c.LO;
                c.V1 = 68157440u;
                c.V1 = c.V1 | 16645u;

                ulong productU12 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)productU12;
                c.HI = (uint)(productU12 >> 32);
                c.V1 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 + c.V0;
                c.A3 = c.V1 >> 5;
            }

            c.V1 = 2147942400u;
            // This is a signed halfword at 2147942400 minus 17672. When it equals 1, both levels
            // are set to the larger of the two; otherwise they keep their separate values.
            c.V1 = (uint)(short)ps.ReadU16((c.V1 - 17672u));
            c.V0 = 1u;

            if (c.V1 != c.V0)
            {
                c.V0 = (uint)(c.A1 < c.A3 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(c.A1 < c.A3 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A1 = c.A3;
                }
                else
                {
                    c.A3 = c.A1;
                }
            }

            c.V0 = 2148073472u;
            // The difference of the bytes at base plus 30922 and 30936, cut to 6 bits, replaces
            // bits 8 to 13 of the halfword saved in T1. The mask 49407 keeps bits 0 to 7 and 14 to
            // 15. Example: 70 - 4 = 66, and 66 & 63 = 2, which puts 512 into those bits.
            c.V0 = ps.ReadU8((c.V0 + 30922u));
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU8((c.V1 + 30936u));
            c.A0 = c.T1 & 49407u;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 & 63u;
            c.V0 = c.V0 << 8;
            c.T1 = c.A0 | c.V0;
            c.V1 = 2147680256u;
            c.V1 = ps.ReadU32((c.V1 + 12048u));
            // The slot index s comes back from T2. Per-slot halfwords are 16 bytes apart, with the
            // second level at -18798 and the first at -18800 from 2147745792 plus 16*s. A flag
            // byte per slot at -18416 plus s gets its low two bits set.
            c.A0 = c.T2 & 255u;
            ps.WriteU16((c.V1 + 426u), (ushort)(c.T1));
            c.V1 = c.A0 << 4;
            c.At = 2147745792u;
            c.At = c.At + c.V1;
            ps.WriteU16((c.At - 18798u), (ushort)(c.A3));
            c.At = 2147745792u;
            c.At = c.At + c.A0;
            c.V0 = ps.ReadU8((c.At - 18416u));
            c.At = 2147745792u;
            c.At = c.At + c.V1;
            ps.WriteU16((c.At - 18800u), (ushort)(c.A1));
            c.V0 = c.V0 | 3u;
            c.At = 2147745792u;
            c.At = c.At + c.A0;
            ps.WriteU8((c.At - 18416u), (byte)(c.V0));
            // Slots 0 to 15 set bit s in A3 and clear A2. Slots 16 and up set bit s - 16 in A2 and
            // clear A3, with the shift count masked to 5 bits. Example s = 18: A3 = 0 and A2 = 4.
            c.V0 = (uint)(c.A0 < 16u ? 1 : 0);

            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                c.A3 = 0u;
                c.V1 = c.A0 - 16u;
                c.A2 = c.V0 << ((int)(c.V1 & 31u));
            }
            else
            {
                c.V0 = 1u;
                c.A3 = c.V0 << ((int)(c.A0 & 31u));
                c.A2 = 0u;
            }

            // Entries of 52 bytes start at 2147745792 plus 52*s, built as 13 times s, times 4. The
            // halfword at offset -18388 of slot s is set to 10. Example s = 3: offset 156.
            c.V1 = c.T2 & 255u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A0 = 2148007936u;
            // The loop count is the byte at 2148007936 plus 28648; when it is 0 the loop is
            // skipped.
            c.A0 = ps.ReadU8((c.A0 + 28648u));
            c.V1 = 10u;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            ps.WriteU16((c.At - 18388u), (ushort)(c.V1));

            if (c.A0 == 0u)
            {
                c.A1 = 0u;
            }
            else
            {
                c.A1 = 0u;
                c.V1 = c.A1 << 16;
                // The loop keeps only bit 0 of the byte at -18365 in each of the first count
                // entries. The paired shift-left-16 and arithmetic shift-right-16 keep the counter
                // a signed 16-bit value. The count is re-read on every pass.
                while (true)
                {
                    Interrupts.Poll(c, ps);
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = c.A1 + 1u;
                    c.A1 = c.V1;
                    c.At = 2147745792u;
                    c.At = c.At + c.V0;
                    c.A0 = ps.ReadU8((c.At - 18365u));
                    c.V1 = c.V1 << 16;
                    c.A0 = c.A0 & 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.V0;
                    ps.WriteU8((c.At - 18365u), (byte)(c.A0));
                    c.V0 = 2148007936u;
                    c.V0 = ps.ReadU8((c.V0 + 28648u));
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V1 == 0u)
                    {
                        break;
                    }
                    c.V1 = c.A1 << 16;
                }
                c.V1 = c.A1 << 16;
            }

            // After the sweep, the byte at -18365 of slot s itself is set to 2, whether or not s
            // was below the count.
            c.V1 = c.T2 & 255u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2u;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            ps.WriteU8((c.At - 18365u), (byte)(c.V1));
            c.V1 = 2147745792u;
            // The two slot masks are ORed into the halfwords at 2147745792 minus 16936 (slots 0 to
            // 15) and minus 16932 (slots 16 and up). They are also cleared from the halfwords at
            // 2148139008 minus 30568 and minus 30564.
            c.V1 = ps.ReadU16((c.V1 - 16936u));
            c.A0 = 2147745792u;
            c.A0 = ps.ReadU16((c.A0 - 16932u));
            c.V0 = 2148139008u;
            c.V0 = ps.ReadU16((c.V0 - 30568u));
            c.V1 = c.A3 | c.V1;
            c.A0 = c.A2 | c.A0;
            c.At = 2147745792u;
            ps.WriteU16((c.At - 16936u), (ushort)(c.V1));
            // ~(0 | x) is a bitwise NOT. The upper 16 bits become ones, but only the low 16 bits
            // reach memory.
            c.V1 = ~(0u | c.V1);
            c.V0 = c.V0 & c.V1;
            c.At = 2147745792u;
            ps.WriteU16((c.At - 16932u), (ushort)(c.A0));
            c.A0 = ~(0u | c.A0);
            c.At = 2148139008u;
            ps.WriteU16((c.At - 30568u), (ushort)(c.V0));
            c.V0 = 2148139008u;
            c.V0 = ps.ReadU16((c.V0 - 30564u));
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU8((c.V1 + 30940u));
            c.V0 = c.V0 & c.A0;
            // When bit 2 (value 4) of the byte at 2148073472 plus 30940 is clear, the slot's bits
            // are cleared in the halfwords at minus 16924 and minus 16920; when it is set, they
            // are set there.
            c.V1 = c.V1 & 4u;
            c.At = 2148139008u;
            ps.WriteU16((c.At - 30564u), (ushort)(c.V0));

            if (c.V1 == 0u)
            {
                c.V1 = ~(0u | c.A3);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU16((c.V0 - 16924u));
                c.V0 = c.V0 & c.V1;
                c.At = 2147745792u;
                ps.WriteU16((c.At - 16924u), (ushort)(c.V0));
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU16((c.V0 - 16920u));
                c.V1 = ~(0u | c.A2);
                c.V0 = c.V0 & c.V1;
                c.At = 2147745792u;
                ps.WriteU16((c.At - 16920u), (ushort)(c.V0));
            }
            else
            {
                c.V1 = ~(0u | c.A3);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU16((c.V0 - 16924u));
                c.V1 = 2147745792u;
                c.V1 = ps.ReadU16((c.V1 - 16920u));
                c.V0 = c.A3 | c.V0;
                c.V1 = c.A2 | c.V1;
                c.At = 2147745792u;
                ps.WriteU16((c.At - 16924u), (ushort)(c.V0));
                c.At = 2147745792u;
                ps.WriteU16((c.At - 16920u), (ushort)(c.V1));
            }

            c.V0 = 2147680256u;
            // Both masks are written to offsets 404 and 406 of the structure addressed by the
            // pointer at 2147680256 plus 12048. This overwrites the old values rather than ORing
            // into them.
            c.V0 = ps.ReadU32((c.V0 + 12048u));
            ps.WriteU16((c.V0 + 404u), (ushort)(c.A3));
            ps.WriteU16((c.V0 + 406u), (ushort)(c.A2));
            c.SP = c.SP + 8u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void vmNoiseOn2(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            // The slot index arrives in A0 and is kept in A3. The two levels arrive ready-made,
            // and there is no scaling: A2 is stored at -18798 and A1 at -18800 from 2147745792
            // plus 16*s.
            c.A3 = c.A0;
            c.A0 = c.A3 & 255u;
            c.V0 = c.A0 << 4;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            ps.WriteU16((c.At - 18798u), (ushort)(c.A2));
            c.At = 2147745792u;
            c.At = c.At + c.A0;
            c.V1 = ps.ReadU8((c.At - 18416u));
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            ps.WriteU16((c.At - 18800u), (ushort)(c.A1));
            // The mask split is the same as in vmNoiseOn, here into T0 for slots 0 to 15 and A2
            // for 16 and up. A2 can be reused because its level was already stored above.
            c.V0 = (uint)(c.A0 < 16u ? 1 : 0);
            c.V1 = c.V1 | 3u;
            c.At = 2147745792u;
            c.At = c.At + c.A0;
            ps.WriteU8((c.At - 18416u), (byte)(c.V1));

            if (c.V0 == 0u)
            {
                // SP drops by 8 in both branches and is restored at the end.
                c.SP = c.SP - 8u;
                c.T0 = 0u;
                c.V1 = c.A0 - 16u;
                c.V0 = 1u;
                c.A2 = c.V0 << ((int)(c.V1 & 31u));
            }
            else
            {
                c.SP = c.SP - 8u;
                c.V0 = 1u;
                c.T0 = c.V0 << ((int)(c.A0 & 31u));
                c.A2 = 0u;
            }

            // This uses the same 52-byte entry stride, and the same value 10 at -18388, as
            // vmNoiseOn.
            c.V1 = c.A3 & 255u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A0 = 2148007936u;
            c.A0 = ps.ReadU8((c.A0 + 28648u));
            c.V1 = 10u;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            ps.WriteU16((c.At - 18388u), (ushort)(c.V1));

            if (c.A0 == 0u)
            {
                c.A1 = 0u;
            }
            else
            {
                c.A1 = 0u;
                // Here the counter is kept as an unsigned 16-bit value with & 65535 and compared
                // unsigned with the count byte. For counts 0 to 255 it behaves like the signed
                // loop in vmNoiseOn.
                c.V1 = c.A1 & 65535u;
                while (true)
                {
                    Interrupts.Poll(c, ps);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.At = 2147745792u;
                    c.At = c.At + c.V0;
                    c.V1 = ps.ReadU8((c.At - 18365u));
                    c.A1 = c.A1 + 1u;
                    c.V1 = c.V1 & 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.V0;
                    ps.WriteU8((c.At - 18365u), (byte)(c.V1));
                    c.V1 = 2148007936u;
                    c.V1 = ps.ReadU8((c.V1 + 28648u));
                    c.V0 = c.A1 & 65535u;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V1 = c.A1 & 65535u;
                }
                c.V1 = c.A1 & 65535u;
            }

            c.V1 = c.A3 & 255u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2u;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            // This also zeroes the halfword at -18390 of the slot's entry, which vmNoiseOn leaves
            // alone.
            ps.WriteU8((c.At - 18365u), (byte)(c.V1));
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU16((c.V1 - 16936u));
            c.A0 = 2147745792u;
            c.A0 = ps.ReadU16((c.A0 - 16932u));
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            ps.WriteU16((c.At - 18390u), (ushort)(0));
            // The mask updates match vmNoiseOn, but this method does not touch the halfword at
            // offset 426 or the halfwords at minus 16924 and minus 16920.
            c.V0 = 2148139008u;
            c.V0 = ps.ReadU16((c.V0 - 30568u));
            c.V1 = c.T0 | c.V1;
            c.A0 = c.A2 | c.A0;
            c.At = 2147745792u;
            ps.WriteU16((c.At - 16936u), (ushort)(c.V1));
            c.V1 = ~(0u | c.V1);
            c.V0 = c.V0 & c.V1;
            c.At = 2147745792u;
            ps.WriteU16((c.At - 16932u), (ushort)(c.A0));
            c.A0 = ~(0u | c.A0);
            c.At = 2148139008u;
            ps.WriteU16((c.At - 30568u), (ushort)(c.V0));
            c.V0 = 2148139008u;
            c.V0 = ps.ReadU16((c.V0 - 30564u));
            c.V1 = 2147680256u;
            c.V1 = ps.ReadU32((c.V1 + 12048u));
            c.V0 = c.V0 & c.A0;
            c.At = 2148139008u;
            ps.WriteU16((c.At - 30564u), (ushort)(c.V0));
            // The masks are written to offsets 404 and 406 of the same pointed-to structure.
            ps.WriteU16((c.V1 + 404u), (ushort)(c.T0));
            ps.WriteU16((c.V1 + 406u), (ushort)(c.A2));
            c.SP = c.SP + 8u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void note2pitch(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            // A1 is the multiplier for a signed division by 12: take HI of the product, shift it
            // right once, then subtract the sign of the dividend. Example n = 65: HI = 10, 10 >> 1
            // = 5, so the quotient is 5.
            c.A1 = 715784192u;
            c.A1 = c.A1 | 43691u;
            c.V0 = 2148073472u;
            c.V0 = ps.ReadU8((c.V0 + 30922u));
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU8((c.V1 + 30936u));
            c.V0 = c.V0 + 60u;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            // The note is n = byte at base plus 30922, plus 60, minus byte at base plus 30936. It
            // is sign-extended from 16 bits, so it may be negative.
            c.A0 = (uint)((int)c.V0 >> 16);

            long product = (long)(int)c.A0 * (long)(int)c.A1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU8((c.V1 + 30937u));
            // V0 becomes -1 for a negative n and 0 otherwise. Subtracting it adds 1 to the
            // quotient of a negative n, so the division rounds toward zero.
            c.V0 = (uint)((int)c.V0 >> 31);
            // A2 is the byte at base plus 30937 divided by 8, clamped to 15 below. It picks one of
            // the 16 entries for each remainder; for example, 200 gives 25, which is clamped to
            // 15.
            c.A2 = c.V1 >> 3;
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.A1 = c.V1 - c.V0;
            // The remainder is r = n - 12q, with 12q built as (2q + q) << 2. For n = 65: q = 5 and
            // r = 5.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 - c.V0;
            c.V0 = (uint)(c.A2 < 16u ? 1 : 0);

            if (c.V0 != 0u)
            {
                c.V0 = c.A0 << 16;
            }
            else
            {
                c.V0 = c.A0 << 16;
                c.A2 = 15u;
            }

            // The index is r*16 + A2, doubled for halfword entries, into the table at 2147680256
            // plus 12052. For n = 65 and A2 = 0: index 80, byte offset 160.
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.A2 + c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2147680256u;
            c.At = c.At + c.V0;
            c.V1 = ps.ReadU16((c.At + 12052u));
            // The shift is s = q - 5, sign-extended from 16 bits. A positive s shifts the entry
            // left. A negative s shifts it right after masking to 16 bits, so the arithmetic shift
            // acts as a logical one. Zero leaves it as is. For example, q = 5 uses the entry
            // unchanged and q = 7 multiplies it by 4.
            c.V0 = c.A1 - 5u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);

            if ((int)c.V0 > 0)
            {
                c.V1 = c.V1 << ((int)(c.V0 & 31u));
            }
            else if ((int)c.V0 < 0)
            {
                c.V1 = c.V1 & 65535u;
                c.V0 = 0u - c.V0;
                c.V1 = (uint)((int)c.V1 >> ((int)(c.V0 & 31u)));
            }

            // The result is returned in V0, cut to 16 bits, so a left shift can drop high bits.
            c.V0 = c.V1 & 65535u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void note2pitch2(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            // This selects a 32-byte record. Its index is the byte at base plus 30932 plus 16
            // times the byte at base plus 30927, and the record lies at that index times 32 past
            // the pointer read from 2147942400 minus 13368.
            c.V0 = 2148073472u;
            c.V0 = ps.ReadU8((c.V0 + 30927u));
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU8((c.V1 + 30932u));
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 + c.V0;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 13368u));
            c.V1 = c.V1 << 5;
            c.V1 = c.V1 + c.V0;
            c.V0 = ps.ReadU8((c.V1 + 5u));
            c.A1 = c.A1 & 65535u;
            // The caller's A1, taken as 16 bits, is added to the record's byte at offset 5 to form
            // a fine value.
            c.V0 = c.A1 + c.V0;

            if ((int)c.V0 >= 0)
            {
                // The note in A0 moves to T0 because A0 is reused for the division multiplier.
                c.T0 = c.A0;
            }
            else
            {
                c.T0 = c.A0;
                c.V0 = c.V0 + 7u;
            }

            // The fine step is f = sum / 8. When f is 16 or more, the note is carried up by one
            // and f - 16 becomes the entry. Example: A1 = 100 with byte 28 gives 128 / 8 = 16, so
            // A2 = 1 and A3 = 0.
            c.A1 = (uint)((int)c.V0 >> 3);
            c.A3 = c.A1;
            c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);

            if (c.V0 != 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A2 = 1u;
                c.A3 = c.A1 - 16u;
            }

            c.A0 = 715784192u;
            c.A0 = c.A0 | 43691u;
            // The note is n = A0 + 60 - the record's byte at offset 4 + the carry, sign-extended
            // from 16 bits and then split by 12 as in note2pitch.
            c.V1 = ps.ReadU8((c.V1 + 4u));
            c.V0 = c.T0 + 60u;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.A2 + c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);

            long product = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 1);
            c.A0 = c.A0 - c.V0;
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 16;
            // The index is r*16 + A3, sign-extended. A3 has no clamp here; it lies in 0 to 15 when
            // f is below 32.
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            // The shift s = q - 5 is applied as in note2pitch, and the 16-bit result is returned
            // in V0.
            c.A0 = c.A0 - 5u;
            c.A0 = c.A0 << 16;
            c.V0 = (uint)((int)c.A0 >> 16);
            c.At = 2147680256u;
            c.At = c.At + c.V1;
            c.V1 = ps.ReadU16((c.At + 12052u));

            if ((int)c.V0 > 0)
            {
                c.V1 = c.V1 << ((int)(c.V0 & 31u));
            }
            else if ((int)c.V0 < 0)
            {
                c.V1 = c.V1 & 65535u;
                c.V0 = 0u - c.V0;
                c.V1 = (uint)((int)c.V1 >> ((int)(c.V0 & 31u)));
            }

            c.V0 = c.V1 & 65535u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80023324(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            // With V0 = 2q and A0 = q on entry, as note2pitch2 has them at the matching step, V1 -
            // 4*(V0 + A0) is V1 - 12q. That is the remainder of V1 by 12.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 12);
            // A3 is the table column; it is sign-extended from 16 bits and added to r*16.
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            // The shift A0 - 5 and the 16-bit result work as in note2pitch. LO and HI are not
            // touched here.
            c.A0 = c.A0 - 5u;
            c.A0 = c.A0 << 16;
            c.V0 = (uint)((int)c.A0 >> 16);
            c.At = 2147680256u;
            c.At = c.At + c.V1;
            c.V1 = ps.ReadU16((c.At + 12052u));

            if ((int)c.V0 > 0)
            {
                c.V1 = c.V1 << ((int)(c.V0 & 31u));
            }
            else if ((int)c.V0 < 0)
            {
                c.V1 = c.V1 & 65535u;
                c.V0 = 0u - c.V0;
                c.V1 = (uint)((int)c.V1 >> ((int)(c.V0 & 31u)));
            }

            c.V0 = c.V1 & 65535u;
        }
    }
}
