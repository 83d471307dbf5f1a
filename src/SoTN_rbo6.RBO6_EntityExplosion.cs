using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        #if UNSAFE
        #if NO_INLINING
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        #endif
        public static void RBO6_EntityExplosion(CpuContext c, IMemory m)
        {
            PSMemory x = (PSMemory)m;
            c.SP = c.SP + unchecked((uint)-24);
            x.WriteU32(c.SP + 0x0010, c.S0);
            c.S0 = c.A0;
            x.WriteU32(c.SP + 0x0014, c.RA);
            c.V0 = x.ReadU16(c.S0 + 0x002C);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1248;
                c.RA = 0x801AAB98;
                RBO6_InitializeEntity(c, m);
                c.V0 = 0x00000002;
                x.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
                c.V0 = x.ReadU16(c.S0 + 0x0030);
                c.V1 = 0x00000030;
                x.WriteU16(c.S0 + 0x0050, (ushort)0);
                x.WriteU16(c.S0 + 0x0052, (ushort)0);
                c.V0 = c.V0 & 0x000000F0;
                if (c.V0 == 0)
                {
                    x.WriteU8(c.S0 + 0x0018, (byte)c.V1);
                }
                else
                {
                    x.WriteU8(c.S0 + 0x0018, (byte)c.V1);
                    c.V0 = 0x00008195;
                    x.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
                    c.V0 = 0x00000010;
                    x.WriteU8(c.S0 + 0x0018, (byte)c.V0);
                }
                c.V0 = x.ReadU16(c.S0 + 0x0030);
                c.V0 = c.V0 & 0x0000FF00;
                if (c.V0 == 0)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    x.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
                }
                c.V0 = x.ReadU16(c.S0 + 0x0030);
                c.V0 = c.V0 & 0x0000000F;
                x.WriteU16(c.S0 + 0x0030, (ushort)c.V0);
                c.V0 = x.ReadU16(c.S0 + 0x0030);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = x.ReadU32(c.At + 4472);
                x.WriteU32(c.S0 + 0x000C, c.V0);
            }
            else
            {
                c.V0 = x.ReadU32(c.S0 + 0x0004);
                c.A0 = x.ReadU32(c.S0 + 0x000C);
                c.V1 = x.ReadU16(c.S0 + 0x0030);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 2;
                x.WriteU32(c.S0 + 0x0004, c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.A0 = x.ReadU32(c.At + 4644);
                c.A1 = c.S0;
                c.RA = 0x801AAC40;
                RBO6_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801AAC50;
                    DestroyEntity_rbo6(c, m);
                }
            }
            c.RA = x.ReadU32(c.SP + 0x0014);
            c.S0 = x.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x00000018;
        }

    }
}
