/*
 * Plays a sound chosen by the result of SoTN_main.rand. With a nonzero A0, the remainder of that
 * result divided by A0 indexes a table of signed halfword sound ids, and remainders of 4 or more
 * play nothing. A zero A0 returns at once, which also keeps the division below from dividing by
 * zero.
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
        public static void func_8010EA54_dra(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 24;
            accM.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            accM.WriteU32(c.SP + 20, c.RA);
            if (c.S0 != 0)
            {
                c.RA = 0x8010EA70;
                SoTN_main.rand(c, m);
                // Dividing int.MinValue by -1 overflows and would throw in C#, so that case is set
                // by hand to quotient int.MinValue and remainder 0, and then Bios.Break is called.
                if (c.V0 == 2147483648 && c.S0 == uint.MaxValue)
                {
                    c.LO = 2147483648;
                    c.HI = 0;
                }
                else
                {
                    c.LO = (uint)((int)c.V0 / (int)c.S0);
                    c.HI = (uint)((int)c.V0 % (int)c.S0);
                }
                c.At = 2147483648;
                if (c.S0 == uint.MaxValue && c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
                // The remainder is sign-extended from 16 bits. With A0 = 8, a result of 10 leaves
                // 2 and plays the id at -12444, while 13 leaves 5 and plays nothing.
                c.V1 = c.HI;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 << 1;
                    c.At = 2148204544;
                    c.At = c.At + c.V0;
                    c.A0 = (uint)(short)accM.ReadU16(c.At - 12448);
                    c.RA = 0x8010EAC8;
                    PlaySfx(c, m);
                }
                else
                {
                    c.V0 = c.V1 << 1;
                }
            }
            c.RA = accM.ReadU32(c.SP + 20);
            c.S0 = accM.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
