/*
 * Decides whether the count of records tagged with the id in A0 has reached a limit, leaving
 * 0xFFFFFFFF (-1) in V0 to refuse and 0 to allow. The limit is a byte in a 52-byte record per id.
 * When that byte has bit 0x80 set, the answer comes instead from the top bit of the halfword at
 * +12134. Otherwise 48 records, 188 bytes apart, are counted and the method refuses as soon as the
 * count reaches the limit.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

#nullable disable
namespace Recompiled
{
    public static partial class SoTN_dra
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckChainLimit(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            // The shifts and adds build A0 * 52 in steps of 2a, 3a, 12a, 13a and 52a, so A0 = 3
            // puts the limit byte 156 bytes past the table start.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.At = 2148139008;
            c.At = c.At + c.V0;
            c.T0 = accM.ReadU8(c.At + 19226);
            c.V0 = c.T0 & 128;
            c.A3 = 16;
            // A flagged limit byte skips counting. The halfword's top bit shifted down is 0 or 1,
            // and negating it gives 0 or -1.
            if (c.V0 != 0)
            {
                c.V0 = 2147942400;
                c.V0 = accM.ReadU16(c.V0 + 12134);
                c.V0 = c.V0 >> 15;
                c.V0 = 0 - c.V0;
                return;
            }
            c.A2 = 0;
            c.V1 = 2147942400;
            c.V1 = c.V1 + 16328;
            // A3 runs from 16 to 63 while V1 steps 188 bytes per record, so 48 records are
            // scanned. The count is compared only after a record whose signed halfword at +126
            // equals A0.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(short)accM.ReadU16(c.V1 + 126);
                if (c.V0 == c.A0)
                {
                    // A nonzero A1 counts records whose first halfword has bit 0x8000 set, and a
                    // zero A1 counts those with it clear.
                    if (c.A1 != 0)
                    {
                        c.V0 = accM.ReadU16(c.V1);
                        c.V0 = c.V0 & 32768;
                        if (c.V0 != 0)
                        {
                            c.A2 = c.A2 + 1;
                        }
                    }
                    else
                    {
                        c.V0 = accM.ReadU16(c.V1);
                        c.V0 = c.V0 & 32768;
                        if (c.V0 == 0)
                        {
                            c.A2 = c.A2 + 1;
                        }
                    }
                    // T0 is below 128 here, so the signed compare is plain. With a limit of 0, the
                    // first record tagged A0 refuses even if it did not add to the count.
                    c.V0 = (uint)((int)c.A2 < (int)c.T0 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = uint.MaxValue;
                        return;
                    }
                }
                c.A3 = c.A3 + 1;
                c.V0 = (uint)((int)c.A3 < 64 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 188;
            }
            c.V1 = c.V1 + 188;
            c.V0 = 0;
            return;
        }
    }
}
