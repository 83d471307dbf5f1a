/*
 * Two setup routines for a node and the node linked at its offset 0. UnkPolyFunc2 first runs
 * PrimResetNext on the pair and then writes fixed values. UnkPolyFunc0 only writes fixed values
 * and clears nothing first.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            // S0 holds the node across the PrimResetNext call, so S0 and RA are saved here and
            // restored for the caller at the end.
            c.SP -= 0x18u;
            m.WriteU32(c.SP + 0x10u, c.S0);
            m.WriteU32(c.SP + 0x14u, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801CDDD4u;
            PrimResetNext_bo6(ctx, m);
            c.V1 = m.ReadU32(c.S0 + 0x0u);
            c.V0 = 0x8u;
            // Bit 0x8 at offset 0x2B is the bit UnkPrimHelper tests before advancing the linked
            // node's offsets. The 0xA written to the linked node's 0x32 includes bit 3, the bit
            // PrimToggleVisibility sets or clears.
            m.WriteU8(c.S0 + 0x2Bu, (byte)c.V0);
            c.V0 = 0x1u;
            m.WriteU8(c.V1 + 0x2Bu, (byte)c.V0);
            c.V1 = m.ReadU32(c.S0 + 0x0u);
            c.V0 = 0x2u;
            m.WriteU8(c.V1 + 0x7u, (byte)c.V0);
            c.V1 = m.ReadU32(c.S0 + 0x0u);
            c.V0 = 0xAu;
            m.WriteU16(c.V1 + 0x32u, (ushort)c.V0);
            c.RA = m.ReadU32(c.SP + 0x14u);
            c.S0 = m.ReadU32(c.SP + 0x10u);
            c.SP += 0x18u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            c.V0 = m.ReadU32(c.A0 + 0x0u);
            c.A1 = 0x8u;
            m.WriteU8(c.A0 + 0x2Bu, (byte)0x0u);
            // Both 0x32 fields get 8, which is bit 3 alone, while both 0x2B bytes are cleared.
            m.WriteU16(c.A0 + 0x32u, (ushort)c.A1);
            m.WriteU8(c.V0 + 0x2Bu, (byte)0x0u);
            c.V1 = m.ReadU32(c.A0 + 0x0u);
            c.V0 = 0x4u;
            m.WriteU8(c.V1 + 0x7u, (byte)c.V0);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x32u, (ushort)c.A1);
        }
    }
}
