/*
 * Emulates a routine that, when the low four bits of a global word are zero, allocates an entity
 * slot and, if one is found, creates entity 33 from the entity a global points to, then copies and
 * adjusts some halfword fields from it. RA and S0 go on a 24-byte stack frame and are restored on
 * every path.
 */
namespace Recompiled;

using ZalriVel.Runtime.Memory;

public static partial class SoTN_chi {
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining
    )]
    public static void SalemWitchTrySpawnShadow_chi(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Block: SalemWitchTrySpawnShadow
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3668u);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 20u, c.RA);
        // Only the low four bits count: 0x20 or 0x30 go on, while 0x21 skips straight to the
        // epilogue.
        c.V0 = c.V0 & (0xFu);
        if (c.V0 != (0u)) {
            mem.WriteU32(c.SP + 16u, c.S0);
        } else {
            mem.WriteU32(c.SP + 16u, c.S0);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x27A8u;
            // The allocation search spans 0x1780 bytes from the base in A0.
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801A80D4u;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            // A zero result means no slot was found, so nothing is written.
            if (c.S0 == (0u)) {
                c.A0 = 33u;
            } else {
                c.A0 = 33u;
                c.A1 = 0x80040000u;
                c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
                c.A2 = c.S0;
                c.RA = 0x801A80F0u;
                CreateEntityFromEntity_chi(c, m);
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                c.V0 = mem.ReadU16(c.V1 + 20u);
                mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.V1 + 36u);
                // A source value of 5 is stored as 4; a 0 wraps to 0xFFFF once truncated to 16
                // bits.
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
                c.V1 = mem.ReadU16(c.V1 + 86u);
                c.V0 = 32u;
                mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V1));
            }
        }
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
}
