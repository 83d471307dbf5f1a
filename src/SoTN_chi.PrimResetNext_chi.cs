/*
 * Zeroes the bytes at 19, 31 and 43 of the record in A0, which sends UpdateAnimation_chi's frame
 * index and timer back to the start. It then clears most fields of the node that the record's
 * first word links to.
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
        public static void PrimResetNext_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The link at offset 0 must point at a real node, since it is not checked for null. It
            // is re-read before each write, which keeps the same node because no write touches
            // offsets 0–3.
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.A0 + 19, 0);
            mem.WriteU8(c.A0 + 31, 0);
            mem.WriteU8(c.A0 + 43, 0);
            // These cleared fields are the ones UnkPrimHelper_chi reads: positions at 8 and 20
            // with their steps at 12 and 16, the values at 24 and 26, the extents at 28 and 30,
            // the scale at 32 and 34, and the shade at 42. The halfwords at 44 and 46 are left as
            // they are.
            mem.WriteU16(c.V0 + 20, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 22, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 10, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 8, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 14, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 12, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 18, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 16, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 24, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 26, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 28, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 30, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 36, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 37, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 40, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 42, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 32, 0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 34, 0);
            return;
        }
    }
}
