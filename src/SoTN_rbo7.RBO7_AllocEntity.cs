/*
 * Implements entity-slot, angle and movement helpers as register-level routines. Each method takes
 * its arguments from the CpuContext registers A0–A3, works on emulated memory through PSMemory and
 * leaves its result in V0. Each one that uses RA or S registers saves and restores them in a stack
 * frame below SP. Many of them act on the entity whose address is held in the word at 2147942400 −
 * 15432, and they re-read that pointer rather than keep it across calls. The angle methods wrap
 * SoTN_main.ratan2, and the velocity methods turn an angle and a magnitude into the words at
 * entity offsets 8 and 12, which RBO7_UnkCollisionFunc later reads to choose a probe direction.
 * The halfword at offset 38 marks a slot in use: RBO7_AllocEntity looks for a zero there and
 * RBO7_EntityExplosionSpawn sets it to 2.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_rbo7 {
    /// <summary>
    /// Scans 188-byte records from A0 up to, but not including, A1 (unsigned compare) for the first
    /// whose halfword at offset 38 is zero. It calls the routine at 2149159660 with A0 set to that
    /// record and returns the record's address in V0. V0 is 0 when no such record exists, or when
    /// A0 ≥ A1 on entry, in which case no memory is read. Example: A0 = base, A1 = base + 564
    /// checks base, base + 188 and base + 376.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_AllocEntity(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.SP = c.SP - 24u;
        m32.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = (c.S0 < c.A1) ? 1u : 0u;
        if (c.V0 == 0u) {
            m32.WriteU32(c.SP + 20u, c.RA);
        }
        else {
            m32.WriteU32(c.SP + 20u, c.RA);
            do {
                // Polled once per record examined, before that record's offset-38 halfword is
                // read.
                Interrupts.Poll(c, m);
                c.V0 = m32.ReadU16(c.S0 + 38u);
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149161868u;
                    Dispatcher.Call(c, m, 2149159660u);
                    // The found record's address is returned, not whatever the called routine left
                    // in V0.
                    c.V0 = c.S0;
                    goto L_80199C3C;
                }
                c.S0 = c.S0 + 188u;
                c.V0 = (c.S0 < c.A1) ? 1u : 0u;
            } while(c.V0 != 0u);
        }
        c.V0 = 0u;
        L_80199C3C:
        c.RA = m32.ReadU32(c.SP + 20u);
        c.S0 = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Looks up a signed halfword in the table at 2149056512 + 2988, indexed by the low byte of A0,
    /// so indices wrap at 256 and the byte offset is twice the index. It multiplies that entry by
    /// A1 sign-extended from 16 bits, leaving the full 64-bit product in HI:LO and its low 32 bits
    /// in V0. Example: an entry of 100 with A1 = 0xFFFD (−3) gives V0 = −300 as an unsigned word.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80199BBC(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)m32.ReadU16(c.At + 2988u);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        ulong result = (ulong)((long)(int)c.V0 * (long)(int)c.A1);
        c.LO = (uint)(result);
        c.HI = (uint)(result >> 32);
        c.V0 = c.LO;
    }

    /// <summary>
    /// Same table lookup as func_80199BBC but without the multiply: V0 is the entry for index A0
    /// &amp; 255, sign-extended to 32 bits, and HI and LO are untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80199BE8(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.A0 = c.A0 & 255u;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)m32.ReadU16(c.At + 2988u);
    }

    /// <summary>
    /// Writes two scaled table values into the words at offsets 8 and 12 of the shared entity, both
    /// through func_80199BBC. Offset 8 gets entry[A0 &amp; 255] × A1 and offset 12 gets entry[(A0 −
    /// 64) &amp; 255] × A1; for example, A0 = 0x20 reads indices 0x20 and 0xE0. The magnitude is
    /// kept sign-extended in S1 because func_80199BBC overwrites A1 and the second call needs it
    /// again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_SetEntityVelocityFromAngle(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.SP = c.SP - 32u;
        m32.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255u;
        m32.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        m32.WriteU32(c.SP + 24u, c.RA);
        c.A1 = c.S1;
        c.RA = 2149162028u;
        func_80199BBC(c, m);
        c.S0 = c.S0 - 64u;
        c.A0 = c.S0 & 255u;
        c.V1 = 2147942400u;
        // The entity pointer is loaded after the first call and again after the second, rather
        // than held in a register across them.
        c.V1 = m32.ReadU32(c.V1 - 15432u);
        c.A1 = c.S1;
        m32.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 2149162056u;
        func_80199BBC(c, m);
        c.V1 = 2147942400u;
        c.V1 = m32.ReadU32(c.V1 - 15432u);
        m32.WriteU32(c.V1 + 12u, c.V0);
        c.RA = m32.ReadU32(c.SP + 24u);
        c.S1 = m32.ReadU32(c.SP + 20u);
        c.S0 = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Calls ratan2 with its arguments swapped: A0 receives the sign-extended low half of A1, and
    /// A1 that of A0. It then reduces the result to 256 steps by shifting right arithmetically by
    /// 4, adding 64 and keeping the low byte. Example: a ratan2 result of 1024 gives 64 + 64 = 128,
    /// and −1024 gives −64 + 64 = 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_Ratan2Shifted(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.SP = c.SP - 24u;
        m32.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149162124u;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 64u;
        c.V0 = c.V0 & 255u;
        c.RA = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Returns the 0–255 angle from the record at A0 to the record at A1, using the differences of
    /// their halfwords at offsets 2 and 6. Each difference is truncated to 16 bits and
    /// sign-extended, so 10 − 20 becomes −10 even though the subtraction is unsigned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.SP = c.SP - 24u;
        m32.WriteU32(c.SP + 16u, c.RA);
        c.V0 = m32.ReadU16(c.A1 + 2u);
        c.A2 = m32.ReadU16(c.A0 + 2u);
        c.A1 = m32.ReadU16(c.A1 + 6u);
        c.V1 = m32.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149162204u;
        RBO7_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Same 256-step angle as RBO7_GetAngleBetweenEntitiesShifted, but measured from the shared
    /// entity to the point (A0, A1): the entity's halfwords at offsets 2 and 6 are subtracted from
    /// A0 and A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_GetAnglePointToEntityShifted(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = m32.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        m32.WriteU32(c.SP + 16u, c.RA);
        c.V1 = m32.ReadU16(c.V0 + 2u);
        c.V0 = m32.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149162276u;
        RBO7_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Moves the byte angle A1 toward the target A2 by at most A0, going the shorter way round a
    /// 256-step circle. The difference A2 − A1 is read as a signed byte to choose the direction and
    /// to take its magnitude. If the step (A0 &amp; 255) is less than that magnitude the result is
    /// (A1 ± A0) &amp; 255; otherwise it is A2 &amp; 255. Example: A1 = 250, A2 = 10, A0 = 8 gives
    /// a difference byte of 16, so V0 = (250 + 8) &amp; 255 = 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_AdjustValueWithinThreshold(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Shifting the difference's low byte into bit 31 lets the signed test read it as a signed
        // byte.
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0) {
            c.A1 = c.A2;
        }
        else {
            c.A1 = c.A2;
            // A negative byte difference is negated to get the distance; only the low byte of the
            // negation is used below, so a byte of 0x80 counts as 128.
            c.V0 = 0u - c.A2;
            goto L_8019A188;
        }
        c.V0 = c.A1;
        L_8019A188:
        c.V1 = c.V0 & 255u;
        c.V0 = c.A0 & 255u;
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.A1 << 24;
        }
        else {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0) {
                c.V0 = c.A3 + c.A0;
            }
            else {
                c.V0 = c.A3 + c.A0;
                // A negative difference steps backwards: V0 ends as A3 − A0, the original A1 minus
                // the step.
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 255u;
            return;
        }
        // The step covers the remaining distance, so the result snaps to the target.
        c.V0 = c.T0 & 255u;
    }

    /// <summary>
    /// Sets the words at offsets 8 and 12 of the shared entity from rcos and rsin of A0 (low 16
    /// bits). Each result is multiplied by A1 sign-extended from 16 bits and divided by 16. S0 and
    /// S1 keep the magnitude and the angle across the two calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_UnkEntityFunc0(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.SP = c.SP - 32u;
        m32.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        m32.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0 & 65535u;
        m32.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149162416u;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        ulong result = (ulong)((long)(int)c.V0 * (long)(int)c.S0);
        c.LO = (uint)(result);
        c.HI = (uint)(result >> 32);
        c.V1 = 2147942400u;
        c.V1 = m32.ReadU32(c.V1 - 15432u);
        c.V0 = c.LO;
        // Adding 15 to a negative product before the arithmetic shift makes the division by 16
        // round toward zero: −17 becomes −2 >> 4 = −1, where −17 >> 4 alone would be −2.
        if ((int)c.V0 >= 0) {
            c.A0 = c.S1;
        }
        else {
            c.A0 = c.S1;
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        m32.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 2149162464u;
        SoTN_main.rsin(c, m);
        result = (ulong)((long)(int)c.V0 * (long)(int)c.S0);
        c.LO = (uint)(result);
        c.HI = (uint)(result >> 32);
        c.V1 = 2147942400u;
        c.V1 = m32.ReadU32(c.V1 - 15432u);
        c.V0 = c.LO;
        // Same toward-zero rounding for the rsin product.
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        m32.WriteU32(c.V1 + 12u, c.V0);
        c.RA = m32.ReadU32(c.SP + 24u);
        c.S1 = m32.ReadU32(c.SP + 20u);
        c.S0 = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Like RBO7_Ratan2Shifted, calls ratan2 with A1 and A0 swapped and sign-extended, but returns
    /// the raw result masked to 16 bits instead of reducing it to 256 steps.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_Ratan2(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.SP = c.SP - 24u;
        m32.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149162552u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Returns ratan2 of the differences between the records at A1 and A0, passing the offset-6
    /// difference as the first argument and the offset-2 difference as the second. The halfwords
    /// are sign-extended before subtracting, so the differences are full 32-bit values and are not
    /// truncated to 16 bits as in the shifted variant.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_GetAngleBetweenEntities(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.SP = c.SP - 24u;
        m32.WriteU32(c.SP + 16u, c.RA);
        c.A2 = (uint)(short)m32.ReadU16(c.A1 + 2u);
        c.V1 = (uint)(short)m32.ReadU16(c.A1 + 6u);
        c.V0 = (uint)(short)m32.ReadU16(c.A0 + 6u);
        c.A1 = (uint)(short)m32.ReadU16(c.A0 + 2u);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 2149162608u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Full-range angle from the shared entity to the point (A0, A1). ratan2 receives A1 − offset 6
    /// first and A0 − offset 2 second, each truncated to 16 bits and sign-extended, and V0 is
    /// masked to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_GetAnglePointToEntity(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = m32.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        m32.WriteU32(c.SP + 16u, c.RA);
        c.V1 = m32.ReadU16(c.V0 + 2u);
        c.A2 = m32.ReadU16(c.V0 + 6u);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149162680u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Steps the angle A1 toward A2 by at most A0, using the same scheme as
    /// RBO7_AdjustValueWithinThreshold but with bit 11 of the difference as its sign. If the
    /// distance is greater than A0 &amp; 65535 the result is (A1 ± A0) &amp; 65535; otherwise it is
    /// A2 &amp; 65535. Results are masked to 16 bits, not to 12. Example: A1 = 100, A2 = 300, A0 =
    /// 64 gives 164.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_GetNormalizedAngle(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 2048u;
        if (c.V0 == 0u) {
            c.A1 = c.A2;
        }
        else {
            c.A1 = c.A2;
            // When bit 11 of the difference is set, the distance the other way round is (2048 −
            // diff) & 2047. Example: A1 = 300, A2 = 100 gives a difference of −200 and a distance
            // of 200, so the result is 236; a step of 250 would return 100.
            c.V0 = 2048u;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 2047u;
            goto L_8019A1B0;
        }
        c.V0 = c.A1;
        L_8019A1B0:
        c.V1 = c.V0 & 65535u;
        c.V0 = c.A0 & 65535u;
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.A1 & 2048u;
        }
        else {
            c.V0 = c.A1 & 2048u;
            if (c.V0 == 0u) {
                c.V0 = c.A3 + c.A0;
            }
            else {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 65535u;
            return;
        }
        c.V0 = c.T0 & 65535u;
    }

    /// <summary>
    /// Sets the shared entity's halfword at offset 44 to the low byte of A0 and clears the
    /// halfwords at offsets 46, 80 and 82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80199F2C(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = m32.ReadU32(c.V0 - 15432u);
        c.A0 = c.A0 & 255u;
        m32.WriteU16(c.V0 + 44u, (ushort)c.A0);
        m32.WriteU16(c.V0 + 46u, (ushort)0u);
        m32.WriteU16(c.V0 + 80u, (ushort)0u);
        m32.WriteU16(c.V0 + 82u, (ushort)0u);
    }

    /// <summary>
    /// Sets only the halfword at offset 46 to the low byte of A0 and clears 80 and 82, leaving 44
    /// as it is, unlike func_80199F2C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80199F4C(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = m32.ReadU32(c.V0 - 15432u);
        c.A0 = c.A0 & 255u;
        m32.WriteU16(c.V0 + 46u, (ushort)c.A0);
        m32.WriteU16(c.V0 + 80u, (ushort)0u);
        m32.WriteU16(c.V0 + 82u, (ushort)0u);
    }

    /// <summary>
    /// When A1's low half is nonzero, first passes it in A0 to RBO7_PlaySfxPositional. If A0's low
    /// half is 255, it then hands the shared entity to the routine at 2149159660, the same one
    /// RBO7_AllocEntity calls, and stops. Otherwise it reinitialises the shared entity: byte 25
    /// cleared, halfword 38 set to 2, word 40 set to a fixed address, halfword 48 set to A0, and
    /// halfwords 86, 44 and 46 cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityExplosionSpawn(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.SP = c.SP - 24u;
        m32.WriteU32(c.SP + 16u, c.S0);
        // The first argument is kept in S0 because A0 is reused to pass A1 to the sound call.
        c.S0 = c.A0;
        c.A0 = c.A1 & 65535u;
        if (c.A0 == 0u) {
            m32.WriteU32(c.SP + 20u, c.RA);
        }
        else {
            m32.WriteU32(c.SP + 20u, c.RA);
            c.RA = 2149162888u;
            RBO7_PlaySfxPositional(c, m);
        }
        c.V1 = c.S0 & 65535u;
        c.V0 = 255u;
        if (c.V1 != c.V0) {
            c.V0 = 2u;
        }
        else {
            c.V0 = 2u;
            c.A0 = 2147942400u;
            c.A0 = m32.ReadU32(c.A0 - 15432u);
            c.RA = 2149162920u;
            Dispatcher.Call(c, m, 2149159660u);
            goto L_8019A160;
        }
        c.V1 = 2147942400u;
        c.V1 = m32.ReadU32(c.V1 - 15432u);
        m32.WriteU8(c.V1 + 25u, (byte)0u);
        c.A0 = 2147942400u;
        c.A0 = m32.ReadU32(c.A0 - 15432u);
        // A nonzero value at offset 38 is what RBO7_AllocEntity treats as an occupied slot.
        m32.WriteU16(c.V1 + 38u, (ushort)c.V0);
        c.V0 = 2149187584u;
        c.V0 = c.V0 - 19072u;
        m32.WriteU32(c.V1 + 40u, c.V0);
        m32.WriteU16(c.V1 + 48u, (ushort)c.S0);
        m32.WriteU16(c.V1 + 86u, (ushort)0u);
        m32.WriteU16(c.A0 + 44u, (ushort)0u);
        m32.WriteU16(c.A0 + 46u, (ushort)0u);
        L_8019A160:
        c.RA = m32.ReadU32(c.SP + 20u);
        c.S0 = m32.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Fills the shared entity from a halfword list at A0 and from a 40-byte record chosen by the
    /// list's fifth halfword. List halfwords 0–3 go to offsets 84, 86, 90 and 22. Halfword 4 is
    /// stored at offset 58 and selects the record in the table whose base pointer is the word at
    /// 2147745792 − 14328. Afterwards offsets 16, 18 and 46 are cleared and 44 is incremented.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_InitializeEntity(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = m32.ReadU32(c.A1 - 15432u);
        c.V0 = m32.ReadU16(c.A0 + 0u);
        c.A0 = c.A0 + 2u;
        m32.WriteU16(c.A1 + 84u, (ushort)c.V0);
        c.V0 = m32.ReadU16(c.A0 + 0u);
        c.A0 = c.A0 + 2u;
        m32.WriteU16(c.A1 + 86u, (ushort)c.V0);
        c.V0 = m32.ReadU16(c.A0 + 0u);
        c.A0 = c.A0 + 2u;
        m32.WriteU16(c.A1 + 90u, (ushort)c.V0);
        c.V0 = m32.ReadU16(c.A0 + 0u);
        m32.WriteU16(c.A1 + 22u, (ushort)c.V0);
        c.V1 = m32.ReadU16(c.A0 + 2u);
        // Multiplying the index by 5 here and by 8 below gives the record offset: index 3 → 15 →
        // 120 = 3 × 40.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        m32.WriteU16(c.A1 + 58u, (ushort)c.V1);
        c.V1 = 2147745792u;
        c.V1 = m32.ReadU32(c.V1 - 14328u);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = m32.ReadU16(c.V0 + 4u);
        m32.WriteU16(c.A1 + 62u, (ushort)c.V1);
        c.V1 = m32.ReadU16(c.V0 + 6u);
        m32.WriteU16(c.A1 + 64u, (ushort)c.V1);
        c.V1 = m32.ReadU16(c.V0 + 8u);
        m32.WriteU16(c.A1 + 66u, (ushort)c.V1);
        c.V1 = m32.ReadU16(c.V0 + 12u);
        m32.WriteU16(c.A1 + 60u, (ushort)c.V1);
        // Bytes 34 and 35 and the word at 36 of the record are copied, and the entity pointer is
        // re-read for each of these stores.
        c.V1 = m32.ReadU8(c.V0 + 34u);
        m32.WriteU8(c.A1 + 70u, (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = m32.ReadU32(c.A0 - 15432u);
        c.V1 = m32.ReadU8(c.V0 + 35u);
        m32.WriteU8(c.A0 + 71u, (byte)c.V1);
        c.A0 = 2147942400u;
        c.A0 = m32.ReadU32(c.A0 - 15432u);
        c.V0 = m32.ReadU32(c.V0 + 36u);
        m32.WriteU32(c.A0 + 52u, c.V0);
        c.V0 = m32.ReadU16(c.A0 + 44u);
        c.V1 = m32.ReadU16(c.A0 + 36u);
        m32.WriteU16(c.A0 + 16u, (ushort)0u);
        m32.WriteU16(c.A0 + 18u, (ushort)0u);
        m32.WriteU16(c.A0 + 46u, (ushort)0u);
        c.V0 = c.V0 + 1u;
        // A halfword at offset 36 that is already nonzero is kept; only when it is zero is it set
        // to the halfword at 2148073472 + 29704 minus 12.
        if (c.V1 != 0u) {
            m32.WriteU16(c.A0 + 44u, (ushort)c.V0);
            return;
        }
        m32.WriteU16(c.A0 + 44u, (ushort)c.V0);
        c.V0 = 2148073472u;
        c.V0 = m32.ReadU16(c.V0 + 29704u);
        c.V0 = c.V0 - 12u;
        m32.WriteU16(c.A0 + 36u, (ushort)c.V0);
    }

    /// <summary>
    /// Bumps the halfword at A0 + 44 from 0 to 1 and leaves any other value unchanged, so repeated
    /// calls cannot advance it past 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019A0F8(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.V0 = m32.ReadU16(c.A0 + 44u);
        if (c.V0 == 0u) {
            c.V0 = m32.ReadU16(c.A0 + 44u);
            c.V0 = c.V0 + 1u;
            m32.WriteU16(c.A0 + 44u, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Probes a chain of points starting from the shared entity's halfwords at offsets 2 and 6,
    /// using a list of 6-byte records at A0 and a count in A1 (sign-extended 16 bits). Each
    /// record's first halfword is subtracted from the first coordinate when the word at offset 8 is
    /// positive, and added when it is negative. Its second halfword is added to the other
    /// coordinate, and its third is skipped. Offsets accumulate from probe to probe: a start of
    /// (100, 50) with records (4, 8) and (4, 8) and a positive offset 8 probes (96, 58), then (92,
    /// 66).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_UnkCollisionFunc(CpuContext c, IMemory m) {
        var m32 = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 2147942400u;
        c.A1 = m32.ReadU32(c.A1 - 15432u);
        c.SP = c.SP - 88u;
        m32.WriteU32(c.SP + 80u, c.RA);
        m32.WriteU32(c.SP + 76u, c.S5);
        m32.WriteU32(c.SP + 72u, c.S4);
        m32.WriteU32(c.SP + 68u, c.S3);
        m32.WriteU32(c.SP + 64u, c.S2);
        m32.WriteU32(c.SP + 60u, c.S1);
        m32.WriteU32(c.SP + 56u, c.S0);
        c.S4 = m32.ReadU32(c.A1 + 8u);
        // With a zero word at offset 8, nothing is probed and V0 keeps the count passed in A1.
        if (c.S4 == 0u) {
            c.S0 = c.A0;
        }
        else {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = m32.ReadU16(c.A1 + 2u);
            c.S3 = m32.ReadU16(c.A1 + 6u);
            if ((int)c.V0 <= 0) {
                c.S2 = 0u;
            }
            else {
                c.S2 = 0u;
                c.S5 = c.V0;
                do {
                    Interrupts.Poll(c, m);
                    if ((int)c.S4 < 0) {
                        c.V0 = m32.ReadU16(c.S0 + 0u);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    }
                    else {
                        c.V0 = m32.ReadU16(c.S0 + 0u);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // Each probe calls the routine whose address is stored at 2147745792 − 14404,
                    // passing the coordinates in A0 and A1, a result buffer at SP + 16 and A3 = 0;
                    // only the first word of that buffer is examined.
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = m32.ReadU16(c.S0 + 0u);
                    c.V0 = 2147745792u;
                    c.V0 = m32.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149163472u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = m32.ReadU32(c.SP + 16u);
                    // Bit 1 (value 2) of the result is the hit test; without it the record's third
                    // halfword is skipped and the next probe runs.
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0u) {
                        c.S0 = c.S0 + 2u;
                        goto L_8019A4BC;
                    }
                    c.S0 = c.S0 + 2u;
                    // A hit returns 2 at once, unless its result also has bit 15 set and it is the
                    // very first probe (counter S2 still 0); such a hit is ignored and probing
                    // continues.
                    c.V0 = c.V1 & 32768u;
                    if (c.V0 == 0u) {
                        c.V0 = c.S2 << 16;
                        goto L_8019A4B8;
                    }
                    c.V0 = c.S2 << 16;
                    if (c.V0 == 0u) {
                        c.V0 = c.S2 + 1u;
                        goto L_8019A4C0;
                    }
                    c.V0 = c.S2 + 1u;
                    L_8019A4B8:
                    c.V0 = 2u;
                    goto L_8019A4D4;
                    L_8019A4BC:
                    c.V0 = c.S2 + 1u;
                    L_8019A4C0:
                    c.S2 = c.V0;
                    // The counter is compared as a signed 16-bit value against the count, so a
                    // count of 3 runs probes 0, 1 and 2, and V0 is 0 when all of them pass.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
                } while(c.V0 != 0u);
            }
            c.V0 = 0u;
        }
        L_8019A4D4:
        c.RA = m32.ReadU32(c.SP + 80u);
        c.S5 = m32.ReadU32(c.SP + 76u);
        c.S4 = m32.ReadU32(c.SP + 72u);
        c.S3 = m32.ReadU32(c.SP + 68u);
        c.S2 = m32.ReadU32(c.SP + 64u);
        c.S1 = m32.ReadU32(c.SP + 60u);
        c.S0 = m32.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }
}
}
