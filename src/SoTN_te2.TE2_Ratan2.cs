using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Calls ratan2 with its two arguments swapped and each cut to signed 16 bits, so the
        /// caller's A1 goes first. The result is masked to 16 bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_Ratan2(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //addiu             $sp, $sp, -0x18
            c.SP = (uint)(int)(c.SP - 0x18u);
            //sw                $ra, 0x10($sp)
            a.WriteU32((uint)(int)(c.SP + 16u), c.RA); // sw $ra, 0x10($sp)
            //sll               $a1, $a1, 16
            c.A1 = (uint)(int)((int)c.A1 << 16);
            //sll               $v0, $a0, 16
            c.V0 = (uint)(int)((int)c.A0 << 16);
            //jal               ratan2
            //sra               $a0, $a1, 16
            c.A0 = (uint)(int)((int)c.A1 >> 16);
            //sra               $a1, $v0, 16
            c.A1 = (uint)(int)((int)c.V0 >> 16);
            // Sign-extension means an input of 0x1FFFF reaches ratan2 as -1.
            c.RA = 0x801C6AF8;
            SoTN_main.ratan2(c, m);
            //andi              $v0, $v0, 0xffff
            c.V0 = c.V0 & 65535u;
            //lw                $ra, 0x10($sp)
            //nop

            //jr                $ra
            //addiu             $sp, $sp, 0x18
            c.RA = a.ReadU32((uint)(int)(c.SP + 16u)); // lw $ra, 0x10($sp)
            c.SP = (uint)(int)(c.SP + 24u);
            return;
        }
    }
}
