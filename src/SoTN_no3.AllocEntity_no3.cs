/*
 * Runs a set of MIPS routines against a CpuContext register file and a PSMemory image. Arguments
 * arrive in A0–A3 and results leave in V0, while the S registers and RA are spilled to a frame cut
 * from SP and restored before returning. The routines cover finding a free 188-byte record, sine
 * lookups and scaling, angles from SoTN_main.ratan2, stepping a value toward a target, resetting
 * step fields, and a probe walk that calls through a function pointer. Many of them share state
 * through a pointer word read from 0x80070000 − 15432, and they read or write fields at fixed
 * offsets of the record it points to, so that word must be set before they are called.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0164
#pragma warning disable CS0219
#pragma warning disable CS0162

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Walks records from A0 up to, but not including, A1, 188 bytes apart, using unsigned
        /// comparisons. The first record whose unsigned 16-bit field at offset 38 is zero goes to
        /// DestroyEntity_no3, and its address is returned in V0. If no record qualifies, or A0
        /// &gt;= A1, V0 is 0. Example: A0 = 0x1000 and A1 = 0x1000 + 376 examine 0x1000 and 0x10BC
        /// only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_no3(CpuContext c, IMemory m)
        {
            // The cast is needed for the typed reads and writes, and it throws
            // InvalidCastException if m is some other IMemory.
            PSMemory p = (PSMemory)m;

            // Frame size 24, saves: $s0, $ra
            c.SP = c.SP - 24u;
            // S0 is callee-saved, so the caller's value is spilled at SP+16 before S0 becomes the
            // scan cursor.
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = c.S0 < c.A1 ? 1u : 0u;
            // Both branches store RA at SP+20. The test only decides whether the loop runs at all;
            // an empty range falls through to V0 = 0.
            if (c.V0 == 0u)
            {
                p.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                p.WriteU32(c.SP + 20u, c.RA);
                do
                {
                    // polling safepoint (PSX VSync)
                    Interrupts.Poll(c, m);

                    c.V0 = p.ReadU16(c.S0 + 38u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S0;
                        // RA is loaded with this call's return address before the nested call, so
                        // the callee saves and restores the value the flow expects.
                        c.RA = 0x801C5504u;
                        DestroyEntity_no3(c, m);
                        // V0 is set after the call, so anything DestroyEntity_no3 left in V0 is
                        // replaced by the record address.
                        c.V0 = c.S0;
                        goto l_end;
                    }
                    // Steps by one 188-byte record. A record that starts below A1 is still visited
                    // even if it runs past A1.
                    c.S0 = c.S0 + 188u;
                    c.V0 = c.S0 < c.A1 ? 1u : 0u;
                } while (c.V0 != 0u);
            }

            c.V0 = 0u;
            // The match path jumps here and so skips the V0 = 0 default.
            l_end:

            c.RA = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Uses the low byte of A0 as an index into a table of signed 16-bit entries at 0x80180000
        /// + 8388, so indices wrap every 256. It multiplies the entry by the sign-extended low half
        /// of A1. Example: A0 = 0x1234 gives index 0x34 (byte offset 104), and A1 = 0x1FFFF gives
        /// scale −1, so V0 is the negated entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Leaf function
            c.A0 = c.A0 & 0xFFu;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            // Casting through short sign-extends the table entry before the multiply.
            c.V0 = (uint)(short)p.ReadU16(c.At + 8388u);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            {
                // The full 64-bit signed product is split into LO and HI, as MULT does. Only LO
                // reaches V0, so any bits above 32 stay in HI alone.
                long _p = (long)(int)c.V0 * (long)(int)c.A1;
                c.LO = (uint)_p;
                c.HI = (uint)(_p >> 32);
            }
            c.V0 = c.LO;
            return;
        }

        /// <summary>
        /// Performs the same table lookup as GetSineScaled_no3 with no multiply, returning the
        /// sign-extended entry in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Leaf function
            c.A0 = c.A0 & 0xFFu;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)p.ReadU16(c.At + 8388u);
            return;
        }

        /// <summary>
        /// Calls GetSineScaled_no3 twice with the same scale, once at angle index A0 and once at A0
        /// − 64. It stores the two results at offsets 8 and 12 of the shared record. Example: A0 =
        /// 64 uses indices 64 and 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Frame size 32, saves: $s0, $s1, $ra
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            // S0 and S1 keep the angle and the sign-extended scale across both calls, because the
            // callee overwrites A0 and A1.
            c.S0 = c.A0;
            c.A0 = c.S0 & 0xFFu;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            p.WriteU32(c.SP + 24u, c.RA);
            c.A1 = c.S1;
            c.RA = 0x801C55A4u;
            GetSineScaled_no3(c, m);

            // The subtraction can wrap, and the next mask brings it back into range: A0 = 10 gives
            // 0xFFFFFFCA, and & 0xFF gives 202.
            c.S0 = c.S0 - 64u;
            c.A0 = c.S0 & 0xFFu;
            c.V1 = 0x80070000u;
            // The shared pointer is re-read after each call rather than held in a register.
            c.V1 = p.ReadU32(c.V1 - 15432u);
            c.A1 = c.S1;
            p.WriteU32(c.V1 + 8u, c.V0);
            c.RA = 0x801C55C0u;
            GetSineScaled_no3(c, m);

            c.V1 = 0x80070000u;
            c.V1 = p.ReadU32(c.V1 - 15432u);
            p.WriteU32(c.V1 + 12u, c.V0);

            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Swaps the arguments, so ratan2 receives the sign-extended low half of A1 first and of A0
        /// second. It then divides the result by 16 with an arithmetic shift, adds 64 and keeps the
        /// low byte. Example: 1024 becomes 64, then 128; −1024 becomes −64, then 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Frame size 24, saves: $ra
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801C5604u;
            SoTN_main.ratan2(c, m);

            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 64u;
            c.V0 = c.V0 & 0xFFu;
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Takes the 16-bit differences of the fields at offsets 2 and 6 between record A1 and
        /// record A0 and passes them to Ratan2Shifted_no3 as A0 and A1. Because that routine swaps
        /// them, ratan2 gets the offset-6 difference first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Frame size 24, saves: $ra
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.RA);
            c.V0 = p.ReadU16(c.A1 + 2u);
            c.A2 = p.ReadU16(c.A0 + 2u);
            c.A1 = p.ReadU16(c.A1 + 6u);
            c.V1 = p.ReadU16(c.A0 + 6u);
            // The fields are read unsigned, and the differences wrap modulo 65536 after sign
            // extension: 0x0010 − 0xFFF0 yields 32.
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C5654u;
            Ratan2Shifted_no3(c, m);

            c.V0 = c.V0 & 0xFFu;
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Like GetAngleBetweenEntitiesShifted_no3, but it subtracts the shared record's offset-2
        /// and offset-6 fields from the point given in A0 and A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = p.ReadU32(c.V0 - 15432u);

            // Frame size 24, saves: $ra
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.RA);
            c.V1 = (uint)(ushort)p.ReadU16(c.V0 + 2u);
            c.V0 = (uint)(ushort)p.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C569Cu;
            Ratan2Shifted_no3(c, m);

            c.V0 = c.V0 & 0xFFu;
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// A0 is the step, A1 the current value and A2 the target, all treated as bytes on a
        /// 256-wide circle. The direction comes from bit 7 of A2 − A1 and the distance from its
        /// absolute value. If the step is below the distance, V0 = (A1 ± A0) &amp; 0xFF; otherwise
        /// V0 is the target's low byte. Example: A0 = 4, A1 = 250, A2 = 10 gives distance 16 and V0
        /// = 254.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_no3(CpuContext c, IMemory m)
        {
            // Leaf function
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 << 24;
            c.A1 = c.A2;
            // Shifting bit 7 into bit 31 lets a signed test read the byte's sign. A difference of
            // −16 (0xF0 in the low byte) takes the negating branch and yields 16.
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = 0u - c.A2;
            }

            c.V1 = c.V0 & 0xFFu;
            c.V0 = c.A0 & 0xFFu;
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 << 24;
            }
            else
            {
                c.V0 = c.A1 << 24;
                // A clear bit 7 means the forward way round is shorter, so the step is added.
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 0xFFu;
                return;
            }

            c.V0 = c.T0 & 0xFFu;
            return;
        }

        /// <summary>
        /// Multiplies rcos and rsin of the 16-bit angle in A0 by the sign-extended scale in A1. It
        /// divides each product by 16, rounding toward zero, and stores the results at offsets 8
        /// and 12 of the shared record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Frame size 32, saves: $s0, $s1, $ra
            c.SP = c.SP - 32u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0 & 0xFFFFu;
            p.WriteU32(c.SP + 24u, c.RA);
            c.A0 = c.S1;
            c.RA = 0x801C5728u;
            SoTN_main.rcos(c, m);

            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            {
                long _p = (long)(int)c.V0 * (long)(int)c.S0;
                c.LO = (uint)_p;
                c.HI = (uint)(_p >> 32);
            }
            c.V1 = 0x80070000u;
            c.V0 = c.LO;
            c.V1 = p.ReadU32(c.V1 - 15432u);
            // Both branches reload A0 with the angle for the rsin call, because rcos may have
            // overwritten A0.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                // Adding 15 before an arithmetic shift turns floor division into division toward
                // zero. −33 becomes −18, which shifts to −2; without the 15 it would give −3.
                c.V0 = c.V0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            p.WriteU32(c.V1 + 8u, c.V0);
            c.RA = 0x801C5758u;
            SoTN_main.rsin(c, m);

            {
                long _p = (long)(int)c.V0 * (long)(int)c.S0;
                c.LO = (uint)_p;
                c.HI = (uint)(_p >> 32);
            }
            c.V1 = 0x80070000u;
            c.V1 = p.ReadU32(c.V1 - 15432u);
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            p.WriteU32(c.V1 + 12u, c.V0);

            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Sends the same swapped, sign-extended arguments to ratan2 as Ratan2Shifted_no3, but
        /// returns the raw result masked to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Frame size 24, saves: $ra
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801C57B0u;
            SoTN_main.ratan2(c, m);

            c.V0 = c.V0 & 0xFFFFu;
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Reads the offset-2 and offset-6 fields as signed, passes ratan2 the offset-6 difference
        /// first, and returns the result's low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Frame size 24, saves: $ra
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.RA);
            c.A2 = (uint)(short)p.ReadU16(c.A1 + 2u);
            c.V1 = (uint)(short)p.ReadU16(c.A1 + 6u);
            c.V0 = (uint)(short)p.ReadU16(c.A0 + 6u);
            c.A1 = (uint)(short)p.ReadU16(c.A0 + 2u);
            // These differences are not cut back to 16 bits. A.2 = −32768 and B.2 = 32767 give
            // 65535 here but −1 in the shifted variant.
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 0x801C57E8u;
            SoTN_main.ratan2(c, m);

            c.V0 = c.V0 & 0xFFFFu;
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Subtracts the shared record's offset-2 and offset-6 fields from the point in A0 and A1.
        /// It passes ratan2 the sign-extended y difference first and the x difference second, then
        /// masks the result to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = p.ReadU32(c.V0 - 15432u);

            // Frame size 24, saves: $ra
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.RA);
            c.V1 = (uint)(ushort)p.ReadU16(c.V0 + 2u);
            c.A2 = (uint)(ushort)p.ReadU16(c.V0 + 6u);
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 16;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801C5830u;
            SoTN_main.ratan2(c, m);

            c.V0 = c.V0 & 0xFFFFu;
            c.RA = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Works like AdjustValueWithinThreshold_no3 on a 4096-wide circle, with bit 11 of A2 − A1
        /// choosing the direction. Example: A0 = 64, A1 = 100, A2 = 4000 gives a difference of 3900
        /// with bit 11 set, a distance of (0x800 − 3900) &amp; 0x7FF = 196, and V0 = 36.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_no3(CpuContext c, IMemory m)
        {
            // Leaf function
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 0x800u;
            c.A1 = c.A2;
            if (c.V0 == 0u)
            {
                c.V0 = c.A1;
            }
            else
            {
                // For a set bit 11, this produces the distance the other way round. A difference
                // of −100 gives 2148 & 0x7FF = 100.
                c.V0 = 0x800u;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 0x7FFu;
            }

            c.V1 = c.V0 & 0xFFFFu;
            c.V0 = c.A0 & 0xFFFFu;
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A1 & 0x800u;
            }
            else
            {
                c.V0 = c.A1 & 0x800u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 0xFFFFu;
                return;
            }

            c.V0 = c.T0 & 0xFFFFu;
            return;
        }

        /// <summary>
        /// Stores the low byte of A0 at offset 44 of the shared record and clears the halfwords at
        /// 46, 80 and 82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = p.ReadU32(c.V0 - 15432u);

            // Leaf function
            c.A0 = c.A0 & 0xFFu;
            p.WriteU16(c.V0 + 44u, (ushort)c.A0);
            p.WriteU16(c.V0 + 46u, (ushort)(0u & 0xFFFFu));
            p.WriteU16(c.V0 + 80u, (ushort)(0u & 0xFFFFu));
            p.WriteU16(c.V0 + 82u, (ushort)(0u & 0xFFFFu));
            return;
        }

        /// <summary>
        /// Stores the low byte of A0 at offset 46 and clears 80 and 82, leaving offset 44
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = p.ReadU32(c.V0 - 15432u);

            // Leaf function
            c.A0 = c.A0 & 0xFFu;
            p.WriteU16(c.V0 + 46u, (ushort)c.A0);
            p.WriteU16(c.V0 + 80u, (ushort)(0u & 0xFFFFu));
            p.WriteU16(c.V0 + 82u, (ushort)(0u & 0xFFFFu));
            return;
        }

        /// <summary>
        /// If the low half of A1 is nonzero, passes it to PlaySfxPositional_no3 first. If the low
        /// half of A0 is 0xFF, destroys the shared record. Otherwise it stores that value at offset
        /// 48, sets offset 38 to 2 and offset 40 to the address 0x801C0000 + 28408, and clears byte
        /// 25 and halfwords 86, 44 and 46.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Frame size 24, saves: $s0, $ra
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.S0);
            // The original A0 survives the optional call in S0, because that call receives the
            // sound value in A0.
            c.S0 = c.A0;
            c.A0 = c.A1 & 0xFFFFu;
            if (c.A0 == 0u)
            {
                p.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                p.WriteU32(c.SP + 20u, c.RA);
                c.RA = 0x801C5900u;
                PlaySfxPositional_no3(c, m);
            }

            c.V1 = c.S0 & 0xFFFFu;
            c.V0 = 0xFFu;
            if (c.V1 != c.V0)
            {
                c.V0 = 2u;
                c.V1 = 0x80070000u;
                c.V1 = p.ReadU32(c.V1 - 15432u);
                p.WriteU8(c.V1 + 25u, (byte)(0u));
                c.A0 = 0x80070000u;
                c.A0 = p.ReadU32(c.A0 - 15432u);
                p.WriteU16(c.V1 + 38u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x801C0000u;
                c.V0 = c.V0 + 28408u;
                p.WriteU32(c.V1 + 40u, c.V0);
                p.WriteU16(c.V1 + 48u, (ushort)(c.S0 & 0xFFFFu));
                p.WriteU16(c.V1 + 86u, (ushort)(0u & 0xFFFFu));
                p.WriteU16(c.A0 + 44u, (ushort)(0u & 0xFFFFu));
                p.WriteU16(c.A0 + 46u, (ushort)(0u & 0xFFFFu));
            }
            else
            {
                c.V0 = 2u;
                c.A0 = 0x80070000u;
                c.A0 = p.ReadU32(c.A0 - 15432u);
                c.RA = 0x801C5920u;
                DestroyEntity_no3(c, m);
            }

            c.RA = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// A0 points to a table of halfwords. The first four are copied to offsets 84, 86, 90 and
        /// 22 of the shared record, and the fifth is stored at 58 and used as an index into 40-byte
        /// entries. The table of entries starts at the pointer read from 0x80040000 − 14328.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.A1 = 0x80070000u;
            c.A1 = p.ReadU32(c.A1 - 15432u);

            c.V0 = p.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            p.WriteU16(c.A1 + 84u, (ushort)(c.V0 & 0xFFFFu));

            c.V0 = p.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            p.WriteU16(c.A1 + 86u, (ushort)(c.V0 & 0xFFFFu));

            c.V0 = p.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            p.WriteU16(c.A1 + 90u, (ushort)(c.V0 & 0xFFFFu));

            c.V0 = p.ReadU16(c.A0);
            p.WriteU16(c.A1 + 22u, (ushort)(c.V0 & 0xFFFFu));

            c.V1 = p.ReadU16(c.A0 + 2u);
            // Multiplies the index by 40 with shifts: the index times 4, plus the index, times 8.
            // Index 3 gives 120.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            p.WriteU16(c.A1 + 58u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = 0x80040000u;
            c.V1 = p.ReadU32(c.V1 - 14328u);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;

            c.V1 = p.ReadU16(c.V0 + 4u);
            p.WriteU16(c.A1 + 62u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = p.ReadU16(c.V0 + 6u);
            p.WriteU16(c.A1 + 64u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = p.ReadU16(c.V0 + 8u);
            p.WriteU16(c.A1 + 66u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = p.ReadU16(c.V0 + 12u);
            p.WriteU16(c.A1 + 60u, (ushort)(c.V1 & 0xFFFFu));
            c.V1 = p.ReadU8(c.V0 + 34u);
            p.WriteU8(c.A1 + 70u, (byte)(c.V1 & 0xFFu));

            c.A0 = 0x80070000u;
            c.A0 = p.ReadU32(c.A0 - 15432u);
            c.V1 = p.ReadU8(c.V0 + 35u);
            p.WriteU8(c.A0 + 71u, (byte)(c.V1 & 0xFFu));

            c.A0 = 0x80070000u;
            c.A0 = p.ReadU32(c.A0 - 15432u);
            c.V0 = p.ReadU32(c.V0 + 36u);
            p.WriteU32(c.A0 + 52u, c.V0);

            // Offsets 44 and 36 are read before offsets 16, 18 and 46 are cleared. Offset 44 is
            // then written back incremented.
            c.V0 = p.ReadU16(c.A0 + 44u);
            c.V1 = p.ReadU16(c.A0 + 36u);
            p.WriteU16(c.A0 + 16u, (ushort)(0u & 0xFFFFu));
            p.WriteU16(c.A0 + 18u, (ushort)(0u & 0xFFFFu));
            p.WriteU16(c.A0 + 46u, (ushort)(0u & 0xFFFFu));
            c.V0 = c.V0 + 1u;
            // Only when offset 36 was zero is it set from the halfword at 0x80090000 + 29704 minus
            // 12. A value below 12 wraps, so 5 stores 0xFFF9.
            if (c.V1 != 0u)
            {
                p.WriteU16(c.A0 + 44u, (ushort)(c.V0 & 0xFFFFu));
                return;
            }

            p.WriteU16(c.A0 + 44u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x80090000u;
            c.V0 = p.ReadU16(c.V0 + 29704u);
            c.V0 = c.V0 - 12u;
            p.WriteU16(c.A0 + 36u, (ushort)(c.V0 & 0xFFFFu));
        }

        /// <summary>
        /// If the halfword at offset 44 of record A0 is zero, sets it to 1; any other value is left
        /// as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;

            // Leaf function
            c.V0 = (ushort)p.ReadU16(c.A0 + 44u);
            if (c.V0 == 0u)
            {
                c.V0 = (ushort)p.ReadU16(c.A0 + 44u);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.A0 + 44u, (ushort)(c.V0 & 0xFFFFu));
            }

            return;
        }

        /// <summary>
        /// Walks A1 pairs of halfwords at A0 and keeps running x and y sums, starting from offsets
        /// 2 and 6 of the shared record. Each probe goes to a function pointer read from 0x80040000
        /// − 14404, with A3 = 0 and A2 pointing to a flags word at SP+16. It returns 2 on a
        /// qualifying hit, or 0 after a full walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_no3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 0x80070000u;
            c.A1 = p.ReadU32(c.A1 - 15432u);

            // Frame size 88, saves: $s0, $s1, $s2, $s3, $s4, $s5, $ra
            c.SP = c.SP - 88u;
            p.WriteU32(c.SP + 80u, c.RA);
            p.WriteU32(c.SP + 76u, c.S5);
            p.WriteU32(c.SP + 72u, c.S4);
            p.WriteU32(c.SP + 68u, c.S3);
            p.WriteU32(c.SP + 64u, c.S2);
            p.WriteU32(c.SP + 60u, c.S1);
            p.WriteU32(c.SP + 56u, c.S0);

            c.S4 = p.ReadU32(c.A1 + 8u);
            // When the word at offset 8 is zero, no walk happens and V0 still holds the incoming
            // A1.
            if (c.S4 == 0u)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = p.ReadU16(c.A1 + 2u);
                c.S3 = p.ReadU16(c.A1 + 6u);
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
                        // polling safepoint (PSX VSync)
                        Interrupts.Poll(c, m);

                        // The sign of the offset-8 word sets the x direction. Example: x = 100, y
                        // = 50, a positive word and pairs (4, 3), (4, 3) probe (96, 53) and then
                        // (92, 56).
                        if ((int)c.S4 < 0)
                        {
                            c.V0 = (uint)(ushort)p.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)(ushort)p.ReadU16(c.S0);
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);

                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = (uint)(ushort)p.ReadU16(c.S0);
                        c.V0 = 0x80040000u;
                        c.V0 = p.ReadU32(c.V0 - 14404u);
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x801C5B48u;
                        Dispatcher.Call(c, m, c.V0);

                        c.V1 = p.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 2u;
                        // Bit 1 of the flags marks a hit. Either way S0 moves past the pair's
                        // second halfword.
                        if (c.V0 == 0u)
                        {
                            c.S0 = c.S0 + 2u;
                        }
                        else
                        {
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.V1 & 32768u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S2 << 16;
                            }
                            else
                            {
                                c.V0 = c.S2 << 16;
                                // A hit that also has bit 15 set is ignored on the first pair
                                // only, because the counter's low half is still zero there.
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S2 + 1u;
                                    goto l_next;
                                }
                                c.V0 = c.S2 + 1u;
                            }
                            c.V0 = 2u;
                            goto l_end;
                        }

                        c.V0 = c.S2 + 1u;
                        l_next:

                        c.S2 = c.V0;
                        // The counter is compared after sign extension, as a signed 16-bit value,
                        // against the count, which was sign-extended before the walk.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while (c.V0 != 0u);
                }

                c.V0 = 0u;
            }

            l_end:
            c.RA = p.ReadU32(c.SP + 80u);
            c.S5 = p.ReadU32(c.SP + 76u);
            c.S4 = p.ReadU32(c.SP + 72u);
            c.S3 = p.ReadU32(c.SP + 68u);
            c.S2 = p.ReadU32(c.SP + 64u);
            c.S1 = p.ReadU32(c.SP + 60u);
            c.S0 = p.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
            return;
        }
    }
}
