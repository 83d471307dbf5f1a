/*
 * Four item-pickup handlers work on a shared CpuContext register set and memory image: each
 * reserves 24 bytes of stack, saves RA (and S0 where it is reused) there, and restores both before
 * returning. Three of them first call a function pointer read from a fixed word, with A0 = 1660 or
 * 1658. Most then pass the entity pointer stored at another fixed word to DestroyEntity_are.
 * CollectSubweapon_are may instead keep the entity, rewriting its fields and step through
 * SetStep_are. The two vessel handlers also call a second function pointer with A0 = 5 and a value
 * in A1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_are(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;

        // S0 is saved at SP+16 and RA at SP+20, so the incoming A0 can be held in S0 across the
        // call.
        c.SP = c.SP - 24;
        ms.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 2147745792;
        c.V0 = ms.ReadU32(c.V0 - 14372);
        ms.WriteU32(c.SP + 20, c.RA);
        c.A0 = 1660;
        c.RA = 2149307128;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472;
        c.V1 = c.V1 + 31740;
        // The incoming value is cut to 16 bits and doubled to index a halfword table; for example,
        // 3 gives offset 6, which is read at table base + 6 + 5964.
        c.S0 = c.S0 & 65535;
        c.S0 = c.S0 << 1;
        // The old halfword at V1 is read into A0 before V1 is overwritten with the new table
        // entry, so the comparison below can still use it.
        c.A0 = ms.ReadU16(c.V1);
        c.At = 2149056512;
        c.At = c.At + c.S0;
        c.V0 = ms.ReadU16(c.At + 5964);
        c.S0 = 2147942400;
        c.S0 = c.S0 + 13272;
        ms.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 65535;
        // When old and new values match, A0 is forced to 1 so the entity is kept, and byte +109
        // gets 16. Otherwise A0 comes from a second table indexed by the old value, and byte +109
        // gets 96.
        if(c.V1 != c.V0) {
            c.V0 = c.V1 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A0 = ms.ReadU16(c.At + 6012);
            c.V1 = 2147942400;
            c.V1 = ms.ReadU32(c.V1 - 15432);
            c.V0 = 96;
        } else {
            c.V0 = c.V1 << 1;
            c.A0 = 1;
            c.V1 = 2147942400;
            c.V1 = ms.ReadU32(c.V1 - 15432);
            c.V0 = 16;
        }
        // A zero from the second table destroys the entity; any nonzero value is stored as its
        // halfword at +48.
        if(c.A0 == 0) {
            ms.WriteU8(c.V1 + 109, (byte)c.V0);
            c.A0 = 2147942400;
            c.A0 = ms.ReadU32(c.A0 - 15432);
            c.RA = 2149307356;
            DestroyEntity_are(c, m);
        } else {
            ms.WriteU8(c.V1 + 109, (byte)c.V0);
            c.V1 = 2147942400;
            c.V1 = ms.ReadU32(c.V1 - 15432);
            ms.WriteU16(c.V1 + 48, (ushort)c.A0);
            c.V0 = ms.ReadU16(c.S0 + 6);
            c.A0 = 7;
            // Halfword +6 of the entity becomes the halfword at S0+6 plus 12.
            c.V0 = c.V0 + 12;
            ms.WriteU16(c.V1 + 6, (ushort)c.V0);
            c.RA = 2149307272;
            // The entity pointer is reread after SetStep_are instead of being kept in a register
            // across the call.
            SetStep_are(c, m);
            c.V0 = 4294770688;
            c.A0 = 2147942400;
            c.A0 = ms.ReadU32(c.A0 - 15432);
            c.V0 = c.V0 | 32768;
            ms.WriteU32(c.A0 + 12, c.V0);
            c.V0 = 5;
            ms.WriteU16(c.A0 + 86, 0);
            ms.WriteU16(c.A0 + 138, (ushort)c.V0);
            // Word +8 is chosen by whether the halfword at S0+20 equals 1.
            c.V1 = ms.ReadU16(c.S0 + 20);
            c.V0 = 1;
            if(c.V1 == c.V0) {
                c.V0 = 4294836224;
                c.V0 = 131072;
                ms.WriteU32(c.A0 + 8, c.V0);
            } else {
                c.V0 = 4294836224;
                ms.WriteU32(c.A0 + 8, c.V0);
            }
        }
        c.RA = ms.ReadU32(c.SP + 20);
        c.S0 = ms.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_are(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;

        c.V0 = 2147745792;
        c.V0 = ms.ReadU32(c.V0 - 13920);
        c.SP = c.SP - 24;
        // A zero flag word leads to two function-pointer calls, the second with A1 = 16384;
        // otherwise a counter word is raised by 30 and capped.
        if(c.V0 == 0) {
            ms.WriteU32(c.SP + 16, c.RA);
            c.V0 = 2147745792;
            c.V0 = ms.ReadU32(c.V0 - 14372);
            c.A0 = 1658;
            c.RA = 2149307484;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;
            c.V0 = 2147745792;
            c.V0 = ms.ReadU32(c.V0 - 14264);
            c.A1 = 16384;
            c.RA = 2149307508;
            Dispatcher.Call(c, m, c.V0);
        } else {
            ms.WriteU32(c.SP + 16, c.RA);
            c.V0 = 2147745792;
            c.V0 = ms.ReadU32(c.V0 - 14372);
            c.A0 = 1658;
            c.RA = 2149307416;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472;
            c.V1 = c.V1 + 31656;
            c.V0 = ms.ReadU32(c.V1);
            c.A0 = 2148073472;
            c.A0 = ms.ReadU32(c.A0 + 31660);
            c.V0 = c.V0 + 30;
            ms.WriteU32(c.V1, c.V0);
            // This is a signed cap: with a limit of 99, a count of 90 becomes 120 and is written
            // back as 99, while a count of 50 becomes 80 and is kept.
            c.V0 = (uint)((int)(c.A0) < (int)(c.V0) ? 1 : 0);
            if(c.V0 != 0) {
                ms.WriteU32(c.V1, c.A0);
            }
        }
        // Both branches end here with the entity removed.
        c.A0 = 2147942400;
        c.A0 = ms.ReadU32(c.A0 - 15432);
        c.RA = 2149307524;
        DestroyEntity_are(c, m);
        c.RA = ms.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_are(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;

        c.SP = c.SP - 24;
        c.V0 = 2147745792;
        c.V0 = ms.ReadU32(c.V0 - 14372);
        ms.WriteU32(c.SP + 16, c.RA);
        c.A0 = 1658;
        c.RA = 2149307564;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5;
        c.V0 = 2147745792;
        c.V0 = ms.ReadU32(c.V0 - 14264);
        // This repeats the zero branch of CollectHeartVessel_are, but with A1 = 32768.
        c.A1 = 32768;
        c.RA = 2149307588;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400;
        c.A0 = ms.ReadU32(c.A0 - 15432);
        c.RA = 2149307604;
        DestroyEntity_are(c, m);
        c.RA = ms.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectDummy_are(CpuContext c, IMemory m)
    {
        PSMemory ms = (PSMemory)m;

        // Only removes the entity, with RA saved around the call.
        c.A0 = 2147942400;
        c.A0 = ms.ReadU32(c.A0 - 15432);
        c.SP = c.SP - 24;
        ms.WriteU32(c.SP + 16, c.RA);
        c.RA = 2149307644;
        DestroyEntity_are(c, m);
        c.RA = ms.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
