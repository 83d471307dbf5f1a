/*
 * When +12178 is nonzero, this hands the work to func_8010E7AC. Otherwise it picks the animation,
 * the speed and the halfword at +12132 from CheckMoveDirection_dra, writes -319488 to +13284 and
 * sets step 4. Finally it adjusts bits 0x10 and 0 of +12132. A0 is kept in S0, saved in the frame,
 * because the calls overwrite A0 before it is tested at the end.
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
        public static void func_8010E83C(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = accM.ReadU16(c.V0 + 12178);
            c.SP -= 24;
            accM.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            accM.WriteU32(c.SP + 20, c.RA);
            if (c.V0 != 0)
            {
                c.RA = 0x8010E860;
                func_8010E7AC(c, m);
            }
            else
            {
                c.RA = 0x8010E870;
                CheckMoveDirection_dra(c, m);
                // A nonzero result from CheckMoveDirection_dra gives animation 26, speed 98304 and
                // a cleared +12132. A zero result gives animation 22, clears +13280 and sets
                // +12132 to 4.
                if (c.V0 != 0)
                {
                    c.A0 = 26;
                    c.RA = 0x8010E880;
                    SetPlayerAnim(c, m);
                    c.A0 = 65536;
                    c.A0 = c.A0 | 32768;
                    c.RA = 0x8010E88C;
                    SetSpeedX_dra(c, m);
                    c.At = 2147942400;
                    accM.WriteU16(c.At + 12132, (ushort)0);
                    c.V0 = 4294639616;
                }
                else
                {
                    c.A0 = 22;
                    c.RA = 0x8010E8A4;
                    SetPlayerAnim(c, m);
                    c.V0 = 4;
                    c.At = 2147942400;
                    accM.WriteU32(c.At + 13280, 0);
                    c.At = 2147942400;
                    accM.WriteU16(c.At + 12132, (ushort)c.V0);
                    c.V0 = 4294639616;
                }
                // 4294639616 is -327680 as a signed word, and ORing in 8192 gives -319488 on both
                // paths.
                c.V0 = c.V0 | 8192;
                c.At = 2147942400;
                accM.WriteU32(c.At + 13284, c.V0);
                c.A0 = 4;
                c.RA = 0x8010E8D0;
                SetPlayerStep(c, m);
                c.V1 = 2147942400;
                c.V1 = accM.ReadU16(c.V1 + 12144);
                c.V0 = 1;
                // When +12144 is 1, bit 0x10 is added to whatever the branch above left in +12132.
                if (c.V1 == c.V0)
                {
                    c.V0 = 2147942400;
                    c.V0 = accM.ReadU16(c.V0 + 12132);
                    c.V0 = c.V0 | 16;
                    c.At = 2147942400;
                    accM.WriteU16(c.At + 12132, (ushort)c.V0);
                }
                // A nonzero A0 clears bit 0 with mask 65534 and a zero A0 sets it; all other bits,
                // including 0x10, stay.
                if (c.S0 != 0)
                {
                    c.V0 = 2147942400;
                    c.V0 = accM.ReadU16(c.V0 + 12132);
                    c.V0 = c.V0 & 65534;
                }
                else
                {
                    c.V0 = 2147942400;
                    c.V0 = accM.ReadU16(c.V0 + 12132);
                    c.V0 = c.V0 | 1;
                }
                c.At = 2147942400;
                accM.WriteU16(c.At + 12132, (ushort)c.V0);
            }
            c.RA = accM.ReadU32(c.SP + 20);
            c.S0 = accM.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
