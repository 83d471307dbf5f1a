using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        #if UNSAFE
        #if NO_INLINING
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        #endif
        public static void RBO6_BlinkItem(CpuContext c, IMemory m)
        {
            PSMemory x = (PSMemory)m;
            c.A2 = x.ReadU16(c.A0 + 2);
            c.V1 = x.ReadU32(c.A0 + 100);
            c.A3 = c.A2 - 7;
            c.A2 = c.A2 + 7;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.T0 = c.V0 + c.V1;
            x.WriteU16(c.T0 + 32, (ushort)c.A3);
            x.WriteU16(c.T0 + 8, (ushort)c.A3);
            x.WriteU16(c.T0 + 44, (ushort)c.A2);
            x.WriteU16(c.T0 + 20, (ushort)c.A2);
            c.V0 = x.ReadU16(c.A0 + 6);
            c.A1 = c.A1 & 2;
            c.V1 = c.V0 - 7;
            c.V0 = c.V0 + 7;
            x.WriteU16(c.T0 + 22, (ushort)c.V1);
            x.WriteU16(c.T0 + 10, (ushort)c.V1);
            x.WriteU16(c.T0 + 46, (ushort)c.V0);
            if (c.A1 == 0)
            {
                x.WriteU16(c.T0 + 34, (ushort)c.V0);
            }
            else
            {
                x.WriteU16(c.T0 + 34, (ushort)c.V0);
                c.V0 = 0x000000FF;
                goto L_8019E9F8;
            }
            c.V0 = 0x00000080;
            L_8019E9F8:
            x.WriteU8(c.T0 + 42, (byte)c.V0);
            x.WriteU8(c.T0 + 30, (byte)c.V0);
            x.WriteU8(c.T0 + 18, (byte)c.V0);
            x.WriteU8(c.T0 + 6, (byte)c.V0);
            x.WriteU8(c.T0 + 41, (byte)c.V0);
            x.WriteU8(c.T0 + 29, (byte)c.V0);
            x.WriteU8(c.T0 + 17, (byte)c.V0);
            x.WriteU8(c.T0 + 5, (byte)c.V0);
            x.WriteU8(c.T0 + 40, (byte)c.V0);
            x.WriteU8(c.T0 + 28, (byte)c.V0);
            x.WriteU8(c.T0 + 16, (byte)c.V0);
            x.WriteU8(c.T0 + 4, (byte)c.V0);
            return;
        }
    }
}
