/*
 * Record-handling routines run on an emulated MIPS register file (CpuContext) over PSMemory.
 * Arguments arrive in A0–A3 and results leave in V0. Callee-saved registers and RA are spilled to
 * a frame carved from SP and restored on exit. Many routines act on the record whose address is
 * stored in the global word at 0x8006C3B8 (0x80070000 plus 0xFFFFC3B8 in 32-bit wraparound). They
 * read its coordinates at +2 and +6 and write fields such as +0x8/+0xC and +0x2C/+0x2E. The angle
 * helpers feed coordinate differences to ratan2, and two stepping helpers move a value toward a
 * target by a bounded step.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocEntity_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x18U;
        ps.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A0;
        c.V0 = (c.S0 < c.A1) ? 1U : 0U;
        if (c.V0 == 0)
        {
            // RA is saved in both branches because the loop may call DestroyEntity_rcat, which
            // overwrites RA.
            ps.WriteU32(c.SP + 0x14U, c.RA);
        }
        else
        {
            ps.WriteU32(c.SP + 0x14U, c.RA);
            do
            {
                // Interrupts are polled once per scanned record, so a long scan still lets them be
                // serviced.
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S0 + 0x26U);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801B7C08U;
                    DestroyEntity_rcat(c, m);
                    // V0 is reloaded from S0 after the call because the callee may clobber V0. S0
                    // is callee-saved, so it still holds the found record.
                    c.V0 = c.S0;
                    goto L_80074370;
                }
                c.S0 += 0xBCU;
                c.V0 = (c.S0 < c.A1) ? 1U : 0U;
            } while (c.V0 != 0);
        }
        // This is reached only when the range is empty or exhausted, so 0 means no free record.
        c.V0 = 0U;
    L_80074370:
        c.RA = ps.ReadU32(c.SP + 0x14U);
        c.S0 = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSineScaled_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.A0 = (uint)(c.A0 & 0xFFU);
        c.A0 = (uint)(c.A0 << 1);
        c.At = 0x80180000U;
        c.At += c.A0;
        c.V0 = (uint)(short)ps.ReadU16(c.At + 0x1968U);
        // This shift pair sign-extends the low halfword, so 0xFFFF acts as -1 in the multiply.
        c.A1 = (uint)(c.A1 << 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        long dlo = (long)((int)c.V0) * (long)((int)c.A1);
        c.LO = (uint)dlo;
        c.HI = (uint)(dlo >> 32);
        c.V0 = c.LO;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSine_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.A0 = (uint)(c.A0 & 0xFFU);
        c.A0 = (uint)(c.A0 << 1);
        c.At = 0x80180000U;
        c.At += c.A0;
        c.V0 = (uint)(short)ps.ReadU16(c.At + 0x1968U);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x20U;
        ps.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A0;
        c.A0 = (uint)(c.S0 & 0xFFU);
        ps.WriteU32(c.SP + 0x14U, c.S1);
        // The scale is kept sign-extended in S1 because GetSineScaled_rcat overwrites A1 and the
        // value is needed for the second call.
        c.S1 = (uint)(c.A1 << 16);
        c.S1 = (uint)((int)c.S1 >> 16);
        ps.WriteU32(c.SP + 0x18U, c.RA);
        c.A1 = c.S1;
        c.RA = 0x801B7CA8U;
        GetSineScaled_rcat(c, m);
        c.S0 -= 0x40U;
        c.A0 = (uint)(c.S0 & 0xFFU);
        c.V1 = 0x80070000U;
        // The global record pointer is read after each call rather than held across it.
        c.V1 = ps.ReadU32(c.V1 + 0xFFFFC3B8U);
        c.A1 = c.S1;
        ps.WriteU32(c.V1 + 0x8U, c.V0);
        c.RA = 0x801B7CC4U;
        GetSineScaled_rcat(c, m);
        c.V1 = 0x80070000U;
        c.V1 = ps.ReadU32(c.V1 + 0xFFFFC3B8U);
        ps.WriteU32(c.V1 + 0xCU, c.V0);
        c.RA = ps.ReadU32(c.SP + 0x18U);
        c.S1 = ps.ReadU32(c.SP + 0x14U);
        c.S0 = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x20U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x18U;
        ps.WriteU32(c.SP + 0x10U, c.RA);
        c.A1 = (uint)(c.A1 << 16);
        c.V0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801B7D08U;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = (uint)(c.V0 + 0x40U);
        c.V0 = (uint)(c.V0 & 0xFFU);
        c.RA = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x18U;
        ps.WriteU32(c.SP + 0x10U, c.RA);
        c.V0 = ps.ReadU16(c.A1 + 2U);
        c.A2 = ps.ReadU16(c.A0 + 2U);
        c.A1 = ps.ReadU16(c.A1 + 6U);
        c.V1 = ps.ReadU16(c.A0 + 6U);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = (uint)(c.V0 << 16);
        c.A1 = (uint)(c.A1 << 16);
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B7D58U;
        Ratan2Shifted_rcat(c, m);
        c.V0 = (uint)(c.V0 & 0xFFU);
        c.RA = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.V0 = 0x80070000U;
        c.V0 = ps.ReadU32(c.V0 + 0xFFFFC3B8U);
        c.SP -= 0x18U;
        ps.WriteU32(c.SP + 0x10U, c.RA);
        c.V1 = ps.ReadU16(c.V0 + 2U);
        c.V0 = ps.ReadU16(c.V0 + 6U);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = (uint)(c.A0 << 16);
        c.A1 = (uint)(c.A1 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B7DA0U;
        Ratan2Shifted_rcat(c, m);
        c.V0 = (uint)(c.V0 & 0xFFU);
        c.RA = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_rcat(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Shifting left by 24 places bit 7 of the difference in the sign bit, so the difference is
        // treated as a signed byte. A negative difference is negated to get its magnitude.
        c.V0 = (uint)(c.A2 << 24);
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.A2;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0U - c.A2;
            goto L_80073B60;
        }
        c.V0 = c.A1;
    L_80073B60:
        c.V1 = (uint)(c.V0 & 0xFFU);
        c.V0 = (uint)(c.A0 & 0xFFU);
        // Example: step 5, current 10, target 30 gives a distance of 20, and 5 < 20, so the result
        // is 15. Current 10, target 2 gives a difference of -8 and a magnitude of 8, so the result
        // is 5. With step 10 the target 2 is returned.
        c.V0 = (c.V0 < c.V1) ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.A1 << 24);
        }
        else
        {
            c.V0 = (uint)(c.A1 << 24);
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = (uint)(c.V0 & 0xFFU);
            return;
        }
        c.V0 = (uint)(c.T0 & 0xFFU);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x20U;
        ps.WriteU32(c.SP + 0x10U, c.S0);
        c.S0 = c.A1;
        ps.WriteU32(c.SP + 0x14U, c.S1);
        c.S1 = c.A0 & 0xFFFFU;
        ps.WriteU32(c.SP + 0x18U, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801B7E2CU;
        SoTN_main.rcos(c, m);
        // S0 holds the sign-extended scale across both calls, and S1 holds the angle, because rcos
        // and rsin may overwrite argument registers.
        c.S0 = (uint)((int)(c.S0 << 16) >> 16);
        long dlo = (long)((int)c.V0) * (long)((int)c.S0);
        c.LO = (uint)dlo;
        c.HI = (uint)(dlo >> 32);
        c.V1 = 0x80070000U;
        c.V1 = ps.ReadU32(c.V1 + 0xFFFFC3B8U);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            // Adding 15 before the arithmetic shift of a negative product makes the division by 16
            // truncate toward zero. Example: -33 becomes -18 and then -2, whereas -33 >> 4 alone
            // gives -3.
            c.V0 = (uint)(c.V0 + 0xFU);
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        ps.WriteU32(c.V1 + 0x8U, c.V0);
        c.RA = 0x801B7E5CU;
        SoTN_main.rsin(c, m);
        long dlo2 = (long)((int)c.V0) * (long)((int)c.S0);
        c.LO = (uint)dlo2;
        c.HI = (uint)(dlo2 >> 32);
        c.V1 = 0x80070000U;
        c.V1 = ps.ReadU32(c.V1 + 0xFFFFC3B8U);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = (uint)(c.V0 + 0xFU);
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        ps.WriteU32(c.V1 + 0xCU, c.V0);
        c.RA = ps.ReadU32(c.SP + 0x18U);
        c.S1 = ps.ReadU32(c.SP + 0x14U);
        c.S0 = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x20U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x18U;
        ps.WriteU32(c.SP + 0x10U, c.RA);
        c.A1 = (uint)(c.A1 << 16);
        c.V0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801B7EB4U;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)(c.V0 & 0xFFFFU);
        c.RA = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x18U;
        ps.WriteU32(c.SP + 0x10U, c.RA);
        c.A2 = (uint)(short)ps.ReadU16(c.A1 + 2U);
        c.V1 = (uint)(short)ps.ReadU16(c.A1 + 6U);
        c.V0 = (uint)(short)ps.ReadU16(c.A0 + 6U);
        c.A1 = (uint)(short)ps.ReadU16(c.A0 + 2U);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x801B7EECU;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)(c.V0 & 0xFFFFU);
        c.RA = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU32(c.V0 + 0xFFFFC3B8U);
        c.SP -= 0x18;
        ps.WriteU32(c.SP + 0x10U, c.RA);
        c.V1 = ps.ReadU16(c.V0 + 2U);
        c.A2 = ps.ReadU16(c.V0 + 6U);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = (uint)(c.A0 << 16);
        c.V0 = (uint)(c.V0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801B7F34U;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)(c.V0 & 0xFFFFU);
        c.RA = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_rcat(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 0x800U;
        if (c.V0 == 0U)
        {
            c.A1 = c.A2;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0x800U;
            // When bit 0x800 is set, the distance is measured the other way round a 0x1000 circle.
            // Example: current 0x100 and target 0x80 give a difference of 0xFFFFFF80. (0x800 -
            // diff) & 0x7FF is 0x80, so step 0x10 yields 0xF0. A difference of 0x900 gives a
            // distance of 0x700.
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 0x7FFU;
            goto L_80073C38;
        }
        c.V0 = c.A1;
    L_80073C38:
        c.V1 = (uint)(c.V0 & 0xFFFFU);
        c.V0 = (uint)(c.A0 & 0xFFFFU);
        c.V0 = (c.V0 < c.V1) ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.A1 & 0x800U);
        }
        else
        {
            c.V0 = (uint)(c.A1 & 0x800U);
            if (c.V0 == 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 0xFFFFU;
            return;
        }
        c.V0 = (uint)(c.T0 & 0xFFFFU);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStep_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.V0 = 0x80070000U;
        c.V0 = ps.ReadU32(c.V0 + 0xFFFFC3B8U);
        c.A0 = c.A0 & 0xFFU;
        ps.WriteU16(c.V0 + 0x2CU, (ushort)c.A0);
        ps.WriteU16(c.V0 + 0x2EU, 0);
        ps.WriteU16(c.V0 + 0x50U, 0);
        ps.WriteU16(c.V0 + 0x52U, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSubStep_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.V0 = 0x80070000U;
        c.V0 = ps.ReadU32(c.V0 + 0xFFFFC3B8U);
        c.A0 = c.A0 & 0xFFU;
        ps.WriteU16(c.V0 + 0x2EU, (ushort)c.A0);
        ps.WriteU16(c.V0 + 0x50U, 0);
        ps.WriteU16(c.V0 + 0x52U, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x18U;
        ps.WriteU32(c.SP + 0x10U, c.S0);
        // A0 is kept in S0 because the call may overwrite argument registers.
        c.S0 = c.A0;
        c.A0 = c.A1 & 0xFFFFU;
        if (c.A0 == 0U)
        {
            ps.WriteU32(c.SP + 0x14U, c.RA);
        }
        else
        {
            ps.WriteU32(c.SP + 0x14U, c.RA);
            c.RA = 0x801B8004U;
            PlaySfxPositional_rcat(c, m);
        }
        c.V1 = c.S0 & 0xFFFFU;
        c.V0 = 0xFFU;
        if (c.V1 != c.V0)
        {
            c.V0 = 2U;
        }
        else
        {
            c.V0 = 2U;
            c.A0 = 0x80070000U;
            c.A0 = ps.ReadU32(c.A0 + 0xFFFFC3B8U);
            c.RA = 0x801B8024U;
            DestroyEntity_rcat(c, m);
            goto L_800739C4;
        }
        c.V1 = 0x80070000U;
        c.V1 = ps.ReadU32(c.V1 + 0xFFFFC3B8U);
        ps.WriteU8(c.V1 + 0x19U, 0);
        c.A0 = 0x80070000U;
        c.A0 = ps.ReadU32(c.A0 + 0xFFFFC3B8U);
        // A nonzero +0x26 makes AllocEntity_rcat skip this record while scanning.
        ps.WriteU16(c.V1 + 0x26U, (ushort)c.V0);
        c.V0 = 0x801C0000U;
        c.V0 = c.V0 - 0x6A04U;
        ps.WriteU32(c.V1 + 0x28U, c.V0);
        ps.WriteU16(c.V1 + 0x30U, (ushort)c.S0);
        ps.WriteU16(c.V1 + 0x56U, 0);
        ps.WriteU16(c.A0 + 0x2CU, 0);
        ps.WriteU16(c.A0 + 0x2EU, 0);
    L_800739C4:
        c.RA = ps.ReadU32(c.SP + 0x14U);
        c.S0 = ps.ReadU32(c.SP + 0x10U);
        c.SP += 0x18U;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeEntity_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.A1 = 0x80070000U;
        c.A1 = ps.ReadU32(c.A1 + 0xFFFFC3B8U);
        c.V0 = ps.ReadU16(c.A0 + 0x0U);
        c.A0 = c.A0 + 2U;
        ps.WriteU16(c.A1 + 0x54U, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.A0 + 0x0U);
        c.A0 = c.A0 + 2U;
        ps.WriteU16(c.A1 + 0x56U, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.A0 + 0x0U);
        c.A0 = c.A0 + 2U;
        ps.WriteU16(c.A1 + 0x5AU, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.A0 + 0x0U);
        ps.WriteU16(c.A1 + 0x16U, (ushort)c.V0);
        c.V1 = ps.ReadU16(c.A0 + 0x2U);
        // The index is multiplied by 40 as ((i << 2) + i) << 3. Example: index 3 selects byte
        // offset 120.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.A1 + 0x3AU, (ushort)c.V1);
        c.V1 = 0x80040000U;
        c.V1 = ps.ReadU32(c.V1 + 0xFFFFC808U);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = ps.ReadU16(c.V0 + 0x4U);
        ps.WriteU16(c.A1 + 0x3EU, (ushort)c.V1);
        c.V1 = ps.ReadU16(c.V0 + 0x6U);
        ps.WriteU16(c.A1 + 0x40U, (ushort)c.V1);
        c.V1 = ps.ReadU16(c.V0 + 0x8U);
        ps.WriteU16(c.A1 + 0x42U, (ushort)c.V1);
        c.V1 = ps.ReadU16(c.V0 + 0xCU);
        ps.WriteU16(c.A1 + 0x3CU, (ushort)c.V1);
        c.V1 = ps.ReadU8(c.V0 + 0x22U);
        ps.WriteU8(c.A1 + 0x46U, (byte)c.V1);
        c.A0 = 0x80070000U;
        // The global pointer is read again, but no call intervenes, so it names the same record as
        // A1.
        c.A0 = ps.ReadU32(c.A0 + 0xFFFFC3B8U);
        c.V1 = ps.ReadU8(c.V0 + 0x23U);
        ps.WriteU8(c.A0 + 0x47U, (byte)c.V1);
        c.A0 = 0x80070000U;
        c.A0 = ps.ReadU32(c.A0 + 0xFFFFC3B8U);
        c.V0 = ps.ReadU32(c.V0 + 0x24U);
        ps.WriteU32(c.A0 + 0x34U, c.V0);
        c.V0 = ps.ReadU16(c.A0 + 0x2CU);
        c.V1 = ps.ReadU16(c.A0 + 0x24U);
        ps.WriteU16(c.A0 + 0x10U, 0);
        ps.WriteU16(c.A0 + 0x12U, 0);
        ps.WriteU16(c.A0 + 0x2EU, 0);
        // +0x2C is incremented, counting up from its previous value.
        c.V0 = c.V0 + 1U;
        if (c.V1 != 0)
        {
            ps.WriteU16(c.A0 + 0x2CU, (ushort)c.V0);
        }
        else
        {
            ps.WriteU16(c.A0 + 0x2CU, (ushort)c.V0);
            c.V0 = 0x80090000U;
            // This runs only when +0x24 is still zero: it is initialised from the u16 at
            // 0x80097408 minus 12.
            c.V0 = ps.ReadU16(c.V0 + 0x7408U);
            c.V0 = c.V0 - 0xCU;
            ps.WriteU16(c.A0 + 0x24U, (ushort)c.V0);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDummy_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.V0 = ps.ReadU16(c.A0 + 0x2CU);
        if (c.V0 == 0)
        {
            c.V0 = ps.ReadU16(c.A0 + 0x2CU);
            c.V0 = c.V0 + 1U;
            ps.WriteU16(c.A0 + 0x2CU, (ushort)c.V0);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_rcat(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000U;
        c.A1 = ps.ReadU32(c.A1 + 0xFFFFC3B8U);
        c.SP -= 0x58U;
        ps.WriteU32(c.SP + 0x50U, c.RA);
        ps.WriteU32(c.SP + 0x4CU, c.S5);
        ps.WriteU32(c.SP + 0x48U, c.S4);
        ps.WriteU32(c.SP + 0x44U, c.S3);
        ps.WriteU32(c.SP + 0x40U, c.S2);
        ps.WriteU32(c.SP + 0x3CU, c.S1);
        ps.WriteU32(c.SP + 0x38U, c.S0);
        c.S4 = ps.ReadU32(c.A1 + 0x8U);
        if (c.S4 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = ps.ReadU16(c.A1 + 0x2U);
            c.S3 = ps.ReadU16(c.A1 + 0x6U);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.S5 = c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    if ((int)c.S4 < 0)
                    {
                        c.V0 = ps.ReadU16(c.S0 + 0x0U);
                        c.S0 = c.S0 + 2U;
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = ps.ReadU16(c.S0 + 0x0U);
                        c.S0 = c.S0 + 2U;
                        c.V0 = c.S1 - c.V0;
                    }
                    // S1 and S3 are running totals, not per-pair offsets. Example: with +2=100,
                    // +6=50, positive +0x8 and a pair (8, 4), the first probe is (92, 54).
                    c.S1 = c.V0;
                    c.A0 = (uint)(c.S1 << 16);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // The probe receives the signed 16-bit position in A0/A1, a result buffer at
                    // SP+0x10 in A2, and 0 in A3. It reports through the u32 it writes to that
                    // buffer.
                    c.A2 = c.SP + 0x10U;
                    c.A3 = 0U;
                    c.A1 = ps.ReadU16(c.S0 + 0x0U);
                    c.V0 = 0x80040000U;
                    c.V0 = ps.ReadU32(c.V0 + 0xFFFFC7BCU);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = (uint)(c.A1 << 16);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801B824CU;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = ps.ReadU32(c.SP + 0x10U);
                    // A result with bit 0x2 set ends the walk with V0=2. The exception is a result
                    // that also has bit 0x8000 set on the first pair (S2 == 0): that one is
                    // ignored and the walk continues.
                    c.V0 = c.V1 & 0x2U;
                    if (c.V0 == 0)
                    {
                        // The cursor advances past the second halfword, so each pair consumes four
                        // bytes.
                        c.S0 = c.S0 + 2U;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2U;
                        c.V0 = c.V1 & 0x8000U;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S2 << 16;
                        }
                        else
                        {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 + 1U;
                                goto L_80072C70;
                            }
                            c.V0 = c.S2 + 1U;
                        }
                        c.V0 = 2U;
                        goto L_80072C74;
                    }
                    c.V0 = c.S2 + 1U;
                L_80072C70:
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The counter is compared as a signed 16-bit value against the count saved in
                    // S5.
                    c.V0 = ((int)c.V0 < (int)c.S5) ? 1U : 0U;
                } while (c.V0 != 0);
            }
            // The walk finished without a hit, so V0 is 0.
            c.V0 = 0;
        }
    L_80072C74:
        c.RA = ps.ReadU32(c.SP + 0x50U);
        c.S5 = ps.ReadU32(c.SP + 0x4CU);
        c.S4 = ps.ReadU32(c.SP + 0x48U);
        c.S3 = ps.ReadU32(c.SP + 0x44U);
        c.S2 = ps.ReadU32(c.SP + 0x40U);
        c.S1 = ps.ReadU32(c.SP + 0x3CU);
        c.S0 = ps.ReadU32(c.SP + 0x38U);
        c.SP += 0x58U;
    }
}
