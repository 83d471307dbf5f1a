/*
 * Helper routines for a table of fixed-size records in emulated memory. Each takes a CpuContext,
 * whose registers carry the arguments (A0–A3) and the result (V0), and an IMemory that it casts to
 * PSMemory. Many routines act on the record whose address is read from one fixed global slot: they
 * read its coordinates at +2 and +6, write a pair of values at +8/+12, and set step counters at
 * +44/+46. AllocEntity_bo6 and EntityExplosionSpawn_bo6 share the +38 field: the scan treats zero
 * there as free, and the explosion setup writes 2. Every method that calls another saves RA and
 * the S registers it uses in a frame below SP and restores them before it returns.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Scans records from A0 up to, but not including, A1, 188 bytes apart, for the first one
        /// whose u16 at +38 is zero. It calls DestroyEntity_bo6 on that record and returns its
        /// address in V0, or 0 when none matches or A0 &gt;= A1. For example, with A0=0x1000 and
        /// A1=0x1200, it checks 0x1000, 0x10BC and 0x1178, then stops because 0x1234 is not below
        /// the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AllocEntity_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            bool found = false;

            // The 24-byte frame holds the caller's S0 at SP+16 and RA at SP+20, which the calls
            // below would otherwise overwrite.
            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.S0));
            c.S0 = (uint)(c.A0);
            // The test runs before the loop, so an empty or inverted range skips the scan and
            // returns 0.
            c.V0 = (uint)((uint)(c.S0) < (uint)(c.A1) ? 1 : 0);
            ps.WriteU32((uint)(c.SP + 20u), (uint)(c.RA));
            if (c.V0 != 0u)
            {
                do
                {
                    // The scan polls interrupts on each iteration, so a long scan still services
                    // them.
                    Interrupts.Poll(c, m);

                    c.V0 = (uint)(ps.ReadU16((uint)(c.S0 + 38u)));
                    if (c.V0 == 0u)
                    {
                        found = true;
                        break;
                    }

                    c.S0 = (uint)(c.S0 + 188u);
                    c.V0 = (uint)((uint)(c.S0) < (uint)(c.A1) ? 1 : 0);
                } while (c.V0 != 0u);
            }

            if (found)
            {
                // The record address goes in A0 as the callee's argument; S0 keeps it, because the
                // call may overwrite V0 and the argument registers.
                c.A0 = (uint)(c.S0);
                c.RA = (uint)(2149242892u);
                DestroyEntity_bo6(c, m);
                // The result is taken from S0 after the call, because DestroyEntity_bo6 may have
                // changed V0.
                c.V0 = (uint)(c.S0);
            }
            else
            {
                c.V0 = (uint)(0u);
            }

            // Restoring RA, S0 and SP in this order undoes the prologue exactly; any change to the
            // frame size must match the earlier subtraction.
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Looks up a signed 16-bit entry in a 256-entry table at a fixed address, indexed by the
        /// low byte of A0. It multiplies the entry by the sign-extended low half of A1 and returns
        /// the low 32 bits of the product in V0; HI receives the upper bits. For example, A0=0x140
        /// gives index 0x40, which reads byte offset 128.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetSineScaled_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.A0 = (uint)(c.A0 & 255u);
            // Table entries are 2 bytes, so the byte index is doubled.
            c.A0 = (uint)(c.A0 << 1);
            c.At = (uint)(2149056512u);
            
            c.At = (uint)(c.At + c.A0);
            c.V0 = (uint)((short)(ps.ReadU16((uint)(c.At + 2796u))));
            
            // Shifting left and then arithmetically right by 16 sign-extends the low half of A1,
            // so 0xFFFF acts as -1.
            c.A1 = (uint)(c.A1 << 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            {
                long r = (long)((int)c.V0) * (long)((int)c.A1);
                c.LO = (uint)r;
                c.HI = (uint)(r >> 32);
            }
            c.V0 = (uint)(c.LO);
        }

        /// <summary>
        /// The same table lookup as GetSineScaled_bo6 without the multiply: V0 receives the
        /// sign-extended entry for index A0 &amp; 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetSine_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.A0 = (uint)(c.A0 & 255u);
            c.A0 = (uint)(c.A0 << 1);
            c.At = (uint)(2149056512u);
            
            c.At = (uint)(c.At + c.A0);
            c.V0 = (uint)((short)(ps.ReadU16((uint)(c.At + 2796u))));
        }

        /// <summary>
        /// Writes two scaled table values into the global record. The entry at index (A0 &amp;
        /// 255), times the signed 16-bit A1, goes to +8. The entry at the index 64 steps back,
        /// times the same factor, goes to +12. For example, A0=16 uses index 16 and then (16-64)
        /// &amp; 255 = 208.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP = (uint)(c.SP - 32u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.S0));
            
            // S0 keeps the original index, and S1 keeps the sign-extended multiplier, because both
            // must survive the first call.
            c.S0 = (uint)(c.A0);
            
            c.A0 = (uint)(c.S0 & 255u);
            ps.WriteU32((uint)(c.SP + 20u), (uint)(c.S1));
            
            c.S1 = (uint)(c.A1 << 16);
            c.S1 = (uint)((int)c.S1 >> 16);
            ps.WriteU32((uint)(c.SP + 24u), (uint)(c.RA));
            
            c.A1 = (uint)(c.S1);
            c.RA = (uint)(2149243052u);
            GetSineScaled_bo6(c, m);
            
            // The subtraction may go negative; the & 255 on the next line wraps it back into the
            // table's range.
            c.S0 = (uint)(c.S0 - 64u);
            c.A0 = (uint)(c.S0 & 255u);
            c.V1 = (uint)(2147942400u);
            
            // The record pointer is read again from the global slot after each call instead of
            // being held in a register.
            c.V1 = (uint)(ps.ReadU32((uint)(c.V1 - 15432u)));
            
            c.A1 = (uint)(c.S1);
            ps.WriteU32((uint)(c.V1 + 8u), (uint)(c.V0));
            c.RA = (uint)(2149243080u);
            GetSineScaled_bo6(c, m);
            
            c.V1 = (uint)(2147942400u);
            
            c.V1 = (uint)(ps.ReadU32((uint)(c.V1 - 15432u)));
            
            ps.WriteU32((uint)(c.V1 + 12u), (uint)(c.V0));
            
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(ps.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
        }

        /// <summary>
        /// Calls ratan2 with its two arguments swapped. The new A0 is the sign-extended low half of
        /// the old A1, and the new A1 is the sign-extended low half of the old A0. The result is
        /// turned into a byte angle: shifted arithmetically right by 4, plus 64, masked to 8 bits.
        /// For example, a ratan2 result of 1024 gives 64+64=128, and -512 gives -32+64=32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.RA));
            
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = (uint)(c.A0 << 16);
            
            c.A0 = (uint)((int)c.A1 >> 16);
            
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = (uint)(2149243148u);
            SoTN_main.ratan2(c, m);
            // The arithmetic shift keeps negative results negative before the offset is added, so
            // they still land in 0..255 after the mask.
            c.V0 = (uint)((int)c.V0 >> 4);
            
            c.V0 = (uint)(c.V0 + 64u);
            
            c.V0 = (uint)(c.V0 & 255u);
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Computes a byte angle from the record at A0 toward the record at A1. dx is the
        /// difference of their u16 fields at +2 and dy the difference at +6, each truncated to a
        /// signed 16-bit value. It passes (dx, dy) to Ratan2Shifted_bo6, which swaps them into
        /// ratan2(dy, dx).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.RA));
            
            c.V0 = (uint)(ps.ReadU16((uint)(c.A1 + 2u)));
            
            c.A2 = (uint)(ps.ReadU16((uint)(c.A0 + 2u)));
            
            c.A1 = (uint)(ps.ReadU16((uint)(c.A1 + 6u)));
            
            c.V1 = (uint)(ps.ReadU16((uint)(c.A0 + 6u)));
            
            // Both differences are taken in 32 bits and then sign-extended from 16 bits. This
            // makes coordinates that wrap past 0xFFFF give small signed deltas: 2 - 0xFFFE gives
            // 4.
            c.V0 = (uint)(c.V0 - c.A2);
            
            c.A1 = (uint)(c.A1 - c.V1);
            c.V0 = (uint)(c.V0 << 16);
            c.A1 = (uint)(c.A1 << 16);
            
            c.A0 = (uint)((int)c.V0 >> 16);
            
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = (uint)(2149243228u);
            Ratan2Shifted_bo6(c, m);
            
            c.V0 = (uint)(c.V0 & 255u);
            
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Computes a byte angle from the global record toward the point (A0, A1). It subtracts the
        /// record's +2 and +6 fields from A0 and A1, sign-extends each result to 16 bits and passes
        /// them through Ratan2Shifted_bo6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.V0 = (uint)(2147942400u);
            
            c.V0 = (uint)(ps.ReadU32((uint)(c.V0 - 15432u)));
            
            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.RA));
            
            c.V1 = (uint)(ps.ReadU16((uint)(c.V0 + 2u)));
            
            c.V0 = (uint)(ps.ReadU16((uint)(c.V0 + 6u)));
            
            c.A0 = (uint)(c.A0 - c.V1);
            
            c.A1 = (uint)(c.A1 - c.V0);
            c.A0 = (uint)(c.A0 << 16);
            c.A1 = (uint)(c.A1 << 16);
            
            c.A0 = (uint)((int)c.A0 >> 16);
            
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = (uint)(2149243300u);
            Ratan2Shifted_bo6(c, m);
            
            c.V0 = (uint)(c.V0 & 255u);
            
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Moves the 8-bit value A1 toward the target A2 by at most A0 &amp; 255 and returns the
        /// low byte. The signed 8-bit difference picks the direction, so it takes the short way
        /// around a 256 wrap. For example, current 10, target 50 and step 8 give 18; step 60
        /// returns 50 directly. Current 250 and target 5 give a difference of +11, so step 4 yields
        /// (250+4) &amp; 255 = 254.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_bo6(CpuContext c, IMemory m)
        {
            c.A3 = (uint)(c.A1);
            c.T0 = (uint)(c.A2);
            c.A2 = (uint)(c.A2 - c.A1);
            
            // Shifting left by 24 puts bit 7 of the difference in the sign position, so only the
            // low byte decides whether the step is forward or backward.
            c.V0 = (uint)(c.A2 << 24);
            if ((int)c.V0 >= 0)
            {
                c.A1 = (uint)(c.A2);
                c.V0 = (uint)(c.A1);
            }
            else
            {
                c.A1 = (uint)(c.A2);
                // For a negative difference, the magnitude is its negation; only its low byte is
                // compared with the step below.
                c.V0 = (uint)(0u - c.A2);
            }
            
            c.V1 = (uint)(c.V0 & 255u);
            
            c.V0 = (uint)(c.A0 & 255u);
            // A step equal to or larger than the remaining distance falls to the else branch,
            // which returns the target itself so the value never overshoots.
            c.V0 = (uint)((uint)(c.V0) < (uint)(c.V1) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.A1 << 24);
                if ((int)c.V0 >= 0)
                {
                    c.V0 = (uint)(c.A3 + c.A0);
                }
                else
                {
                    c.V0 = (uint)(c.A3 + c.A0);
                    c.V0 = (uint)(c.A3 - c.A0);
                }
                
                c.V0 = (uint)(c.V0 & 255u);
            }
            else
            {
                c.V0 = (uint)(c.A1 << 24);
                c.V0 = (uint)(c.T0 & 255u);
            }
        }

        /// <summary>
        /// Converts an angle and a speed into a pair stored in the global record. rcos(A0 &amp;
        /// 0xFFFF) times the signed 16-bit A1, divided by 16, goes to +8. rsin of the same angle
        /// times the same factor, divided by 16, goes to +12.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP = (uint)(c.SP - 32u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.S0));
            
            c.S0 = (uint)(c.A1);
            ps.WriteU32((uint)(c.SP + 20u), (uint)(c.S1));
            
            c.S1 = (uint)(c.A0 & 65535u);
            ps.WriteU32((uint)(c.SP + 24u), (uint)(c.RA));
            
            c.A0 = (uint)(c.S1);
            c.RA = (uint)(2149243440u);
            SoTN_main.rcos(c, m);
            // The speed is sign-extended after the rcos call; S0 holds it across both calls.
            c.S0 = (uint)(c.S0 << 16);
            c.S0 = (uint)((int)c.S0 >> 16);
            {
                long r = (long)((int)c.V0) * (long)((int)c.S0);
                c.LO = (uint)r;
                c.HI = (uint)(r >> 32);
            }
            c.V1 = (uint)(2147942400u);
            c.V1 = (uint)(ps.ReadU32((uint)(c.V1 - 15432u)));
            
            c.V0 = (uint)(c.LO);
            
            // Adding 15 before the arithmetic shift by 4 makes negative products round toward
            // zero, like a signed divide by 16. For example, -33 becomes -18 >> 4 = -2 rather than
            // -3.
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(c.V0 + 15u);
            }
            
            c.V0 = (uint)((int)c.V0 >> 4);
            ps.WriteU32((uint)(c.V1 + 8u), (uint)(c.V0));
            
            c.A0 = (uint)(c.S1);
            c.RA = (uint)(2149243488u);
            SoTN_main.rsin(c, m);
            {
                long r = (long)((int)c.V0) * (long)((int)c.S0);
                c.LO = (uint)r;
                c.HI = (uint)(r >> 32);
            }
            c.V1 = (uint)(2147942400u);
            c.V1 = (uint)(ps.ReadU32((uint)(c.V1 - 15432u)));
            
            c.V0 = (uint)(c.LO);
            
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(c.V0 + 15u);
            }
            
            c.V0 = (uint)((int)c.V0 >> 4);
            ps.WriteU32((uint)(c.V1 + 12u), (uint)(c.V0));
            
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(ps.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
        }

        /// <summary>
        /// Calls ratan2 with its arguments swapped and sign-extended from 16 bits, like
        /// Ratan2Shifted_bo6, but returns the raw result masked to 16 bits instead of a byte angle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Ratan2_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.RA));
            
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = (uint)(c.A0 << 16);
            
            c.A0 = (uint)((int)c.A1 >> 16);
            
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = (uint)(2149243576u);
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535u);
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Calls ratan2(b.y - a.y, b.x - a.x) for records a in A0 and b in A1, where x is the
        /// signed u16 at +2 and y the signed u16 at +6. The result is masked to 16 bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.RA));
            
            // These reads are sign-extended first, and the differences are not truncated to 16
            // bits again, unlike GetAngleBetweenEntitiesShifted_bo6.
            c.A2 = (uint)((short)(ps.ReadU16((uint)(c.A1 + 2u))));
            
            c.V1 = (uint)((short)(ps.ReadU16((uint)(c.A1 + 6u))));
            
            c.V0 = (uint)((short)(ps.ReadU16((uint)(c.A0 + 6u))));
            
            c.A1 = (uint)((short)(ps.ReadU16((uint)(c.A0 + 2u))));
            
            c.A0 = (uint)(c.V1 - c.V0);
            
            c.A1 = (uint)(c.A2 - c.A1);
            c.RA = (uint)(2149243632u);
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535u);
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Calls ratan2(A1 - y, A0 - x), where x and y are the global record's +2 and +6 fields and
        /// each difference is sign-extended from 16 bits. The result is masked to 16 bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.V0 = (uint)(2147942400u);
            
            c.V0 = (uint)(ps.ReadU32((uint)(c.V0 - 15432u)));
            
            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.RA));
            
            c.V1 = (uint)(ps.ReadU16((uint)(c.V0 + 2u)));
            
            c.A2 = (uint)(ps.ReadU16((uint)(c.V0 + 6u)));
            
            c.V0 = (uint)(c.A0 - c.V1);
            
            c.A0 = (uint)(c.A1 - c.A2);
            c.A0 = (uint)(c.A0 << 16);
            c.V0 = (uint)(c.V0 << 16);
            
            c.A0 = (uint)((int)c.A0 >> 16);
            
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = (uint)(2149243704u);
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535u);
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Moves the angle A1 toward the target A2 by at most A0 &amp; 0xFFFF. Bit 11 of the
        /// difference chooses the direction. For example, current 300 and target 100 give a
        /// difference of -200, which has bit 11 set. Its magnitude is then (2048+200) &amp; 2047 =
        /// 200, so step 50 yields 250. Current 100, target 300 and step 50 yield 150.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_bo6(CpuContext c, IMemory m)
        {
            c.A3 = (uint)(c.A1);
            c.T0 = (uint)(c.A2);
            c.A2 = (uint)(c.A2 - c.A1);
            
            // When bit 11 is clear, the low 16 bits of the raw difference are used as the
            // magnitude without further folding.
            c.V0 = (uint)(c.A2 & 2048u);
            if (c.V0 == 0u)
            {
                c.A1 = (uint)(c.A2);
                c.V0 = (uint)(c.A1);
            }
            else
            {
                c.A1 = (uint)(c.A2);
                
                c.V0 = (uint)(2048u);
                
                c.V0 = (uint)(c.V0 - c.A2);
                
                c.V0 = (uint)(c.V0 & 2047u);
            }
            
            c.V1 = (uint)(c.V0 & 65535u);
            
            c.V0 = (uint)(c.A0 & 65535u);
            // When the step reaches or passes the magnitude, the else branch returns the target
            // masked to 16 bits.
            c.V0 = (uint)((uint)(c.V0) < (uint)(c.V1) ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.A1 & 2048u);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(c.A3 + c.A0);
                }
                else
                {
                    c.V0 = (uint)(c.A3 + c.A0);
                    c.V0 = (uint)(c.A3 - c.A0);
                }
                
                c.V0 = (uint)(c.V0 & 65535u);
            }
            else
            {
                c.V0 = (uint)(c.A1 & 2048u);
                c.V0 = (uint)(c.T0 & 65535u);
            }
        }

        /// <summary>
        /// Stores the low byte of A0 in the global record's +44 field and clears +46, +80 and +82.
        /// This resets the sub-step and the two fields after it whenever the step changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetStep_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.V0 = (uint)(2147942400u);
            
            c.V0 = (uint)(ps.ReadU32((uint)(c.V0 - 15432u)));
            
            c.A0 = (uint)(c.A0 & 255u);
            ps.WriteU16((uint)(c.V0 + 44u), (ushort)(c.A0));
            ps.WriteU16((uint)(c.V0 + 46u), 0);
            ps.WriteU16((uint)(c.V0 + 80u), 0);
            ps.WriteU16((uint)(c.V0 + 82u), 0);
        }

        /// <summary>
        /// Stores the low byte of A0 in the global record's +46 field and clears +80 and +82,
        /// leaving +44 unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSubStep_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.V0 = (uint)(2147942400u);
            
            c.V0 = (uint)(ps.ReadU32((uint)(c.V0 - 15432u)));
            
            c.A0 = (uint)(c.A0 & 255u);
            ps.WriteU16((uint)(c.V0 + 46u), (ushort)(c.A0));
            ps.WriteU16((uint)(c.V0 + 80u), 0);
            ps.WriteU16((uint)(c.V0 + 82u), 0);
        }

        /// <summary>
        /// A0 is a 16-bit parameter and A1 a 16-bit value; when A1 is nonzero, it is passed alone
        /// in A0 to PlaySfxPositional_bo6. If the parameter is 255, DestroyEntity_bo6 is called on
        /// the global record. Otherwise the record is reset: byte +25 cleared, +38 set to 2, +40
        /// set to a fixed address, +48 set to the parameter, and +86, +44 and +46 cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.SP = (uint)(c.SP - 24u);
            ps.WriteU32((uint)(c.SP + 16u), (uint)(c.S0));
            
            // The parameter moves to S0 because A0 is reused as the argument to the sound call.
            c.S0 = (uint)(c.A0);
            
            c.A0 = (uint)(c.A1 & 65535u);
            ps.WriteU32((uint)(c.SP + 20u), (uint)(c.RA));
            if (c.A0 != 0u)
            {
                c.RA = (uint)(2149243912u);
                PlaySfxPositional_bo6(c, m);
            }
            
            c.V1 = (uint)(c.S0 & 65535u);
            
            c.V0 = (uint)(255u);
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)(2u);
                
                c.V1 = (uint)(2147942400u);
                
                c.V1 = (uint)(ps.ReadU32((uint)(c.V1 - 15432u)));
                
                ps.WriteU8((uint)(c.V1 + 25u), 0);
                c.A0 = (uint)(2147942400u);
                
                c.A0 = (uint)(ps.ReadU32((uint)(c.A0 - 15432u)));
                
                // Writing 2 at +38 makes the record nonzero there, so AllocEntity_bo6 will skip it
                // as occupied.
                ps.WriteU16((uint)(c.V1 + 38u), (ushort)(c.V0));
                c.V0 = (uint)(2149253120u);
                
                c.V0 = (uint)(c.V0 - 3584u);
                ps.WriteU32((uint)(c.V1 + 40u), (uint)(c.V0));
                ps.WriteU16((uint)(c.V1 + 48u), (ushort)(c.S0));
                ps.WriteU16((uint)(c.V1 + 86u), 0);
                ps.WriteU16((uint)(c.A0 + 44u), 0);
                ps.WriteU16((uint)(c.A0 + 46u), 0);
            }
            else
            {
                c.V0 = (uint)(2u);
                c.A0 = (uint)(2147942400u);
                
                c.A0 = (uint)(ps.ReadU32((uint)(c.A0 - 15432u)));
                c.RA = (uint)(2149243944u);
                DestroyEntity_bo6(c, m);
            }
            
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }

        /// <summary>
        /// Fills the global record from five consecutive u16 values at A0, written in order to +84,
        /// +86, +90, +22 and +58. The fifth value also indexes a table of 40-byte entries, whose
        /// base comes from a fixed pointer slot; fields from that entry are copied into the record.
        /// It then clears +16, +18 and +46, increments +44, and seeds +36 if it was zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitializeEntity_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.A1 = (uint)(2147942400u);
            
            c.A1 = (uint)(ps.ReadU32((uint)(c.A1 - 15432u)));
            
            c.V0 = (uint)(ps.ReadU16((uint)(c.A0)));
            
            c.A0 = (uint)(c.A0 + 2u);
            ps.WriteU16((uint)(c.A1 + 84u), (ushort)(c.V0));
            
            c.V0 = (uint)(ps.ReadU16((uint)(c.A0)));
            
            c.A0 = (uint)(c.A0 + 2u);
            ps.WriteU16((uint)(c.A1 + 86u), (ushort)(c.V0));
            
            c.V0 = (uint)(ps.ReadU16((uint)(c.A0)));
            
            c.A0 = (uint)(c.A0 + 2u);
            ps.WriteU16((uint)(c.A1 + 90u), (ushort)(c.V0));
            
            c.V0 = (uint)(ps.ReadU16((uint)(c.A0)));
            
            ps.WriteU16((uint)(c.A1 + 22u), (ushort)(c.V0));
            c.V1 = (uint)(ps.ReadU16((uint)(c.A0 + 2u)));
            
            // Here v*4 + v, shifted left by 3, gives v*40; for example, index 3 selects byte
            // offset 120 in the table.
            c.V0 = (uint)(c.V1 << 2);
            
            c.V0 = (uint)(c.V0 + c.V1);
            ps.WriteU16((uint)(c.A1 + 58u), (ushort)(c.V1));
            
            c.V1 = (uint)(2147745792u);
            
            c.V1 = (uint)(ps.ReadU32((uint)(c.V1 - 14328u)));
            
            c.V0 = (uint)(c.V0 << 3);
            
            c.V0 = (uint)(c.V0 + c.V1);
            
            c.V1 = (uint)(ps.ReadU16((uint)(c.V0 + 4u)));
            
            ps.WriteU16((uint)(c.A1 + 62u), (ushort)(c.V1));
            
            c.V1 = (uint)(ps.ReadU16((uint)(c.V0 + 6u)));
            
            ps.WriteU16((uint)(c.A1 + 64u), (ushort)(c.V1));
            
            c.V1 = (uint)(ps.ReadU16((uint)(c.V0 + 8u)));
            
            ps.WriteU16((uint)(c.A1 + 66u), (ushort)(c.V1));
            
            c.V1 = (uint)(ps.ReadU16((uint)(c.V0 + 12u)));
            
            ps.WriteU16((uint)(c.A1 + 60u), (ushort)(c.V1));
            
            c.V1 = (uint)((byte)(ps.ReadU8((uint)(c.V0 + 34u))));
            
            ps.WriteU8((uint)(c.A1 + 70u), (byte)(c.V1));
            
            // The record pointer is read again before the last writes; it comes from the same
            // global slot as A1 above.
            c.A0 = (uint)(2147942400u);
            
            c.A0 = (uint)(ps.ReadU32((uint)(c.A0 - 15432u)));
            
            c.V1 = (uint)((byte)(ps.ReadU8((uint)(c.V0 + 35u))));
            
            ps.WriteU8((uint)(c.A0 + 71u), (byte)(c.V1));
            
            c.A0 = (uint)(2147942400u);
            
            c.A0 = (uint)(ps.ReadU32((uint)(c.A0 - 15432u)));
            
            c.V0 = (uint)(ps.ReadU32((uint)(c.V0 + 36u)));
            
            ps.WriteU32((uint)(c.A0 + 52u), (uint)(c.V0));
            
            c.V0 = (uint)(ps.ReadU16((uint)(c.A0 + 44u)));
            
            // +36 is read before the other writes so the zero test uses its incoming value.
            c.V1 = (uint)(ps.ReadU16((uint)(c.A0 + 36u)));
            ps.WriteU16((uint)(c.A0 + 16u), 0);
            ps.WriteU16((uint)(c.A0 + 18u), 0);
            ps.WriteU16((uint)(c.A0 + 46u), 0);
            // +44 is incremented rather than set, so an initialized record advances one step past
            // its current value.
            c.V0 = (uint)(c.V0 + 1u);
            ps.WriteU16((uint)(c.A0 + 44u), (ushort)(c.V0));
            if (c.V1 == 0u) 
            {
                c.V0 = (uint)(2148073472u);
                
                c.V0 = (uint)(ps.ReadU16((uint)(c.V0 + 29704u)));
                
                // The seed is a u16 from a fixed address minus 12; a value below 12 wraps around
                // in 16 bits, for example 5 becomes 65529.
                c.V0 = (uint)(c.V0 - 12u);
                ps.WriteU16((uint)(c.A0 + 36u), (ushort)(c.V0));
            }
        }

        /// <summary>
        /// If the u16 at A0+44 is zero, it is set to 1; otherwise the record is left unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDummy_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.V0 = (uint)(ps.ReadU16((uint)(c.A0 + 44u)));
            
            if (c.V0 == 0u) 
            {
                c.V0 = (uint)(ps.ReadU16((uint)(c.A0 + 44u)));
                
                c.V0 = (uint)(c.V0 + 1u);
                ps.WriteU16((uint)(c.A0 + 44u), (ushort)(c.V0));
            }
        }

        /// <summary>
        /// Probes a path of points from the global record's position. A0 points to count pairs of
        /// u16 offsets, and count is the signed 16-bit A1. For each pair, x is moved by the first
        /// offset and y by the second, and the totals build up across iterations. The sign of the
        /// record's +8 word decides whether x adds or subtracts. A function pointer from a fixed
        /// slot is called for each point, and it returns 2 as soon as a probe reports blocking.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_bo6(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;

            c.V0 = (uint)(c.A1);
            c.A1 = (uint)(2147942400u);
            
            c.A1 = (uint)(ps.ReadU32((uint)(c.A1 - 15432u)));
            
            // The 88-byte frame saves RA and S0–S5 at SP+56..80 and leaves SP+16 free as the
            // output buffer that the probe writes into.
            c.SP = (uint)(c.SP - 88u);
            ps.WriteU32((uint)(c.SP + 80u), (uint)(c.RA));
            ps.WriteU32((uint)(c.SP + 76u), (uint)(c.S5));
            ps.WriteU32((uint)(c.SP + 72u), (uint)(c.S4));
            ps.WriteU32((uint)(c.SP + 68u), (uint)(c.S3));
            ps.WriteU32((uint)(c.SP + 64u), (uint)(c.S2));
            ps.WriteU32((uint)(c.SP + 60u), (uint)(c.S1));
            ps.WriteU32((uint)(c.SP + 56u), (uint)(c.S0));
            
            // S4 holds the +8 word for the whole loop. When it is zero, no probing happens.
            c.S4 = (uint)(ps.ReadU32((uint)(c.A1 + 8u)));
            
            c.S0 = (uint)(c.A0);
            if (c.S4 != 0u) 
            {
                bool blocked = false;

                c.V0 = (uint)(c.V0 << 16);
                
                c.V0 = (uint)((int)c.V0 >> 16);
                
                c.S1 = (uint)(ps.ReadU16((uint)(c.A1 + 2u)));
                
                c.S3 = (uint)(ps.ReadU16((uint)(c.A1 + 6u)));
                
                c.S2 = (uint)(0u);
                // A count of zero or less skips the loop and returns 0.
                if ((int)c.V0 > 0) 
                {
                    c.S5 = (uint)(c.V0);
                    
                    do
                    {
                        Interrupts.Poll(c, m);
                        
                        c.V0 = (uint)(ps.ReadU16((uint)(c.S0)));
                        
                        c.S0 = (uint)(c.S0 + 2u);
                        // A negative +8 value adds the x offset, and zero or positive subtracts
                        // it. S1 keeps the running x.
                        if ((int)c.S4 < 0) 
                        {
                            c.V0 = (uint)(c.S1 + c.V0);
                        }
                        else
                        {
                            c.V0 = (uint)(c.S1 - c.V0);
                        }
                        
                        c.S1 = (uint)(c.V0);
                        
                        c.A0 = (uint)(c.S1 << 16);
                        
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A2 = (uint)(c.SP + 16u);
                        c.A3 = (uint)(0u);
                        
                        c.A1 = (uint)(ps.ReadU16((uint)(c.S0)));
                        
                        c.V0 = (uint)(2147745792u);
                        
                        c.V0 = (uint)(ps.ReadU32((uint)(c.V0 - 14404u)));
                        
                        // The y offset is always added; S3 keeps the running y.
                        c.A1 = (uint)(c.S3 + c.A1);
                        
                        c.S3 = (uint)(c.A1);
                        
                        c.A1 = (uint)(c.A1 << 16);
                        
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = (uint)(2149244496u);
                        // The probe receives x and y sign-extended from 16 bits in A0 and A1, the
                        // SP+16 buffer in A2, and 0 in A3, and it is expected to write a flag word
                        // at SP+16.
                        Dispatcher.Call(c, m, c.V0);
                        
                        c.V1 = (uint)(ps.ReadU32((uint)(c.SP + 16u)));
                        
                        c.V0 = (uint)(c.V1 & 2u);
                        // Skips the second offset of the pair, so S0 points at the next pair.
                        c.S0 = (uint)(c.S0 + 2u);
                        // Bit 1 marks a hit. With bit 15 also set, the hit blocks only when the
                        // probe index is not zero. For example, flags 0x8002 are ignored on the
                        // first point but return 2 on the second, while flags 0x0002 block on any
                        // point.
                        if (c.V0 != 0u) 
                        {
                            c.V0 = (uint)(c.V1 & 32768u);
                            if (c.V0 != 0u) 
                            {
                                c.V0 = (uint)(c.S2 << 16);
                                if (c.V0 != 0u) 
                                {
                                    c.V0 = (uint)(c.S2 + 1u);
                                    blocked = true;
                                }
                            }
                            else
                            {
                                c.V0 = (uint)(c.S2 << 16);
                                blocked = true;
                            }
                        }
                        
                        if (blocked) 
                        {
                            c.V0 = (uint)(2u);
                            break;
                        }
                        
                        c.V0 = (uint)(c.S2 + 1u);
                        
                        c.S2 = (uint)(c.V0);
                        
                        c.V0 = (uint)(c.V0 << 16);
                        
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The counter is compared as a signed 16-bit value against the count in
                        // S5.
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while (c.V0 != 0u);
                }
                
                if (!blocked) 
                {
                    // Finishing every probe without a block returns 0.
                    c.V0 = (uint)(0u);
                }
            }
            
            c.RA = (uint)(ps.ReadU32((uint)(c.SP + 80u)));
            c.S5 = (uint)(ps.ReadU32((uint)(c.SP + 76u)));
            c.S4 = (uint)(ps.ReadU32((uint)(c.SP + 72u)));
            c.S3 = (uint)(ps.ReadU32((uint)(c.SP + 68u)));
            c.S2 = (uint)(ps.ReadU32((uint)(c.SP + 64u)));
            c.S1 = (uint)(ps.ReadU32((uint)(c.SP + 60u)));
            c.S0 = (uint)(ps.ReadU32((uint)(c.SP + 56u)));
            c.SP = (uint)(c.SP + 88u);
        }
    }
}
