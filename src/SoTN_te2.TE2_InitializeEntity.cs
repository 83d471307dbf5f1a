using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Fills the object held by the global pointer from five halfwords at A0 and from one
        /// record of a table whose base is kept in a global word. The fifth halfword selects the
        /// record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_InitializeEntity(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //lui               $a1, 0x8015
            //lw                $a1, -0x3D94($a1)
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32((uint)(int)(c.A1 - 15764u));
            //lhu               $v0, 0x0($a0)
            c.V0 = a.ReadU16((uint)(int)(c.A0));
            //nop

            //addiu             $a0, $a0, 0x2
            c.A0 = (uint)(int)(c.A0 + 2u);
            //sh                $v0, 0x54($a1)
            a.WriteU16((uint)(int)(c.A1 + 84u), (ushort)c.V0); // sh                $v0, 0x54($a1)
            //lhu               $v0, 0x0($a0)
            c.V0 = a.ReadU16((uint)(int)(c.A0));
            //nop

            //sh                $v0, 0x56($a1)
            //addiu             $a0, $a0, 0x2
            c.A0 = (uint)(int)(c.A0 + 2u);
            // A0 advances only after the first three reads. The fourth and fifth halfwords are
            // read at A0 and A0+2.
            a.WriteU16((uint)(int)(c.A1 + 86u), (ushort)c.V0); // sh                $v0, 0x56($a1)
            //lhu               $v0, 0x0($a0)
            c.V0 = a.ReadU16((uint)(int)(c.A0));
            //nop

            //addiu             $a0, $a0, 0x2
            c.A0 = (uint)(int)(c.A0 + 2u);
            //sh                $v0, 0x5A($a1)
            a.WriteU16((uint)(int)(c.A1 + 90u), (ushort)c.V0); // sh                $v0, 0x5A($a1)
            //lhu               $v0, 0x0($a0)
            c.V0 = a.ReadU16((uint)(int)(c.A0));
            //nop

            //sh                $v0, 0x16($a1)
            a.WriteU16((uint)(int)(c.A1 + 22u), (ushort)c.V0); // sh                $v0, 0x16($a1)
            //lhu               $v1, 0x2($a0)
            c.V1 = a.ReadU16((uint)(int)(c.A0 + 2u));
            //sll               $v0, $v1, 2
            c.V0 = (uint)(int)((int)c.V1 << 2);
            //addu              $v0, $v0, $v1
            c.V0 = (uint)(int)(c.V0 + c.V1);
            //sh                $v1, 0x3A($a1)
            //lui               $v1, 0x8012
            //lw                $v1, -0x38FC($v1)
            a.WriteU16((uint)(int)(c.A1 + 58u), (ushort)c.V1); // sh $v1, 0x3A($a1)
            // The index is multiplied by 5 and then by 8, so records are 40 bytes apart. Index 3
            // starts at byte 120.
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32((uint)(int)(c.V1 - 14588u));
            //nop

            //sll               $v0, $v0, 3
            c.V0 = (uint)(int)((int)c.V0 << 3);
            //addu              $v0, $v0, $v1
            c.V0 = (uint)(int)(c.V0 + c.V1);
            //lhu               $v1, 0x4($v0)
            c.V1 = a.ReadU16((uint)(int)(c.V0 + 4u));
            //nop

            //sh                $v1, 0x3E($a1)
            a.WriteU16((uint)(int)(c.A1 + 62u), (ushort)c.V1); // sh $v1, 0x3E($a1)
            //lhu               $v1, 0x6($v0)
            c.V1 = a.ReadU16((uint)(int)(c.V0 + 6u));
            //nop

            //sh                $v1, 0x40($a1)
            a.WriteU16((uint)(int)(c.A1 + 64u), (ushort)c.V1); // sh $v1, 0x40($a1)
            //lhu               $v1, 0x8($v0)
            c.V1 = a.ReadU16((uint)(int)(c.V0 + 8u));
            //nop

            //sh                $v1, 0x42($a1)
            a.WriteU16((uint)(int)(c.A1 + 66u), (ushort)c.V1); // sh $v1, 0x42($a1)
            //lhu               $v1, 0xC($v0)
            c.V1 = a.ReadU16((uint)(int)(c.V0 + 12u));
            //nop

            //sh                $v1, 0x3C($a1)
            a.WriteU16((uint)(int)(c.A1 + 60u), (ushort)c.V1); // sh                $v1, 0x3C($a1)
            //lbu               $v1, 0x22($v0)
            c.V1 = a.ReadU8((uint)(int)(c.V0 + 34u));
            //nop

            //sb                $v1, 0x46($a1)
            a.WriteU8((uint)(int)(c.A1 + 70u), (byte)c.V1); // sb $v1, 0x46($a1)
            //lui               $a0, 0x8015
            //lw                $a0, -0x3D94($a0)
            //lbu               $v1, 0x23($v0)
            c.A0 = 2147942400u;
            // Record bytes 34 and 35 and the word at 36 finish the copy. The global pointer is
            // read again with no call between, so it names the same object.
            c.A0 = a.ReadU32((uint)(int)(c.A0 - 15764u));
            c.V1 = a.ReadU8((uint)(int)(c.V0 + 35u));
            //nop

            //sb                $v1, 0x47($a0)
            a.WriteU8((uint)(int)(c.A0 + 71u), (byte)c.V1); // sb $v1, 0x47($a0)
            //lui               $a0, 0x8015
            //lw                $a0, -0x3D94($a0)
            //lw                $v0, 0x24($v0)
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32((uint)(int)(c.A0 - 15764u));
            c.V0 = a.ReadU32((uint)(int)(c.V0 + 36u));
            //nop

            //sw                $v0, 0x34($a0)
            //lhu               $v0, 0x2C($a0)
            a.WriteU32((uint)(int)(c.A0 + 52u), c.V0); // sw $v0, 0x34($a0)
            // Offsets 44 and 36 are read before the clears below. Offset 44 is stored one higher
            // in both branches and wraps at 16 bits, so 0xFFFF becomes 0.
            c.V0 = a.ReadU16((uint)(int)(c.A0 + 44u));
            //lhu               $v1, 0x24($a0)
            c.V1 = a.ReadU16((uint)(int)(c.A0 + 36u));
            //sh                $zero, 0x10($a0)
            a.WriteU16((uint)(int)(c.A0 + 16u), (ushort)0);
            //sh                $zero, 0x12($a0)
            a.WriteU16((uint)(int)(c.A0 + 18u), (ushort)0);
            //sh                $zero, 0x2E($a0)
            a.WriteU16((uint)(int)(c.A0 + 46u), (ushort)0);
            //addiu             $v0, $v0, 0x1
            c.V0 = (uint)(int)(c.V0 + 1u);
            // A nonzero offset 36 is kept. A zero one becomes the halfword at 0x80096EB8 minus 12,
            // so 200 gives 188 and 5 wraps to 0xFFF9.
            if (c.V1 != 0u)
            {
                //sh                $v0, 0x2C($a0)
                a.WriteU16((uint)(int)(c.A0 + 44u), (ushort)c.V0); // sh                $v0, 0x2C($a0)
            }
            else
            {
                //sh                $v0, 0x2C($a0)
                a.WriteU16((uint)(int)(c.A0 + 44u), (ushort)c.V0); // sh                $v0, 0x2C($a0)
                //lui               $v0, 0x8009
                //lhu               $v0, 0x6EB8($v0)
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16((uint)(int)(c.V0 + 28344u));
                //nop

                //addiu             $v0, $v0, -0xC
                c.V0 = (uint)(int)(c.V0 - 12u);
                //sh                $v0, 0x24($a0)
                a.WriteU16((uint)(int)(c.A0 + 36u), (ushort)c.V0); // sh                $v0, 0x24($a0)
            }
            return;
        }
    }
}
