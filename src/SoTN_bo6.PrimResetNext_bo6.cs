/*
 * Clears the bytes at offsets 0x13, 0x1F and 0x2B of the node at A0. Then, through the node
 * pointer at its offset 0, it zeroes every 16-bit field from 0x08 to 0x22 and the bytes at 0x24,
 * 0x25, 0x28 and 0x2A of the linked node; 0x26, 0x27 and 0x29 are left as they were. UnkPrimHelper
 * reads its offsets, sizes, rotation angles, shade and scale inputs from these same linked-node
 * offsets, so after this call those inputs are zero.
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
        public static void PrimResetNext_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            // The link at offset 0 is dereferenced without a zero check, so the node passed in
            // must already point at its linked node. The link is reloaded before each write.
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU8(c.A0 + 0x13u, (byte)0x0u);
            m.WriteU8(c.A0 + 0x1Fu, (byte)0x0u);
            m.WriteU8(c.A0 + 0x2Bu, (byte)0x0u);
            m.WriteU16(c.V0 + 0x14u, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x16u, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0xAu, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x8u, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0xEu, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0xCu, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x12u, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x10u, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x18u, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x1Au, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x1Cu, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x1Eu, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU8(c.V0 + 0x24u, (byte)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU8(c.V0 + 0x25u, (byte)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU8(c.V0 + 0x28u, (byte)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU8(c.V0 + 0x2Au, (byte)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x20u, (ushort)0x0u);
            c.V0 = m.ReadU32(c.A0 + 0x0u);
            m.WriteU16(c.V0 + 0x22u, (ushort)0x0u);
        }
    }
}
