using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

#nullable disable
namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs func_80111CC0_dra, which nothing defines
        /// <summary>
        /// func_80111CC0_dra runs before the reads below and again in each branch. When +12178 is 1
        /// or 2, this sets animation 199, clears +13280 and +13284, sets step 6 and plays sound
        /// 1778.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPlayerStuck(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 24;
            accM.WriteU32(c.SP + 16, c.RA);
            c.RA = 0x8010E4E0;
            func_80111CC0_dra(c, m);
            c.V0 = 2148073472;
            c.V0 = accM.ReadU16(c.V0 + 29704);
            c.V1 = 2147942400;
            c.V1 = accM.ReadU16(c.V1 + 12178);
            c.A0 = 33024;
            c.At = 2147942400;
            accM.WriteU16(c.At + 13294, (ushort)c.A0);
            // This is an unsigned test after subtracting one, so only 1 and 2 pass. A 0 wraps to
            // 0xFFFFFFFF and fails.
            c.V1 = c.V1 - 1;
            c.V1 = (uint)(c.V1 < 2 ? 1 : 0);
            c.At = 2147942400;
            accM.WriteU16(c.At + 13308, (ushort)c.V0);
            if (c.V1 != 0)
            {
                c.A0 = 199;
                c.RA = 0x8010E51C;
                SetPlayerAnim(c, m);
                c.At = 2147942400;
                accM.WriteU32(c.At + 13284, 0);
                c.At = 2147942400;
                accM.WriteU32(c.At + 13280, 0);
                c.A0 = 6;
                c.RA = 0x8010E534;
                SetPlayerStep(c, m);
                c.RA = 0x8010E53C;
                func_80111CC0_dra(c, m);
                c.A0 = 1778;
                c.RA = 0x8010E544;
                PlaySfx(c, m);
            }
            else
            {
                c.RA = 0x8010E554;
                func_80111CC0_dra(c, m);
                c.A0 = 0;
                c.A1 = 0;
                c.RA = 0x8010E560;
                // Entry 0 of func_8010E470_dra's table, with 0 for +13280.
                func_8010E470_dra(c, m);
            }
            c.RA = accM.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
#endif
    }
}
