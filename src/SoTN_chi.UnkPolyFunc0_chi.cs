/*
 * Clears the byte at offset 43 of the record in A0 and of the node its first word links to. It
 * sets both halfwords at 50 to 8, which is bit 3 alone, the bit PrimToggleVisibility_chi toggles.
 * It also stores 4 in the linked node's byte at 7.
 */
#nullable disable

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = mem.ReadU32(c.A0);
            c.A1 = 8;
            mem.WriteU8(c.A0 + 43, 0);
            mem.WriteU16(c.A0 + 50, (ushort)c.A1);
            mem.WriteU8(c.V0 + 43, 0);
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = 4;
            mem.WriteU8(c.V1 + 7, (byte)c.V0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 50, (ushort)c.A1);
            return;
        }
    }
}
