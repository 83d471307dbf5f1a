/*
 * Small routines that work on fixed-offset fields of records in PSMemory, taking arguments in
 * A0–A3 and returning in V0. Several of them act on the record whose pointer is held in the global
 * word at 2147942400 - 15432, and they read that word again after each call instead of keeping it.
 * The angle helpers turn sign-extended 16-bit coordinate differences into angles through
 * SoTN_main.ratan2, and the velocity helpers write scaled sine-like results to the record's +8 and
 * +12 fields. UnkCollisionFunc_rbo3 reads the +8 word that those helpers write and uses it to
 * steer a series of probes made through a dispatched function pointer. Methods that call others
 * save RA and S registers in a stack frame and restore them at exit, so a change to a frame size
 * must move every offset that goes with it.
 */
namespace Recompiled;

public static partial class SoTN_rbo3
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AllocEntity_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Walks 188-byte slots from A0 up to, but not including, A1, and claims the first slot
        // whose u16 at +38 is zero. The slot is passed to DestroyEntity_rbo3 and its address is
        // returned in V0. If no slot is free, V0 is 0.
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        // The comparison is unsigned, so if A0 >= A1 the loop body never runs and the method
        // returns 0 without reading any slot.
        c.V0 = (uint)((c.S0 < c.A1) ? 1 : 0);
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 20u, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 20u, c.RA);
            do
            {
                // Interrupts are polled once per slot so that a long scan still services them. For
                // example, with A0 = 0x1000 and A1 = 0x1000 + 3*188, at most the three slots at
                // 0x1000, 0x10BC and 0x1178 are checked.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)mem.ReadU16(c.S0 + 38u);
                if (c.V0 == 0u)
                {
                    c.A0 = (uint)c.S0;
                    c.RA = 2149150288;
                    DestroyEntity_rbo3(c, m);
                    c.V0 = (uint)c.S0;
                    goto L0;
                }
                // The step of 188 bytes must match the size of the slots being scanned, or the
                // reads at +38 will land inside other slots.
                c.S0 = c.S0 + 188u;
                c.V0 = (uint)((c.S0 < c.A1) ? 1 : 0);
            } while (c.V0 != 0);
        }
        c.V0 = 0u;
    L0:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSineScaled_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Only the low 8 bits of A0 are used, so the index is always one of 256 entries. Doubling
        // it gives a byte offset into a table of signed 16-bit values at 2149056512 + 2900. For
        // example, A0 = 0x1C3 gives 0xC3 = 195, which is byte offset 390.
        c.A0 = c.A0 & 255u;
        c.A0 = (uint)(c.A0 << (int)(1 & 31));
        c.At = 2149056512;
        c.At = c.At + (uint)c.A0;
        c.V0 = (uint)(short)(mem.ReadU16(c.At + 2900u));
        // Shifting left by 16 and then arithmetic-right by 16 sign-extends the low half of A1. For
        // example, A1 = 0x1FFFF becomes -1, so V0 ends up as the negated table value.
        c.A1 = (uint)(c.A1 << (int)(16 & 31));
        c.A1 = (uint)((int)c.A1 >> (int)(16 & 31));
        // The full 64-bit product is kept in LO and HI, but only the low 32 bits in LO are
        // returned.
        long prod_3 = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)prod_3;
        c.HI = (uint)(prod_3 >> 32);
        c.V0 = c.LO;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSine_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // This is the same 256-entry lookup as GetSineScaled_rbo3, without the multiply: it
        // returns the sign-extended table value for the low 8 bits of A0.
        c.A0 = c.A0 & 255u;
        c.A0 = (uint)(c.A0 << (int)(1 & 31));
        c.At = 2149056512;
        c.At = c.At + (uint)c.A0;
        c.V0 = (uint)(short)(mem.ReadU16(c.At + 2900u));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Writes GetSineScaled_rbo3(A0, A1) to the record's +8 word and GetSineScaled_rbo3(A0 -
        // 64, A1) to its +12 word. S0 and S1 keep the index and the scale across the first call.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255u;
        mem.WriteU32(c.SP + 20u, c.S1);
        // The scale is sign-extended from 16 bits once and then reused for both lookups.
        c.S1 = c.A1 << (int)(16 & 31);
        c.S1 = (uint)((int)c.S1 >> (int)(16 & 31));
        mem.WriteU32(c.SP + 24u, c.RA);
        c.A1 = (uint)c.S1;
        c.RA = 2149150448;
        GetSineScaled_rbo3(c, m);
        // The second index is 64 steps earlier in the 256-entry table, wrapped by the & 255. For
        // example, A0 = 0x10 gives (0x10 - 64) & 255 = 208.
        c.S0 = c.S0 - 64u;
        c.A0 = c.S0 & 255u;
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.A1 = (uint)c.S1;
        mem.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 2149150476;
        GetSineScaled_rbo3(c, m);
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        mem.WriteU32(c.V1 + 12u, c.V0);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        // Sign-extends both 16-bit inputs and swaps them, so ratan2 receives (A1, A0).
        c.A1 = c.A1 << (int)(16 & 31);
        c.V0 = c.A0 << (int)(16 & 31);
        c.A0 = (uint)((int)c.A1 >> (int)(16 & 31));
        c.A1 = (uint)((int)c.V0 >> (int)(16 & 31));
        c.RA = 2149150544;
        SoTN_main.ratan2(c, m);
        // The ratan2 result is shifted right arithmetically by 4, offset by 64 and wrapped to 8
        // bits. For example, 1024 becomes 64 + 64 = 128, and -512 becomes -32 + 64 = 32.
        c.V0 = (uint)((int)c.V0 >> (int)(4 & 31));
        c.V0 = c.V0 + 64u;
        c.V0 = c.V0 & 255u;
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        // Computes the difference between the u16 fields at +2 and +6 of the record in A1 and
        // those of the record in A0. Each difference is sign-extended from 16 bits, so values that
        // wrap still give small signed results. For example, going from 100 to 90 gives -10.
        c.V0 = (uint)mem.ReadU16(c.A1 + 2u);
        c.A2 = (uint)mem.ReadU16(c.A0 + 2u);
        c.A1 = (uint)mem.ReadU16(c.A1 + 6u);
        c.V1 = (uint)mem.ReadU16(c.A0 + 6u);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << (int)(16 & 31);
        c.A1 = c.A1 << (int)(16 & 31);
        // The differences are passed as (+2 difference, +6 difference). Ratan2Shifted_rbo3 swaps
        // them, so ratan2 receives the +6 difference first.
        c.A0 = (uint)((int)c.V0 >> (int)(16 & 31));
        c.A1 = (uint)((int)c.A1 >> (int)(16 & 31));
        c.RA = 2149150624;
        Ratan2Shifted_rbo3(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // The global record is the origin here: its +2 and +6 fields are subtracted from the point
        // (A0, A1) before the 8-bit angle is computed.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V1 = (uint)mem.ReadU16(c.V0 + 2u);
        c.V0 = (uint)mem.ReadU16(c.V0 + 6u);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << (int)(16 & 31);
        c.A1 = c.A1 << (int)(16 & 31);
        c.A0 = (uint)((int)c.A0 >> (int)(16 & 31));
        c.A1 = (uint)((int)c.A1 >> (int)(16 & 31));
        c.RA = 2149150696;
        Ratan2Shifted_rbo3(c, m);
        c.V0 = c.V0 & 255u;
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Moves the 8-bit value A1 toward the target A2 by at most A0 (masked to 8 bits), taking
        // the shorter way around 256, and returns the result masked to 8 bits.
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // Bit 7 of the difference, moved to the sign bit, decides the direction. When it is set,
        // the difference is negated so that its low byte is the distance.
        c.V0 = c.A2 << (int)(24 & 31);
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.A2;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0u - c.A2;
            goto L0;
        }
        c.V0 = c.A1;
    L0:
        c.V1 = c.V0 & 255u;
        c.V0 = c.A0 & 255u;
        // If the step is not smaller than the distance, the target itself is returned. For
        // example, current 250 and target 10 give a difference whose low byte is 16; with step 8,
        // the result is (250 + 8) & 255 = 2, which wraps forward.
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.A1 << (int)(24 & 31);
        }
        else
        {
            c.V0 = c.A1 << (int)(24 & 31);
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                // In the negative direction the first sum is overwritten, so only A3 - A0 is
                // returned. For example, current 10, target 250 and step 8 give a distance of 16
                // and a result of 2.
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 255u;
            return;
        }
        c.V0 = c.T0 & 255u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Writes rcos(A0) * A1 / 16 to the global record's +8 word and rsin(A0) * A1 / 16 to its
        // +12 word. S1 keeps the 16-bit angle and S0 keeps the sign-extended scale across both
        // calls.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0 & 65535u;
        mem.WriteU32(c.SP + 24u, c.RA);
        c.A0 = c.S1;
        c.RA = 2149150836;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << (int)(16 & 31);
        c.S0 = (uint)((int)c.S0 >> (int)(16 & 31));
        long prod_5 = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)prod_5;
        c.HI = (uint)(prod_5 >> 32);
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            // Adding 15 before the arithmetic shift makes negative products round toward zero. For
            // example, -17 becomes -2 >> 4 = -1; without the addition it would be -2.
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> (int)(4 & 31));
        mem.WriteU32(c.V1 + 8u, c.V0);
        c.RA = 2149150884;
        // A0 is reloaded from S1 on both branches above, because the rcos call may have changed
        // A0.
        SoTN_main.rsin(c, m);
        long prod_6 = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)prod_6;
        c.HI = (uint)(prod_6 >> 32);
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 15u;
        }
        c.V0 = (uint)((int)c.V0 >> (int)(4 & 31));
        mem.WriteU32(c.V1 + 12u, c.V0);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Ratan2_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.A1 = c.A1 << (int)(16 & 31);
        c.V0 = c.A0 << (int)(16 & 31);
        c.A0 = (uint)((int)c.A1 >> (int)(16 & 31));
        c.A1 = (uint)((int)c.V0 >> (int)(16 & 31));
        c.RA = 2149150972;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.A2 = (uint)(short)(mem.ReadU16(c.A1 + 2u));
        c.V1 = (uint)(short)(mem.ReadU16(c.A1 + 6u));
        c.V0 = (uint)(short)(mem.ReadU16(c.A0 + 6u));
        c.A1 = (uint)(short)(mem.ReadU16(c.A0 + 2u));
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 2149151028;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V1 = (uint)mem.ReadU16(c.V0 + 2u);
        c.A2 = (uint)mem.ReadU16(c.V0 + 6u);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << (int)(16 & 31);
        c.V0 = c.V0 << (int)(16 & 31);
        c.A0 = (uint)((int)c.A0 >> (int)(16 & 31));
        c.A1 = (uint)((int)c.V0 >> (int)(16 & 31));
        c.RA = 2149151100;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Works like AdjustValueWithinThreshold_rbo3, but on 16-bit values with bit 11 (2048) as
        // the direction bit, and masks the result to 16 bits.
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 2048u;
        if (c.V0 == 0u)
        {
            c.A1 = c.A2;
        }
        else
        {
            c.A1 = c.A2;
            // For a negative direction the distance is (2048 - diff) & 2047. For example, current
            // 300 and target 100 give diff = -200, and the distance is 2248 & 2047 = 200.
            c.V0 = 2048u;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 2047u;
            goto L0;
        }
        c.V0 = c.A1;
    L0:
        c.V1 = c.V0 & 65535u;
        c.V0 = c.A0 & 65535u;
        // A step smaller than the distance moves by the step. With step 64, that example returns
        // 300 - 64 = 236, and current 100 with target 300 returns 164. Otherwise the target &
        // 65535 is returned.
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.A1 & 2048u;
        }
        else
        {
            c.V0 = c.A1 & 2048u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 65535u;
            return;
        }
        c.V0 = c.T0 & 65535u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetStep_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Stores the low 8 bits of A0 at +44 of the global record and clears +46, +80 and +82.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.A0 = c.A0 & 255u;
        mem.WriteU16(c.V0 + 44u, (ushort)c.A0);
        mem.WriteU16(c.V0 + 46u, 0);
        mem.WriteU16(c.V0 + 80u, 0);
        mem.WriteU16(c.V0 + 82u, 0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSubStep_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Stores the low 8 bits of A0 at +46 of the global record and clears +80 and +82, leaving
        // +44 unchanged.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        c.A0 = c.A0 & 255u;
        mem.WriteU16(c.V0 + 46u, (ushort)c.A0);
        mem.WriteU16(c.V0 + 80u, 0);
        mem.WriteU16(c.V0 + 82u, 0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        // The low 16 bits of A1, when non-zero, are passed to PlaySfxPositional_rbo3. When they
        // are zero, no sound call is made.
        c.S0 = c.A0;
        c.A0 = c.A1 & 65535u;
        if (c.A0 == 0u)
        {
            mem.WriteU32(c.SP + 20u, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 20u, c.RA);
            c.RA = 2149151308;
            PlaySfxPositional_rbo3(c, m);
        }
        c.V1 = c.S0 & 65535u;
        c.V0 = 255u;
        // A low half of A0 equal to 255 destroys the global record and returns immediately, with
        // none of the field writes below.
        if (c.V1 != c.V0)
        {
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 2u;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.RA = 2149151340;
            DestroyEntity_rbo3(c, m);
            goto L0;
        }
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        // Otherwise the record is set up: +25 is cleared, +38 is set to 2, +40 is set to a fixed
        // address, +48 takes the low 16 bits of A0, and +86, +44 and +46 are cleared. V1 and A0
        // both hold the same global pointer word.
        mem.WriteU8(c.V1 + 25u, 0);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        mem.WriteU16(c.V1 + 38u, (ushort)c.V0);
        c.V0 = 2149187584;
        c.V0 = c.V0 - 30652u;
        mem.WriteU32(c.V1 + 40u, c.V0);
        mem.WriteU16(c.V1 + 48u, (ushort)c.S0);
        mem.WriteU16(c.V1 + 86u, 0);
        mem.WriteU16(c.A0 + 44u, 0);
        mem.WriteU16(c.A0 + 46u, 0);
    L0:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeEntity_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // A0 points to five consecutive u16 values. The first three go to +84, +86 and +90 of the
        // global record, the fourth goes to +22, and the fifth is stored at +58 and used as an
        // index.
        c.A1 = 2147942400;
        c.A1 = mem.ReadU32(c.A1 - 15432u);
        c.V0 = mem.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        mem.WriteU16(c.A1 + 84u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        mem.WriteU16(c.A1 + 86u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0);
        c.A0 = c.A0 + 2u;
        mem.WriteU16(c.A1 + 90u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0);
        mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.A0 + 2u);
        // The index is multiplied by 5 and then by 8, giving a 40-byte stride into the table whose
        // address is held in the word at 2147745792 - 14328. For example, index 3 selects the
        // entry at byte offset 120.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.A1 + 58u, (ushort)c.V1);
        c.V1 = 2147745792;
        c.V1 = mem.ReadU32(c.V1 - 14328u);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        // Fields at +4, +6, +8 and +12 of the entry go to +62, +64, +66 and +60. The bytes at +34
        // and +35 go to +70 and +71, and the word at +36 goes to +52.
        c.V1 = mem.ReadU16(c.V0 + 4u);
        mem.WriteU16(c.A1 + 62u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.V0 + 6u);
        mem.WriteU16(c.A1 + 64u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.V0 + 8u);
        mem.WriteU16(c.A1 + 66u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.V0 + 12u);
        mem.WriteU16(c.A1 + 60u, (ushort)c.V1);
        c.V1 = (uint)mem.ReadU8(c.V0 + 34u);
        mem.WriteU8(c.A1 + 70u, (byte)c.V1);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V1 = (uint)mem.ReadU8(c.V0 + 35u);
        mem.WriteU8(c.A0 + 71u, (byte)c.V1);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = mem.ReadU32(c.V0 + 36u);
        mem.WriteU32(c.A0 + 52u, c.V0);
        // +44 is read before +16, +18 and +46 are cleared, and is then stored back incremented by
        // one.
        c.V0 = mem.ReadU16(c.A0 + 44u);
        c.V1 = mem.ReadU16(c.A0 + 36u);
        mem.WriteU16(c.A0 + 16u, 0);
        mem.WriteU16(c.A0 + 18u, 0);
        mem.WriteU16(c.A0 + 46u, 0);
        c.V0 = c.V0 + 1u;
        // Only when +36 is zero is it filled from the u16 at 2148073472 + 29704 minus 12, stored
        // as 16 bits.
        if (c.V1 != 0u)
        {
            mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
            return;
        }
        mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
        c.V0 = 2148073472;
        c.V0 = (uint)mem.ReadU16(c.V0 + 29704u);
        c.V0 = c.V0 - 12u;
        mem.WriteU16(c.A0 + 36u, (ushort)c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDummy_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Raises +44 of the record in A0 from 0 to 1. Any non-zero value is left as it is.
        c.V0 = (uint)mem.ReadU16(c.A0 + 44u);
        if (c.V0 == 0u)
        {
            c.V0 = (uint)mem.ReadU16(c.A0 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_rbo3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // A0 points to pairs of u16 offsets and A1 holds the pair count. The global record's +8
        // word chooses the direction of the x offsets; SetEntityVelocityFromAngle_rbo3 and
        // UnkEntityFunc0_rbo3 both write to that word.
        c.V0 = c.A1;
        c.A1 = 2147942400;
        c.A1 = mem.ReadU32(c.A1 - 15432u);
        c.SP = c.SP - 88u;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S5);
        mem.WriteU32(c.SP + 72u, c.S4);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        c.S4 = mem.ReadU32(c.A1 + 8u);
        // When the +8 word is zero, no probe is made and the pair list is not read.
        if (c.S4 == 0u)
        {
            c.S0 = c.A0;
        }
        else
        {
            c.S0 = c.A0;
            c.V0 = c.V0 << (int)(16 & 31);
            c.V0 = (uint)((int)c.V0 >> (int)(16 & 31));
            c.S1 = (uint)mem.ReadU16(c.A1 + 2u);
            c.S3 = (uint)mem.ReadU16(c.A1 + 6u);
            // A count that is zero or negative after sign-extension skips the loop and returns 0.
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
                    // With a negative +8 word each x offset is added, and otherwise it is
                    // subtracted. S1 and S3 carry the running coordinates, so the offsets
                    // accumulate. For example, x = 100 with a positive +8 word and pairs (4, 0)
                    // and (4, 0) probes at x = 96 and then x = 92.
                    if ((int)c.S4 < 0)
                    {
                        c.V0 = (uint)mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 + c.V0;
                    }
                    else
                    {
                        c.V0 = (uint)mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << (int)(16 & 31);
                    c.A0 = (uint)((int)c.A0 >> (int)(16 & 31));
                    // The dispatched function gets the sign-extended x and y, a 40-byte stack
                    // buffer at SP+16 in A2, and 0 in A3. Its first word is read back as flags.
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = (uint)mem.ReadU16(c.S0);
                    c.V0 = 2147745792;
                    // The target is reloaded from the word at 2147745792 - 14404 on every probe,
                    // so a change to that word takes effect on the next probe.
                    c.V0 = mem.ReadU32(c.V0 - 14404u);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << (int)(16 & 31);
                    c.A1 = (uint)((int)c.A1 >> (int)(16 & 31));
                    c.RA = 2149151892;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0u)
                    {
                        // Each pair is 4 bytes: the first u16 was consumed above and this skips
                        // the second.
                        c.S0 = c.S0 + 2u;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2u;
                        // Flag 2 ends the scan with a return of 2, except when flag 0x8000 is also
                        // set on the first probe (S2 = 0). In that case the probe is ignored and
                        // the loop continues.
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S2 << (int)(16 & 31);
                        }
                        else
                        {
                            c.V0 = c.S2 << (int)(16 & 31);
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.S2 + 1u;
                                goto L0;
                            }
                            c.V0 = c.S2 + 1u;
                        }
                        c.V0 = 2u;
                        goto L1;
                    }
                    c.V0 = c.S2 + 1u;
                L0:
                    c.S2 = c.V0;
                    c.V0 = c.V0 << (int)(16 & 31);
                    c.V0 = (uint)((int)c.V0 >> (int)(16 & 31));
                    // The loop repeats while the sign-extended probe counter is below the count.
                    // If no probe returns 2, V0 is 0.
                    c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.V0 = 0u;
        }
    L1:
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S5 = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
    }
}
