/*
 * Advances a 32-bit seed held at 0x800978B8 to seed*16843009 + 1, wrapping at 32 bits, stores it
 * back and returns the new seed's top byte in V0, a value from 0 to 255.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static unsafe partial class SoTN_rbo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rbo6(CpuContext c, IMemory m)
        {
            PSMemory _mem = (PSMemory)m;
            c.V1 = 2148073472u;
            c.V1 = _mem.ReadU32(c.V1 + 30904);
            // The shifts and adds multiply by 257 and then by 65537; seed 1 becomes 0x01010102 and
            // returns 1.
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.At = 2148073472u;
            _mem.WriteU32(c.At + 30904, c.V0);
            c.V0 = c.V0 >> 24;
            return;
        }
    }
}
