/*
 * Runs the same stepwise probe as TE2_CheckFieldCollision, but only reports whether a step was
 * blocked and never writes to the record. S4 holds the record's +8 word and S3 accumulates the +6
 * coordinate. Each iteration moves local copies of the record's halfwords at +2 and +6 by one pair
 * from the list at A0. It then calls the function pointer read from a fixed global word and
 * inspects the flags that callee leaves at SP+16. When the +8 word is nonzero, V0 ends as 2 for a
 * blocked step and 0 otherwise.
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
        public static void TE2_UnkCollisionFunc(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            //move              $v0, $a1
            c.V0 = c.A1;
            //lui               $a1, 0x8015
            //lw                $a1, -0x3D94($a1)
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32((uint)(int)(c.A1 - 15764u));
            //addiu             $sp, $sp, -0x58
            c.SP = (uint)(int)(c.SP - 88u);
            // The registers are saved at SP+56..80. The 40 bytes at SP+16..55 below them are the
            // callee's result area.
            a.WriteU32((uint)(int)(c.SP + 80u), c.RA); // sw $ra, 0x50($sp)
            a.WriteU32((uint)(int)(c.SP + 76u), c.S5); // sw $s5, 0x4C($sp)
            a.WriteU32((uint)(int)(c.SP + 72u), c.S4); // sw $s4, 0x48($sp)
            a.WriteU32((uint)(int)(c.SP + 68u), c.S3); // sw $s3, 0x44($sp)
            a.WriteU32((uint)(int)(c.SP + 64u), c.S2); // sw $s2, 0x40($sp)
            a.WriteU32((uint)(int)(c.SP + 60u), c.S1); // sw $s1, 0x3C($sp)
            a.WriteU32((uint)(int)(c.SP + 56u), c.S0); // sw $s0, 0x38($sp)
            //lw                $s4, 0x8($a1)
            c.S4 = a.ReadU32((uint)(int)(c.A1 + 8u));
            //move              $s0, $a0
            c.S0 = c.A0;
            // When the word at +8 is zero, no probe runs and V0 keeps the copy of A1 made at the
            // top.
            if (c.S4 != 0u)
            {
                // The count is taken as a signed halfword, so a count of 0 or a negative count
                // skips the loop.
                c.V0 = (uint)((int)(c.V0 << 16) >> 16);
                //lhu               $s1, 0x2($a1)
                c.S1 = a.ReadU16((uint)(int)(c.A1 + 2u));
                //lhu               $s3, 0x6($a1)
                c.S3 = a.ReadU16((uint)(int)(c.A1 + 6u));
                c.S2 = 0u;
                // blocked stays false when every step passes or when the loop never starts, so a
                // count of 0 yields V0 = 0.
                bool blocked = false;
                if ((int)c.V0 > 0)
                {
                    c.S5 = c.V0;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16((uint)(int)c.S0);
                        c.S0 = (uint)(int)(c.S0 + 2u);
                        // For example, S1 = 50 with a step of 4 gives 54 if the word at +8 is
                        // negative, and 46 otherwise.
                        c.V0 = (int)c.S4 < 0 ? c.S1 + c.V0 : c.S1 - c.V0;
                        c.S1 = c.V0;
                        c.A0 = (uint)((int)(c.S1 << 16) >> 16);
                        c.A2 = (uint)(int)(c.SP + 16u);
                        c.A3 = 0u;
                        c.A1 = a.ReadU16((uint)(int)c.S0);
                        //lui               $v0, 0x8012
                        //lw                $v0, -0x3948($v0)
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32((uint)(int)(c.V0 - 14664u));
                        // The second coordinate always adds the signed pair value. The sum is
                        // truncated to a signed halfword at 787 before the call.
                        c.S3 = c.S3 + c.A1;
                        c.A1 = (uint)((int)(c.S3 << 16) >> 16);
                        //jalr              $v0
                        c.RA = 0x801C6E9C;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V1 = a.ReadU32((uint)(int)(c.SP + 16u));
                        // Together with 775, this moves S0 4 bytes to the next pair.
                        c.S0 = (uint)(int)(c.S0 + 2u);
                        if ((c.V1 & 2u) != 0u)
                        {
                            c.V0 = c.S2 << 16;
                            // On the first step (S2 = 0), a set 0x8000 bit cancels the block.
                            // Later steps stop on bit 2 alone.
                            if ((c.V1 & 32768u) == 0u || c.V0 != 0u)
                            {
                                blocked = true;
                                break;
                            }
                        }
                        c.S2 = c.S2 + 1u;
                        c.V0 = (uint)((int)(c.S2 << 16) >> 16);
                        // The loop continues while the signed 16-bit step index is below the count
                        // held in S5.
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
                    } while (c.V0 != 0u);
                }
                c.V0 = blocked ? 2u : 0u;
            }
            c.RA = a.ReadU32((uint)(int)(c.SP + 80u)); // lw $ra, 0x50($sp)
            c.S5 = a.ReadU32((uint)(int)(c.SP + 76u)); // lw $s5, 0x4C($sp)
            c.S4 = a.ReadU32((uint)(int)(c.SP + 72u)); // lw $s4, 0x48($sp)
            c.S3 = a.ReadU32((uint)(int)(c.SP + 68u)); // lw $s3, 0x44($sp)
            c.S2 = a.ReadU32((uint)(int)(c.SP + 64u)); // lw $s2, 0x40($sp)
            c.S1 = a.ReadU32((uint)(int)(c.SP + 60u)); // lw $s1, 0x3C($sp)
            c.S0 = a.ReadU32((uint)(int)(c.SP + 56u)); // lw $s0, 0x38($sp)
            //addiu             $sp, $sp, 0x58
            c.SP = (uint)(int)(c.SP + 88u);
        }
    }
}
