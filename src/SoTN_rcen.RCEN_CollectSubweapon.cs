/*
 * Handlers that each work on the entity whose pointer is read from the word 15432 below
 * 2147942400. Each opens a 24-byte frame on c.SP, saves RA there (and S0 where used), and restores
 * them before returning. Before every outgoing call each handler loads a fixed value into c.RA.
 * Calls go either directly or through Dispatcher.Call to a pointer read from a fixed slot, with
 * arguments in A0 and A1. RCEN_CollectSubweapon either destroys the entity or rewrites its fields,
 * while the other three always pass it to DestroyEntity_rcen.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcen
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CollectSubweapon(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        // S0 goes to +16 and RA to +20 of this frame, and both are read back at the end.
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        // The incoming A0 is copied to S0 because A0 is reused as the argument of the following
        // call.
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        a.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 1660u;
        c.RA = 2149208208u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472u;
        c.V1 += 31740u;
        // The index is cut to 16 bits and doubled to step through a halfword table. For example,
        // A0 = 3 gives offset 6, so the read is at 2149056512 + 6 + 4544.
        c.S0 &= 65535u;
        c.S0 <<= 1;
        c.A0 = a.ReadU16(c.V1);
        c.At = 2149056512u;
        c.At += c.S0;
        c.V0 = a.ReadU16(c.At + 4544u);
        c.S0 = 2147942400u;
        c.S0 += 13272u;
        a.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 65535u;
        // If the old value differs from the new one, A0 becomes the old index's entry from a
        // second table and the byte stored is 96. If they are equal, A0 is 1 and the byte is 16.
        if (c.V1 != c.V0)
        {
            c.V0 = c.V1 << 1;
            c.At = 2149056512u;
            c.At += c.V0;
            c.A0 = a.ReadU16(c.At + 4592u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 96u;
        }
        else
        {
            c.V0 = c.V1 << 1;
            c.A0 = 1u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 16u;
        }
        // A0 can only be zero here when the second-table entry was zero.
        if (c.A0 == 0u)
        {
            a.WriteU8(c.V1 + 109u, (byte)(c.V0));
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149208436u;
            DestroyEntity_rcen(c, m);
        }
        else
        {
            a.WriteU8(c.V1 + 109u, (byte)(c.V0));
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            a.WriteU16(c.V1 + 48u, (ushort)(c.A0));
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.A0 = 7u;
            // The halfword at S0+6, plus 12, is stored at entity offset +6.
            c.V0 = c.V0 + 12u;
            a.WriteU16(c.V1 + 6u, (ushort)(c.V0));
            c.RA = 2149208352u;
            func_801A44C4(c, m);
            c.V0 = 4294770688u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 |= 32768u;
            a.WriteU32(c.A0 + 12u, c.V0);
            c.V0 = 5u;
            a.WriteU16(c.A0 + 86u, (ushort)(0));
            a.WriteU16(c.A0 + 138u, (ushort)(c.V0));
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = 1u;
            // When the halfword at S0+20 equals 1, the word at entity +8 is 131072, and otherwise
            // it is 4294836224.
            if (c.V1 == c.V0)
            {
                c.V0 = 4294836224u;
                c.V0 = 131072u;
                a.WriteU32(c.A0 + 8u, c.V0);
            }
            else
            {
                c.V0 = 4294836224u;
                a.WriteU32(c.A0 + 8u, c.V0);
            }
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CollectHeartVessel(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13920u);
        c.SP = c.SP - 24u;
        // A zero flag word selects the call through slot -14264 with A0 = 5 and A1 = 16384. A
        // nonzero flag instead raises a counter.
        if (c.V0 == 0u)
        {
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1658u;
            c.RA = 2149208564u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14264u);
            c.A1 = 16384u;
            c.RA = 2149208588u;
            Dispatcher.Call(c, m, c.V0);
        }
        else
        {
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1658u;
            c.RA = 2149208496u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 += 31656u;
            c.V0 = a.ReadU32(c.V1);
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 31660u);
            c.V0 += 30u;
            a.WriteU32(c.V1, c.V0);
            // This is a signed clamp. For example, a counter of 90 becomes 120, and with a limit
            // of 100 the check 100 < 120 holds, so 100 is stored.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                a.WriteU32(c.V1, c.A0);
            }
        }
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149208604u;
        DestroyEntity_rcen(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_CollectLifeVessel(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP -= 24u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        a.WriteU32(c.SP + 16u, c.RA);
        c.A0 = 1658u;
        c.RA = 2149208644u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14264u);
        // This is the same call as the zero-flag path of RCEN_CollectHeartVessel, but with A1 =
        // 32768.
        c.A1 = 32768u;
        c.RA = 2149208668u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149208684u;
        DestroyEntity_rcen(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A527C_rcen(CpuContext c, IMemory m)
    {
        // Only destroys the current entity. No S0 is saved, because S0 is never touched.
        PSMemory a = (PSMemory)(object)m;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.RA = 2149208724u;
        DestroyEntity_rcen(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
