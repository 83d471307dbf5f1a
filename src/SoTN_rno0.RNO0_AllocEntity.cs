/*
 * Helpers that work on fixed-size records in emulated memory through a CpuContext register file
 * and PSMemory, using MIPS-style conventions: arguments arrive in A0–A3, results leave in V0, and
 * S registers and RA are spilled to a frame carved from SP and restored before return. Many
 * methods act on the record whose address is held in a global pointer word, read fresh from the
 * same fixed address after every call that might change it. Angle helpers turn position
 * differences into ratan2 results, and velocity helpers write a pair of words at offsets 8 and 12
 * of that record. RNO0_UnkCollisionFunc later reads the word at offset 8 back. Other helpers step
 * a value toward a target, fill a record from a descriptor and a shared table, and probe a path of
 * points through a function pointer.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Scans records from A0 up to but not including A1 in 188-byte steps. It returns in V0 the
        /// first record whose halfword at offset 38 is zero, after handing it to
        /// DestroyEntity_rno0, or 0 if none is found. Because the comparison is unsigned, A0 &gt;=
        /// A1 returns 0 at once. Example: A0=0x1000 and A1=0x1178 examine only 0x1000 and 0x10BC,
        /// since 0x1178 is not below A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_AllocEntity(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // S0 serves as the scan cursor and the call clobbers RA, so both are spilled to the
            // 24-byte frame first.
            c.SP = c.SP - 24u;
            ps.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.V0 = (c.S0 < c.A1 ? 1u : 0u);
            ps.WriteU32((c.SP + 20u), c.RA);
            if (c.V0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16((c.S0 + 38u));
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149298140u;
                        DestroyEntity_rno0(c, m);
                        // The slot address is returned from S0, which survives the call, and not
                        // from whatever V0 the callee left.
                        c.V0 = c.S0;
                        goto L0;
                    }
                    c.S0 = c.S0 + 188u;
                    c.V0 = (c.S0 < c.A1 ? 1u : 0u);
                } while (c.V0 != 0u);
            }
            // Falling out of the loop means no free slot was found, so this path returns 0.
            c.V0 = 0u;
        // Both the found and not-found paths meet here to restore S0 and RA and release the frame.
        L0:
            c.RA = ps.ReadU32((c.SP + 20u));
            c.S0 = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Reads a signed halfword from a table indexed by the low byte of A0, at two bytes per
        /// entry, then multiplies it by the sign-extended low 16 bits of A1. The low 32 bits of the
        /// product are returned in V0. Example: A0=0x141 uses index 0x41 at byte offset 0x82, and
        /// an entry of -200 with A1=3 yields -600 as a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BB00C(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A0 = c.A0 & 255u;
            c.A0 = (uint)((ulong)c.A0 << 1);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            // ReadU16 zero-extends, so the shift pair copies bit 15 upward and the entry is
            // treated as signed.
            c.V0 = (uint)((int)((((int)ps.ReadU16((c.At + 5228u))) << 16) >> 16));
            c.A1 = (uint)((ulong)c.A1 << 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            // The 64-bit product fills HI and LO the way a hardware multiply does, but only LO is
            // returned, so bits above 32 are dropped.
            long r0 = (long)(int)c.V0 * (int)c.A1;
            c.LO = (uint)r0;
            c.HI = (uint)(r0 >> 32);
            c.V0 = c.LO;
        }

        /// <summary>
        /// Performs the same signed table lookup as func_801BB00C without the multiply, returning
        /// the sign-extended entry in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BB038(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A0 = c.A0 & 255u;
            c.A0 = (uint)((ulong)c.A0 << 1);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = (uint)((int)((((int)ps.ReadU16((c.At + 5228u))) << 16) >> 16));
        }

        /// <summary>
        /// Makes two lookups with the same sign-extended magnitude from A1. The first uses the
        /// angle byte in A0 and stores its product at offset 8 of the current record. The second
        /// uses the angle minus 64, wrapped to a byte, and stores at offset 12. Example: angle 0x20
        /// gives second index 0xE0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 255u;
            ps.WriteU32((c.SP + 20u), c.S1);
            // The magnitude is kept in S1 because A1 is overwritten by each callee and it is
            // needed for both calls.
            c.S1 = (uint)((ulong)c.A1 << 16);
            c.S1 = (uint)((int)c.S1 >> 16);
            ps.WriteU32((c.SP + 24u), c.RA);
            c.A1 = c.S1;
            c.RA = 2149298300u;
            func_801BB00C(c, m);
            c.S0 = c.S0 - 64u;
            c.A0 = c.S0 & 255u;
            c.V1 = 2147942400u;
            // The record pointer is loaded after the first call, and again before the second
            // store, not cached across calls.
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.A1 = c.S1;
            ps.WriteU32((c.V1 + 8u), c.V0);
            c.RA = 2149298328u;
            func_801BB00C(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            ps.WriteU32((c.V1 + 12u), c.V0);
            c.RA = ps.ReadU32((c.SP + 24u));
            c.S1 = ps.ReadU32((c.SP + 20u));
            c.S0 = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Passes the sign-extended low halves of its arguments to ratan2 in swapped order, so
        /// ratan2 receives A1 first. The result is arithmetic-shifted right by 4, offset by 64 and
        /// masked to a byte. Example: 1024 gives 64+64=128, while -1024 gives -64+64=0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_Ratan2Shifted(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.A1 = (uint)((ulong)c.A1 << 16);
            c.V0 = (uint)((ulong)c.A0 << 16);
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149298396u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 64u;
            c.V0 = c.V0 & 255u;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Gets the byte-sized angle from record A0 to record A1 from the halfword differences at
        /// offsets 2 and 6. The offset-2 difference goes in A0 and the offset-6 difference in A1,
        /// and Ratan2Shifted then swaps them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.V0 = ps.ReadU16((c.A1 + 2u));
            c.A2 = ps.ReadU16((c.A0 + 2u));
            c.A1 = ps.ReadU16((c.A1 + 6u));
            c.V1 = ps.ReadU16((c.A0 + 6u));
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            // The subtraction is done on zero-extended halfwords, and truncating to 16 signed bits
            // recovers the signed difference. Example: 5 - 10 becomes 0xFFFB and then -5.
            c.V0 = (uint)((ulong)c.V0 << 16);
            c.A1 = (uint)((ulong)c.A1 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149298476u;
            RNO0_Ratan2Shifted(c, m);
            c.V0 = c.V0 & 255u;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Mirrors the entity-to-entity version, but measures from the current record's halfwords
        /// at offsets 2 and 6 to the point (A0, A1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.SP = c.SP - 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.V1 = ps.ReadU16((c.V0 + 2u));
            c.V0 = ps.ReadU16((c.V0 + 6u));
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = (uint)((ulong)c.A0 << 16);
            c.A1 = (uint)((ulong)c.A1 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149298548u;
            RNO0_Ratan2Shifted(c, m);
            c.V0 = c.V0 & 255u;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Moves A1 toward A2 by at most A0 on an 8-bit wraparound scale and returns the new byte
        /// in V0. Bit 7 of the difference picks the direction, and its byte magnitude is compared
        /// against the step. Example: current 250, target 10, step 8 gives a difference of -240,
        /// whose low byte 0x10 has bit 7 clear. Since 8 &lt; 16, the result is (250+8)&amp;255=2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_AdjustValueWithinThreshold(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            // Shifting left by 24 puts bit 7 of the difference in the sign bit, so this tests the
            // sign of the 8-bit difference.
            c.V0 = (uint)((ulong)c.A2 << 24);
            c.A1 = c.A2;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = 0u - c.A2;
            }
            c.V1 = c.V0 & 255u;
            c.V0 = c.A0 & 255u;
            // The unsigned byte comparison only takes a partial step when the step is strictly
            // smaller than the distance. Otherwise the target byte is returned unchanged.
            c.V0 = (c.V0 < c.V1 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((ulong)c.A1 << 24);
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 255u;
                return;
            }
            c.V0 = c.T0 & 255u;
        }

        /// <summary>
        /// Computes rcos and rsin of the low 16 bits of A0, multiplies each by the sign-extended
        /// magnitude in A1 and divides by 16. The cosine result is stored at offset 8 of the
        /// current record and the sine result at offset 12. S1 keeps the angle for the second call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BB1E0_rno0(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A1;
            ps.WriteU32((c.SP + 20u), c.S1);
            c.S1 = c.A0 & 65535u;
            ps.WriteU32((c.SP + 24u), c.RA);
            c.A0 = c.S1;
            c.RA = 2149298688u;
            SoTN_main.rcos(c, m);
            c.S0 = (uint)((ulong)c.S0 << 16);
            c.S0 = (uint)((int)c.S0 >> 16);
            long r0 = (long)(int)c.V0 * (int)c.S0;
            c.LO = (uint)r0;
            c.HI = (uint)(r0 >> 32);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.V0 = c.LO;
            c.A0 = c.S1;
            // Adding 15 to a negative product before the arithmetic shift rounds toward zero
            // instead of downward. Example: -17 becomes -2>>4 = -1, where a plain shift would give
            // -2.
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            ps.WriteU32((c.V1 + 8u), c.V0);
            c.RA = 2149298736u;
            SoTN_main.rsin(c, m);
            long r1 = (long)(int)c.V0 * (int)c.S0;
            c.LO = (uint)r1;
            c.HI = (uint)(r1 >> 32);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32((c.V1 - 15432u));
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15u;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            ps.WriteU32((c.V1 + 12u), c.V0);
            c.RA = ps.ReadU32((c.SP + 24u));
            c.S1 = ps.ReadU32((c.SP + 20u));
            c.S0 = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Applies the same argument swap and sign extension as RNO0_Ratan2Shifted, but returns the
        /// full ratan2 result masked to 16 bits with no shift or offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_Ratan2(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.A1 = (uint)((ulong)c.A1 << 16);
            c.V0 = (uint)((ulong)c.A0 << 16);
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149298824u;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 65535u;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Sign-extends the halfwords at offsets 2 and 6 before subtracting and calls ratan2
        /// directly with the offset-6 difference first. Because the difference is not cut to 16
        /// bits, values such as 30000 - (-30000) = 60000 reach ratan2 as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_GetAngleBetweenEntities(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.A2 = (uint)((int)((((int)ps.ReadU16((c.A1 + 2u))) << 16) >> 16));
            c.V1 = (uint)((int)((((int)ps.ReadU16((c.A1 + 6u))) << 16) >> 16));
            c.V0 = (uint)((int)((((int)ps.ReadU16((c.A0 + 6u))) << 16) >> 16));
            c.A1 = (uint)((int)((((int)ps.ReadU16((c.A0 + 2u))) << 16) >> 16));
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 2149298880u;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 65535u;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Measures from the current record's position to the point (A0, A1). The differences are
        /// cut to 16 signed bits, and the second-axis difference is passed to ratan2 first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_GetAnglePointToEntity(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.SP = c.SP - 24u;
            ps.WriteU32((c.SP + 16u), c.RA);
            c.V1 = ps.ReadU16((c.V0 + 2u));
            c.A2 = ps.ReadU16((c.V0 + 6u));
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = (uint)((ulong)c.A0 << 16);
            c.V0 = (uint)((ulong)c.V0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 2149298952u;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 65535u;
            c.RA = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Works like RNO0_AdjustValueWithinThreshold with bit 11 as the direction bit and a 16-bit
        /// result. When bit 11 is set, the distance is (2048 - diff) &amp; 2047. Example: current
        /// 100, target 3996, step 50 gives diff 3896 with bit 11 set and distance 200. Since 50
        /// &lt; 200, the result is 100-50=50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_GetNormalizedAngle(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 2048u;
            c.A1 = c.A2;
            if (c.V0 == 0u)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = 2048u;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 2047u;
            }
            c.V1 = c.V0 & 65535u;
            c.V0 = c.A0 & 65535u;
            c.V0 = (c.V0 < c.V1 ? 1u : 0u);
            if (c.V0 != 0u)
            {
                c.V0 = c.A1 & 2048u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 65535u;
                return;
            }
            c.V0 = c.T0 & 65535u;
        }

        /// <summary>
        /// Stores the low byte of A0 into the halfword at offset 44 of the current record and
        /// zeroes the halfwords at 46, 80 and 82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BB37C(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.A0 = c.A0 & 255u;
            ps.WriteU16((c.V0 + 44u), (ushort)c.A0);
            ps.WriteU16((c.V0 + 46u), (ushort)0u);
            ps.WriteU16((c.V0 + 80u), (ushort)0u);
            ps.WriteU16((c.V0 + 82u), (ushort)0u);
        }

        /// <summary>
        /// Does the same as func_801BB37C but writes the byte to offset 46 and leaves offset 44
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BB39C(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32((c.V0 - 15432u));
            c.A0 = c.A0 & 255u;
            ps.WriteU16((c.V0 + 46u), (ushort)c.A0);
            ps.WriteU16((c.V0 + 80u), (ushort)0u);
            ps.WriteU16((c.V0 + 82u), (ushort)0u);
        }

        /// <summary>
        /// Plays a positional sound first if the low half of A1 is nonzero, passing that value in
        /// A0. It then destroys the current record when the low half of A0 equals 255. Otherwise it
        /// rewrites the record's fields, storing A0's low half at offset 48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_EntityExplosionSpawn(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1 & 65535u;
            ps.WriteU32((c.SP + 20u), c.RA);
            if (c.A0 != 0u)
            {
                c.RA = 2149299160u;
                RNO0_PlaySfxPositional(c, m);
            }
            c.V1 = c.S0 & 65535u;
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2u;
                c.A0 = 2147942400u;
                c.A0 = ps.ReadU32((c.A0 - 15432u));
                c.RA = 2149299192u;
                DestroyEntity_rno0(c, m);
            }
            else
            {
                // The record pointer is reloaded into A0 as well as V1, and both registers address
                // the same record for the writes below.
                c.V0 = 2u;
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU32((c.V1 - 15432u));
                ps.WriteU8((c.V1 + 25u), 0);
                c.A0 = 2147942400u;
                c.A0 = ps.ReadU32((c.A0 - 15432u));
                ps.WriteU16((c.V1 + 38u), (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 13872u;
                // Offset 40 receives a fixed address computed from two constants, and offsets 44
                // and 46 are reset to zero afterwards.
                ps.WriteU32((c.V1 + 40u), c.V0);
                ps.WriteU16((c.V1 + 48u), (ushort)c.S0);
                ps.WriteU16((c.V1 + 86u), (ushort)0u);
                ps.WriteU16((c.A0 + 44u), (ushort)0u);
                ps.WriteU16((c.A0 + 46u), (ushort)0u);
            }
            c.RA = ps.ReadU32((c.SP + 20u));
            c.S0 = ps.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// A0 points to a descriptor of halfwords whose first four go to offsets 84, 86, 90 and 22
        /// of the current record. The fifth is stored at offset 58 and also indexes a table of
        /// 40-byte entries. The table base comes from another global pointer. Example: index 3
        /// reads the entry at base + 120.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_InitializeEntity(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = ps.ReadU32((c.A1 - 15432u));
            c.V0 = ps.ReadU16((c.A0 + 0u));
            c.A0 = c.A0 + 2u;
            ps.WriteU16((c.A1 + 84u), (ushort)c.V0);
            c.V0 = ps.ReadU16((c.A0 + 0u));
            c.A0 = c.A0 + 2u;
            ps.WriteU16((c.A1 + 86u), (ushort)c.V0);
            c.V0 = ps.ReadU16((c.A0 + 0u));
            c.A0 = c.A0 + 2u;
            ps.WriteU16((c.A1 + 90u), (ushort)c.V0);
            c.V0 = ps.ReadU16((c.A0 + 0u));
            ps.WriteU16((c.A1 + 22u), (ushort)c.V0);
            c.V1 = ps.ReadU16((c.A0 + 2u));
            // Index times 5, then times 8 below, gives the 40-byte entry stride.
            c.V0 = (uint)((ulong)c.V1 << 2);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16((c.A1 + 58u), (ushort)c.V1);
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32((c.V1 - 14328u));
            c.V0 = (uint)((ulong)c.V0 << 3);
            c.V0 = c.V0 + c.V1;
            c.V1 = ps.ReadU16((c.V0 + 4u));
            ps.WriteU16((c.A1 + 62u), (ushort)c.V1);
            c.V1 = ps.ReadU16((c.V0 + 6u));
            ps.WriteU16((c.A1 + 64u), (ushort)c.V1);
            c.V1 = ps.ReadU16((c.V0 + 8u));
            ps.WriteU16((c.A1 + 66u), (ushort)c.V1);
            c.V1 = ps.ReadU16((c.V0 + 12u));
            ps.WriteU16((c.A1 + 60u), (ushort)c.V1);
            c.V1 = ps.ReadU8((c.V0 + 34u));
            ps.WriteU8((c.A1 + 70u), (byte)c.V1);
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32((c.A0 - 15432u));
            c.V1 = ps.ReadU8((c.V0 + 35u));
            ps.WriteU8((c.A0 + 71u), (byte)c.V1);
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32((c.A0 - 15432u));
            c.V0 = ps.ReadU32((c.V0 + 36u));
            ps.WriteU32((c.A0 + 52u), c.V0);
            // Offsets 44 and 36 are read before any of the stores that follow. Offset 44 is
            // incremented in both branches.
            c.V0 = ps.ReadU16((c.A0 + 44u));
            c.V1 = ps.ReadU16((c.A0 + 36u));
            ps.WriteU16((c.A0 + 16u), (ushort)0u);
            ps.WriteU16((c.A0 + 18u), (ushort)0u);
            ps.WriteU16((c.A0 + 46u), (ushort)0u);
            c.V0 = c.V0 + 1u;
            // Offset 36 is only filled, from a global halfword minus 12, when it was zero, so a
            // nonzero value is kept.
            if (c.V1 != 0u)
            {
                ps.WriteU16((c.A0 + 44u), (ushort)c.V0);
                return;
            }
            ps.WriteU16((c.A0 + 44u), (ushort)c.V0);
            c.V0 = 2148073472u;
            c.V0 = ps.ReadU16((c.V0 + 29704u));
            c.V0 = c.V0 - 12u;
            ps.WriteU16((c.A0 + 36u), (ushort)c.V0);
        }

        /// <summary>
        /// Bumps the halfword at offset 44 of record A0 from 0 to 1 and leaves any nonzero value
        /// alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BB548(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = ps.ReadU16((c.A0 + 44u));
            if (c.V0 == 0u)
            {
                c.V0 = ps.ReadU16((c.A0 + 44u));
                c.V0 = c.V0 + 1u;
                ps.WriteU16((c.A0 + 44u), (ushort)c.V0);
            }
        }

        /// <summary>
        /// Walks a path of halfword (dx, dy) pairs at A0, A1 of them, starting from the current
        /// record's offsets 2 and 6. At each point it calls the function pointer read from a global
        /// address with A0=x, A1=y, A2 pointing to a result word on the stack, and A3=0. It returns
        /// 2 on a hit and 0 once every point has been probed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_UnkCollisionFunc(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = ps.ReadU32((c.A1 - 15432u));
            c.SP = c.SP - 88u;
            ps.WriteU32((c.SP + 80u), c.RA);
            ps.WriteU32((c.SP + 76u), c.S5);
            ps.WriteU32((c.SP + 72u), c.S4);
            ps.WriteU32((c.SP + 68u), c.S3);
            ps.WriteU32((c.SP + 64u), c.S2);
            ps.WriteU32((c.SP + 60u), c.S1);
            ps.WriteU32((c.SP + 56u), c.S0);
            c.S4 = ps.ReadU32((c.A1 + 8u));
            c.S0 = c.A0;
            // When the word at offset 8 is zero, no probing is done and V0 still holds the
            // incoming A1.
            if (c.S4 != 0u)
            {
                c.V0 = (uint)((ulong)c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S1 = ps.ReadU16((c.A1 + 2u));
                c.S3 = ps.ReadU16((c.A1 + 6u));
                c.S2 = 0u;
                // A count that is zero or negative after sign extension skips the loop and returns
                // 0.
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // The sign of the offset-8 word mirrors x: a negative value adds dx and a
                        // non-negative value subtracts it, while dy is always added. Example:
                        // x=100 with a positive word and pairs (4,2),(4,2) probes x=96 and then
                        // x=92.
                        if ((int)c.S4 < 0)
                        {
                            c.V0 = ps.ReadU16((c.S0 + 0u));
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = ps.ReadU16((c.S0 + 0u));
                            c.S0 = c.S0 + 2u;
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = (uint)((ulong)c.S1 << 16);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // The callee writes its result word to SP+16, inside this method's 88-byte
                        // frame, and the word is read right after the call.
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = ps.ReadU16((c.S0 + 0u));
                        c.V0 = 2147745792u;
                        c.V0 = ps.ReadU32((c.V0 - 14404u));
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 = (uint)((ulong)c.A1 << 16);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149299744u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = ps.ReadU32((c.SP + 16u));
                        c.V0 = c.V1 & 2u;
                        c.S0 = c.S0 + 2u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V1 & 32768u;
                            // A result with bit 1 set counts as a hit, unless bit 15 is also set
                            // on the first probe, when S2 is still 0. In that one case the loop
                            // goes on.
                            if (c.V0 == 0u || (uint)((ulong)c.S2 << 16) != 0u)
                            {
                                c.V0 = 2u;
                                goto L1;
                            }
                        }
                        c.V0 = c.S2 + 1u;
                        c.S2 = c.V0;
                        c.V0 = (uint)((ulong)c.V0 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // S2 is compared as a signed 16-bit counter against the sign-extended
                        // count held in S5.
                        c.V0 = ((int)c.V0 < (int)c.S5 ? 1u : 0u);
                    } while (c.V0 != 0u);
                }
                c.V0 = 0u;
            }
        L1:
            c.RA = ps.ReadU32((c.SP + 80u));
            c.S5 = ps.ReadU32((c.SP + 76u));
            c.S4 = ps.ReadU32((c.SP + 72u));
            c.S3 = ps.ReadU32((c.SP + 68u));
            c.S2 = ps.ReadU32((c.SP + 64u));
            c.S1 = ps.ReadU32((c.SP + 60u));
            c.S0 = ps.ReadU32((c.SP + 56u));
            c.SP = c.SP + 88u;
        }
    }
}
