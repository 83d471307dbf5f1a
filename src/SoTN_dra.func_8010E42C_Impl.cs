/*
 * Sets +13316 to 18 and +13318 to the low halfword of A0, then plays animation 245 when A0 is odd
 * and 244 when it is even.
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
        public static void func_8010E42C_Impl(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 24;
            c.V0 = 18;
            c.At = 2147942400;
            // The store comes before the mask, so +13318 gets the full low halfword; for example,
            // A0 = 6 stores 6 and picks animation 244.
            accM.WriteU16(c.At + 13318, (ushort)c.A0);
            c.A0 = c.A0 & 1;
            accM.WriteU32(c.SP + 16, c.RA);
            c.At = 2147942400;
            accM.WriteU16(c.At + 13316, (ushort)c.V0);
            if (c.A0 != 0)
            {
                c.A0 = 245;
            }
            else
            {
                c.A0 = 244;
            }
            c.RA = 0x8010E460;
            SetPlayerAnim(c, m);
            c.RA = accM.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
