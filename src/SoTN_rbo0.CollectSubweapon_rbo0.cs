/*
 * Each routine works on the entity whose pointer is stored in the word at 2147942400 - 15432,
 * using CpuContext registers and PSMemory reads and writes. Calls to routines whose addresses are
 * held in memory go through Dispatcher.Call, with arguments in A0 and A1. Every path ends in
 * DestroyEntity_rbo0, except the nonzero-entry branch of CollectSubweapon_rbo0, which reconfigures
 * the entity through SetStep_rbo0 instead. Each method lowers SP by 24, saves RA there (and S0
 * where it is used), and restores them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(m);
        // The 24-byte frame holds S0 at +16 and RA at +20, which are reloaded at the end.
        c.SP -= 24;
        a.WriteU32((c.SP + 16), c.S0);
        // The argument is copied to S0 because the dispatched call below may overwrite A0.
        c.S0 = c.A0;
        c.V0 = 2147745792;
        c.V0 = a.ReadU32((c.V0 - 14372));
        a.WriteU32((c.SP + 20), c.RA);
        c.A0 = 1660;
        c.RA = 2149182600;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472;
        c.V1 = (c.V1 + 31740);
        c.S0 &= 65535;
        // Doubling the low 16 bits gives a halfword table offset: an argument of 3 becomes 6 and
        // reads 2149056512 + 6 + 5476.
        c.S0 = (c.S0 << 1);
        // The old halfword is read before the table value is written over it, so the comparison
        // below tests old against new.
        c.A0 = a.ReadU16(c.V1);
        c.At = 2149056512;
        c.At = (c.At + c.S0);
        c.V0 = a.ReadU16((c.At + 5476));
        c.S0 = 2147942400;
        c.S0 = (c.S0 + 13272);
        a.WriteU32(c.V1, c.V0);
        c.V1 = (c.A0 & 65535);
        // If the values differ, A0 takes the second table's entry for the old value and 96 is
        // later written to byte +109. If they are equal, A0 is 1 and 16 is written.
        if (c.V1 != c.V0)
        {
            c.V0 = (c.V1 << 1);
            c.At = 2149056512;
            c.At = (c.At + c.V0);
            c.A0 = a.ReadU16((c.At + 5524));
            c.V1 = 2147942400;
            c.V1 = a.ReadU32((c.V1 - 15432));
            c.V0 = 96;
        }
        else
        {
            c.V0 = (c.V1 << 1);
            c.A0 = 1;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32((c.V1 - 15432));
            c.V0 = 16;
        }
        // A zero entry leads straight to destroying the entity. Otherwise the entity is kept, with
        // A0 stored at +48.
        if (c.A0 == 0)
        {
            a.WriteU8((c.V1 + 109), (byte)(c.V0));
            c.A0 = 2147942400;
            c.A0 = a.ReadU32((c.A0 - 15432));
            c.RA = 2149182828;
            DestroyEntity_rbo0(c, m);
        }
        else
        {
            a.WriteU8((c.V1 + 109), (byte)(c.V0));
            c.V1 = 2147942400;
            c.V1 = a.ReadU32((c.V1 - 15432));
            a.WriteU16((c.V1 + 48), (ushort)(c.A0));
            c.V0 = a.ReadU16((c.S0 + 6));
            c.A0 = 7;
            // Halfword +6 is set to the value at S0 + 6 plus 12.
            c.V0 = (c.V0 + 12);
            a.WriteU16((c.V1 + 6), (ushort)(c.V0));
            c.RA = 2149182744;
            SetStep_rbo0(c, m);
            c.V0 = 4294770688;
            c.A0 = 2147942400;
            // The entity pointer is reloaded because SetStep_rbo0 may change A0 and V1. After the
            // OR below, V0 is 0xFFFD8000.
            c.A0 = a.ReadU32((c.A0 - 15432));
            c.V0 = (c.V0 | 32768);
            a.WriteU32((c.A0 + 12), c.V0);
            c.V0 = 5;
            a.WriteU16((c.A0 + 86), (ushort)(0));
            a.WriteU16((c.A0 + 138), (ushort)(c.V0));
            c.V1 = a.ReadU16((c.S0 + 20));
            c.V0 = 1;
            // If the halfword at S0 + 20 equals 1, +8 receives 0x20000. Any other value stores
            // 0xFFFE0000, which is the same magnitude negated as a 32-bit value.
            if (c.V1 == c.V0)
            {
                c.V0 = 4294836224;
                c.V0 = 131072;
                a.WriteU32((c.A0 + 8), c.V0);
            }
            else
            {
                c.V0 = 4294836224;
                a.WriteU32((c.A0 + 8), c.V0);
            }
        }
        c.RA = a.ReadU32((c.SP + 20));
        c.S0 = a.ReadU32((c.SP + 16));
        c.SP = (c.SP + 24);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(m);
        c.V0 = 2147745792;
        c.V0 = a.ReadU32((c.V0 - 13920));
        c.SP -= 24;
        // A zero word triggers a second dispatched call with A0 = 5 and A1 = 16384. A nonzero word
        // instead adds 30 to the word at 2148073472 + 31656.
        if (c.V0 == 0)
        {
            a.WriteU32((c.SP + 16), c.RA);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1658;
            c.RA = 2149182956;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((c.V0 - 14264));
            c.A1 = 16384;
            c.RA = 2149182980;
            Dispatcher.Call(c, m, c.V0);
        }
        else
        {
            a.WriteU32((c.SP + 16), c.RA);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((c.V0 - 14372));
            c.A0 = 1658;
            c.RA = 2149182888;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472;
            c.V1 = (c.V1 + 31656);
            c.V0 = a.ReadU32(c.V1);
            c.A0 = 2148073472;
            c.A0 = a.ReadU32((c.A0 + 31660));
            c.V0 = (c.V0 + 30);
            a.WriteU32(c.V1, c.V0);
            // A signed compare caps the sum at the word at +31660. For example, 90 + 30 = 120 with
            // a cap of 100 stores 100.
            c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0)
            {
                a.WriteU32(c.V1, c.A0);
            }
        }
        c.A0 = 2147942400;
        c.A0 = a.ReadU32((c.A0 - 15432));
        c.RA = 2149182996;
        DestroyEntity_rbo0(c, m);
        c.RA = a.ReadU32((c.SP + 16));
        c.SP = (c.SP + 24);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(m);
        c.SP -= 24;
        c.V0 = 2147745792;
        c.V0 = a.ReadU32((c.V0 - 14372));
        a.WriteU32((c.SP + 16), c.RA);
        c.A0 = 1658;
        c.RA = 2149183036;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5;
        c.V0 = 2147745792;
        c.V0 = a.ReadU32((c.V0 - 14264));
        // This matches the zero-word branch of CollectHeartVessel_rbo0 except that A1 is 32768
        // instead of 16384.
        c.A1 = 32768;
        c.RA = 2149183060;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400;
        c.A0 = a.ReadU32((c.A0 - 15432));
        c.RA = 2149183076;
        DestroyEntity_rbo0(c, m);
        c.RA = a.ReadU32((c.SP + 16));
        c.SP = (c.SP + 24);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectDummy_rbo0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(m);
        // Only the current entity is destroyed. No other memory is written apart from the saved
        // RA.
        c.A0 = 2147942400;
        c.A0 = a.ReadU32((c.A0 - 15432));
        c.SP -= 24;
        a.WriteU32((c.SP + 16), c.RA);
        c.RA = 2149183116;
        DestroyEntity_rbo0(c, m);
        c.RA = a.ReadU32((c.SP + 16));
        c.SP = (c.SP + 24);
    }
}
