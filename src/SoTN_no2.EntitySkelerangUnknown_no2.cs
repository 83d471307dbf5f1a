/*
 * Handles one call for an entity whose address arrives in A0, keeping S0 and RA in a 24-byte
 * frame. While its halfword at 44 is 0 it is initialised from 0x80180850, and it is destroyed
 * unless the halfword 150 bytes below it equals 22.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySkelerangUnknown_no2(CpuContext c, IMemory ram)
        {
            var mem = (PSMemory)ram;

            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;                                 // Result = 80180000
                c.A0 = unchecked(c.A0 + 2128u);                 // Result = 80180850
                c.RA = 0x801C3568;
                InitializeEntity_no2(c, mem);
            }

            // The check runs on the initialising call too, so an entity created where that
            // halfword is not 22 is destroyed on its first call.
            c.V1 = mem.ReadU16(c.S0 - 150u);
            c.V0 = 22u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801C3580;
                DestroyEntity_no2(c, mem);
            }

            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
