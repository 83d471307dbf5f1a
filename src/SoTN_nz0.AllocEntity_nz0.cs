/*
 * Helper routines that work on a shared CPU register context and a PSMemory view: arguments come
 * in A0–A3, values go back in V0, and callee-saved registers and RA are spilled into a stack frame
 * carved from SP and restored before returning. Many routines read a word pointer from the fixed
 * address 2147942400 − 15432 and read or write 16-bit fields at offsets from it, so they share
 * that record and see each other's writes. The angle helpers form a chain: the entity and point
 * variants build coordinate deltas, pass them to Ratan2Shifted_nz0 or ratan2, and mask the result.
 * Both loops call Interrupts.Poll on every pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Scans records 188 bytes apart, from A0 up to but not including A1, for the first one
        /// whose 16-bit field at offset 38 is zero. It passes that record to DestroyEntity_nz0 and
        /// returns its address in V0. It returns 0 when nothing matches or when A0 &gt;= A1.
        /// Example: A0=1000, A1=1376 checks 1000 and 1188, but not 1376.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    // A 24-byte frame holds S0 at +16 and RA at +20, and both are reloaded at the end.
    cpu_ctx.SP -= 24u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.S0);
    cpu_ctx.S0 = cpu_ctx.A0;
    cpu_ctx.V0 = cpu_ctx.S0 < cpu_ctx.A1 ? 1u : 0u;
    ps.WriteU32(cpu_ctx.SP + 20u, cpu_ctx.RA);
    bool found = false;
    if (cpu_ctx.V0 != 0u)
    {
        do
        {
            Interrupts.Poll(cpu_ctx, memory);
            cpu_ctx.V0 = ps.ReadU16(cpu_ctx.S0 + 38u);
            if (cpu_ctx.V0 == 0u)
            {
                cpu_ctx.A0 = cpu_ctx.S0;
                cpu_ctx.RA = 2149306764u;
                DestroyEntity_nz0(cpu_ctx, memory);
                // V0 is taken from S0 after the call, so the result is the record that was passed,
                // whatever the callee leaves in V0.
                cpu_ctx.V0 = cpu_ctx.S0;
                found = true;
                break;
            }
            // Steps by the 188-byte stride. The unsigned compare ends the loop once S0 reaches or
            // passes A1.
            cpu_ctx.S0 += 188u;
            cpu_ctx.V0 = cpu_ctx.S0 < cpu_ctx.A1 ? 1u : 0u;
        } while (cpu_ctx.V0 != 0u);
    }
    // The loop can end by exhausting the range, so 0 must be set explicitly to signal that no
    // record was found.
    if (!found)
    {
        cpu_ctx.V0 = 0u;
    }
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 20u);
    cpu_ctx.S0 = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 24u;
} // AllocEntity

        /// <summary>
        /// Reads a signed 16-bit entry from the table at 2149056512 + 6520, indexed by the low byte
        /// of A0, and multiplies it by A1 taken as signed 16-bit. V0 gets the low 32 bits of the
        /// product. Example: A0=0x141 uses index 0x41, which is byte offset 0x82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    // Masking to a byte wraps the index, so 256 reads the same entry as 0. The shift turns the
    // index into a halfword offset.
    cpu_ctx.A0 &= 255u;
    cpu_ctx.A0 <<= 1;
    cpu_ctx.At = 2149056512u;
    cpu_ctx.At += cpu_ctx.A0;
    cpu_ctx.V0 = (uint)(short)ps.ReadU16(cpu_ctx.At + 6520u);
    // The shift-left/arithmetic-shift-right pair sign-extends the low 16 bits: A1=0x0001FFFF
    // becomes −1.
    cpu_ctx.A1 <<= 16;
    cpu_ctx.A1 = (uint)((int)cpu_ctx.A1 >> 16);
    // The 64-bit product keeps the full signed result, split into LO and HI as a hardware multiply
    // would.
    long product = (long)(int)cpu_ctx.V0 * (long)(int)cpu_ctx.A1;
    cpu_ctx.LO = (uint)product;
    cpu_ctx.HI = (uint)(product >> 32);
    cpu_ctx.V0 = cpu_ctx.LO;
} // GetSineScaled

        /// <summary>
        /// Same table lookup as GetSineScaled_nz0 without the multiply. V0 is the sign-extended
        /// entry, and At is left at the entry's base address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.A0 &= 255u;
    cpu_ctx.A0 <<= 1;
    cpu_ctx.At = 2149056512u;
    cpu_ctx.At += cpu_ctx.A0;
    cpu_ctx.V0 = (uint)(short)ps.ReadU16(cpu_ctx.At + 6520u);
} // GetSine

        /// <summary>
        /// Calls the routine at 2149306812 twice with the sign-extended A1. The first call uses the
        /// angle's low byte, and its result goes to offset 8 of the fixed-address record. The
        /// second uses (angle − 64) &amp; 255, and its result goes to offset 12. Example: A0=10
        /// passes 10, then (10 − 64) &amp; 255 = 202.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.SP -= 32u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.S0);
    cpu_ctx.S0 = cpu_ctx.A0;
    cpu_ctx.A0 = cpu_ctx.S0 & 255u;
    ps.WriteU32(cpu_ctx.SP + 20u, cpu_ctx.S1);
    // S1 keeps the sign-extended magnitude so A1 can be reloaded from it before the second call.
    cpu_ctx.S1 = cpu_ctx.A1 << 16;
    cpu_ctx.S1 = (uint)((int)cpu_ctx.S1 >> 16);
    ps.WriteU32(cpu_ctx.SP + 24u, cpu_ctx.RA);
    cpu_ctx.A1 = cpu_ctx.S1;
    cpu_ctx.RA = 2149306924u;
    Dispatcher.Call(cpu_ctx, memory, 2149306812u);

    cpu_ctx.S0 -= 64u;
    cpu_ctx.A0 = cpu_ctx.S0 & 255u;
    // The record pointer is reread after each call rather than kept in a register, so the store
    // uses the word's current value.
    cpu_ctx.V1 = 2147942400u;
    cpu_ctx.V1 = ps.ReadU32(cpu_ctx.V1 - 15432u);
    cpu_ctx.A1 = cpu_ctx.S1;
    ps.WriteU32(cpu_ctx.V1 + 8u, cpu_ctx.V0);
    cpu_ctx.RA = 2149306952u;
    Dispatcher.Call(cpu_ctx, memory, 2149306812u);

    cpu_ctx.V1 = 2147942400u;
    cpu_ctx.V1 = ps.ReadU32(cpu_ctx.V1 - 15432u);
    ps.WriteU32(cpu_ctx.V1 + 12u, cpu_ctx.V0);
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 24u);
    cpu_ctx.S1 = ps.ReadU32(cpu_ctx.SP + 20u);
    cpu_ctx.S0 = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 32u;
} // SetEntityVelocityFromAngle_nz0

        /// <summary>
        /// Sign-extends each argument and swaps them, so the old A1 becomes ratan2's A0. The result
        /// is divided by 16 with an arithmetic shift, has 64 added, and is kept to its low byte.
        /// Example: 1024 gives 64 + 64 = 128, and −2048 gives −128 + 64 = −64, masked to 192.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.SP -= 24u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.RA);
    cpu_ctx.A1 <<= 16;
    cpu_ctx.V0 = cpu_ctx.A0 << 16;
    cpu_ctx.A0 = (uint)((int)cpu_ctx.A1 >> 16);
    cpu_ctx.A1 = (uint)((int)cpu_ctx.V0 >> 16);
    cpu_ctx.RA = 2149307020u;
    SoTN_main.ratan2(cpu_ctx, memory);
    cpu_ctx.V0 = (uint)((int)cpu_ctx.V0 >> 4);
    cpu_ctx.V0 += 64u;
    cpu_ctx.V0 &= 255u;
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 24u;
} // Ratan2Shifted_nz0

        /// <summary>
        /// With A0 as record A and A1 as record B, this takes dx = B[2] − A[2] and dy = B[6] − A[6]
        /// from the 16-bit fields. It passes dx in A0 and dy in A1 to Ratan2Shifted_nz0 and masks
        /// V0 to a byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.SP -= 24u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.RA);
    cpu_ctx.V0 = ps.ReadU16(cpu_ctx.A1 + 2u);
    cpu_ctx.A2 = ps.ReadU16(cpu_ctx.A0 + 2u);
    cpu_ctx.A1 = ps.ReadU16(cpu_ctx.A1 + 6u);
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.A0 + 6u);
    cpu_ctx.V0 -= cpu_ctx.A2;
    cpu_ctx.A1 -= cpu_ctx.V1;
    // The fields are read zero-extended, so 5 − 10 wraps to 0xFFFFFFFB. The shift pair turns its
    // low 16 bits back into −5.
    cpu_ctx.V0 <<= 16;
    cpu_ctx.A1 <<= 16;
    cpu_ctx.A0 = (uint)((int)cpu_ctx.V0 >> 16);
    cpu_ctx.A1 = (uint)((int)cpu_ctx.A1 >> 16);
    cpu_ctx.RA = 2149307100u;
    Ratan2Shifted_nz0(cpu_ctx, memory);
    cpu_ctx.V0 &= 255u;
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 24u;
} // GetAngleBetweenEntitiesShifted_nz0

        /// <summary>
        /// Point version of the shifted angle: dx = A0 − field 2 and dy = A1 − field 6 of the
        /// record at the fixed-address pointer, each cut to signed 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.V0 = 2147942400u;
    cpu_ctx.V0 = ps.ReadU32(cpu_ctx.V0 - 15432u);
    cpu_ctx.SP -= 24u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.RA);
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.V0 + 2u);
    cpu_ctx.V0 = ps.ReadU16(cpu_ctx.V0 + 6u);
    cpu_ctx.A0 -= cpu_ctx.V1;
    cpu_ctx.A1 -= cpu_ctx.V0;
    cpu_ctx.A0 <<= 16;
    cpu_ctx.A1 <<= 16;
    cpu_ctx.A0 = (uint)((int)cpu_ctx.A0 >> 16);
    cpu_ctx.A1 = (uint)((int)cpu_ctx.A1 >> 16);
    cpu_ctx.RA = 2149307172u;
    Ratan2Shifted_nz0(cpu_ctx, memory);
    cpu_ctx.V0 &= 255u;
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 24u;
} // GetAnglePointToEntityShifted_nz0

        /// <summary>
        /// Moves the byte value A1 toward the target A2 by at most the step A0 &amp; 255. The
        /// difference is treated as signed 8-bit, so the shorter way round the byte circle is
        /// taken. Example: current 250, target 5, step 4 gives a difference whose low byte is 11,
        /// positive, so the result is 254. With step 20, the result is exactly 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_nz0(CpuContext cpu_ctx, IMemory memory) {
    cpu_ctx.A3 = cpu_ctx.A1;
    cpu_ctx.T0 = cpu_ctx.A2;
    cpu_ctx.A2 -= cpu_ctx.A1;
    // Shifting left by 24 puts bit 7 of the difference into the sign bit, and that bit chooses
    // whether to negate for the distance.
    cpu_ctx.V0 = cpu_ctx.A2 << 24;
    cpu_ctx.A1 = cpu_ctx.A2;
    if ((int)cpu_ctx.V0 >= 0)
    {
        cpu_ctx.V0 = cpu_ctx.A1;
    }
    else
    {
        cpu_ctx.V0 = 0u - cpu_ctx.A2;
    }
    cpu_ctx.V1 = cpu_ctx.V0 & 255u;
    cpu_ctx.V0 = cpu_ctx.A0 & 255u;
    cpu_ctx.V0 = cpu_ctx.V0 < cpu_ctx.V1 ? 1u : 0u;
    cpu_ctx.V0 = cpu_ctx.A1 << 24;
    // When the step covers the distance, the target's low byte is returned, so the value lands on
    // it instead of overshooting.
    if (cpu_ctx.V0 < cpu_ctx.V0 || (cpu_ctx.A0 & 255u) >= cpu_ctx.V1)
    {
        cpu_ctx.V0 = cpu_ctx.T0 & 255u;
        return;
    }
    if ((int)cpu_ctx.V0 >= 0)
    {
        cpu_ctx.V0 = cpu_ctx.A3 + cpu_ctx.A0;
    }
    else
    {
        cpu_ctx.V0 = cpu_ctx.A3 - cpu_ctx.A0;
    }
    cpu_ctx.V0 &= 255u;
} // AdjustValueWithinThreshold_nz0

        /// <summary>
        /// Takes A0 as a 16-bit angle and A1 as a signed 16-bit magnitude. It multiplies the rcos
        /// and rsin results by the magnitude, divides each by 16, and stores them at offsets 8 and
        /// 12 of the fixed-address record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.SP -= 32u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.S0);
    cpu_ctx.S0 = cpu_ctx.A1;
    ps.WriteU32(cpu_ctx.SP + 20u, cpu_ctx.S1);
    // S1 keeps the angle and S0 the magnitude, so both are available again for the rsin call.
    cpu_ctx.S1 = cpu_ctx.A0 & 65535u;
    ps.WriteU32(cpu_ctx.SP + 24u, cpu_ctx.RA);
    cpu_ctx.A0 = cpu_ctx.S1;
    cpu_ctx.RA = 2149307312u;
    SoTN_main.rcos(cpu_ctx, memory);
    cpu_ctx.S0 <<= 16;
    cpu_ctx.S0 = (uint)((int)cpu_ctx.S0 >> 16);
    long cosProduct = (long)(int)cpu_ctx.V0 * (long)(int)cpu_ctx.S0;
    cpu_ctx.LO = (uint)cosProduct;
    cpu_ctx.HI = (uint)(cosProduct >> 32);
    cpu_ctx.V1 = 2147942400u;
    cpu_ctx.V1 = ps.ReadU32(cpu_ctx.V1 - 15432u);
    cpu_ctx.V0 = cpu_ctx.LO;
    cpu_ctx.A0 = cpu_ctx.S1;
    // Adding 15 before the shift makes negative values round toward zero: −17 becomes −2 >> 4 =
    // −1, where a plain shift would give −2.
    if ((int)cpu_ctx.V0 < 0)
    {
        cpu_ctx.V0 += 15u;
    }
    cpu_ctx.V0 = (uint)((int)cpu_ctx.V0 >> 4);
    ps.WriteU32(cpu_ctx.V1 + 8u, cpu_ctx.V0);
    cpu_ctx.RA = 2149307360u;
    SoTN_main.rsin(cpu_ctx, memory);
    long sinProduct = (long)(int)cpu_ctx.V0 * (long)(int)cpu_ctx.S0;
    cpu_ctx.LO = (uint)sinProduct;
    cpu_ctx.HI = (uint)(sinProduct >> 32);
    cpu_ctx.V1 = 2147942400u;
    cpu_ctx.V1 = ps.ReadU32(cpu_ctx.V1 - 15432u);
    cpu_ctx.V0 = cpu_ctx.LO;
    if ((int)cpu_ctx.V0 < 0)
    {
        cpu_ctx.V0 += 15u;
    }
    cpu_ctx.V0 = (uint)((int)cpu_ctx.V0 >> 4);
    ps.WriteU32(cpu_ctx.V1 + 12u, cpu_ctx.V0);
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 24u);
    cpu_ctx.S1 = ps.ReadU32(cpu_ctx.SP + 20u);
    cpu_ctx.S0 = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 32u;
} // UnkEntityFunc0_nz0

        /// <summary>
        /// Sign-extends and swaps the arguments as Ratan2Shifted_nz0 does, but returns the ratan2
        /// result only masked to 16 bits, with no scaling or offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.SP -= 24u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.RA);
    cpu_ctx.A1 <<= 16;
    cpu_ctx.V0 = cpu_ctx.A0 << 16;
    cpu_ctx.A0 = (uint)((int)cpu_ctx.A1 >> 16);
    cpu_ctx.A1 = (uint)((int)cpu_ctx.V0 >> 16);
    cpu_ctx.RA = 2149307448u;
    SoTN_main.ratan2(cpu_ctx, memory);
    cpu_ctx.V0 &= 65535u;
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 24u;
} // Ratan2_nz0

        /// <summary>
        /// Reads fields 2 and 6 of both records as signed 16-bit values and calls ratan2 with dy =
        /// B[6] − A[6] in A0 and dx = B[2] − A[2] in A1. The differences are not cut back to 16
        /// bits, so 32767 − (−32768) stays 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.SP -= 24u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.RA);
    cpu_ctx.A2 = (uint)(short)ps.ReadU16(cpu_ctx.A1 + 2u);
    cpu_ctx.V1 = (uint)(short)ps.ReadU16(cpu_ctx.A1 + 6u);
    cpu_ctx.V0 = (uint)(short)ps.ReadU16(cpu_ctx.A0 + 6u);
    cpu_ctx.A1 = (uint)(short)ps.ReadU16(cpu_ctx.A0 + 2u);
    cpu_ctx.A0 = cpu_ctx.V1 - cpu_ctx.V0;
    cpu_ctx.A1 = cpu_ctx.A2 - cpu_ctx.A1;
    cpu_ctx.RA = 2149307504u;
    SoTN_main.ratan2(cpu_ctx, memory);
    cpu_ctx.V0 &= 65535u;
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 24u;
} // GetAngleBetweenEntities_nz0

        /// <summary>
        /// Point version for the unscaled angle. It passes dy = A1 − field 6 in A0 and dx = A0 −
        /// field 2 in A1, both sign-extended from 16 bits, and masks the result to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.V0 = 2147942400u;
    cpu_ctx.V0 = ps.ReadU32(cpu_ctx.V0 - 15432u);
    cpu_ctx.SP -= 24u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.RA);
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.V0 + 2u);
    cpu_ctx.A2 = ps.ReadU16(cpu_ctx.V0 + 6u);
    cpu_ctx.V0 = cpu_ctx.A0 - cpu_ctx.V1;
    cpu_ctx.A0 = cpu_ctx.A1 - cpu_ctx.A2;
    cpu_ctx.A0 <<= 16;
    cpu_ctx.V0 <<= 16;
    cpu_ctx.A0 = (uint)((int)cpu_ctx.A0 >> 16);
    cpu_ctx.A1 = (uint)((int)cpu_ctx.V0 >> 16);
    cpu_ctx.RA = 2149307576u;
    SoTN_main.ratan2(cpu_ctx, memory);
    cpu_ctx.V0 &= 65535u;
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 24u;
} // GetAnglePointToEntity_nz0

        /// <summary>
        /// Moves the 16-bit value A1 toward A2 by at most A0 &amp; 65535, using bit 11 of the
        /// difference as its direction. Example: current 100, target 300, step 50 gives 150.
        /// Current 300, target 100 gives a difference of −200, so bit 11 is set, the distance is
        /// (2048 + 200) &amp; 2047 = 200, and the result is 250.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_nz0(CpuContext cpu_ctx, IMemory memory) {
    cpu_ctx.A3 = cpu_ctx.A1;
    cpu_ctx.T0 = cpu_ctx.A2;
    cpu_ctx.A2 -= cpu_ctx.A1;
    cpu_ctx.V0 = cpu_ctx.A2 & 2048u;
    cpu_ctx.A1 = cpu_ctx.A2;
    if (cpu_ctx.V0 == 0u)
    {
        cpu_ctx.V0 = cpu_ctx.A1;
    }
    else
    {
        cpu_ctx.V0 = 2048u;
        cpu_ctx.V0 -= cpu_ctx.A2;
        cpu_ctx.V0 &= 2047u;
    }
    cpu_ctx.V1 = cpu_ctx.V0 & 65535u;
    cpu_ctx.V0 = cpu_ctx.A0 & 65535u;
    // A step at least as large as the distance returns the target itself, keeping the value from
    // passing it.
    bool withinRange = cpu_ctx.V0 >= cpu_ctx.V1;
    cpu_ctx.V0 = withinRange ? 0u : 1u;
    cpu_ctx.V0 = cpu_ctx.A1 & 2048u;
    if (withinRange)
    {
        cpu_ctx.V0 = cpu_ctx.T0 & 65535u;
        return;
    }
    if (cpu_ctx.V0 == 0u)
    {
        cpu_ctx.V0 = cpu_ctx.A3 + cpu_ctx.A0;
    }
    else
    {
        cpu_ctx.V0 = cpu_ctx.A3 - cpu_ctx.A0;
    }
    cpu_ctx.V0 &= 65535u;
} // GetNormalizedAngle_nz0

        /// <summary>
        /// Stores the low byte of A0 in the 16-bit field at offset 44 of the fixed-address record
        /// and zeroes the fields at 46, 80 and 82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.V0 = 2147942400u;
    cpu_ctx.V0 = ps.ReadU32(cpu_ctx.V0 - 15432u);
    cpu_ctx.A0 &= 255u;
    ps.WriteU16(cpu_ctx.V0 + 44u, (ushort)cpu_ctx.A0);
    ps.WriteU16(cpu_ctx.V0 + 46u, (ushort)0);
    ps.WriteU16(cpu_ctx.V0 + 80u, (ushort)0);
    ps.WriteU16(cpu_ctx.V0 + 82u, (ushort)0);
} // SetStep_nz0

        /// <summary>
        /// Same as SetStep_nz0 from offset 46 on: 46 gets the byte, 80 and 82 are cleared, and
        /// offset 44 is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.V0 = 2147942400u;
    cpu_ctx.V0 = ps.ReadU32(cpu_ctx.V0 - 15432u);
    cpu_ctx.A0 &= 255u;
    ps.WriteU16(cpu_ctx.V0 + 46u, (ushort)cpu_ctx.A0);
    ps.WriteU16(cpu_ctx.V0 + 80u, (ushort)0);
    ps.WriteU16(cpu_ctx.V0 + 82u, (ushort)0);
} // SetSubStep_nz0

        /// <summary>
        /// If the low 16 bits of A1 are nonzero, they go in A0 to PlaySfxPositional_nz0 first. An
        /// A0 whose low 16 bits equal 255 sends the fixed-address record to DestroyEntity_nz0. Any
        /// other value sets up that record instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionSpawn_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.SP -= 24u;
    ps.WriteU32(cpu_ctx.SP + 16u, cpu_ctx.S0);
    // S0 keeps the original A0 because A0 is reused as the sound argument.
    cpu_ctx.S0 = cpu_ctx.A0;
    cpu_ctx.A0 = cpu_ctx.A1 & 65535u;
    ps.WriteU32(cpu_ctx.SP + 20u, cpu_ctx.RA);
    if (cpu_ctx.A0 != 0u)
    {
        cpu_ctx.RA = 2149307784u;
        PlaySfxPositional_nz0(cpu_ctx, memory);
    }
    cpu_ctx.V1 = cpu_ctx.S0 & 65535u;
    cpu_ctx.V0 = 255u;
    bool destroy = cpu_ctx.V1 == cpu_ctx.V0;
    // V0 is set to 2 ahead of the branch and supplies the value stored at offset 38 on the set-up
    // path.
    cpu_ctx.V0 = 2u;
    if (destroy)
    {
        cpu_ctx.A0 = 2147942400u;
        cpu_ctx.A0 = ps.ReadU32(cpu_ctx.A0 - 15432u);
        cpu_ctx.RA = 2149307816u;
        DestroyEntity_nz0(cpu_ctx, memory);
    }
    else
    {
        cpu_ctx.V1 = 2147942400u;
        cpu_ctx.V1 = ps.ReadU32(cpu_ctx.V1 - 15432u);
        // The set-up path writes byte 0 at 25, 2 at 38, the word 2149318656 − 5248 at 40, and the
        // A0 argument at 48. It zeroes 86, 44 and 46.
        ps.WriteU8(cpu_ctx.V1 + 25u, (byte)0);
        cpu_ctx.A0 = 2147942400u;
        cpu_ctx.A0 = ps.ReadU32(cpu_ctx.A0 - 15432u);
        ps.WriteU16(cpu_ctx.V1 + 38u, (ushort)cpu_ctx.V0);
        cpu_ctx.V0 = 2149318656u;
        cpu_ctx.V0 -= 5248u;
        ps.WriteU32(cpu_ctx.V1 + 40u, cpu_ctx.V0);
        ps.WriteU16(cpu_ctx.V1 + 48u, (ushort)cpu_ctx.S0);
        ps.WriteU16(cpu_ctx.V1 + 86u, (ushort)0);
        ps.WriteU16(cpu_ctx.A0 + 44u, (ushort)0);
        ps.WriteU16(cpu_ctx.A0 + 46u, (ushort)0);
    }
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 20u);
    cpu_ctx.S0 = ps.ReadU32(cpu_ctx.SP + 16u);
    cpu_ctx.SP += 24u;
} // EntityExplosionSpawn_nz0

        /// <summary>
        /// Copies four consecutive halfwords from A0 to offsets 84, 86, 90 and 22 of the
        /// fixed-address record. The fifth halfword is an index n, stored at 58, that selects a
        /// 40-byte table entry whose fields are copied into the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeEntity_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.A1 = 2147942400u;
    cpu_ctx.A1 = ps.ReadU32(cpu_ctx.A1 - 15432u);
    cpu_ctx.V0 = ps.ReadU16(cpu_ctx.A0);
    cpu_ctx.A0 += 2u;
    ps.WriteU16(cpu_ctx.A1 + 84u, (ushort)cpu_ctx.V0);
    cpu_ctx.V0 = ps.ReadU16(cpu_ctx.A0);
    cpu_ctx.A0 += 2u;
    ps.WriteU16(cpu_ctx.A1 + 86u, (ushort)cpu_ctx.V0);
    cpu_ctx.V0 = ps.ReadU16(cpu_ctx.A0);
    cpu_ctx.A0 += 2u;
    ps.WriteU16(cpu_ctx.A1 + 90u, (ushort)cpu_ctx.V0);
    cpu_ctx.V0 = ps.ReadU16(cpu_ctx.A0);
    ps.WriteU16(cpu_ctx.A1 + 22u, (ushort)cpu_ctx.V0);
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.A0 + 2u);
    // n*5 followed by << 3 gives n*40, the entry size, so n=3 selects the table base + 120.
    cpu_ctx.V0 = cpu_ctx.V1 << 2;
    cpu_ctx.V0 += cpu_ctx.V1;
    ps.WriteU16(cpu_ctx.A1 + 58u, (ushort)cpu_ctx.V1);
    // The table base is the word read from 2147745792 − 14328.
    cpu_ctx.V1 = 2147745792u;
    cpu_ctx.V1 = ps.ReadU32(cpu_ctx.V1 - 14328u);
    cpu_ctx.V0 <<= 3;
    cpu_ctx.V0 += cpu_ctx.V1;
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.V0 + 4u);
    ps.WriteU16(cpu_ctx.A1 + 62u, (ushort)cpu_ctx.V1);
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.V0 + 6u);
    ps.WriteU16(cpu_ctx.A1 + 64u, (ushort)cpu_ctx.V1);
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.V0 + 8u);
    ps.WriteU16(cpu_ctx.A1 + 66u, (ushort)cpu_ctx.V1);
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.V0 + 12u);
    ps.WriteU16(cpu_ctx.A1 + 60u, (ushort)cpu_ctx.V1);
    cpu_ctx.V1 = ps.ReadU8(cpu_ctx.V0 + 34u);
    ps.WriteU8(cpu_ctx.A1 + 70u, (byte)cpu_ctx.V1);
    cpu_ctx.A0 = 2147942400u;
    cpu_ctx.A0 = ps.ReadU32(cpu_ctx.A0 - 15432u);
    cpu_ctx.V1 = ps.ReadU8(cpu_ctx.V0 + 35u);
    ps.WriteU8(cpu_ctx.A0 + 71u, (byte)cpu_ctx.V1);
    cpu_ctx.A0 = 2147942400u;
    cpu_ctx.A0 = ps.ReadU32(cpu_ctx.A0 - 15432u);
    cpu_ctx.V0 = ps.ReadU32(cpu_ctx.V0 + 36u);
    ps.WriteU32(cpu_ctx.A0 + 52u, cpu_ctx.V0);
    // Field 44 is read before the zeroing stores and written back plus one. Field 36 is captured
    // first so the test below sees its incoming value.
    cpu_ctx.V0 = ps.ReadU16(cpu_ctx.A0 + 44u);
    cpu_ctx.V1 = ps.ReadU16(cpu_ctx.A0 + 36u);
    ps.WriteU16(cpu_ctx.A0 + 16u, (ushort)0);
    ps.WriteU16(cpu_ctx.A0 + 18u, (ushort)0);
    ps.WriteU16(cpu_ctx.A0 + 46u, (ushort)0);
    cpu_ctx.V0 += 1u;
    ps.WriteU16(cpu_ctx.A0 + 44u, (ushort)cpu_ctx.V0);
    // Only a zero field at 36 is replaced, with the halfword at 2148073472 + 29704 minus 12,
    // truncated to 16 bits on store.
    if (cpu_ctx.V1 == 0u)
    {
        cpu_ctx.V0 = 2148073472u;
        cpu_ctx.V0 = ps.ReadU16(cpu_ctx.V0 + 29704u);
        cpu_ctx.V0 -= 12u;
        ps.WriteU16(cpu_ctx.A0 + 36u, (ushort)cpu_ctx.V0);
    }
} // InitializeEntity_nz0

        /// <summary>
        /// Increments field 44 of the record at A0 only when it is zero, so it moves from 0 to 1
        /// and then stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDummy_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.V0 = ps.ReadU16(cpu_ctx.A0 + 44u);
    if (cpu_ctx.V0 == 0u)
    {
        cpu_ctx.V0 = ps.ReadU16(cpu_ctx.A0 + 44u);
        cpu_ctx.V0 += 1u;
        ps.WriteU16(cpu_ctx.A0 + 44u, (ushort)cpu_ctx.V0);
    }
} // EntityDummy_nz0

        /// <summary>
        /// Walks a list of halfword pairs at A0, A1 entries long, starting from fields 2 and 6 of
        /// the fixed-address record. For each pair it probes a point through the routine whose
        /// address is the word at 2147745792 − 14404. It returns 2 on the first accepted hit and 0
        /// when there is no hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc_nz0(CpuContext cpu_ctx, IMemory memory) {
    var ps = (PSMemory)memory;
    cpu_ctx.V0 = cpu_ctx.A1;
    cpu_ctx.A1 = 2147942400u;
    cpu_ctx.A1 = ps.ReadU32(cpu_ctx.A1 - 15432u);
    // An 88-byte frame saves RA and S5 down to S0 at offsets 80 to 56, and the area at SP+16 is
    // used for the probe result.
    cpu_ctx.SP -= 88u;
    ps.WriteU32(cpu_ctx.SP + 80u, cpu_ctx.RA);
    ps.WriteU32(cpu_ctx.SP + 76u, cpu_ctx.S5);
    ps.WriteU32(cpu_ctx.SP + 72u, cpu_ctx.S4);
    ps.WriteU32(cpu_ctx.SP + 68u, cpu_ctx.S3);
    ps.WriteU32(cpu_ctx.SP + 64u, cpu_ctx.S2);
    ps.WriteU32(cpu_ctx.SP + 60u, cpu_ctx.S1);
    ps.WriteU32(cpu_ctx.SP + 56u, cpu_ctx.S0);
    cpu_ctx.S4 = ps.ReadU32(cpu_ctx.A1 + 8u);
    cpu_ctx.S0 = cpu_ctx.A0;
    if (cpu_ctx.S4 != 0u)
    {
        // The count is sign-extended from 16 bits. A count of zero or below skips the loop and
        // returns 0.
        cpu_ctx.V0 <<= 16;
        cpu_ctx.V0 = (uint)((int)cpu_ctx.V0 >> 16);
        cpu_ctx.S1 = ps.ReadU16(cpu_ctx.A1 + 2u);
        cpu_ctx.S3 = ps.ReadU16(cpu_ctx.A1 + 6u);
        cpu_ctx.S2 = 0u;
        bool hit = false;
        if ((int)cpu_ctx.V0 > 0)
        {
            cpu_ctx.S5 = cpu_ctx.V0;
            do
            {
                Interrupts.Poll(cpu_ctx, memory);
                cpu_ctx.V0 = ps.ReadU16(cpu_ctx.S0);
                cpu_ctx.S0 += 2u;
                // The sign of the word at offset 8 picks the direction. When it is negative, the x
                // offset is added to the running x. Otherwise it is subtracted. Example: x=100 and
                // offsets 4, 4 probe 96, then 92.
                if ((int)cpu_ctx.S4 < 0)
                {
                    cpu_ctx.V0 = cpu_ctx.S1 + cpu_ctx.V0;
                }
                else
                {
                    cpu_ctx.V0 = cpu_ctx.S1 - cpu_ctx.V0;
                }
                cpu_ctx.S1 = cpu_ctx.V0;
                cpu_ctx.A0 = cpu_ctx.S1 << 16;
                cpu_ctx.A0 = (uint)((int)cpu_ctx.A0 >> 16);
                // A2 carries the address SP+16, and the word there is examined after the call.
                cpu_ctx.A2 = cpu_ctx.SP + 16u;
                cpu_ctx.A3 = 0u;
                cpu_ctx.A1 = ps.ReadU16(cpu_ctx.S0);
                cpu_ctx.V0 = 2147745792u;
                cpu_ctx.V0 = ps.ReadU32(cpu_ctx.V0 - 14404u);
                cpu_ctx.A1 = cpu_ctx.S3 + cpu_ctx.A1;
                cpu_ctx.S3 = cpu_ctx.A1;
                cpu_ctx.A1 <<= 16;
                cpu_ctx.A1 = (uint)((int)cpu_ctx.A1 >> 16);
                cpu_ctx.RA = 2149308368u;
                Dispatcher.Call(cpu_ctx, memory, cpu_ctx.V0);

                cpu_ctx.V1 = ps.ReadU32(cpu_ctx.SP + 16u);
                cpu_ctx.V0 = cpu_ctx.V1 & 2u;
                cpu_ctx.S0 += 2u;
                if (cpu_ctx.V0 != 0u)
                {
                    // Bit 1 marks a hit. A hit that also has bit 15 set is ignored only on the
                    // first probe, when S2 is zero. On later probes it counts.
                    uint edgeFlag = cpu_ctx.V1 & 32768u;
                    cpu_ctx.V0 = cpu_ctx.S2 << 16;
                    if (edgeFlag == 0u || cpu_ctx.V0 != 0u)
                    {
                        cpu_ctx.V0 = 2u;
                        hit = true;
                        break;
                    }
                }
                // The index is kept as a signed 16-bit counter and compared with the signed count
                // in S5.
                cpu_ctx.V0 = cpu_ctx.S2 + 1u;
                cpu_ctx.S2 = cpu_ctx.V0;
                cpu_ctx.V0 <<= 16;
                cpu_ctx.V0 = (uint)((int)cpu_ctx.V0 >> 16);
                cpu_ctx.V0 = (int)cpu_ctx.V0 < (int)cpu_ctx.S5 ? 1u : 0u;
            } while (cpu_ctx.V0 != 0u);
        }
        if (!hit)
        {
            cpu_ctx.V0 = 0u;
        }
    }
    cpu_ctx.RA = ps.ReadU32(cpu_ctx.SP + 80u);
    cpu_ctx.S5 = ps.ReadU32(cpu_ctx.SP + 76u);
    cpu_ctx.S4 = ps.ReadU32(cpu_ctx.SP + 72u);
    cpu_ctx.S3 = ps.ReadU32(cpu_ctx.SP + 68u);
    cpu_ctx.S2 = ps.ReadU32(cpu_ctx.SP + 64u);
    cpu_ctx.S1 = ps.ReadU32(cpu_ctx.SP + 60u);
    cpu_ctx.S0 = ps.ReadU32(cpu_ctx.SP + 56u);
    cpu_ctx.SP += 88u;
} // UnkCollisionFunc_nz0
    }
}
