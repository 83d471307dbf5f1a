/*
 * Acts only when the halfword at offset 44 of the object in A0 is zero. It then calls
 * TE4_InitializeEntity with A0 set to 0x80180A70 (0x80180000 + 2672) and stores 6 in the halfword
 * at offset 86. Otherwise it returns with nothing changed but the stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801D36B4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            // S0 carries the object pointer across the call; its caller's value is kept at SP+16
            // and restored before return.
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 20), c.RA);
            c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2672;
                c.RA = (uint)0x801d36e4;
                TE4_InitializeEntity(c, m);
                c.V0 = (uint)0x6;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }
    }
}
