/*
 * ORs 33 (bits 0 and 5) into the halfword at +12132, sets animation 32, clears +13318 and writes
 * -278528 (4294639616 | 49152 as a signed word) to +13284. When +12178 is nonzero, that word is
 * then overwritten with 0.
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
        public static void func_8010E940(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 24;
            c.V1 = 2147942400;
            c.V1 = c.V1 + 12132;
            accM.WriteU32(c.SP + 16, c.RA);
            c.V0 = accM.ReadU16(c.V1);
            c.A0 = 32;
            c.V0 = c.V0 | 33;
            accM.WriteU16(c.V1, (ushort)c.V0);
            c.RA = 0x8010E964;
            SetPlayerAnim(c, m);
            c.V0 = 4294639616;
            c.V1 = 2147942400;
            c.V1 = accM.ReadU16(c.V1 + 12178);
            c.V0 = c.V0 | 49152;
            c.At = 2147942400;
            accM.WriteU16(c.At + 13318, (ushort)0);
            c.At = 2147942400;
            accM.WriteU32(c.At + 13284, c.V0);
            if (c.V1 != 0)
            {
                c.At = 2147942400;
                accM.WriteU32(c.At + 13284, 0);
            }
            c.RA = accM.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
