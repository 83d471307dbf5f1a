/*
 * Counts, over 16 records 188 bytes apart, those whose signed halfword equals the nonzero id in
 * A0, and returns -1 in V0 once that count reaches the limit in A1. If the scan finishes, it
 * returns -1 when no record had a zero halfword 138 bytes before its id field, and 0 otherwise.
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
        public static void CheckSubwpnChainLimit(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.A3 = 0;
            c.A2 = 0;
            c.T0 = 0;
            // Shifting 16 left and then arithmetic right keeps only the low halfword,
            // sign-extended, so A0 and A1 compare as signed 16-bit values.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V1 = 2147942400;
            c.V1 = c.V1 + 19464;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = accM.ReadU16(c.V1 - 138);
                if (c.V0 == 0)
                {
                    c.T0 = c.T0 + 1;
                }
                c.V0 = (uint)(short)accM.ReadU16(c.V1);
                // An id of 0 never counts, so A0 = 0 can refuse only through the limit or the
                // zero-field test.
                if (c.V0 != 0 && c.V0 == c.A0)
                {
                    c.A2 = c.A2 + 1;
                }
                // The limit is tested after every record, matched or not, so an A1 of 0 or less
                // returns -1 at the first record.
                c.V0 = (uint)((int)c.A2 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = uint.MaxValue;
                    return;
                }
                c.A3 = c.A3 + 1;
                c.V0 = (uint)((int)c.A3 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 188;
            }
            c.V1 = c.V1 + 188;
            // An unsigned T0 < 1 is true only for T0 = 0, and negating turns that 1 into
            // 0xFFFFFFFF.
            c.V0 = (uint)(c.T0 < 1 ? 1 : 0);
            c.V0 = 0 - c.V0;
            return;
        }
    }
}
