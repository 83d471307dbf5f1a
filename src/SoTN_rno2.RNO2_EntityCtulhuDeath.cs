/*
 * Runs one update of the entity whose address arrives in A0, branching on the halfword at offset
 * 44. A value of 0 calls RNO2_InitializeEntity, fills fixed fields with one of two setups picked
 * by the halfword at offset 48, then animates; a value of 1 only animates. Animating lowers the
 * upper halfword at offset 4 and calls RNO2_AnimateEntity, destroying the entity if it returns 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityCtulhuDeath(CpuContext c, IMemory m)
    {
        PSMemory __ps_mem = (PSMemory)m;
        // S0 keeps the entity pointer across calls, so the caller's S0 and RA are saved on a
        // 24-byte frame first.
        c.SP = c.SP - 24;
        __ps_mem.WriteU32(c.SP + 16,(uint)(c.S0));
        c.S0 = c.A0;
        __ps_mem.WriteU32(c.SP + 20,(uint)(c.RA));
        c.V1 = __ps_mem.ReadU16(c.S0 + 44);
        bool animate;
        if (c.V1 == 0) {
            c.V0 = 1u;
            c.A0 = unchecked((uint)(0x80180000));
            c.A0 = unchecked((uint)(c.A0 + 2176));
            c.RA = 0x801C38F8u;
            RNO2_InitializeEntity(c, m);
            c.V0 = 14u;
            __ps_mem.WriteU16(c.S0 + 84,(ushort)(c.V0));
            c.V0 = 121u;
            __ps_mem.WriteU16(c.S0 + 90,(ushort)(c.V0));
            c.V0 = 33518u;
            __ps_mem.WriteU16(c.S0 + 22,(ushort)(c.V0));
            c.V0 = 8u;
            __ps_mem.WriteU8(c.S0 + 25,(byte)(c.V0));
            c.V0 = __ps_mem.ReadU16(c.S0 + 48);
            c.V1 = 16u;
            if (c.V0 == 0) {
                __ps_mem.WriteU8(c.S0 + 108,(byte)(c.V1));
                c.V0 = __ps_mem.ReadU16(c.S0 + 36);
                c.V1 = 48u;
                __ps_mem.WriteU8(c.S0 + 24,(byte)(c.V1));
                c.V0 = unchecked((uint)(c.V0 + 2));
                __ps_mem.WriteU16(c.S0 + 36,(ushort)(c.V0));
            } else {
                __ps_mem.WriteU8(c.S0 + 108,(byte)(c.V1));
                // 0xF7FF0000 | 0xFFFF is 0xF7FFFFFF, so the AND below clears only bit 27 of the
                // word at offset 52.
                c.V0 = unchecked((uint)(0xF7FF0000));
                c.V0 = c.V0 | 65535u;
                __ps_mem.WriteU8(c.S0 + 108,(byte)(c.V1));
                c.V1 = __ps_mem.ReadU32(c.S0 + 52);
                c.A0 = 80u;
                __ps_mem.WriteU8(c.S0 + 24,(byte)(c.A0));
                c.V1 = c.V1 & c.V0;
                __ps_mem.WriteU32(c.S0 + 52,(uint)(c.V1));
            }
            animate = true;
        } else {
            c.V0 = 1u;
            // Any value other than 0 or 1 skips animation and returns directly.
            animate = c.V1 == c.V0;
        }
        if (animate) {
            c.A0 = unchecked((uint)(0x80180000));
            c.A0 = unchecked((uint)(c.A0 + 7036));
            // Adding 0xFFFF0000 subtracts 0x10000 modulo 2^32, so 0x00050003 becomes 0x00040003
            // and the low halfword stays.
            c.V1 = unchecked((uint)(0xFFFF0000));
            c.V0 = __ps_mem.ReadU32(c.S0 + 4);
            c.A1 = c.S0;
            c.V0 = unchecked((uint)(c.V0 + c.V1));
            __ps_mem.WriteU32(c.S0 + 4,(uint)(c.V0));
            c.RA = 0x801C3980u;
            RNO2_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801C3990u;
                DestroyEntity_rno2(c, m);
            }
        }
        // Restores S0, RA and SP in reverse of the prologue.
        c.RA = __ps_mem.ReadU32(c.SP + 20);
        c.S0 = (uint)__ps_mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
