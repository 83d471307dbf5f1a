/*
 * Sets up a breakable-debris entity on its first pass, picking one of two init tables by a flag
 * bit, and does nothing once the halfword at offset 0x2C is nonzero. The entity pointer arrives in
 * A0 and is kept in S0 across the call, so S0 and RA are saved in the 64-byte frame.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_lib {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LIB_EntityBreakableDebris(CpuContext c, IMemory m) {
    var ms = (PSMemory)m;
        c.SP = (uint)(c.SP - 0x00000040U);
        ms.WriteU32(c.SP + 0x00000038, c.S0);
        c.S0 = (uint)c.A0;
        ms.WriteU32(c.SP + 0x0000003C, c.RA);
        c.V0 = ms.ReadU16((uint)(c.S0 + 0x0000002C));
        // Zero at offset 0x2C marks an entity not yet set up.
        if (c.V0 == 0U) {
            c.V0 = ms.ReadU16((uint)(c.S0 + 0x00000030));
            // Bit 0x100 of the halfword at 0x30 picks the table; if set, A0 becomes 0x80180000 +
            // 0x830.
            c.V0 = (uint)(c.V0 & 0x00000100U);
            if (c.V0 != 0U) {
                c.A0 = 2149056512;
                c.A0 = (uint)((c.A0)+unchecked((uint)(int)0x00000830));
                c.RA = 0x801AE890;
                InitializeEntity_lib(c, m);
                c.V0 = 0xFFFF800CU;
                ms.WriteU16((uint)(c.S0 + 0x00000054), (ushort)(c.V0));
                c.V0 = 91;
                ms.WriteU16((uint)(c.S0 + 0x0000005A), (ushort)(c.V0));
                c.V0 = 620;
                ms.WriteU16((uint)(c.S0 + 0x00000016), (ushort)(c.V0));
                c.V0 = 21;
                ms.WriteU16((uint)(c.S0 + 0x00000056), (ushort)(c.V0));
                c.V0 = 106;
                ms.WriteU16((uint)(c.S0 + 0x00000024), (ushort)(c.V0));
                c.V0 = 256;
                // Storing 256 makes offset 0x2C nonzero, so a later call skips this block unless
                // the field is cleared.
                ms.WriteU16((uint)(c.S0 + 0x0000002C), (ushort)(c.V0));
            } else {
                // Without the bit, only the table at 0x80180000 + 0x818 is applied.
                c.A0 = 2149056512;
                c.A0 = (uint)((c.A0)+unchecked((uint)(int)0x00000818));
                c.RA = 0x801AE8D4;
                InitializeEntity_lib(c, m);
            }
        }
        // Restores in reverse of the prologue so the caller gets its S0, RA and SP back.
        c.RA = ms.ReadU32(c.SP + 0x0000003C);
        c.S0 = ms.ReadU32(c.SP + 0x00000038);
        c.SP = (uint)((c.SP)+unchecked((uint)(int)0x00000040));
    }
}
