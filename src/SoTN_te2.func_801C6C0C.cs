/*
 * Like func_801C6BEC, but it leaves +44 alone. It stores the low byte of A0 at the global record's
 * +46 and zeroes +80 and +82.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C6C0C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32((uint)(int)(c.V0 - 15764u));
            c.A0 = c.A0 & 255u;
            a.WriteU16((uint)(int)(c.V0 + 46u), (ushort)c.A0); // sh $a0, 46($v0)
            a.WriteU16((uint)(int)(c.V0 + 80u), (ushort)0); // sh $zero, 80($v0)
            a.WriteU16((uint)(int)(c.V0 + 82u), (ushort)0); // sh $zero, 82($v0)
        }
    }
}
