/*
 * Helpers for entity records, run against a CpuContext register file and PSMemory in MIPS style.
 * Arguments arrive in A0–A3 and the result leaves in V0, and each routine that makes calls saves
 * RA and the S registers it uses in a frame below SP, restoring them before it returns. Most
 * routines read a record pointer from one fixed word and read or write 16-bit fields at fixed
 * offsets of that record, so that word must be set before they are called. The angle routines pass
 * coordinate differences to SoTN_main.ratan2 and rescale its result. The velocity routines fill
 * the words at offsets 8 and 12, from a 256-entry table or from rcos and rsin, and
 * UnkCollisionFunc_are reads the word at offset 8 back; loops call Interrupts.Poll once per pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_are
    {

        /// <summary>
        /// Scans 188-byte slots from A0 up to, but not including, A1 (unsigned compare). V0 gets
        /// the address of the first slot whose 16-bit field at offset 38 is zero, after that slot
        /// is passed to DestroyEntity_are. V0 is 0 when no slot is free or when A0 is not below A1.
        /// Example: A0 = 0x1000 and A1 = 0x1178 test only the slots at 0x1000 and 0x10BC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 24-byte frame holds S0 at SP+16 and RA at SP+20; S0 walks the slots, and both
            // are restored before return.
            c.SP -= 24u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = (uint)c.A0;
            c.V0 = (((uint)(c.S0)) < ((uint)(c.A1)) ? 1u : 0);
            mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            // found separates the two exits: a free slot leaves its address in V0, while running
            // past the end forces V0 to 0.
            bool found = false;
            if (c.V0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(mem.ReadU16((uint)(c.S0 + 38)));
                    if (c.V0 == 0u)
                    {
                        c.A0 = (uint)c.S0;
                        c.RA = 2149303180u;
                        DestroyEntity_are(c, m);
                        // V0 is reloaded from S0 after the call, so the caller gets the slot
                        // address whatever the call left in V0.
                        c.V0 = (uint)c.S0;
                        found = true;
                        break;
                    }
                    // A slot that starts below A1 is tested even if its 188 bytes extend past A1.
                    c.S0 += 188u;
                    c.V0 = (((uint)(c.S0)) < ((uint)(c.A1)) ? 1u : 0);
                }
                while (c.V0 != 0u);
            }
            if (!found)
            {
                c.V0 = 0u;
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 20)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 24u;
        }

        /// <summary>
        /// Looks up a signed 16-bit entry in a 256-entry table by the low byte of A0. It multiplies
        /// that entry by the sign-extended low half of A1 and returns the low 32 bits in V0,
        /// leaving the full 64-bit product in HI and LO. Example: A0 = 0x1FF gives index 255 and
        /// byte offset 510, and A1 = 0x18000 is used as -32768.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Masking first wraps any angle onto the 256 entries; doubling turns the index into a
            // byte offset for 2-byte entries.
            c.A0 &= 255u;
            c.A0 = (uint)((uint)(c.A0) << 1);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.A0);
            // The entry is sign-extended, so the multiply below is signed.
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.At + 5148));
            // Shifting left 16 and then arithmetic right 16 sign-extends the low half of A1 and
            // drops its upper bits.
            c.A1 = (uint)((uint)(c.A1) << 16);
            c.A1 = (uint)(((int)(uint)(c.A1)) >> 16);
            long temp_mult_are = ((long)(int)c.V0 * (long)(int)c.A1);
            c.LO = (uint)(temp_mult_are);
            c.HI = (uint)(temp_mult_are >> 32);
            c.V0 = (uint)(c.LO);
        }
        
        /// <summary>
        /// Same lookup as GetSineScaled_are without the multiply: V0 gets the sign-extended entry
        /// for index A0 &amp; 255, and A0 and At are left modified.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 &= 255u;
            c.A0 = (uint)((uint)(c.A0) << 1);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.A0);
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.At + 5148));
        }

        /// <summary>
        /// Writes two table-scaled values into the record at the fixed pointer, both multiplied by
        /// the signed low half of A1. Offset 8 gets the entry at index A0 &amp; 255, and offset 12
        /// gets the entry 64 positions earlier, wrapping. Example: A0 = 16 uses indexes 16 and 208.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 32-byte frame saves S0, S1 and RA; S0 keeps the index and S1 the sign-extended
            // factor across both calls.
            c.SP -= 32u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = (uint)c.A0;
            c.A0 = (uint)(c.S0 & 255u);
            mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
            c.S1 = (uint)((uint)(c.A1) << 16);
            c.S1 = (uint)(((int)(uint)(c.S1)) >> 16);
            mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
            c.A1 = (uint)c.S1;
            c.RA = 2149303340u;
            GetSineScaled_are(c, m);
            // Subtracting 64 before masking wraps below zero, so index 10 becomes 202.
            c.S0 -= 64u;
            c.A0 = (uint)(c.S0 & 255u);
            c.V1 = 2147942400u;
            // The record pointer is read from the fixed word again after each call rather than
            // kept in a register.
            c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 15432)));
            c.A1 = (uint)c.S1;
            mem.WriteU32((uint)(c.V1 + 8), (uint)c.V0);
            c.RA = 2149303368u;
            GetSineScaled_are(c, m);
            c.V1 = 2147942400u;
            c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 15432)));
            mem.WriteU32((uint)(c.V1 + 12), (uint)c.V0);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 24)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 20)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 32u;
        }

        /// <summary>
        /// Sign-extends the low halves of both arguments and swaps them, so ratan2 gets the old A1
        /// first and the old A0 second. The result becomes 8 bits: arithmetic shift right by 4, add
        /// 64, keep the low byte. Example: a ratan2 result of 1024 gives 64 + 64 = 128, and -1024
        /// gives -64 + 64 = 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.A1 = (uint)((uint)(c.A1) << 16);
            // V0 holds the shifted A0 for a moment, because A0 is overwritten before its value
            // moves into A1.
            c.V0 = (uint)((uint)(c.A0) << 16);
            c.A0 = (uint)(((int)(uint)(c.A1)) >> 16);
            c.A1 = (uint)(((int)(uint)(c.V0)) >> 16);
            c.RA = 2149303436u;
            SoTN_main.ratan2(c, m);
            // The arithmetic shift keeps negative results negative; adding 64 and masking then
            // bring them into 0..255.
            c.V0 = (uint)(((int)(uint)(c.V0)) >> 4);
            c.V0 = (uint)(c.V0 + 64u);
            c.V0 = (uint)(c.V0 & 255u);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 24u;
        }

        /// <summary>
        /// Computes the 8-bit angle from the record at A0 to the record at A1. The differences of
        /// their 16-bit fields at offsets 2 and 6 are each truncated to signed 16 bits and go to
        /// Ratan2Shifted_are, which passes the offset-6 difference to ratan2 first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            // The fields are read unsigned; the shift pair after each subtraction makes the
            // difference a signed 16-bit value, so 5 minus 65534 becomes 7.
            c.V0 = (uint)(mem.ReadU16((uint)(c.A1 + 2)));
            c.A2 = (uint)(mem.ReadU16((uint)(c.A0 + 2)));
            c.A1 = (uint)(mem.ReadU16((uint)(c.A1 + 6)));
            c.V1 = (uint)(mem.ReadU16((uint)(c.A0 + 6)));
            c.V0 = (uint)(c.V0 - c.A2);
            c.A1 = (uint)(c.A1 - c.V1);
            c.V0 = (uint)((uint)(c.V0) << 16);
            c.A1 = (uint)((uint)(c.A1) << 16);
            c.A0 = (uint)(((int)(uint)(c.V0)) >> 16);
            c.A1 = (uint)(((int)(uint)(c.A1)) >> 16);
            c.RA = 2149303516u;
            Ratan2Shifted_are(c, m);
            // Ratan2Shifted_are already masks to a byte, so this mask leaves the value unchanged.
            c.V0 = (uint)(c.V0 & 255u);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 24u;
        }

        /// <summary>
        /// Like GetAngleBetweenEntitiesShifted_are, but one side is the record at the fixed pointer
        /// and the other is a point given as coordinates in A0 and A1. A0 minus field 2 and A1
        /// minus field 6 go to Ratan2Shifted_are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Only RA is saved in the frame, since this routine uses no S register.
            c.V0 = 2147942400u;
            c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 15432)));
            c.SP -= 24u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.V1 = (uint)(mem.ReadU16((uint)(c.V0 + 2)));
            c.V0 = (uint)(mem.ReadU16((uint)(c.V0 + 6)));
            c.A0 = (uint)(c.A0 - c.V1);
            c.A1 = (uint)(c.A1 - c.V0);
            c.A0 = (uint)((uint)(c.A0) << 16);
            c.A1 = (uint)((uint)(c.A1) << 16);
            c.A0 = (uint)(((int)(uint)(c.A0)) >> 16);
            c.A1 = (uint)(((int)(uint)(c.A1)) >> 16);
            c.RA = 2149303588u;
            Ratan2Shifted_are(c, m);
            c.V0 = (uint)(c.V0 & 255u);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 24u;
        }

        /// <summary>
        /// Moves an 8-bit circular value one bounded step toward a target: A0 is the step, A1 the
        /// current value and A2 the target. The signed low byte of A2 - A1 picks the shorter way
        /// round. If the step is below that distance, the result is A1 plus or minus A0, otherwise
        /// the target, masked to 8 bits. Example: A0 = 4, A1 = 250, A2 = 10 gives an upward
        /// distance of 16 and returns 254; later calls pass through 2 and 6 and then return 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_are(CpuContext c, IMemory m)
        {
            c.A3 = (uint)c.A1;
            c.T0 = (uint)c.A2;
            c.A2 = (uint)(c.A2 - c.A1);
            // Shifting left 24 moves bit 7 of the difference's low byte into the sign bit, so the
            // test reads that byte as signed.
            c.V0 = (uint)((uint)(c.A2) << 24);
            if (((int)(uint)(c.V0)) >= 0)
            {
                c.A1 = (uint)c.A2;
                c.V0 = (uint)c.A1;
            }
            else
            {
                c.A1 = (uint)c.A2;
                // Negating gives the magnitude in the low byte; a difference with low byte 0x80
                // yields 128.
                c.V0 = (uint)(0u - c.A2);
            }
            c.V1 = (uint)(c.V0 & 255u);
            c.V0 = (uint)(c.A0 & 255u);
            // The compare is unsigned, and a step equal to the distance falls through and returns
            // the target exactly.
            c.V0 = (((uint)(c.V0)) < ((uint)(c.V1)) ? 1u : 0);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)((uint)(c.A1) << 24);
            }
            else
            {
                c.V0 = (uint)((uint)(c.A1) << 24);
                if (((int)(uint)(c.V0)) >= 0)
                {
                    c.V0 = (uint)(c.A3 + c.A0);
                }
                else
                {
                    c.V0 = (uint)(c.A3 + c.A0);
                    c.V0 = (uint)(c.A3 - c.A0);
                }
                c.V0 = (uint)(c.V0 & 255u);
                return;
            }
            // Once the target is within one step, the target itself is returned.
            c.V0 = (uint)(c.T0 & 255u);
        }

        /// <summary>
        /// Sets the words at offsets 8 and 12 of the record at the fixed pointer from rcos and rsin
        /// of the low 16 bits of A0. Each result is multiplied by the sign-extended low half of A1
        /// and divided by 16, rounding toward zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = (uint)c.A1;
            mem.WriteU32((uint)(c.SP + 20), (uint)c.S1);
            // S1 keeps the angle and S0 the factor, so both are still at hand for the second call.
            c.S1 = (uint)(c.A0 & 65535u);
            mem.WriteU32((uint)(c.SP + 24), (uint)c.RA);
            c.A0 = (uint)c.S1;
            c.RA = 2149303728u;
            SoTN_main.rcos(c, m);
            c.S0 = (uint)((uint)(c.S0) << 16);
            c.S0 = (uint)(((int)(uint)(c.S0)) >> 16);
            long temp_mult_are = ((long)(int)c.V0 * (long)(int)c.S0);
            c.LO = (uint)(temp_mult_are);
            c.HI = (uint)(temp_mult_are >> 32);
            c.V1 = 2147942400u;
            c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 15432)));
            c.V0 = (uint)(c.LO);
            // On a negative product, adding 15 before the arithmetic shift makes it round toward
            // zero like a division by 16. Example: -33 becomes -18 and shifts to -2, while 33
            // shifts to 2.
            if (((int)(uint)(c.V0)) >= 0)
            {
                c.A0 = (uint)c.S1;
            }
            else
            {
                c.A0 = (uint)c.S1;
                c.V0 = (uint)(c.V0 + 15u);
            }
            c.V0 = (uint)(((int)(uint)(c.V0)) >> 4);
            // The rsin result below takes the same path and is written at offset 12.
            mem.WriteU32((uint)(c.V1 + 8), (uint)c.V0);
            c.RA = 2149303776u;
            SoTN_main.rsin(c, m);
            long temp_mult2_are = ((long)(int)c.V0 * (long)(int)c.S0);
            c.LO = (uint)(temp_mult2_are);
            c.HI = (uint)(temp_mult2_are >> 32);
            c.V1 = 2147942400u;
            c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 15432)));
            c.V0 = (uint)(c.LO);
            if (((int)(uint)(c.V0)) < 0)
            {
                c.V0 = (uint)(c.V0 + 15u);
            }
            c.V0 = (uint)(((int)(uint)(c.V0)) >> 4);
            mem.WriteU32((uint)(c.V1 + 12), (uint)c.V0);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 24)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 20)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 32u;
        }

        /// <summary>
        /// Same argument swap and sign extension as Ratan2Shifted_are, but ratan2's result is
        /// returned unscaled, keeping only its low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.A1 = (uint)((uint)(c.A1) << 16);
            c.V0 = (uint)((uint)(c.A0) << 16);
            c.A0 = (uint)(((int)(uint)(c.A1)) >> 16);
            c.A1 = (uint)(((int)(uint)(c.V0)) >> 16);
            c.RA = 2149303864u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535u);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 24u;
        }

        /// <summary>
        /// Full-precision angle from the record at A0 to the record at A1. The offset-6 difference
        /// goes to ratan2 first and the offset-2 difference second, with no 16-bit truncation, and
        /// the result is masked to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            // Each field is sign-extended on read, so the differences range from -65535 to 65535
            // and are passed on unchanged.
            c.A2 = (uint)(short)mem.ReadU16((uint)(c.A1 + 2));
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1 + 6));
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.A0 + 6));
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.A0 + 2));
            c.A0 = (uint)(c.V1 - c.V0);
            c.A1 = (uint)(c.A2 - c.A1);
            c.RA = 2149303920u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535u);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 24u;
        }

        /// <summary>
        /// Full-precision counterpart of GetAnglePointToEntityShifted_are. The point in A0 and A1
        /// minus fields 2 and 6 of the fixed-pointer record, each truncated to signed 16 bits, goes
        /// to ratan2 with the offset-6 difference first; the result keeps its low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 15432)));
            c.SP -= 24u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.RA);
            c.V1 = (uint)(mem.ReadU16((uint)(c.V0 + 2)));
            c.A2 = (uint)(mem.ReadU16((uint)(c.V0 + 6)));
            c.V0 = (uint)(c.A0 - c.V1);
            c.A0 = (uint)(c.A1 - c.A2);
            c.A0 = (uint)((uint)(c.A0) << 16);
            c.V0 = (uint)((uint)(c.V0) << 16);
            c.A0 = (uint)(((int)(uint)(c.A0)) >> 16);
            c.A1 = (uint)(((int)(uint)(c.V0)) >> 16);
            c.RA = 2149303992u;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)(c.V0 & 65535u);
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 24u;
        }

        /// <summary>
        /// Same bounded step as AdjustValueWithinThreshold_are but on a 12-bit circle: A0 is the
        /// step, A1 the current value and A2 the target. Bit 11 of A2 - A1 picks the direction, and
        /// the result is masked to 16 bits. Example: A0 = 50, A1 = 300, A2 = 100 gives -200 with
        /// bit 11 set, a distance of 200, and returns 250.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_are(CpuContext c, IMemory m)
        {
            c.A3 = (uint)c.A1;
            c.T0 = (uint)c.A2;
            c.A2 = (uint)(c.A2 - c.A1);
            c.V0 = (uint)(c.A2 & 2048u);
            if (c.V0 == 0u)
            {
                c.A1 = (uint)c.A2;
                c.V0 = (uint)c.A1;
            }
            else
            {
                // (2048 - difference) & 2047 gives the downward distance; for -200 that is 2248 &
                // 2047 = 200.
                c.A1 = (uint)c.A2;
                c.V0 = 2048u;
                c.V0 = (uint)(c.V0 - c.A2);
                c.V0 = (uint)(c.V0 & 2047u);
            }
            c.V1 = (uint)(c.V0 & 65535u);
            c.V0 = (uint)(c.A0 & 65535u);
            c.V0 = (((uint)(c.V0)) < ((uint)(c.V1)) ? 1u : 0);
            // A step not smaller than the distance returns the target; with A0 = 250 in the
            // example above the result is 100.
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.A1 & 2048u);
            }
            else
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
                return;
            }
            c.V0 = (uint)(c.T0 & 65535u);
        }

        /// <summary>
        /// Writes the low byte of A0 to the 16-bit field at offset 44 of the record at the fixed
        /// pointer and clears the fields at 46, 80 and 82. Each new value at 44 therefore starts
        /// with those three at zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 15432)));
            c.A0 = (uint)(c.A0 & 255u);
            mem.WriteU16((uint)(c.V0 + 44), (ushort)(c.A0));
            mem.WriteU16((uint)(c.V0 + 46), (ushort)(0u));
            mem.WriteU16((uint)(c.V0 + 80), (ushort)(0u));
            mem.WriteU16((uint)(c.V0 + 82), (ushort)(0u));
        }

        /// <summary>
        /// Like SetStep_are, but writes the low byte of A0 to offset 46 and clears only 80 and 82,
        /// leaving 44 as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 15432)));
            c.A0 = (uint)(c.A0 & 255u);
            mem.WriteU16((uint)(c.V0 + 46), (ushort)(c.A0));
            mem.WriteU16((uint)(c.V0 + 80), (ushort)(0u));
            mem.WriteU16((uint)(c.V0 + 82), (ushort)(0u));
        }

        /// <summary>
        /// Plays a sound when the low 16 bits of A1 are nonzero, passing that value to
        /// PlaySfxPositional_are in A0. Then, if the low 16 bits of A0 equal 255, it passes the
        /// fixed-pointer record to DestroyEntity_are; otherwise it resets that record in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = (uint)c.A0;
            // Only the low 16 bits of A1 are tested, so 0x10000 plays nothing.
            c.A0 = (uint)(c.A1 & 65535u);
            mem.WriteU32((uint)(c.SP + 20), (uint)c.RA);
            if (c.A0 != 0u)
            {
                c.RA = 2149304200u;
                PlaySfxPositional_are(c, m);
            }
            c.V1 = (uint)(c.S0 & 65535u);
            c.V0 = 255u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2u;
                c.A0 = 2147942400u;
                c.A0 = (uint)(mem.ReadU32((uint)(c.A0 - 15432)));
                c.RA = 2149304232u;
                DestroyEntity_are(c, m);
            }
            else
            {
                c.V0 = 2u;
                c.V1 = 2147942400u;
                c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 15432)));
                // Offset 38 gets 2, which AllocEntity_are treats as an occupied slot; offset 40
                // gets a constant word and offset 48 the low half of A0.
                mem.WriteU8((uint)(c.V1 + 25), (byte)(0u));
                c.A0 = 2147942400u;
                c.A0 = (uint)(mem.ReadU32((uint)(c.A0 - 15432)));
                mem.WriteU16((uint)(c.V1 + 38), (ushort)(c.V0));
                c.V0 = 2149318656u;
                c.V0 = (uint)(c.V0 - 8832u);
                mem.WriteU32((uint)(c.V1 + 40), (uint)c.V0);
                mem.WriteU16((uint)(c.V1 + 48), (ushort)(c.S0));
                mem.WriteU16((uint)(c.V1 + 86), (ushort)(0u));
                // Offsets 44 and 46 are the fields SetStep_are writes; here both become 0, while
                // 80 and 82 are left untouched.
                mem.WriteU16((uint)(c.A0 + 44), (ushort)(0u));
                mem.WriteU16((uint)(c.A0 + 46), (ushort)(0u));
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 20)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 16)));
            c.SP += 24u;
        }

        /// <summary>
        /// Copies a template into the record at the fixed pointer, with A0 pointing to its 16-bit
        /// values. The first three go to offsets 84, 86 and 90, the fourth to 22, and the fifth to
        /// 58; the fifth also picks a 40-byte entry in a table whose base is read from another
        /// fixed word. That entry fills offsets 62, 64, 66, 60, 70, 71 and 52. Last, offsets 16, 18
        /// and 46 are cleared, 44 is incremented, and 36 is filled only if it was zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = (uint)(mem.ReadU32((uint)(c.A1 - 15432)));
            c.V0 = (uint)(mem.ReadU16((uint)(c.A0 + 0)));
            c.A0 += 2u;
            mem.WriteU16((uint)(c.A1 + 84), (ushort)(c.V0));
            c.V0 = (uint)(mem.ReadU16((uint)(c.A0 + 0)));
            c.A0 += 2u;
            mem.WriteU16((uint)(c.A1 + 86), (ushort)(c.V0));
            c.V0 = (uint)(mem.ReadU16((uint)(c.A0 + 0)));
            c.A0 += 2u;
            mem.WriteU16((uint)(c.A1 + 90), (ushort)(c.V0));
            c.V0 = (uint)(mem.ReadU16((uint)(c.A0 + 0)));
            mem.WriteU16((uint)(c.A1 + 22), (ushort)(c.V0));
            c.V1 = (uint)(mem.ReadU16((uint)(c.A0 + 2)));
            // The index is multiplied by 5 here (x << 2 plus x) and by 8 below, so entry n starts
            // at base + 40 * n; n = 3 gives byte offset 120.
            c.V0 = (uint)((uint)(c.V1) << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU16((uint)(c.A1 + 58), (ushort)(c.V1));
            c.V1 = 2147745792u;
            c.V1 = (uint)(mem.ReadU32((uint)(c.V1 - 14328)));
            c.V0 = (uint)((uint)(c.V0) << 3);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(mem.ReadU16((uint)(c.V0 + 4)));
            mem.WriteU16((uint)(c.A1 + 62), (ushort)(c.V1));
            c.V1 = (uint)(mem.ReadU16((uint)(c.V0 + 6)));
            mem.WriteU16((uint)(c.A1 + 64), (ushort)(c.V1));
            c.V1 = (uint)(mem.ReadU16((uint)(c.V0 + 8)));
            mem.WriteU16((uint)(c.A1 + 66), (ushort)(c.V1));
            c.V1 = (uint)(mem.ReadU16((uint)(c.V0 + 12)));
            mem.WriteU16((uint)(c.A1 + 60), (ushort)(c.V1));
            c.V1 = (uint)(mem.ReadU8((uint)(c.V0 + 34)));
            mem.WriteU8((uint)(c.A1 + 70), (byte)(c.V1));
            // From here A0 holds the record pointer, read again from the fixed word, instead of
            // the template address.
            c.A0 = 2147942400u;
            c.A0 = (uint)(mem.ReadU32((uint)(c.A0 - 15432)));
            c.V1 = (uint)(mem.ReadU8((uint)(c.V0 + 35)));
            mem.WriteU8((uint)(c.A0 + 71), (byte)(c.V1));
            c.A0 = 2147942400u;
            c.A0 = (uint)(mem.ReadU32((uint)(c.A0 - 15432)));
            c.V0 = (uint)(mem.ReadU32((uint)(c.V0 + 36)));
            mem.WriteU32((uint)(c.A0 + 52), (uint)c.V0);
            c.V0 = (uint)(mem.ReadU16((uint)(c.A0 + 44)));
            c.V1 = (uint)(mem.ReadU16((uint)(c.A0 + 36)));
            mem.WriteU16((uint)(c.A0 + 16), (ushort)(0u));
            mem.WriteU16((uint)(c.A0 + 18), (ushort)(0u));
            mem.WriteU16((uint)(c.A0 + 46), (ushort)(0u));
            c.V0 = (uint)(c.V0 + 1u);
            // The increment of offset 44 is stored on both paths. Offset 36 keeps a nonzero value;
            // a zero value is replaced by the 16-bit value at a fixed address minus 12.
            if (c.V1 != 0u)
            {
                mem.WriteU16((uint)(c.A0 + 44), (ushort)(c.V0));
                return;
            }
            mem.WriteU16((uint)(c.A0 + 44), (ushort)(c.V0));
            c.V0 = 2148073472u;
            c.V0 = (uint)(mem.ReadU16((uint)(c.V0 + 29704)));
            c.V0 = (uint)(c.V0 - 12u);
            mem.WriteU16((uint)(c.A0 + 36), (ushort)(c.V0));
        }

        /// <summary>
        /// Raises the 16-bit field at offset 44 of the record at A0 from 0 to 1; any other value is
        /// left as it is, so later calls change nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = (uint)(mem.ReadU16((uint)(c.A0 + 44)));
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(mem.ReadU16((uint)(c.A0 + 44)));
                c.V0 = (uint)(c.V0 + 1u);
                mem.WriteU16((uint)(c.A0 + 44), (ushort)(c.V0));
            }
        }

        /// <summary>
        /// Walks a path of 16-bit offset pairs from the record at the fixed pointer. A0 points to
        /// the pairs and the low half of A1 gives their count. Starting from the record's fields at
        /// 2 and 6, each pair moves a running x and y, and the called routine fills a stack area at
        /// SP+16 with flags for that point. V0 becomes 2 at the first point whose flags qualify and
        /// 0 when all points pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = (uint)c.A1;
            c.A1 = 2147942400u;
            c.A1 = (uint)(mem.ReadU32((uint)(c.A1 - 15432)));
            c.SP -= 88u;
            mem.WriteU32((uint)(c.SP + 80), (uint)c.RA);
            mem.WriteU32((uint)(c.SP + 76), (uint)c.S5);
            mem.WriteU32((uint)(c.SP + 72), (uint)c.S4);
            mem.WriteU32((uint)(c.SP + 68), (uint)c.S3);
            mem.WriteU32((uint)(c.SP + 64), (uint)c.S2);
            mem.WriteU32((uint)(c.SP + 60), (uint)c.S1);
            mem.WriteU32((uint)(c.SP + 56), (uint)c.S0);
            // The word at offset 8 sets the direction: a negative value adds each x offset and a
            // positive one subtracts it, while zero skips the walk entirely.
            c.S4 = (uint)(mem.ReadU32((uint)(c.A1 + 8)));
            c.S0 = (uint)c.A0;
            if (c.S4 != 0u)
            {
                c.V0 = (uint)((uint)(c.V0) << 16);
                c.V0 = (uint)(((int)(uint)(c.V0)) >> 16);
                c.S1 = (uint)(mem.ReadU16((uint)(c.A1 + 2)));
                c.S3 = (uint)(mem.ReadU16((uint)(c.A1 + 6)));
                // S2 counts the pairs handled and S5 holds the count; a count of zero or less
                // skips the loop and yields 0.
                c.S2 = 0u;
                bool hit = false;
                if (((int)(uint)(c.V0)) > 0)
                {
                    c.S5 = (uint)c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        if (((int)(uint)(c.S4)) < 0)
                        {
                            c.V0 = (uint)(mem.ReadU16((uint)(c.S0 + 0)));
                            c.S0 += 2u;
                            c.V0 = (uint)(c.S1 + c.V0);
                        }
                        else
                        {
                            c.V0 = (uint)(mem.ReadU16((uint)(c.S0 + 0)));
                            c.S0 += 2u;
                            c.V0 = (uint)(c.S1 - c.V0);
                        }
                        c.S1 = (uint)c.V0;
                        // x and y accumulate rather than reset, so each pair moves on from the
                        // previous point; both are truncated to signed 16 bits before the call.
                        c.A0 = (uint)((uint)(c.S1) << 16);
                        c.A0 = (uint)(((int)(uint)(c.A0)) >> 16);
                        // A2 carries the address of the flags area and A3 is 0; the routine called
                        // is the address held in a fixed word, reached through Dispatcher.Call.
                        c.A2 = (uint)(c.SP + 16);
                        c.A3 = (uint)(0u);
                        c.A1 = (uint)(mem.ReadU16((uint)(c.S0 + 0)));
                        c.V0 = 2147745792u;
                        c.V0 = (uint)(mem.ReadU32((uint)(c.V0 - 14404)));
                        c.A1 = (uint)(c.S3 + c.A1);
                        c.S3 = (uint)(c.A1);
                        c.A1 = (uint)((uint)(c.A1) << 16);
                        c.A1 = (uint)(((int)(uint)(c.A1)) >> 16);
                        c.RA = 2149304784u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = (uint)(mem.ReadU32((uint)(c.SP + 16)));
                        c.V0 = (uint)(c.V1 & 2u);
                        c.S0 += 2u;
                        // Bit 1 of the flags ends the walk with 2, unless bit 15 is also set on
                        // the first pair; from the second pair on, bit 15 is ignored. Example:
                        // flags 0x8002 on pair 0 let the walk continue, and on pair 1 they return
                        // 2.
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)(c.V1 & 32768u);
                            bool flagged = c.V0 != 0u;
                            c.V0 = (uint)((uint)(c.S2) << 16);
                            if (!flagged || c.V0 != 0u)
                            {
                                c.V0 = 2u;
                                hit = true;
                                break;
                            }
                        }
                        // The counter is compared with the count as a signed 16-bit value.
                        c.V0 = (uint)(c.S2 + 1u);
                        c.S2 = (uint)(c.V0);
                        c.V0 = (uint)((uint)(c.V0) << 16);
                        c.V0 = (uint)(((int)(uint)(c.V0)) >> 16);
                        c.V0 = (((int)(uint)(c.V0)) < ((int)(uint)(c.S5)) ? 1u : 0);
                    }
                    while (c.V0 != 0u);
                }
                if (!hit)
                {
                    c.V0 = 0u;
                }
            }
            c.RA = (uint)(mem.ReadU32((uint)(c.SP + 80)));
            c.S5 = (uint)(mem.ReadU32((uint)(c.SP + 76)));
            c.S4 = (uint)(mem.ReadU32((uint)(c.SP + 72)));
            c.S3 = (uint)(mem.ReadU32((uint)(c.SP + 68)));
            c.S2 = (uint)(mem.ReadU32((uint)(c.SP + 64)));
            c.S1 = (uint)(mem.ReadU32((uint)(c.SP + 60)));
            c.S0 = (uint)(mem.ReadU32((uint)(c.SP + 56)));
            c.SP += 88u;
        }

    }
}
