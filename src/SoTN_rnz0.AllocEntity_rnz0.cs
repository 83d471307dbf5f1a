/*
 * Helpers for slot allocation, angles, velocities and per-record setup that pass arguments and
 * results through the register fields of a CpuContext: inputs arrive in A0–A3 and results return
 * in V0. Callers that spill registers lower SP, save S-registers and RA in that frame, and restore
 * them before returning, so the context's stack stays balanced. Most helpers act on the record
 * whose pointer sits in one fixed global word, re-reading it at each use, and address its fields
 * by fixed byte offsets. The angle helpers layer on SoTN_main.ratan2, rsin and rcos, and a sine
 * table of signed halfwords, while the setters reset the halfwords at +44, +46, +80 and +82.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_rnz0(CpuContext c, IMemory m)
        {
            // Every method casts to PSMemory, so the IMemory passed in must be that concrete type
            // or the cast throws.
            PSMemory m2 = (PSMemory)m;
            // Frame of 24 bytes: S0 is saved at +16 and RA at +20, because S0 carries the scan
            // cursor and RA is overwritten before the dispatched call.
            c.SP = c.SP - 24u;
            m2.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // Scans 188-byte slots from A0 while the cursor is below A1 (unsigned compare); if A0
            // >= A1 no slot is examined and 0 is returned.
            c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
            m2.WriteU32(c.SP + 20u, c.RA);
            bool found = false;
            if (c.V0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // A slot counts as free when its halfword at +38 is zero; the first such slot
                    // wins.
                    c.V0 = m2.ReadU16(c.S0 + 38u);
                    if (c.V0 == 0u)
                    {
                        // The free slot is passed in A0 to the dispatched routine, and V0 is then
                        // taken from S0, so the result is the slot address and not whatever the
                        // call left in V0.
                        c.A0 = c.S0;
                        c.RA = 2149255356u;
                        Dispatcher.Call(c, m, 2149253148u);
                        c.V0 = c.S0;
                        found = true;
                        break;
                    }
                    // Example: A0 = X and A1 = X + 376 examine only X and X + 188, since X + 376
                    // fails the bound.
                    c.S0 = c.S0 + 188u;
                    c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            if (!found)
            {
                // Reached when every examined slot was busy or the range was empty.
                c.V0 = 0u;
            }
            c.RA = m2.ReadU32(c.SP + 20u);
            c.S0 = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            // Only the low 8 bits select an entry, so any angle wraps into 256 steps; doubling
            // turns the index into a byte offset because each entry is a signed halfword.
            c.A0 = c.A0 & 255u;
            c.A0 = c.A0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            // Example: A0 = 0x140 masks to 0x40, giving byte offset 128 past the table start
            // (fixed base + 4548); the entry is sign-extended to 32 bits.
            c.V0 = (uint)(short)m2.ReadU16(c.At + 4548u);
            c.A1 = c.A1 << 16;
            // The scale is the low 16 bits of A1, sign-extended, so A1 = 0x1FFFF acts as -1.
            c.A1 = (uint)(((int)c.A1) >> 16);
            // The 64-bit signed product is split into LO and HI as the register pair expects; V0
            // returns only the low 32 bits.
            long m2v = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)m2v;
            c.HI = (uint)(m2v >> 32);
            c.V0 = c.LO;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            // Same table lookup as GetSineScaled_rnz0 without the multiply: the signed entry is
            // returned unscaled.
            c.A0 = c.A0 & 255u;
            c.A0 = c.A0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)m2.ReadU16(c.At + 4548u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            // S0 keeps the angle and S1 the sign-extended 16-bit scale across both lookups, so
            // both are saved along with RA.
            c.SP = c.SP - 32u;
            m2.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 255u;
            m2.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)(((int)c.S1) >> 16);
            m2.WriteU32(c.SP + 24u, c.RA);
            c.A1 = c.S1;
            c.RA = 2149255516u;
            GetSineScaled_rnz0(c, m);
            // The second lookup uses the angle minus 64, a quarter of the 256-step range; example:
            // angle 0x10 gives index (0x10 - 64) & 255 = 208.
            c.S0 = c.S0 - 64u;
            c.A0 = c.S0 & 255u;
            c.V1 = 2147942400u;
            // The record pointer is read from the fixed global word each time it is needed; the
            // first scaled value goes to its word at +8 and the second to +12.
            c.V1 = m2.ReadU32(c.V1 - 15432u);
            c.A1 = c.S1;
            m2.WriteU32(c.V1 + 8u, c.V0);
            c.RA = 2149255544u;
            GetSineScaled_rnz0(c, m);
            c.V1 = 2147942400u;
            c.V1 = m2.ReadU32(c.V1 - 15432u);
            m2.WriteU32(c.V1 + 12u, c.V0);
            c.RA = m2.ReadU32(c.SP + 24u);
            c.S1 = m2.ReadU32(c.SP + 20u);
            c.S0 = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.SP = c.SP - 24u;
            m2.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            // The two inputs swap places: ratan2 receives the sign-extended low half of the
            // incoming A1 as its first argument and that of A0 as its second.
            c.A0 = (uint)(((int)c.A1) >> 16);
            c.A1 = (uint)(((int)c.V0) >> 16);
            c.RA = 2149255612u;
            SoTN_main.ratan2(c, m);
            // Arithmetic shift by 4, add 64 and mask to 8 bits map the ratan2 result into the
            // 256-step angle space; example: 1024 gives 64 + 64 = 128, and -512 gives -32 + 64 =
            // 32.
            c.V0 = (uint)(((int)c.V0) >> 4);
            c.V0 = c.V0 + 64u;
            c.V0 = c.V0 & 255u;
            c.RA = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.SP = c.SP - 24u;
            m2.WriteU32(c.SP + 16u, c.RA);
            // Differences are taken between the halfwords at +2 and +6 of the record in A1 minus
            // those of the record in A0, each truncated to 16 bits and sign-extended.
            c.V0 = m2.ReadU16(c.A1 + 2u);
            c.A2 = m2.ReadU16(c.A0 + 2u);
            c.A1 = m2.ReadU16(c.A1 + 6u);
            c.V1 = m2.ReadU16(c.A0 + 6u);
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            // The +2 difference goes in A0 and the +6 difference in A1; Ratan2Shifted_rnz0 then
            // swaps them, so ratan2 receives the +6 difference first.
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.A1 = (uint)(((int)c.A1) >> 16);
            c.RA = 2149255692u;
            Ratan2Shifted_rnz0(c, m);
            c.V0 = c.V0 & 255u;
            c.RA = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.V0 = 2147942400u;
            // The reference point is the +2 and +6 halfwords of the globally pointed record,
            // subtracted from the point given in A0 and A1.
            c.V0 = m2.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            m2.WriteU32(c.SP + 16u, c.RA);
            c.V1 = m2.ReadU16(c.V0 + 2u);
            c.V0 = m2.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.A1 = (uint)(((int)c.A1) >> 16);
            c.RA = 2149255764u;
            Ratan2Shifted_rnz0(c, m);
            c.V0 = c.V0 & 255u;
            c.RA = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_rnz0(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            // Values are treated as 8-bit angles: A1 is current, A2 is target, A0 is the step, and
            // the difference's bit 7 (tested via the shift by 24) gives its direction.
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 << 24;
            c.A1 = c.A2;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                // For a negative 8-bit difference the magnitude comes from negating it; masking
                // with 255 then leaves a distance from 0 to 255.
                c.V0 = (uint)0 - c.A2;
            }
            c.V1 = c.V0 & 255u;
            c.V0 = c.A0 & 255u;
            // If the step is not smaller than the distance, the target itself is returned, so the
            // value never overshoots.
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.T0 & 255u;
                return;
            }
            // Example: current 250, target 5, step 3 give difference 11 in the low byte with bit 7
            // clear, so the result is (250 + 3) & 255 = 253, moving forward across the wrap.
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 255u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.SP = c.SP - 32u;
            m2.WriteU32(c.SP + 16u, c.S0);
            // S0 holds the scale and S1 the 16-bit angle across the rcos and rsin calls, which is
            // why both are saved with RA.
            c.S0 = c.A1;
            m2.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0 & 65535u;
            m2.WriteU32(c.SP + 24u, c.RA);
            c.A0 = c.S1;
            c.RA = 2149255904u;
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)(((int)c.S0) >> 16);
            long m2v = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)m2v;
            c.HI = (uint)(m2v >> 32);
            c.V1 = 2147942400u;
            c.V1 = m2.ReadU32(c.V1 - 15432u);
            c.V0 = c.LO;
            c.A0 = c.S1;
            // Adding 15 before the arithmetic shift makes negative products divide by 16 rounding
            // toward zero; example: -17 becomes -2 and then -1, where a bare shift would give -2.
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15u;
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            // The cosine term goes to the word at +8 of the globally pointed record and the sine
            // term below to +12.
            m2.WriteU32(c.V1 + 8u, c.V0);
            c.RA = 2149255952u;
            SoTN_main.rsin(c, m);
            long m2v0 = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)m2v0;
            c.HI = (uint)(m2v0 >> 32);
            c.V1 = 2147942400u;
            c.V1 = m2.ReadU32(c.V1 - 15432u);
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15u;
            }
            c.V0 = (uint)(((int)c.V0) >> 4);
            m2.WriteU32(c.V1 + 12u, c.V0);
            c.RA = m2.ReadU32(c.SP + 24u);
            c.S1 = m2.ReadU32(c.SP + 20u);
            c.S0 = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.SP = c.SP - 24u;
            m2.WriteU32(c.SP + 16u, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            // Same argument swap as Ratan2Shifted_rnz0, but the ratan2 result is kept whole and
            // only masked to 16 bits.
            c.A0 = (uint)(((int)c.A1) >> 16);
            c.A1 = (uint)(((int)c.V0) >> 16);
            c.RA = 2149256040u;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 65535u;
            c.RA = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.SP = c.SP - 24u;
            m2.WriteU32(c.SP + 16u, c.RA);
            // The coordinates are sign-extended before subtracting, so differences are full 32-bit
            // values that are not re-truncated to 16 bits.
            c.A2 = (uint)(short)m2.ReadU16(c.A1 + 2u);
            c.V1 = (uint)(short)m2.ReadU16(c.A1 + 6u);
            c.V0 = (uint)(short)m2.ReadU16(c.A0 + 6u);
            c.A1 = (uint)(short)m2.ReadU16(c.A0 + 2u);
            // The +6 difference goes straight into A0 and the +2 difference into A1, so no wrapper
            // swap is needed before ratan2.
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 2149256096u;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 65535u;
            c.RA = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = m2.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            m2.WriteU32(c.SP + 16u, c.RA);
            c.V1 = m2.ReadU16(c.V0 + 2u);
            c.A2 = m2.ReadU16(c.V0 + 6u);
            // The +2 difference ends in A1 and the +6 difference in A0, both sign-extended from 16
            // bits, matching ratan2's argument order.
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 16;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.A1 = (uint)(((int)c.V0) >> 16);
            c.RA = 2149256168u;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 65535u;
            c.RA = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_rnz0(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            // Works like AdjustValueWithinThreshold_rnz0 on angles whose direction is bit 11
            // (2048) of the target minus current difference; A0 is the step and the result is
            // masked to 16 bits.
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
                // When bit 11 is set the distance is (2048 - difference) & 2047; example: current
                // 300 and target 100 give -200, so (2048 + 200) & 2047 = 200.
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 2047u;
            }
            c.V1 = c.V0 & 65535u;
            c.V0 = c.A0 & 65535u;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            // A step at least as large as the distance returns the target, so no step overshoots.
            if (c.V0 == 0u)
            {
                c.V0 = c.T0 & 65535u;
                return;
            }
            c.V0 = c.A1 & 2048u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                // Continuing the example with step 16: bit 11 is set, so the result is 300 - 16 =
                // 284.
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 65535u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = m2.ReadU32(c.V0 - 15432u);
            // The step value is truncated to 8 bits and stored at +44; the halfwords at +46, +80
            // and +82 are cleared with it.
            c.A0 = c.A0 & 255u;
            m2.WriteU16(c.V0 + 44u, (ushort)(c.A0));
            m2.WriteU16(c.V0 + 46u, (ushort)(0u));
            m2.WriteU16(c.V0 + 80u, (ushort)(0u));
            m2.WriteU16(c.V0 + 82u, (ushort)(0u));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = m2.ReadU32(c.V0 - 15432u);
            // Unlike SetStep_rnz0, the halfword at +44 is left untouched; only +46 is set and +80,
            // +82 cleared.
            c.A0 = c.A0 & 255u;
            m2.WriteU16(c.V0 + 46u, (ushort)(c.A0));
            m2.WriteU16(c.V0 + 80u, (ushort)(0u));
            m2.WriteU16(c.V0 + 82u, (ushort)(0u));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.SP = c.SP - 24u;
            m2.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1 & 65535u;
            m2.WriteU32(c.SP + 20u, c.RA);
            // PlaySfxPositional_rnz0 runs only for a nonzero low half of A1, which it receives in
            // A0.
            if (c.A0 != 0u)
            {
                c.RA = 2149256376u;
                PlaySfxPositional_rnz0(c, m);
            }
            c.V1 = c.S0 & 65535u;
            c.V0 = 255u;
            // A low half of 255 in A0 selects the dispatched call on the globally pointed record,
            // the same target that AllocEntity_rnz0 calls; any other value rewrites the record in
            // place.
            if (c.V1 != c.V0)
            {
                c.V0 = 2u;
                c.V1 = 2147942400u;
                c.V1 = m2.ReadU32(c.V1 - 15432u);
                m2.WriteU8(c.V1 + 25u, (byte)(0u));
                c.A0 = 2147942400u;
                c.A0 = m2.ReadU32(c.A0 - 15432u);
                // The halfword 2 at +38, the word written at +40 and the low half of the incoming
                // A0 at +48 are set here, while +25 is set to zero.
                m2.WriteU16(c.V1 + 38u, (ushort)(c.V0));
                c.V0 = 2149253120u;
                c.V0 = c.V0 + 8880u;
                m2.WriteU32(c.V1 + 40u, c.V0);
                m2.WriteU16(c.V1 + 48u, (ushort)(c.S0));
                m2.WriteU16(c.V1 + 86u, (ushort)(0u));
                // Both V1 and A0 hold the same global pointer, so these two clears hit the same
                // record as the writes above.
                m2.WriteU16(c.A0 + 44u, (ushort)(0u));
                m2.WriteU16(c.A0 + 46u, (ushort)(0u));
            }
            else
            {
                c.V0 = 2u;
                c.A0 = 2147942400u;
                c.A0 = m2.ReadU32(c.A0 - 15432u);
                c.RA = 2149256408u;
                Dispatcher.Call(c, m, 2149253148u);
            }
            c.RA = m2.ReadU32(c.SP + 20u);
            c.S0 = m2.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = m2.ReadU32(c.A1 - 15432u);
            // A0 points at consecutive halfwords; the first three land at +84, +86 and +90, the
            // fourth at +22, and the fifth both goes to +58 and selects a table row.
            c.V0 = m2.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            m2.WriteU16(c.A1 + 84u, (ushort)(c.V0));
            c.V0 = m2.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            m2.WriteU16(c.A1 + 86u, (ushort)(c.V0));
            c.V0 = m2.ReadU16(c.A0);
            c.A0 = c.A0 + 2u;
            m2.WriteU16(c.A1 + 90u, (ushort)(c.V0));
            c.V0 = m2.ReadU16(c.A0);
            m2.WriteU16(c.A1 + 22u, (ushort)(c.V0));
            c.V1 = m2.ReadU16(c.A0 + 2u);
            // The row offset is index * 40, built as (index << 2) + index shifted left by 3;
            // example: index 3 gives 120 bytes past the base read from the fixed table pointer.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            m2.WriteU16(c.A1 + 58u, (ushort)(c.V1));
            c.V1 = 2147745792u;
            c.V1 = m2.ReadU32(c.V1 - 14328u);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V1 = m2.ReadU16(c.V0 + 4u);
            m2.WriteU16(c.A1 + 62u, (ushort)(c.V1));
            c.V1 = m2.ReadU16(c.V0 + 6u);
            m2.WriteU16(c.A1 + 64u, (ushort)(c.V1));
            c.V1 = m2.ReadU16(c.V0 + 8u);
            m2.WriteU16(c.A1 + 66u, (ushort)(c.V1));
            c.V1 = m2.ReadU16(c.V0 + 12u);
            m2.WriteU16(c.A1 + 60u, (ushort)(c.V1));
            // Besides the four halfwords above, two bytes from row +34 and +35 and a word from row
            // +36 are copied to +70, +71 and +52.
            c.V1 = m2.ReadU8(c.V0 + 34u);
            m2.WriteU8(c.A1 + 70u, (byte)(c.V1));
            c.A0 = 2147942400u;
            c.A0 = m2.ReadU32(c.A0 - 15432u);
            c.V1 = m2.ReadU8(c.V0 + 35u);
            m2.WriteU8(c.A0 + 71u, (byte)(c.V1));
            c.A0 = 2147942400u;
            c.A0 = m2.ReadU32(c.A0 - 15432u);
            c.V0 = m2.ReadU32(c.V0 + 36u);
            m2.WriteU32(c.A0 + 52u, c.V0);
            // The halfwords at +44 and +36 are read before the writes below; +44 is stored back
            // incremented by one.
            c.V0 = m2.ReadU16(c.A0 + 44u);
            c.V1 = m2.ReadU16(c.A0 + 36u);
            m2.WriteU16(c.A0 + 16u, (ushort)(0u));
            m2.WriteU16(c.A0 + 18u, (ushort)(0u));
            m2.WriteU16(c.A0 + 46u, (ushort)(0u));
            c.V0 = c.V0 + 1u;
            m2.WriteU16(c.A0 + 44u, (ushort)(c.V0));
            // A nonzero +36 is kept; otherwise it is set to a halfword read from a fixed global
            // address minus 12.
            if (c.V1 != 0u)
            {
                return;
            }
            c.V0 = 2148073472u;
            c.V0 = m2.ReadU16(c.V0 + 29704u);
            c.V0 = c.V0 - 12u;
            m2.WriteU16(c.A0 + 36u, (ushort)(c.V0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            c.V0 = m2.ReadU16(c.A0 + 44u);
            // Only a zero halfword at +44 of the record in A0 is changed, to 1; any other value is
            // left as is.
            if (c.V0 == 0u)
            {
                c.V0 = m2.ReadU16(c.A0 + 44u);
                c.V0 = c.V0 + 1u;
                m2.WriteU16(c.A0 + 44u, (ushort)(c.V0));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_rnz0(CpuContext c, IMemory m)
        {
            PSMemory m2 = (PSMemory)m;
            // The count arrives in A1 and is kept in V0 while A1 is reused for the global record
            // pointer; if that record's word at +8 is zero the loop is skipped and V0 still holds
            // the incoming A1.
            c.V0 = c.A1;
            c.A1 = 2147942400u;
            c.A1 = m2.ReadU32(c.A1 - 15432u);
            c.SP = c.SP - 88u;
            m2.WriteU32(c.SP + 80u, c.RA);
            // The loop keeps its cursor, coordinates, iteration counter, limit and the +8 word in
            // S0 through S5, so all six and RA are saved in an 88-byte frame.
            m2.WriteU32(c.SP + 76u, c.S5);
            m2.WriteU32(c.SP + 72u, c.S4);
            m2.WriteU32(c.SP + 68u, c.S3);
            m2.WriteU32(c.SP + 64u, c.S2);
            m2.WriteU32(c.SP + 60u, c.S1);
            m2.WriteU32(c.SP + 56u, c.S0);
            c.S4 = m2.ReadU32(c.A1 + 8u);
            c.S0 = c.A0;
            if (c.S4 != 0u)
            {
                c.V0 = c.V0 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.S1 = m2.ReadU16(c.A1 + 2u);
                c.S3 = m2.ReadU16(c.A1 + 6u);
                c.S2 = 0u;
                bool collided = false;
                // A count of zero or less, after sign-extending the low 16 bits, runs no
                // iterations and returns 0.
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = m2.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        // The sign of the +8 word sets the horizontal direction: negative adds
                        // each offset to the running +2 coordinate, zero or positive subtracts it.
                        if ((int)c.S4 < 0)
                        {
                            c.V0 = c.S1 + c.V0;
                        }
                        else
                        {
                            c.V0 = c.S1 - c.V0;
                        }
                        c.S1 = c.V0;
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)(((int)c.A0) >> 16);
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        // The next halfword is always added to the running +6 coordinate, so each
                        // iteration consumes one offset pair, 4 bytes, and both coordinates
                        // accumulate.
                        c.A1 = m2.ReadU16(c.S0);
                        c.V0 = 2147745792u;
                        c.V0 = m2.ReadU32(c.V0 - 14404u);
                        c.A1 = c.S3 + c.A1;
                        c.S3 = c.A1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)(((int)c.A1) >> 16);
                        c.RA = 2149256960u;
                        // The target is read from a fixed global word; it gets the sign-extended
                        // coordinates in A0 and A1, A3 = 0, and a buffer at SP + 16 in A2, whose
                        // word is read back as flags.
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = m2.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 2u;
                        c.S0 = c.S0 + 2u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V1 & 32768u;
                            // Bit 2 of the flags ends the search with result 2, except when bit
                            // 0x8000 is also set on the first pair; example: with flags 0x8002,
                            // the first pair is passed over and the loop continues.
                            if (c.V0 == 0u || (c.S2 << 16) != 0u)
                            {
                                c.V0 = 2u;
                                collided = true;
                                break;
                            }
                        }
                        c.V0 = c.S2 + 1u;
                        c.S2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        // The counter is compared as a signed 16-bit value against the limit, so
                        // up to count pairs are probed before returning 0.
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while (c.V0 != 0u);
                }
                if (!collided)
                {
                    c.V0 = 0u;
                }
            }
            c.RA = m2.ReadU32(c.SP + 80u);
            c.S5 = m2.ReadU32(c.SP + 76u);
            c.S4 = m2.ReadU32(c.SP + 72u);
            c.S3 = m2.ReadU32(c.SP + 68u);
            c.S2 = m2.ReadU32(c.SP + 64u);
            c.S1 = m2.ReadU32(c.SP + 60u);
            c.S0 = m2.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

    }
}
