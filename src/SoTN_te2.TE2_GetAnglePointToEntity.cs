using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Returns in V0 the ratan2 angle, masked to 16 bits, of point (A0, A1) relative to the
        /// object held by the global pointer. A0 is measured against offset 2 and A1 against offset
        /// 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_GetAnglePointToEntity(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //lui               $v0, 0x8015
            //lw                $v0, -0x3D94($v0)
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32((uint)(int)(c.V0 - 15764u));
            //addiu             $sp, $sp, -0x18
            c.SP = (uint)(int)(c.SP - 0x18u);
            //sw                $ra, 0x10($sp)
            a.WriteU32((uint)(int)(c.SP + 16u), c.RA); // sw $ra, 0x10($sp)
            //lhu               $v1, 0x2($v0)
            c.V1 = a.ReadU16((uint)(int)(c.V0 + 2u));
            //lhu               $a2, 0x6($v0)
            c.A2 = a.ReadU16((uint)(int)(c.V0 + 6u));
            //subu              $v0, $a0, $v1
            c.V0 = (uint)(int)(c.A0 - c.V1);
            //subu              $a0, $a1, $a2
            c.A0 = (uint)(int)(c.A1 - c.A2);
            //sll               $a0, $a0, 16
            c.A0 = (uint)(int)((int)c.A0 << 16);
            //sra               $a0, $a0, 16
            //sll               $v0, $v0, 16
            //sra               $a1, $v0, 16
            c.A0 = (uint)(int)((int)c.A0 >> 16);
            // The fields are read unsigned, so each difference is cut to 16 bits and
            // sign-extended. Point 10 minus field 0xFFF0 gives 26, as if the field were -16.
            c.V0 = (uint)(int)((int)c.V0 << 16);
            c.A1 = (uint)(int)((int)c.V0 >> 16);
            //jal               ratan2
            c.RA = 0x801C6B78;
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
