/*
 * Runs an object, passed in A0, through a set-up call and then a timed run that ends in
 * TE4_DestroyEntity. When the halfword at offset 44 is zero, it calls TE4_InitializeEntity with A0
 * = 0x801808B4, sets fixed fields, and stores a word of ±0x40000 at offset 8 whose sign depends on
 * the halfword at offset 20. On every other call it counts in the halfword at 82 and moves the
 * offset-8 word by 0x2000 against its starting sign. It also lowers the halfword at 30 by 64 and
 * destroys the object once the count reaches 37.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801D3700(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 24;
            mem.WriteU32((uint)(c.SP + 16), (uint)c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 20), c.RA);
            c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2228;
                c.RA = (uint)0x801d3730;
                TE4_InitializeEntity(c, m);
                c.V0 = (uint)0x7;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = (uint)0x8170;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = (uint)0x5;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = (uint)0x1;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = (uint)0x8195;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 36);
                c.V1 = (uint)0x10;
                mem.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V1 = (uint)0x100;
                c.V0 = c.V0 + 8;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                // The halfword at 6 changes by (0x100 - signed halfword at 28) >> 4, an arithmetic
                // shift. With 0x40 at offset 28 it grows by 12; with 0x200 it shrinks by 16.
                c.V0 = (uint)(short)(short)mem.ReadU16(c.S0 + 28);
                c.A0 = (uint)(ushort)mem.ReadU16(c.S0 + 20);
                c.V1 = c.V1 - c.V0;
                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 6);
                c.V1 = (uint)(((int)c.V1 >> 4));
                c.V0 = c.V0 + c.V1;
                // A nonzero halfword at offset 20 gives +0x40000 and a zero gives 0xFFFC0000,
                // which is -0x40000.
                if (c.A0 != 0) {
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = 0x40000;
                    mem.WriteU32(c.S0 + 8, c.V0);
                } else {
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = 0xfffc0000;
                    mem.WriteU32(c.S0 + 8, c.V0);
                }
            } else {
                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 82);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 82, (ushort)c.V0);
                c.RA = (uint)0x801d37bc;
                // A0 still holds the object pointer here, because it was only copied to S0 and
                // never changed.
                func_801C2B70(c, m);
                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 20);
                // The step opposes the starting sign: from +0x40000, subtracting 0x2000 per call
                // reaches zero after 32 calls.
                if (c.V0 != 0) {
                    c.V0 = (uint)mem.ReadU32(c.S0 + 8);
                    c.V0 = c.V0 - 8192;
                } else {
                    c.V0 = (uint)mem.ReadU32(c.S0 + 8);
                    c.V0 = c.V0 + 8192;
                }
                mem.WriteU32(c.S0 + 8, c.V0);
                c.V0 = 0xfffe0000;
                c.V0 = c.V0 | 32768;
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 30);
                c.V1 = (uint)(ushort)mem.ReadU16(c.S0 + 82);
                c.V0 = c.V0 - 64;
                // The halfword at 86 advances only when the updated count at 82 is even, so once
                // every two calls.
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    mem.WriteU16(c.S0 + 30, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S0 + 30, (ushort)c.V0);
                    c.V0 = (uint)(ushort)mem.ReadU16(c.S0 + 86);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                }
                // The compare is signed. If the count starts at 0, the 37th call on this path
                // makes it 37 and destroys the object.
                c.V0 = (uint)(short)(short)mem.ReadU16(c.S0 + 82);
                c.V0 = (uint)((((int)c.V0 < 37) ? 1 : 0));
                if (c.V0 == 0) {
                    c.A0 = (uint)c.S0;
                    c.RA = (uint)0x801d3838;
                    TE4_DestroyEntity(c, m);
                }
            }
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 20));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 16));
            c.SP += 24;
        }
    }
}
