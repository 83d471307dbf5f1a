/*
 * Two routines share one register context and emulated memory, passing arguments and results in
 * registers. The first calls FntPrint and, while the halfword at S0+44 is zero, calls
 * InitializeEntity_rnz0 and stores starting fields. The second sets V0 to 1 when two halfword
 * distances from A0 are within bounds, else 0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Host;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

#pragma warning disable IDE0060

namespace Recompiled;

public static partial class SoTN_rnz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLesserDemonDummy(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;

        // S0 and RA are saved in a 24-byte frame and restored on exit, because S0 holds the entity
        // across both calls.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x801B0000;
        c.A0 = c.A0 - 20816;
        mem.WriteU32(c.SP + 20, c.RA);
        c.RA = 0x801BF8D0;
        SoTN_main.FntPrint(c, m);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2652;
            c.RA = 0x801BF8F0;
            InitializeEntity_rnz0(c, m);
            c.V0 = 28;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0 & 0xFF));
            c.V0 = 4;
            mem.WriteU8(c.S0 + 71, (byte)(c.V0 & 0xFF));
            // Only the low 16 bits are stored, 0xFFEC, which is -20 as a signed value.
            c.V0 = 4294967276;
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 & 0xFFFF));
            mem.WriteU16(c.S0 + 60, (ushort)0);
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SealedDoorIsNearPlayer_rnz0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;

        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13274);
        c.V1 = mem.ReadU16(c.A0 + 2);
        c.V0 = c.V0 - c.V1;
        // The low 16 bits are kept and sign-extended, so 100 minus 130 gives -30, absolute value
        // 30, which fails the under-25 test and yields 0.
        c.V0 = (c.V0 % 0x10000) << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = (c.V0 % 0x10000) << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0;
        }
        else {
            c.V0 = 0;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13278);
            c.V1 = mem.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.V1;
            c.V0 = (c.V0 % 0x10000) << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 = (c.V0 % 0x10000) << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        }
    }
}
