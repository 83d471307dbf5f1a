/*
 * Three routines work on shared tables in emulated memory, passing their inputs and results
 * through CpuContext registers. SpuVmAlloc picks an index in a table of 52-byte records and
 * returns it in V0. SpuVmKeyOnNow and SpuVmDoAllocate both take their index from the signed
 * halfword at 0x80090000+30946. SpuVmKeyOnNow derives two levels from several byte settings, fills
 * that index's 16-byte slot and record, and updates pairs of 16-bit bit masks. SpuVmDoAllocate
 * clears the index's bit in sixteen words and fills more of the same slot and flag byte from
 * lookup tables.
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
        public static void SpuVmAlloc(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if the memory object is any other IMemory type.
            PSMemory ram = (PSMemory)m;
            // Opens a 40-byte frame that saves S0 at SP+32 and RA at SP+36; both are restored from
            // there just before the frame is released, so callers see S0 and RA unchanged.
            c.SP = c.SP - 40u;
            ram.WriteU32(c.SP + 32u, c.S0);
            // 99 in S0 means no free record was found, and T1 starts at 99 as the best-candidate
            // index. T3 starts at 65535 so the first tie on the +24 value is won by any +6 value
            // below 65535. T2 counts candidates.
            c.S0 = 99u;
            c.T3 = 65535u;
            c.T2 = 0u;
            c.T0 = 0u;
            c.T1 = 99u;
            // The byte at 0x80080000+28648 is the record count; when it is zero the scan is
            // skipped.
            c.V0 = ram.ReadU8(0x80080000u + 28648u);
            // T4 is the threshold for the +24 value; a record must be strictly lower, or equal, to
            // become a candidate.
            c.T4 = ram.ReadU8(0x80090000u + 30935u);
            c.A3 = 0u;
            ram.WriteU32(c.SP + 36u, c.RA);
            if (c.V0 != 0u)
            {
                c.V0 = c.A3 & 255u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Records are 52 bytes from base 0x80040000-18392, so -18365 is +27, -18386 is
                    // +6, -18368 is +24 and -18390 is +2; index 2 starts at 0x80040000+104-18392.
                    c.V1 = c.V0 * 52u;
                    c.At = 0x80040000u + c.V1;
                    c.V0 = ram.ReadU8(c.At - 18365u);
                    // A record with both byte +27 and halfword +6 at zero is taken at once and the
                    // scan stops there.
                    if (c.V0 == 0u)
                    {
                        c.At = 0x80040000u + c.V1;
                        c.V0 = ram.ReadU16(c.At - 18386u);
                        if (c.V0 == 0u)
                        {
                            c.S0 = c.A3;
                            break;
                        }
                    }
                    c.V0 = c.A3 & 255u;

                    c.V1 = c.V0 * 52u;
                    c.At = 0x80040000u + c.V1;
                    // The +24 halfword is sign-extended and compared signed with the low 16 bits
                    // of T4.
                    c.A2 = (uint)(short)ram.ReadU16(c.At - 18368u);
                    c.A0 = c.T4 & 65535u;
                    c.V0 = (uint)((int)c.A2 < (int)c.A0 ? 1 : 0);
                    c.A1 = c.A2;
                    // A strictly lower value replaces the best candidate, lowers the threshold to
                    // that value and resets T2 to 1, so earlier ties no longer count.
                    if (c.V0 != 0u)
                    {
                        c.T4 = c.A1;
                        c.T1 = c.A3;
                        c.At = 0x80040000u + c.V1;
                        c.T3 = ram.ReadU16(c.At - 18386u);
                        c.T0 = ram.ReadU16(c.At - 18390u);
                        c.T2 = 1u;
                    }
                    else if (c.A2 != c.A0)
                    {
                        c.A1 = c.T3 & 65535u;
                    }
                    else
                    {
                        // On an equal +24 value, the record with the smaller unsigned +6 halfword
                        // wins; T2 is incremented whether or not it wins.
                        c.A1 = c.T3 & 65535u;
                        c.At = 0x80040000u + c.V1;
                        c.A0 = ram.ReadU16(c.At - 18386u);
                        c.V0 = (uint)(c.A0 < c.A1 ? 1 : 0);
                        c.T2 = c.T2 + 1u;
                        if (c.V0 != 0u)
                        {
                            c.At = 0x80040000u + c.V1;
                            c.T0 = ram.ReadU16(c.At - 18390u);
                            c.T3 = c.A0;
                            c.T1 = c.A3;
                        }
                        else if (c.A0 == c.A1)
                        {
                            c.At = 0x80040000u + c.V1;
                            // If +6 also ties, the larger signed +2 halfword wins, so the record
                            // whose +2 counter has risen furthest is preferred.
                            c.V0 = (uint)(short)ram.ReadU16(c.At - 18390u);
                            c.V1 = c.V0;
                            c.V0 = (uint)((int)c.T0 < (int)c.V0 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.T0 = c.V1;
                                c.T1 = c.A3;
                            }
                        }
                    }

                    // A3 grows as a full uint, but only its low byte is compared with the count,
                    // which is reread from memory on every pass.
                    c.A3 = c.A3 + 1u;
                    c.V1 = ram.ReadU8(0x80080000u + 28648u);
                    c.V0 = c.A3 & 255u;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V0 = c.A3 & 255u;
                }
                c.V0 = c.A3 & 255u;
            }

            c.V1 = c.S0 & 255u;
            c.V0 = 99u;
            // With a free record, S0 already holds its index. Otherwise the best candidate in T1
            // is used, but if T2 is still zero no record met the threshold and S0 becomes the
            // count.
            if (c.V1 != c.V0)
            {
                c.V0 = c.T2 & 255u;
            }
            else
            {
                c.V0 = c.T2 & 255u;
                c.S0 = c.T1;
                if (c.V0 == 0u)
                {
                    c.S0 = ram.ReadU8(0x80080000u + 28648u);
                }
            }

            // An index that is not below the count means nothing was chosen, and the count itself
            // is returned; an empty table returns 0.
            c.A0 = ram.ReadU8(0x80080000u + 28648u);
            c.V0 = c.S0 & 255u;
            c.V0 = (uint)(c.V0 < c.A0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                if (c.A0 != 0u)
                {
                    // Every record's +2 halfword is incremented, 16-bit wrapping, before the
                    // chosen one is touched.
                    c.A1 = 0x80040000u - 18392u;
                    c.V1 = c.A3 & 255u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = c.V1 * 52u;
                        c.A3 = c.A3 + 1u;
                        c.At = 0x80040000u + c.V0;
                        c.V1 = ram.ReadU16(c.At - 18390u);
                        c.V0 = c.V0 + c.A1;
                        c.V1 = c.V1 + 1u;
                        ram.WriteU16(c.V0 + 2u, (ushort)c.V1);
                        c.V0 = c.A3 & 255u;
                        c.V0 = (uint)(c.V0 < c.A0 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V1 = c.A3 & 255u;
                    }
                    c.V1 = c.A3 & 255u;
                }

                c.V1 = c.S0 & 255u;
                c.V0 = c.V1 * 52u;
                c.At = 0x80040000u + c.V0;
                // Zeroing the chosen record's +2 after the increments leaves it at 0 while every
                // other record gained 1, which is what the +2 tie-break later compares.
                ram.WriteU16(c.At - 18390u, (ushort)0);
                c.V1 = ram.ReadU8(0x80090000u + 30935u);
                // The threshold byte at 0x80090000+30935 becomes the chosen record's +24 value.
                ram.WriteU16(c.At - 18368u, (ushort)c.V1);
                c.V1 = ram.ReadU8(c.At - 18365u);
                // Only a record whose +27 byte is 2 triggers SpuSetNoiseVoice, called with A0 = 0
                // and A1 = 0x00FFFFFF; RA is set to a fixed return address for the callee's
                // register view.
                if (c.V1 == 2u)
                {
                    c.V0 = c.S0 & 255u;
                    c.A1 = 0x00FFFFFFu;
                    c.A0 = 0u;
                    c.RA = 0x8002245Cu;
                    SpuSetNoiseVoice(c, m);
                }
            }
            // The chosen index, or the count when nothing was chosen, is returned in V0.
            c.V0 = c.S0 & 255u;

            c.RA = ram.ReadU32(c.SP + 36u);
            c.S0 = ram.ReadU32(c.SP + 32u);
            c.SP = c.SP + 40u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmKeyOnNow(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;

            // Mult and Multu put the 64-bit signed or unsigned product into LO and HI. Later steps
            // read HI after a multiply, so the order of these calls matters.
            static void Mult(CpuContext ctx, uint x, uint y)
            {
                long product = (long)(int)x * (long)(int)y;
                ctx.LO = (uint)product;
                ctx.HI = (uint)(product >> 32);
            }

            static void Multu(CpuContext ctx, uint x, uint y)
            {
                ulong product = (ulong)x * (ulong)y;
                ctx.LO = (uint)product;
                ctx.HI = (uint)(product >> 32);
            }

            c.V0 = ram.ReadU32(0x80070000u - 15424u);
            // The byte at +24 of the record pointed to by the word at 0x80070000-15424 is
            // multiplied by 16383 (shift by 14, minus itself), then by the byte at
            // 0x80090000+30924.
            c.V1 = ram.ReadU8(c.V0 + 24u);
            c.A0 = ram.ReadU8(0x80090000u + 30924u);
            c.V0 = c.V1 << 14;
            c.V0 = c.V0 - c.V1;
            Mult(c, c.A0, c.V0);
            c.V1 = c.LO;
            c.V0 = 0x82061029u;
            // Takes the high word of the product with a constant, adds the value and shifts
            // arithmetically by 13. Subtracting the sign bit (V1 >> 31 is 1 for a negative value)
            // makes negative results round toward zero.
            Mult(c, c.V1, c.V0);
            c.A0 = ram.ReadU8(0x80090000u + 30930u);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 13);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.A2 = c.V0 - c.V1;
            Mult(c, c.A2, c.A0);
            c.V1 = c.LO;
            c.V0 = ram.ReadU8(0x80090000u + 30933u);
            Mult(c, c.V1, c.V0);
            c.V1 = c.LO;
            c.V0 = 0x040C2051u;
            // The result is then multiplied by the bytes at 30930 and 30933. For the unsigned
            // high-word step the shift input is hi + (value - hi)/2, which keeps the sum within 32
            // bits.
            Multu(c, c.V1, c.V0);
            c.SP = c.SP - 16u;
            c.V0 = (uint)(short)ram.ReadU16(0x80090000u + 30946u);
            // T0 keeps the caller's A1, which is stored into the slot and record later, and T1 is
            // the index times 8.
            c.T0 = c.A1;
            c.T1 = c.V0 << 3;
            c.V0 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.A3 = c.V0 >> 13;
            // The halfword at 30942 splits in two: its low byte times 4 selects a pointer from the
            // table at 0x80090000+31900, and its high byte times 172 is added to that pointer.
            c.V1 = ram.ReadU16(0x80090000u + 30942u);
            c.A0 = c.V1 & 255u;
            c.A0 = c.A0 << 2;
            c.V1 = c.V1 << 16;
            c.A1 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 24;
            c.V0 = c.V1 * 43u;
            c.At = 0x80090000u + c.A0;
            c.V1 = ram.ReadU32(c.At + 31900u);
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = 33u;
            c.A2 = c.A3;
            // When the sign-extended halfword is 33, no per-record scaling is done and both levels
            // keep the same value.
            if (c.A1 != c.V0)
            {
                // The halfwords at +116 and +118 of the selected record scale A2 and A3
                // separately, each reduced by the same high-word pattern and a shift by 6.
                c.V0 = ram.ReadU16(c.V1 + 116u);
                Mult(c, c.A3, c.V0);
                c.A0 = c.LO;
                c.A2 = 0x02040811u;
                Multu(c, c.A0, c.A2);
                c.A1 = c.HI;
                c.V0 = ram.ReadU16(c.V1 + 118u);
                Mult(c, c.A3, c.V0);
                c.V1 = c.LO;
                Multu(c, c.V1, c.A2);
                c.A0 = c.A0 - c.A1;
                c.A0 = c.A0 >> 1;
                c.A1 = c.A1 + c.A0;
                c.A2 = c.A1 >> 6;
                c.V0 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.A3 = c.V0 >> 6;
            }

            c.V1 = ram.ReadU8(0x80090000u + 30934u);
            // Each of these three stages reads a byte v. Below 64, A1 is scaled by v; from 64 up,
            // A2 is scaled by 127-v. For example v = 100 multiplies A2 by 27 before the reduction.
            c.V0 = (uint)(c.V1 < 64u ? 1 : 0);
            if (c.V0 == 0u)
            {
                Mult(c, c.A3, c.V1);
                c.V0 = 127u;
                c.V0 = c.V0 - c.V1;
                Mult(c, c.A2, c.V0);
                c.V1 = c.LO;
                c.V0 = 0x04104105u;
                Multu(c, c.V1, c.V0);
                // Only the first stage takes A1 from A3; the two later stages scale A1 further.
                c.A1 = c.A3;
                c.V0 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.A2 = c.V0 >> 5;
            }
            else
            {
                Mult(c, c.A3, c.V1);
                c.V0 = c.LO;
                c.V1 = 0x04104105u;
                Multu(c, c.V0, c.V1);
                c.V1 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 + c.V0;
                c.A1 = c.V1 >> 5;
            }

            c.V1 = ram.ReadU8(0x80090000u + 30931u);
            c.V0 = (uint)(c.V1 < 64u ? 1 : 0);
            if (c.V0 == 0u)
            {
                Mult(c, c.A1, c.V1);
                c.V0 = 127u;
                c.V0 = c.V0 - c.V1;
                Mult(c, c.A2, c.V0);
                c.V1 = c.LO;
                c.V0 = 0x04104105u;
                Multu(c, c.V1, c.V0);
                c.V0 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.A2 = c.V0 >> 5;
            }
            else
            {
                Mult(c, c.A1, c.V1);
                c.V0 = c.LO;
                c.V1 = 0x04104105u;
                Multu(c, c.V0, c.V1);
                c.V1 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 + c.V0;
                c.A1 = c.V1 >> 5;
            }

            c.V1 = ram.ReadU8(0x80090000u + 30925u);
            c.V0 = (uint)(c.V1 < 64u ? 1 : 0);
            if (c.V0 == 0u)
            {
                Mult(c, c.A1, c.V1);
                c.V0 = 127u;
                c.V0 = c.V0 - c.V1;
                Mult(c, c.A2, c.V0);
                c.V1 = c.LO;
                c.V0 = 0x04104105u;
                Multu(c, c.V1, c.V0);
                c.V0 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.A2 = c.V0 >> 5;
            }
            else
            {
                Mult(c, c.A1, c.V1);
                c.V0 = c.LO;
                c.V1 = 0x04104105u;
                Multu(c, c.V0, c.V1);
                c.V1 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 + c.V0;
                c.A1 = c.V1 >> 5;
            }

            // When the signed halfword at 0x80070000-17672 is 1, both levels are set to the larger
            // of the two, compared unsigned.
            c.V1 = (uint)(short)ram.ReadU16(0x80070000u - 17672u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                Mult(c, c.A2, c.A2);
            }
            else
            {
                Mult(c, c.A2, c.A2);
                c.V0 = (uint)(c.A2 < c.A1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A2 = c.A1;
                }
                else
                {
                    c.A1 = c.A2;
                }
                Mult(c, c.A2, c.A2);
            }
            // Both levels are squared, then reduced by the high-word pattern and a shift by 13.
            c.V0 = c.LO;
            c.V1 = 0x00040011u;
            Multu(c, c.V0, c.V1);
            c.A0 = c.HI;
            Mult(c, c.A1, c.A1);
            c.V0 = c.V0 - c.A0;
            c.A1 = c.LO;
            c.V0 = c.V0 >> 1;
            c.A0 = c.A0 + c.V0;
            Multu(c, c.A1, c.V1);
            c.A2 = c.A0 >> 13;
            // Slots are 16 bytes (index*8, then doubled) from base 0x80040000-18796: the saved A1
            // goes at base, the A2 result at base-4 and the A1 result at base-2, each plus the
            // slot offset.
            c.A0 = 0x80040000u - 18796u;
            c.V0 = c.A0 - 4u;
            c.A0 = c.A0 - 2u;
            c.V1 = c.T1 & 65535u;
            c.V1 = c.V1 << 1;
            c.V0 = c.V1 + c.V0;
            c.At = 0x80040000u + c.V1;
            ram.WriteU16(c.At - 18796u, (ushort)c.T0);
            c.V1 = c.V1 + c.A0;
            c.A0 = 0x80090000u + 30946u;
            ram.WriteU16(c.V0, (ushort)c.A2);
            c.V0 = c.HI;
            c.A1 = c.A1 - c.V0;
            c.A1 = c.A1 >> 1;
            c.V0 = c.V0 + c.A1;
            c.A1 = c.V0 >> 13;
            ram.WriteU16(c.V1, (ushort)c.A1);

            // The index is reread from 30946 before each use; the byte at 0x80040000-18416+index
            // is indexed without scaling and gets its low three bits set.
            c.V1 = (uint)(short)ram.ReadU16(c.A0);
            c.At = 0x80040000u + c.V1;
            c.V0 = ram.ReadU8(c.At - 18416u);
            c.V0 = c.V0 | 7u;
            ram.WriteU8(c.At - 18416u, (byte)c.V0);
            c.V1 = (uint)(short)ram.ReadU16(c.A0);
            c.V0 = c.V1 * 52u;
            c.At = 0x80040000u + c.V0;
            // The record's +4 halfword gets the saved A1, and +27 becomes 1. SpuVmAlloc will no
            // longer treat this record as free.
            ram.WriteU16(c.At - 18388u, (ushort)c.T0);
            c.V1 = (uint)(short)ram.ReadU16(c.A0);
            c.V0 = c.V1 * 52u;
            c.V1 = 1u;
            c.At = 0x80040000u + c.V0;
            ram.WriteU8(c.At - 18365u, (byte)c.V1);

            c.V1 = (uint)(short)ram.ReadU16(c.A0);
            // Index 0-15 sets a bit in A2 and 16 and above sets one in A1; index 20 gives A1 = 1
            // << 4 = 16 and A2 = 0.
            c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                c.A2 = 0u;
                c.V1 = c.V1 - 16u;
                c.A1 = c.V0 << ((int)c.V1 & 31);
            }
            else
            {
                c.V0 = 1u;
                c.A2 = c.V0 << ((int)c.V1 & 31);
                c.A1 = 0u;
            }

            c.V0 = ram.ReadU8(0x80090000u + 30940u);
            c.V0 = c.V0 & 4u;
            c.V1 = ~c.A2;
            // Bit 2 (value 4) of the byte at 30940 decides whether the bit is set in, or cleared
            // from, the pair at 0x80040000-16924 and -16920.
            if (c.V0 != 0u)
            {
                c.V0 = ram.ReadU16(0x80040000u - 16924u);
                c.V1 = ram.ReadU16(0x80040000u - 16920u);
                c.V0 = c.A2 | c.V0;
                c.V1 = c.A1 | c.V1;
                c.At = 0x80040000u;
                ram.WriteU16(c.At - 16924u, (ushort)c.V0);
                ram.WriteU16(c.At - 16920u, (ushort)c.V1);
            }
            else
            {
                c.V0 = ram.ReadU16(0x80040000u - 16924u);
                c.V0 = c.V0 & c.V1;
                c.At = 0x80040000u;
                ram.WriteU16(c.At - 16924u, (ushort)c.V0);
                c.V0 = ram.ReadU16(0x80040000u - 16920u);
                c.V1 = ~c.A1;
                c.V0 = c.V0 & c.V1;
                ram.WriteU16(c.At - 16920u, (ushort)c.V0);
            }

            // The bit is ORed into the pair at -16936 and -16932. Every bit of those merged masks,
            // not only the new one, is then cleared from the pair at 0x800A0000-30568 and -30564.
            c.V1 = ram.ReadU16(0x80040000u - 16936u);
            c.A0 = ram.ReadU16(0x80040000u - 16932u);
            c.V0 = ram.ReadU16(0x800A0000u - 30568u);
            c.V1 = c.A2 | c.V1;
            c.At = 0x80040000u;
            ram.WriteU16(c.At - 16936u, (ushort)c.V1);
            c.V1 = ~c.V1;
            c.V0 = c.V0 & c.V1;
            c.At = 0x800A0000u;
            ram.WriteU16(c.At - 30568u, (ushort)c.V0);
            c.V0 = ram.ReadU16(0x800A0000u - 30564u);
            c.A0 = c.A1 | c.A0;
            c.At = 0x80040000u;
            ram.WriteU16(c.At - 16932u, (ushort)c.A0);
            c.A0 = ~c.A0;
            c.V0 = c.V0 & c.A0;
            c.At = 0x800A0000u;
            ram.WriteU16(c.At - 30564u, (ushort)c.V0);
            c.SP = c.SP + 16u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpuVmDoAllocate(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // Moves SP down 8 bytes for the length of the routine without touching that memory.
            c.SP = c.SP - 8u;
            c.A2 = 0u;
            c.V1 = 0x80090000u + 30948u;
            c.T0 = c.V1 - 2u;
            c.A3 = 1u;
            // The index is read sign-extended and stored times 8 at 30948, and that value is later
            // doubled to address the 16-byte slot.
            c.A0 = (uint)(short)ram.ReadU16(0x80090000u + 30946u);
            c.A1 = 0x80040000u - 17140u;
            c.V0 = c.A0 << 3;
            ram.WriteU16(c.V1, (ushort)c.V0);
            // byte30927*16 + byte30932 is stored at 30950; the same sum, times 32, selects the
            // 32-byte record used below.
            c.V0 = ram.ReadU8(0x80090000u + 30927u);
            c.V1 = ram.ReadU8(0x80090000u + 30932u);
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A0 * 52u;
            c.At = 0x80090000u;
            ram.WriteU16(c.At + 30950u, (ushort)c.V1);
            c.V1 = 32767u;
            c.At = 0x80040000u + c.V0;
            // The chosen 52-byte record's +6 halfword is set to 32767.
            ram.WriteU16(c.At - 18386u, (ushort)c.V1);
            // Clears bit (index & 31) in each of 16 consecutive words from 0x80040000-17140,
            // rereading the index on every pass; A2 counts 1 to 16.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A2 = c.A2 + 1u;
                c.V0 = (uint)(short)ram.ReadU16(c.T0);
                c.V1 = ram.ReadU32(c.A1);
                c.V0 = c.A3 << ((int)c.V0 & 31);
                c.V0 = ~c.V0;
                c.V0 = c.V0 & c.V1;
                ram.WriteU32(c.A1, c.V0);
                c.V0 = (uint)((int)c.A2 < 16 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 4u;
            }
            c.A1 = c.A1 + 4u;

            // The halfword at 30944 picks a 16-byte record at (value-1)/2, rounded toward zero,
            // from the pointer at 0x80070000-15436. Odd values read offset 12 and even values
            // offset 14, so 3 and 4 both use record 1.
            c.V1 = ram.ReadU16(0x80090000u + 30944u);
            c.V0 = c.V1 & 1u;
            uint fieldOffset = (int)c.V0 > 0 ? 12u : 14u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V1 = ram.ReadU32(0x80070000u - 15436u);
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)(short)ram.ReadU16(0x80090000u + 30948u);
            c.V0 = ram.ReadU16(c.V0 + fieldOffset);
            c.V1 = c.V1 << 1;

            c.At = 0x80040000u + c.V1;
            // The result goes to offset 2 of the slot, which sits at 0x80040000-18796 plus
            // index*16.
            ram.WriteU16(c.At - 18794u, (ushort)c.V0);
            c.V1 = (uint)(short)ram.ReadU16(0x80090000u + 30946u);
            c.At = 0x80040000u + c.V1;
            // Flag bit 8 is added to the index's byte, on top of the bits set in SpuVmKeyOnNow.
            c.V0 = ram.ReadU8(c.At - 18416u);
            c.V0 = c.V0 | 8u;
            ram.WriteU8(c.At - 18416u, (byte)c.V0);

            c.A1 = 0x80090000u + 30948u;
            c.V0 = ram.ReadU8(0x80090000u + 30927u);
            c.V1 = ram.ReadU8(0x80090000u + 30932u);
            // The halfword at +16 of the selected 32-byte record, from the pointer at
            // 0x80070000-13368, goes to offset 4 of the slot.
            c.A0 = ram.ReadU32(0x80070000u - 13368u);
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.A0;
            c.V1 = (uint)(short)ram.ReadU16(c.A1);
            c.V0 = ram.ReadU16(c.V0 + 16u);
            c.V1 = c.V1 << 1;
            c.At = 0x80040000u + c.V1;
            ram.WriteU16(c.At - 18792u, (ushort)c.V0);

            c.V0 = ram.ReadU8(0x80090000u + 30927u);
            c.V1 = ram.ReadU8(0x80090000u + 30932u);
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.A0;
            c.V1 = (uint)(short)ram.ReadU16(c.A1);
            c.V0 = ram.ReadU16(c.V0 + 18u);
            // The halfword at +18 plus the halfword at 0x80040000-13996 goes to offset 6 of the
            // slot; the sum is truncated to 16 bits.
            c.A0 = ram.ReadU16(0x80040000u - 13996u);
            c.V1 = c.V1 << 1;
            c.V0 = c.V0 + c.A0;
            c.At = 0x80040000u + c.V1;
            ram.WriteU16(c.At - 18790u, (ushort)c.V0);

            c.V1 = (uint)(short)ram.ReadU16(0x80090000u + 30946u);
            c.At = 0x80040000u + c.V1;
            c.V0 = ram.ReadU8(c.At - 18416u);
            // Flag bits 16 and 32 are set last, after all the slot fields are written.
            c.V0 = c.V0 | 48u;
            ram.WriteU8(c.At - 18416u, (byte)c.V0);
            c.SP = c.SP + 8u;
        }
    }
}
