/*
 * Moves jointed parts stored as 188-byte records, found through a pointer held at a fixed global
 * address and picked by 16-bit ids in zero-terminated lists, where most walkers skip id 255.
 * func_801D5BFC turns a target angle into a wrapped difference and a per-tick step at +164/+166,
 * func_801D5C7C does this for a whole list, and the walkers add +166 to +156 each tick, some then
 * calling TE2_polarPlacePart. func_801D5E18_te2 sequences keyframes using per-slot frame index and
 * timer halfwords at +176 and +180 of the global block, which func_801D60E4 and func_801D6124
 * clear. func_801D59C4 derives two angles from record positions using ratan2 and SquareRoot0.
 * func_801D5F48 and func_801D601C reduce results of a dispatched probe function to small codes,
 * and TE2_ApproachTarget steps one value toward a target.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2
{
    /// <summary>
    /// A0 and A1 are two records, and S5 is a third block whose address is at A0+160. The method
    /// takes the angle from S5's point to A1's position and bends it by an amount derived from the
    /// distance and the two records' +158 values. It stores the result at A0+164, asks
    /// func_801D5688 for the resulting point, and stores at A1+164 the angle from that point to
    /// A1's position.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D59C4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Prologue reserves 56 bytes and saves RA and S0-S6, which the epilogue restores, because
        // the calls below clobber these registers.
        c.SP = c.SP - 56;
        mem.WriteU32(c.SP + 40, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A1;
        mem.WriteU32(c.SP + 52, c.RA);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 44, c.S5);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 28, c.S1);
        mem.WriteU32(c.SP + 24, c.S0);
        // S5's words at +0 and +4 act as the origin point for the differences below.
        c.S5 = mem.ReadU32(c.S4 + 160);
        c.A0 = mem.ReadU32(c.S3);
        // The global block's halfword at +20 acts as a flag that flips the sign of the horizontal
        // difference.
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15764);
        c.V1 = mem.ReadU32(c.S5);
        c.V0 = mem.ReadU16(c.V0 + 20);
        if (c.V0 == 0)
        {
            c.S1 = c.A0 - c.V1;
        }
        else
        {
            c.S1 = c.A0 - c.V1;
            c.S1 = 0 - c.S1;
        }
        // With the flag clear, A0 = S5.x - S3.x; with it set, A0 = S3.x - S5.x. A1 is always S3.y
        // - S5.y, and the V0 that ratan2 returns is kept in S6 as the base angle.
        c.A0 = 0 - c.S1;
        c.V1 = mem.ReadU32(c.S3 + 4);
        c.V0 = mem.ReadU32(c.S5 + 4);
        // Both differences are shifted right by 8 before squaring, so the sum of squares fits in
        // the 32 bits taken from LO. The unshifted values have already gone to ratan2.
        c.S1 = (uint)((int)c.S1 >> 8);
        c.S0 = c.V1 - c.V0;
        c.A1 = c.S0;
        c.RA = 0x801D5A34;
        SoTN_main.ratan2(c, m);
        {
            var r = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)r; c.HI = (uint)(r >> 32);
        }
        c.V1 = c.LO;
        c.S0 = (uint)((int)c.S0 >> 8);
        {
            var r = (long)(int)c.S0 * (long)(int)c.S0;
            c.LO = (uint)r; c.HI = (uint)(r >> 32);
        }
        c.S6 = c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.S4 + 158);
        c.A0 = c.LO;
        c.A0 = c.V1 + c.A0;
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 158);
        // Both +158 values are scaled by 256, S2 from A0's record and S0 from A1's. Their sum, V1,
        // is the divisor further down.
        c.S2 = c.V0 << 8;
        c.S0 = c.V1 << 8;
        c.RA = 0x801D5A68;
        SoTN_main.SquareRoot0(c, m);
        c.S1 = c.V0;
        // A0 = (S2+S0)<<8 caps the distance. When A0 is smaller than the square-root result S1, S1
        // is replaced by A0 before the product, which is why the else branch's second multiply
        // overwrites the first.
        c.V1 = c.S2 + c.S0;
        c.A0 = c.V1 << 8;
        c.V0 = ((int)c.A0 < (int)c.S1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            {
                var r = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)r; c.HI = (uint)(r >> 32);
            }
        }
        else
        {
            {
                var r = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)r; c.HI = (uint)(r >> 32);
            }
            c.S1 = c.A0;
            {
                var r = (long)(int)c.S1 * (long)(int)c.S2;
                c.LO = (uint)r; c.HI = (uint)(r >> 32);
            }
        }
        // This is a signed divide of S1*S2 by S2+S0, following MIPS DIV: a zero divisor leaves
        // LO/HI unchanged and calls Bios.Break, and INT_MIN / -1 gives INT_MIN. Example: +158
        // values 3 and 1 give S2=768, S0=256 and divisor 1024, so the quotient is three quarters
        // of the capped distance.
        c.V0 = c.LO;
        if (c.V1 != 0)
        {
            if (c.V0 == unchecked((uint)-2147483648) && c.V1 == 0xFFFFFFFF)
            {
                c.LO = unchecked((uint)-2147483648);
                c.HI = 0;
            }
            else
            {
                c.LO = (uint)((int)c.V0 / (int)c.V1);
                c.HI = (uint)((int)c.V0 % (int)c.V1);
            }
        }
        if (c.V1 == 0)
        {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.V1 != c.At)
        {
            c.At = unchecked((uint)-2147483648);
        }
        else
        {
            c.At = unchecked((uint)-2147483648);
            if (c.V0 == c.At)
            {
                Bios.Break(c, m);
            }
        }
        // S2^2 - S1^2 is square-rooted and passed with S1 to ratan2. The angle it returns is added
        // to the base angle in S6.
        c.S1 = c.LO;
        {
            var r = (long)(int)c.S2 * (long)(int)c.S2;
            c.LO = (uint)r; c.HI = (uint)(r >> 32);
        }
        c.V0 = c.LO;
        {
            var r = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)r; c.HI = (uint)(r >> 32);
        }
        c.A0 = c.LO;
        c.A0 = c.V0 - c.A0;
        c.RA = 0x801D5AE8;
        SoTN_main.SquareRoot0(c, m);
        c.A0 = c.V0;
        c.A1 = c.S1;
        c.RA = 0x801D5AF4;
        SoTN_main.ratan2(c, m);
        c.A0 = c.S5;
        c.V0 = c.S6 + c.V0;
        // The combined angle is stored as a halfword at A0+164 and passed sign-extended in A2,
        // with A0's +158 value in A1. SP+16 is an output buffer for func_801D5688, read back below
        // as two words at SP+16 and SP+20.
        mem.WriteU16(c.S4 + 164, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.A2 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)(short)mem.ReadU16(c.S4 + 158);
        c.A3 = c.SP + 16;
        c.RA = 0x801D5B14;
        func_801D5688(c, m);
        // This repeats the flag-dependent difference, now from the point at SP+16/SP+20 to A1's
        // position. The ratan2 result is written to A1+164.
        c.A0 = mem.ReadU32(c.S3);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15764);
        c.V1 = mem.ReadU32(c.SP + 16);
        c.V0 = mem.ReadU16(c.V0 + 20);
        if (c.V0 == 0)
        {
            c.S1 = c.A0 - c.V1;
        }
        else
        {
            c.S1 = c.A0 - c.V1;
            c.S1 = 0 - c.S1;
        }
        c.V0 = mem.ReadU32(c.S3 + 4);
        c.A1 = mem.ReadU32(c.SP + 20);
        c.A0 = 0 - c.S1;
        c.A1 = c.V0 - c.A1;
        c.RA = 0x801D5B4C;
        SoTN_main.ratan2(c, m);
        mem.WriteU16(c.S3 + 164, (ushort)c.V0);
        // The epilogue restores every saved register and the frame before returning.
        c.RA = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 56;
        return;
    }

    // Approach target smoothly - moves current value towards target based on speed
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_ApproachTarget(CpuContext c, IMemory m)
    {
        // A0 points to a signed halfword, A1 is the target and A2 the step, each taken as its low
        // 16 bits sign-extended. V0 returns 1 when the value was snapped to the target and 0
        // otherwise.
        var mem = (PSMemory)m;
        c.SP = c.SP - 16;
        c.A3 = (uint)(short)mem.ReadU16(c.A0);
        c.T1 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // When |current - target| is below the step, the target is written and 1 returned. A
        // distance exactly equal to the step goes down the stepping path instead.
        c.V1 = c.A3 - c.A1;
        if ((int)c.V1 < 0)
        {
            c.V1 = 0 - c.V1;
        }
        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V1 == 0)
        {
            c.T0 = c.A3;
        }
        else
        {
            c.T0 = c.A3;
            mem.WriteU16(c.A0, (ushort)c.T1);
            c.V0 = 1;
            c.SP = c.SP + 16;
            return;
        }
        // Otherwise one step is taken: subtract when above the target, then reread and add when
        // below. Example: current 100, target 40, step 25 gives 75, then 50, and the next call
        // sees distance 10 < 25, writes 40 and returns 1.
        c.V0 = ((int)c.A1 < (int)c.A3) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.T0 - c.A2;
        }
        else
        {
            c.V0 = c.T0 - c.A2;
            mem.WriteU16(c.A0, (ushort)c.V0);
        }
        // The reread picks up the value just written. After a subtraction the gap was at least one
        // step, so the value cannot fall below the target and the add does not fire.
        c.V0 = (uint)(short)mem.ReadU16(c.A0);
        c.V1 = c.V0;
        c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.A2 + c.V1;
        }
        else
        {
            c.V0 = c.A2 + c.V1;
            mem.WriteU16(c.A0, (ushort)c.V0);
        }
        c.V0 = 0;
        c.SP = c.SP + 16;
        return;
    }

    /// <summary>
    /// A0 is a record, A1 a target angle and A2 a divisor. The signed 16-bit difference from the
    /// record's +156 is wrapped into -2048..2048 by adding or subtracting 4096, then divided by the
    /// sign-extended A2, truncating toward zero. The quotient goes to +166 as the per-tick step and
    /// A1 to +164.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D5BFC(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = mem.ReadU16(c.A0 + 156);
        c.T0 = c.A1 - c.V0;
        c.V0 = c.T0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Example: +156 = 4000 and A1 = 100 give -3900, which is below -2048, so 4096 is added to
        // get 196. With A2 = 4 the step is 49.
        c.V0 = ((int)c.V0 < (int)2049) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A3 = c.T0;
        }
        else
        {
            c.A3 = c.T0;
            c.A3 = c.T0 - 4096;
        }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)-2048) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V1 = c.A2 << 16;
        }
        else
        {
            c.V1 = c.A2 << 16;
            c.A3 = c.A3 + 4096;
        }
        // DIV operation
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)((int)c.V1 >> 16);
        // Follows MIPS DIV: a zero divisor leaves LO unchanged and calls Bios.Break, and INT_MIN /
        // -1 gives INT_MIN.
        if (c.V1 != 0)
        {
            if (c.V0 == unchecked((uint)-2147483648) && c.V1 == 0xFFFFFFFF)
            {
                c.LO = unchecked((uint)-2147483648);
                c.HI = 0;
            }
            else
            {
                c.LO = (uint)((int)c.V0 / (int)c.V1);
                c.HI = (uint)((int)c.V0 % (int)c.V1);
            }
        }
        if (c.V1 == 0)
        {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.V1 != c.At)
        {
            c.At = unchecked((uint)-2147483648);
        }
        else
        {
            c.At = unchecked((uint)-2147483648);
            if (c.V0 == c.At)
            {
                Bios.Break(c, m);
            }
        }
        c.V0 = c.LO;
        mem.WriteU16(c.A0 + 164, (ushort)c.A1);
        mem.WriteU16(c.A0 + 166, (ushort)c.V0);
    }

    // func_801D5C7C - Animation playback/update function
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D5C7C(CpuContext c, IMemory m)
    {
        // A0 is a zero-terminated list of signed halfword ids and A1 a frame. The frame's halfword
        // at +0 is the divisor and its word at +4 points to a parallel array of target angles. For
        // each id other than 255, func_801D5BFC runs on record base + id*188 with the matching
        // target.
        var mem = (PSMemory)m;
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 32, c.S0);
        mem.WriteU32(c.SP + 40, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 44, c.RA);
        mem.WriteU32(c.SP + 36, c.S1);
        // S1 walks the target array in step with the id list. It also advances past skipped 255
        // entries, so targets stay aligned with ids.
        c.S1 = mem.ReadU32(c.S2 + 4);
        c.S0 = c.A0;
        while (true)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.V1 = mem.ReadU16(c.S0);
            if (c.V0 == 0) break;
            c.V0 = c.V1 << 16;
            Interrupts.Poll(c, m);
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 255;
            if (c.V1 == c.V0)
            {
                c.S0 = c.S0 + 2;
            }
            else
            {
                c.S0 = c.S0 + 2;
                // The shift-and-add sequence computes id*188 as ((id*3)<<4 - id)<<2. Example: id 2
                // gives 6, 96, 94, then 376.
                c.A0 = c.V1 << 1;
                c.A0 = c.A0 + c.V1;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V1;
                c.A0 = c.A0 << 2;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 15764);
                c.A1 = (uint)(short)mem.ReadU16(c.S1);
                c.A2 = (uint)(short)mem.ReadU16(c.S2);
                c.A0 = c.A0 + c.V0;
                c.RA = 0x801D5CDC;
                func_801D5BFC(c, m);
            }
            c.S1 = c.S1 + 2;
        }
        c.V0 = c.V1 << 16;
        c.RA = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
        return;
    }

    /// <summary>
    /// Walks a zero-terminated id list, skipping 255, and adds each record's +166 step to its +156
    /// value; this is the per-tick advance once func_801D5BFC has set the steps. A list whose first
    /// entry is zero changes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D5D0C(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A1 = c.A0;
        c.V0 = (uint)(short)mem.ReadU16(c.A1);
        c.V1 = mem.ReadU16(c.A1);
        if (c.V0 == 0)
        {
            c.SP = c.SP - 16;
        }
        else
        {
            c.SP = c.SP - 16;
            c.A3 = 255;
            c.A2 = 0x80070000;
            // The global base is read once before the loop and kept in A2, so each record is
            // addressed as A2 + id*188.
            c.A2 = mem.ReadU32(c.A2 - 15764);
            c.V0 = c.V1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = (uint)((int)c.V0 >> 16);
                if (c.V1 == c.A3)
                {
                    c.A1 = c.A1 + 2;
                }
                else
                {
                    c.A1 = c.A1 + 2;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A2;
                    c.V1 = mem.ReadU16(c.V0 + 156);
                    c.A0 = mem.ReadU16(c.V0 + 166);
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.V0 + 156, (ushort)c.V1);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.A1);
                c.V1 = mem.ReadU16(c.A1);
                if (c.V0 == 0) break;
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }
        c.SP = c.SP + 16;
        return;
    }

    // TE2_polarPlacePartsWithAngvel - TE2 variant of polarPlacePartsWithAngvel
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_polarPlacePartsWithAngvel(CpuContext c, IMemory m)
    {
        // Performs the same walk and +166-to-+156 update as func_801D5D0C, then calls
        // TE2_polarPlacePart with A0 holding the record just updated.
        var mem = (PSMemory)m;
        c.SP = c.SP - 48;
        mem.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S1);
        c.V0 = (uint)(short)mem.ReadU16(c.S0);
        c.V1 = mem.ReadU16(c.S0);
        if (c.V0 == 0)
        {
            c.S1 = 255;
        }
        else
        {
            // S1 holds the skip id 255 in a saved register so that it survives the
            // TE2_polarPlacePart calls.
            c.S1 = 255;
            c.V0 = c.V1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 == c.S1)
                {
                    c.S0 = c.S0 + 2;
                }
                else
                {
                    c.S0 = c.S0 + 2;
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 15764);
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = mem.ReadU16(c.A0 + 156);
                    c.V1 = mem.ReadU16(c.A0 + 166);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.A0 + 156, (ushort)c.V0);
                    c.RA = 0x801D5DF0;
                    TE2_polarPlacePart(c, m);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S0);
                c.V1 = mem.ReadU16(c.S0);
                if (c.V0 == 0) break;
                c.V0 = c.V1 << 16;
            }
            c.V0 = c.V1 << 16;
        }
        c.RA = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 48;
        return;
    }

    // func_801D5E18_te2 - Animation update function
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D5E18_te2(CpuContext c, IMemory m)
    {
        // A0 is an id list passed unchanged to func_801D5C7C, A1 an array of 8-byte frames, and A2
        // a slot number. The slot's frame index lives at global base +176 + 2*slot and its timer
        // at +180 + 2*slot.
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15764);
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2 << 1;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = c.S1 + c.V0;
        c.V1 = mem.ReadU16(c.V0 + 176);
        c.V0 = mem.ReadU16(c.V0 + 180);
        // S0 = A1 + index*8 is the current frame. Example: index 3 gives A1 + 24.
        c.V1 = c.V1 << 3;
        // A zero timer means the frame has not started. func_801D5C7C computes steps from this
        // frame, and the timer is loaded from the frame's first halfword, the same value used
        // there as the divisor, so each step is the difference spread over the ticks the timer
        // will count.
        if (c.V0 != 0)
        {
            c.S0 = c.A1 + c.V1;
        }
        else
        {
            c.S0 = c.A1 + c.V1;
            c.A1 = c.S0;
            c.RA = 0x801D5E54;
            func_801D5C7C(c, m);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.V1 = mem.ReadU16(c.S0);
            c.V0 = c.S1 + c.V0;
            mem.WriteU16(c.V0 + 180, (ushort)c.V1);
        }
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15764);
        c.A2 = c.S1 + c.V0;
        c.V0 = mem.ReadU16(c.A2 + 180);
        // Each call decrements the timer. When it reaches zero the index advances, unless the next
        // frame's first halfword (S0+8) is zero, in which case the index returns to 0 and the
        // sequence loops.
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.A2 + 180, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 == 0)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.A2 + 176, (ushort)0);
            }
            else
            {
                c.V0 = mem.ReadU16(c.A2 + 176);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A2 + 176, (ushort)c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D5ED4(CpuContext c, IMemory m)
    {
        // Steps a single record with its own counter at the record's +180. When that counter is
        // zero, func_801D5BFC recomputes the step toward the target already at +164 over A1 ticks,
        // and the counter is set to A1. Each call then decrements the counter, adds +166 to +156
        // and calls TE2_polarPlacePart.
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 180);
        if (c.V0 != 0)
        {
            c.S0 = c.A1;
        }
        else
        {
            c.S0 = c.A1;
            c.A2 = c.A1 << 16;
            // func_801D5BFC writes back to +164 the same value read here, so the stored target is
            // kept.
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 164);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801D5F08;
            func_801D5BFC(c, m);
            mem.WriteU16(c.S1 + 180, (ushort)c.S0);
        }
        c.A0 = c.S1;
        c.V0 = mem.ReadU16(c.S1 + 180);
        c.V1 = mem.ReadU16(c.A0 + 156);
        c.A1 = mem.ReadU16(c.A0 + 166);
        c.V0 = c.V0 - 1;
        c.V1 = c.V1 + c.A1;
        mem.WriteU16(c.A0 + 180, (ushort)c.V0);
        mem.WriteU16(c.A0 + 156, (ushort)c.V1);
        c.RA = 0x801D5F30;
        TE2_polarPlacePart(c, m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D5F48(CpuContext c, IMemory m)
    {
        // A0 is a record and A1 a buffer. The function whose address is stored at a fixed global
        // word is called with the record's signed +2 value, then the record's +6 halfword plus the
        // buffer's +24 halfword truncated to signed 16 bits, then the buffer and 0. The word at
        // the buffer's start is then reduced to a code stored at the record's +136.
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        c.A2 = c.S0;
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        c.A1 = mem.ReadU16(c.S1 + 6);
        c.V0 = mem.ReadU16(c.S0 + 24);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14664);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801D5F90;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = mem.ReadU32(c.S0);
        // Bit 0 clear gives 0, and bit 0 set with bit 15 clear gives 1. With bit 15 set, bit 14
        // selects 2 or 4, and the global flag at +20 swaps the two: with the flag clear, bit 14
        // gives 2 and its absence gives 4.
        c.V0 = c.V1 & 1;
        if (c.V0 == 0)
        {
            c.S0 = 0;
        }
        else
        {
            c.S0 = 0;
            c.V0 = c.V1 & 0x8000;
            if (c.V0 == 0)
            {
                c.S0 = 1;
            }
            else
            {
                c.S0 = 1;
                c.V0 = c.V1 & 0x4000;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 15764);
                    c.V0 = mem.ReadU16(c.V0 + 20);
                    if (c.V0 == 0)
                    {
                        c.S0 = 2;
                    }
                    else
                    {
                        c.S0 = 2;
                        c.S0 = 4;
                    }
                }
                else
                {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 - 15764);
                    c.V0 = mem.ReadU16(c.V0 + 20);
                    if (c.V0 == 0)
                    {
                        c.S0 = 4;
                    }
                    else
                    {
                        c.S0 = 4;
                        c.S0 = 2;
                    }
                }
            }
        }
        mem.WriteU16(c.S1 + 136, (ushort)c.S0);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D601C(CpuContext c, IMemory m)
    {
        // A0 is a record and A1 selects the side: the probe x is the record's signed +2 value plus
        // 64 when A1 is non-zero, minus 64 otherwise. Two calls through the same global function
        // pointer probe at y = (+6 value) + 3 and + 15, writing into the buffer at SP+16. V0
        // returns a bit mask built from the two results.
        var mem = (PSMemory)m;
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 60, c.S1);
        c.S1 = 0;
        mem.WriteU32(c.SP + 72, c.RA);
        mem.WriteU32(c.SP + 68, c.S3);
        mem.WriteU32(c.SP + 64, c.S2);
        mem.WriteU32(c.SP + 56, c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
        c.S0 = (uint)(short)mem.ReadU16(c.A0 + 2);
        if (c.A1 == 0)
        {
            c.S2 = c.V0 + 9;
            c.S0 = c.S0 - 64;
        }
        else
        {
            c.S2 = c.V0 + 9;
            c.S0 = c.S0 + 64;
        }
        c.A0 = c.S0;
        c.A1 = c.S2 - 6;
        c.A2 = c.SP + 16;
        // S3 keeps the address of the pointer, not its value, and the pointer is reloaded before
        // each call.
        c.S3 = 0x80040000;
        c.S3 = c.S3 - 14664;
        c.V0 = mem.ReadU32(c.S3);
        c.A3 = 0;
        c.RA = 0x801D6078;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        // Bit 2 is set when the first probe (y+3) reports bit 0 set.
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.S1 = c.S1 | 2;
        }
        c.A1 = c.S2 + 6;
        c.A2 = c.SP + 16;
        c.V0 = mem.ReadU32(c.S3);
        c.A3 = 0;
        c.RA = 0x801D60A8;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        // The second probe has the opposite sense: bit 4 is set when its bit 0 is clear. Example:
        // first probe set and second clear gives 6, and both clear gives 4.
        if (c.V0 != 0)
        {
            c.V0 = c.S1;
        }
        else
        {
            c.V0 = c.S1;
            c.S1 = c.S1 | 4;
            c.V0 = c.S1;
        }
        c.RA = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
        return;
    }

    // func_801D60E4 - Initialize TE2 character state
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D60E4(CpuContext c, IMemory m)
    {
        // Writes A0 to the global block's +44 halfword and zeroes +46, +80 and +82. It then clears
        // the slot index and timer halfwords used by func_801D5E18_te2, four starting at +176 and
        // four starting at +180.
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15764);
        c.A1 = 0;
        c.V1 = c.V0;
        mem.WriteU16(c.V1 + 44, (ushort)c.A0);
        mem.WriteU16(c.V1 + 46, (ushort)0);
        mem.WriteU16(c.V1 + 80, (ushort)0);
        mem.WriteU16(c.V1 + 82, (ushort)0);
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.V1 + 176, (ushort)0);
            mem.WriteU16(c.V1 + 180, (ushort)0);
            c.A1 = c.A1 + 1;
            // A1 counts slots 0-3, and V1 moves 2 bytes per pass so each pass clears one slot's
            // index and timer.
            c.V0 = ((int)c.A1 < (int)4) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.V1 = c.V1 + 2;
        }
        c.V1 = c.V1 + 2;
    }

    // func_801D6124 - Reset TE2 animation state
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D6124(CpuContext c, IMemory m)
    {
        // Clears only the slot indices and timers and leaves +44 through +82 alone. Every
        // func_801D5E18_te2 slot therefore restarts at frame 0 and reloads its timer on its next
        // call.
        var mem = (PSMemory)m;
        c.A0 = 0;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 15764);
        while (true)
        {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.V1 + 176, (ushort)0);
            mem.WriteU16(c.V1 + 180, (ushort)0);
            c.A0 = c.A0 + 1;
            c.V0 = ((int)c.A0 < (int)4) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.V1 = c.V1 + 2;
        }
        c.V1 = c.V1 + 2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_polarPlacePartsList(CpuContext c, IMemory m)
    {
        // Walks a zero-terminated id list and calls TE2_polarPlacePart on record base + id*188 for
        // each record whose byte at +168 is zero, without changing any step or +156 value. No 255
        // check is made here, so every non-zero entry indexes a record.
        var mem = (PSMemory)m;
        c.SP = c.SP - 40;
        mem.WriteU32(c.SP + 32, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 36, c.RA);
        while (true)
        {
            c.V0 = (uint)(short)mem.ReadU16(c.S0);
            c.V1 = mem.ReadU16(c.S0);
            if (c.V0 == 0) break;
            c.V1 = c.V1 << 16;
            Interrupts.Poll(c, m);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 15764);
            c.V0 = c.V0 << 2;
            c.A0 = c.V0 + c.V1;
            // S0 is a saved register, so the list position survives the TE2_polarPlacePart call.
            c.V0 = mem.ReadU8(c.A0 + 168);
            if (c.V0 != 0)
            {
                c.S0 = c.S0 + 2;
            }
            else
            {
                c.S0 = c.S0 + 2;
                c.RA = 0x801D61A4;
                TE2_polarPlacePart(c, m);
            }
        }
        c.V1 = c.V1 << 16;
        c.RA = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 40;
        return;
    }
}
