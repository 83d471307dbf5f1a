/*
 * Selects a 20-byte entry from a fixed table by the halfword at +48. While the step at +44 is
 * zero, it initializes the entity and copies the entry's fields into it. On every call it then
 * passes the entry's word at +16 and the entity to a fixed-address routine through the dispatcher.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo8 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityRoomForeground(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = unchecked(c.SP - 32u);
        mem.WriteU32(unchecked(c.SP + 16u), c.S0);
        c.S0 = c.A0;
        mem.WriteU32(unchecked(c.SP + 24u), c.RA);
        mem.WriteU32(unchecked(c.SP + 20u), c.S1);
        c.V1 = mem.ReadU16(unchecked(c.S0 + 48u));
        c.A0 = mem.ReadU16(unchecked(c.S0 + 44u));
        // V1 << 2 plus V1 is 5 * param, and the next shift makes it 20 * param. So param 3 selects
        // the entry 60 bytes past the table base.
        c.V0 = unchecked(c.V1 << 2);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked(c.V0 << 2);
        c.V1 = 2149056512u;
        c.V1 = unchecked(c.V1 + 8832u);
        // S1 is set on both paths because the final call needs the entry on every frame, not just
        // the first.
        if (c.A0 != 0u) {
            c.S1 = unchecked(c.V0 + c.V1);
        } else {
            c.S1 = unchecked(c.V0 + c.V1);
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 2640u);
            c.RA = 0x801A4A40U;
            RBO8_InitializeEntity(c, m);
            // Entry halfwords +0, +2, +4 and +6 go to entity +84, +36, +90 and +22. Entry bytes +8
            // and +10 go to +25 and +24.
            c.V0 = mem.ReadU16(unchecked(c.S1 + 0u));
            mem.WriteU16(unchecked(c.S0 + 84u), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.S1 + 2u));
            mem.WriteU16(unchecked(c.S0 + 36u), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.S1 + 4u));
            mem.WriteU16(unchecked(c.S0 + 90u), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU16(unchecked(c.S1 + 6u));
            mem.WriteU16(unchecked(c.S0 + 22u), unchecked((ushort)c.V0));
            c.V0 = mem.ReadU8(unchecked(c.S1 + 8u));
            mem.WriteU8(unchecked(c.S0 + 25u), unchecked((byte)c.V0));
            c.V0 = mem.ReadU8(unchecked(c.S1 + 10u));
            mem.WriteU8(unchecked(c.S0 + 24u), unchecked((byte)c.V0));
            c.V0 = mem.ReadU32(unchecked(c.S1 + 12u));
            // A zero word at entry +12 leaves the entity's +52 untouched rather than clearing it.
            if (c.V0 != 0u) {
                mem.WriteU32(unchecked(c.S0 + 52u), c.V0);
            }
            c.V0 = mem.ReadU16(unchecked(c.S0 + 48u));
            // Params of 5 and above also set +30 to 2048 and OR bit 4 into the byte at +25 that
            // was just copied.
            c.V0 = (uint)((c.V0 < 5u) ? 1 : 0);
            if (c.V0 != 0u) {
                c.V1 = 2048u;
            } else {
                c.V1 = 2048u;
                c.V0 = mem.ReadU8(unchecked(c.S0 + 25u));
                mem.WriteU16(unchecked(c.S0 + 30u), unchecked((ushort)c.V1));
                c.V0 = c.V0 | 4u;
                mem.WriteU8(unchecked(c.S0 + 25u), unchecked((byte)c.V0));
            }
        }
        // Runs on every call, setup frame included.
        c.A0 = mem.ReadU32(unchecked(c.S1 + 16u));
        c.A1 = c.S0;
        c.RA = 0x801A4ACCU;
        Dispatcher.Call(c, m, 2149176032u);
        c.RA = mem.ReadU32(unchecked(c.SP + 24u));
        c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
        c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
        c.SP = unchecked(c.SP + 32u);
    }
}
