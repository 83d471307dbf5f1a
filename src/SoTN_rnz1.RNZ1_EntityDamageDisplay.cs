using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityDamageDisplay(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast throws if the memory is not a PSMemory.
            PSMemory ps1 = (PSMemory)m;
            // The 32-byte frame saves S0-S2 and RA. Every path ends at the restore at the bottom,
            // so any new exit must pass through it too.
            c.SP -= 32U; //   addiu $sp, $sp, -0x20
            ps1.WriteU32(c.SP + 16U, c.S0); // sw        $s0, 0x10($sp)
            c.S0 = c.A0; //    addu      $s0, $a0, $zero
            ps1.WriteU32(c.SP + 28U, c.RA); // sw        $ra, 0x1c($sp)
            ps1.WriteU32(c.SP + 24U, c.S2); // sw        $s2, 0x18($sp)
            ps1.WriteU32(c.SP + 20U, c.S1); // sw        $s1, 0x14($sp)
            // With 0x88 nonzero, the position words at 0x0 and 0x4 are rewritten every frame from
            // 0x800833D8 and 0x800833DC, with 0xFF000000 added to the second, before any drawing.
            c.V0 = ps1.ReadU16(c.S0 + 136U); // lhu       $v0, 0x88($s0)
            if ((int)c.V0 == 0) //    beq       $v0, $zero, L8012F2D8
            {
                c.V1 = 4293918720U; //    lui       $v1, 0xff00
            }
            else
            {
                c.V1 = 4293918720U; //    lui       $v1, 0xff00
                c.V0 = 2147942400U; //    lui       $v0, 0x8008
                c.V0 = ps1.ReadU32(c.V0 + 13272U); //    lw        $v0, 0x33d8($v0)
                ps1.WriteU32(c.S0, c.V0); // sw        $v0, 0x0($s0)
                c.V0 = 2147942400U; //    lui       $v0, 0x8008
                c.V0 = ps1.ReadU32(c.V0 + 13276U); //    lw        $v0, 0x33dc($v0)
                c.V0 += c.V1; //    addu      $v0, $v0, $v1
                ps1.WriteU32(c.S0 + 4U, c.V0); // sw        $v0, 0x4($s0)
            }
            c.V1 = ps1.ReadU16(c.S0 + 44U); //   lhu       $v1, 0x2c($s0)
            // The step at 0x2C selects the path: 0 sets up, 1 animates, and any other value
            // returns without change.
            if (c.V1 == 0) //      beqz      $v1, .L8012F2E0
            {
                c.V0 = 1U; //   addiu     $v0, $zero, 0x1
            }
            else
            {
                c.V0 = 1U; //   addiu     $v0, $zero, 0x1
                if (c.V1 == c.V0) //      beq       $v1, $v0, .L8012F470
                {
                    c.V0 = 65535U; //   addiu     $v0, $zero, -0x1
                    goto L8012F470;
                }
                c.V0 = 65535U; //   addiu     $v0, $zero, -0x1
                goto L8012F60C;
            }
            c.V1 = ps1.ReadU16(c.S0 + 46U); //   lhu       $v1, 0x2e($s0)
            c.V0 = 9U; //   addiu     $v0, $zero, 0x9
            // Sub-step 9 is reached only after repeated failed allocations, and it destroys the
            // entity.
            if (c.V1 == c.V0) //      beq       $v1, $v0, .L8012F468
            {
                goto L8012F468;
            }
            // S1 is the parameter halfword at 0x30. Its low 14 bits are the value shown, and bits
            // 14 and 15 choose the prefix and the animation.
            c.S1 = ps1.ReadU16(c.S0 + 48U); //   lhu       $s1, 0x30($s0)
            if (c.V1 != 0) //      bnez      $v1, .L8012F300
            {
                c.S2 = c.S0 + 126U; //   addiu     $s2, $s0, 0x7e
            }
            else
            {
                c.S2 = c.S0 + 126U; //   addiu     $s2, $s0, 0x7e
                // InitializeEntity, with 0x80180B70, runs only on sub-step 0, so retries of the
                // allocation do not repeat the setup or the digit split.
                c.A0 = 2149056512U; //   lui       $a0, 0x8018
                c.A0 = c.A0 + 2928U; // addiu     $a0, $a0, 0xb70
                c.RA = 2149246084; //    jal       0x8015E0C4
                RNZ1_InitializeEntity(c, m); //       jal       InitializeEntity
                c.V1 = c.S1 & 65535; //   andi      $v1, $s1, 0xffff
                c.V0 = 49152U; //   lui       $v0, 0xc000
                // A parameter of exactly 0xC000 skips the digit split. Only the single extra bump
                // of 0x7C below happens.
                if (c.V1 == c.V0) //      beql      $v1, $v0, .L8012F2D0
                {
                    ps1.WriteU16(c.S0 + 44U, (ushort)0); //        sh        $zero, 0x2c($s0)
                }
                else
                {
                    ps1.WriteU16(c.S0 + 44U, (ushort)0); //        sh        $zero, 0x2c($s0)
                    c.V0 = 274857984U; //   lui       $v0, 0x1061
                    c.V0 = c.V0 | 19923U; //  ori       $v0, $v0, 0x4dd3
                    c.A2 = c.S1 & 16383U; //  andi      $a2, $s1, 0x3fff
                    {
                        // Multiplying by 0x10624DD3 and keeping the high word shifted right by 6
                        // divides by 1000 without a divide. A2 holds only the low 14 bits (at most
                        // 16383), so the quotient is 0..16. For 1234 it gives 1.
                        ulong muldiv_tmp = (ulong)c.A2 * (ulong)c.V0;
                        c.LO = (uint)muldiv_tmp;
                        c.HI = (uint)(muldiv_tmp >> 32);
                    }
                    c.V0 = c.HI; //       mfhi      $v0
                    c.A0 = c.V0 >> 6; //    sra       $a0, $v0,  6
                    c.A1 = c.A0 & 65535U; // andi      $a1, $a0, 0xffff
                    // The count at 0x7E only grows from the first nonzero digit on, so leading
                    // zeros get no glyph. 1234 adds 4 and 34 adds 2. 0x7C is bumped in step with
                    // it.
                    if (c.A1 == 0U) //    beqz      $a1, .L8012F2B8
                    {
                        c.V0 = c.A1 << 5; //     sll       $v0, $a1, 5
                    }
                    else
                    {
                        c.V0 = c.A1 << 5; //     sll       $v0, $a1, 5
                        c.V0 = ps1.ReadU16(c.S0 + 124U); //      lhu       $v0, 0x7c($s0)
                        c.V1 = ps1.ReadU16(c.S0 + 126U); //      lhu       $v1, 0x7e($s0)
                        c.V0 = c.V0 + 1U; //     addiu     $v0, $v0, 0x1
                        c.V1 = c.V1 + 1U; //     addiu     $v1, $v1, 0x1
                        ps1.WriteU16(c.S0 + 124U, (ushort)c.V0); //      sh        $v0, 0x7c($s0)
                        ps1.WriteU16(c.S0 + 126U, (ushort)c.V1); //      sh        $v1, 0x7e($s0)
                        c.V0 = c.A1 << 5; //     sll       $v0, $a1, 5
                    }
                    // These shifts rebuild thousands*1000 as ((a*31)*4 + a)*8, so T0 becomes the
                    // remainder below 1000. For 1234, T0 becomes 234.
                    c.V0 = c.V0 - c.A1; //     subu      $v0, $v0, $a1
                    c.V0 = c.V0 << 2; //    sll       $v0, $v0,  2
                    c.V0 = c.V0 + c.A1; //    addu      $v0, $v0, $a1
                    c.V0 = c.V0 << 3; //    sll       $v0, $v0,  3
                    c.T0 = c.A2 - c.V0; //   subu      $t0, $a2, $v0
                    // 0x51EB851F with the shift by 5 below divides by 100. 234 gives 2.
                    c.V1 = 1374355456U; //   lui       $v1, 0x51eb
                    c.V1 = c.V1 | 34079U; //       ori       $v1, $v1, 0x851f
                    c.V0 = c.T0 & 65535U; //  andi      $v0, $t0, 0xffff
                    {
                        ulong muldiv_tmp = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)muldiv_tmp;
                        c.HI = (uint)(muldiv_tmp >> 32);
                    }
                    ps1.WriteU8(c.S0 + 128U, (byte)c.A0); // sb        $a0, 0x80($s0)
                    c.V0 = c.HI; //       mfhi      $v0
                    c.A0 = c.V0 >> 5; //    sra       $a0, $v0,  5
                    c.V0 = c.A0 & 65535U; // andi      $v0, $a0, 0xffff
                    // A zero hundreds digit is counted only if 0x7E was already bumped. Otherwise
                    // it is a leading zero and is skipped.
                    if (c.V0 == 0U) //    bnez      $v0, .L8012F330
                    {
                        c.V0 = ps1.ReadU16(c.S0 + 126U); //     lhu       $v0, 0x7e($s0)
                        if (c.V0 == 0U) //    beqz      $v0, .L8012F348
                        {
                            c.V1 = c.A0 & 65535U; //    andi      $v1, $a0, 0xffff
                            goto L8012F348;
                        }
                        c.V1 = c.A0 & 65535U; //    andi      $v1, $a0, 0xffff
                    }
                    c.V0 = ps1.ReadU16(c.S0 + 124U); //      lhu       $v0, 0x7c($s0)
                    c.V1 = ps1.ReadU16(c.S0 + 126U); //      lhu       $v1, 0x7e($s0)
                    c.V0 = c.V0 + 1U; //     addiu     $v0, $v0, 0x1
                    c.V1 = c.V1 + 1U; //     addiu     $v1, $v1, 0x1
                    ps1.WriteU16(c.S0 + 124U, (ushort)c.V0); //      sh        $v0, 0x7c($s0)
                    ps1.WriteU16(c.S0 + 126U, (ushort)c.V1); //      sh        $v1, 0x7e($s0)
                    c.V1 = c.A0 & 65535U; //    andi      $v1, $a0, 0xffff
                    L8012F348:
                    c.V0 = c.V1 << 1; //     sll       $v0, $v1,  1
                    c.V0 = c.V0 + c.V1; //     addu      $v0, $v0, $v1
                    c.V0 = c.V0 << 3; //     sll       $v0, $v0,  3
                    c.V0 = c.V0 + c.V1; //     addu      $v0, $v0, $v1
                    c.V0 = c.V0 << 2; //     sll       $v0, $v0,  2
                    c.T0 = c.T0 - c.V0; //   subu      $t0, $t0, $v0
                    // 0xCCCCCCCD with the shift by 3 below divides by 10. 34 gives 3.
                    c.V1 = 3435921408U; //       lui       $v1, 0xcccc
                    c.V1 = c.V1 | 52429U; //        ori       $v1, $v1, 0xcccd
                    c.V0 = c.T0 & 65535U; //     andi      $v0, $t0, 0xffff
                    {
                        ulong muldiv_tmp = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)muldiv_tmp;
                        c.HI = (uint)(muldiv_tmp >> 32);
                    }
                    ps1.WriteU8(c.S0 + 129U, (byte)c.A0); // sb        $a0, 0x81($s0)
                    c.V0 = c.HI; //       mfhi      $v0
                    c.A0 = c.V0 >> 3; //    sra       $a0, $v0, 3
                    c.V0 = c.A0 & 65535U; // andi      $v0, $a0, 0xffff
                    // The same leading-zero test for tens, read through S2, which points at 0x7E.
                    if (c.V0 == 0U) //    beqz      $v0, .L8012F384
                    {
                        c.V0 = ps1.ReadU16(c.S2); //     lhu       $v0, 0x0($s2)
                        if (c.V0 == 0U) //    beqz      $v0, .L8012F3A0
                        {
                            goto L8012F3A0;
                        }
                    }
                    c.V0 = ps1.ReadU16(c.S0 + 124U); //      lhu       $v0, 0x7c($s0)
                    c.V0 = c.V0 + 1U; //     addiu     $v0, $v0, 0x1
                    ps1.WriteU16(c.S0 + 124U, (ushort)c.V0); //      sh        $v0, 0x7c($s0)
                    c.V0 = ps1.ReadU16(c.S2); //     lhu       $v0, 0x0($s2)
                    c.V0 = c.V0 + 1U; //     addiu     $v0, $v0, 0x1
                    ps1.WriteU16(c.S2, (ushort)c.V0); // sh        $v0, 0x0($s2)
                    // The ones digit is always counted, so a value of 0 still gets one glyph.
                    L8012F3A0:
                    c.V0 = ps1.ReadU16(c.S0 + 124U); //      lhu       $v0, 0x7c($s0)
                    c.V1 = c.A0 & 65535U; //    andi      $v1, $a0, 0xffff
                    ps1.WriteU8(c.S0 + 130U, (byte)c.A0); // sb        $a0, 0x82($s0)
                    c.V0 = c.V0 + 1U; //     addiu     $v0, $v0, 0x1
                    ps1.WriteU16(c.S0 + 124U, (ushort)c.V0); //      sh        $v0, 0x7c($s0)
                    // This subtracts tens*10 as (t*4 + t)*2, leaving the ones digit that is stored
                    // at 0x83. 34 leaves 4.
                    c.V0 = c.V1 << 2; //     sll       $v0, $v1,  2
                    c.V0 = c.V0 + c.V1; //     addu      $v0, $v0, $v1
                    c.V0 = c.V0 << 1; //     sll       $v0, $v0,  1
                    c.T0 = c.T0 - c.V0; //   subu      $t0, $t0, $v0
                    c.V1 = ps1.ReadU16(c.S2); //     lhu       $v1, 0x0($s2)
                    c.V0 = c.S1 & 16384U; //  andi      $v0, $s1, 0x4000
                    c.V1 = c.V1 + 1U; //     addiu     $v1, $v1, 0x1
                    ps1.WriteU16(c.S2, (ushort)c.V1); //      sh        $v1, 0x0($s2)
                    // With bit 0x4000 clear, the extra bump of 0x7C below is skipped. With it set,
                    // 0x7C ends one above the digit count to leave a primitive for the prefix
                    // glyph.
                    if (c.V0 == 0U) //    beqz      $v0, .L8012F3E4
                    {
                        ps1.WriteU8(c.S0 + 131U, (byte)c.T0); //       sb        $t0, 0x83($s0)
                        goto L8012F400;
                    }
                    ps1.WriteU8(c.S0 + 131U, (byte)c.T0); //      sb        $t0, 0x83($s0)
                }
                c.V0 = ps1.ReadU16(c.S0 + 124U); //      lhu       $v0, 0x7c($s0)
                c.V0 = c.V0 + 1U; //     addiu     $v0, $v0, 0x1
                ps1.WriteU16(c.S0 + 124U, (ushort)c.V0); // sh        $v0, 0x7c($s0)
            }
            L8012F400:
            c.V0 = 2147745792U; //   lui       $v0, 0x8007
            // The routine whose address is stored at 0x8006C7B8 gets A0 = 4 and A1 = the primitive
            // count from 0x7C. Its result, cut to a signed 16-bit value, is the index of the first
            // primitive, and 0 means none.
            c.V0 = ps1.ReadU32(c.V0 - 14408U); //    lw        $v0, -0x3848($v0)
            c.A1 = ps1.ReadU16(c.S0 + 124U); //      lhu       $a1, 0x7c($s0)
            c.A0 = 4U; //   addiu     $a0, $zero, 0x4
            c.RA = 2149246476; //   jal       0x8015E4CC
            Dispatcher.Call(c, m, c.V0); //      jalr      $v0
            c.V0 = c.V0 << 16; //   sll       $v0, $v0, 16
            c.A0 = (uint)((int)c.V0 >> 16); // sra       $a0, $v0, 16
            // On a zero index nothing is drawn, but the sub-step at 0x2E is still bumped below. So
            // allocation is tried again on later frames until the sub-step reaches 9 and the
            // entity is destroyed.
            if (c.A0 == 0U) //      beqz      $a0, .L8012F470
            {
                c.V0 = c.A0 << 1; //   sll       $v0, $a0,  1
            }
            else
            {
                c.V0 = c.A0 << 1; //   sll       $v0, $a0,  1
                // Index*52, built as ((i*3)*4 + i)*4, is the byte offset of the primitive in
                // g_VertexBuffer. Index 3 lands 156 bytes in.
                c.V0 = c.V0 + c.A0; //   addu      $v0, $v0, $a0
                c.V0 = c.V0 << 2; //  sll       $v0, $v0,  2
                c.V0 = c.V0 + c.A0; //  addu      $v0, $v0, $a0
                c.V0 = c.V0 << 2; //  sll       $v0, $v0,  2
                c.V1 = 2148007936U; //   lui       $v1, %hi(g_VertexBuffer)
                c.V1 = c.V1 + 28652U; // addiu     $v1, $v1, %lo(g_VertexBuffer)
                c.A3 = c.V0 + c.V1; //  addu      $a3, $v0, $v1
                c.T2 = 0U; //       addu      $t2, $zero, $zero
                c.V0 = ps1.ReadU32(c.S0 + 52U); //       lw        $v0, 0x34($s0)
                c.V1 = 8388608U; //      lui       $v1, 0x80
                // The index is kept at 0x64 because step 1 rebuilds the primitive pointer from it
                // every frame.
                ps1.WriteU32(c.S0 + 100U, c.A0); // sw        $a0, 0x64($s0)
                c.A0 = 4U; //    addiu     $a0, $zero, 0x4
                c.V0 = c.V0 | c.V1; //  or        $v0, $v0, $v1
                // Bit 23 of the word at 0x34 is set only once a primitive was obtained.
                ps1.WriteU32(c.S0 + 52U, c.V0); // sw        $v0, 0x34($s0)
                c.V1 = ps1.ReadU16(c.S2); //       lhu       $v1, 0x0($s2)
                c.V0 = ps1.ReadU16(c.S2); //       lhu       $v0, 0x0($s2)
                // Drawing starts at digit byte 0x80 + (4 - count), the most significant digit
                // shown. With 2 digits it starts at the tens byte 0x82.
                c.A0 = c.A0 - c.V1; //   subu      $a0, $a0, $v1
                c.V0 = c.V0 << 1; //   sll       $v0, $v0, 1
                if (c.A3 == 0U) //      beqz      $a3, .L8012F550
                {
                    c.T0 = 0U - c.V0; //  subu      $t0, $zero, $v0
                }
                else
                {
                    // The first glyph sits at x offset -2*count and each next glyph 4 further
                    // right, so 3 digits sit at -6, -2 and 2.
                    c.T0 = 0U - c.V0; //  subu      $t0, $zero, $v0
                    c.T5 = c.S1 & 49152U; //  andi      $t5, $s1, 0xc000
                    c.T1 = 74U; //      addiu     $t1, $zero, 0x4a
                    c.A2 = 82U; //      addiu     $a2, $zero, 0x52
                    c.T3 = 5U; //       addiu     $t3, $zero, 0x5
                    c.T4 = 4294967280U; // addiu     $t4, $zero, -0x10
                    c.V1 = c.S1 & 16384U; //    andi      $v1, $s1, 0x4000
                    c.V0 = c.T2 & 65535U; // andi      $v0, $t2, 0xffff
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // T2 counts primitives visited. Only the first one (T2 == 0) can become a
                        // prefix glyph, chosen by the top two parameter bits.
                        if ((int)c.V0 != 0) //         bne       $v0, $zero, .L8012F4AC
                        {
                            c.V0 = 49152U; //   lui       $v0, 0xc000
                        }
                        else
                        {
                            c.V0 = 49152U; //   lui       $v0, 0xc000
                            // With both bits 0xC000 set, the first primitive gets a fixed
                            // rectangle with half-size 11x5 at offset (0, -16) instead of a digit.
                            if (c.T5 != c.V0) //      bne       $t5, $v0, .L8012F4A8
                            {
                                c.T2 += 1U; //   addiu     $t2, $t2, 0x1
                            }
                            else
                            {
                                c.T2 = c.T2 + 1U; //   addiu     $t2, $t2, 0x1
                                c.V0 = 67U; //  addiu     $v0, $zero, 0x43
                                ps1.WriteU8(c.A3 + 36U, (byte)c.V0); // sb        $v0, 0x24($a3)
                                ps1.WriteU8(c.A3 + 12U, (byte)c.V0); // sb        $v0, 0xc($a3)
                                c.V0 = 89U; //  addiu     $v0, $zero, 0x59
                                ps1.WriteU8(c.A3 + 48U, (byte)c.V0); // sb        $v0, 0x30($a3)
                                ps1.WriteU8(c.A3 + 24U, (byte)c.V0); // sb        $v0, 0x18($a3)
                                c.V0 = 11U; //  addiu     $v0, $zero, 0xb
                                ps1.WriteU8(c.A3 + 25U, (byte)c.T1); // sb        $t1, 0x19($a3)
                                ps1.WriteU8(c.A3 + 13U, (byte)c.T1); // sb        $t1, 0xd($a3)
                                ps1.WriteU8(c.A3 + 49U, (byte)c.A2); // sb        $a2, 0x31($a3)
                                ps1.WriteU8(c.A3 + 37U, (byte)c.A2); // sb        $a2, 0x25($a3)
                                ps1.WriteU16(c.A3 + 28U, (ushort)c.V0); // sh        $v0, 0x1c($a3)
                                ps1.WriteU16(c.A3 + 30U, (ushort)c.T3); // sh        $t3, 0x1e($a3)
                                ps1.WriteU16(c.A3 + 16U, (ushort)0); //   sh        $zero, 0x10($a3)
                                ps1.WriteU16(c.A3 + 18U, (ushort)c.T4); // sh        $t4, 0x12($a3)
                                goto L8012F9F0;
                            }
                            // With neither bit or only 0x8000 set, there is no prefix. T2 is
                            // bumped but A3 is not advanced, so the same primitive is reused for
                            // the first digit on the next pass.
                            if (c.V1 == 0U) //    beqz      $v1, .L8012F954
                            {
                                c.V0 = 32U; //  addiu     $v0, $zero, 0x20
                                goto L8012F954;
                            }
                            // With only 0x4000 set, the prefix has half-size 17x5 at offset (0,
                            // -24).
                            c.V0 = 32U; //  addiu     $v0, $zero, 0x20
                            ps1.WriteU8(c.A3 + 36U, (byte)c.V0); // sb        $v0, 0x24($a3)
                            ps1.WriteU8(c.A3 + 12U, (byte)c.V0); // sb        $v0, 0xc($a3)
                            c.V0 = 66U; //  addiu     $v0, $zero, 0x42
                            ps1.WriteU8(c.A3 + 48U, (byte)c.V0); // sb        $v0, 0x30($a3)
                            ps1.WriteU8(c.A3 + 24U, (byte)c.V0); // sb        $v0, 0x18($a3)
                            c.V0 = 17U; //  addiu     $v0, $zero, 0x11
                            ps1.WriteU16(c.A3 + 28U, (ushort)c.V0); // sh        $v0, 0x1c($a3)
                            c.V0 = 4294967272U; //  addiu     $v0, $zero, -0x18
                            ps1.WriteU8(c.A3 + 25U, (byte)c.T1); // sb        $t1, 0x19($a3)
                            ps1.WriteU8(c.A3 + 13U, (byte)c.T1); // sb        $t1, 0xd($a3)
                            ps1.WriteU8(c.A3 + 49U, (byte)c.A2); // sb        $a2, 0x31($a3)
                            ps1.WriteU8(c.A3 + 37U, (byte)c.A2); // sb        $a2, 0x25($a3)
                            ps1.WriteU16(c.A3 + 30U, (ushort)c.T3); // sh        $t3, 0x1e($a3)
                            ps1.WriteU16(c.A3 + 16U, (ushort)0); //  sh        $zero, 0x10($a3)
                            ps1.WriteU16(c.A3 + 18U, (ushort)c.V0); // sh        $v0, 0x12($a3)
                            goto L8012F9F0;
                        }
                        ps1.WriteU16(c.A3 + 16U, (ushort)c.T0); // sh        $t0, 0x10($a3)
                        // The starting half-size of a digit depends on bit 0x4000: 3x5 when set,
                        // 23x0 when clear. Step 1 animates from these values.
                        if (c.V1 == 0U) //    beqz      $v1, .L8012F9B8
                        {
                            ps1.WriteU16(c.A3 + 18U, (ushort)c.T4); // sh        $t4, 0x12($a3)
                        }
                        else
                        {
                            ps1.WriteU16(c.A3 + 18U, (ushort)c.T4); // sh        $t4, 0x12($a3)
                            c.V0 = 3U; //   addiu     $v0, $zero, 0x3
                            ps1.WriteU16(c.A3 + 28U, (ushort)c.V0); // sh        $v0, 0x1c($a3)
                            ps1.WriteU16(c.A3 + 30U, (ushort)c.T3); // sh        $t3, 0x1e($a3)
                            goto L8012F9BC;
                        }
                        c.V0 = 23U; //  addiu     $v0, $zero, 0x17
                        ps1.WriteU16(c.A3 + 28U, (ushort)c.V0); // sh        $v0, 0x1c($a3)
                        ps1.WriteU16(c.A3 + 30U, (ushort)0); // sh        $zero, 0x1e($a3)
                        L8012F9BC:
                        c.V0 = c.A0 & 65535U; // andi      $v0, $a0, 0xffff
                        c.V0 = c.S0 + c.V0; //  addu      $v0, $s0, $v0
                        c.V0 = ps1.ReadU8(c.V0 + 128U); //       lbu       $v0, 0x80($v0)
                        // Digits 1..9 take u from digit*8+24 to digit*8+30, so 3 maps to 48..54.
                        // Zero uses 104..110, the slot a value of 10 would take. The thousands
                        // byte can reach 16, which gives 152..158.
                        if (c.V0 == 0U) //    beqz      $v0, .L8012F9E0
                        {
                            c.V0 = c.V0 << 3; //    sll       $v0, $v0, 3
                        }
                        else
                        {
                            c.V0 = c.V0 << 3; //    sll       $v0, $v0, 3
                            c.A1 = c.V0 + 24U; //     addiu     $a1, $v0, 0x18
                            c.V0 = c.V0 + 30U; //     addiu     $v0, $v0, 0x1e
                            ps1.WriteU8(c.A3 + 36U, (byte)c.A1); // sb        $a1, 0x24($a3)
                            ps1.WriteU8(c.A3 + 12U, (byte)c.A1); // sb        $a1, 0xc($a3)
                            goto L8012F9E8;
                        }
                        // v is 64..73 for every digit, so each glyph spans 6 texels across and 9
                        // down.
                        c.V0 = 104U; //   addiu     $v0, $zero, 0x68
                        ps1.WriteU8(c.A3 + 36U, (byte)c.V0); // sb        $v0, 0x24($a3)
                        ps1.WriteU8(c.A3 + 12U, (byte)c.V0); // sb        $v0, 0xc($a3)
                        c.V0 = 110U; //   addiu     $v0, $zero, 0x6e
                        L8012F9E8:
                        ps1.WriteU8(c.A3 + 48U, (byte)c.V0); // sb        $v0, 0x30($a3)
                        ps1.WriteU8(c.A3 + 24U, (byte)c.V0); // sb        $v0, 0x18($a3)
                        // A0 walks the digit bytes in step with T0 moving 4 pixels right.
                        c.T0 = c.T0 + 4U; //     addiu     $t0, $t0, 0x4
                        c.A0 = c.A0 + 1U; //     addiu     $a0, $a0, 0x1
                        c.V0 = 64U; //   addiu     $v0, $zero, 0x40
                        ps1.WriteU8(c.A3 + 25U, (byte)c.V0); // sb        $v0, 0x19($a3)
                        ps1.WriteU8(c.A3 + 13U, (byte)c.V0); // sb        $v0, 0xd($a3)
                        c.V0 = 73U; //  addiu     $v0, $zero, 0x49
                        ps1.WriteU8(c.A3 + 49U, (byte)c.V0); // sb        $v0, 0x31($a3)
                        ps1.WriteU8(c.A3 + 37U, (byte)c.V0); // sb        $v0, 0x25($a3)
                        L8012F9F0:
                        c.V0 = 26U; //  addiu     $v0, $zero, 0x1a
                        ps1.WriteU16(c.A3 + 26U, (ushort)c.V0); // sh        $v0, 0x1a($a3)
                        c.V0 = 504U; // addiu     $v0, $zero, 0x1f8
                        ps1.WriteU16(c.A3 + 38U, (ushort)c.V0); // sh        $v0, 0x26($a3)
                        c.V0 = 8U; //   addiu     $v0, $zero, 0x8
                        ps1.WriteU16(c.A3 + 50U, (ushort)c.V0); // sh        $v0, 0x32($a3)
                        // The word at offset 0 links to the next primitive, and 0 ends the chain.
                        c.A3 = ps1.ReadU32(c.A3); //  lw        $a3, 0x0($a3)
                        L8012F954:
                        if (c.A3 == 0U) //      beqz      $a3, .L8012FA64
                        {
                            break;
                        }
                        c.V0 = c.T2 & 65535U; // andi      $v0, $t2, 0xffff
                    }
                    c.V0 = c.T2 & 65535U; // andi      $v0, $t2, 0xffff
                }
                c.V0 = ps1.ReadU16(c.S0 + 44U); //   lhu       $v0, 0x2c($s0)
                c.V1 = 64U; //      addiu     $v1, $zero, 0x40
                // After setup the sub-step is cleared, the timer at 0x84 is set to 64 and the step
                // moves to 1. The shared bump below then leaves 0x2E at 1.
                ps1.WriteU16(c.S0 + 46U, (ushort)0); //   sh        $zero, 0x2e($s0)
                ps1.WriteU16(c.S0 + 132U, (ushort)c.V1); //       sh        $v1, 0x84($s0)
                c.V0 = c.V0 + 1U; //     addiu     $v0, $v0, 0x1
                ps1.WriteU16(c.S0 + 44U, (ushort)c.V0); //        sh        $v0, 0x2c($s0)
            }
            c.V0 = ps1.ReadU16(c.S0 + 46U); //   lhu       $v0, 0x2e($s0)
            c.V0 = c.V0 + 1U; //     addiu     $v0, $v0, 0x1
            ps1.WriteU16(c.S0 + 46U, (ushort)c.V0); //        sh        $v0, 0x2e($s0)
            goto L8012F60C;
            L8012F470:
            c.V1 = ps1.ReadU16(c.S0 + 132U); //      lhu       $v1, 0x84($s0)
            c.A0 = c.V1 + c.V0; //   addu      $a0, $v1, $v0
            c.V0 = c.A0; //      andi      $v0, $a0, 0xffff
            ps1.WriteU16(c.S0 + 132U, (ushort)c.V0); // sh        $v0, 0x84($s0)
            c.V0 = c.V0 & 65535U; //  andi      $v0, $v0, 0xffff
            if (c.V0 != 0U) //      bnez      $v0, .L8012F588
            {
                goto L8012F588;
            }
            L8012F468:
            c.A0 = c.S0; //  addu      $a0, $s0, $zero
            c.RA = 2149247016; //   jal       0x8015E768
            DestroyEntity_rnz1(c, m); //    jal       DestroyEntity
            goto L8012F60C;
            L8012F588:
            c.V1 = ps1.ReadU32(c.S0 + 100U); //       lw        $v1, 0x64($s0)
            c.V0 = c.V1 << 1; //    sll       $v0, $v1, 1
            c.V0 = c.V0 + c.V1; //    addu      $v0, $v0, $v1
            c.V0 = c.V0 << 2; //   sll       $v0, $v0, 2
            c.V0 = c.V0 + c.V1; //    addu      $v0, $v0, $v1
            c.V0 = c.V0 << 2; //   sll       $v0, $v0, 2
            c.V1 = 2148007936U; //   lui       $v1, %hi(g_VertexBuffer)
            c.V1 = c.V1 + 28652U; // addiu     $v1, $v1, %lo(g_VertexBuffer)
            c.A3 = c.V0 + c.V1; //  addu      $a3, $v0, $v1
            c.V1 = ps1.ReadU16(c.S0 + 48U); //      lhu       $v1, 0x30($s0)
            // Bits 14 and 15 of the parameter become V1 bits 1-2 (0x4000 gives 2, 0x8000 gives 4)
            // and the timer's low bit is ORed in. The doubled value picks a halfword from the
            // table at 0x80181728, so the value written at 0xE alternates every frame.
            c.V0 = c.A0 & 1U; //  andi      $v0, $a0, 0x1
            c.V1 = c.V1 >> 13; //   srl       $v1, $v1, 13
            c.V1 = c.V1 & 6U; //  andi      $v1, $v1, 0x6
            c.V0 = c.V1 | c.V0; //  or        $v0, $v1, $v0
            c.V0 = c.V0 << 1; //   sll       $v0, $v0, 1
            c.At = 2149056512U; //   lui       $at, 0x8018
            c.At = c.At + c.V0; //    addu      $at, $at, $v0
            c.T0 = ps1.ReadU16(c.At + 5928U); //     lhu       $t0, 0x1728($at)
            // V1 of 0 or 4 means bit 0x4000 is clear and takes the second loop. 2 or 6 takes the
            // first loop.
            if (c.V1 == 0U) //    beqz      $v1, .L8012F604
            {
                c.V0 = 4U; //        addiu     $v0, $zero, 0x4
            }
            else
            {
                c.V0 = 4U; //        addiu     $v0, $zero, 0x4
                if (c.V1 != c.V0) //       bnel      $v1, $v0, .L8012FA60
                {
                    if (c.A3 != 0U) //      beqz      $a3, .L8012FA5C
                    {
                        c.T1 = 65535U; //    addiu     $t1, $zero, -0x1
                        do
                        {
                            Interrupts.Poll(c, m);
                            // At timer 63..60 each half-size grows by 1, at 59..56 it shrinks by
                            // 1, and below 56 it stays. So a 3x5 digit swells to 7x9 and returns
                            // to 3x5.
                            c.V1 = ps1.ReadU16(c.S0 + 132U); //       lhu       $v1, 0x84($s0)
                            c.V0 = (uint)(c.V1 < 60U ? 1 : 0); //       sltiu     $v0, $v1, 0x3c
                            if (c.V0 != 0U) //          bnez      $v0, .L8012FA10
                            {
                                c.V0 = (uint)(c.V1 < 56U ? 1 : 0); //       sltiu     $v0, $v1, 0x38
                            }
                            else
                            {
                                c.V0 = (uint)(c.V1 < 56U ? 1 : 0); //       sltiu     $v0, $v1, 0x38
                                c.V0 = ps1.ReadU16(c.A3 + 28U); //       lhu       $v0, 0x1c($a3)
                                c.V1 = ps1.ReadU16(c.A3 + 30U); //       lhu       $v1, 0x1e($a3)
                                c.V0 = c.V0 + 1U; //      addiu     $v0, $v0, 0x1
                                c.V1 = c.V1 + 1U; //      addiu     $v1, $v1, 0x1
                                goto L8012F9F0;
                            }
                            if (c.V0 != 0U) //         bnez      $v0, .L8012FA24
                            {
                                goto L8012F9BC;
                            }
                            c.V0 = ps1.ReadU16(c.A3 + 28U); //       lhu       $v0, 0x1c($a3)
                            c.V1 = ps1.ReadU16(c.A3 + 30U); //       lhu       $v1, 0x1e($a3)
                            c.V0 = c.V0 + c.T1; //      addu      $v0, $v0, $t1
                            c.V1 = c.V1 + c.T1; //      addu      $v1, $v1, $t1
                            L8012F9F0:
                            ps1.WriteU16(c.A3 + 28U, (ushort)c.V0); // sh        $v0, 0x1c($a3)
                            ps1.WriteU16(c.A3 + 30U, (ushort)c.V1); // sh        $v1, 0x1e($a3)
                            L8012F9BC:
                            c.V1 = ps1.ReadU16(c.S0 + 2U); //        lhu       $v1, 0x2($s0)
                            c.A2 = ps1.ReadU16(c.S0 + 6U); //        lhu       $a2, 0x6($s0)
                            c.V0 = ps1.ReadU16(c.A3 + 16U); //       lhu       $v0, 0x10($a3)
                            c.A1 = ps1.ReadU16(c.A3 + 28U); //       lhu       $a1, 0x1c($a3)
                            c.A0 = ps1.ReadU16(c.A3 + 28U); //       lhu       $a0, 0x1c($a3)
                            c.V1 = c.V1 + c.V0; //      addu      $v1, $v1, $v0
                            c.A1 = c.V1 - c.A1; //      subu      $a1, $v1, $a1
                            c.A0 = c.A0 + c.V1; //      addu      $a0, $a0, $v1
                            c.V0 = ps1.ReadU16(c.A3 + 18U); //       lhu       $v0, 0x12($a3)
                            c.V1 = ps1.ReadU16(c.A3 + 30U); //       lhu       $v1, 0x1e($a3)
                            ps1.WriteU16(c.A3 + 14U, (ushort)c.T0); // sh        $t0, 0xe($a3)
                            ps1.WriteU16(c.A3 + 32U, (ushort)c.A1); // sh        $a1, 0x20($a3)
                            ps1.WriteU16(c.A3 + 8U, (ushort)c.A1); // sh        $a1, 0x8($a3)
                            ps1.WriteU16(c.A3 + 44U, (ushort)c.A0); // sh        $a0, 0x2c($a3)
                            ps1.WriteU16(c.A3 + 20U, (ushort)c.A0); // sh        $a0, 0x14($a3)
                            c.A2 = c.A2 + c.V0; //      addu      $a2, $a2, $v0
                            c.V0 = ps1.ReadU16(c.A3 + 30U); //       lhu       $v0, 0x1e($a3)
                            c.V1 = c.V1 + c.A2; //      addu      $v1, $v1, $a2
                            ps1.WriteU16(c.A3 + 46U, (ushort)c.V1); // sh        $v1, 0x2e($a3)
                            ps1.WriteU16(c.A3 + 34U, (ushort)c.V1); // sh        $v1, 0x22($a3)
                            c.V0 = c.A2 - c.V0; //      subu      $v0, $a2, $v0
                            ps1.WriteU16(c.A3 + 22U, (ushort)c.V0); // sh        $v0, 0x16($a3)
                            ps1.WriteU16(c.A3 + 10U, (ushort)c.V0); // sh        $v0, 0xa($a3)
                            c.V0 = ps1.ReadU16(c.S0 + 132U); //       lhu       $v0, 0x84($s0)
                            // With fewer than 6 frames left, 0x32 becomes 19; otherwise it is 2.
                            c.V0 = (uint)(c.V0 < 6U ? 1 : 0); //       sltiu     $v0, $v0, 0x6
                            if (c.V0 != 0U) //         beqz      $v0, .L8012FA44
                            {
                                c.V0 = 19U; //       addiu     $v0, $zero, 0x13
                            }
                            else
                            {
                                c.V0 = 19U; //       addiu     $v0, $zero, 0x13
                                c.V0 = 2U; //       addiu     $v0, $zero, 0x2
                            }
                            ps1.WriteU16(c.A3 + 50U, (ushort)c.V0); // sh        $v0, 0x32($a3)
                            c.A3 = ps1.ReadU32(c.A3); //      lw        $a3, 0x0($a3)
                        }
                        while (c.A3 != 0U);
                    }
                    // Only when 0x88 is zero does this path go on to the change of the Y word at
                    // 0x4.
                    c.V0 = ps1.ReadU16(c.S0 + 136U); //       lhu       $v0, 0x88($s0)
                    if (c.V0 != 0U) //          bnez      $v0, .L8012F60C
                    {
                        goto L8012F60C;
                    }
                    goto L8012FB28;
                }
            }
            if (c.A3 != 0U) //      beqz      $a3, .L8012FB08
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // Each frame the half-width shrinks by 1 while it is at least 4, and the
                    // half-height grows by 1 while it is below 10. A 23x0 start settles at 3x10
                    // after 20 frames.
                    c.V0 = ps1.ReadU16(c.A3 + 28U); //       lhu       $v0, 0x1c($a3)
                    c.V0 = (uint)(c.V0 < 4U ? 1 : 0); //       sltiu     $v0, $v0, 0x4
                    if (c.V0 == 0U) //          beqz      $v0, .L8012FAD0
                    {
                        c.V0 = ps1.ReadU16(c.A3 + 28U); //       lhu       $v0, 0x1c($a3)
                        c.V0 = c.V0 - 1U; //      addiu     $v0, $v0, -0x1
                        ps1.WriteU16(c.A3 + 28U, (ushort)c.V0); // sh        $v0, 0x1c($a3)
                    }
                    c.V0 = ps1.ReadU16(c.A3 + 30U); //       lhu       $v0, 0x1e($a3)
                    c.V0 = (uint)(c.V0 < 10U ? 1 : 0); //       sltiu     $v0, $v0, 0xa
                    if (c.V0 != 0U) //          beqz      $v0, .L8012FAE8
                    {
                        c.V0 = ps1.ReadU16(c.A3 + 30U); //       lhu       $v0, 0x1e($a3)
                        c.V0 = c.V0 + 1U; //      addiu     $v0, $v0, 0x1
                        ps1.WriteU16(c.A3 + 30U, (ushort)c.V0); // sh        $v0, 0x1e($a3)
                    }
                    c.A1 = ps1.ReadU16(c.S0 + 2U); //        lhu       $a1, 0x2($s0)
                    c.A0 = ps1.ReadU16(c.S0 + 6U); //        lhu       $a0, 0x6($s0)
                    c.V1 = ps1.ReadU16(c.A3 + 18U); //       lhu       $v1, 0x12($a3)
                    c.V0 = ps1.ReadU16(c.A3 + 30U); //       lhu       $v0, 0x1e($a3)
                    c.A2 = ps1.ReadU16(c.A3 + 30U); //       lhu       $a2, 0x1e($a3)
                    ps1.WriteU16(c.A3 + 14U, (ushort)c.T0); // sh        $t0, 0xe($a3)
                    // Top = y + offY - (h - 5) and bottom = top + h, so the bottom edge stays at y
                    // + offY + 5 while the glyph grows upward. h = 10 puts the top at y + offY -
                    // 5.
                    c.A0 = c.A0 + c.V1; //      addu      $a0, $a0, $v1
                    c.V0 = c.V0 - 5U; //      addiu     $v0, $v0, -0x5
                    c.A0 = c.A0 - c.V0; //      subu      $a0, $a0, $v0
                    c.A2 = c.A2 + c.A0; //      addu      $a2, $a2, $a0
                    c.V0 = ps1.ReadU16(c.A3 + 16U); //       lhu       $v0, 0x10($a3)
                    c.V1 = ps1.ReadU16(c.A3 + 28U); //       lhu       $v1, 0x1c($a3)
                    ps1.WriteU16(c.A3 + 22U, (ushort)c.A0); // sh        $a0, 0x16($a3)
                    ps1.WriteU16(c.A3 + 10U, (ushort)c.A0); // sh        $a0, 0xa($a3)
                    ps1.WriteU16(c.A3 + 46U, (ushort)c.A2); // sh        $a2, 0x2e($a3)
                    ps1.WriteU16(c.A3 + 34U, (ushort)c.A2); // sh        $a2, 0x22($a3)
                    c.A1 = c.A1 + c.V0; //      addu      $a1, $a1, $v0
                    c.V0 = ps1.ReadU16(c.A3 + 28U); //       lhu       $v0, 0x1c($a3)
                    c.V1 = c.A1 + c.V1; //      addu      $v1, $a1, $v1
                    ps1.WriteU16(c.A3 + 20U, (ushort)c.V1); // sh        $v1, 0x14($a3)
                    c.V0 = c.A1 - c.V0; //      subu      $v0, $a1, $v0
                    ps1.WriteU16(c.A3 + 8U, (ushort)c.V0); // sh        $v0, 0x8($a3)
                    // Only the top vertices use the half-width, while the bottom pair stays at ±3.
                    // The glyph is a trapezoid until the half-width falls to 3.
                    c.V0 = c.A1 - 3U; //      addiu     $v0, $a1, -0x3
                    c.A1 = c.A1 + 3U; //      addiu     $a1, $a1, 0x3
                    ps1.WriteU16(c.A3 + 32U, (ushort)c.V0); // sh        $v0, 0x20($a3)
                    ps1.WriteU16(c.A3 + 44U, (ushort)c.A1); // sh        $a1, 0x2c($a3)
                    c.V0 = ps1.ReadU16(c.S0 + 132U); //       lhu       $v0, 0x84($s0)
                    c.V0 = (uint)(c.V0 < 6U ? 1 : 0); //       sltiu     $v0, $v0, 0x6
                    if (c.V0 != 0U) //          beqz      $v0, .L8012FAF8
                    {
                        c.V0 = 19U; //       addiu     $v0, $zero, 0x13
                    }
                    else
                    {
                        c.V0 = 19U; //       addiu     $v0, $zero, 0x13
                        c.V0 = 2U; //       addiu     $v0, $zero, 0x2
                    }
                    ps1.WriteU16(c.A3 + 50U, (ushort)c.V0); // sh        $v0, 0x32($a3)
                    c.A3 = ps1.ReadU32(c.A3); //      lw        $a3, 0x0($a3)
                }
                while (c.A3 != 0U) ;
            }
            L8012FB28:
            c.V0 = ps1.ReadU32(c.S0 + 4U); //        lw        $v0, 0x4($s0)
            c.V1 = 4294934528U; //   lui       $v1, 0xff01
            c.V0 = c.V0 + c.V1; //  addu      $v0, $v0, $v1
            ps1.WriteU32(c.S0 + 4U, c.V0); // sw        $v0, 0x4($s0)
            L8012F60C:
            c.RA = ps1.ReadU32(c.SP + 28U); //       lw        $ra, 0x1c($sp)
            c.S2 = ps1.ReadU32(c.SP + 24U); //       lw        $s2, 0x18($sp)
            c.S1 = ps1.ReadU32(c.SP + 20U); //       lw        $s1, 0x14($sp)
            c.S0 = ps1.ReadU32(c.SP + 16U); //       lw        $s0, 0x10($sp)
            c.SP = c.SP + 32U; //   addiu     $sp, $sp, 0x20
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntityFromLayout(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory ps1 = (PSMemory)m;
            c.SP -= 32U; //  addiu        $sp, $sp, -0x20
            ps1.WriteU32(c.SP + 16U, c.S0); // sw        $s0, 0x10($sp)
            c.S0 = c.A0; //   addu        $s0, $a0, $zero
            ps1.WriteU32(c.SP + 20U, c.S1); // sw        $s1, 0x14($sp)
            ps1.WriteU32(c.SP + 24U, c.RA); // sw        $ra, 0x18($sp)
            c.S1 = c.A1; //   addu        $s1, $a1, $zero
            c.RA = 2149247660; //      jal         0x8015E9AC
            // DestroyEntity runs first on the target, which A0 still holds, so the fields written
            // below are not undone by it.
            DestroyEntity_rnz1(c, m); //       jal         DestroyEntity
            // Layout word +4 holds the object id in its low 10 bits, copies bits 10-12 to 0x68,
            // and keeps the spawn-mode flags in bits 13-15. 0x1C05 gives id 5 and 7 at 0x68.
            c.V0 = ps1.ReadU16(c.S1 + 4U); //  lhu         $v0, 0x4($s1)
            c.V0 = c.V0 & 1023U; // andi        $v0, $v0, 0x3ff
            ps1.WriteU16(c.S0 + 38U, (ushort)c.V0); // sh        $v0, 0x26($s0)
            c.V0 = ps1.ReadU16(c.S0 + 38U); //        lhu       $v0, 0x26($s0)
            // The id indexes 4-byte entries in the table at 0x801809E4, and the word found is
            // stored at 0x28. Id 5 reads 0x801809F8.
            c.V0 = c.V0 << 2; //    sll       $v0, $v0,  2
            c.At = 2149056512U; //   lui       $at, 0x8018
            c.At = c.At + c.V0; //    addu      $at, $at, $v0
            c.V0 = ps1.ReadU32(c.At + 2532U); // lw        $v0, 0x9e4($at)
            ps1.WriteU32(c.S0 + 40U, c.V0); // sw        $v0, 0x28($s0)
            // Layout X and Y are made relative by subtracting the halfwords at 0x8008308E and
            // 0x80083092. The results wrap as 16-bit values.
            c.V0 = ps1.ReadU16(c.S1 + 0U); //   lhu       $v0, 0x0($s1)
            c.V1 = 2147942400U; //   lui       $v1, 0x8008
            c.V1 = ps1.ReadU16(c.V1 + 12430U); // lhu       $v1, 0x308e($v1)
            c.V0 = c.V0 - c.V1; // subu      $v0, $v0, $v1
            ps1.WriteU16(c.S0 + 2U, (ushort)c.V0); // sh        $v0, 0x2($s0)
            c.V0 = ps1.ReadU16(c.S1 + 2U); //  lhu       $v0, 0x2($s1)
            c.V1 = 2147942400U; //   lui       $v1, 0x8008
            c.V1 = ps1.ReadU16(c.V1 + 12434U); // lhu       $v1, 0x3092($v1)
            c.V0 = c.V0 - c.V1; // subu      $v0, $v0, $v1
            ps1.WriteU16(c.S0 + 6U, (ushort)c.V0); // sh        $v0, 0x6($s0)
            c.V0 = ps1.ReadU16(c.S1 + 8U); //  lhu       $v0, 0x8($s1)
            ps1.WriteU16(c.S0 + 48U, (ushort)c.V0); // sh        $v0, 0x30($s0)
            // Only the high byte of +6 is copied to 0x32. The low byte is the slot index used by
            // the range test.
            c.V0 = ps1.ReadU16(c.S1 + 6U); //  lhu       $v0, 0x6($s1)
            c.V0 = c.V0 >> 8; //      srl       $v0, $v0,  8
            ps1.WriteU16(c.S0 + 50U, (ushort)c.V0); // sh        $v0, 0x32($s0)
            c.V0 = ps1.ReadU16(c.S1 + 4U); //  lhu       $v0, 0x4($s1)
            c.V0 = c.V0 >> 10; //    srl       $v0, $v0, 10
            c.V0 = c.V0 & 7U; //  andi        $v0, $v0,  0x7
            ps1.WriteU16(c.S0 + 104U, (ushort)c.V0); // sh        $v0, 0x68($s0)
            c.RA = ps1.ReadU32(c.SP + 24U); //       lw        $ra, 0x18($sp)
            c.S1 = ps1.ReadU32(c.SP + 20U); //       lw        $s1, 0x14($sp)
            c.S0 = ps1.ReadU32(c.SP + 16U); //       lw        $s0, 0x10($sp)
            c.SP = c.SP + 32U; //   addiu     $sp, $sp, 0x20
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntityWhenInVerticalRange(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // A false return from the widescreen hook skips the range test entirely. A true return
            // runs it after the hook.
            if (!PreHook.Run((System.Func<CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            RNZ1_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntityWhenInVerticalRange_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory ps1 = (PSMemory)m;
            c.SP -= 24U; //      addiu     $sp, $sp, -0x18
            c.V1 = 2147942400U; //       lui       $v1, 0x8008
            c.V1 = ps1.ReadU16(c.V1 + 12434U); //        lhu       $v1, 0x3092($v1)
            c.A1 = c.A0; //      addu      $a1, $a0, $zero
            ps1.WriteU32(c.SP + 16U, c.RA); // sw        $ra, 0x10($sp)
            // The window is [Y-64, Y+288], where Y is the halfword at 0x80083092. Shifting left 16
            // tests the 16-bit sign, and a negative lower bound is clamped to 0. Y = 30 gives
            // 0..318.
            c.V0 = c.V1 - 64U; // addiu     $v0, $v1, -0x40
            c.A0 = c.V0; //      addu      $a0, $v0, $zero
            c.V0 = c.V0 << 16; //   sll       $v0, $v0, 16
            if ((int)c.V0 >= 0) //      bgez      $v0, .L8015E5EC
            {
                c.A2 = c.V1 + 288U; // addiu     $a2, $v1, 0x120
            }
            else
            {
                c.A2 = c.V1 + 288U; // addiu     $a2, $v1, 0x120
                c.A0 = 0U; //    addu      $a0, $zero, $zero
            }
            // Layout Y and both bounds are compared as signed 16-bit values, and a record exactly
            // on a bound still spawns.
            c.V1 = (uint)(short)ps1.ReadU16(c.A1 + 2U); //   lh        $v1, 0x2($a1)
            c.V0 = c.A0 << 16; //   sll       $v0, $a0, 16
            c.V0 = (uint)((int)c.V0 >> 16); // sra       $v0, $v0, 16
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0); //    slt       $v0, $v1, $v0
            if (c.V0 != 0U) //   bnez      $v0, .L8015E660
            {
                c.V0 = c.A2 << 16; //     sll       $v0, $a2, 16
            }
            else
            {
                c.V0 = c.A2 << 16; //     sll       $v0, $a2, 16
                c.V0 = (uint)((int)c.V0 >> 16); //      sra       $v0, $v0, 16
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); //       slt       $v0, $v0, $v1
                if (c.V0 == 0U) //      beqz      $v0, .L8015E654
                {
                    // The top three flag bits of +4 decide the fill rule. 0 spawns only into a
                    // free slot, 0x8000 or 0xA000 fill the slot whatever it holds, and any other
                    // value never spawns here.
                    c.V0 = ps1.ReadU16(c.A1 + 4U); //        lhu       $v0, 0x4($a1)
                    c.V1 = c.V0 & 57344U; // andi      $v1, $v0, 0xe000
                    c.V0 = 32768U; //  lui       $v0, 0x8000
                    if (c.V1 == c.V0) //    beq       $v1, $v0, .L8015E63C
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); //      slt       $v0, $v0, $v1
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); //      slt       $v0, $v0, $v1
                        if (c.V0 == 0U) //     beqz      $v0, .L8015E620
                        {
                            if (c.V1 != 0U) //   bnez      $v1, .L8015E660
                            {
                                goto L8015E660;
                            }
                        }
                        else
                        {
                            c.V0 = 40960U; //       lui       $v0, 0xa000
                            if (c.V1 != c.V0) //   bne       $v1, $v0, .L8015E660
                            {
                                goto L8015E660;
                            }
                            goto L8015E63C;
                        }
                        c.V1 = ps1.ReadU8(c.A1 + 6U); //  lbu       $v1, 0x6($a1)
                        // Slot address = byte at +6 times 188, built as ((s*3)*16 - s)*4, plus
                        // 0x800862D8. Slot 2 is at 0x80086450.
                        c.V0 = c.V1 << 1; //      sll       $v0, $v1,  1
                        c.V0 = c.V0 + c.V1; //      addu      $v0, $v0, $v1
                        c.V0 = c.V0 << 4; //      sll       $v0, $v0,  4
                        c.V0 = c.V0 - c.V1; //      subu      $v0, $v0, $v1
                        c.V0 = c.V0 << 2; //      sll       $v0, $v0,  2
                        c.V1 = 2147942400U; //    lui       $v1, 0x8008
                        c.V1 = c.V1 + 25304U; //   addiu     $v1, $v1, 0x62d8
                        c.A0 = c.V0 + c.V1; //     addu      $a0, $v0, $v1
                        // A nonzero halfword at 0x26, where CreateEntityFromLayout keeps the
                        // object id, means the slot is taken, so nothing spawns.
                        c.V0 = ps1.ReadU16(c.A0 + 38U); //        lhu       $v0, 0x26($a0)
                        if (c.V0 != 0U) //    bnez      $v0, .L8015E660
                        {
                            goto L8015E660;
                        }
                        goto L8015E64C;
                        L8015E63C:
                        c.V0 = ps1.ReadU8(c.A1 + 6U); //  lbu       $v0, 0x6($a1)
                        c.A0 = c.V0 << 1; //    sll       $a0, $v0,  1
                        c.A0 = c.A0 + c.V0; //    addu      $a0, $a0, $v0
                        c.A0 = c.A0 << 4; //    sll       $a0, $a0,  4
                        c.A0 = c.A0 - c.V0; //    subu      $a0, $a0, $v0
                        c.A0 = c.A0 << 2; //    sll       $a0, $a0,  2
                        c.V0 = 2147942400U; //  lui       $v0, 0x8008
                        c.V0 = c.V0 + 25304U; // addiu     $v0, $v0, 0x62d8
                        c.A0 = c.A0 + c.V0; //  addu      $a0, $a0, $v0
                        L8015E64C:
                        c.RA = 2149248092; //   jal       0x8015EC7C
                        RNZ1_CreateEntityFromLayout(c, m); //        jal       CreateEntityFromLayout
                    }
                }
            }
            L8015E660:
            c.RA = ps1.ReadU32(c.SP + 16U); //       lw        $ra, 0x10($sp)
            c.SP = c.SP + 24U; //   addiu     $sp, $sp, 0x18
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNZ1_CreateEntityWhenInHorizontalRange(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // As in the vertical case, a false hook return skips the horizontal test.
            if (!PreHook.Run((System.Func<CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
            RNZ1_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
