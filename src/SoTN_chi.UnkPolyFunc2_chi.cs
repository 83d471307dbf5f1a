/*
 * Resets the linked node through PrimResetNext_chi, then sets the record's byte at 43 to 8, the
 * flag that makes UnkPrimHelper_chi step its fixed-point positions. It also writes 1 to the linked
 * node's byte at 43, 2 to its byte at 7, and 10 to its halfword at 50.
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
        public static void UnkPolyFunc2_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 keeps the record across the call. It is saved with RA in a 24-byte frame and
            // restored just before the return.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            mem.WriteU32(c.SP + 20, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801AE6A0;
            PrimResetNext_chi(c, m);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 8;
            mem.WriteU8(c.S0 + 43, (byte)c.V0);
            c.V0 = 1;
            mem.WriteU8(c.V1 + 43, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 2;
            mem.WriteU8(c.V1 + 7, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 10;
            mem.WriteU16(c.V1 + 50, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
    }
}
