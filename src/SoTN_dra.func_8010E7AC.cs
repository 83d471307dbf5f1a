/*
 * Sets step 3, the word at +13284 to 131072 and the word at +13280 to 0, and writes 8 to +12044
 * and 16 to the whole halfword at +12132. Animation 28 is set unless +12144 is 1. The halfword at
 * +12042 gets 8 when bit 0 of the word at +12068 is set and 0 otherwise. func_8010E83C runs this
 * in place of its own path when +12178 is nonzero.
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
        public static void func_8010E7AC(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 24;
            accM.WriteU32(c.SP + 16, c.RA);
            c.A0 = 3;
            c.RA = 0x8010E7BC;
            SetPlayerStep(c, m);
            c.V1 = 2147942400;
            c.V1 = accM.ReadU16(c.V1 + 12144);
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                c.A0 = 28;
                c.RA = 0x8010E7D8;
                SetPlayerAnim(c, m);
            }
            c.V0 = 131072;
            c.At = 2147942400;
            accM.WriteU32(c.At + 13284, c.V0);
            c.V0 = 2147942400;
            c.V0 = accM.ReadU32(c.V0 + 12068);
            c.V1 = 8;
            c.At = 2147942400;
            accM.WriteU32(c.At + 13280, 0);
            c.At = 2147942400;
            accM.WriteU16(c.At + 12044, (ushort)c.V1);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.At = 2147942400;
                accM.WriteU16(c.At + 12042, (ushort)c.V1);
            }
            else
            {
                c.At = 2147942400;
                accM.WriteU16(c.At + 12042, (ushort)0);
            }
            c.V0 = 16;
            c.At = 2147942400;
            accM.WriteU16(c.At + 12132, (ushort)c.V0);
            c.RA = accM.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
