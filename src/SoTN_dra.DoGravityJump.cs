/*
 * Sets horizontal speed from CheckMoveDirection_dra, then resets or flags the halfword at +12132
 * according to +13316. It then spawns an entity factory from the pointer at -15432, sets step 8,
 * the word at +13284 and animation 33, and clears +12138. RA is kept in the 24-byte frame across
 * the calls and restored before return.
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
        public static void DoGravityJump(CpuContext c, IMemory m)
        {
            PSMemory accM = (PSMemory)m;
            c.SP -= 24;
            accM.WriteU32(c.SP + 16, c.RA);
            c.RA = 0x8010E9B4;
            CheckMoveDirection_dra(c, m);
            // When CheckMoveDirection_dra returns nonzero, the speed goes through SetSpeedX_dra
            // with 196608; otherwise only the word at +13280 is zeroed.
            if (c.V0 != 0)
            {
                c.A0 = 196608;
                c.RA = 0x8010E9C4;
                SetSpeedX_dra(c, m);
            }
            else
            {
                c.At = 2147942400;
                accM.WriteU32(c.At + 13280, 0);
            }
            c.V1 = 2147942400;
            c.V1 = accM.ReadU16(c.V1 + 13316);
            c.V0 = 4;
            // When +13316 equals 4, only bit 0 is added to +12132 and its other bits stay; any
            // other value clears the whole halfword.
            if (c.V1 == c.V0)
            {
                c.V1 = 2147942400;
                c.V1 = c.V1 + 12132;
                c.V0 = accM.ReadU16(c.V1);
                c.V0 = c.V0 | 1;
                accM.WriteU16(c.V1, (ushort)c.V0);
            }
            else
            {
                c.At = 2147942400;
                accM.WriteU16(c.At + 12132, (ushort)0);
            }
            c.A1 = 2;
            c.A0 = 2147942400;
            c.A0 = accM.ReadU32(c.A0 - 15432);
            c.A2 = 0;
            c.RA = 0x8010EA20;
            CreateEntFactoryFromEntity_dra(c, m);
            c.A0 = 8;
            c.RA = 0x8010EA28;
            SetPlayerStep(c, m);
            // 4294180864 is -786432 as a signed word, and it is written after SetPlayerStep
            // returns.
            c.V0 = 4294180864;
            c.At = 2147942400;
            accM.WriteU32(c.At + 13284, c.V0);
            c.A0 = 33;
            c.RA = 0x8010EA3C;
            SetPlayerAnim(c, m);
            c.At = 2147942400;
            accM.WriteU16(c.At + 12138, (ushort)0);
            c.RA = accM.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
