/*
 * Routines that work on the shared CpuContext register file and PSMemory. Most act on fixed-layout
 * records, reached either through the global pointer word at 0x80070000 - 0x3C48 or passed in
 * A0/A1. Arguments arrive in A0-A3 and results leave in V0. Every routine that calls another saves
 * RA and any S registers it uses in a frame carved from SP, then restores them and rebalances SP
 * before returning. The code covers finding a free slot in a record array, lookups into a
 * 256-entry signed halfword table, angle computations that end in SoTN_main.ratan2, rcos or rsin,
 * stepping a value toward a target with wraparound, and writing step, setup and collision fields
 * into the global record. The angle helpers differ in argument order, in whether coordinate
 * differences are truncated to 16 bits, and in whether the result is rescaled to 8 bits or masked
 * to 16.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        /// <summary>
        /// Scans records from A0 up to but not including A1 in 188-byte steps, using unsigned
        /// compares. V0 returns the address of the first record whose halfword at +38 is zero,
        /// after that record is passed to DestroyEntity_cat. V0 is 0 when no record qualifies or
        /// when A0 &gt;= A1 on entry. Example: A0 = 0x1000 and A1 = 0x1178 check only 0x1000 and
        /// 0x10BC, because 0x1178 is not below A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            // 24-byte frame: S0 is saved at +16 and RA at +20, and both are restored on every exit
            // path.
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = c.A0;
            c.V0 = (c.S0 < c.A1) ? 1u : 0u;
            m.WriteU32(c.SP + 20, (uint)c.RA);
            // found separates a hit from running off the end. When the loop ends without a hit, V0
            // still holds the last compare result and must be overwritten with 0.
            bool found = false;
            if (c.V0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, memory);
                    c.V0 = m.ReadU16(c.S0 + 38);
                    // A zero at +38 marks the slot as free. EntityExplosionSpawn_cat writing 2
                    // there is one way a record stays skipped. The slot goes to DestroyEntity_cat
                    // in A0 before its address is returned.
                    if (c.V0 == 0) { c.A0 = c.S0; c.RA = 0x801BF35C; DestroyEntity_cat(c, memory); c.V0 = c.S0; found = true; break; }
                    c.S0 = c.S0 + 188;
                    c.V0 = (c.S0 < c.A1) ? 1u : 0u;
                }
                while (c.V0 != 0);
            }
            if (!found)
            {
                c.V0 = 0u;
            }
            c.RA = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Indexes a table of 256 signed halfwords at 0x80181B9C with the low 8 bits of A0. The
        /// entry is multiplied by the sign-extended low 16 bits of A1. V0 gets the low 32 bits of
        /// the 64-bit product and HI gets the upper half. Example: A0 = 0x105 uses index 5, which
        /// is byte offset 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.A0 = c.A0 & 0xFF;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)m.ReadU16(c.At + 0x1B9C);
            // Shifting left and then arithmetic right sign-extends bit 15, so A1 = 0x0001FFFF
            // becomes -1.
            c.A1 = (uint)((int)(c.A1 << 16) >> 16);
            long product = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
        }

        /// <summary>
        /// Same lookup as GetSineScaled_cat without the multiply: V0 is the entry at index A0 &amp;
        /// 0xFF, sign-extended to 32 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.A0 = c.A0 & 0xFF;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)m.ReadU16(c.At + 0x1B9C);
        }

        /// <summary>
        /// Stores two scaled table values into the global record: the word at +8 uses index A0
        /// &amp; 0xFF, and the word at +12 uses that index minus 0x40 (a quarter of the 256-entry
        /// range), wrapped to 8 bits. A1 is sign-extended once and kept in S1 so both calls get the
        /// same magnitude. Example: A0 = 0x20 uses index 0x20 and then 0xE0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.SP = c.SP - 32;
            m.WriteU32(c.SP + 16, (uint)c.S0);
            // S0 keeps the unmasked A0 across the first call, because the second index is derived
            // from it.
            c.S0 = c.A0;
            c.A0 = c.S0 & 0xFF;
            m.WriteU32(c.SP + 20, (uint)c.S1);
            c.S1 = (uint)((int)(c.A1 << 16) >> 16);
            m.WriteU32(c.SP + 24, (uint)c.RA);
            c.A1 = c.S1;
            c.RA = 0x801BF3FC;
            GetSineScaled_cat(c, memory);
            c.S0 = c.S0 - 0x40;
            c.A0 = c.S0 & 0xFF;
            c.V1 = 0x80070000u;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            c.A1 = c.S1;
            m.WriteU32(c.V1 + 8, (uint)c.V0);
            c.RA = 0x801BF418;
            GetSineScaled_cat(c, memory);
            c.V1 = 0x80070000u;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            m.WriteU32(c.V1 + 12, (uint)c.V0);
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Swaps the two arguments while sign-extending each from 16 bits, so ratan2 gets the old
        /// A1 in A0 and the old A0 in A1. Its result is then rescaled to 8 bits: arithmetic shift
        /// right 4, add 0x40, mask 0xFF. Example: a result of 0x400 gives 0x40 + 0x40 = 0x80, and
        /// -0x400 gives -0x40 + 0x40 = 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801BF45C;
            SoTN_main.ratan2(c, memory);
            // The arithmetic shift keeps negative results negative before the offset is added.
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 0x40;
            c.V0 = c.V0 & 0xFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Takes record pointers in A0 and A1 and computes, for the halfwords at +2 and at +6, the
        /// second record's value minus the first's. Each difference is truncated to signed 16 bits
        /// and passed to Ratan2Shifted_cat as A0 and A1. Example: +2 values of 0x0020 (first) and
        /// 0x0010 (second) give -16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            // The loads are ordered so that A1's +2 field is read before A1 is overwritten with
            // its own +6 field.
            c.V0 = m.ReadU16(c.A1 + 2);
            c.A2 = m.ReadU16(c.A0 + 2);
            c.A1 = m.ReadU16(c.A1 + 6);
            c.V1 = m.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BF4AC;
            Ratan2Shifted_cat(c, memory);
            c.V0 = c.V0 & 0xFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Measures from the global record to the point (A0, A1). A0 minus the record's +2 halfword
        /// and A1 minus its +6 halfword are each truncated to signed 16 bits and passed to
        /// Ratan2Shifted_cat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            c.V1 = m.ReadU16(c.V0 + 2);
            c.V0 = m.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BF4F4;
            Ratan2Shifted_cat(c, memory);
            c.V0 = c.V0 & 0xFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Moves the 8-bit value in A1 toward the target in A2 by at most the low byte of A0, going
        /// the shorter way around 256. If the step is below the distance, V0 is current plus or
        /// minus the step, masked to 8 bits; otherwise V0 is the target's low byte. Example:
        /// current 0xF0, target 0x10, step 8 give a difference of 0x20, so V0 = 0xF8, moving upward
        /// through 0xFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_cat(CpuContext c, IMemory memory)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 << 24;
            // A difference whose low byte is 0x80 or more means the shorter way is downward, so
            // the distance comes from the negation. Example: current 0x10 and target 0xF0 give
            // 0xE0, which negates to 0x20.
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.A2;
                c.V0 = c.A1;
            }
            else
            {
                c.A1 = c.A2;
                c.V0 = 0u - c.A2;
            }
            c.V1 = c.V0 & 0xFF;
            c.V0 = c.A0 & 0xFF;
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.A1 << 24;
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 0xFF;
                // Returns early with the stepped value. The target below is used only when the
                // step is at least the distance, so an exact match snaps to the target.
                return;
            }
            c.V0 = c.T0 & 0xFF;
        }

        /// <summary>
        /// Writes A1 times rcos and A1 times rsin of the 16-bit angle in A0 into the global
        /// record's words at +8 and +12. Each product is divided by 16, rounding toward zero. S1
        /// keeps the angle and S0 the sign-extended magnitude across both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.SP = c.SP - 32;
            m.WriteU32(c.SP + 16, (uint)c.S0);
            c.S0 = c.A1;
            m.WriteU32(c.SP + 20, (uint)c.S1);
            c.S1 = c.A0 & 0xFFFF;
            m.WriteU32(c.SP + 24, (uint)c.RA);
            c.A0 = c.S1;
            c.RA = 0x801BF580;
            SoTN_main.rcos(c, memory);
            c.S0 = (uint)((int)(c.S0 << 16) >> 16);
            long cosProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.V1 = 0x80070000u;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            c.V0 = c.LO;
            // Adding 15 before the arithmetic shift makes negative products round toward zero.
            // Example: -17 becomes -2 >> 4 = -1, where a plain shift would give -2.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = c.V0 + 15;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            m.WriteU32(c.V1 + 8, (uint)c.V0);
            c.RA = 0x801BF5B0;
            SoTN_main.rsin(c, memory);
            long sinProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.V1 = 0x80070000u;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            c.V0 = c.LO;
            // Same rounding toward zero as for the cosine product.
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            m.WriteU32(c.V1 + 12, (uint)c.V0);
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Swaps and sign-extends the two 16-bit arguments exactly like Ratan2Shifted_cat, but
        /// returns ratan2's result masked to 16 bits instead of rescaling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801BF608;
            SoTN_main.ratan2(c, memory);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Reads the +2 and +6 halfwords of both records as signed values. It passes second minus
        /// first at +6 in A0 and at +2 in A1 straight to ratan2, with no 16-bit truncation of the
        /// differences. The result is masked to 16 bits. Example: +6 values of 100 (first) and 40
        /// (second) give A0 = -60.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            c.A2 = (uint)(short)m.ReadU16(c.A1 + 2);
            c.V1 = (uint)(short)m.ReadU16(c.A1 + 6);
            c.V0 = (uint)(short)m.ReadU16(c.A0 + 6);
            c.A1 = (uint)(short)m.ReadU16(c.A0 + 2);
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 0x801BF640;
            SoTN_main.ratan2(c, memory);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Measures from the global record's +2 and +6 halfwords to the point (A0, A1). The +6
        /// difference goes to ratan2 in A0 and the +2 difference in A1, both truncated to signed 16
        /// bits, and the result is masked to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.RA);
            c.V1 = m.ReadU16(c.V0 + 2);
            c.A2 = m.ReadU16(c.V0 + 6);
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 16;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801BF688;
            SoTN_main.ratan2(c, memory);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Steps the 16-bit value in A1 toward A2 by at most A0, using bit 0x800 of target minus
        /// current to pick the direction. When that bit is clear, the distance is the difference.
        /// When it is set, the distance is (0x800 - difference) &amp; 0x7FF and the move is
        /// downward. Example: current 0x180, target 0x100, step 0x20: 0xFFFFFF80 has 0x800 set, the
        /// distance is 0x880 &amp; 0x7FF = 0x80, so V0 = 0x160.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_cat(CpuContext c, IMemory memory)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 0x0800;
            if (c.V0 == 0)
            {
                c.A1 = c.A2;
                c.V0 = c.A1;
            }
            else
            {
                c.A1 = c.A2;
                c.V0 = 0x0800;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 0x07FF;
            }
            c.V1 = c.V0 & 0xFFFF;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            // The compare is unsigned on 16 bits. A step equal to or larger than the distance
            // returns the target masked to 16 bits instead of overshooting.
            if (c.V0 != 0)
            {
                c.V0 = c.A1 & 0x0800;
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 0xFFFF;
                return;
            }
            c.V0 = c.T0 & 0xFFFF;
        }

        /// <summary>
        /// Writes the low 8 bits of A0 to the global record's halfword at +44 and zeroes +46, +80
        /// and +82. SetSubStep_cat clears the same trailing fields but leaves +44 alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.A0 = c.A0 & 0xFF;
            m.WriteU16(c.V0 + 44, (ushort)c.A0);
            m.WriteU16(c.V0 + 46, (ushort)0);
            m.WriteU16(c.V0 + 80, (ushort)0);
            m.WriteU16(c.V0 + 82, (ushort)0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.V0 = 0x80070000u;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.A0 = c.A0 & 0xFF;
            m.WriteU16(c.V0 + 46, (ushort)c.A0);
            m.WriteU16(c.V0 + 80, (ushort)0);
            m.WriteU16(c.V0 + 82, (ushort)0);
        }

        /// <summary>
        /// Plays a sound through PlaySfxPositional_cat when the low 16 bits of A1 are nonzero,
        /// passing them in A0. If the low 16 bits of A0 equal 0xFF, the global record then goes to
        /// DestroyEntity_cat. Otherwise the record is rewritten in place: byte +25 is cleared, +38
        /// set to 2, +40 set to the address 0x801C30EC, +48 set to the caller's A0, and +86, +44
        /// and +46 cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, (uint)c.S0);
            // S0 keeps the caller's A0, because A0 is reused as the sound argument.
            c.S0 = c.A0;
            c.A0 = c.A1 & 0xFFFF;
            m.WriteU32(c.SP + 20, (uint)c.RA);
            if (c.A0 != 0)
            {
                c.RA = 0x801BF758;
                PlaySfxPositional_cat(c, memory);
            }
            c.V1 = c.S0 & 0xFFFF;
            c.V0 = 0xFF;
            if (c.V1 == c.V0)
            {
                c.V0 = 2;
                c.A0 = 0x80070000u;
                c.A0 = m.ReadU32(c.A0 - 0x3C48);
                c.RA = 0x801BF778;
                DestroyEntity_cat(c, memory);
            }
            else
            {
                c.V0 = 2;
                c.V1 = 0x80070000u;
                c.V1 = m.ReadU32(c.V1 - 0x3C48);
                m.WriteU8(c.V1 + 25, (byte)0);
                c.A0 = 0x80070000u;
                c.A0 = m.ReadU32(c.A0 - 0x3C48);
                m.WriteU16(c.V1 + 38, (ushort)c.V0);
                c.V0 = 0x801C0000u;
                c.V0 = c.V0 + 0x30EC;
                m.WriteU32(c.V1 + 40, (uint)c.V0);
                m.WriteU16(c.V1 + 48, (ushort)c.S0);
                m.WriteU16(c.V1 + 86, (ushort)0);
                m.WriteU16(c.A0 + 44, (ushort)0);
                m.WriteU16(c.A0 + 46, (ushort)0);
            }
            c.RA = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Fills the global record from the halfword list at A0. Entries 0-3 go to +84, +86, +90
        /// and +22. Entry 4 goes to +58 and also selects a 40-byte row in the table whose address
        /// is stored at 0x80040000 - 0x37F8; fields of that row are copied into the record. Finally
        /// +16, +18 and +46 are cleared and +44 is incremented.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.A1 = 0x80070000u;
            c.A1 = m.ReadU32(c.A1 - 0x3C48);
            c.V0 = m.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            m.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = m.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            m.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = m.ReadU16(c.A0);
            c.A0 = c.A0 + 2;
            m.WriteU16(c.A1 + 90, (ushort)c.V0);
            c.V0 = m.ReadU16(c.A0);
            m.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V1 = m.ReadU16(c.A0 + 2);
            // (v << 2) + v is 5v, and the shift by 3 below makes it 40v, the row offset; entry 4 =
            // 3 selects offset 120.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            m.WriteU16(c.A1 + 58, (ushort)c.V1);
            c.V1 = 0x80040000u;
            c.V1 = m.ReadU32(c.V1 - 0x37F8);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V1 = m.ReadU16(c.V0 + 4);
            m.WriteU16(c.A1 + 62, (ushort)c.V1);
            c.V1 = m.ReadU16(c.V0 + 6);
            m.WriteU16(c.A1 + 64, (ushort)c.V1);
            c.V1 = m.ReadU16(c.V0 + 8);
            m.WriteU16(c.A1 + 66, (ushort)c.V1);
            c.V1 = m.ReadU16(c.V0 + 12);
            m.WriteU16(c.A1 + 60, (ushort)c.V1);
            c.V1 = m.ReadU8(c.V0 + 34);
            m.WriteU8(c.A1 + 70, (byte)c.V1);
            c.A0 = 0x80070000u;
            c.A0 = m.ReadU32(c.A0 - 0x3C48);
            c.V1 = m.ReadU8(c.V0 + 35);
            m.WriteU8(c.A0 + 71, (byte)c.V1);
            c.A0 = 0x80070000u;
            c.A0 = m.ReadU32(c.A0 - 0x3C48);
            c.V0 = m.ReadU32(c.V0 + 36);
            m.WriteU32(c.A0 + 52, (uint)c.V0);
            // +44 and +36 are read before the clears. +36 decides whether the record gets a
            // default value.
            c.V0 = m.ReadU16(c.A0 + 44);
            c.V1 = m.ReadU16(c.A0 + 36);
            m.WriteU16(c.A0 + 16, (ushort)0);
            m.WriteU16(c.A0 + 18, (ushort)0);
            m.WriteU16(c.A0 + 46, (ushort)0);
            c.V0 = c.V0 + 1;
            // A nonzero +36 is kept. Only a zero one is replaced with the halfword at 0x80097408
            // minus 12, stored as 16 bits, so a source of 5 becomes 0xFFF9.
            if (c.V1 != 0)
            {
                m.WriteU16(c.A0 + 44, (ushort)c.V0);
                return;
            }
            m.WriteU16(c.A0 + 44, (ushort)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = m.ReadU16(c.V0 + 0x7408);
            c.V0 = c.V0 - 12;
            m.WriteU16(c.A0 + 36, (ushort)c.V0);
        }

        /// <summary>
        /// Moves the halfword at +44 of the record in A0 from 0 to 1 and leaves any other value
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.V0 = m.ReadU16(c.A0 + 44);
            if (c.V0 == 0)
            {
                c.V0 = m.ReadU16(c.A0 + 44);
                c.V0 = c.V0 + 1;
                m.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
        }

        /// <summary>
        /// Walks a path of offset pairs at A0, starting from the global record's +2 and +6
        /// halfwords, and calls the handler whose address is stored at 0x80040000 - 0x3844 for each
        /// point. A1 is the pair count. The record's word at +8 sets the first coordinate's
        /// direction: each offset is added when that word is negative and subtracted otherwise. The
        /// second coordinate always adds. V0 is 2 when a probe stops the walk and 0 when all pairs
        /// pass or the count is not positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_cat(CpuContext c, IMemory memory)
        {
            var m = (PSMemory)memory;
            c.V0 = c.A1;
            c.A1 = 0x80070000u;
            c.A1 = m.ReadU32(c.A1 - 0x3C48);
            // 88-byte frame: RA and S0-S5 are saved at +56..+80, and +16 serves as the handler's
            // result word.
            c.SP = c.SP - 88;
            m.WriteU32(c.SP + 80, (uint)c.RA);
            m.WriteU32(c.SP + 76, (uint)c.S5);
            m.WriteU32(c.SP + 72, (uint)c.S4);
            m.WriteU32(c.SP + 68, (uint)c.S3);
            m.WriteU32(c.SP + 64, (uint)c.S2);
            m.WriteU32(c.SP + 60, (uint)c.S1);
            m.WriteU32(c.SP + 56, (uint)c.S0);
            c.S4 = m.ReadU32(c.A1 + 8);
            c.S0 = c.A0;
            // When the word at +8 is zero, nothing is probed and V0 still holds the incoming A1.
            if (c.S4 != 0)
            {
                // The count is sign-extended from 16 bits, so 0xFFFF means -1 and skips the loop.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = m.ReadU16(c.A1 + 2);
                c.S3 = m.ReadU16(c.A1 + 6);
                c.S2 = 0u;
                bool blocked = false;
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;
                    do
                    {
                        Interrupts.Poll(c, memory);
                        // S0 advances 2 after the first offset and 2 more after the call, so each
                        // pair takes 4 bytes.
                        if ((int)c.S4 < 0)
                        {
                            c.V0 = m.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = m.ReadU16(c.S0);
                            c.S0 = c.S0 + 2;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // Handler arguments: A0 and A1 are the new point, A2 is the address of the
                        // result word at SP+16, and A3 is zero.
                        c.A2 = c.SP + 16;
                        c.A3 = 0u;
                        c.A1 = m.ReadU16(c.S0);
                        c.V0 = 0x80040000u;
                        c.V0 = m.ReadU32(c.V0 - 0x3844);
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801BF9A0;
                        Dispatcher.Call(c, memory, c.V0);
                        c.V1 = m.ReadU32(c.SP + 16);
                        // With bit 0x0002 clear the walk continues. When it is set, a clear bit
                        // 0x8000 stops at once, while a set bit 0x8000 stops only after the first
                        // pair. Example: flags 0x8002 on pair 0 continue, but on pair 1 they stop
                        // with 2.
                        c.V0 = c.V1 & 0x0002;
                        if (c.V0 == 0)
                        {
                            c.S0 = c.S0 + 2;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2;
                            c.V0 = c.V1 & 0x8000;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 << 16;
                                blocked = true;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.S2 + 1;
                                    blocked = true;
                                }
                            }
                            if (blocked)
                            {
                                c.V0 = 2u;
                                break;
                            }
                        }
                        c.V0 = c.S2 + 1;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The loop index is compared as a signed 16-bit value against the
                        // sign-extended count.
                        c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
                    }
                    while (c.V0 != 0);
                }
                if (!blocked)
                {
                    c.V0 = 0u;
                }
            }
            c.RA = m.ReadU32(c.SP + 80);
            c.S5 = m.ReadU32(c.SP + 76);
            c.S4 = m.ReadU32(c.SP + 72);
            c.S3 = m.ReadU32(c.SP + 68);
            c.S2 = m.ReadU32(c.SP + 64);
            c.S1 = m.ReadU32(c.SP + 60);
            c.S0 = m.ReadU32(c.SP + 56);
            c.SP = c.SP + 88;
        }
    }
}
