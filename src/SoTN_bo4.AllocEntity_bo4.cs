using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocEntity_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Reserves a 24-byte frame and saves S0 and RA, because S0 serves as the scan cursor and
        // RA is overwritten before the call.
        c.SP -= 24;
        p.WriteU32(c.SP+16,c.S0);
        c.S0 = c.A0;
        // The comparison is unsigned, so the scan runs only while the cursor is below the end
        // address in A1. If A0 is already at or past A1, this sets V0 to 0, which is what the
        // method returns.
        c.V0 = (c.S0<c.A1) ? 1u : 0u;
        p.WriteU32(c.SP+20,c.RA);
        if (c.V0==0) goto L1;
        do {
        // Polled once per slot, so a long scan still lets pending interrupts run.
        Interrupts.Poll(c,m);
        // A halfword of zero at +38 marks a free slot. EntityExplosionSpawn_bo4 writes 2 there,
        // which makes this scan skip that record.
        c.V0 = p.ReadU16(c.S0+38);
        // bnez
        if (c.V0 != 0) goto L2;
        // The first free slot is passed in A0 to the routine at 0x801B9DD4, and its address is
        // returned in V0.
        c.A0 = c.S0;
        c.RA = 0x801BA674;
        Dispatcher.Call(c,m,0x801B9DD4);
        c.V0 = c.S0;
        goto L1;
        L2:
        c.S0 += 188;
        c.V0 = (c.S0<c.A1) ? 1u : 0u;
        } while (c.V0 != 0);
        // No free slot was found before A1, so the method returns 0.
        c.V0 = 0;
        L1:
        c.RA=p.ReadU32(c.SP+20);
        c.S0=p.ReadU32(c.SP+16);
        c.SP+=24;
    }

    /// <summary>
    /// Masks A0 to an 8-bit index and reads the signed halfword at 0x80180AB4 + 2*index. It then
    /// multiplies that by the sign-extended low half of A1. The full 64-bit product goes to HI/LO,
    /// and V0 receives its low 32 bits. Example: A0=0x140 gives index 0x40, which reads the
    /// halfword at 0x80180B34.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSineScaled_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A0 = c.A0 & 255;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)p.ReadU16(c.At+0xAB4);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        long __mt1 = (long)((int)c.V0) * (long)((int)c.A1);c.LO = (uint)__mt1;c.HI=(uint)(__mt1>>32);
        c.V0 = c.LO;
    }

    /// <summary>
    /// Does the same lookup as GetSineScaled_bo4, with the same 8-bit wrap of A0, but returns the
    /// signed table entry unscaled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSine_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A0 = c.A0 & 255;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)p.ReadU16(c.At+0xAB4);
    }

    /// <summary>
    /// Takes an 8-bit index in A0 and a signed 16-bit scale in A1. It writes
    /// GetSineScaled_bo4(index, scale) to +8 and GetSineScaled_bo4(index-64, scale) to +12 of the
    /// record whose pointer is held at 0x8006C3B8 (0x80070000-15432). S0 and S1 keep the index and
    /// the scale across the two calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 32;
        p.WriteU32(c.SP+16,c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255;
        p.WriteU32(c.SP+20,c.S1);
        c.S1 = c.A1;
        c.S1 = c.S1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        p.WriteU32(c.SP+24,c.RA);
        c.A1 = c.S1;
        c.RA = 0x801BA714;
        GetSineScaled_bo4(c,m);
        // Stepping back 64 then masking moves a quarter of the 256-entry range with wraparound.
        // For example, index 0x10 becomes 0xD0.
        c.S0 = c.S0 - 64;
        c.A0 = c.S0 & 255;
        c.V1 = 0x80070000;
        // The record pointer is read fresh from 0x8006C3B8 before each store.
        c.V1 = p.ReadU32(c.V1-15432);
        c.A1 = c.S1;
        p.WriteU32(c.V1+8,c.V0);
        c.RA = 0x801BA730;
        GetSineScaled_bo4(c,m);
        c.V1 = 0x80070000;
        c.V1 = p.ReadU32(c.V1-15432);
        p.WriteU32(c.V1+12,c.V0);
        c.RA = p.ReadU32(c.SP+24);
        c.S1 = p.ReadU32(c.SP+20);
        c.S0 = p.ReadU32(c.SP+16);
        c.SP += 32;
    }

    /// <summary>
    /// Sign-extends both 16-bit inputs and swaps them, so the old A1 becomes ratan2's first
    /// argument. The result is then shifted arithmetically right by 4, offset by 64 and wrapped to
    /// 8 bits. Example: ratan2 returning 1024 gives 64, then 128.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 24;
        p.WriteU32(c.SP+16,c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801BA774;
        SoTN_main.ratan2(c,m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 64;
        c.V0 = c.V0 & 255;
        c.RA=p.ReadU32(c.SP+16);
        c.SP+=24;
    }

    /// <summary>
    /// Takes the halfword differences second-minus-first at +2 and at +6 of the records in A1 and
    /// A0. It sign-extends them and passes the +2 difference as A0 and the +6 difference as A1 to
    /// the routine at 0x801BA758, then keeps the low 8 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 24;
        p.WriteU32(c.SP+16,c.RA);
        c.V0 = p.ReadU16(c.A1+2);
        c.A2 = p.ReadU16(c.A0+2);
        c.A1 = p.ReadU16(c.A1+6);
        c.V1 = p.ReadU16(c.A0+6);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        // The subtraction is done on zero-extended halfwords. Shifting left by 16 and then
        // arithmetically right by 16 recovers the signed 16-bit difference, so 5 minus 7 becomes
        // -2 rather than 0xFFFFFFFE as a plain unsigned value.
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BA7C4;
        Dispatcher.Call(c,m,0x801BA758);
        c.V0 = c.V0 & 255;
        c.RA=p.ReadU32(c.SP+16);
        c.SP+=24;
    }

    /// <summary>
    /// Computes the point (A0, A1) minus the +2 and +6 fields of the record at 0x8006C3B8. It
    /// passes both differences, sign-extended, to the routine at 0x801BA758 and keeps 8 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = p.ReadU32(c.V0-15432);
        c.SP -= 24;
        p.WriteU32(c.SP+16,c.RA);
        c.V1 = p.ReadU16(c.V0+2);
        c.V0 = p.ReadU16(c.V0+6);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BA80C;
        Dispatcher.Call(c,m,0x801BA758);
        c.V0 = c.V0 & 255;
        c.RA=p.ReadU32(c.SP+16);
        c.SP+=24;
    }

    /// <summary>
    /// Moves the 8-bit value A1 toward A2 by the step A0, going the short way around a 256 wrap.
    /// The sign of the difference is taken from bit 7 of its low byte and the distance from that
    /// byte. If the step is not smaller than the distance, A2&amp;255 is returned. Example: current
    /// 250, target 10, step 4 gives a difference byte of 0x10, which is positive with distance 16,
    /// so the result is 254.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_bo4(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        // bgez
        if ((int)(c.V0) >= 0) goto L1;
        c.A1 = c.A2;
        // When the difference is negative in 8 bits, its negation gives the distance. For example,
        // a difference byte of 0xF0 gives 0x10.
        c.V0 = 0 - c.A2;
        goto L4;
        L1:
        c.A1 = c.A2;
        c.V0 = c.A1;
        L4:
        c.V1 = c.V0 & 255;
        c.V0 = c.A0 & 255;
        c.V0 = (c.V0<c.V1) ? 1u : 0u;
        if (c.V0==0) goto L5;
        c.V0 = c.A1 << 24;
        // bltz
        if ((int)(c.V0) < 0) goto L7;
        c.V0 = c.A3 + c.A0;
        goto L11;
        L7:
        c.V0 = c.A3 + c.A0;
        c.V0 = c.A3 - c.A0;
        L11:
        c.V0 = c.V0 & 255;
        return;
        L5:
        c.V0 = c.T0 & 255;
        return;
    }

    /// <summary>
    /// Multiplies rcos(A0) and rsin(A0), with A0 taken as an unsigned 16-bit value, by the signed
    /// 16-bit A1. It divides each product by 16, rounding toward zero, and stores the results at +8
    /// and +12 of the record at 0x8006C3B8. S0 and S1 carry the scale and the angle across both
    /// calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 32;
        p.WriteU32(c.SP+16,c.S0);
        c.S0 = c.A1;
        p.WriteU32(c.SP+20,c.S1);
        c.S1 = c.A0 & 65535;
        p.WriteU32(c.SP+24,c.RA);
        c.A0 = c.S1;
        c.RA = 0x801BA898;
        SoTN_main.rcos(c,m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        long __mt1 = (long)((int)c.V0) * (long)((int)c.S0);c.LO = (uint)__mt1;c.HI=(uint)(__mt1>>32);
        c.V1 = 0x80070000;
        c.V1 = p.ReadU32(c.V1-15432);
        c.V0 = c.LO;
        c.A0 = c.S1;
        // bgez
        if ((int)(c.V0) >= 0) goto L2;
        // Adding 15 before the arithmetic shift makes negative products round toward zero. For
        // example, -17 becomes -2>>4, which is -1, where a plain shift would give -2.
        c.V0 = c.V0 + 15;
        L2:
        c.V0 = (uint)((int)c.V0 >> 4);
        p.WriteU32(c.V1+8,c.V0);
        c.RA = 0x801BA8C8;
        SoTN_main.rsin(c,m);
        long __mt2 = (long)((int)c.V0) * (long)((int)c.S0);c.LO = (uint)__mt2;c.HI=(uint)(__mt2>>32);
        c.V1 = 0x80070000;
        c.V1 = p.ReadU32(c.V1-15432);
        c.V0 = c.LO;
        // bgez
        if ((int)(c.V0) >= 0) goto L3;
        c.V0 = c.V0 + 15;
        L3:
        c.V0 = (uint)((int)c.V0 >> 4);
        p.WriteU32(c.V1+12,c.V0);
        c.RA=p.ReadU32(c.SP+24);
        c.S1=p.ReadU32(c.SP+20);
        c.S0=p.ReadU32(c.SP+16);
        c.SP+=32;
    }

    /// <summary>
    /// Performs the same swap and sign extension as Ratan2Shifted_bo4, but returns ratan2's result
    /// masked to 16 bits with no shift or offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 24;
        p.WriteU32(c.SP+16,c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801BA920;
        SoTN_main.ratan2(c,m);
        c.V0 = c.V0 & 65535;
        c.RA=p.ReadU32(c.SP+16);
        c.SP+=24;
    }

    /// <summary>
    /// Reads the +2 and +6 halfwords of both records as signed values. It passes the +6 difference
    /// (A1 record minus A0 record) first and the +2 difference second to ratan2, then masks the
    /// result to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 24;
        p.WriteU32(c.SP+16,c.RA);
        c.A2 = (uint)(short)p.ReadU16(c.A1+2);
        c.V1 = (uint)(short)p.ReadU16(c.A1+6);
        c.V0 = (uint)(short)p.ReadU16(c.A0+6);
        c.A1 = (uint)(short)p.ReadU16(c.A0+2);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x801BA958;
        SoTN_main.ratan2(c,m);
        c.V0 = c.V0 & 65535;
        c.RA=p.ReadU32(c.SP+16);
        c.SP+=24;
    }

    /// <summary>
    /// Subtracts the +2 and +6 fields of the record at 0x8006C3B8 from A0 and A1. It sign-extends
    /// both results and passes the A1-based difference first to ratan2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = p.ReadU32(c.V0-15432);
        c.SP -= 24;
        p.WriteU32(c.SP+16,c.RA);
        c.V1 = p.ReadU16(c.V0+2);
        c.A2 = p.ReadU16(c.V0+6);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801BA9A0;
        SoTN_main.ratan2(c,m);
        c.V0 = c.V0 & 65535;
        c.RA=p.ReadU32(c.SP+16);
        c.SP+=24;
    }

    /// <summary>
    /// Steps the angle A1 toward A2 by A0 around a 4096-unit circle. Bit 2048 of the difference
    /// picks the direction, and the distance is either the difference itself or
    /// (2048-diff)&amp;2047. If the step is not smaller than that 16-bit distance, A2&amp;65535 is
    /// returned. Example: current 100, target 4000 gives a difference of 3900, which has bit 2048
    /// set, so the distance is 196. A step of 10 gives 90, and a step of 300 gives 4000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_bo4(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 2048;
        // beqz
        if (c.V0 == 0) goto L1;
        c.A1 = c.A2;
        c.V0 = 2048;
        c.V0 = c.V0 - c.A2;
        c.V0 = c.V0 & 2047;
        goto L4;
        L1:
        c.A1 = c.A2;
        c.V0 = c.A1;
        L4:
        c.V1 = c.V0 & 65535;
        c.V0 = c.A0 & 65535;
        c.V0 = (c.V0<c.V1) ? 1u : 0u;
        if (c.V0==0) goto L5;
        c.V0 = c.A1 & 2048;
        // bnez
        if (c.V0 != 0) goto L7;
        c.V0 = c.A3 + c.A0;
        goto L11;
        L7:
        c.V0 = c.A3 + c.A0;
        c.V0 = c.A3 - c.A0;
        L11:
        c.V0 = c.V0 & 65535;
        return;
        L5:
        c.V0 = c.T0 & 65535;
        return;
    }

    /// <summary>
    /// Writes the low byte of A0 to +44 of the record at 0x8006C3B8 and clears the halfwords at
    /// +46, +80 and +82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStep_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = p.ReadU32(c.V0-15432);
        c.A0 = c.A0 & 255;
        p.WriteU16(c.V0+44,(ushort)(c.A0));
        p.WriteU16(c.V0+46,(ushort)(0));
        p.WriteU16(c.V0+80,(ushort)(0));
        p.WriteU16(c.V0+82,(ushort)(0));
    }

    /// <summary>
    /// Writes the low byte of A0 to +46 and clears +80 and +82, leaving +44 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSubStep_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = p.ReadU32(c.V0-15432);
        c.A0 = c.A0 & 255;
        p.WriteU16(c.V0+46,(ushort)(c.A0));
        p.WriteU16(c.V0+80,(ushort)(0));
        p.WriteU16(c.V0+82,(ushort)(0));
    }

    /// <summary>
    /// If the low half of A1 is nonzero, passes it as A0 to PlaySfxPositional_bo4. If the low half
    /// of A0 is 255, hands the record at 0x8006C3B8 to 0x801B9DD4. Otherwise it rewrites that
    /// record's fields for the new value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 24;
        p.WriteU32(c.SP+16,c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 65535;
        p.WriteU32(c.SP+20,c.RA);
        // beqz
        if (c.A0 == 0) goto L1;
        c.RA = 0x801BAA70;
        PlaySfxPositional_bo4(c,m);
        L1:
        c.V1 = c.S0 & 65535;
        c.V0 = 255;
        // bne
        if (c.V1 != c.V0) goto L2;
        c.V0 = 2;
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0-15432);
        c.RA = 0x801BAA90;
        Dispatcher.Call(c,m,0x801B9DD4);
        goto L3;
        L2:
        c.V0 = 2;
        c.V1 = 0x80070000;
        c.V1 = p.ReadU32(c.V1-15432);
        p.WriteU8(c.V1+25,(byte)(0));
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0-15432);
        // Setting +38 to 2 makes AllocEntity_bo4 treat the record as occupied. The word at +40
        // receives 0x801BC068 (0x801C0000-16280), and +48 receives the low half of the original
        // A0.
        p.WriteU16(c.V1+38,(ushort)(c.V0));
        c.V0 = 0x801C0000;
        c.V0 = c.V0 - 16280;
        p.WriteU32(c.V1+40,c.V0);
        p.WriteU16(c.V1+48,(ushort)(c.S0));
        p.WriteU16(c.V1+86,(ushort)(0));
        p.WriteU16(c.A0+44,(ushort)(0));
        p.WriteU16(c.A0+46,(ushort)(0));
        L3:
        c.RA=p.ReadU32(c.SP+20);
        c.S0=p.ReadU32(c.SP+16);
        c.SP+=24;
    }

    /// <summary>
    /// Copies halfwords from the stream at A0 into +84, +86, +90 and +22. The fifth halfword is
    /// stored at +58 and used as an index into a 40-byte-per-entry table whose base is the word at
    /// 0x8003C808. Fields of that entry are copied into the record, and the method then clears +16,
    /// +18 and +46 and increments +44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeEntity_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = p.ReadU32(c.A1-15432);
        c.V0 = p.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        p.WriteU16(c.A1+84,(ushort)(c.V0));
        c.V0 = p.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        p.WriteU16(c.A1+86,(ushort)(c.V0));
        c.V0 = p.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        p.WriteU16(c.A1+90,(ushort)(c.V0));
        c.V0 = p.ReadU16(c.A0);
        p.WriteU16(c.A1+22,(ushort)(c.V0));
        c.V1 = p.ReadU16(c.A0+2);
        // The index is multiplied by 5, then shifted left by 3, giving index*40. For example,
        // index 3 selects the entry at base+120.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.A1+58,(ushort)(c.V1));
        c.V1 = 0x80040000;
        c.V1 = p.ReadU32(c.V1-14328);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = p.ReadU16(c.V0+4);
        p.WriteU16(c.A1+62,(ushort)(c.V1));
        c.V1 = p.ReadU16(c.V0+6);
        p.WriteU16(c.A1+64,(ushort)(c.V1));
        c.V1 = p.ReadU16(c.V0+8);
        p.WriteU16(c.A1+66,(ushort)(c.V1));
        c.V1 = p.ReadU16(c.V0+12);
        p.WriteU16(c.A1+60,(ushort)(c.V1));
        c.V1 = p.ReadU8(c.V0+34);
        p.WriteU8(c.A1+70,(byte)(c.V1));
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0-15432);
        c.V1 = p.ReadU8(c.V0+35);
        p.WriteU8(c.A0+71,(byte)(c.V1));
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0-15432);
        c.V0 = p.ReadU32(c.V0+36);
        p.WriteU32(c.A0+52,c.V0);
        c.V0 = p.ReadU16(c.A0+44);
        c.V1 = p.ReadU16(c.A0+36);
        p.WriteU16(c.A0+16,(ushort)(0));
        p.WriteU16(c.A0+18,(ushort)(0));
        p.WriteU16(c.A0+46,(ushort)(0));
        c.V0 = c.V0 + 1;
        // bnez
        if (c.V1 != 0) goto L1;
        p.WriteU16(c.A0+44,(ushort)(c.V0));
        c.V0 = 0x80090000;
        c.V0 = p.ReadU16(c.V0+29704);
        c.V0 = c.V0 - 12;
        p.WriteU16(c.A0+36,(ushort)(c.V0));
        goto L2;
        L1:
        p.WriteU16(c.A0+44,(ushort)(c.V0));
        L2: ;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDummy_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Increments +44 only while it is zero, so +44 moves from 0 to 1 once and then stays
        // unchanged.
        c.V0 = p.ReadU16(c.A0+44);
        // bnez
        if (c.V0 != 0) goto L1;
        c.V0 = p.ReadU16(c.A0+44);
        c.V0 = c.V0 + 1;
        p.WriteU16(c.A0+44,(ushort)(c.V0));
        L1: ;
    }

    /// <summary>
    /// For each of up to A1 (signed 16-bit) halfword pairs at A0, the first value moves the +2
    /// coordinate and the second adds to the +6 coordinate. Both offsets accumulate from the
    /// record's start position. The function at the word 0x8003C7BC is called with the two
    /// positions, a stack buffer and 0. The method returns 2 when the buffer's flags stop it,
    /// otherwise 0, and it also returns 0 when +8 is zero or the count is at most zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_bo4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = p.ReadU32(c.A1-15432);
        c.SP -= 88;
        p.WriteU32(c.SP+80,c.RA);
        p.WriteU32(c.SP+76,c.S5);
        p.WriteU32(c.SP+72,c.S4);
        p.WriteU32(c.SP+68,c.S3);
        p.WriteU32(c.SP+64,c.S2);
        p.WriteU32(c.SP+60,c.S1);
        p.WriteU32(c.SP+56,c.S0);
        c.S4 = p.ReadU32(c.A1+8);
        // beqz
        if (c.S4 == 0) goto L4;
        c.S0 = c.A0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = p.ReadU16(c.A1+2);
        c.S3 = p.ReadU16(c.A1+6);
        // blez
        if ((int)(c.V0) <= 0) goto L5;
        c.S2 = 0;
        c.S5 = c.V0;
        L2:
        Interrupts.Poll(c,m);
        // bgez
        if ((int)(c.S4) >= 0) goto L8;
        c.V0 = p.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V0 = c.S1 + c.V0;
        goto L11;
        L8:
        c.V0 = p.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V0 = c.S1 - c.V0;
        L11:
        c.S1 = c.V0;
        c.A0 = c.S1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A1 = p.ReadU16(c.S0);
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0-14404);
        c.A1 = c.S3 + c.A1;
        c.S3 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BACB8;
        Dispatcher.Call(c,m,c.V0);
        // The callee fills the word at SP+16. Bit 2 stops the walk with a result of 2, except when
        // bit 0x8000 is also set on the first pair, where S2 is still 0. In that case the walk
        // continues to the next pair.
        c.V1 = p.ReadU32(c.SP+16);
        c.V0 = c.V1 & 2;
        // beqz
        if (c.V0 == 0) goto L12;
        c.S0 = c.S0 + 2;
        c.V0 = c.V1 & 32768;
        // beqz
        if (c.V0 == 0) goto L13;
        c.V0 = c.S2 << 16;
        // bnez
        if (c.V0 != 0) goto L13;
        c.V0 = c.S2 + 1;
        goto L14;
        L13:
        c.V0 = 2;
        goto L3;
        L12:
        c.S0 = c.S0 + 2;
        c.V0 = c.S2 + 1;
        L14:
        c.S2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
        if (c.V0 != 0) goto L2;
        L5:
        c.V0 = 0;
        goto L3;
        L4:
        c.V0 = 0;
        L3:
        c.RA=p.ReadU32(c.SP+80);
        c.S5=p.ReadU32(c.SP+76);
        c.S4=p.ReadU32(c.SP+72);
        c.S3=p.ReadU32(c.SP+68);
        c.S2=p.ReadU32(c.SP+64);
        c.S1=p.ReadU32(c.SP+60);
        c.S0=p.ReadU32(c.SP+56);
        c.SP+=88;
    }
}
