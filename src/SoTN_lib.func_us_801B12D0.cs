using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using Recompiled;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B12D0(ZalriVel.Runtime.Context.CpuContext c,ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory mem=(PSMemory)m;
            c.V0 = 2147942400u;//0x80070000
            c.V0 = mem.ReadU32(c.V0-15432u); // MEM_U32 memsrc(-15432); DISASM: lw $v0, -0x3c48($v0)
            c.SP = c.SP - 80u;
            mem.WriteU32(c.SP+76u, c.RA); // MEM_U32 stkpop(76); DISASM: sw $ra, 0x4c($sp)
            mem.WriteU32(c.SP+72u, c.FP); // MEM_U32 stkpop(72); DISASM: sw $fp, 0x48($sp)
            mem.WriteU32(c.SP+68u, c.S7); // MEM_U32 stkpop(68); DISASM: sw $s7, 0x44($sp)
            mem.WriteU32(c.SP+64u, c.S6); // MEM_U32 stkpop(64); DISASM: sw $s6, 0x40($sp)
            mem.WriteU32(c.SP+60u, c.S5); // MEM_U32 stkpop(60); DISASM: sw $s5, 0x3c($sp)
            mem.WriteU32(c.SP+56u, c.S4); // MEM_U32 stkpop(56); DISASM: sw $s4, 0x38($sp)
            mem.WriteU32(c.SP+52u, c.S3); // MEM_U32 stkpop(52); DISASM: sw $s3, 0x34($sp)
            mem.WriteU32(c.SP+48u, c.S2); // MEM_U32 stkpop(48); DISASM: sw $s2, 0x30($sp)
            mem.WriteU32(c.SP+44u, c.S1); // MEM_U32 stkpop(44); DISASM: sw $s1, 0x2c($sp)
            mem.WriteU32(c.SP+40u, c.S0); // MEM_U32 stkpop(40); DISASM: sw $s0, 0x28($sp)
            c.V1 = mem.ReadU32(c.V0+100u); // MEM_U32 memsrc(100); DISASM: lw $v1, 0x64($v0)
            c.A3 = c.A1;
            // Index times 52: 3x, then 12x, then 13x, then 52x. Entry 2 reads its list head from
            // offset 104 into the table.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;//0x80080000
            c.At = c.At + c.V0;
            c.S0 = mem.ReadU32(c.At+28652u); // MEM_U32 memsrc(28652); DISASM: lw $s0, 0x6fec($at)
            c.S1 = 3u;
            // Keep the list head; it becomes the first argument of the helper call.
            mem.WriteU32(c.SP+16u, c.S0); // MEM_U32 stkpop(16); DISASM: sw $s0, 0x10($sp)
            // Follow the link at offset 0 four times, because S1 counts 3, 2, 1, 0 and the loop
            // breaks at -1. S0 ends on the fourth element after the head, which may be zero.
            while (true)
            {
                Interrupts.Poll(c,m);
                c.S0 = mem.ReadU32(c.S0); // MEM_U32 regimm_delay(0); DISASM: lw $s0, 0x0($s0)
                c.S1 = c.S1 - 1u;
                if ((int)c.S1 < 0) break;
                c.V0 = c.A3 & 1u;
            }
            c.V0 = c.A3 & 1u;
            c.S1 = 0u;
            c.V1 = 2147942400u;//0x80070000
            c.V1 = mem.ReadU32(c.V1-15432u); // MEM_U32 memsrc(-15432); DISASM: lw $v1, -0x3c48($v1)
            // These halfwords are read once here, before the branch on bit 0 of the second
            // argument.
            c.A2 = (ushort)mem.ReadU16(c.V1+128u); // DISASM: lhu $a2, 0x80($v1)
            c.S2 = (ushort)mem.ReadU16(c.V1+134u); // DISASM: lhu $s2, 0x86($v1)
            if (c.V0 != 0u)
            {
                c.T0 = c.A2 << 4;
                c.A1 = (ushort)mem.ReadU16(c.V1+124u); // DISASM: lhu $a1, 0x7c($v1)
                c.V1 = c.S2 << 16;
                // Shift left 16, then arithmetic shift right 16, sign-extends S2 from 16 bits.
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.A2 << 20;
                // Shift left 20, then arithmetic shift right 16, gives A2*16 as a signed 16-bit
                // value; for A2 = 5 this is 80.
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 - 24u;
                c.V1 = c.V1 - c.V0;
                // Scale by the halfword at +124 (call it k), then divide by 24.
                ulong t0= (ulong)(int)c.A1*(ulong)(int)c.V1; c.LO=(uint)t0; c.HI=(uint)(t0>>32);
                c.A0 = c.LO;
                c.A2 = 715784192u;//0x2AAA0000
                c.A2 = c.A2 | 43691u;
                // Multiply-high by 0x2AAAAAAB, shift by 2 and subtract the sign bit. This divides
                // by 24, truncating toward zero. Example: k = 24, S2 = 100, A2 = 5 gives (100 -
                // 56) * 24 / 24, so FP = 44.
                ulong t1= (ulong)(int)c.A0*(ulong)(int)c.A2; c.LO=(uint)t1; c.HI=(uint)(t1>>32);
                // Computes 152*k: 5k, 20k, 19k, then 152k, negated. Divided by 24 it gives A2 =
                // -152 when k = 24.
                c.V0 = c.A1 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.A1;
                c.V1 = c.HI;
                c.V0 = c.V0 << 3;
                c.V0 = 0u - c.V0;
                ulong t2= (ulong)(int)c.V0*(ulong)(int)c.A2; c.LO=(uint)t2; c.HI=(uint)(t2>>32);
                c.A0 = (uint)((int)c.A0 >> 31);
                c.V1 = (uint)((int)c.V1 >> 2);
                c.FP = c.V1 - c.A0;
                c.V0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 2);
                c.A2 = c.V1 - c.V0;
            }
            else
            {
                c.T0 = c.A2 << 4;
                c.A0 = (ushort)mem.ReadU16(c.V1+124u); // DISASM: lhu $a0, 0x7c($v1)
                c.V1 = c.S2 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.A2 << 20;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Same as the other branch, but with 64 in place of 24, and the horizontal shift
                // A2 is 0.
                c.V0 = c.V0 - 64u;
                c.V1 = c.V1 - c.V0;
                ulong t3= (ulong)(int)c.A0*(ulong)(int)c.V1; c.LO=(uint)t3; c.HI=(uint)(t3>>32);
                c.V1 = c.LO;
                c.V0 = 715784192u;//0x2AAA0000
                c.V0 = c.V0 | 43691u;
                ulong t4= (ulong)(int)c.V1*(ulong)(int)c.V0; c.LO=(uint)t4; c.HI=(uint)(t4>>32);
                c.A2 = 0u;
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.FP = c.V0 - c.V1;
            }
            c.V0 = c.A3 & 16u;
            if (c.V0 != 0u)
            {
                c.V1 = 1431633920u;//0x55550000
                c.V0 = 2147942400u;//0x80070000
                c.V0 = mem.ReadU32(c.V0-15432u); // MEM_U32 memsrc(-15432); DISASM: lw $v0, -0x3c48($v0)
                c.V0 = (ushort)mem.ReadU16(c.V0+124u); // DISASM: lhu $v0, 0x7c($v0)
                c.V1 = c.V1 | 21846u;
                // Multiply-high by 0x55555556 is k/3 for the non-negative halfword k. No sign
                // correction is needed. For k = 90, S4 = 30.
                ulong t5= (ulong)(int)c.V0*(ulong)(int)c.V1; c.LO=(uint)t5; c.HI=(uint)(t5>>32);
                c.S4 = c.HI;
            }
            else
            {
                c.V1 = 1431633920u;//0x55550000
                c.S4 = 0u;
            }
            if (c.S0 != 0u)
            {
                // Left x is A2 + 150 + S4 and right x is A2 + 234 - S4, so the width is 84 - 2*S4.
                // With S4 = 10 the width is 64.
                c.V0 = c.S4 + 150u;
                c.S7 = c.A2 + c.V0;
                c.S3 = c.S4;
                c.V0 = c.T0 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S5 = 715784192u;//0x2AAA0000
                c.S5 = c.S5 | 43691u;
                while (true)
                {
                    Interrupts.Poll(c,m);
                    c.V0 = c.S4 - 234u;
                    c.V0 = c.A2 - c.V0;
                    // Corners 0 and 2 share left x (offsets 8 and 32). Corners 1 and 3 share right
                    // x (offsets 20 and 44).
                    mem.WriteU16(c.S0+32u, (ushort)c.S7); // MEM_U16 memdst(32) DISASM: sh $s7, 0x20($s0)
                    mem.WriteU16(c.S0+8u, (ushort)c.S7); // MEM_U16 memdst(8) DISASM: sh $s7, 0x8($s0)
                    mem.WriteU16(c.S0+44u, (ushort)c.V0); // MEM_U16 memdst(44) DISASM: sh $v0, 0x2c($s0)
                    // Byte coordinates at 12/24/36/48 and 13/25/37/49 are written only for
                    // elements after the first. On the first pass S1 is 0.
                    if (c.S1 == 0u)
                    {
                        mem.WriteU16(c.S0+20u, (ushort)c.V0); // MEM_U16 memdst(20) DISASM: sh $v0, 0x14($s0)
                    }
                    else
                    {
                        mem.WriteU16(c.S0+20u, (ushort)c.V0); // MEM_U16 memdst(20) DISASM: sh $v0, 0x14($s0)
                        c.V0 = 84u;
                        c.V0 = c.V0 - c.S3;
                        // U runs from S4 to 84 - S4, matching the on-screen width.
                        mem.WriteU8(c.S0+36u, (byte)c.S3); // MEM_U8 memdst(36) DISASM: sb $s3, 0x24($s0)
                        mem.WriteU8(c.S0+12u, (byte)c.S3); // MEM_U8 memdst(12) DISASM: sb $s3, 0xc($s0)
                        mem.WriteU8(c.S0+48u, (byte)c.V0); // MEM_U8 memdst(48) DISASM: sb $v0, 0x30($s0)
                        mem.WriteU8(c.S0+24u, (byte)c.V0); // MEM_U8 memdst(24) DISASM: sb $v0, 0x18($s0)
                    }
                    c.V0 = 2147942400u;//0x80070000
                    c.V0 = mem.ReadU32(c.V0-15432u); // MEM_U32 memsrc(-15432); DISASM: lw $v0, -0x3c48($v0)
                    c.V1 = (ushort)mem.ReadU16(c.V0+124u); // DISASM: lhu $v1, 0x7c($v0)
                    c.V0 = c.S6 + 2u;
                    // Top offset is k*(S6 + 2)/24, using the same divide-by-24 sequence.
                    ulong t6= (ulong)(int)c.V1*(ulong)(int)c.V0; c.LO=(uint)t6; c.HI=(uint)(t6>>32);
                    c.V1 = c.LO;
                    ulong t7= (ulong)(int)c.V1*(ulong)(int)c.S5; c.LO=(uint)t7; c.HI=(uint)(t7>>32);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V1 = c.V0 - c.V1;
                    if (c.S1 == 0u)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        mem.WriteU8(c.S0+25u, (byte)c.V0); // MEM_U8 memdst(25) DISASM: sb $v0, 0x19($s0)
                        mem.WriteU8(c.S0+13u, (byte)c.V0); // MEM_U8 memdst(13) DISASM: sb $v0, 0xd($s0)
                    }
                    // Top y of corners 0 and 1 is FP + offset + 96 - S2.
                    c.V0 = c.V1 + 96u;
                    c.V0 = c.V0 - c.S2;
                    c.V0 = c.FP + c.V0;
                    mem.WriteU16(c.S0+22u, (ushort)c.V0); // MEM_U16 memdst(22) DISASM: sh $v0, 0x16($s0)
                    mem.WriteU16(c.S0+10u, (ushort)c.V0); // MEM_U16 memdst(10) DISASM: sh $v0, 0xa($s0)
                    c.V0 = c.S2 << 16;
                    // Shift left 16, then arithmetic shift right 15, gives 2*S2 sign-extended.
                    c.A0 = (uint)((int)c.V0 >> 15);
                    c.V1 = 2147942400u;//0x80070000
                    c.V1 = mem.ReadU32(c.V1-15432u); // MEM_U32 memsrc(-15432); DISASM: lw $v1, -0x3c48($v1)
                    c.V0 = c.A0 - 21u;
                    c.V1 = (ushort)mem.ReadU16(c.V1+124u); // DISASM: lhu $v1, 0x7c($v1)
                    c.V0 = c.V0 - c.S6;
                    // Bottom offset is k*(2*S2 - 21 - S6)/24.
                    ulong t8= (ulong)(int)c.V1*(ulong)(int)c.V0; c.LO=(uint)t8; c.HI=(uint)(t8>>32);
                    c.V1 = c.LO;
                    ulong t9= (ulong)(int)c.V1*(ulong)(int)c.S5; c.LO=(uint)t9; c.HI=(uint)(t9>>32);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V1 = c.V0 - c.V1;
                    if (c.S1 == 0u)
                    {
                        c.V0 = c.V1;
                    }
                    else
                    {
                        c.V0 = c.V1;
                        // Bottom V is 2*S2 minus the bottom offset.
                        c.V0 = c.A0 - c.V0;
                        mem.WriteU8(c.S0+49u, (byte)c.V0); // MEM_U8 memdst(49) DISASM: sb $v0, 0x31($s0)
                        mem.WriteU8(c.S0+37u, (byte)c.V0); // MEM_U8 memdst(37) DISASM: sb $v0, 0x25($s0)
                    }
                    c.V0 = c.V1 - 96u;
                    // Bottom y of corners 2 and 3 is FP + S2 - offset + 96.
                    c.V0 = c.S2 - c.V0;
                    c.V0 = c.FP + c.V0;
                    mem.WriteU16(c.S0+46u, (ushort)c.V0); // MEM_U16 memdst(46) DISASM: sh $v0, 0x2e($s0)
                    // The helper runs only on the first pass, after all of that element's corners
                    // are set. It receives the saved list head and the current element.
                    if (c.S1 != 0u)
                    {
                        mem.WriteU16(c.S0+34u, (ushort)c.V0); // MEM_U16 memdst(34) DISASM: sh $v0, 0x22($s0)
                    }
                    else
                    {
                        mem.WriteU16(c.S0+34u, (ushort)c.V0); // MEM_U16 memdst(34) DISASM: sh $v0, 0x22($s0)
                        c.A0 = mem.ReadU32(c.SP+16u); // MEM_U32 ldstkpop(16); DISASM: lw $a0, 0x10($sp)
                        c.A1 = c.S0;
                        // A2 is needed on later passes, so it is saved across the call in case the
                        // helper overwrites it.
                        mem.WriteU32(c.SP+32u, c.A2); // MEM_U32 stkpop(32); DISASM: sw $a2, 0x20($sp)
                        c.RA = 2149258616u;//0x801b1578
                        func_us_801B1200(c,m);
                        c.A2 = mem.ReadU32(c.SP+32u); // MEM_U32 ldstkpop(32); DISASM: lw $a2, 0x20($sp)
                    }
                    // A zero link ends the list.
                    c.S0 = mem.ReadU32(c.S0); // MEM_U32 ldld_delay(0); DISASM: lw $s0, 0x0($s0)
                    if (c.S0 == 0u) break;
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
            }
            else
            {
                c.V0 = c.S4 + 150u;
            }
            c.RA = mem.ReadU32(c.SP+76u); // MEM_U32 ldstkpop(76); DISASM: lw $ra, 0x4c($sp)
            c.FP = mem.ReadU32(c.SP+72u); // MEM_U32 ldstkpop(72); DISASM: lw $fp, 0x48($sp)
            c.S7 = mem.ReadU32(c.SP+68u); // MEM_U32 ldstkpop(68); DISASM: lw $s7, 0x44($sp)
            c.S6 = mem.ReadU32(c.SP+64u); // MEM_U32 ldstkpop(64); DISASM: lw $s6, 0x40($sp)
            c.S5 = mem.ReadU32(c.SP+60u); // MEM_U32 ldstkpop(60); DISASM: lw $s5, 0x3c($sp)
            c.S4 = mem.ReadU32(c.SP+56u); // MEM_U32 ldstkpop(56); DISASM: lw $s4, 0x38($sp)
            c.S3 = mem.ReadU32(c.SP+52u); // MEM_U32 ldstkpop(52); DISASM: lw $s3, 0x34($sp)
            c.S2 = mem.ReadU32(c.SP+48u); // MEM_U32 ldstkpop(48); DISASM: lw $s2, 0x30($sp)
            c.S1 = mem.ReadU32(c.SP+44u); // MEM_U32 ldstkpop(44); DISASM: lw $s1, 0x2c($sp)
            c.S0 = mem.ReadU32(c.SP+40u); // MEM_U32 ldstkpop(40); DISASM: lw $s0, 0x28($sp)
            c.SP = c.SP + 80u;
        }

    }
}
