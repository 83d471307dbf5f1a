/*
 * Helper routines that work on emulated CPU registers in CpuContext and on PSMemory. Arguments
 * arrive in A0–A3 and results leave in V0, and methods that call others first save RA and any S
 * registers in a frame cut from SP, then restore them before returning. Many of them load a
 * pointer from 0x80070000 - 15432 and read or write fixed offsets of the structure it points to,
 * where offsets +2 and +6 act as X and Y. The angle helpers feed coordinate differences to ratan2
 * or the trig functions. A slot scanner steps through 188-byte records, and a probe routine walks
 * offset pairs through a function pointer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_rchi
{
    /// <summary>
    /// Scans records from A0 up to A1 (exclusive) in 188-byte steps and returns the first one whose
    /// halfword at +38 is zero, or 0 if none is free. For example, A0 = base and A1 = base + 376
    /// checks exactly two records. If A0 &gt;= A1 on entry, no record is checked and the result is
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_AllocEntity(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // The frame keeps S0 at +16 and RA at +20. Both branches below store RA, so the shared
        // exit can always reload it.
        c.SP -= 24;
        memory.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        c.V0 = ((c.S0 < c.A1) ? 1u : 0u);
        if (c.V0 == 0)
        {
            memory.WriteU32((c.SP + 20), c.RA);
        }
        else
        {
            memory.WriteU32((c.SP + 20), c.RA);
            do
            {
                // Polls interrupts on every pass so a long scan still services pending work.
                Interrupts.Poll(c, memory);
                c.V0 = memory.ReadU16((c.S0 + 38));
                if (c.V0 == 0)
                {
                    // The free record is passed to DestroyEntity_rchi before it is returned, so
                    // the caller gets it freshly reset.
                    c.A0 = c.S0;
                    c.RA = 0x8019E8AC;
                    DestroyEntity_rchi(c, memory);
                    // Sets V0 after the call so the record address, not the callee's V0, is
                    // returned.
                    c.V0 = c.S0;
                    goto label;
                }
                c.S0 += 188;
                c.V0 = ((c.S0 < c.A1) ? 1u : 0u);
            }
            while (c.V0 != 0);
        }
        // Reached when no record in range had a zero halfword at +38.
        c.V0 = 0;
    label:
        c.RA = memory.ReadU32((c.SP + 20));
        c.S0 = memory.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Looks up a signed halfword at table 0x80180000 + 3360 + 2 × (A0 &amp; 0xFF) and multiplies
    /// it by A1 sign-extended from 16 bits. For example, A0 = 0x140 uses index 0x40 (byte offset
    /// 0x80), and A1 = 0x0001FFFF acts as -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019E8DC_rchi(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A0 &= 0xFF;
        c.A0 <<= 1;
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = (uint)(short)memory.ReadU16(c.At + 3360);
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        // The full 64-bit product is split into HI and LO as a multiply instruction would, and V0
        // keeps only the low 32 bits.
        long result = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)result;
        c.HI = (uint)(result >> 32);
        c.V0 = c.LO;
    }

    /// <summary>
    /// Same table lookup as the multiplying variant, returning the sign-extended entry with no
    /// scaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019E908(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A0 &= 0xFF;
        c.A0 <<= 1;
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = (uint)(short)memory.ReadU16(c.At + 3360);
    }

    /// <summary>
    /// Calls the routine at 0x8019E8DC twice with the same 16-bit signed magnitude. The first call
    /// uses angle A0 &amp; 0xFF and its result goes to offset +8 of the structure behind 0x80070000
    /// - 15432. The second uses the angle minus 64 and its result goes to +12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 32;
        memory.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 0xFF;
        memory.WriteU32((c.SP + 20), c.S1);
        // Keeps A1 sign-extended from its low 16 bits in S1 so that both calls receive the same
        // magnitude.
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        memory.WriteU32((c.SP + 24), c.RA);
        c.A1 = c.S1;
        c.RA = 0x8019E94C;
        Dispatcher.Call(c, memory, 0x8019E8DC);
        // The angle is kept to a byte after subtracting 64. For example, 0x10 becomes 0xD0.
        c.S0 -= 64;
        c.A0 = c.S0 & 0xFF;
        c.V1 = 0x80070000;
        // The pointer is loaded again after each call instead of being cached across it.
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.A1 = (uint)c.S1;
        memory.WriteU32((c.V1 + 8), c.V0);
        c.RA = 0x8019E968;
        Dispatcher.Call(c, memory, 0x8019E8DC);
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        memory.WriteU32((c.V1 + 12), c.V0);
        c.RA = memory.ReadU32((c.SP + 24));
        c.S1 = memory.ReadU32((c.SP + 20));
        c.S0 = memory.ReadU32((c.SP + 16));
        c.SP += 32;
    }

    /// <summary>
    /// Sign-extends both arguments to 16 bits and passes them to ratan2 in swapped order, so ratan2
    /// receives (old A1, old A0). The result is then reduced to a byte angle: arithmetic shift
    /// right by 4, add 64, mask to 0xFF. For example, 1024 becomes 64 + 64 = 128, and -1024 becomes
    /// -64 + 64 = 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_Ratan2Shifted(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32((c.SP + 16), c.RA);
        c.A1 <<= 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x8019E9AC;
        ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 += 64;
        c.V0 &= 0xFF;
        c.RA = memory.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Computes the difference from record A0 to record A1 at +2 and +6, each wrapped to a signed
    /// 16-bit value. These go to RCHI_Ratan2Shifted as (dx, dy), which then hands ratan2 (dy, dx).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32((c.SP + 16), c.RA);
        c.V0 = memory.ReadU16((c.A1 + 2));
        c.A2 = memory.ReadU16((c.A0 + 2));
        c.A1 = memory.ReadU16((c.A1 + 6));
        c.V1 = memory.ReadU16((c.A0 + 6));
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 <<= 16;
        c.A1 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8019E9FC;
        RCHI_Ratan2Shifted(c, m);
        c.V0 &= 0xFF;
        c.RA = memory.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Subtracts the +2 and +6 halfwords of the structure behind 0x80070000 - 15432 from the point
    /// (A0, A1). The 16-bit signed differences then go through RCHI_Ratan2Shifted, giving the byte
    /// angle from that structure to the point.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.SP -= 24;
        memory.WriteU32((c.SP + 16), c.RA);
        c.V1 = memory.ReadU16((c.V0 + 2));
        c.V0 = memory.ReadU16((c.V0 + 6));
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 <<= 16;
        c.A1 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8019EA44;
        RCHI_Ratan2Shifted(c, m);
        c.V0 &= 0xFF;
        c.RA = memory.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Moves byte value A1 toward byte target A2 by at most A0 on a wrapping 0–255 circle. The
    /// direction comes from bit 7 of A2 - A1, read as a signed byte. If the step is smaller than
    /// the byte distance, the result is A1 ± A0; otherwise it is the target. For example, current
    /// 0xF0, target 0x10 and step 8 give a difference of 0x20 (positive) and a result of 0xF8. A
    /// step of 40 returns 0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_AdjustValueWithinThreshold(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Shifting left by 24 moves bit 7 of the difference into the sign bit for the test that
        // follows.
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0 - c.A2;
        }
        // Only the low byte of the difference, or of its negation, is compared with the step.
        c.V1 = c.V0 & 0xFF;
        c.V0 = c.A0 & 0xFF;
        c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.V0 = c.A1 << 24;
        }
        else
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
        c.V0 = c.T0 & 0xFF;
    }

    /// <summary>
    /// Scales rcos and rsin of the 16-bit angle in A0 by the signed 16-bit value in A1 and divides
    /// each product by 16. The results go to offsets +8 (cosine) and +12 (sine) of the structure
    /// behind 0x80070000 - 15432.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_UnkEntityFunc0(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 32;
        memory.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A1;
        memory.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A0 & 0xFFFF;
        memory.WriteU32((c.SP + 24), c.RA);
        c.A0 = c.S1;
        c.RA = 0x8019EAD0;
        rcos(c, m);
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        long result = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)result;
        c.HI = (uint)(result >> 32);
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.V0 = c.LO;
        // Adding 15 to negative products before the arithmetic shift makes the division by 16
        // truncate toward zero. For example, -17 becomes -2 >> 4 = -1, not -2.
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        memory.WriteU32((c.V1 + 8), c.V0);
        c.RA = 0x8019EB00;
        rsin(c, m);
        // S0 still holds the sign-extended magnitude because S registers survive the calls.
        long result2 = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)result2;
        c.HI = (uint)(result2 >> 32);
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        memory.WriteU32((c.V1 + 12), c.V0);
        c.RA = memory.ReadU32((c.SP + 24));
        c.S1 = memory.ReadU32((c.SP + 20));
        c.S0 = memory.ReadU32((c.SP + 16));
        c.SP += 32;
    }

    /// <summary>
    /// Sign-extends both arguments and calls ratan2 with them swapped, like RCHI_Ratan2Shifted, but
    /// returns the raw result masked to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_Ratan2(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32((c.SP + 16), c.RA);
        c.A1 <<= 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x8019EB58;
        ratan2(c, m);
        c.V0 &= 0xFFFF;
        c.RA = memory.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Reads signed +2 and +6 halfwords of records A0 and A1 and calls ratan2(B.y - A.y, B.x -
    /// A.x). The differences are formed from sign-extended values and are not wrapped to 16 bits,
    /// unlike the shifted variant.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_GetAngleBetweenEntities(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32((c.SP + 16), c.RA);
        c.A2 = (uint)(short)memory.ReadU16((c.A1 + 2));
        c.V1 = (uint)(short)memory.ReadU16((c.A1 + 6));
        c.V0 = (uint)(short)memory.ReadU16((c.A0 + 6));
        c.A1 = (uint)(short)memory.ReadU16((c.A0 + 2));
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x8019EB90;
        ratan2(c, m);
        c.V0 &= 0xFFFF;
        c.RA = memory.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Calls ratan2 with the offset of point (A0, A1) from the +2 and +6 halfwords of the structure
    /// behind 0x80070000 - 15432. Y is passed first and each difference is wrapped to signed 16
    /// bits; the result keeps 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_GetAnglePointToEntity(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.SP -= 24;
        memory.WriteU32((c.SP + 16), c.RA);
        c.V1 = memory.ReadU16((c.V0 + 2));
        c.A2 = memory.ReadU16((c.V0 + 6));
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 <<= 16;
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x8019EBD8;
        ratan2(c, m);
        c.V0 &= 0xFFFF;
        c.RA = memory.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Moves A1 toward target A2 by at most A0 on a 12-bit angle circle. Bit 0x800 of A2 - A1 picks
    /// the direction. When that bit is set, the distance compared is (0x800 - diff) &amp; 0x7FF.
    /// For example, current 0x100, target 0x300 and step 0x80 give a difference of 0x200 with the
    /// bit clear and a result of 0x180. A step of 0x200 or more returns 0x300.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_GetNormalizedAngle(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 0x800;
        if (c.V0 == 0)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0x800;
            c.V0 = c.V0 - c.A2;
            c.V0 &= 0x7FF;
        }
        // Step and distance are compared as unsigned 16-bit values.
        c.V1 = c.V0 & 0xFFFF;
        c.V0 = c.A0 & 0xFFFF;
        c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.V0 = c.A1 & 0x800;
        }
        else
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
    /// Stores A0 &amp; 0xFF in halfword +44 of the structure behind 0x80070000 - 15432 and clears
    /// halfwords +46, +80 and +82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019EC4C(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.A0 &= 0xFF;
        memory.WriteU16((c.V0 + 44), (ushort)c.A0);
        memory.WriteU16((c.V0 + 46), (ushort)0);
        memory.WriteU16((c.V0 + 80), (ushort)0);
        memory.WriteU16((c.V0 + 82), (ushort)0);
    }

    /// <summary>
    /// Like the routine above, but writes A0 &amp; 0xFF to +46 and leaves +44 as it was, still
    /// clearing +80 and +82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019EC6C(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.A0 &= 0xFF;
        memory.WriteU16((c.V0 + 46), (ushort)c.A0);
        memory.WriteU16((c.V0 + 80), (ushort)0);
        memory.WriteU16((c.V0 + 82), (ushort)0);
    }

    /// <summary>
    /// If A1's low 16 bits are nonzero, RCHI_PlaySfxPositional is called with them. If A0's low 16
    /// bits equal 0xFF, the structure behind 0x80070000 - 15432 is destroyed and nothing else is
    /// written. Otherwise that structure is set up: byte +25 is cleared, +38 is set to 2, +40 to
    /// 0x801A02A0 and +48 to A0. Halfwords +86, +44 and +46 are cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityExplosionSpawn(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 0xFFFF;
        if (c.A0 == 0)
        {
            memory.WriteU32((c.SP + 20), c.RA);
        }
        else
        {
            memory.WriteU32((c.SP + 20), c.RA);
            c.RA = 0x8019ECA8;
            RCHI_PlaySfxPositional(c, m);
        }
        // A0 is copied to S0 first so it survives the call above.
        c.V1 = c.S0 & 0xFFFF;
        c.V0 = 0xFF;
        if (c.V1 != c.V0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            c.A0 = 0x80070000;
            c.A0 = memory.ReadU32(c.A0 - 15432);
            c.RA = 0x8019ECC8;
            DestroyEntity_rchi(c, m);
            goto label_end;
        }
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        memory.WriteU8((c.V1 + 25), (byte)0);
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        memory.WriteU16((c.V1 + 38), (ushort)c.V0);
        c.V0 = 0x801A0000;
        c.V0 += 0x2A0;
        memory.WriteU32((c.V1 + 40), c.V0);
        memory.WriteU16((c.V1 + 48), (ushort)c.S0);
        memory.WriteU16((c.V1 + 86), (ushort)0);
        memory.WriteU16((c.A0 + 44), (ushort)0);
        memory.WriteU16((c.A0 + 46), (ushort)0);
    label_end:
        c.RA = memory.ReadU32((c.SP + 20));
        c.S0 = memory.ReadU32((c.SP + 16));
        c.SP += 24;
    }

    /// <summary>
    /// Reads five consecutive halfwords from A0 into the structure behind 0x80070000 - 15432: the
    /// first three go to +84, +86 and +90, the fourth to +22 and the fifth to +58. The fifth also
    /// indexes 40-byte records in a table whose base pointer is read from 0x80040000 - 14328.
    /// Fields of the chosen record are copied to +62, +64, +66, +60, +70, +71 and +52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_InitializeEntity(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = memory.ReadU32(c.A1 - 15432);
        c.V0 = memory.ReadU16((c.A0));
        c.A0 += 2;
        memory.WriteU16((c.A1 + 84), (ushort)c.V0);
        c.V0 = memory.ReadU16((c.A0));
        c.A0 += 2;
        memory.WriteU16((c.A1 + 86), (ushort)c.V0);
        c.V0 = memory.ReadU16((c.A0));
        c.A0 += 2;
        memory.WriteU16((c.A1 + 90), (ushort)c.V0);
        c.V0 = memory.ReadU16((c.A0));
        memory.WriteU16((c.A1 + 22), (ushort)c.V0);
        c.V1 = memory.ReadU16((c.A0 + 2));
        // 5 × index, shifted left by 3, gives 40 × index. For example, index 3 selects the record
        // at byte offset 120.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        memory.WriteU16((c.A1 + 58), (ushort)c.V1);
        c.V1 = 0x80040000;
        c.V1 = memory.ReadU32(c.V1 - 14328);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = memory.ReadU16((c.V0 + 4));
        memory.WriteU16((c.A1 + 62), (ushort)c.V1);
        c.V1 = memory.ReadU16((c.V0 + 6));
        memory.WriteU16((c.A1 + 64), (ushort)c.V1);
        c.V1 = memory.ReadU16((c.V0 + 8));
        memory.WriteU16((c.A1 + 66), (ushort)c.V1);
        c.V1 = memory.ReadU16((c.V0 + 12));
        memory.WriteU16((c.A1 + 60), (ushort)c.V1);
        c.V1 = memory.ReadU8((c.V0 + 34));
        memory.WriteU8((c.A1 + 70), (byte)c.V1);
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        c.V1 = memory.ReadU8((c.V0 + 35));
        memory.WriteU8((c.A0 + 71), (byte)c.V1);
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        c.V0 = memory.ReadU32((c.V0 + 36));
        memory.WriteU32((c.A0 + 52), c.V0);
        // Halfword +44 is read before +16, +18 and +46 are cleared and is then written back one
        // higher.
        c.V0 = memory.ReadU16((c.A0 + 44));
        c.V1 = memory.ReadU16((c.A0 + 36));
        memory.WriteU16((c.A0 + 16), (ushort)0);
        memory.WriteU16((c.A0 + 18), (ushort)0);
        memory.WriteU16((c.A0 + 46), (ushort)0);
        c.V0 = c.V0 + 1;
        // Only when halfword +36 was zero is it filled with the halfword at 0x80090000 + 29704
        // minus 12.
        if (c.V1 != 0)
        {
            memory.WriteU16((c.A0 + 44), (ushort)c.V0);
            return;
        }
        memory.WriteU16((c.A0 + 44), (ushort)c.V0);
        c.V0 = 0x80090000;
        c.V0 = memory.ReadU16(c.V0 + 29704);
        c.V0 = c.V0 - 12;
        memory.WriteU16((c.A0 + 36), (ushort)c.V0);
    }

    /// <summary>
    /// Raises halfword +44 of record A0 from 0 to 1 and leaves any nonzero value unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019EE18(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = memory.ReadU16((c.A0 + 44));
        if (c.V0 == 0)
        {
            c.V0 = memory.ReadU16((c.A0 + 44));
            c.V0 += 1;
            memory.WriteU16((c.A0 + 44), (ushort)c.V0);
        }
    }

    /// <summary>
    /// Starting from the +2 and +6 position of the structure behind 0x80070000 - 15432, walks A1
    /// entries of (dx, dy) halfwords at A0 and accumulates offsets. It calls the function pointer
    /// stored at 0x80040000 - 14404 at each point, with a result buffer at SP+16. It returns 2 when
    /// a probe reports flag 0x2, except for a first probe that also has 0x8000 set, and returns 0
    /// otherwise. It does not walk the list when the word at +8 is zero, and a count of zero or
    /// less makes no calls and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_UnkCollisionFunc(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = memory.ReadU32(c.A1 - 15432);
        c.SP -= 88;
        memory.WriteU32((c.SP + 80), c.RA);
        memory.WriteU32((c.SP + 76), c.S5);
        memory.WriteU32((c.SP + 72), c.S4);
        memory.WriteU32((c.SP + 68), c.S3);
        memory.WriteU32((c.SP + 64), c.S2);
        memory.WriteU32((c.SP + 60), c.S1);
        memory.WriteU32((c.SP + 56), c.S0);
        c.S4 = memory.ReadU32((c.A1 + 8));
        if (c.S4 == 0)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = memory.ReadU16((c.A1 + 2));
            c.S3 = memory.ReadU16((c.A1 + 6));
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
                    Interrupts.Poll(c, memory);
                    // The sign of the word at +8 chooses the X direction. When it is negative, dx
                    // is added; otherwise dx is subtracted. For example, with X = 100, a
                    // non-negative word and dx entries of 4, the probes fall at 96 and then 92.
                    if ((int)c.S4 < 0)
                    {
                        c.V0 = memory.ReadU16(c.S0);
                        c.S0 += 2;
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = memory.ReadU16(c.S0);
                        c.S0 += 2;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = (uint)(c.SP + 16);
                    c.A3 = 0;
                    // dy is read without advancing first, and the pointer moves past it only after
                    // the call, so each entry takes 4 bytes.
                    c.A1 = memory.ReadU16((c.S0));
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 14404);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x8019EEF0;
                    // Arguments are X and Y sign-extended to 16 bits, the buffer at SP+16 and 0.
                    // The callee's first result word decides the outcome.
                    Dispatcher.Call(c, memory, c.V0);
                    c.V1 = memory.ReadU32((c.SP + 16));
                    c.V0 = c.V1 & 0x2;
                    if (c.V0 == 0)
                    {
                        c.S0 += 2;
                    }
                    else
                    {
                        c.S0 += 2;
                        c.V0 = c.V1 & 0x8000;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S2 << 16;
                        }
                        else
                        {
                            // A hit with 0x8000 set is ignored only on iteration 0 and ends the
                            // walk with 2 on any later iteration.
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S2 + 1;
                                goto label_next;
                            }
                            c.V0 = c.S2 + 1;
                        }
                        c.V0 = 0x2;
                        goto label_end;
                    }
                    c.V0 = c.S2 + 1;
                label_next:
                    c.S2 = c.V0;
                    // The iteration counter is compared as a signed 16-bit value against the
                    // count.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (((int)c.V0 < (int)c.S5) ? 1u : 0u);
                }
                while (c.V0 != 0);
            }
            c.V0 = 0;
        }
    label_end:
        c.RA = memory.ReadU32((c.SP + 80));
        c.S5 = memory.ReadU32((c.SP + 76));
        c.S4 = memory.ReadU32((c.SP + 72));
        c.S3 = memory.ReadU32((c.SP + 68));
        c.S2 = memory.ReadU32((c.SP + 64));
        c.S1 = memory.ReadU32((c.SP + 60));
        c.S0 = memory.ReadU32((c.SP + 56));
        c.SP += 88;
    }
}
