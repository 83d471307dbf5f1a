/*
 * Sets player step 15 and the animation from the argument's low byte, spawns an entity factory
 * from a stored entity pointer and clears three globals, all inside a 24-byte stack frame that
 * saves S0 and RA.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {

    // 0x8010ED54
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8010ED54_dra(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)(object)m;

        c.SP = c.SP - 24u;

        mem.WriteU32(c.SP + 16u, c.S0);
        // S0 keeps the argument across the calls, which may overwrite A0.
        c.S0 = c.A0;

        mem.WriteU32(c.SP + 20u, c.RA);

        c.At = 0x80040000u;
        mem.WriteU32(c.At + 13284u, 0u);

        c.At = 0x80040000u;
        mem.WriteU32(c.At + 13280u, 0u);

        c.A0 = 0x0Fu;

        c.RA = 0x8010ED7Cu;
        SetPlayerStep(c, m);

        c.A0 = c.S0 & 255u;

        c.RA = 0x8010ED84u;
        SetPlayerAnim(c, m);

        c.A1 = 0x14_0000u;
        // A1 ends as 0x14003D, that is 0x140000 | 61.
        c.A1 = (uint)(c.A1 | 61u);

        c.A0 = 0x80040000u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);

        c.A2 = 0u;

        c.RA = 0x8010ED9Cu;
        CreateEntFactoryFromEntity_dra(c, m);

        c.At = 0x80040000u;
        mem.WriteU16(c.At + 12136u, (ushort)0);

        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);

        c.SP = c.SP + 24u;
    }
}
