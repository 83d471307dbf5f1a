/*
 * Entity helpers built on the CpuContext register set and the PSMemory view: arguments arrive in
 * A0 to A3 and results leave in V0. A helper that calls another first saves RA and any S registers
 * it uses in a stack frame below SP, and restores them before returning. Most helpers work on the
 * entity whose address is held in the word at 0x80070000 - 0x3C48. They read its halfwords at +0x2
 * and +0x6 as coordinates and write fields such as +0x8/+0xC and +0x2C/+0x2E. Angles go through a
 * 256-entry halfword table or through ratan2, rcos and rsin.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_np3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocEntity_np3(CpuContext c, IMemory m)
    {
        // Scans slots from A0 up to, but not including, A1 in 0xBC-byte steps and returns the
        // first slot whose halfword at +0x26 is zero, or 0 if none is found. The unsigned compare
        // makes A0 >= A1 return 0 without reading memory. Example: A0 = 0x1000 and A1 = 0x1178
        // check only 0x1000 and 0x10BC.
        PSMemory psm = (PSMemory)m;
        c.SP -= 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 < c.A1 ? 1u : 0u;
        bool found = false;
        if (c.V0 != 0x0u)
        {
            psm.WriteU32(c.SP + 0x14u, c.RA);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = psm.ReadU16(c.S0 + 0x26u);
                if (c.V0 == 0x0u)
                {
                    c.A0 = c.S0;
                    // The free slot is passed to DestroyEntity_np3 before its address is returned
                    // from S0.
                    c.RA = 2149305716u; DestroyEntity_np3(c, m);
                    c.V0 = c.S0;
                    found = true;
                    break;
                }
                c.S0 = c.S0 + 0xBCu;
                c.V0 = c.S0 < c.A1 ? 1u : 0u;
            } while (c.V0 != 0x0u);
        }
        else
        {
            psm.WriteU32(c.SP + 0x14u, c.RA);
        }
        if (!found)
        {
            c.V0 = 0x0u;
        }
        c.RA = psm.ReadU32(c.SP + 0x14u);
        c.S0 = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSineScaled_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // The angle wraps to its low byte and doubles into a byte offset into 256 signed halfword
        // entries. For example, A0 = 0x140 reads entry 0x40 at 0x80181AD0.
        c.A0 = c.A0 & 0xFFu;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.V0 = (uint)((short)psm.ReadU16(c.At + 0x1A50u));
        // A1 is sign-extended from its low 16 bits, so 0x1FFFF acts as -1. The signed product
        // fills HI:LO, and only the low word is returned.
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        long _dwE = (long)((int)c.V0) * (long)((int)c.A1);
        c.LO = (uint)_dwE;
        c.HI = (uint)((ulong)_dwE >> 32);
        c.V0 = c.LO;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSine_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Same lookup as GetSineScaled_np3 without the multiply; At is overwritten.
        c.A0 = c.A0 & 0xFFu;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000u;
        c.At = c.At + c.A0;
        c.V0 = (uint)((short)psm.ReadU16(c.At + 0x1A50u));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Stores speed times the entry for angle A0 in the entity's word at +0x8, and speed times
        // the entry for A0 - 0x40 in +0xC. S0 and S1 hold the angle and speed across both calls.
        c.SP = c.SP - 0x20u;
        psm.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 0xFFu;
        psm.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        psm.WriteU32(c.SP + 0x18u, c.RA);
        c.A1 = c.S1;
        c.RA = 2149305876u; GetSineScaled_np3(c, m);
        // The index moves a quarter of the table back and wraps, so angle 0x10 gives index 0xD0.
        c.S0 = c.S0 - 0x40u;
        c.A0 = c.S0 & 0xFFu;
        c.V1 = 0x80070000u;
        c.V1 = psm.ReadU32(c.V1 - 0x3C48u);
        c.A1 = c.S1;
        psm.WriteU32(c.V1 + 0x8u, c.V0);
        c.RA = 2149305904u; GetSineScaled_np3(c, m);
        c.V1 = 0x80070000u;
        c.V1 = psm.ReadU32(c.V1 - 0x3C48u);
        psm.WriteU32(c.V1 + 0xCu, c.V0);
        c.RA = psm.ReadU32(c.SP + 0x18u);
        c.S1 = psm.ReadU32(c.SP + 0x14u);
        c.S0 = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.RA);
        // Both inputs are sign-extended from 16 bits and swapped, so ratan2 receives the caller's
        // A1 first and A0 second.
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149305972u; SoTN_main.ratan2(c, m);
        // An arithmetic shift by 4, plus 0x40, wrapped to a byte. A ratan2 result of 0x400 becomes
        // 0x80, and -0x400 becomes 0.
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 0x40u;
        c.V0 = c.V0 & 0xFFu;
        c.RA = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.RA);
        // Takes A1's coordinates minus A0's at +0x2 and +0x6. The halfwords are read unsigned, but
        // wrapping each difference to signed 16 bits fixes the sign: 0x0005 - 0xFFFE gives
        // 0xFFFF0007, which becomes 7.
        c.V0 = psm.ReadU16(c.A1 + 0x2u);
        c.A2 = psm.ReadU16(c.A0 + 0x2u);
        c.A1 = psm.ReadU16(c.A1 + 0x6u);
        c.V1 = psm.ReadU16(c.A0 + 0x6u);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149306052u; Ratan2Shifted_np3(c, m);
        c.V0 = c.V0 & 0xFFu;
        c.RA = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Measures from the current entity toward the point (A0, A1). The entity's +0x2 and +0x6
        // are subtracted, and each difference is wrapped to signed 16 bits.
        c.V0 = 0x80070000u;
        c.V0 = psm.ReadU32(c.V0 - 0x3C48u);
        c.SP = c.SP - 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.RA);
        c.V1 = psm.ReadU16(c.V0 + 0x2u);
        c.V0 = psm.ReadU16(c.V0 + 0x6u);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149306124u; Ratan2Shifted_np3(c, m);
        c.V0 = c.V0 & 0xFFu;
        c.RA = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_np3(CpuContext c, IMemory m)
    {
        // Moves byte A1 toward A2 by at most A0. The low byte of A2 - A1 is read as signed, so the
        // move takes the shorter way around 256: A1 = 0xF0 and A2 = 0x10 give a distance of 0x20,
        // and the result is moved upward.
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0x0)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0x0u - c.A2;
        }
        c.V1 = c.V0 & 0xFFu;
        c.V0 = c.A0 & 0xFFu;
        // A distance larger than A0 & 0xFF returns A1 plus or minus A0; otherwise the target
        // itself is returned. With A1 = 0x10 and A2 = 0x30, a step of 8 gives 0x18, while a step
        // of 0x40 gives 0x30.
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 == 0x0u)
        {
            c.V0 = c.A1 << 24;
        }
        else
        {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0x0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 0xFFu;
            return;
        }
        c.V0 = c.T0 & 0xFFu;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Writes rcos(angle) * speed / 16 to +0x8 and rsin(angle) * speed / 16 to +0xC. The angle
        // is A0's low 16 bits and the speed is A1 sign-extended from 16 bits.
        c.SP = c.SP - 0x20u;
        psm.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A1;
        psm.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A0 & 0xFFFFu;
        psm.WriteU32(c.SP + 0x18u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149306264u; SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        long _dwE = ((int)c.V0) * (long)((int)c.S0);
        c.LO = (uint)_dwE;
        c.HI = (uint)((ulong)_dwE >> 32);
        c.V1 = 0x80070000u;
        c.V1 = psm.ReadU32(c.V1 - 0x3C48u);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0x0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            // Adding 15 before the shift makes negative products divide toward zero: -17 becomes
            // -2 >> 4 = -1, not -2.
            c.V0 = c.V0 + 0xFu;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        psm.WriteU32(c.V1 + 0x8u, c.V0);
        c.RA = 2149306312u; SoTN_main.rsin(c, m);
        long eE = ((int)c.V0) * (long)((int)c.S0);
        c.LO = (uint)eE;
        c.HI = (uint)((ulong)eE >> 32);
        c.V1 = 0x80070000u;
        c.V1 = psm.ReadU32(c.V1 - 0x3C48u);
        c.V0 = c.LO;
        if ((int)c.V0 < 0x0)
        {
            c.V0 = c.V0 + 0xFu;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        psm.WriteU32(c.V1 + 0xCu, c.V0);
        c.RA = psm.ReadU32(c.SP + 0x18u);
        c.S1 = psm.ReadU32(c.SP + 0x14u);
        c.S0 = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.RA);
        // Same swap as Ratan2Shifted_np3, but the ratan2 result is returned unscaled, keeping only
        // its low 16 bits.
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149306400u; SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFFu;
        c.RA = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.RA);
        // The coordinates are sign-extended before subtracting, and the differences are not
        // wrapped. So 0x7FFF minus -0x8000 reaches ratan2 as 65535, where the shifted variant
        // gives -1. The +0x6 difference goes first.
        c.A2 = (uint)((short)psm.ReadU16(c.A1 + 0x2u));
        c.V1 = (uint)((short)psm.ReadU16(c.A1 + 0x6u));
        c.V0 = (uint)((short)psm.ReadU16(c.A0 + 0x6u));
        c.A1 = (uint)((short)psm.ReadU16(c.A0 + 0x2u));
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 2149306456u; SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFFu;
        c.RA = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = psm.ReadU32(c.V0 - 0x3C48u);
        c.SP = c.SP - 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.RA);
        c.V1 = psm.ReadU16(c.V0 + 0x2u);
        c.A2 = psm.ReadU16(c.V0 + 0x6u);
        // Takes A0 minus the entity's +0x2 and A1 minus its +0x6, wrapped to signed 16 bits, and
        // passes the +0x6 difference to ratan2 first.
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149306528u; SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFFu;
        c.RA = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_np3(CpuContext c, IMemory m)
    {
        // Like AdjustValueWithinThreshold_np3, but on 16-bit values around a 0x1000 circle. Bit
        // 0x800 of A2 - A1 picks the direction, and A0 & 0xFFFF is the step.
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 0x800u;
        if (c.V0 == 0x0u)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
        }
        else
        {
            c.A1 = c.A2;
            // With bit 0x800 set, the distance is (0x800 - diff) & 0x7FF. A1 = 0x100 and A2 =
            // 0xF00 give diff 0xE00 and distance 0x200, so a step of 0x40 returns 0xC0.
            c.V0 = 0x800u;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 0x7FFu;
        }
        c.V1 = c.V0 & 0xFFFFu;
        c.V0 = c.A0 & 0xFFFFu;
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 == 0x0u)
        {
            c.V0 = c.A1 & 0x800u;
        }
        else
        {
            c.V0 = c.A1 & 0x800u;
            if (c.V0 == 0x0u)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 0xFFFFu;
            return;
        }
        c.V0 = c.T0 & 0xFFFFu;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStep_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Sets +0x2C to A0's low byte and clears +0x2E, +0x50 and +0x52. SetSubStep_np3 does the
        // same from +0x2E onward and leaves +0x2C alone.
        c.V0 = 0x80070000u;
        c.V0 = psm.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 & 0xFFu;
        psm.WriteU16(c.V0 + 0x2Cu, (ushort)c.A0);
        psm.WriteU16(c.V0 + 0x2Eu, (ushort)0x0u);
        psm.WriteU16(c.V0 + 0x50u, (ushort)0x0u);
        psm.WriteU16(c.V0 + 0x52u, (ushort)0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSubStep_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = psm.ReadU32(c.V0 - 0x3C48u);
        c.A0 = c.A0 & 0xFFu;
        psm.WriteU16(c.V0 + 0x2Eu, (ushort)c.A0);
        psm.WriteU16(c.V0 + 0x50u, (ushort)0x0u);
        psm.WriteU16(c.V0 + 0x52u, (ushort)0x0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // A nonzero A1 low half is first passed to PlaySfxPositional_np3. If A0's low half is
        // 0xFF, the entity goes to DestroyEntity_np3. Otherwise the entity is reset in place, with
        // +0x28 set to 0x801BE768 and +0x30 set to A0's low half.
        c.SP = c.SP - 0x18u;
        psm.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 0xFFFFu;
        if (c.A0 == 0x0u)
        {
            psm.WriteU32(c.SP + 0x14u, c.RA);
        }
        else
        {
            psm.WriteU32(c.SP + 0x14u, c.RA);
            c.RA = 2149306736u; PlaySfxPositional_np3(c, m);
        }
        c.V1 = c.S0 & 0xFFFFu;
        c.V0 = 0xFFu;
        if (c.V1 != c.V0)
        {
            c.V0 = 0x2u;
            c.V1 = 0x80070000u;
            c.V1 = psm.ReadU32(c.V1 - 0x3C48u);
            psm.WriteU8(c.V1 + 0x19u, (byte)0x0u);
            c.A0 = 0x80070000u;
            c.A0 = psm.ReadU32(c.A0 - 0x3C48u);
            // AllocEntity_np3 skips any slot whose +0x26 is nonzero, so writing 2 here keeps this
            // slot taken.
            psm.WriteU16(c.V1 + 0x26u, (ushort)c.V0);
            c.V0 = 0x801C0000u;
            c.V0 = c.V0 - 0x1898u;
            psm.WriteU32(c.V1 + 0x28u, c.V0);
            psm.WriteU16(c.V1 + 0x30u, (ushort)c.S0);
            psm.WriteU16(c.V1 + 0x56u, (ushort)0x0u);
            psm.WriteU16(c.A0 + 0x2Cu, (ushort)0x0u);
            psm.WriteU16(c.A0 + 0x2Eu, (ushort)0x0u);
        }
        else
        {
            c.V0 = 0x2u;
            c.A0 = 0x80070000u;
            c.A0 = psm.ReadU32(c.A0 - 0x3C48u);
            c.RA = 2149306768u; DestroyEntity_np3(c, m);
        }
        c.RA = psm.ReadU32(c.SP + 0x14u);
        c.S0 = psm.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeEntity_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Copies five halfwords from A0 into +0x54, +0x56, +0x5A, +0x16 and +0x3A. The fifth
        // halfword also indexes a table whose base is the word at 0x80040000 - 0x37F8.
        c.A1 = 0x80070000u;
        c.A1 = psm.ReadU32(c.A1 - 0x3C48u);
        c.V0 = psm.ReadU16(c.A0 + 0x0u);
        c.A0 = c.A0 + 0x2u;
        psm.WriteU16(c.A1 + 0x54u, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.A0 + 0x0u);
        c.A0 = c.A0 + 0x2u;
        psm.WriteU16(c.A1 + 0x56u, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.A0 + 0x0u);
        c.A0 = c.A0 + 0x2u;
        psm.WriteU16(c.A1 + 0x5Au, (ushort)c.V0);
        c.V0 = psm.ReadU16(c.A0 + 0x0u);
        psm.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
        c.V1 = psm.ReadU16(c.A0 + 0x2u);
        // The index is multiplied by 5 and then by 8, giving 0x28-byte entries; index 3 selects
        // base + 0x78.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        psm.WriteU16(c.A1 + 0x3Au, (ushort)c.V1);
        c.V1 = 0x80040000u;
        c.V1 = psm.ReadU32(c.V1 - 0x37F8u);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = psm.ReadU16(c.V0 + 0x4u);
        psm.WriteU16(c.A1 + 0x3Eu, (ushort)c.V1);
        c.V1 = psm.ReadU16(c.V0 + 0x6u);
        psm.WriteU16(c.A1 + 0x40u, (ushort)c.V1);
        c.V1 = psm.ReadU16(c.V0 + 0x8u);
        psm.WriteU16(c.A1 + 0x42u, (ushort)c.V1);
        c.V1 = psm.ReadU16(c.V0 + 0xCu);
        psm.WriteU16(c.A1 + 0x3Cu, (ushort)c.V1);
        c.V1 = psm.ReadU8(c.V0 + 0x22u);
        psm.WriteU8(c.A1 + 0x46u, (byte)c.V1);
        c.A0 = 0x80070000u;
        c.A0 = psm.ReadU32(c.A0 - 0x3C48u);
        c.V1 = psm.ReadU8(c.V0 + 0x23u);
        psm.WriteU8(c.A0 + 0x47u, (byte)c.V1);
        c.A0 = 0x80070000u;
        c.A0 = psm.ReadU32(c.A0 - 0x3C48u);
        c.V0 = psm.ReadU32(c.V0 + 0x24u);
        psm.WriteU32(c.A0 + 0x34u, c.V0);
        // +0x2C and +0x24 are read before the clears, and +0x2C is then stored incremented, so 0
        // becomes 1.
        c.V0 = psm.ReadU16(c.A0 + 0x2Cu);
        c.V1 = psm.ReadU16(c.A0 + 0x24u);
        psm.WriteU16(c.A0 + 0x10u, (ushort)0x0u);
        psm.WriteU16(c.A0 + 0x12u, (ushort)0x0u);
        psm.WriteU16(c.A0 + 0x2Eu, (ushort)0x0u);
        c.V0 = c.V0 + 0x1u;
        if (c.V1 != 0x0u)
        {
            psm.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
            return;
        }
        // Only a zero +0x24 is filled in, using the halfword at 0x80097408 minus 0xC.
        psm.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
        c.V0 = 0x80090000u;
        c.V0 = psm.ReadU16(c.V0 + 0x7408u);
        c.V0 = c.V0 - 0xCu;
        psm.WriteU16(c.A0 + 0x24u, (ushort)c.V0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDummy_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Raises the halfword at +0x2C from 0 to 1; once it is nonzero, nothing changes.
        c.V0 = psm.ReadU16(c.A0 + 0x2Cu);
        if (c.V0 == 0x0u)
        {
            c.V0 = psm.ReadU16(c.A0 + 0x2Cu);
            c.V0 = c.V0 + 0x1u;
            psm.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_np3(CpuContext c, IMemory m)
    {
        PSMemory psm = (PSMemory)m;
        // Walks a path from the entity's +0x2/+0x6 point using A1 pairs of halfword offsets read
        // from A0. It returns 2 when a probe stops the path and 0 otherwise, including when the
        // count is not positive.
        c.SP -= 0x58u;
        psm.WriteU32(c.SP + 0x50u, c.RA);
        psm.WriteU32(c.SP + 0x4Cu, c.S5);
        psm.WriteU32(c.SP + 0x48u, c.S4);
        psm.WriteU32(c.SP + 0x44u, c.S3);
        psm.WriteU32(c.SP + 0x40u, c.S2);
        psm.WriteU32(c.SP + 0x3Cu, c.S1);
        psm.WriteU32(c.SP + 0x38u, c.S0);
        c.V0 = c.A1;
        c.A1 = 0x80070000u;
        c.A1 = psm.ReadU32(c.A1 - 0x3C48u);
        c.S4 = psm.ReadU32(c.A1 + 0x0008u);
        // A zero +0x8 word skips probing altogether. Otherwise the word's sign decides whether
        // each x offset is added or subtracted.
        if (c.S4 == 0u)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = psm.ReadU16(c.A1 + 0x0002u);
            c.S3 = psm.ReadU16(c.A1 + 0x0006u);
            bool blocked = false;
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
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if ((int)c.S4 < 0)
                    {
                        // Offsets accumulate from the previous point. With x = 100, a positive
                        // +0x8 word and offsets (4, 0), (4, 0), the probes land at x = 96 and then
                        // x = 92.
                        c.V0 = psm.ReadU16(c.S0 + 0x0000u);
                        c.S0 += 0x0002u;
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = psm.ReadU16(c.S0 + 0x0000u);
                        c.S0 += 0x0002u;
                        c.V0 = c.S1 - c.V0;
                    }

                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // The routine whose address is held at 0x80040000 - 0x3844 receives the point
                    // in A0/A1, a buffer at SP + 0x10 in A2, and 0 in A3.
                    c.A2 = c.SP + 0x0010u;
                    c.A3 = 0u;
                    c.A1 = psm.ReadU16(c.S0 + 0x0000u);
                    c.V0 = 0x80040000u;
                    c.V0 = psm.ReadU32(c.V0 - 0x3844u);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2149307320u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = psm.ReadU32(c.SP + 0x10u);
                    // If bit 0x2 is clear, the path continues. If bit 0x2 is set and bit 0x8000 is
                    // clear, the function returns 2. If both are set, only the first pair passes,
                    // and a later pair returns 2.
                    c.V0 = c.V1 & 0x00000002u;
                    if (c.V0 == 0u)
                    {
                        c.S0 += 0x0002u;
                        c.V0 = c.S2 + 1u;
                    }
                    else
                    {
                        c.S0 += 0x0002u;
                        c.V0 = c.V1 & 0x00008000u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S2 << 16;
                            blocked = true;
                        }
                        else
                        {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S2 + 1u;
                            }
                            else
                            {
                                c.V0 = c.S2 + 1u;
                                blocked = true;
                            }
                        }
                        if (blocked)
                        {
                            c.V0 = 0x2u;
                            break;
                        }
                    }

                    c.S2 = c.V0;
                    c.V0 <<= 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < (int)c.S5 ? 1u : 0u;
                }
                while (c.V0 != 0u);
            }
            if (!blocked)
            {
                c.V0 = 0u;
            }
        }
        c.RA = psm.ReadU32(c.SP + 0x50u);
        c.S5 = psm.ReadU32(c.SP + 0x4Cu);
        c.S4 = psm.ReadU32(c.SP + 0x48u);
        c.S3 = psm.ReadU32(c.SP + 0x44u);
        c.S2 = psm.ReadU32(c.SP + 0x40u);
        c.S1 = psm.ReadU32(c.SP + 0x3Cu);
        c.S0 = psm.ReadU32(c.SP + 0x38u);
        c.SP += 0x58u;
    }
}
