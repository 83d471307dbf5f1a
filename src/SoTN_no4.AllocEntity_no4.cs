/*
 * Helpers that work on an emulated CPU register set and memory: each takes its arguments in A0–A3,
 * returns in V0, and keeps RA and any S registers it uses in a stack frame cut from SP. Several of
 * them read a shared pointer word at 0x8006C3B8 (0x80070000 - 0x3C48) and read or write fields of
 * the record it points to. Those fields are halfwords at +0x2 and +0x6 for angles, words at +0x8
 * and +0xC for results, and +0x2C/+0x2E for step counters. Callers must set that pointer before
 * calling these helpers. Angles come from SoTN_main.ratan2, rsin and rcos, or from a 256-entry
 * signed table at 0x80181DF8. The slot and collision loops call Interrupts.Poll on every pass.
 */
using System.Runtime;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0164, CS0219, CS1718

namespace Recompiled;

public static partial class SoTN_no4
{
    /// <summary>
    /// Scans slots from A0 up to, but not including, A1 in 0xBC-byte steps. It returns the first
    /// slot whose halfword at +0x26 is zero, after DestroyEntity has run on it. For example,
    /// A0=0x1000 and A1=0x1178 check only 0x1000 and 0x10BC. It returns 0 if no slot qualifies.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // AllocEntity
    public static void AllocEntity_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 0x18;
        ps_m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        // The compare is unsigned, so A0 >= A1 skips the scan and returns 0.
        c.V0 = c.S0 < c.A1 ? 1u : 0u;
        if (c.V0 == 0)
        {
            ps_m.WriteU32(c.SP + 0x14, c.RA);
            goto L80093A7C;
        }
        ps_m.WriteU32(c.SP + 0x14, c.RA);

    // Polling each pass lets pending interrupts run during a long scan.
    label_80093A40:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ps_m.ReadU16(c.S0 + 0x26);
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801CE2A8;
            DestroyEntity_no4(c, m);
            // This relies on DestroyEntity leaving S0 as it was, so V0 is the slot address.
            c.V0 = c.S0;
            goto L80093B98;
        }
        c.S0 += 0xBC;
        c.V0 = c.S0 < c.A1 ? 1u : 0u;
        if (c.V0 != 0)
            goto label_80093A40;

    L80093A7C:
        c.V0 = 0;

    // Both exits share this epilogue, which restores S0 and RA and releases the 0x18-byte frame.
    L80093B98:
        c.RA = ps_m.ReadU32(c.SP + 0x14);
        c.S0 = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
        return;
    }

    /// <summary>
    /// Only the low byte of A0 is used, so angles wrap every 256. For example, A0=0x140 gives index
    /// 0x40, byte offset 0x80, and address 0x80181E78. The signed table value is multiplied by the
    /// sign-extended low 16 bits of A1, so A1=0x18000 acts as -32768.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // GetSineScaled
    public static void GetSineScaled_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.A0 &= 0xFF;
        c.A0 <<= 1;
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = (uint)((short)ps_m.ReadU16(c.At + 0x1DF8));
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword.
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        {
            long resMul = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)resMul;
            c.HI = (uint)((ulong)resMul >> 32);
        }
        // Only LO, the low 32 bits of the 64-bit product, is returned. HI is written but not read
        // here.
        c.V0 = c.LO;
    }

    /// <summary>
    /// This is the same table lookup as GetSineScaled without the multiply, and it returns the
    /// sign-extended entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // GetSine
    public static void GetSine_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.A0 &= 0xFF;
        c.A0 <<= 1;
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = (uint)((short)ps_m.ReadU16(c.At + 0x1DF8));
    }

    /// <summary>
    /// Calls the routine at 0x801CE2D8 twice, each time with the sign-extended low halfword of A1
    /// in A1. The first call uses the angle's low byte and stores V0 at +0x8 of the shared record.
    /// The second call uses the angle minus 0x40, a quarter of the 256-step range, and stores V0 at
    /// +0xC. For example, angle 0x10 gives 0xD0 for the second call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // SetEntityVelocityFromAngle
    public static void SetEntityVelocityFromAngle_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 0x20;
        ps_m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 0xFF;
        ps_m.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        ps_m.WriteU32(c.SP + 0x18, c.RA);
        c.A1 = c.S1;
        c.RA = 0x801CE348;
        // S0 and S1 hold the angle and the scaled value across both calls.
        Dispatcher.Call(c, m, 0x801CE2D8);
        c.S0 -= 0x40;
        c.A0 = c.S0 & 0xFF;
        c.V1 = 0x80070000;
        c.V1 = ps_m.ReadU32(c.V1 - 0x3C48);
        c.A1 = c.S1;
        ps_m.WriteU32(c.V1 + 0x8, c.V0);
        c.RA = 0x801CE364;
        Dispatcher.Call(c, m, 0x801CE2D8);
        // V1 is not kept across the call, so the shared pointer is read again before +0xC is
        // written.
        c.V1 = 0x80070000;
        c.V1 = ps_m.ReadU32(c.V1 - 0x3C48);
        ps_m.WriteU32(c.V1 + 0xC, c.V0);
        c.RA = ps_m.ReadU32(c.SP + 0x18);
        c.S1 = ps_m.ReadU32(c.SP + 0x14);
        c.S0 = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// The inputs are swapped and sign-extended, so ratan2 gets (short)A1 first and (short)A0
    /// second.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Ratan2Shifted
    public static void Ratan2Shifted_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 0x18;
        ps_m.WriteU32(c.SP + 0x10, c.RA);
        c.A1 <<= 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801CE3A8;
        SoTN_main.ratan2(c, m);
        // The arithmetic shift divides by 16, rounding down. Adding 0x40 and masking gives 0..255.
        // For example, 0x400 gives 0x80 and -0x400 gives 0.
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 += 0x40;
        c.V0 &= 0xFF;
        c.RA = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Subtracts A0's halfwords from A1's at +0x2 and +0x6, truncates each difference to a signed
    /// 16-bit value, and passes them to Ratan2Shifted. Because of the swap there, ratan2 sees the
    /// +0x6 difference first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // GetAngleBetweenEntitiesShifted
    public static void GetAngleBetweenEntitiesShifted_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 0x18;
        ps_m.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = ps_m.ReadU16(c.A1 + 0x2);
        c.A2 = ps_m.ReadU16(c.A0 + 0x2);
        c.A1 = ps_m.ReadU16(c.A1 + 0x6);
        c.V1 = ps_m.ReadU16(c.A0 + 0x6);
        c.V0 -= c.A2;
        c.A1 -= c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801CE3F8;
        // The final mask keeps the result in 0..255 whatever Ratan2Shifted left in the upper bits.
        Ratan2Shifted_no4(c, m);
        c.V0 &= 0xFF;
        c.RA = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Measures from the shared record's +0x2/+0x6 halfwords to the point (A0, A1), with 16-bit
    /// wraparound on both differences.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // GetAnglePointToEntityShifted
    public static void GetAnglePointToEntityShifted_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps_m.ReadU32(c.V0 - 0x3C48);
        c.SP -= 0x18;
        ps_m.WriteU32(c.SP + 0x10, c.RA);
        c.V1 = ps_m.ReadU16(c.V0 + 0x2);
        c.V0 = ps_m.ReadU16(c.V0 + 0x6);
        c.A0 -= c.V1;
        c.A1 -= c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801CE440;
        Ratan2Shifted_no4(c, m);
        c.V0 &= 0xFF;
        c.RA = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Moves the byte value A1 toward A2 by at most A0, treating bit 7 of A2 - A1 as the direction.
    /// For example, A1=0xF0, A2=0x10 and A0=8 give a difference of 0x20 (positive), so the result
    /// is 0xF8, moving forward through the wrap. If the distance is not larger than A0, it returns
    /// A2 &amp; 0xFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // AdjustValueWithinThreshold
    public static void AdjustValueWithinThreshold_no4(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 -= c.A1;
        // Bit 7 of the difference becomes the sign bit of the 32-bit value here.
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
            goto L80093B60;
        }
        c.A1 = c.A2;
        // On the negative side the magnitude is -diff. Only its low byte is compared.
        c.V0 = 0 - c.A2;

    L80093B60:
        c.V1 = c.V0 & 0xFF;
        c.V0 = c.A0 & 0xFF;
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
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

            c.V0 &= 0xFF;
            return;
        }

        // The step covers the remaining distance, so the result snaps to the target.
        c.V0 = c.T0 & 0xFF;
    }

    /// <summary>
    /// Takes the low 16 bits of A0 as the angle and scales rcos and rsin of it by the sign-extended
    /// A1. Each product is divided by 16 and stored at +0x8 and +0xC of the shared record. S0 and
    /// S1 must survive both library calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // UnkEntityFunc0
    public static void UnkEntityFunc0_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 0x20;
        ps_m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A1;
        ps_m.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0 & 0xFFFF;
        ps_m.WriteU32(c.SP + 0x18, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801CE4CC;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        {
            long resMul = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)resMul;
            c.HI = (uint)((ulong)resMul >> 32);
        }
        c.V1 = 0x80070000;
        c.V1 = ps_m.ReadU32(c.V1 - 0x3C48);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            // Adding 0xF before the shift makes negative values round toward zero. For example,
            // -33 becomes -18, and -18 >> 4 is -2, which matches -33/16 truncated.
            c.V0 += 0xF;
        }

        c.V0 = (uint)((int)c.V0 >> 4);
        ps_m.WriteU32(c.V1 + 0x8, c.V0);
        c.RA = 0x801CE4FC;
        SoTN_main.rsin(c, m);
        {
            long resMul = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)resMul;
            c.HI = (uint)((ulong)resMul >> 32);
        }
        c.V1 = 0x80070000;
        c.V1 = ps_m.ReadU32(c.V1 - 0x3C48);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 += 0xF;
        }

        c.V0 = (uint)((int)c.V0 >> 4);
        ps_m.WriteU32(c.V1 + 0xC, c.V0);
        c.RA = ps_m.ReadU32(c.SP + 0x18);
        c.S1 = ps_m.ReadU32(c.SP + 0x14);
        c.S0 = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// This is the same swap and sign-extension as Ratan2Shifted, but it returns ratan2's value
    /// masked to 16 bits without rescaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // Ratan2
    public static void Ratan2_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 0x18;
        ps_m.WriteU32(c.SP + 0x10, c.RA);
        c.A1 <<= 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801CE554;
        SoTN_main.ratan2(c, m);
        c.V0 &= 0xFFFF;
        c.RA = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// The +0x2 and +0x6 halfwords are read sign-extended, and their differences are passed without
    /// 16-bit truncation. A0 gets the +0x6 difference directly, so no swap helper is needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // GetAngleBetweenEntities
    public static void GetAngleBetweenEntities_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 0x18;
        ps_m.WriteU32(c.SP + 0x10, c.RA);
        c.A2 = (uint)(short)ps_m.ReadU16(c.A1 + 0x2);
        c.V1 = (uint)(short)ps_m.ReadU16(c.A1 + 0x6);
        c.V0 = (uint)(short)ps_m.ReadU16(c.A0 + 0x6);
        c.A1 = (uint)(short)ps_m.ReadU16(c.A0 + 0x2);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x801CE58C;
        SoTN_main.ratan2(c, m);
        c.V0 &= 0xFFFF;
        c.RA = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// The differences wrap at 16 bits. A0 becomes A1 minus the +0x6 halfword and A1 becomes A0
    /// minus the +0x2 halfword, so ratan2 sees the +0x6 axis first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // GetAnglePointToEntity
    public static void GetAnglePointToEntity_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps_m.ReadU32(c.V0 - 0x3C48);
        c.SP -= 0x18;
        ps_m.WriteU32(c.SP + 0x10, c.RA);
        c.V1 = ps_m.ReadU16(c.V0 + 0x2);
        c.A2 = ps_m.ReadU16(c.V0 + 0x6);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801CE5D4;
        SoTN_main.ratan2(c, m);
        c.V0 &= 0xFFFF;
        c.RA = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// This is the 16-bit form of AdjustValueWithinThreshold: bit 0x800 of A2 - A1 gives the
    /// direction, and the step is at most A0. It returns A1 ± A0 when the distance exceeds A0, and
    /// A2 otherwise, each masked to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // GetNormalizedAngle
    public static void GetNormalizedAngle_no4(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 -= c.A1;
        c.V0 = c.A2 & 0x800;
        if (c.V0 == 0)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
            goto L80093D24;
        }
        c.A1 = c.A2;
        c.V0 = 0x800;
        // For a difference of -0x100, 0x800 - 0xFFFFFF00 masked with 0x7FF gives the magnitude
        // 0x100.
        c.V0 -= c.A2;
        c.V0 &= 0x7FF;

    L80093D24:
        c.V1 = c.V0 & 0xFFFF;
        c.V0 = c.A0 & 0xFFFF;
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.A1 & 0x800;
            if (c.V0 == 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }

            c.V0 &= 0xFFFF;
            return;
        }

        c.V0 = c.T0 & 0xFFFF;
    }

    /// <summary>
    /// Stores the low byte of A0 at +0x2C of the shared record and clears +0x2E, +0x50 and +0x52,
    /// so the new step starts from a zero substep.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // SetStep
    public static void SetStep_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps_m.ReadU32(c.V0 - 0x3C48);
        c.A0 &= 0xFF;
        ps_m.WriteU16(c.V0 + 0x2C, (ushort)c.A0);
        ps_m.WriteU16(c.V0 + 0x2E, (ushort)0);
        ps_m.WriteU16(c.V0 + 0x50, (ushort)0);
        ps_m.WriteU16(c.V0 + 0x52, (ushort)0);
    }

    /// <summary>
    /// It differs from SetStep by leaving +0x2C unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // SetSubStep
    public static void SetSubStep_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps_m.ReadU32(c.V0 - 0x3C48);
        c.A0 &= 0xFF;
        ps_m.WriteU16(c.V0 + 0x2E, (ushort)c.A0);
        ps_m.WriteU16(c.V0 + 0x50, (ushort)0);
        ps_m.WriteU16(c.V0 + 0x52, (ushort)0);
    }

    /// <summary>
    /// Plays the sound in the low 16 bits of A1 through PlaySfxPositional, but only when that value
    /// is non-zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // EntityExplosionSpawn
    public static void EntityExplosionSpawn_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.SP -= 0x18;
        ps_m.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 0xFFFF;
        if (c.A0 == 0)
        {
            ps_m.WriteU32(c.SP + 0x14, c.RA);
            goto L80093DBC;
        }
        ps_m.WriteU32(c.SP + 0x14, c.RA);
        c.RA = 0x801CE6A4;
        PlaySfxPositional_no4(c, m);

    L80093DBC:
        c.V1 = c.S0 & 0xFFFF;
        c.V0 = 0xFF;
        // A value of 0xFF in the low 16 bits of A0 destroys the shared record instead of setting
        // it up.
        if (c.V1 != c.V0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            c.A0 = 0x80070000;
            c.A0 = ps_m.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x801CE6C4;
            DestroyEntity_no4(c, m);
            goto L80093E98;
        }

        c.V1 = 0x80070000;
        c.V1 = ps_m.ReadU32(c.V1 - 0x3C48);
        ps_m.WriteU8(c.V1 + 0x19, (byte)0);
        c.A0 = 0x80070000;
        c.A0 = ps_m.ReadU32(c.A0 - 0x3C48);
        ps_m.WriteU16(c.V1 + 0x26, (ushort)c.V0);
        // The routine pointer 0x801CFC9C goes to +0x28. The low 16 bits of A0 go to +0x30, and
        // +0x26 becomes 2. AllocEntity treats a slot with a non-zero +0x26 as taken.
        c.V0 = 0x801D0000;
        c.V0 -= 0x364;
        ps_m.WriteU32(c.V1 + 0x28, c.V0);
        ps_m.WriteU16(c.V1 + 0x30, (ushort)c.S0);
        ps_m.WriteU16(c.V1 + 0x56, (ushort)0);
        ps_m.WriteU16(c.A0 + 0x2C, (ushort)0);
        ps_m.WriteU16(c.A0 + 0x2E, (ushort)0);

    L80093E98:
        c.RA = ps_m.ReadU32(c.SP + 0x14);
        c.S0 = ps_m.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
        return;
    }

    /// <summary>
    /// Reads consecutive halfwords from A0 into the shared record at +0x54, +0x56, +0x5A and +0x16.
    /// A fifth halfword, stored at +0x3A, selects a 40-byte record from a table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // InitializeEntity
    public static void InitializeEntity_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = ps_m.ReadU32(c.A1 - 0x3C48);
        c.V0 = ps_m.ReadU16(c.A0);
        c.A0 += 0x2;
        ps_m.WriteU16(c.A1 + 0x54, (ushort)c.V0);
        c.V0 = ps_m.ReadU16(c.A0 + 0x0);
        c.A0 += 0x2;
        ps_m.WriteU16(c.A1 + 0x56, (ushort)c.V0);
        c.V0 = ps_m.ReadU16(c.A0 + 0x0);
        c.A0 += 0x2;
        ps_m.WriteU16(c.A1 + 0x5A, (ushort)c.V0);
        c.V0 = ps_m.ReadU16(c.A0 + 0x0);
        ps_m.WriteU16(c.A1 + 0x16, (ushort)c.V0);
        c.V1 = ps_m.ReadU16(c.A0 + 0x2);
        // The index times 5 and then times 8 equals index*40, so index 3 gives offset 0x78.
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        ps_m.WriteU16(c.A1 + 0x3A, (ushort)c.V1);
        c.V1 = 0x80040000;
        // The table base is the pointer word at 0x8003C808.
        c.V1 = ps_m.ReadU32(c.V1 - 0x37F8);
        c.V0 = c.V0 << 3;
        c.V0 += c.V1;
        c.V1 = ps_m.ReadU16(c.V0 + 0x4);
        ps_m.WriteU16(c.A1 + 0x3E, (ushort)c.V1);
        c.V1 = ps_m.ReadU16(c.V0 + 0x6);
        ps_m.WriteU16(c.A1 + 0x40, (ushort)c.V1);
        c.V1 = ps_m.ReadU16(c.V0 + 0x8);
        ps_m.WriteU16(c.A1 + 0x42, (ushort)c.V1);
        c.V1 = ps_m.ReadU16(c.V0 + 0xC);
        ps_m.WriteU16(c.A1 + 0x3C, (ushort)c.V1);
        c.V1 = ps_m.ReadU8(c.V0 + 0x22);
        ps_m.WriteU8(c.A1 + 0x46, (byte)c.V1);
        c.A0 = 0x80070000;
        c.A0 = ps_m.ReadU32(c.A0 - 0x3C48);
        c.V1 = ps_m.ReadU8(c.V0 + 0x23);
        ps_m.WriteU8(c.A0 + 0x47, (byte)c.V1);
        c.A0 = 0x80070000;
        c.A0 = ps_m.ReadU32(c.A0 - 0x3C48);
        c.V0 = ps_m.ReadU32(c.V0 + 0x24);
        ps_m.WriteU32(c.A0 + 0x34, c.V0);
        // The +0x2C counter is incremented here. +0x10, +0x12 and +0x2E are cleared.
        c.V0 = ps_m.ReadU16(c.A0 + 0x2C);
        c.V1 = ps_m.ReadU16(c.A0 + 0x24);
        ps_m.WriteU16(c.A0 + 0x10, (ushort)0);
        ps_m.WriteU16(c.A0 + 0x12, (ushort)0);
        ps_m.WriteU16(c.A0 + 0x2E, (ushort)0);
        c.V0 += 1;
        if (c.V1 != 0)
        {
            ps_m.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
            return;
        }

        ps_m.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
        c.V0 = 0x80090000;
        // This runs only when +0x24 was zero. It then becomes the halfword at 0x80097408 minus
        // 0xC.
        c.V0 = ps_m.ReadU16(c.V0 + 0x7408);
        c.V0 -= 0xC;
        ps_m.WriteU16(c.A0 + 0x24, (ushort)c.V0);
    }

    /// <summary>
    /// Moves +0x2C of the record in A0 from 0 to 1 and does nothing otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // EntityDummy
    public static void EntityDummy_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.V0 = ps_m.ReadU16(c.A0 + 0x2C);
        if (c.V0 == 0)
        {
            c.V0 = ps_m.ReadU16(c.A0 + 0x2C);
            c.V0 += 1;
            ps_m.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Walks A1 (sign-extended) pairs of halfwords at A0. Each pair is added to running values that
    /// start at the shared record's +0x2 and +0x6. After each step it calls the function pointer at
    /// 0x8003C7BC with both running values and a result buffer at SP+0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // UnkCollisionFunc
    public static void UnkCollisionFunc_no4(CpuContext c, IMemory m)
    {
        PSMemory ps_m = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = ps_m.ReadU32(c.A1 - 0x3C48);
        c.SP -= 0x58;
        ps_m.WriteU32(c.SP + 0x50, c.RA);
        ps_m.WriteU32(c.SP + 0x4C, c.S5);
        ps_m.WriteU32(c.SP + 0x48, c.S4);
        ps_m.WriteU32(c.SP + 0x44, c.S3);
        ps_m.WriteU32(c.SP + 0x40, c.S2);
        ps_m.WriteU32(c.SP + 0x3C, c.S1);
        ps_m.WriteU32(c.SP + 0x38, c.S0);
        c.S4 = ps_m.ReadU32(c.A1 + 0x8);
        // If +0x8 is zero, nothing is probed and V0 still holds the incoming A1.
        if (c.S4 != 0)
        {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = ps_m.ReadU16(c.A1 + 0x2);
            c.S3 = ps_m.ReadU16(c.A1 + 0x6);
            // A count of zero or less returns 0 at once.
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0;
                c.V0 = 0;
                goto L8009409C;
            }
            c.S2 = 0;
            c.S5 = c.V0;

        label_80093FD0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A negative +0x8 adds the first halfword of each pair, and any other value subtracts
            // it. The second halfword is always added.
            if ((int)c.S4 < 0)
            {
                c.V0 = ps_m.ReadU16(c.S0 + 0x0);
                c.S0 += 0x2;
                c.V0 = c.S1 + c.V0;
            }
            else
            {
                c.V0 = ps_m.ReadU16(c.S0 + 0x0);
                c.S0 += 0x2;
                c.V0 = c.S1 - c.V0;
            }

            c.S1 = c.V0;
            c.A0 = c.S1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A1 = ps_m.ReadU16(c.S0 + 0x0);
            c.V0 = 0x80040000;
            c.V0 = ps_m.ReadU32(c.V0 - 0x3844);
            c.A1 = c.S3 + c.A1;
            c.S3 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801CE8EC;
            // The called routine writes a flags word into the buffer at SP+0x10.
            Dispatcher.Call(c, m, c.V0);
            c.V1 = ps_m.ReadU32(c.SP + 0x10);
            c.V0 = c.V1 & 0x2;
            // When bit 0x2 is set, the result is 2, unless bit 0x8000 is also set on the first
            // pair, in which case the scan continues.
            if (c.V0 != 0)
            {
                c.S0 += 0x2;
                c.V0 = c.V1 & 0x8000;
                if (c.V0 != 0)
                {
                    c.V0 = c.S2 << 16;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S2 + 1;
                        goto L8009408C;
                    }

                    c.V0 = c.S2 + 1;
                }

                c.V0 = 0x2;
                goto L8009409C;
            }

            c.S0 += 0x2;
            c.V0 = c.S2 + 1;

        L8009408C:
            c.S2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The loop ends when the 16-bit signed pair counter reaches the count, and then
            // returns 0.
            c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
            if (c.V0 != 0)
                goto label_80093FD0;

            c.V0 = 0;
        }
        else
        {
            c.S0 = c.A0;
        }

    L8009409C:
        c.RA = ps_m.ReadU32(c.SP + 0x50);
        c.S5 = ps_m.ReadU32(c.SP + 0x4C);
        c.S4 = ps_m.ReadU32(c.SP + 0x48);
        c.S3 = ps_m.ReadU32(c.SP + 0x44);
        c.S2 = ps_m.ReadU32(c.SP + 0x40);
        c.S1 = ps_m.ReadU32(c.SP + 0x3C);
        c.S0 = ps_m.ReadU32(c.SP + 0x38);
        c.SP += 0x58;
        return;
    }

}
