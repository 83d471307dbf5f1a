using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Moves byte value A1 toward A2 by A0 on a 256-value circle and returns the byte in V0.
        /// When the remaining distance is no more than A0, the target itself is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_AdjustValueWithinThreshold(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            //move              $a3, $a1
            c.T0 = c.A2;
            //move              $t0, $a2
            //subu              $a2, $a2, $a1
            c.A2 = (uint)(int)(c.A2 - c.A1);
            //sll               $v0, $a2, 24
            c.V0 = (uint)(int)((int)c.A2 << 24);
            //bgez              $v0
            if ((int)c.V0 >= 0)
            {
                //move              $a1, $a2
                c.A1 = c.A2;
            }
            else
            {
                //move              $a1, $a2
                c.A1 = c.A2;
                //subu              $v0, $zero, $a2
                c.V0 = (uint)(int)((int)0u - (int)c.A2);
                goto L0;
            }
            //move              $v0, $a1
            c.V0 = c.A1;
            // Only the low byte of the difference counts, so movement takes the shorter way round.
            // From 250 to 4 the distance is 10: a step of 3 gives 253, and a step of 20 gives 4.
            L0:
            //andi              $v1, $v0, 0xff
            c.V1 = c.V0 & 255u;
            //andi              $v0, $a0, 0xff
            c.V0 = c.A0 & 255u;
            //sltu              $v0, $v0, $v1
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            //beqz              $v0
            if (c.V0 == 0u)
            {
                //nop

                //sll               $v0, $a1, 24
                c.V0 = (uint)(int)((int)c.A1 << 24);
            }
            else
            {
                //sll               $v0, $a1, 24
                c.V0 = (uint)(int)((int)c.A1 << 24);
                //bgez              $v0
                if ((int)c.V0 >= 0)
                {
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
                //andi              $v0, $v0, 0xff
                //jr                $ra
                c.V0 = (uint)(int)(c.V0 & 255u);
                return;
            }
            /* delay slot */
            //andi              $v0, $t0, 0xff
            c.V0 = (uint)(int)(c.T0 & 255u);
            //jr                $ra
            //nop

            return;
        }
    }
}
