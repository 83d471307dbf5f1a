/*
 * Clears four fields of a structure reached through a pointer stored in memory, then writes the
 * low half of A0 into it, leaving V0 and V1 holding that pointer.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_ParanthropusSetStep(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000;
            // 0x80070000 plus 0xFFFFC26C wraps in 32 bits to 0x8006C26C; the word read there is
            // the structure's base address.
            c.V0 = mem.ReadU32((uint)(c.V0 + 0XFFFFC26C));
            mem.WriteU8((uint)(c.V0 + 0X7C), (byte)0X0);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32((uint)(c.V1 + 0XFFFFC26C));
            mem.WriteU16((uint)(c.V0 + 0X50), (ushort)0X0);
            mem.WriteU16((uint)(c.V0 + 0X52), (ushort)0X0);
            mem.WriteU8((uint)(c.V1 + 0X7E), (byte)0X0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((uint)(c.V0 + 0XFFFFC26C));
            // The pointer is read again before this store, and the ushort cast keeps only A0's low
            // 16 bits.
            mem.WriteU16((uint)(c.V0 + 0X2C), (ushort)c.A0);
        }
    }
}
