/*
 * Helpers that move and aim records through CpuContext registers and PSMemory. Arguments arrive in
 * A0–A3 and a result, where there is one, comes back in V0. S registers and RA that a method
 * changes are saved on an SP frame and restored before it returns. A record holds a position as
 * words at offsets 0 and 4, an angle at 156, a length at 158, a linked record at 160, a target
 * angle at 164 and a per-step angle delta at 166. Index lists that end in 0 and skip 0xFF address
 * 188-byte records from a base pointer at a fixed global address; the halfword at offset 20 of
 * that base record acts as a sign flag.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C9BF0(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            // The base pointer is read fresh on each call. Its halfword at offset 20 decides below
            // whether the angle is negated.
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            // Reserves a 32-byte frame. S0–S2 and RA are stored in it and reloaded from the same
            // slots at the end, so the caller sees them unchanged.
            c.SP = (uint)(c.SP -32);
            ram.WriteU32(c.SP + 24, (uint) c.S2);
            c.S2 = (uint) c.A0;
            ram.WriteU32(c.SP + 28, (uint) c.RA);
            ram.WriteU32(c.SP + 20, (uint) c.S1);
            ram.WriteU32(c.SP + 16, (uint) c.S0);
            c.V0 = ram.ReadU16(c.V0 + 20);
            c.S0 = ram.ReadU16(c.S2 + 156);
            // A nonzero flag negates the angle. The shift pair that follows keeps only its low 16
            // bits, sign-extended, so 0x0400 negated turns into 0xFFFFFC00 and then -1024.
            if (c.V0 != 0)
            {
                c.S0 = (uint)(0 - c.S0);
            }
            c.S0 = c.S0 << 16;
            // S1 is the linked record. Its position is first overwritten with this record's words
            // at 0 and 4, so the offsets added below are measured from this record and not from
            // the linked record's old position.
            c.S1 = ram.ReadU32(c.S2 + 160);
            c.V0 = ram.ReadU32(c.S2 + 0);
            c.S0 = (uint)((int)c.S0 >> 16);
            ram.WriteU32(c.S1, (uint) c.V0);
            c.V0 = ram.ReadU32(c.S2 + 4);
            c.A0 = (uint) c.S0;
            ram.WriteU32(c.S1 + 4, (uint) c.V0);
            c.RA = 0x801C9C48;
            // rsin takes the sign-extended angle in A0 and returns in V0; S0 keeps the angle for
            // the rcos call.
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short) ram.ReadU16(c.S2 + 158);
            c.V1 = (uint)(0 - c.V1);
            // The length at 158 is negated before the multiply, and the product is then
            // subtracted, so the first coordinate moves by +length*sin*16. Only the low 32 bits of
            // the product are used. With length 8 and a sine of 4096 that is 8*4096*16 = 0x80000,
            // which is 8 in the upper halfword.
            long sinProduct = (long) ((int) c.V1 * (long) (int) c.V0);
            c.LO = (uint) sinProduct;
            c.HI = (uint) (sinProduct >> 32);
            c.A0 = (uint) c.S0;
            c.V1 = ram.ReadU32(c.S1);
            c.V0 = (uint) c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = (uint)(c.V1 - c.V0);
            ram.WriteU32(c.S1, (uint) c.V1);
            c.RA = 0x801C9C74;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short) ram.ReadU16(c.S2 + 158);
            c.V1 = (uint)(0 - c.V1);
            // The same scaling is applied for the second coordinate, but this time the product is
            // added, so that coordinate moves by -length*cos*16.
            long cosProduct = (long) ((int) c.V1 * (long) (int) c.V0);
            c.LO = (uint) cosProduct;
            c.HI = (uint) (cosProduct >> 32);
            c.V1 = ram.ReadU32(c.S1 + 4);
            c.V0 = (uint) c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 + c.V1);
            ram.WriteU32(c.S1 + 4, (uint) c.V0);
            c.V0 = ram.ReadU8(c.S2 + 168);
            // When the byte at offset 168 is nonzero, FntPrint receives a format address built
            // from a fixed upper half and 24084, plus the signed halfword at offset 86.
            if (c.V0 != 0)
            {
                c.A1 = (uint)(short) ram.ReadU16(c.S2 + 86);
                c.A0 = 0x801B0000 >> 16 << 16;
                c.A0 = (uint)(c.A0 + 24084);
                c.RA = 0x801C9CBC;
                SoTN_main.FntPrint(c, m);
            }
            // Bit 0 is set after the test, so a record whose byte was zero on entry starts
            // printing on its next call.
            c.V0 = ram.ReadU8(c.S2 + 168);
            c.V0 = (uint) (c.V0 | 0x1);
            ram.WriteU8(c.S2 + 168, (byte) c.V0);
            c.RA = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Passes four arguments to func_801C9A60 twice. The first call gets the linked record,
        /// that record's own length and angle, and the A0 record. The second call gets the A0
        /// record, the A1 record's length and angle, and the A1 record. The order is fixed because
        /// the first call uses the link before the second call runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C9CE8(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.SP = (uint)(c.SP -32);
            ram.WriteU32(c.SP + 16, (uint) c.S0);
            c.S0 = (uint) c.A0;
            ram.WriteU32(c.SP + 24, (uint) c.RA);
            ram.WriteU32(c.SP + 20, (uint) c.S1);
            // The link at A0+160 is read before A0 is replaced. S0 and S1 keep the two argument
            // records so they survive the first call.
            c.A0 = ram.ReadU32(c.S0 + 160);
            c.S1 = (uint) c.A1;
            c.A1 = (uint)(short) ram.ReadU16(c.A0 + 158);
            c.A2 = (uint)(short) ram.ReadU16(c.A0 + 156);
            c.A3 = (uint) c.S0;
            c.RA = 0x801C9D14;
            func_801C9A60(c, m);
            c.A0 = (uint) c.S0;
            c.A1 = (uint)(short) ram.ReadU16(c.S1 + 158);
            c.A2 = (uint)(short) ram.ReadU16(c.S1 + 156);
            c.A3 = (uint) c.S1;
            c.RA = 0x801C9D28;
            func_801C9A60(c, m);
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Works like func_801C9CE8 with the roles reversed and both lengths negated. The first
        /// call gets the A0 record itself with its negated length and its angle, and the linked
        /// record as the fourth argument. The second call gets the linked record with its own
        /// negated length and angle, and the A1 record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C9D40(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.SP = (uint)(c.SP -32);
            ram.WriteU32(c.SP + 20, (uint) c.S1);
            c.S1 = (uint) c.A1;
            ram.WriteU32(c.SP + 24, (uint) c.RA);
            ram.WriteU32(c.SP + 16, (uint) c.S0);
            // A0 is not overwritten before the first call, so that call's first argument is the
            // incoming record.
            c.A2 = (uint)(short) ram.ReadU16(c.A0 + 156);
            c.A1 = (uint)(short) ram.ReadU16(c.A0 + 158);
            c.S0 = ram.ReadU32(c.A0 + 160);
            c.A1 = (uint)(0 - c.A1);
            c.A3 = (uint) c.S0;
            c.RA = 0x801C9D6C;
            func_801C9A60(c, m);
            c.A0 = (uint) c.S0;
            c.A3 = (uint) c.S1;
            c.A1 = (uint)(short) ram.ReadU16(c.A0 + 158);
            c.A2 = (uint)(short) ram.ReadU16(c.A0 + 156);
            c.A1 = (uint)(0 - c.A1);
            c.RA = 0x801C9D84;
            func_801C9A60(c, m);
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Computes halfword angles at offset 164 of the A0 record and of the A1 record. Both come
        /// from the A1 record's position relative to the record linked at A0+160 and from the two
        /// lengths at offset 158. A 56-byte frame saves S0–S6 and RA, and 8 bytes of scratch at
        /// SP+16 hold a position returned through memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C9D9C(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.SP = (uint)(c.SP -56);
            ram.WriteU32(c.SP + 40, (uint) c.S4);
            c.S4 = (uint) c.A0;
            ram.WriteU32(c.SP + 36, (uint) c.S3);
            c.S3 = (uint) c.A1;
            ram.WriteU32(c.SP + 52, (uint) c.RA);
            ram.WriteU32(c.SP + 48, (uint) c.S6);
            ram.WriteU32(c.SP + 44, (uint) c.S5);
            ram.WriteU32(c.SP + 32, (uint) c.S2);
            ram.WriteU32(c.SP + 28, (uint) c.S1);
            ram.WriteU32(c.SP + 24, (uint) c.S0);
            // S5 is the linked record. Its position at words 0 and 4 is the origin for every
            // difference below.
            c.S5 = ram.ReadU32(c.S4 + 160);
            c.A0 = ram.ReadU32(c.S3);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            c.V1 = ram.ReadU32(c.S5);
            c.V0 = ram.ReadU16(c.V0 + 20);
            // dx is negated when the global flag is nonzero. Both branches compute the same
            // subtraction first.
            if (c.V0 == 0)
            {
                c.S1 = (uint)(c.A0 - c.V1);
            }
            else
            {
                c.S1 = (uint)(c.A0 - c.V1);
                c.S1 = (uint)(0 - c.S1);
            }
            // ratan2 receives A0 = -dx and A1 = dy. Its result is kept in S6 as the base
            // direction.
            c.A0 = (uint)(0 - c.S1);
            c.V1 = ram.ReadU32(c.S3 + 4);
            c.V0 = ram.ReadU32(c.S5 + 4);
            // Both differences are arithmetic-shifted right by 8 before squaring, and only the low
            // 32 bits of each square are kept.
            c.S1 = (uint)((int)c.S1 >> 8);
            c.S0 = (uint)(c.V1 - c.V0);
            c.A1 = (uint) c.S0;
            c.RA = 0x801C9E0C;
            SoTN_main.ratan2(c, m);
            long dxSquared = (long) (int) c.S1 * (long) (int) c.S1;
            c.LO = (uint) dxSquared;
            c.HI = (uint) (dxSquared >> 32);
            c.V1 = (uint) c.LO;
            c.S0 = (uint)((int)c.S0 >> 8);
            long dySquared = (long) (int) c.S0 * (long) (int) c.S0;
            c.LO = (uint) dySquared;
            c.HI = (uint) (dySquared >> 32);
            c.S6 = (uint) c.V0;
            c.V0 = (uint)(short) ram.ReadU16(c.S4 + 158);
            c.A0 = (uint) c.LO;
            c.A0 = (uint)(c.V1 + c.A0);
            c.V1 = (uint)(short) ram.ReadU16(c.S3 + 158);
            // S2 and S0 are the two records' lengths shifted left by 8, which puts them in the
            // same scale as the shifted differences.
            c.S2 = (uint)(c.V0 << 8);
            c.S0 = (uint)(c.V1 << 8);
            c.RA = 0x801C9E40;
            // S1 becomes the distance: the square root of dx² + dy² in the shifted units.
            SoTN_main.SquareRoot0(c, m);
            c.S1 = (uint) c.V0;
            c.V1 = (uint)(c.S2 + c.S0);
            c.A0 = (uint)(c.V1 << 8);
            // When the sum of the lengths, shifted left by another 8, is below the distance, that
            // value takes the distance's place before the multiply. Otherwise the distance is
            // kept. In both branches LO ends as the chosen distance times S2.
            c.V0 = (uint)((int)c.A0 < (int)c.S1 ? 1 : 0);
            long product0, product1, product2;
            if (c.V0 == 0)
            {
                product0 = (long) (int) c.S1 * (long) (int) c.S2;
                c.LO = (uint) product0;
                c.HI = (uint) (product0 >> 32);
            }
            else
            {
                product1 = (long) (int) c.S1 * (long) (int) c.S2;
                c.LO = (uint) product1;
                c.HI = (uint) (product1 >> 32);
                c.S1 = (uint) c.A0;
                product2 = (long) (int) c.S1 * (long) (int) c.S2;
                c.LO = (uint) product2;
                c.HI = (uint) (product2 >> 32);
            }
            // The division gives s = distance * L1 / (L1 + L2). For example, lengths of 2560 each
            // and a distance of 3000 give 3000*2560/5120 = 1500.
            c.V0 = (uint) c.LO;
            // A zero divisor skips the division and calls Bios.Break, leaving LO as the product. A
            // divisor of -1 with a dividend of 0x80000000 sets LO to 0x80000000 and also calls
            // Bios.Break.
            if ((int)c.V1 != 0) {
                if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF)
                {
                    c.LO = 0x80000000;
                    c.HI = 0;
                }
                else
                {
                    c.LO = (uint)((int)c.V0 / (int)c.V1);
                    c.HI = (uint)((int)c.V0 % (int)c.V1);
                }
            }
            if (c.V1 == 0)
            {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if ((int)c.V1 != (int)c.At) {
                c.At = 0x80000000;
            }
            else
            {
                c.At = 0x80000000;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            c.S1 = (uint) c.LO;
            // sqrt(L1² - s²) is the remaining leg of a right triangle whose hypotenuse is L1. For
            // 2560 and 1500 this is sqrt(4303600), about 2074.
            long radiusSquared = (long) (int) c.S2 * (long) (int) c.S2;
            c.LO = (uint) radiusSquared;
            c.HI = (uint) (radiusSquared >> 32);
            c.V0 = (uint) c.LO;
            long legSquared = (long) (int) c.S1 * (long) (int) c.S1;
            c.LO = (uint) legSquared;
            c.HI = (uint) (legSquared >> 32);
            c.A0 = (uint) c.LO;
            c.A0 = (uint)(c.V0 - c.A0);
            c.RA = 0x801C9EC0;
            SoTN_main.SquareRoot0(c, m);
            c.A0 = (uint) c.V0;
            c.A1 = (uint) c.S1;
            c.RA = 0x801C9ECC;
            // ratan2(leg, s) gives an offset angle. It is added to the base direction and stored
            // at A0+164, then passed on as a sign-extended halfword.
            SoTN_main.ratan2(c, m);
            c.A0 = (uint) c.S5;
            c.V0 = (uint)(c.S6 + c.V0);
            ram.WriteU16(c.S4 + 164, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)(short) ram.ReadU16(c.S4 + 158);
            // A3 points at the scratch words at SP+16 and SP+20. After the call they are read back
            // as a position, the second coordinate coming from SP+20.
            c.A3 = (uint)(c.SP + 16);
            c.RA = 0x801C9EEC;
            func_801C9A60(c, m);
            // A second direction runs from that scratch position to the A1 record's position, with
            // the same flag negation. It is stored at A1+164.
            c.A0 = ram.ReadU32(c.S3);
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            c.V1 = ram.ReadU32(c.SP + 16);
            c.V0 = ram.ReadU16(c.V0 + 20);
            if (c.V0 == 0)
            {
                c.S1 = (uint)(c.A0 - c.V1);
            }
            else
            {
                c.S1 = (uint)(c.A0 - c.V1);
                c.S1 = (uint)(0 - c.S1);
            }
            c.V0 = ram.ReadU32(c.S3 + 4);
            c.A1 = ram.ReadU32(c.SP + 20);
            c.A0 = (uint)(0 - c.S1);
            c.A1 = (uint)(c.V0 - c.A1);
            c.RA = 0x801C9F24;
            SoTN_main.ratan2(c, m);
            ram.WriteU16(c.S3 + 164, (ushort) c.V0);
            c.RA = ram.ReadU32(c.SP + 52);
            c.S6 = ram.ReadU32(c.SP + 48);
            c.S5 = ram.ReadU32(c.SP + 44);
            c.S4 = ram.ReadU32(c.SP + 40);
            c.S3 = ram.ReadU32(c.SP + 36);
            c.S2 = ram.ReadU32(c.SP + 32);
            c.S1 = ram.ReadU32(c.SP + 28);
            c.S0 = ram.ReadU32(c.SP + 24);
            c.SP = (uint)(c.SP + 56);
        }

        /// <summary>
        /// Steps the signed halfword at A0 toward A1 by A2. Once the value is strictly within A2 of
        /// A1, the method writes A1 exactly and returns V0 = 1; otherwise it returns V0 = 0.
        /// Example: 94 toward 90 with step 4. A difference of 4 is not below 4, so the value
        /// becomes 90 and 0 is returned. The next call sees a difference of 0, writes 90 and
        /// returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_ApproachTarget(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.SP = (uint)(c.SP -16);
            c.A3 = (uint)(short) ram.ReadU16(c.A0);
            c.T1 = (uint) c.A1;
            // The target and the step are sign-extended from 16 bits for the comparisons. T1 keeps
            // the raw target for the final store.
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)(c.A3 - c.A1);
            // Absolute difference; the test that follows is strict.
            if ((int)c.V1 < 0) {
                c.V1 = (uint)(0 - c.V1);
            }
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0)
            {
                c.T0 = (uint) c.A3;
                // The value is re-read after any step down. With a positive step, a step down
                // leaves the value at or above the target, so the step-up test then fails.
                c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.T0 - c.A2);
                }
                else
                {
                    c.V0 = (uint)(c.T0 - c.A2);
                    ram.WriteU16(c.A0, (ushort) c.V0);
                }
                c.V0 = (uint)(short) ram.ReadU16(c.A0);
                c.V1 = (uint) c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(c.A2 + c.V1);
                }
                else
                {
                    c.V0 = (uint)(c.A2 + c.V1);
                    ram.WriteU16(c.A0, (ushort) c.V0);
                }
                c.V0 = 0;
            }
            else
            {
                c.T0 = (uint) c.A3;
                ram.WriteU16(c.A0, (ushort) c.T1);
                c.V0 = 1;
            }
            c.SP = (uint)(c.SP + 16);
        }

        /// <summary>
        /// Sets a target angle and a per-step delta for the record at A0. The difference from the
        /// current angle at 156 to target A1 is wrapped by 4096 and divided by A2. A1 is stored at
        /// 164 and the quotient at 166.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C9FD4(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.V0 = ram.ReadU16(c.A0 + 156);
            // The difference is taken in 16-bit terms; only the sign-extended low halfword is
            // compared.
            c.T0 = (uint)(c.A1 - c.V0);
            c.V0 = c.T0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Above 2048 subtracts 4096, and below -2048 adds 4096. Example: current 4000 and
            // target 100 give -3900, which becomes 196; with A2 = 4 the delta is 49.
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A3 = (uint) c.T0;
            }
            else
            {
                c.A3 = (uint) c.T0;
                c.A3 = (uint)(c.T0 - 4096);
            }
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = c.A2 << 16;
            }
            else
            {
                c.V1 = c.A2 << 16;
                c.A3 = (uint)(c.A3 + 4096);
            }
            c.V0 = c.A3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            // The division is guarded as in func_801C9D9C. A divisor of 0 calls Bios.Break and
            // leaves LO unchanged from before.
            if ((int)c.V1 != 0) {
                if (c.V0 == 0x80000000 && c.V1 == 0xFFFFFFFF)
                {
                    c.LO = 0x80000000;
                    c.HI = 0;
                }
                else
                {
                    c.LO = (uint)((int)c.V0 / (int)c.V1);
                    c.HI = (uint)((int)c.V0 % (int)c.V1);
                }
            }
            if (c.V1 == 0)
            {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if ((int)c.V1 != (int)c.At) {
                c.At = 0x80000000;
            }
            else
            {
                c.At = 0x80000000;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }
            c.V0 = (uint) c.LO;
            ram.WriteU16(c.A0 + 164, (ushort) c.A1);
            ram.WriteU16(c.A0 + 166, (ushort) c.V0);
        }

        /// <summary>
        /// For each index in the zero-terminated halfword list at A0, calls func_801C9FD4 on that
        /// 188-byte record. The target comes from the next halfword of the array pointed to by the
        /// word at A1+4, and the divisor is the halfword at A1+0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CA054(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.SP = (uint)(c.SP -48);
            ram.WriteU32(c.SP + 32, (uint) c.S0);
            ram.WriteU32(c.SP + 40, (uint) c.S2);
            c.S2 = (uint) c.A1;
            ram.WriteU32(c.SP + 44, (uint) c.RA);
            ram.WriteU32(c.SP + 36, (uint) c.S1);
            c.S1 = ram.ReadU32(c.S2 + 4);
            c.S0 = (uint) c.A0;
            while (true)
            {
                // A halfword of 0 ends the list. The record at the base itself therefore can never
                // be named here.
                c.V0 = (uint)(short) ram.ReadU16(c.S0);
                c.V1 = ram.ReadU16(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.V1 << 16;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFF;
                // A 0xFF index skips the record, but S1 still advances below, so the targets stay
                // aligned with list positions.
                if (c.V1 == c.V0)
                {
                    c.S0 = (uint)(c.S0 + 2);
                }
                else
                {
                    c.S0 = (uint)(c.S0 + 2);
                    // index*188 is built as ((index*3)*16 - index)*4. Index 3 gives (144-3)*4 =
                    // 564.
                    c.A0 = c.V1 << 1;
                    c.A0 = (uint)(c.A0 + c.V1);
                    c.A0 = c.A0 << 4;
                    c.A0 = (uint)(c.A0 - c.V1);
                    c.A0 = c.A0 << 2;
                    c.V0 = 0x80070000;
                    c.V0 = ram.ReadU32(c.V0 - 0x3C48);
                    c.A1 = (uint)(short) ram.ReadU16(c.S1);
                    c.A2 = (uint)(short) ram.ReadU16(c.S2);
                    c.A0 = (uint)(c.A0 + c.V0);
                    c.RA = 0x801CA0B4;
                    func_801C9FD4(c, m);
                }
                c.S1 = (uint)(c.S1 + 2);
            }
            c.V0 = c.V1 << 16;
            c.RA = ram.ReadU32(c.SP + 44);
            c.S2 = ram.ReadU32(c.SP + 40);
            c.S1 = ram.ReadU32(c.SP + 36);
            c.S0 = ram.ReadU32(c.SP + 32);
            c.SP = (uint)(c.SP + 48);
        }

        /// <summary>
        /// Adds each listed record's delta at 166 to its angle at 156, wrapping at 16 bits. It uses
        /// the same zero-terminated, 0xFF-skipping index list as func_801CA054. The function makes
        /// no other calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CA0E4(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.A1 = (uint) c.A0;
            c.V0 = (uint)(short) ram.ReadU16(c.A1);
            c.V1 = ram.ReadU16(c.A1);
            if (c.V0 == 0)
            {
                c.SP = (uint)(c.SP -16);
            }
            else
            {
                c.SP = (uint)(c.SP -16);
                c.A3 = 0xFF;
                c.A2 = 0x80070000;
                // The base pointer is read once, before the loop.
                c.A2 = ram.ReadU32(c.A2 - 0x3C48);
                c.V0 = c.V1 << 16;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = (uint)((int)c.V0 >> 16);
                    if (c.V1 == c.A3)
                    {
                        c.A1 = (uint)(c.A1 + 2);
                    }
                    else
                    {
                        c.A1 = (uint)(c.A1 + 2);
                        c.V0 = c.V1 << 1;
                        c.V0 = (uint)(c.V0 + c.V1);
                        c.V0 = c.V0 << 4;
                        c.V0 = (uint)(c.V0 - c.V1);
                        c.V0 = c.V0 << 2;
                        c.V0 = (uint)(c.V0 + c.A2);
                        c.V1 = ram.ReadU16(c.V0 + 156);
                        c.A0 = ram.ReadU16(c.V0 + 166);
                        c.V1 = (uint)(c.V1 + c.A0);
                        ram.WriteU16(c.V0 + 156, (ushort) c.V1);
                    }
                    c.V0 = (uint)(short) ram.ReadU16(c.A1);
                    c.V1 = ram.ReadU16(c.A1);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = c.V1 << 16;
            }
            c.SP = (uint)(c.SP + 16);
        }

        /// <summary>
        /// Like func_801CA0E4, but after each record's angle is advanced, it calls
        /// RNO0_polarPlacePart with A0 set to that record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_polarPlacePartsWithAngvel(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.SP = (uint)(c.SP -48);
            ram.WriteU32(c.SP + 32, (uint) c.S0);
            c.S0 = (uint) c.A0;
            ram.WriteU32(c.SP + 40, (uint) c.RA);
            ram.WriteU32(c.SP + 36, (uint) c.S1);
            c.V0 = (uint)(short) ram.ReadU16(c.S0);
            c.V1 = ram.ReadU16(c.S0);
            if (c.V0 == 0)
            {
                // S1 holds 0xFF and S0 holds the list cursor in callee-saved registers, so both
                // survive each RNO0_polarPlacePart call.
                c.S1 = 0xFF;
            }
            else
            {
                c.S1 = 0xFF;
                c.V0 = c.V1 << 16;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.S1)
                    {
                        c.S0 = (uint)(c.S0 + 2);
                    }
                    else
                    {
                        c.S0 = (uint)(c.S0 + 2);
                        c.A0 = c.V0 << 1;
                        c.A0 = (uint)(c.A0 + c.V0);
                        c.A0 = c.A0 << 4;
                        c.A0 = (uint)(c.A0 - c.V0);
                        c.V0 = 0x80070000;
                        // The base pointer is reloaded each iteration because V0 does not survive
                        // the call.
                        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
                        c.A0 = c.A0 << 2;
                        c.A0 = (uint)(c.A0 + c.V0);
                        c.V0 = ram.ReadU16(c.A0 + 156);
                        c.V1 = ram.ReadU16(c.A0 + 166);
                        c.V0 = (uint)(c.V0 + c.V1);
                        ram.WriteU16(c.A0 + 156, (ushort) c.V0);
                        c.RA = 0x801CA1C8;
                        RNO0_polarPlacePart(c, m);
                    }
                    c.V0 = (uint)(short) ram.ReadU16(c.S0);
                    c.V1 = ram.ReadU16(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = c.V1 << 16;
            }
            c.RA = ram.ReadU32(c.SP + 40);
            c.S1 = ram.ReadU32(c.SP + 36);
            c.S0 = ram.ReadU32(c.SP + 32);
            c.SP = (uint)(c.SP + 48);
        }

        /// <summary>
        /// Steps through a table of 8-byte entries at A1 for slot A2. Each entry's first halfword
        /// is a call count and divisor, and its word at offset 4 points at the targets. When the
        /// slot's countdown is zero, the current entry is applied to list A0 through func_801CA054,
        /// and the countdown is reloaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CA1F0(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            c.SP = (uint)(c.SP -32);
            ram.WriteU32(c.SP + 20, (uint) c.S1);
            // The slot offset is A2*2. Slot 0 keeps its entry index at base+176 and its countdown
            // at base+180; slot 1 uses 178 and 182.
            c.S1 = c.A2 << 1;
            ram.WriteU32(c.SP + 24, (uint) c.RA);
            ram.WriteU32(c.SP + 16, (uint) c.S0);
            c.V0 = (uint)(c.S1 + c.V0);
            c.V1 = ram.ReadU16(c.V0 + 176);
            c.V0 = ram.ReadU16(c.V0 + 180);
            // Entry index times 8 gives the entry's byte offset, so index 2 starts at A1+16.
            c.V1 = c.V1 << 3;
            if (c.V0 != 0)
            {
                c.S0 = (uint)(c.A1 + c.V1);
            }
            else
            {
                c.S0 = (uint)(c.A1 + c.V1);
                c.A1 = (uint) c.S0;
                c.RA = 0x801CA22C;
                // A0 still holds the incoming list and A1 is the chosen entry.
                func_801CA054(c, m);
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU32(c.V0 - 0x3C48);
                // The countdown reloads from the entry's first halfword, the same value that
                // served as divisor. A count of 0 would wrap to 65535 at the decrement.
                c.V1 = ram.ReadU16(c.S0);
                c.V0 = (uint)(c.S1 + c.V0);
                ram.WriteU16(c.V0 + 180, (ushort) c.V1);
            }
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            c.A2 = (uint)(c.S1 + c.V0);
            c.V0 = ram.ReadU16(c.A2 + 180);
            // With a count of 8, the first call loads 8 and decrements to 7. The eighth call
            // reaches 0 and advances the index, and the ninth call applies the next entry.
            c.V0 = c.V0 - 1;
            ram.WriteU16(c.A2 + 180, (ushort) c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 == 0)
            {
                // When the next entry's first halfword is zero, the index returns to 0, so the
                // table repeats.
                c.V0 = (uint)(short) ram.ReadU16(c.S0 + 8);
                if (c.V0 == 0)
                {
                    ram.WriteU16(c.A2 + 176, (ushort) 0);
                }
                else
                {
                    c.V0 = ram.ReadU16(c.A2 + 176);
                    c.V0 = (uint)(c.V0 + 1);
                    ram.WriteU16(c.A2 + 176, (ushort) c.V0);
                }
            }
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Runs the record at A0 on its own countdown at offset 180. When the countdown is zero, it
        /// recomputes the delta toward the stored target at 164 with A1 as the divisor and sets the
        /// countdown to A1. Every call then decrements the countdown, adds the delta at 166 to the
        /// angle at 156 and calls RNO0_polarPlacePart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CA2AC(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.SP = (uint)(c.SP -32);
            ram.WriteU32(c.SP + 20, (uint) c.S1);
            c.S1 = (uint) c.A0;
            ram.WriteU32(c.SP + 24, (uint) c.RA);
            ram.WriteU32(c.SP + 16, (uint) c.S0);
            c.V0 = ram.ReadU16(c.S1 + 180);
            if (c.V0 != 0)
            {
                c.S0 = (uint) c.A1;
            }
            else
            {
                c.S0 = (uint) c.A1;
                c.A2 = c.A1 << 16;
                // The target comes from 164. func_801C9FD4 writes that same value back to 164.
                c.A1 = (uint)(short) ram.ReadU16(c.S1 + 164);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801CA2E0;
                func_801C9FD4(c, m);
                // With A1 = 4, the countdown runs 3, 2, 1, 0, so the delta is recomputed every
                // fourth call.
                ram.WriteU16(c.S1 + 180, (ushort) c.S0);
            }
            c.A0 = (uint) c.S1;
            c.V0 = ram.ReadU16(c.S1 + 180);
            c.V1 = ram.ReadU16(c.A0 + 156);
            c.A1 = ram.ReadU16(c.A0 + 166);
            c.V0 = c.V0 - 1;
            c.V1 = (uint)(c.V1 + c.A1);
            ram.WriteU16(c.A0 + 180, (ushort) c.V0);
            ram.WriteU16(c.A0 + 156, (ushort) c.V1);
            c.RA = 0x801CA308;
            RNO0_polarPlacePart(c, m);
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Calls a function pointer read from a fixed global address, with A0 = signed halfword at
        /// A0+2, A1 = sign-extended sum of the halfwords at A0+6 and A1+24, A2 = the A1 record and
        /// A3 = 0. It then turns the A1 record's first word into a code stored at A0+136.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CA320(CpuContext c, IMemory m)
        {
            var ram = (PSMemory) m;
            c.SP = (uint)(c.SP -32);
            ram.WriteU32(c.SP + 20, (uint) c.S1);
            c.S1 = (uint) c.A0;
            ram.WriteU32(c.SP + 16, (uint) c.S0);
            c.S0 = (uint) c.A1;
            c.A2 = (uint) c.S0;
            c.A3 = 0;
            ram.WriteU32(c.SP + 24, (uint) c.RA);
            c.A1 = ram.ReadU16(c.S1 + 6);
            c.V0 = ram.ReadU16(c.S0 + 24);
            c.A0 = (uint)(short) ram.ReadU16(c.S1 + 2);
            c.A1 = (uint)(c.A1 + c.V0);
            c.A1 = c.A1 << 16;
            c.V0 = 0x80040000 >> 16 << 16;
            // The pointer is fetched on every call, and Dispatcher.Call transfers control to
            // whatever address it holds.
            c.V0 = ram.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801CA368;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint) c.V0);
            // The word is read after the call through S0, which is callee-saved.
            c.V1 = ram.ReadU32(c.S0);
            // Code 0 when bit 0 is clear. Code 1 when bit 0 is set and bit 15 is clear. When bits
            // 0 and 15 are set, bit 14 selects 2 and its absence selects 4.
            c.V0 = c.V1 & 0x1;
            if (c.V0 == 0)
            {
                c.S0 = 0;
            }
            else
            {
                c.S0 = 0;
                c.V0 = c.V1 & 0x8000;
                if (c.V0 == 0)
                {
                    c.S0 = 1;
                }
                else
                {
                    c.S0 = 1;
                    c.V0 = c.V1 & 0x4000;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80070000;
                        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
                        c.V0 = ram.ReadU16(c.V0 + 20);
                        // A nonzero global flag swaps 2 and 4. For example, 0xC001 gives 2 with
                        // the flag clear and 4 with it set.
                        if (c.V0 == 0)
                        {
                            c.S0 = 2;
                        }
                        else
                        {
                            c.S0 = 2;
                            c.S0 = 4;
                        }
                    }
                    else
                    {
                        c.V0 = 0x80070000;
                        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
                        c.V0 = ram.ReadU16(c.V0 + 20);
                        if (c.V0 == 0)
                        {
                            c.S0 = 4;
                        }
                        else
                        {
                            c.S0 = 4;
                            c.S0 = 2;
                        }
                    }
                }
            }
            ram.WriteU16(c.S1 + 136, (ushort) c.S0);
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }
    }
}
