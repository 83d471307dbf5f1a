using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Like TE2_GetAnglePointToEntity, but it passes the offset-2 difference in A0 and the
        /// offset-6 difference in A1 to TE2_Ratan2Shifted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //lui               $v0, 0x8015
            //lw                $v0, -0x3D94($v0)
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32((uint)(int)(c.V0 - 15764u));
            //nop

            //addiu             $sp, $sp, -0x18
            c.SP = (uint)(int)(c.SP - 0x18u);
            //sw                $ra, 0x10($sp)
            a.WriteU32((uint)(int)(c.SP + 16u), c.RA); // sw $ra, 0x10($sp)
            //lhu               $v1, 0x2($v0)
            c.V1 = a.ReadU16((uint)(int)(c.V0 + 2u));
            //lhu               $v0, 0x6($v0)
            c.V0 = a.ReadU16((uint)(int)(c.V0 + 6u));
            //subu              $a0, $a0, $v1
            c.A0 = (uint)(int)(c.A0 - c.V1);
            //subu              $a1, $a1, $v0
            c.A1 = (uint)(int)(c.A1 - c.V0);
            //sll               $a0, $a0, 16
            c.A0 = (uint)(int)((int)c.A0 << 16);
            //sra               $a0, $a0, 16
            //sll               $a1, $a1, 16
            //sra               $a1, $a1, 16
            c.A0 = (uint)(int)((int)c.A0 >> 16);
            // Both differences are cut to 16 bits and sign-extended before the call, so a field of
            // 0xFFF0 acts as -16.
            c.A1 = (uint)(int)((int)c.A1 << 16);
            c.A1 = (uint)(int)((int)c.A1 >> 16);
            //jal               TE2_Ratan2Shifted
            c.RA = 0x801C69E4;
            // Only the low byte of the result is kept, so 0x1A5 would return 0xA5.
            TE2_Ratan2Shifted(c, m);
            //andi              $v0, $v0, 0xff
            c.V0 = c.V0 & 255u;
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
