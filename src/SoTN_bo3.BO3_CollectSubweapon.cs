/*
 * Four handlers run on an emulated CPU context and memory, keeping the emulated stack convention:
 * each reserves a 24-byte frame, saves RA (and S0 where used) and restores them on exit. Each
 * reads the current entity pointer from the word at 2147942400 - 15432 and, in almost every path,
 * ends by passing it to DestroyEntity_bo3. BO3_CollectSubweapon uses its A0 argument to index
 * halfword tables, stores the result in a shared word and may keep the entity alive with new
 * fields. The other handlers call function pointers loaded from memory through
 * Dispatch.Dispatcher.Call, and BO3_CollectHeartVessel also raises a stored counter up to a cap.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using Context = ZalriVel.Runtime.Context;
using Dispatch = ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_CollectSubweapon(Context.CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

        c.SP = c.SP - 24u;
        // S0 is callee-saved, so its old value goes in the frame before it is reused to hold the
        // argument across the dispatched call.
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        a.WriteU32(c.SP + 20u, c.RA);
        c.A0 = 1660u;
        c.RA = 2149233448u;
        // Dispatch.Dispatcher.Call jumps to the address in V0; RA is set beforehand as the
        // emulated return address.
        Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 31740u;
        c.S0 = c.S0 & 65535u;
        // Masking to 16 bits and doubling turns the argument into a halfword offset, e.g. A0 = 3
        // reads the entry at base + 6188 + 6.
        c.S0 = c.S0 << 1;
        c.A0 = a.ReadU16(c.V1);
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = a.ReadU16(c.At + 6188u);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 13272u;
        a.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 65535u;
        if (c.V1 != c.V0)
        {
            c.V0 = c.V1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // When the values differ, a second table (offset 6236) is indexed by the old value; a
            // zero entry leads to the destroy branch.
            c.A0 = a.ReadU16(c.At + 6236u);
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
        if (c.A0 == 0u)
        {
            a.WriteU8(c.V1 + 109u, (byte)c.V0);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149233676u;
            DestroyEntity_bo3(c, m);
        }
        else
        {
            a.WriteU8(c.V1 + 109u, (byte)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            a.WriteU16(c.V1 + 48u, (ushort)c.A0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.A0 = 7u;
            c.V0 = c.V0 + 12u;
            // The halfword at entity + 6 becomes the halfword at S0 + 6 plus 12.
            a.WriteU16(c.V1 + 6u, (ushort)c.V0);
            c.RA = 2149233592u;
            func_801AA75C(c, m);
            c.V0 = 4294770688u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.V0 = c.V0 | 32768u;
            a.WriteU32(c.A0 + 12u, c.V0);
            c.V0 = 5u;
            a.WriteU16(c.A0 + 86u, (ushort)0);
            a.WriteU16(c.A0 + 138u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 4294836224u;
                // The first load is overwritten, so this path stores 131072, while the other
                // branch stores 4294836224, its negative as a signed word.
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
    public static void BO3_CollectHeartVessel(Context.CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13920u);
        c.SP = c.SP - 24u;
        // A zero word at 2147745792 - 13920 picks the two-call path; any other value adds to the
        // counter instead.
        if (c.V0 == 0u)
        {
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1658u;
            c.RA = 2149233804u;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14264u);
            c.A1 = 16384u;
            c.RA = 2149233828u;
            Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        else
        {
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1658u;
            c.RA = 2149233736u;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 31656u;
            c.V0 = a.ReadU32(c.V1);
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 31660u);
            c.V0 = c.V0 + 30u;
            a.WriteU32(c.V1, c.V0);
            // Signed compare clamps the counter: at 90 with a cap of 100, 90 + 30 = 120 exceeds
            // 100, so 100 is written back.
            c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0u)
            {
                a.WriteU32(c.V1, c.A0);
            }
        }
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149233844u;
        DestroyEntity_bo3(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_CollectLifeVessel(Context.CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

        c.SP = c.SP - 24u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        a.WriteU32(c.SP + 16u, c.RA);
        c.A0 = 1658u;
        c.RA = 2149233884u;
        Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 5u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14264u);
        // Same sequence as the zero branch of BO3_CollectHeartVessel, but A1 is 32768 instead of
        // 16384.
        c.A1 = 32768u;
        c.RA = 2149233908u;
        Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149233924u;
        DestroyEntity_bo3(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB514(Context.CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

        // Only destroys the current entity, with no other effect.
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.RA = 2149233964u;
        DestroyEntity_bo3(c, m);
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
