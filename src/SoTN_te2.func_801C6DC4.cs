/*
 * Operates on the record passed in A0 rather than the global one. It raises the halfword at +44
 * from 0 to 1 and leaves any nonzero value untouched.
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
        public static void func_801C6DC4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //lhu               $v0, 0x2C($a0)
            c.V0 = a.ReadU16((uint)(int)(c.A0 + 44u));
            // When the field is nonzero, nothing is written.
            if (c.V0 == 0u)
            {
                //lhu               $v0, 0x2C($a0)
                c.V0 = a.ReadU16((uint)(int)(c.A0 + 44u));
                //addiu             $v0, $v0, 0x1
                c.V0 = (uint)(int)(c.V0 + 1u);
                //sh                $v0, 0x2C($a0)
                a.WriteU16((uint)(int)(c.A0 + 44u), (ushort)c.V0);
            }
        }
    }
}
