using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Returns in V0 the ratan2 angle from the object in A0 to the object in A1, masked to 16
        /// bits. It uses the signed halfwords at offsets 2 and 6 of each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_GetAngleBetweenEntities(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //addiu             $sp, $sp, -0x18
            c.SP = (uint)(int)(c.SP - 0x18u);
            //sw                $ra, 0x10($sp)
            a.WriteU32((uint)(int)(c.SP + 16u), c.RA); // sw $ra, 0x10($sp)
            //lh                $a2, 0x2($a1)
            c.A2 = (uint)(int)(short)a.ReadU16((uint)(int)(c.A1 + 2u));
            //lh                $v1, 0x6($a1)
            c.V1 = (uint)(int)(short)a.ReadU16((uint)(int)(c.A1 + 6u));
            //lh                $v0, 0x6($a0)
            c.V0 = (uint)(int)(short)a.ReadU16((uint)(int)(c.A0 + 6u));
            //lh                $a1, 0x2($a0)
            c.A1 = (uint)(int)(short)a.ReadU16((uint)(int)(c.A0 + 2u));
            //subu              $a0, $v1, $v0
            c.A0 = (uint)(int)(c.V1 - c.V0);
            //subu              $a1, $a2, $a1
            c.A1 = (uint)(int)(c.A2 - c.A1);
            //jal               ratan2
            c.RA = 0x801C6B30;
            // ratan2 gets the offset-6 difference in A0 and the offset-2 difference in A1.
            // Swapping them changes the angle.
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
