/*
 * Sets horizontal speed 98304 (65536 | 32768), clears +13284 and calls SetPlayerStep with 1. It
 * then chooses the animation by A0 and adjusts the byte at +13444 and the halfword at +13352. A0
 * and bit 0x20 of the word at +12064 are held in S0 and S1 so they survive the calls.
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
        public static void func_8010E6AC_dra(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 32;
            accM.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = 65536;
            c.V0 = 2147942400;
            c.V0 = accM.ReadU32(c.V0 + 12064);
            c.A0 = c.A0 | 32768;
            accM.WriteU32(c.SP + 24, c.RA);
            accM.WriteU32(c.SP + 20, c.S1);
            c.V0 = c.V0 & 32;
            c.S1 = (uint)(0 < c.V0 ? 1 : 0);
            c.RA = 0x8010E6DC;
            SetSpeedX_dra(c, m);
            c.At = 2147942400;
            accM.WriteU32(c.At + 13284, 0);
            c.A0 = 1;
            c.RA = 0x8010E6EC;
            SetPlayerStep(c, m);
            c.V0 = 13;
            // A nonzero A0 sets animation 13 unless +13444 already holds 13. A zero A0 sets
            // animation 7 and spawns a factory from the entity pointer at -15432 with arguments
            // 327681 (327680 | 1) and 0.
            if (c.S0 != 0)
            {
                c.V1 = 2147942400;
                c.V1 = accM.ReadU8(c.V1 + 13444);
                if (c.V1 != c.V0)
                {
                    c.A0 = 13;
                    c.RA = 0x8010E710;
                    SetPlayerAnim(c, m);
                }
            }
            else
            {
                c.A0 = 7;
                c.RA = 0x8010E720;
                SetPlayerAnim(c, m);
                c.A0 = 2147942400;
                c.A0 = accM.ReadU32(c.A0 - 15432);
                c.A1 = 327680;
                c.A1 = c.A1 | 1;
                c.A2 = 0;
                c.RA = 0x8010E738;
                CreateEntFactoryFromEntity_dra(c, m);
            }
            c.V0 = 2147942400;
            c.V0 = accM.ReadU16(c.V0 + 12140);
            // This write runs before the test for 7 below, so a nonzero +12140 keeps that test
            // from passing.
            if (c.V0 != 0)
            {
                c.V0 = 9;
                c.At = 2147942400;
                accM.WriteU8(c.At + 13444, (byte)c.V0);
            }
            c.V1 = 2147942400;
            c.V1 = accM.ReadU8(c.V1 + 13444);
            c.V0 = 7;
            // +13352 becomes 1 only when +13444 is 7 and bit 0x20 was set.
            if (c.V1 == c.V0)
            {
                c.V0 = 1;
                if (c.S1 != 0)
                {
                    c.At = 2147942400;
                    accM.WriteU16(c.At + 13352, (ushort)c.V0);
                }
            }
            c.V1 = 2147942400;
            c.V1 = accM.ReadU16(c.V1 + 12144);
            c.V0 = 4;
            // This runs last, so when +12144 equals 2, +13352 ends as 4 even after the write of 1
            // above.
            if (c.V1 == 2)
            {
                c.At = 2147942400;
                accM.WriteU16(c.At + 13352, (ushort)c.V0);
            }
            c.RA = accM.ReadU32(c.SP + 24);
            c.S1 = accM.ReadU32(c.SP + 20);
            c.S0 = accM.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
    }
}
