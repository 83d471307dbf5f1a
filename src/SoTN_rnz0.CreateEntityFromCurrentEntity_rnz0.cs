/*
 * Three routines work on the CPU registers in CpuContext and on PSMemory. The first two take an
 * entity and call a routine at a fixed address with it in A0. They then store a 16-bit id at
 * offset 38 and a table word chosen by that id at offset 40, and copy the halfwords at offsets 2
 * and 6 from a source entity. The third compares the halfwords at offsets 2 and 6 of the entity in
 * A0 with two fixed halfwords and leaves 1 or 0 in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_rnz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromCurrentEntity_rnz0(CpuContext c, IMemory m) {
        var _mi = (PSMemory)(object)m;

        // Reserves a 32-byte frame to save S0, S1 and RA, which the dispatched call may overwrite.
        // They are reloaded before SP is restored.
        c.SP -= 32u;
        _mi.WriteU32((uint)(c.SP + 20u), (uint)(c.S1));
        c.S1 = c.A1;
        _mi.WriteU32((uint)(c.SP + 16u), (uint)(c.S0));
        c.S0 = c.A0;
        _mi.WriteU32((uint)(c.SP + 24u), (uint)(c.RA));
        c.A0 = c.S1;
        c.RA = 2149249692u;
        // Runs the code at a fixed address with the target entity in A0. S0 and S1 still hold the
        // id and the entity afterwards because they are callee-saved.
        Dispatcher.Call(c, m, 2149253148u);
        _mi.WriteU16((uint)(c.S1 + 38u), (ushort)(c.S0));
        c.S0 = c.S0 & 65535u;
        // Scales the masked id by 4 to index 32-bit words. For example, id 3 reads from
        // At+12+2196.
        c.S0 = (uint)((uint)(c.S0) << (int)(2));
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = _mi.ReadU32((uint)(c.At + 2196u));
        c.V1 = 2147942400u;
        // The source entity is a pointer loaded from a fixed address, not an argument.
        c.V1 = _mi.ReadU32((uint)(c.V1 - 15432u));
        _mi.WriteU32((uint)(c.S1 + 40u), (uint)(c.V0));
        c.V0 = _mi.ReadU16((uint)(c.V1 + 2u));
        _mi.WriteU16((uint)(c.S1 + 2u), (ushort)(c.V0));
        c.V0 = _mi.ReadU16((uint)(c.V1 + 6u));
        _mi.WriteU16((uint)(c.S1 + 6u), (ushort)(c.V0));
        c.RA = _mi.ReadU32((uint)(c.SP + 24u));
        c.S1 = _mi.ReadU32((uint)(c.SP + 20u));
        c.S0 = _mi.ReadU32((uint)(c.SP + 16u));
        // jr $ra
        c.SP = c.SP + 32u;
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromEntity_rnz0(CpuContext c, IMemory m) {
        var _mi = (PSMemory)(object)m;

        c.SP -= 32u;
        _mi.WriteU32((uint)(c.SP + 24u), (uint)(c.S2));
        // Here the source entity comes from A1 and the target from A2.
        c.S2 = c.A1;
        _mi.WriteU32((uint)(c.SP + 20u), (uint)(c.S1));
        c.S1 = c.A2;
        _mi.WriteU32((uint)(c.SP + 16u), (uint)(c.S0));
        c.S0 = c.A0;
        _mi.WriteU32((uint)(c.SP + 28u), (uint)(c.RA));
        c.A0 = c.S1;
        c.RA = 2149249816u;
        Dispatcher.Call(c, m, 2149253148u);
        _mi.WriteU16((uint)(c.S1 + 38u), (ushort)(c.S0));
        c.S0 = c.S0 & 65535u;
        c.S0 = (uint)((uint)(c.S0) << (int)(2));
        c.At = 2149056512u;
        c.At = c.At + c.S0;
        c.V0 = _mi.ReadU32((uint)(c.At + 2196u));
        _mi.WriteU32((uint)(c.S1 + 40u), (uint)(c.V0));
        c.V0 = _mi.ReadU16((uint)(c.S2 + 2u));
        _mi.WriteU16((uint)(c.S1 + 2u), (ushort)(c.V0));
        c.V0 = _mi.ReadU16((uint)(c.S2 + 6u));
        _mi.WriteU16((uint)(c.S1 + 6u), (ushort)(c.V0));
        c.RA = _mi.ReadU32((uint)(c.SP + 28u));
        c.S2 = _mi.ReadU32((uint)(c.SP + 24u));
        c.S1 = _mi.ReadU32((uint)(c.SP + 20u));
        c.S0 = _mi.ReadU32((uint)(c.SP + 16u));
        // jr $ra
        c.SP = c.SP + 32u;
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIsNearPlayer_rnz0(CpuContext c, IMemory m) {
        var _mi = (PSMemory)(object)m;

        c.V0 = 2147942400u;
        c.V0 = _mi.ReadU16((uint)(c.V0 + 13274u));
        c.V1 = _mi.ReadU16((uint)(c.A0 + 2u));
        c.V0 = c.V0 - c.V1;
        c.V0 = (uint)((uint)(c.V0) << (int)(16));
        // Sign-extends the 16-bit difference. For example, 5 minus 10 becomes -5, and the negation
        // then gives 5.
        c.V0 = (uint)((int)(c.V0) >> (int)(16));
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A distance of 16 or less continues. Anything larger returns 0 without checking the
        // second pair.
        c.V0 = (int)c.V0 < 17 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;

        c.V0 = 2147942400u;
        c.V0 = _mi.ReadU16((uint)(c.V0 + 13278u));
        c.V1 = _mi.ReadU16((uint)(c.A0 + 6u));
        c.V0 = c.V0 - c.V1;
        c.V0 = (uint)((uint)(c.V0) << (int)(16));
        c.V0 = (uint)((int)(c.V0) >> (int)(16));
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The result is 1 only when this distance is at most 32.
        c.V0 = (int)c.V0 < 33 ? 1u : 0u;
    }
}
}
