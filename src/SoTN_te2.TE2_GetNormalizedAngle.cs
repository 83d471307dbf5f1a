using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Steps angle A1 toward A2 by A0 and returns the 16-bit result in V0. Bit 0x800 of A2 - A1
        /// picks the direction, and a step of at least the distance returns the target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_GetNormalizedAngle(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            //move              $a3, $a1
            c.T0 = c.A2;
            //move              $t0, $a2
            //subu              $a2, $a2, $a1
            c.A2 = (uint)(int)(c.A2 - c.A1);
            //andi              $v0, $a2, 0x800
            c.V0 = c.A2 & 2048u;
            //beqz              $v0
            if (c.V0 == 0u)
            {
                //move              $a1, $a2
                c.A1 = c.A2;
            }
            else
            {
                //move              $a1, $a2
                c.A1 = c.A2;
                //li                $v0, 0x800
                c.V0 = 2048u;
                //subu              $v0, $v0, $a2
                c.V0 = (uint)(int)(c.V0 - c.A2);
                //andi              $v0, $v0, 0x7ff
                c.V0 = (uint)(int)(c.V0 & 2047u);
                goto L0;
            }
            //move              $v0, $a1
            c.V0 = c.A1;
            // From 100 toward 40, the difference -60 has bit 0x800 set, giving distance (0x800 +
            // 60) & 0x7FF = 60. A step of 16 returns 84; a step of 64 returns 40.
            L0:
            //andi              $v1, $v0, 0xffff
            c.V1 = c.V0 & 65535u;
            //andi              $v0, $a0, 0xffff
            c.V0 = c.A0 & 65535u;
            //sltu              $v0, $v0, $v1
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            //beqz              $v0
            if (c.V0 == 0u)
            {
                //nop

                //andi              $v0, $a1, 0x800
                c.V0 = c.A1 & 2048u;
            }
            else
            {
                //andi              $v0, $a1, 0x800
                c.V0 = c.A1 & 2048u;
                //beqz              $v0
                if (c.V0 == 0u)
                {
                    //nop

                    //addu              $v0, $a3, $a0
                    c.V0 = (uint)(int)(c.A3 + c.A0);
                }
                else
                {
                    //addu              $v0, $a3, $a0
                    c.V0 = (uint)(int)(c.A3 + c.A0);
                    //subu              $v0, $a3, $a0
                    c.V0 = (uint)(int)(c.A3 - c.A0);
                }
                /* delay slot */
                //andi              $v0, $v0, 0xffff
                //jr                $ra
                c.V0 = (uint)(int)(c.V0 & 65535u);
                return;
            }
            /* delay slot */
            //andi              $v0, $t0, 0xffff
            c.V0 = (uint)(int)(c.T0 & 65535u);
            //jr                $ra
            //nop

            return;
        }
    }
}
