/*
 * Handles an object in A0 whose halfword at offset 44 is 0 or 1; for any other value it returns at
 * once. At 0 it calls TE4_InitializeEntity with A0 = 0x801808B4, stores fixed fields, and writes
 * three Random_te4 results into offsets 20, 8 and 156. It then falls through to the step shared
 * with state 1: call func_801C2B70, add word 156 into word 12, and lower the byte at 108 by 4.
 * Last, it runs TE4_AnimateEntity with table 0x80182178 and destroys the object when that returns
 * zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801D384C(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 20), c.RA);
            c.V1 = (uint)(ushort)mem.ReadU16(c.S0 + 44);
            c.V0 = (uint)0x1;
            if (c.V1 == 0 || c.V1 == c.V0) {
                if (c.V1 == 0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2228;
                    c.RA = (uint)0x801d388c;
                    TE4_InitializeEntity(c, m);
                    c.V0 = (uint)0xe;
                    mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                    c.V0 = (uint)0x79;
                    mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                    c.V0 = (uint)0x8;
                    mem.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = (uint)0x30;
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = (uint)0x2e4;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.RA = (uint)0x801d38b8;
                    Random_te4(c, m);
                    // Only bit 0 is kept, so offset 20 becomes 0 or 1.
                    c.V0 = c.V0 & 1;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.RA = (uint)0x801d38c4;
                    Random_te4(c, m);
                    // The result is shifted left by 8 and offset by -0x8000: a return of 0x80
                    // gives 0, and 0x40 gives -0x4000.
                    c.V0 = c.V0 << 8;
                    c.V1 = (uint)0xffff8000;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = (uint)0xfffe0000;
                    mem.WriteU32(c.S0 + 12, c.V0);
                    c.RA = (uint)0x801d38e0;
                    Random_te4(c, m);
                    // The result is shifted, negated and lowered by 256: a return of 0x10 gives
                    // -0x100 - 0x100 = -0x200.
                    c.V0 = c.V0 << 4;
                    c.V0 = (uint)0 - c.V0;
                    c.V0 = c.V0 - 256;
                    mem.WriteU32(c.S0 + 156, c.V0);
                }
                c.RA = (uint)0x801d38f8;
                func_801C2B70(c, m);
                c.A0 = (uint)0x80182178;
                c.V0 = (uint)mem.ReadU32(c.S0 + 12);
                c.A1 = (uint)mem.ReadU32(c.S0 + 156);
                c.V1 = (uint)mem.ReadU8(c.S0 + 108);
                c.V0 = c.V0 + c.A1;
                // Adding 252 to a byte wraps, so it works as subtracting 4: 0x30 becomes 0x2C.
                c.V1 = c.V1 + 252;
                // TE4_AnimateEntity gets the table in A0 and the object in A1; its V0 result
                // decides whether the object is destroyed.
                c.A1 = c.S0;
                mem.WriteU32(c.S0 + 12, c.V0);
                mem.WriteU8(c.S0 + 108, (byte)c.V1);
                c.RA = (uint)0x801d3924;
                TE4_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.A0 = (uint)c.S0;
                    c.RA = (uint)0x801d3934;
                    TE4_DestroyEntity(c, m);
                }
            }
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }
    }
}
