/*
 * Both methods update halfword fields of a structure whose address is read from 0x800CC3B8. Each
 * stores twice the sign-extended low half of A0, minus the current +0x7C, back into +0x7C, and
 * increments +0x80 and +0x82 only while +0x82 is zero. Because +0x82 only goes from 0 to 1, it
 * acts as a one-time flag across calls.
 */
using global::ZalriVel.Runtime.Memory;
using global::ZalriVel.Runtime.Context;

namespace Recompiled;
public static partial class SoTN_rbo5 {

    /// <summary>
    /// Generated from Symbol: ReboundStoneBounce1
    /// </summary>

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReboundStoneBounce1_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Shifting left by 16 and then arithmetic right by 15 sign-extends A0's low halfword and
        // doubles it. For example, 0x0003 becomes 6 and 0xFFFF becomes -2.
        c.A0 = c.A0 << 16;
        c.A1 = 0x800D_0000;
        // In 32-bit arithmetic, 0x800D0000 plus 0xFFFFC3B8 wraps to 0x800CC3B8.
        c.A1 = mem.ReadU32(c.A1 + 0xFFFF_C3B8);
        c.A0 = (uint)(((int)c.A0) >> 15);
        c.V0 = mem.ReadU16(c.A1 + 0x7C);
        c.V1 = (uint)((short)mem.ReadU16(c.A1 + 0x82));
        c.A0 = c.A0 - c.V0;
        // The new +0x7C value is always written, but the counters advance only on the first call
        // after +0x82 is zero.
        if (c.V1 != 0) {
            mem.WriteU16(c.A1 + 0x7C, (ushort)c.A0);
            return;
        }
        mem.WriteU16(c.A1 + 0x7C, (ushort)c.A0);
        c.V0 = mem.ReadU16(c.A1 + 0x80);
        c.V1 = mem.ReadU16(c.A1 + 0x82);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 + 1;
        mem.WriteU16(c.A1 + 0x80, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x82, (ushort)c.V1);
    }

    /// <summary>
    /// Generated from Symbol: ReboundStoneBounce2
    /// </summary>

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReboundStoneBounce2_rbo5(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.A2 = 0x800D_0000;
        c.A2 = mem.ReadU32(c.A2 + 0xFFFF_C3B8);
        c.V0 = (uint)((short)mem.ReadU16(c.A2 + 0x82));
        // Unlike the first method, a nonzero +0x82 here leaves +0x7C unchanged. V1 still receives
        // A0 on both paths.
        if (c.V0 != 0) {
            c.V1 = c.A0;
            return;
        }
        c.V1 = c.A0;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)(((int)c.V0) >> 15);
        c.A0 = mem.ReadU16(c.A2 + 0x80);
        c.A1 = mem.ReadU16(c.A2 + 0x82);
        c.V1 = mem.ReadU16(c.A2 + 0x7C);
        c.A0 = c.A0 + 1;
        c.A1 = c.A1 + 1;
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 0x7C, (ushort)c.V0);
        mem.WriteU16(c.A2 + 0x80, (ushort)c.A0);
        mem.WriteU16(c.A2 + 0x82, (ushort)c.A1);
    }
}
