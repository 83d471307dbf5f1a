/*
 * Runs a chain of checks before spawning an entity factory and reports the outcome in V0. It
 * returns 0 on a spawn, 1 when bit 0x1000 of the word at +12008 is clear or the first
 * func_800FE3C4 call yields 0, and 2 when CheckSubwpnChainLimit refuses. It returns 3 when the
 * second func_800FE3C4 call yields 0, and 4 when id 6 meets a nonzero word at +29696 of the second
 * base. S0 holds 1 when bit 0x20 of +12064 is set and is added to the animation byte.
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
        public static void func_8010EB5C(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = accM.ReadU32(c.V0 + 12008);
            c.SP -= 48;
            accM.WriteU32(c.SP + 40, c.S0);
            c.S0 = 0;
            c.V0 = c.V0 & 4096;
            accM.WriteU32(c.SP + 44, c.RA);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 2147942400;
                c.V0 = accM.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 32;
                // The area passed at SP+16 runs up to SP+39, below the saved S0. Its bytes at
                // offsets 6, 10 and 11 are read back after the calls as the limit, the animation
                // and the factory argument.
                c.A0 = c.SP + 16;
                if (c.V0 != 0)
                {
                    c.S0 = 1;
                }
                c.A1 = 0;
                c.A2 = 0;
                c.RA = 0x8010EBA4;
                func_800FE3C4(c, m);
                c.A0 = c.V0;
                // Only the low halfword of the first call's result counts, sign-extended, as the
                // id. A0 keeps a copy so it can be sign-extended again for CheckSubwpnChainLimit.
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    bool blocked = false;
                    c.V0 = 6;
                    c.A0 = c.A0 << 16;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 2148073472;
                        c.V0 = accM.ReadU32(c.V0 + 29696);
                        blocked = c.V0 != 0;
                        // 4 is preloaded as the blocked result, and an unblocked path overwrites
                        // V0 with the chain check's result.
                        c.V0 = 4;
                    }
                    if (!blocked)
                    {
                        c.A1 = accM.ReadU8(c.SP + 22);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.RA = 0x8010EBE8;
                        CheckSubwpnChainLimit(c, m);
                        c.A0 = c.SP + 16;
                        // CheckSubwpnChainLimit returns -1 both when the count for the id reached
                        // the limit byte and when no record had its zero field, and either case
                        // gives 2.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.A1 = 0;
                            // The second call differs from the first only in A2 = 1. Its low
                            // halfword, shifted left by 9, is the third factory argument; for
                            // example, 3 gives 1536.
                            c.A2 = 1;
                            c.RA = 0x8010EC04;
                            func_800FE3C4(c, m);
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            if (c.V0 == 0)
                            {
                                c.V0 = 3;
                            }
                            else
                            {
                                c.A0 = 2147942400;
                                c.A0 = accM.ReadU32(c.A0 - 15432);
                                c.A1 = accM.ReadU8(c.SP + 27);
                                c.A2 = c.V0 << 9;
                                c.RA = 0x8010EC30;
                                CreateEntFactoryFromEntity_dra(c, m);
                                c.V0 = 2147942400;
                                c.V0 = accM.ReadU16(c.V0 + 13318);
                                c.V1 = 4;
                                c.At = 2147942400;
                                // 4 is written to +12052 whether or not the animation and sound
                                // below run.
                                accM.WriteU16(c.At + 12052, (ushort)c.V1);
                                // The compare is unsigned, so only a +13318 below 64 sets the
                                // animation (when +13316 is 0, the byte at offset 10 plus S0) and
                                // calls func_8010EA54_dra with 8.
                                c.V0 = (uint)(c.V0 < 64 ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.V0 = 2147942400;
                                    c.V0 = accM.ReadU16(c.V0 + 13316);
                                    c.A0 = accM.ReadU8(c.SP + 26);
                                    if (c.V0 == 0)
                                    {
                                        c.A0 = c.A0 + c.S0;
                                        c.RA = 0x8010EC6C;
                                        SetPlayerAnim(c, m);
                                    }
                                    c.A0 = 8;
                                    c.RA = 0x8010EC74;
                                    func_8010EA54_dra(c, m);
                                }
                                c.V0 = 0;
                            }
                        }
                    }
                }
            }
            c.RA = accM.ReadU32(c.SP + 44);
            c.S0 = accM.ReadU32(c.SP + 40);
            c.SP += 48;
            return;
        }
    }
}
