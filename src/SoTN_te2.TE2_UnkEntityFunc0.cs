using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Writes A1 × rcos(A0) / 16 to the word at offset 8 and A1 × rsin(A0) / 16 to offset 12 of
        /// the object held by the global pointer. A0 is used as unsigned 16-bit and A1 as signed
        /// 16-bit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_UnkEntityFunc0(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //addiu             $sp, $sp, -0x20
            c.SP = (uint)(int)(c.SP - 0x20u);
            //sw                $s0, 0x10($sp)
            a.WriteU32((uint)(uint)(c.SP + 16u), c.S0);
            //or                $s0, $a1, $zero
            c.S0 = c.A1;
            //sw                $s1, 0x14($sp)
            a.WriteU32(c.SP + 20u, c.S1);
            //andi              $s1, $a0, 0xffff
            c.S1 = c.A0 & 65535u;
            //sw                $ra, 0x18($sp)
            a.WriteU32((uint)(uint)(c.SP + 24u), c.RA);
            //andi              $a0, $s1, 0xffff
            c.A0 = c.S1 & 65535u;
            //jal               rcos
            //nop

            c.RA = 0x801C6A70;
            // S1 holds the angle and S0 the magnitude across the rcos and rsin calls, which is why
            // both are saved in the frame.
            SoTN_main.rcos(c, m);
            //sll               $s0, $s0, 16
            c.S0 = (uint)(int)((int)c.S0 << 16);
            //sra               $s0, $s0, 16
            c.S0 = (uint)(int)((int)c.S0 >> 16);
            //mult              $v0, $s0
            long cosProduct = (long)(int)c.V0 * (long)(int)c.S0;
            // Only LO, the low 32 bits of the product, is used. Negative products get 15 added
            // before the shift by 4, so division rounds toward zero: -20 gives -1, not -2.
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            //lui               $v1, 0x8015
            //lw                $v1, -0x3D94($v1)
            c.V1 = 2147942400u;
            // Offset 8 is the word whose sign and zero test steer the collision walks in this
            // class.
            c.V1 = a.ReadU32((uint)(uint)(c.V1 - 15764u));
            //mflo              $v0
            c.V0 = c.LO;
            //nop

            //bgez              $v0
            if ((int)c.V0 >= 0)
            {
                //andi              $a0, $s1, 0xffff
                c.A0 = c.S1 & 65535u;
            }
            else
            {
                //andi              $a0, $s1, 0xffff
                c.A0 = c.S1 & 65535u;
                //addiu             $v0, $v0, 0xF
                c.V0 = (uint)(int)(c.V0 + 15u);
            }
            /* delay slot */
            //sra               $v0, $v0, 4
            c.V0 = (uint)(int)((int)c.V0 >> 4);
            //sw                $v0, 0x8($v1)
            a.WriteU32((uint)(uint)(c.V1 + 8u), c.V0);
            //jal               rsin
            //nop

            c.RA = 0x801C6AA0;
            SoTN_main.rsin(c, m);
            //mult              $v0, $s0
            long sinProduct = (long)(int)c.V0 * (long)(int)c.S0;
            // The same rounding applies here: 20 gives 1 and -20 gives -1.
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            //lui               $v1, 0x8015
            //lw                $v1, -0x3D94($v1)
            c.V1 = 2147942400u;
            // The global pointer is read again after rsin, so the sine goes to whichever object it
            // names at that moment.
            c.V1 = a.ReadU32((uint)(uint)(c.V1 - 15764u));
            //mflo              $v0
            c.V0 = c.LO;
            //nop

            //bltz              $v0
            if ((int)c.V0 < 0)
            {
                //nop
                //addiu             $v0, $v0, 0xF
                c.V0 = (uint)(int)(c.V0 + 15u);
            }
            /* delay slot */
            //sra               $v0, $v0, 4
            c.V0 = (uint)(int)((int)c.V0 >> 4);
            //sw                $v0, 0xC($v1)
            a.WriteU32((uint)(uint)(c.V1 + 12u), c.V0);
            //lw                $s1, 0x14($sp)
            //lw                $ra, 0x18($sp)
            c.RA = a.ReadU32((uint)(uint)(c.SP + 24u));
            //lw                $s0, 0x10($sp)
            c.S1 = a.ReadU32(c.SP + 20u);
            //jr                $ra
            c.S0 = a.ReadU32((uint)(uint)(c.SP + 16u));
            //addiu             $sp, $sp, 0x20
            c.SP = (uint)(int)(c.SP + 32u);
            return;
        }
    }
}
