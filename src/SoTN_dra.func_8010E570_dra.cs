/*
 * Stores A0 as the word at +13280, clears +13284 and calls SetPlayerStep with 0. It then picks an
 * animation from a byte table, indexed by a base value chosen from the halfword at +12144 plus a
 * 0-or-1 offset in S0 taken from bit 0x20 of the word at +12064. S0 and S1 are saved in the frame
 * on entry and restored at return because they carry values across the calls.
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
        public static void func_8010E570_dra(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 32;
            accM.WriteU32(c.SP + 20, c.S1);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 13280;
            accM.WriteU32(c.SP + 24, c.RA);
            accM.WriteU32(c.SP + 16, c.S0);
            accM.WriteU32(c.S1, c.A0);
            c.V0 = 2147942400;
            c.V0 = accM.ReadU32(c.V0 + 12064);
            c.A0 = 0;
            c.At = 2147942400;
            accM.WriteU32(c.At + 13284, 0);
            c.V0 = c.V0 & 32;
            c.S0 = (uint)(0 < c.V0 ? 1 : 0);
            c.RA = 0x8010E5AC;
            SetPlayerStep(c, m);
            c.V0 = 2147942400;
            c.V0 = accM.ReadU16(c.V0 + 12136);
            // A nonzero +12136 writes 2 to +13318 and drops the offset to 0.
            if (c.V0 != 0)
            {
                c.V0 = 2;
                c.At = 2147942400;
                accM.WriteU16(c.At + 13318, (ushort)c.V0);
                c.S0 = 0;
            }
            bool playAnim = true;
            c.V1 = 2147942400;
            c.V1 = accM.ReadU16(c.V1 + 12144);
            // +12144 is read unsigned, so the branches split it into 5 and above, 3 to 4, exactly
            // 1, and 0 or 2.
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if ((int)c.V1 >= 5)
            {
                // From 5 upward the base is 8, except that 9 uses 4.
                c.V0 = 9;
                c.A0 = 8;
                if (c.V1 == c.V0)
                {
                    c.A0 = 4;
                }
            }
            else if (c.V0 == 0)
            {
                // For 3 and 4, the absolute value of the stored word is compared with 163840
                // (131072 | 32768): above it the base is 4, and at or below it the base is 6. An
                // int.MinValue stays negative after negation and so lands on 6.
                c.V1 = 131072;
                c.V0 = accM.ReadU32(c.S1);
                c.V1 = c.V1 | 32768;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V1 == 0)
                {
                    c.A0 = 6;
                }
                else
                {
                    c.A0 = 4;
                }
            }
            else if (c.V1 == 1)
            {
                // For 1, the byte at +13444 decides. A 9 replaces it with the table byte at -12458
                // plus the offset and plays no animation, a 7 uses base 0, and any other value
                // uses base 4.
                c.V0 = 9;
                c.V1 = 2147942400;
                c.V1 = accM.ReadU8(c.V1 + 13444);
                c.A0 = 4;
                if (c.V1 == c.V0)
                {
                    c.At = 2148204544;
                    c.At = c.At + c.S0;
                    c.V0 = accM.ReadU8(c.At - 12458);
                    c.At = 2147942400;
                    accM.WriteU8(c.At + 13444, (byte)c.V0);
                    playAnim = false;
                }
                else
                {
                    c.V0 = 7;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 0;
                    }
                }
            }
            else
            {
                c.V0 = 9;
                c.A0 = 8;
            }
            if (playAnim)
            {
                // The animation byte sits at -12460 plus base plus offset; for example, +12144 = 9
                // with bit 0x20 set reads -12455.
                c.A0 = c.A0 + c.S0;
                c.At = 2148204544;
                c.At = c.At + c.A0;
                c.A0 = accM.ReadU8(c.At - 12460);
                c.RA = 0x8010E694;
                SetPlayerAnim(c, m);
            }
            c.RA = accM.ReadU32(c.SP + 24);
            c.S1 = accM.ReadU32(c.SP + 20);
            c.S0 = accM.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }
    }
}
