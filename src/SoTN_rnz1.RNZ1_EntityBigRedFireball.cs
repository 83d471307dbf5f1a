#pragma warning disable CS0168, CS0164, CS0219
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rnz1 {
    /// <summary>
    /// Per-frame update for the entity at A0. When the halfword at 44 is zero it runs the setup
    /// block: it initializes the entity, fixes the angle at 128 (also copied to 30), and sets the
    /// velocity words at 8 and 12 from that angle. On every frame where the halfword at 80 is 13 or
    /// more, both velocities are cut to 3/4. The division by 4 truncates toward zero, so 10 → 6 and
    /// -10 → -6. The entity is destroyed when AnimateEntity returns zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityBigRedFireball(CpuContext c, IMemory m) {
        // Throws InvalidCastException unless m is a PSMemory.
        PSMemory a = (PSMemory)m;
        // 32-byte frame. S0, S1 and RA are kept at SP+16, +20 and +24 and restored before SP is
        // put back, so the frame size and these offsets must stay in step.
        c.SP = c.SP - 32;

        // sw   $s1, 20($sp)
        a.WriteU32(c.SP + 20, c.S1);

        // or   $s1, $a0, $zero
        c.S1 = c.A0;

        // sw   $ra, 24($sp)
        a.WriteU32(c.SP + 24, c.RA);

        // sw   $s0, 16($sp)
        a.WriteU32(c.SP + 16, c.S0);

        // lhu  $v0, 44($s1)
        c.V0 = a.ReadU16(c.S1 + 44);

        // beq  $v0, $zero, $L801B0BF4
        if (c.V0 == 0) {
            // lui  $a0, 0x8018
            c.A0 = 2149056512;

            // addiu $a0, $a0, 0xB28
            c.A0 = c.A0 + 2856;

            // jal  $InitializeEntity
            c.RA = 2149274368; // 0x801B5300
            // S1 keeps the entity pointer across this call, which is why the caller's S1 is saved
            // at SP+20 first.
            RNZ1_InitializeEntity(c, m);

            // lbu  $v1, 24($s1)
            c.V1 = a.ReadU8(c.S1 + 24);

            // addiu $v0, $zero, 0x2
            c.V0 = 2;

            // sh   $v0, 84($s1)
            a.WriteU16(c.S1 + 84, (ushort)c.V0);

            // addiu $v0, $zero, 0x81B6
            c.V0 = 33206;

            // sh   $v0, 22($s1)
            a.WriteU16(c.S1 + 22, (ushort)c.V0);

            // addiu $v0, $zero, 0x70
            c.V0 = 112;

            // sb   $v0, 108($s1)
            a.WriteU8(c.S1 + 108, (byte)c.V0);

            // addiu $v0, $zero, 0xC0
            c.V0 = 192;

            // sh   $v0, 36($s1)
            a.WriteU16(c.S1 + 36, (ushort)c.V0);

            // lbu  $v0, 25($s1)
            c.V0 = a.ReadU8(c.S1 + 25);

            // ori  $v1, $v1, 0x30
            c.V1 = c.V1 | 48;

            // sb   $v1, 24($s1)
            a.WriteU8(c.S1 + 24, (byte)c.V1);

            // lbu  $v1, 132($s1)
            c.V1 = a.ReadU8(c.S1 + 132);

            // ori  $v0, $v0, 0xC
            c.V0 = c.V0 | 12;

            // sb   $v0, 25($s1)
            a.WriteU8(c.S1 + 25, (byte)c.V0);

            // addiu $v0, $zero, 0x1
            c.V0 = 1;

            // beq  $v1, $v0, $L801B0C40
            if (c.V1 == c.V0) {
                // addiu $v0, $zero, 0x2
                c.V0 = 2;
            }
            else {
                // addiu $v0, $zero, 0x2
                c.V0 = 2;

                // beq  $v1, $v0, $L801B0CEC
                if (c.V1 == c.V0) {
                    // lui  $a0, 0x2AAB
                    c.A0 = 715784192;
                    // Byte 132 equal to 2 goes to L0, which turns the angle further. A0 must
                    // already hold the upper half here, because L1 only ORs in the low half.
                    goto L0;
                }

                // lui  $a0, 0x2AAB (0x2AAB0000)
                c.A0 = 715784192;
                // Byte 132 other than 1 or 2 leaves the angle unchanged. A0 still needs its upper
                // half before L1.
                goto L1;
            }

            // lbu  $v0, 133($s1)
            c.V0 = a.ReadU8(c.S1 + 133);

            // sltiu $v0, $v0, 0x4
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);

            // bne  $v0, $zero, $L801B0CB0
            if (c.V0 != 0) {
                // lui  $a0, 0x2AAB (0x2AAB0000)
                c.A0 = 715784192;
                // If byte 133 is below 4, the angle and byte 133 stay as they are. Otherwise the
                // lines below subtract 3 from byte 133 (adding 253 truncated to a byte, so 7 → 4)
                // and subtract 2048 from the angle. L1 reads byte 133 again, so it sees the
                // reduced value.
                goto L1;
            }

            // lui  $a0, 0x2AAB (0x2AAB0000)
            c.A0 = 715784192;

            // lbu  $v0, 133($s1)
            c.V0 = a.ReadU8(c.S1 + 133);

            // lhu  $v1, 128($s1)
            c.V1 = a.ReadU16(c.S1 + 128);

            // addiu $v0, $v0, 0xFD
            c.V0 = c.V0 + 253;

            // addiu $v1, $v1, -2048
            c.V1 = c.V1 - 2048;

            // sb   $v0, 133($s1)
            a.WriteU8(c.S1 + 133, (byte)c.V0);

            // sh   $v1, 128($s1)
            a.WriteU16(c.S1 + 128, (ushort)c.V1);

            // beq  $zero, $zero, $L801B0CB0
            goto L1;
            // Adds 192 times byte 133 to the angle (v*2 + v, then shifted left by 6). For example,
            // 2 adds 384.
            L0: ;

            // lbu  $v0, 133($s1)
            c.V0 = a.ReadU8(c.S1 + 133);

            // sll  $v1, $v0, 1
            c.V1 = c.V0 << 1;

            // addu $v1, $v1, $v0
            c.V1 = c.V1 + c.V0;

            // lhu  $v0, 128($s1)
            c.V0 = a.ReadU16(c.S1 + 128);

            // sll  $v1, $v1, 6
            c.V1 = c.V1 << 6;

            // addu $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;

            // sh   $v0, 128($s1)
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
            // Speed comes from byte 133. V1 = byte*320, S0 = (high word of V1*0x2AABAAAB) >> 2,
            // minus V1's sign. For byte 3: 960 → high word 160 → S0 40. V1 is at most 255*320 =
            // 81600, so the sign term is always 0. The angle is masked to 0..4095 before it is
            // stored at 128 and 30.
            L1: ;

            // lbu  $v0, 133($s1)
            c.V0 = a.ReadU8(c.S1 + 133);

            // ori  $a0, $a0, 0xAAAB
            c.A0 = c.A0 | 43691;

            // sll  $v1, $v0, 2
            c.V1 = c.V0 << 2;

            // addu $v1, $v1, $v0
            c.V1 = c.V1 + c.V0;

            // sll  $v1, $v1, 6
            c.V1 = c.V1 << 6;

            // mult $v1, $a0
            long @LONG_801B0C90 = (long)(int)c.V1 * (long)(int)c.A0;
            // Only HI of this product is read (mfhi into S0). Storing both halves keeps LO/HI as
            // the mult left them.
            c.LO = (uint)@LONG_801B0C90;
            c.HI = (uint)(@LONG_801B0C90 >> 32);
            // lhu  $v0, 128($s1)
            c.V0 = a.ReadU16(c.S1 + 128);

            // andi $v0, $v0, 0xFFF
            c.V0 = c.V0 & 4095;

            // sra  $v1, $v1, 31
            c.V1 = (uint)((int)c.V1 >> 31);

            // sh   $v0, 128($s1)
            a.WriteU16(c.S1 + 128, (ushort)c.V0);

            // lh   $a0, 128($s1)
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);

            // sh   $v0, 30($s1)
            a.WriteU16(c.S1 + 30, (ushort)c.V0);

            // mfhi $s0
            c.S0 = c.HI;

            // sra  $s0, $s0, 2
            c.S0 = (uint)((int)c.S0 >> 2);

            // subu $s0, $s0, $v1
            c.S0 = c.S0 - c.V1;

            // jal  $rsin
            c.RA = 2149274604; // 0x801B53EC
            // A0 is the masked angle read back sign-extended; since it is at most 4095, it is
            // never negative. The result is taken from V0 and scaled by S0 into the word at 8.
            SoTN_main.rsin(c, m);

            // mult $s0, $v0
            long @LONG_801B0CAC = (long)(int)c.S0 * (long)(int)c.V0;
            // Only LO is used, so any bits of S0*sin above 32 are dropped.
            c.LO = (uint)@LONG_801B0CAC;
            c.HI = (uint)(@LONG_801B0CAC >> 32);
            // lh   $a0, 128($s1)
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);

            // mflo $v0
            c.V0 = c.LO;

            // sw   $v0, 8($s1)
            a.WriteU32(c.S1 + 8, c.V0);

            // jal  $rcos
            c.RA = 2149274624; // 0x801B5400
            // Its result times S0 is negated into the word at 12. For the same angle, the velocity
            // at 12 has the opposite sign of S0*cos.
            SoTN_main.rcos(c, m);

            // mult $s0, $v0
            long @LONG_801B0CCC = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)@LONG_801B0CCC;
            c.HI = (uint)(@LONG_801B0CCC >> 32);
            // mflo $v0
            c.V0 = c.LO;

            // subu $v0, $zero, $v0
            c.V0 = 0 - c.V0;

            // sw   $v0, 12($s1)
            a.WriteU32(c.S1 + 12, c.V0);
        }

        // lhu  $v0, 80($s1)
        c.V0 = a.ReadU16(c.S1 + 80);

        // sltiu $v0, $v0, 0xD
        c.V0 = (uint)(c.V0 < 13 ? 1 : 0);

        // bne  $v0, $zero, $L801B0D38
        if (c.V0 == 0) {
            // lw   $v1, 8($s1)
            c.V1 = a.ReadU32(c.S1 + 8);

            // bgez $v1, $L801B0D10
            if ((int)c.V1 < 0) {
                // addiu $v1, $v1, 0x3
                c.V1 = c.V1 + 3;
            }

            // sra  $v1, $v1, 2
            c.V1 = (uint)((int)c.V1 >> 2);

            // sll  $v0, $v1, 1
            c.V0 = c.V1 << 1;

            // lw   $a0, 12($s1)
            c.A0 = a.ReadU32(c.S1 + 12);

            // addu $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;

            // bgez $a0, $L801B0D38
            if ((int)c.A0 >= 0) {
                // sw   $v0, 8($s1)
                a.WriteU32(c.S1 + 8, c.V0);
            }
            else {
                // sw   $v0, 8($s1)
                a.WriteU32(c.S1 + 8, c.V0);

                // addiu $a0, $a0, 0x3
                c.A0 = c.A0 + 3;
            }

            // sra  $v1, $a0, 2
            c.V1 = (uint)((int)c.A0 >> 2);

            // sll  $v0, $v1, 1
            c.V0 = c.V1 << 1;

            // addu $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;

            // sw   $v0, 12($s1)
            a.WriteU32(c.S1 + 12, c.V0);
        }

        // jal  0x801B066C
        c.RA = 2149274732; // 0x801B546C
        // Runs every frame, after the velocity words at 8 and 12 are final for that frame and
        // before animation.
        func_801B066C(c, m);

        // lui  $a0, 0x8018
        c.A0 = 2149056512;

        // addiu $a0, $a0, 0x1BA8
        c.A0 = c.A0 + 7080;

        // or   $a1, $s1, $zero
        c.A1 = c.S1;

        // jal  $AnimateEntity
        c.RA = 2149274748; // 0x801B547C
        // A0 is the table address 0x80181BA8 and A1 the entity. A zero return in V0 selects
        // destruction below.
        RNZ1_AnimateEntity(c, m);

        // bne  $v0, $zero, $L801B0D84
        if (c.V0 == 0) {
            // or   $a0, $s1, $zero
            c.A0 = c.S1;

            // jal  $DestroyEntity
            c.RA = 2149274764; // 0x801B548C
            // The entity is not touched after this; only the saved registers are reloaded.
            DestroyEntity_rnz1(c, m);
        }

        // lw   $ra, 24($sp)
        c.RA = a.ReadU32(c.SP + 24);

        // lw   $s1, 20($sp)
        c.S1 = a.ReadU32(c.SP + 20);

        // lw   $s0, 16($sp)
        c.S0 = a.ReadU32(c.SP + 16);

        // jr   $ra
        // addiu $sp, $sp, 0x20
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Splits a four-corner prim into a 3x3 grid and handles its four sub-quads. A0–A3 point to
    /// 8-byte corners (halfwords at 0, 2 and 4). The stack arguments seen at SP+144/148/152/156 are
    /// the source prim, the depth, the output pointer and the scratch area. V0 returns the output
    /// pointer left after the last sub-quad, or 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_UnkRecursivePrimFunc1(CpuContext c, IMemory m) {
        // Throws InvalidCastException unless m is a PSMemory.
        PSMemory a = (PSMemory)m;
        // 128-byte frame. RA, FP and S7–S0 sit at 124 down to 88. SP+16..36 carry outgoing
        // arguments, 40/44 receive outputs, 48 is the sub-quad counter, 56 the copy end pointer,
        // and 64..80 hold T registers across calls. Because of this size, the incoming stack
        // arguments appear at SP+144 and up.
        c.SP = c.SP - 128;

        // or   $t0, $a0, $zero
        c.T0 = c.A0;

        // lw   $t3, 152($sp)
        c.T3 = a.ReadU32(c.SP + 152);

        // lw   $t4, 156($sp)
        c.T4 = a.ReadU32(c.SP + 156);

        // lw   $t5, 144($sp)
        c.T5 = a.ReadU32(c.SP + 144);

        // or   $t1, $a1, $zero
        c.T1 = c.A1;

        // sw   $ra, 124($sp)
        a.WriteU32(c.SP + 124, c.RA);

        // sw   $fp, 120($sp)
        a.WriteU32(c.SP + 120, c.FP);

        // sw   $s7, 116($sp)
        a.WriteU32(c.SP + 116, c.S7);

        // sw   $s6, 112($sp)
        a.WriteU32(c.SP + 112, c.S6);

        // sw   $s5, 108($sp)
        a.WriteU32(c.SP + 108, c.S5);

        // sw   $s4, 104($sp)
        a.WriteU32(c.SP + 104, c.S4);

        // sw   $s3, 100($sp)
        a.WriteU32(c.SP + 100, c.S3);

        // sw   $s2, 96($sp)
        a.WriteU32(c.SP + 96, c.S2);

        // sw   $s1, 92($sp)
        a.WriteU32(c.SP + 92, c.S1);

        // beq  $t3, $zero, $L801B1E84
        if (c.T3 == 0) {
            // sw   $s0, 88($sp)
            a.WriteU32(c.SP + 88, c.S0);
            // S0 is stored on both paths because the epilogue reloads it from SP+88 on every exit,
            // including this zero-output-pointer return.
            goto L1;
        }

        // sw   $s0, 88($sp)
        a.WriteU32(c.SP + 88, c.S0);

        // or   $t2, $t4, $zero
        c.T2 = c.T4;

        // addiu $t4, $t4, 52
        c.T4 = c.T4 + 52;

        // or   $s5, $t4, $zero
        c.S5 = c.T4;

        // addiu $t4, $t4, 72
        c.T4 = c.T4 + 72;

        // lwl  $v0, 3($t0)
        c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3);

        // lwr  $v0, 0($t0)
        c.V0 = a.ReadWordRight(c.V0, c.T0);

        // lwl  $v1, 7($t0)
        c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7);

        // lwr  $v1, 4($t0)
        c.V1 = a.ReadWordRight(c.V1, c.T0 + 4);

        // swl  $v0, 3($s5)
        a.WriteWordLeft(c.S5 + 3, c.V0);

        // swr  $v0, 0($s5)
        a.WriteWordRight(c.S5, c.V0);

        // swl  $v1, 7($s5)
        a.WriteWordLeft(c.S5 + 7, c.V1);

        // swr  $v1, 4($s5)
        a.WriteWordRight(c.S5 + 4, c.V1);

        // lwl  $v0, 3($t1)
        c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3);

        // lwr  $v0, 0($t1)
        c.V0 = a.ReadWordRight(c.V0, c.T1);

        // lwl  $v1, 7($t1)
        c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7);

        // lwr  $v1, 4($t1)
        c.V1 = a.ReadWordRight(c.V1, c.T1 + 4);

        // swl  $v0, 19($s5)
        a.WriteWordLeft(c.S5 + 19, c.V0);

        // swr  $v0, 16($s5)
        a.WriteWordRight(c.S5 + 16, c.V0);

        // swl  $v1, 23($s5)
        a.WriteWordLeft(c.S5 + 23, c.V1);

        // swr  $v1, 20($s5)
        a.WriteWordRight(c.S5 + 20, c.V1);

        // lwl  $v0, 3($a2)
        c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3);

        // lwr  $v0, 0($a2)
        c.V0 = a.ReadWordRight(c.V0, c.A2);

        // lwl  $v1, 7($a2)
        c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7);

        // lwr  $v1, 4($a2)
        c.V1 = a.ReadWordRight(c.V1, c.A2 + 4);

        // swl  $v0, 51($s5)
        a.WriteWordLeft(c.S5 + 51, c.V0);

        // swr  $v0, 48($s5)
        a.WriteWordRight(c.S5 + 48, c.V0);

        // swl  $v1, 55($s5)
        a.WriteWordLeft(c.S5 + 55, c.V1);

        // swr  $v1, 52($s5)
        a.WriteWordRight(c.S5 + 52, c.V1);

        // lwl  $v0, 3($a3)
        c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3);

        // lwr  $v0, 0($a3)
        c.V0 = a.ReadWordRight(c.V0, c.A3);

        // lwl  $v1, 7($a3)
        c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7);

        // lwr  $v1, 4($a3)
        c.V1 = a.ReadWordRight(c.V1, c.A3 + 4);

        // swl  $v0, 67($s5)
        a.WriteWordLeft(c.S5 + 67, c.V0);

        // swr  $v0, 64($s5)
        a.WriteWordRight(c.S5 + 64, c.V0);

        // swl  $v1, 71($s5)
        a.WriteWordLeft(c.S5 + 71, c.V1);

        // swr  $v1, 68($s5)
        a.WriteWordRight(c.S5 + 68, c.V1);

        // or   $s6, $t4, $zero
        c.S6 = c.T4;

        // addiu $t4, $t4, 20
        c.T4 = c.T4 + 20;

        // or   $a3, $t2, $zero
        c.A3 = c.T2;

        // or   $a2, $t5, $zero
        c.A2 = c.T5;

        // addiu $t0, $a2, 48
        c.T0 = c.A2 + 48;

        // lh   $v0, 0($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5);

        // lh   $v1, 16($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 16);

        // lh   $a0, 18($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 18);

        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lh   $v1, 2($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sh   $v0, 8($s5)
        a.WriteU16(c.S5 + 8, (ushort)c.V0);

        // lh   $v0, 4($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lh   $a0, 20($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 20);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sh   $v1, 10($s5)
        a.WriteU16(c.S5 + 10, (ushort)c.V1);

        // lh   $v1, 48($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 48);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lh   $a0, 64($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 64);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sh   $v0, 12($s5)
        a.WriteU16(c.S5 + 12, (ushort)c.V0);

        // lh   $v0, 50($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 50);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lh   $a0, 66($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sh   $v1, 56($s5)
        a.WriteU16(c.S5 + 56, (ushort)c.V1);

        // lh   $v1, 52($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 52);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lh   $a0, 68($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sh   $v0, 58($s5)
        a.WriteU16(c.S5 + 58, (ushort)c.V0);

        // lh   $v0, 0($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lh   $a0, 48($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 48);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sh   $v1, 60($s5)
        a.WriteU16(c.S5 + 60, (ushort)c.V1);

        // lh   $v1, 2($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lh   $a0, 50($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 50);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sh   $v0, 24($s5)
        a.WriteU16(c.S5 + 24, (ushort)c.V0);

        // lh   $v0, 4($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lh   $a0, 52($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 52);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sh   $v1, 26($s5)
        a.WriteU16(c.S5 + 26, (ushort)c.V1);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sh   $v0, 28($s5)
        a.WriteU16(c.S5 + 28, (ushort)c.V0);

        // lh   $v0, 16($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 16);

        // lh   $v1, 64($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 64);

        // lh   $a0, 66($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);

        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lh   $v1, 18($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 18);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sh   $v0, 40($s5)
        a.WriteU16(c.S5 + 40, (ushort)c.V0);

        // lh   $v0, 20($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 20);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lh   $a0, 68($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sh   $v1, 42($s5)
        a.WriteU16(c.S5 + 42, (ushort)c.V1);

        // lh   $v1, 24($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 24);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lh   $a0, 40($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 40);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sh   $v0, 44($s5)
        a.WriteU16(c.S5 + 44, (ushort)c.V0);

        // lh   $v0, 42($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 42);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lh   $a0, 26($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 26);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sh   $v1, 32($s5)
        a.WriteU16(c.S5 + 32, (ushort)c.V1);

        // lh   $v1, 44($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 44);

        // addu $a0, $a0, $v0
        c.A0 = c.A0 + c.V0;

        // addiu $a0, $a0, 1
        c.A0 = c.A0 + 1;

        // lh   $v0, 28($s5)
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 28);

        // sra  $a0, $a0, 1
        c.A0 = (uint)((int)c.A0 >> 1);

        // sh   $a0, 34($s5)
        a.WriteU16(c.S5 + 34, (ushort)c.A0);

        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sh   $v0, 36($s5)
        a.WriteU16(c.S5 + 36, (ushort)c.V0);

        // lb   $v0, 12($t5)
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12);

        // lb   $v1, 13($t5)
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13);

        // sb   $v0, 0($s6)
        a.WriteU8(c.S6, (byte)c.V0);

        // sb   $v1, 1($s6)
        a.WriteU8(c.S6 + 1, (byte)c.V1);

        // lb   $v0, 24($t5)
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 24);

        // lb   $v1, 25($t5)
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 25);

        // sb   $v0, 4($s6)
        a.WriteU8(c.S6 + 4, (byte)c.V0);

        // sb   $v1, 5($s6)
        a.WriteU8(c.S6 + 5, (byte)c.V1);

        // lb   $v0, 36($t5)
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 36);

        // lb   $v1, 37($t5)
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 37);

        // sb   $v0, 12($s6)
        a.WriteU8(c.S6 + 12, (byte)c.V0);

        // sb   $v1, 13($s6)
        a.WriteU8(c.S6 + 13, (byte)c.V1);

        // lb   $v0, 48($t5)
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 48);

        // lb   $v1, 49($t5)
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 49);

        // sb   $v0, 16($s6)
        a.WriteU8(c.S6 + 16, (byte)c.V0);

        // sb   $v1, 17($s6)
        a.WriteU8(c.S6 + 17, (byte)c.V1);

        // lbu  $v0, 0($s6)
        c.V0 = a.ReadU8(c.S6);

        // lbu  $v1, 4($s6)
        c.V1 = a.ReadU8(c.S6 + 4);

        // lbu  $a0, 5($s6)
        c.A0 = a.ReadU8(c.S6 + 5);

        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lbu  $v1, 1($s6)
        c.V1 = a.ReadU8(c.S6 + 1);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sb   $v0, 2($s6)
        a.WriteU8(c.S6 + 2, (byte)c.V0);

        // lbu  $v0, 12($s6)
        c.V0 = a.ReadU8(c.S6 + 12);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lbu  $a0, 16($s6)
        c.A0 = a.ReadU8(c.S6 + 16);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sb   $v1, 3($s6)
        a.WriteU8(c.S6 + 3, (byte)c.V1);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sb   $v0, 14($s6)
        a.WriteU8(c.S6 + 14, (byte)c.V0);

        // lbu  $v0, 13($s6)
        c.V0 = a.ReadU8(c.S6 + 13);

        // lbu  $v1, 17($s6)
        c.V1 = a.ReadU8(c.S6 + 17);

        // lbu  $a0, 12($s6)
        c.A0 = a.ReadU8(c.S6 + 12);

        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lbu  $v1, 0($s6)
        c.V1 = a.ReadU8(c.S6);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sb   $v0, 15($s6)
        a.WriteU8(c.S6 + 15, (byte)c.V0);

        // lbu  $v0, 1($s6)
        c.V0 = a.ReadU8(c.S6 + 1);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lbu  $a0, 13($s6)
        c.A0 = a.ReadU8(c.S6 + 13);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sb   $v1, 6($s6)
        a.WriteU8(c.S6 + 6, (byte)c.V1);

        // lbu  $v1, 4($s6)
        c.V1 = a.ReadU8(c.S6 + 4);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lbu  $a0, 16($s6)
        c.A0 = a.ReadU8(c.S6 + 16);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sb   $v0, 7($s6)
        a.WriteU8(c.S6 + 7, (byte)c.V0);

        // lbu  $v0, 5($s6)
        c.V0 = a.ReadU8(c.S6 + 5);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lbu  $a0, 17($s6)
        c.A0 = a.ReadU8(c.S6 + 17);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sb   $v1, 10($s6)
        a.WriteU8(c.S6 + 10, (byte)c.V1);

        // lbu  $v1, 6($s6)
        c.V1 = a.ReadU8(c.S6 + 6);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // lbu  $a0, 10($s6)
        c.A0 = a.ReadU8(c.S6 + 10);

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sb   $v0, 11($s6)
        a.WriteU8(c.S6 + 11, (byte)c.V0);

        // lbu  $v0, 7($s6)
        c.V0 = a.ReadU8(c.S6 + 7);

        // addu $v1, $v1, $a0
        c.V1 = c.V1 + c.A0;

        // addiu $v1, $v1, 1
        c.V1 = c.V1 + 1;

        // lbu  $a0, 11($s6)
        c.A0 = a.ReadU8(c.S6 + 11);

        // sra  $v1, $v1, 1
        c.V1 = (uint)((int)c.V1 >> 1);

        // sb   $v1, 8($s6)
        a.WriteU8(c.S6 + 8, (byte)c.V1);

        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;

        // addiu $v0, $v0, 1
        c.V0 = c.V0 + 1;

        // sra  $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 >> 1);

        // sb   $v0, 9($s6)
        a.WriteU8(c.S6 + 9, (byte)c.V0);
        // Copies 52 bytes of the source prim (three 16-byte blocks, then one trailing word) to the
        // scratch base T2. That is why the grid points start at T2+52 and the UV pairs at T2+124.
        // T4 ends at T2+144, so a nested call gets scratch beyond this level's area.
        while (true) {
            // Called once per loop pass, so long copies still give the interrupt hook a turn on
            // each iteration.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // lw   $v0, 0($a2)
            c.V0 = a.ReadU32(c.A2);

            // lw   $v1, 4($a2)
            c.V1 = a.ReadU32(c.A2 + 4);

            // lw   $a0, 8($a2)
            c.A0 = a.ReadU32(c.A2 + 8);

            // lw   $a1, 12($a2)
            c.A1 = a.ReadU32(c.A2 + 12);

            // sw   $v0, 0($a3)
            a.WriteU32(c.A3, c.V0);

            // sw   $v1, 4($a3)
            a.WriteU32(c.A3 + 4, c.V1);

            // sw   $a0, 8($a3)
            a.WriteU32(c.A3 + 8, c.A0);

            // sw   $a1, 12($a3)
            a.WriteU32(c.A3 + 12, c.A1);

            // addiu $a2, $a2, 16
            c.A2 = c.A2 + 16;

            // beq  $a2, $t0, $L801B20E8
            if (c.A2 == c.T0) {
                // The destination pointer is advanced only after this check, so the code after the
                // loop adds 16 itself before writing the trailing word.
                break;
            }

            // addiu $a3, $a3, 16
            c.A3 = c.A3 + 16;

            // beq  $zero, $zero, $L801B20A8
            continue;
        }

        // addiu $a3, $a3, 16
        c.A3 = c.A3 + 16;

        // lw   $v0, 0($a2)
        c.V0 = a.ReadU32(c.A2);

        // sw   $v0, 0($a3)
        a.WriteU32(c.A3, c.V0);

        // lui  $s4, 0x8018
        c.S4 = 2149056512;

        // addiu $s4, $s4, 0x1D18
        c.S4 = c.S4 + 7448;

        // sw   $zero, 48($sp)
        a.WriteU32(c.SP + 48, 0);

        // addiu $t6, $t2, 48
        c.T6 = c.T2 + 48;

        // sw   $t6, 56($sp)
        a.WriteU32(c.SP + 56, c.T6);
        // One pass per sub-quad, four in all. Each pass reads four halfword grid indices from the
        // table at S4 (8 bytes per pass). An index is scaled by 8 for the point and by 2 for the
        // UV pair; index 4 gives S5+32 and S6+8. Midpoints were rounded as (a+b+1)>>1, so 3 and 6
        // give 5.
        L0: ;
        // Same per-pass hook call at the top of each sub-quad.
        ZalriVel.Runtime.Interrupts.Poll(c, m);

        // lh   $s0, 0($s4)
        c.S0 = (uint)(short)a.ReadU16(c.S4);

        // addiu $s4, $s4, 0x2
        c.S4 = c.S4 + 2;

        // lh   $s1, 0($s4)
        c.S1 = (uint)(short)a.ReadU16(c.S4);

        // addiu $s4, $s4, 0x2
        c.S4 = c.S4 + 2;

        // lh   $s2, 0($s4)
        c.S2 = (uint)(short)a.ReadU16(c.S4);

        // addiu $s4, $s4, 0x2
        c.S4 = c.S4 + 2;

        // lh   $s3, 0($s4)
        c.S3 = (uint)(short)a.ReadU16(c.S4);

        // addiu $s4, $s4, 0x2
        c.S4 = c.S4 + 2;

        // addiu $v0, $t2, 8
        c.V0 = c.T2 + 8;

        // sw   $v0, 16($sp)
        a.WriteU32(c.SP + 16, c.V0);

        // addiu $v0, $t2, 20
        c.V0 = c.T2 + 20;

        // sw   $v0, 20($sp)
        a.WriteU32(c.SP + 20, c.V0);

        // addiu $v0, $t2, 32
        c.V0 = c.T2 + 32;

        // sw   $v0, 24($sp)
        a.WriteU32(c.SP + 24, c.V0);

        // addiu $v0, $t2, 44
        c.V0 = c.T2 + 44;

        // sw   $v0, 28($sp)
        a.WriteU32(c.SP + 28, c.V0);

        // addiu $v0, $sp, 0x28
        c.V0 = c.SP + 40;

        // sw   $v0, 32($sp)
        a.WriteU32(c.SP + 32, c.V0);

        // addiu $v0, $sp, 0x2C
        c.V0 = c.SP + 44;

        // sw   $v0, 36($sp)
        a.WriteU32(c.SP + 36, c.V0);

        // sw   $t2, 72($sp)
        a.WriteU32(c.SP + 72, c.T2);

        // sw   $t3, 76($sp)
        a.WriteU32(c.SP + 76, c.T3);

        // sw   $t4, 80($sp)
        a.WriteU32(c.SP + 80, c.T4);

        // sll  $v0, $s0, 3
        c.V0 = c.S0 << 3;

        // addu $t1, $s5, $v0
        c.T1 = c.S5 + c.V0;

        // or   $a0, $t1, $zero
        c.A0 = c.T1;

        // sll  $v0, $s1, 3
        c.V0 = c.S1 << 3;

        // addu $t0, $s5, $v0
        c.T0 = c.S5 + c.V0;

        // or   $a1, $t0, $zero
        c.A1 = c.T0;

        // sll  $v0, $s2, 3
        c.V0 = c.S2 << 3;

        // addu $fp, $s5, $v0
        c.FP = c.S5 + c.V0;

        // or   $a2, $fp, $zero
        c.A2 = c.FP;

        // sll  $v0, $s3, 3
        c.V0 = c.S3 << 3;

        // addu $s7, $s5, $v0
        c.S7 = c.S5 + c.V0;

        // or   $a3, $s7, $zero
        c.A3 = c.S7;

        // sw   $t0, 64($sp)
        a.WriteU32(c.SP + 64, c.T0);

        // sw   $t1, 68($sp)
        a.WriteU32(c.SP + 68, c.T1);

        // jal  $RotTransPers4
        c.RA = 2149275912; // 0x801B5908
        // The four grid point pointers go in A0–A3 and the six output pointers in SP+16..36. T0–T4
        // were spilled to SP+64..80 beforehand because the call may overwrite them. Its V0 result
        // is tested later with blez.
        SoTN_main.RotTransPers4(c, m);

        // sll  $s0, $s0, 1
        c.S0 = c.S0 << 1;

        // addu $s0, $s0, $s6
        c.S0 = c.S0 + c.S6;

        // sll  $s1, $s1, 1
        c.S1 = c.S1 << 1;

        // addu $s1, $s1, $s6
        c.S1 = c.S1 + c.S6;

        // sll  $s2, $s2, 1
        c.S2 = c.S2 << 1;

        // addu $s2, $s2, $s6
        c.S2 = c.S2 + c.S6;

        // sll  $s3, $s3, 1
        c.S3 = c.S3 << 1;

        // lw   $t2, 72($sp)
        c.T2 = a.ReadU32(c.SP + 72);

        // addu $s3, $s3, $s6
        c.S3 = c.S3 + c.S6;

        // lb   $v1, 0($s0)
        c.V1 = (uint)(sbyte)a.ReadU8(c.S0);

        // lb   $a0, 1($s0)
        c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1);

        // sb   $v1, 12($t2)
        a.WriteU8(c.T2 + 12, (byte)c.V1);

        // sb   $a0, 13($t2)
        a.WriteU8(c.T2 + 13, (byte)c.A0);

        // lb   $v1, 0($s1)
        c.V1 = (uint)(sbyte)a.ReadU8(c.S1);

        // lb   $a0, 1($s1)
        c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1);

        // sb   $v1, 24($t2)
        a.WriteU8(c.T2 + 24, (byte)c.V1);

        // sb   $a0, 25($t2)
        a.WriteU8(c.T2 + 25, (byte)c.A0);

        // lb   $v1, 0($s2)
        c.V1 = (uint)(sbyte)a.ReadU8(c.S2);

        // lb   $a0, 1($s2)
        c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1);

        // sb   $v1, 36($t2)
        a.WriteU8(c.T2 + 36, (byte)c.V1);

        // sb   $a0, 37($t2)
        a.WriteU8(c.T2 + 37, (byte)c.A0);

        // lb   $v1, 0($s3)
        c.V1 = (uint)(sbyte)a.ReadU8(c.S3);

        // lb   $a0, 1($s3)
        c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1);

        // sb   $v1, 48($t2)
        a.WriteU8(c.T2 + 48, (byte)c.V1);

        // sb   $a0, 49($t2)
        a.WriteU8(c.T2 + 49, (byte)c.A0);

        // or   $v1, $v0, $zero
        c.V1 = c.V0;

        // addiu $v0, $zero, 0x1
        c.V0 = 1;

        // lw   $t0, 64($sp)
        c.T0 = a.ReadU32(c.SP + 64);

        // lw   $t1, 68($sp)
        c.T1 = a.ReadU32(c.SP + 68);

        // lw   $t3, 76($sp)
        c.T3 = a.ReadU32(c.SP + 76);

        // lw   $t6, 148($sp)
        c.T6 = a.ReadU32(c.SP + 148);

        // lw   $t4, 80($sp)
        c.T4 = a.ReadU32(c.SP + 80);

        // bnel $t6, $v0, $L801B29F4
        if (c.T6 != c.V0) {
            // or   $a0, $t1, $zero
            c.A0 = c.T1;
            // A0 is loaded on both paths to mirror the bnel delay slot, which runs only when the
            // branch is taken.
            goto L2;
        }

        // or   $a0, $t1, $zero
        c.A0 = c.T1;

        // blez $v1, $L801B2C70
        if ((int)c.V1 <= 0) {
            // or   $a3, $t3, $zero
            c.A3 = c.T3;
            // A non-positive V0 from RotTransPers4 skips writing this sub-quad; T3 stays where it
            // was.
            goto L3;
        }

        // or   $a3, $t3, $zero
        c.A3 = c.T3;

        // lw   $t0, 0($t3)
        c.T0 = a.ReadU32(c.T3);

        // or   $a2, $t2, $zero
        c.A2 = c.T2;
        // Copies the 52-byte scratch prim to T3. The first word of T3 was read into T0 beforehand
        // and is written back after the copy, so it survives. That word then becomes the next
        // output pointer.
        while (true) {
            // Same per-pass hook call as the other loops.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // lw   $v0, 0($a2)
            c.V0 = a.ReadU32(c.A2);

            // lw   $v1, 4($a2)
            c.V1 = a.ReadU32(c.A2 + 4);

            // lw   $a0, 8($a2)
            c.A0 = a.ReadU32(c.A2 + 8);

            // lw   $a1, 12($a2)
            c.A1 = a.ReadU32(c.A2 + 12);

            // sw   $v0, 0($a3)
            a.WriteU32(c.A3, c.V0);

            // sw   $v1, 4($a3)
            a.WriteU32(c.A3 + 4, c.V1);

            // sw   $a0, 8($a3)
            a.WriteU32(c.A3 + 8, c.A0);

            // sw   $a1, 12($a3)
            a.WriteU32(c.A3 + 12, c.A1);

            // addiu $a2, $a2, 16
            c.A2 = c.A2 + 16;

            // lw   $t6, 56($sp)
            c.T6 = a.ReadU32(c.SP + 56);

            // beq  $a2, $t6, $L801B2A78
            if (c.A2 == c.T6) {
                // As in the first copy loop, the trailing word is written after the loop at A3+16.
                break;
            }

            // addiu $a3, $a3, 16
            c.A3 = c.A3 + 16;

            // beq  $zero, $zero, $L801B2A38
            continue;
        }

        // addiu $a3, $a3, 16
        c.A3 = c.A3 + 16;

        // lw   $v0, 0($a2)
        c.V0 = a.ReadU32(c.A2);

        // sw   $v0, 0($a3)
        a.WriteU32(c.A3, c.V0);

        // sw   $t0, 0($t3)
        a.WriteU32(c.T3, c.T0);

        // or   $t3, $t0, $zero
        c.T3 = c.T0;

        // bne  $t3, $zero, $L801B2C70
        if (c.T3 != 0) {
            // A zero link word leaves no output pointer, so the remaining sub-quads are abandoned
            // and 0 is returned.
            goto L3;
        }
        // The zero-return path, reached when the output pointer is zero on entry or after writing
        // a sub-quad.
        L1: ;

        // or   $v0, $zero, $zero
        c.V0 = 0;

        // beq  $zero, $zero, $L801B2F98
        goto L4;
        // Depth other than 1: recurse on this sub-quad with depth-1. The scratch prim at T2 is the
        // new source and T4 the next scratch area. Its arguments at SP+16..28 are what the callee
        // reads at its SP+144..156.
        L2: ;

        // or   $a1, $t0, $zero
        c.A1 = c.T0;

        // or   $a2, $fp, $zero
        c.A2 = c.FP;

        // lw   $t6, 148($sp)
        c.T6 = a.ReadU32(c.SP + 148);

        // or   $a3, $s7, $zero
        c.A3 = c.S7;

        // sw   $t2, 16($sp)
        a.WriteU32(c.SP + 16, c.T2);

        // sw   $t3, 24($sp)
        a.WriteU32(c.SP + 24, c.T3);

        // sw   $t4, 28($sp)
        a.WriteU32(c.SP + 28, c.T4);

        // sw   $t2, 72($sp)
        a.WriteU32(c.SP + 72, c.T2);

        // sw   $t4, 80($sp)
        a.WriteU32(c.SP + 80, c.T4);

        // addiu $v0, $t6, -0x1
        c.V0 = c.T6 - 1;

        // sw   $v0, 20($sp)
        a.WriteU32(c.SP + 20, c.V0);

        // jal  $RNZ1_UnkRecursivePrimFunc1
        c.RA = 2149276200; // 0x801B5A28
        // The returned output pointer replaces T3. T2 and T4 are reloaded because the call may
        // have overwritten them.
        RNZ1_UnkRecursivePrimFunc1(c, m);

        // or   $t3, $v0, $zero
        c.T3 = c.V0;

        // lw   $t4, 80($sp)
        c.T4 = a.ReadU32(c.SP + 80);

        // lw   $t2, 72($sp)
        c.T2 = a.ReadU32(c.SP + 72);
        // Counts sub-quads. The counter at SP+48 runs 0..3 and is stored on both paths.
        L3: ;

        // lw   $t6, 48($sp)
        c.T6 = a.ReadU32(c.SP + 48);

        // addiu $t6, $t6, 0x1
        c.T6 = c.T6 + 1;

        // slti $v0, $t6, 0x4
        c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);

        // bne  $v0, $zero, $L801B2134
        if (c.V0 != 0) {
            // sw   $t6, 48($sp)
            a.WriteU32(c.SP + 48, c.T6);
            // Another sub-quad remains.
            goto L0;
        }

        // sw   $t6, 48($sp)
        a.WriteU32(c.SP + 48, c.T6);

        // or   $v0, $t3, $zero
        c.V0 = c.T3;
        // Every exit reloads the ten saved registers from the same slots they were saved to in the
        // prologue.
        L4: ;

        // lw   $ra, 124($sp)
        c.RA = a.ReadU32(c.SP + 124);

        // lw   $fp, 120($sp)
        c.FP = a.ReadU32(c.SP + 120);

        // lw   $s7, 116($sp)
        c.S7 = a.ReadU32(c.SP + 116);

        // lw   $s6, 112($sp)
        c.S6 = a.ReadU32(c.SP + 112);

        // lw   $s5, 108($sp)
        c.S5 = a.ReadU32(c.SP + 108);

        // lw   $s4, 104($sp)
        c.S4 = a.ReadU32(c.SP + 104);

        // lw   $s3, 100($sp)
        c.S3 = a.ReadU32(c.SP + 100);

        // lw   $s2, 96($sp)
        c.S2 = a.ReadU32(c.SP + 96);

        // lw   $s1, 92($sp)
        c.S1 = a.ReadU32(c.SP + 92);

        // lw   $s0, 88($sp)
        c.S0 = a.ReadU32(c.SP + 88);

        // jr   $ra
        // addiu $sp, $sp, 0x80
        c.SP = c.SP + 128;
    }
}
}
