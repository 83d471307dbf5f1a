/*
 * Two hooks each read bytes at fixed addresses and overwrite one byte when every condition
 * matches; neither uses the CPU context.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class RandoPatch {
    public static void AntiFreeze(CpuContext c, IMemory m) {
        if (m.ReadU8(0x80121B74) == 0 && m.ReadU8(0x80097420) == 3) {
            m.WriteU8(0x80097420, 0);
        }
    }

    public static void FastWarps(CpuContext c, IMemory m) {
        // Steps 0x80076EC4 from 3 to 4 here and from 4 to 5 below, each step gated on its own pair
        // of bytes.
        if (m.ReadU8(0x800974A0) == 0x0E && m.ReadU8(0x801878B8) == 2 && m.ReadU8(0x80076EC4) == 3) {
            m.WriteU8(0x80076EC4, 0x04);
        }

        if (m.ReadU8(0x800974A0) == 0x2E && m.ReadU8(0x8018972C) == 2 && m.ReadU8(0x80076EC4) == 4) {
            m.WriteU8(0x80076EC4, 0x05);
        }
    }
}
