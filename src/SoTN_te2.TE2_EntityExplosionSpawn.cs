using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// The low 16 bits of A0 choose the outcome. 0xFF destroys the object held by the global
        /// pointer. Any other value resets that object's fields below and is stored at offset 48. A
        /// nonzero A1 first calls the routine in a global word.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_EntityExplosionSpawn(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //addiu             $sp, $sp, -0x18
            c.SP = c.SP - 24u;
            //sw                $s0, 0x10($sp)
            a.WriteU32(c.SP + 16u, c.S0);
            //move              $s0, $a0
            c.S0 = c.A0;
            //andi              $a0, $a1, 0xffff
            c.A0 = c.A1 & 65535u;
            //beqz              $a0
            if (c.A0 == 0u)
            {
                //sw                $ra, 0x14($sp)
                a.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                //sw                $ra, 0x14($sp)
                a.WriteU32(c.SP + 20u, c.RA);
                //lui               $v0, 0x8012
                //lw                $v0, -0x3928($v0)
                c.V0 = 2147745792u;
                // The routine gets A0 = A1 & 0xFFFF and runs before the 0xFF test, so it also runs
                // when the object is then destroyed.
                c.V0 = a.ReadU32((uint)(int)(c.V0 - 14632u));
                //jalr              $v0
                //nop
                c.RA = 0x801C6C54;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            //andi              $v1, $s0, 0xffff
            c.V1 = c.S0 & 65535u;
            //li                $v0, 0xff
            c.V0 = 255u;
            //bne               $v1, $v0
            if (c.V1 != c.V0)
            {
                //li                $v0, 0x2
                c.V0 = 2u;
            }
            else
            {
                //li                $v0, 0x2
                c.V0 = 2u;
                //lui               $a0, 0x8015
                //lw                $a0, -0x3D94($a0)
                //jal               TE2_DestroyEntity
                //nop
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32((uint)(int)(c.A0 - 15764u));
                c.RA = 0x801C6C74;
                TE2_DestroyEntity(c, m);
                // Destroying skips every field write that follows.
                goto done;
            }
            //lui               $v1, 0x8015
            c.V1 = 2147942400u;
            //lw                $v1, -0x3D94($v1)
            c.V1 = a.ReadU32((uint)(int)(c.V1 - 15764u));
            //sb                $zero, 0x19($v1)
            a.WriteU8((uint)(int)(c.V1 + 25u), (byte)0);
            //lui               $a0, 0x8015
            //lw                $a0, -0x3D94($a0)
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32((uint)(int)(c.A0 - 15764u));
            // Offset 38 gets 2 here, after the byte at offset 25 is cleared.
            a.WriteU16((uint)(int)(c.V1 + 38u), (ushort)c.V0); // sh                $v0, 0x26($v1)
            //lui               $v0, 0x801D
            //addiu             $v0, $v0, -0x7DCC
            //sw                $v0, 0x28($v1)
            //sh                $s0, 0x30($v1)
            //sh                $zero, 0x56($v1)
            //sh                $zero, 0x2C($a0)
            //sh                $zero, 0x2E($a0)
            c.V0 = 2149384192u;
            // 0x801D0000 - 0x7DCC gives 0x801C8234, stored as the word at offset 40.
            c.V0 = (uint)(int)(c.V0 - 32204u);
            a.WriteU32((uint)(int)(c.V1 + 40u), c.V0); // sw                $v0, 0x28($v1)
            a.WriteU16((uint)(int)(c.V1 + 48u), (ushort)c.S0); // sh                $s0, 0x30($v1)
            a.WriteU16((uint)(int)(c.V1 + 86u), (ushort)0); // sh                $zero, 0x56($v1)
            // A0 and V1 come from the same global with no call between, so these writes reach the
            // same object.
            a.WriteU16((uint)(int)(c.A0 + 44u), (ushort)0); // sh                $zero, 0x2C($a0)
            a.WriteU16((uint)(int)(c.A0 + 46u), (ushort)0); // sh                $zero, 0x2E($a0)
        done:
            //lw                $ra, 0x14($sp)
            c.RA = a.ReadU32(c.SP + 20u);
            //lw                $s0, 0x10($sp)
            c.S0 = a.ReadU32(c.SP + 16u);
            //addiu             $sp, $sp, 0x18
            c.SP = c.SP + 24u;
            return;
        }
    }
}
