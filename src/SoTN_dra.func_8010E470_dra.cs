/*
 * Stores A1 in the word at +13280, clears +13284 and sets +13316 to 2. It then reads a two-byte
 * entry at index A0 from a byte table, storing the first byte in +13318 and passing the second to
 * SetPlayerAnim.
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
        public static void func_8010E470_dra(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 32;
            c.V0 = 2;
            // Doubling A0 gives the entry offset, so A0 = 3 reads the bytes at -12462 and -12461
            // from the table base.
            c.A0 = c.A0 << 1;
            accM.WriteU32(c.SP + 24, c.RA);
            c.At = 2147942400;
            accM.WriteU32(c.At + 13280, c.A1);
            c.At = 2147942400;
            accM.WriteU32(c.At + 13284, 0);
            c.At = 2147942400;
            accM.WriteU16(c.At + 13316, (ushort)c.V0);
            c.At = 2148204544;
            c.At = c.At + c.A0;
            c.V0 = accM.ReadU8(c.At - 12468);
            c.At = 2147942400;
            accM.WriteU16(c.At + 13318, (ushort)c.V0);
            c.At = 2148204544;
            c.At = c.At + c.A0;
            c.A0 = accM.ReadU8(c.At - 12467);
            c.RA = 0x8010E4C0;
            SetPlayerAnim(c, m);
            c.RA = accM.ReadU32(c.SP + 24);
            c.SP += 32;
            return;
        }
    }
}
