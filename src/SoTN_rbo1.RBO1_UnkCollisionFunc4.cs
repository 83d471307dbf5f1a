using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        /// <summary>
        /// Resolves the entity whose pointer is stored at 0x8006C3B8 (0x80070000 - 0x3C48) against
        /// geometry in one of four directions, chosen by the low two bits of A0. V0 returns a byte
        /// equal to S0 + S2 + S4 + S5. S0 is the direction code in bits 0-1, S4 is 4, 8 or 0xC, S5
        /// is 0x10 or 0x20, and S2 is 0x40 for a bounce or 0x80 for a push-back. These parts never
        /// share bits, so the sum acts as a bitwise OR and never exceeds 0xAF. Example: direction 0
        /// with first-probe flags 0x8800 and no bounce gives 0 + 0 + 4 + 0x20 = 0x24.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_UnkCollisionFunc4(CpuContext c, IMemory m)
        {
            // The memory passed in must be a PSMemory; any other IMemory makes this cast throw
            // InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // addiu      $sp, $sp, -0x58
            c.SP -= 0x58U;
            // sw         $s0, 0x38($sp)
            mem.WriteU32(c.SP + 0x38U, c.S0);
            // or         $s0, $a0, $zero
            c.S0 = c.A0;
            // sw         $ra, 0x50($sp)
            mem.WriteU32(c.SP + 0x50U, c.RA);
            // sw         $s5, 0x4C($sp)
            mem.WriteU32(c.SP + 0x4CU, c.S5);
            // sw         $s4, 0x48($sp)
            mem.WriteU32(c.SP + 0x48U, c.S4);
            // sw         $s3, 0x44($sp)
            mem.WriteU32(c.SP + 0x44U, c.S3);
            // sw         $s2, 0x40($sp)
            mem.WriteU32(c.SP + 0x40U, c.S2);
            // sw         $s1, 0x3C($sp)
            mem.WriteU32(c.SP + 0x3CU, c.S1);
            // jal        func_80198910
            c.RA = 0x8019CCC0U;
            // This call still sees the unmasked argument in A0. S0 keeps a copy across the call,
            // because S registers are preserved by the callee.
            func_80198910(c, mem);
            // or         $s2, $zero, $zero
            c.S2 = 0x0U;
            // or         $s4, $zero, $zero
            c.S4 = 0x0U;
            // or         $s5, $zero, $zero
            c.S5 = 0x0U;
            // andi       $s0, $s0, 3
            c.S0 = c.S0 & 0x3U;
            // andi       $v1, $s0, 0xFF
            c.V1 = c.S0 & 0xFFU;
            // addiu      $v0, $zero, 1
            c.V0 = 0x1U;
            // addu       $s1, $zero, $zero
            c.S1 = 0X0U;
            // Direction 1 lowers the halfword at +6 by 3 and writes it back, so the shift stays in
            // the entity on every later path. The probe then runs at the X from +2 and this new
            // value. A2 points at a result buffer at sp+0x10. The buffer ends below the saved
            // registers at sp+0x38, so probe results must stay within 0x28 bytes.
            if (c.V1 == c.V0) {
                // addiu      $a2, $sp, 0x10
                c.A2 = c.SP + 0X10U;
                // addu       $a3, $zero, $zero
                c.A3 = 0X0U;
                // lui        $v0, 0x8007
                c.V0 = 0x80070000U;
                // lw         $v0, -0x3C48($v0)
                c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                // lui        $s3, 0x8004
                c.S3 = 0x80040000U;
                // addiu      $s3, $s3, -0x3844
                c.S3 = c.S3 - 0x3844U;
                // lhu        $a1, 6($v0)
                c.A1 = mem.ReadU16(c.V0 + 0X6U);
                // lh         $a0, 2($v0)
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0X2U);
                // addiu      $a1, $a1, -3
                c.A1 = c.A1 - 0X3U;
                // sh         $a1, 6($v0)
                mem.WriteU16(c.V0 + 0X6U, (ushort)c.A1);
                // sll        $a1, $a1, 0x10
                c.A1 = c.A1 << 16;
                // lw         $v0, 0($s3)
                c.V0 = mem.ReadU32(c.S3);
                // sra        $a1, $a1, 0x10
                c.A1 = (uint)((int)c.A1 >> 16);
                // jalr       $v0
                c.RA = 0x8019CE5CU;
                // The probe routine is fetched through the pointer at 0x8003C7BC on every call. A0
                // is X and A1 is Y, each sign-extended from 16 bits by the sll/sra pair, and A3 is
                // 0. Example: +6 holding 0x0002 minus 3 stores 0xFFFF and passes -1.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
                // lw         $v0, 0x10($sp)
                c.V0 = mem.ReadU32(c.SP + 0X10U);
                // addiu      $a2, $sp, 0x10
                c.A2 = c.SP + 0X10U;
                // When the first probe leaves a zero word at sp+0x10, S1 stays 0, so no flag bits
                // from S4 or S5 enter the result.
                if (c.V0 == 0U) {
                    // Together with NegateVelocityXToY this leaves +8 at 0 and +0xC at -|old +8|.
                    // For example, +8 of 5 or of -5 both end with +0xC = -5.
                    PushBackX();
                    NegateVelocityXToY();
                } else {
                    // addu       $a3, $zero, $zero
                    c.A3 = 0X0U;
                    // lui        $v0, 0x8007
                    c.V0 = 0x80070000U;
                    // lw         $v0, -0x3C48($v0)
                    c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                    // lhu        $s1, 0x10($sp)
                    c.S1 = mem.ReadU16(c.SP + 0X10U);
                    // lhu        $v1, 0x30($sp)
                    c.V1 = mem.ReadU16(c.SP + 0X30U);
                    // lhu        $a1, 6($v0)
                    c.A1 = mem.ReadU16(c.V0 + 0X6U);
                    // lh         $a0, 2($v0)
                    c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0X2U);
                    // addu       $a1, $a1, $v1
                    c.A1 = c.A1 + c.V1;
                    // sh         $a1, 6($v0)
                    mem.WriteU16(c.V0 + 0X6U, (ushort)c.A1);
                    // addiu      $a1, $a1, 4
                    c.A1 = c.A1 + 0X4U;
                    // sll        $a1, $a1, 0x10
                    c.A1 = c.A1 << 16;
                    // lw         $v0, 0($s3)
                    c.V0 = mem.ReadU32(c.S3);
                    // sra        $a1, $a1, 0x10
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // jalr       $v0
                    c.RA = 0x8019CEA8U;
                    // S1 takes the flag halfword before this second call can overwrite the buffer.
                    // +6 moves by the halfword at buffer offset 0x20 and is stored. The extra +4
                    // goes only to the probe argument and is not stored.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
                    // lw         $v0, 0x10($sp)
                    c.V0 = mem.ReadU32(c.SP + 0X10U);
                    // andi       $v0, $v0, 2
                    c.V0 = c.V0 & 0X2U;
                    // Only bit 1 of the second probe's first word triggers a bounce for directions
                    // 0 and 1. Directions 2 and 3 test bit 0 instead.
                    if (c.V0 != 0U) {
                        // BounceX followed by MoveVelocityXToY leaves +0xC = |old +8| and +8 = 0.
                        BounceX();
                        MoveVelocityXToY();
                    }
                }
            } else {
                // slti       $v0, $v1, 2
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // This is a signed compare on a value already masked to 0..3. It sends 0 into this
                // branch, while 2 and 3 go to the else.
                if (c.V0 != 0U) {
                    // addiu      $a2, $sp, 0x10
                    c.A2 = c.SP + 0X10U;
                    // Direction 0 mirrors direction 1 with the signs reversed. +6 grows by 3, and
                    // the second probe uses buffer offset 0x18 and Y - 4.
                    if (c.V1 == 0U) {
                        // addu       $a3, $zero, $zero
                        c.A3 = 0X0U;
                        // lui        $v0, 0x8007
                        c.V0 = 0x80070000U;
                        // lw         $v0, -0x3C48($v0)
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                        // lui        $s3, 0x8004
                        c.S3 = 0x80040000U;
                        // addiu      $s3, $s3, -0x3844
                        c.S3 = c.S3 - 0x3844U;
                        // lhu        $a1, 6($v0)
                        c.A1 = mem.ReadU16(c.V0 + 0X6U);
                        // lh         $a0, 2($v0)
                        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0X2U);
                        // addiu      $a1, $a1, 3
                        c.A1 = c.A1 + 0X3U;
                        // sh         $a1, 6($v0)
                        mem.WriteU16(c.V0 + 0X6U, (ushort)c.A1);
                        // sll        $a1, $a1, 0x10
                        c.A1 = c.A1 << 16;
                        // lw         $v0, 0($s3)
                        c.V0 = mem.ReadU32(c.S3);
                        // sra        $a1, $a1, 0x10
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // jalr       $v0
                        c.RA = 0x8019CD50U;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
                        // lw         $v0, 0x10($sp)
                        c.V0 = mem.ReadU32(c.SP + 0X10U);
                        // addiu      $a2, $sp, 0x10
                        c.A2 = c.SP + 0X10U;
                        if (c.V0 == 0U) {
                            // PushBackX followed by MoveVelocityXToY leaves +0xC = |old +8| and +8
                            // = 0.
                            PushBackX();
                            MoveVelocityXToY();
                        } else {
                            // addu       $a3, $zero, $zero
                            c.A3 = 0X0U;
                            // lui        $v0, 0x8007
                            c.V0 = 0x80070000U;
                            // lw         $v0, -0x3C48($v0)
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                            // lhu        $s1, 0x10($sp)
                            c.S1 = mem.ReadU16(c.SP + 0X10U);
                            // lhu        $v1, 0x28($sp)
                            c.V1 = mem.ReadU16(c.SP + 0X28U);
                            // lhu        $a1, 6($v0)
                            c.A1 = mem.ReadU16(c.V0 + 0X6U);
                            // lh         $a0, 2($v0)
                            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0X2U);
                            // addu       $a1, $a1, $v1
                            c.A1 = c.A1 + c.V1;
                            // sh         $a1, 6($v0)
                            mem.WriteU16(c.V0 + 0X6U, (ushort)c.A1);
                            // addiu      $a1, $a1, -4
                            c.A1 = c.A1 - 0X4U;
                            // sll        $a1, $a1, 0x10
                            c.A1 = c.A1 << 16;
                            // lw         $v0, 0($s3)
                            c.V0 = mem.ReadU32(c.S3);
                            // sra        $a1, $a1, 0x10
                            c.A1 = (uint)((int)c.A1 >> 16);
                            // jalr       $v0
                            c.RA = 0x8019CD9CU;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
                            // lw         $v0, 0x10($sp)
                            c.V0 = mem.ReadU32(c.SP + 0X10U);
                            // andi       $v0, $v0, 2
                            c.V0 = c.V0 & 0X2U;
                            if (c.V0 != 0U) {
                                // BounceX followed by NegateVelocityXToY leaves +0xC = -|old +8|
                                // and +8 = 0.
                                BounceX();
                                NegateVelocityXToY();
                            }
                        }
                    }
                } else {
                    // addiu      $v0, $zero, 2
                    c.V0 = 0X2U;
                    // Direction 2 works on X. The halfword at +2 grows by 3, Y from +6 is passed
                    // unchanged, and the result is stored before the probe.
                    if (c.V1 == c.V0) {
                        // addiu      $a2, $sp, 0x10
                        c.A2 = c.SP + 0X10U;
                        // addu       $a3, $zero, $zero
                        c.A3 = 0X0U;
                        // lui        $v0, 0x8007
                        c.V0 = 0x80070000U;
                        // lw         $v0, -0x3C48($v0)
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                        // lui        $s3, 0x8004
                        c.S3 = 0x80040000U;
                        // addiu      $s3, $s3, -0x3844
                        c.S3 = c.S3 - 0x3844U;
                        // lhu        $a0, 2($v0)
                        c.A0 = mem.ReadU16(c.V0 + 0X2U);
                        // lh         $a1, 6($v0)
                        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0X6U);
                        // addiu      $a0, $a0, 3
                        c.A0 = c.A0 + 0X3U;
                        // sh         $a0, 2($v0)
                        mem.WriteU16(c.V0 + 0X2U, (ushort)c.A0);
                        // sll        $a0, $a0, 0x10
                        c.A0 = c.A0 << 16;
                        // lw         $v0, 0($s3)
                        c.V0 = mem.ReadU32(c.S3);
                        // sra        $a0, $a0, 0x10
                        c.A0 = (uint)((int)c.A0 >> 16);
                        // jalr       $v0
                        c.RA = 0x8019CF9CU;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
                        // lw         $v0, 0x10($sp)
                        c.V0 = mem.ReadU32(c.SP + 0X10U);
                        // addiu      $a2, $sp, 0x10
                        c.A2 = c.SP + 0X10U;
                        if (c.V0 == 0U) {
                            // PushBackY followed by MoveVelocityYToX leaves +8 = |old +0xC| and
                            // +0xC = 0.
                            PushBackY();
                            MoveVelocityYToX();
                        } else {
                            // addu       $a3, $zero, $zero
                            c.A3 = 0X0U;
                            // lui        $v0, 0x8007
                            c.V0 = 0x80070000U;
                            // lw         $v0, -0x3C48($v0)
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                            // lhu        $s1, 0x10($sp)
                            c.S1 = mem.ReadU16(c.SP + 0X10U);
                            // lhu        $v1, 0x24($sp)
                            c.V1 = mem.ReadU16(c.SP + 0X24U);
                            // lhu        $a0, 2($v0)
                            c.A0 = mem.ReadU16(c.V0 + 0X2U);
                            // lh         $a1, 6($v0)
                            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0X6U);
                            // addu       $a0, $a0, $v1
                            c.A0 = c.A0 + c.V1;
                            // sh         $a0, 2($v0)
                            mem.WriteU16(c.V0 + 0X2U, (ushort)c.A0);
                            // addiu      $a0, $a0, -4
                            c.A0 = c.A0 - 0X4U;
                            // sll        $a0, $a0, 0x10
                            c.A0 = c.A0 << 16;
                            // lw         $v0, 0($s3)
                            c.V0 = mem.ReadU32(c.S3);
                            // sra        $a0, $a0, 0x10
                            c.A0 = (uint)((int)c.A0 >> 16);
                            // jalr       $v0
                            c.RA = 0x8019CFE8U;
                            // The second probe uses buffer offset 0x14 and X - 4. The adjusted X
                            // without the 4 is what stays in +2.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
                            // lw         $v0, 0x10($sp)
                            c.V0 = mem.ReadU32(c.SP + 0X10U);
                            // andi       $v0, $v0, 1
                            c.V0 = c.V0 & 0X1U;
                            if (c.V0 != 0U) {
                                // BounceY followed by NegateVelocityYToX leaves +8 = -|old +0xC|
                                // and +0xC = 0.
                                BounceY();
                                NegateVelocityYToX();
                            }
                        }
                    } else {
                        // addiu      $v0, $zero, 3
                        c.V0 = 0X3U;
                        // addiu      $a2, $sp, 0x10
                        c.A2 = c.SP + 0X10U;
                        // Direction 3 mirrors direction 2. +2 shrinks by 3, and the second probe
                        // uses buffer offset 0x1C and X + 4.
                        if (c.V1 == c.V0) {
                            // addu       $a3, $zero, $zero
                            c.A3 = 0X0U;
                            // lui        $v0, 0x8007
                            c.V0 = 0x80070000U;
                            // lw         $v0, -0x3C48($v0)
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                            // lui        $s3, 0x8004
                            c.S3 = 0x80040000U;
                            // addiu      $s3, $s3, -0x3844
                            c.S3 = c.S3 - 0x3844U;
                            // lhu        $a0, 2($v0)
                            c.A0 = mem.ReadU16(c.V0 + 0X2U);
                            // lh         $a1, 6($v0)
                            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0X6U);
                            // addiu      $a0, $a0, -3
                            c.A0 = c.A0 - 0X3U;
                            // sh         $a0, 2($v0)
                            mem.WriteU16(c.V0 + 0X2U, (ushort)c.A0);
                            // sll        $a0, $a0, 0x10
                            c.A0 = c.A0 << 16;
                            // lw         $v0, 0($s3)
                            c.V0 = mem.ReadU32(c.S3);
                            // sra        $a0, $a0, 0x10
                            c.A0 = (uint)((int)c.A0 >> 16);
                            // jalr       $v0
                            c.RA = 0x8019D0A4U;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
                            // lw         $v0, 0x10($sp)
                            c.V0 = mem.ReadU32(c.SP + 0X10U);
                            // addiu      $a2, $sp, 0x10
                            c.A2 = c.SP + 0X10U;
                            if (c.V0 == 0U) {
                                // PushBackY followed by NegateVelocityYToX leaves +8 = -|old +0xC|
                                // and +0xC = 0.
                                PushBackY();
                                NegateVelocityYToX();
                            } else {
                                // addu       $a3, $zero, $zero
                                c.A3 = 0X0U;
                                // lui        $v0, 0x8007
                                c.V0 = 0x80070000U;
                                // lw         $v0, -0x3C48($v0)
                                c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                                // lhu        $s1, 0x10($sp)
                                c.S1 = mem.ReadU16(c.SP + 0X10U);
                                // lhu        $v1, 0x2C($sp)
                                c.V1 = mem.ReadU16(c.SP + 0X2CU);
                                // lhu        $a0, 2($v0)
                                c.A0 = mem.ReadU16(c.V0 + 0X2U);
                                // lh         $a1, 6($v0)
                                c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0X6U);
                                // addu       $a0, $a0, $v1
                                c.A0 = c.A0 + c.V1;
                                // sh         $a0, 2($v0)
                                mem.WriteU16(c.V0 + 0X2U, (ushort)c.A0);
                                // addiu      $a0, $a0, 4
                                c.A0 = c.A0 + 0X4U;
                                // sll        $a0, $a0, 0x10
                                c.A0 = c.A0 << 16;
                                // lw         $v0, 0($s3)
                                c.V0 = mem.ReadU32(c.S3);
                                // sra        $a0, $a0, 0x10
                                c.A0 = (uint)((int)c.A0 >> 16);
                                // jalr       $v0
                                c.RA = 0x8019D0F0U;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
                                // lw         $v0, 0x10($sp)
                                c.V0 = mem.ReadU32(c.SP + 0X10U);
                                // andi       $v0, $v0, 1
                                c.V0 = c.V0 & 0X1U;
                                if (c.V0 != 0U) {
                                    // BounceY followed by MoveVelocityYToX leaves +8 = |old +0xC|
                                    // and +0xC = 0.
                                    BounceY();
                                    MoveVelocityYToX();
                                }
                            }
                        }
                    }
                }
            }
            // andi       $v0, $s1, 0x8000
            c.V0 = c.S1 & 0X8000U;
            // Each later test overwrites S4, so 0x2000 wins over 0x1000, which wins over 0x8000.
            // For example, flags 0x9000 give S4 = 8.
            if (c.V0 != 0U) {
                // addiu      $s4, $zero, 4
                c.S4 = 0x4U;
            }
            // andi       $v0, $s1, 0x1000
            c.V0 = c.S1 & 0X1000U;
            if (c.V0 != 0U) {
                // addiu      $s4, $zero, 8
                c.S4 = 0x8U;
            }
            // andi       $v0, $s1, 0x2000
            c.V0 = c.S1 & 0X2000U;
            if (c.V0 != 0U) {
                // addiu      $s4, $zero, 0xC
                c.S4 = 0xCU;
            }
            // andi       $v0, $s1, 0x800
            c.V0 = c.S1 & 0X800U;
            // Likewise 0x4000 overrides 0x800 for S5. For example, flags 0x4800 give S5 = 0x10.
            if (c.V0 != 0U) {
                // addiu      $s5, $zero, 0x20
                c.S5 = 0x20U;
            }
            // andi       $v0, $s1, 0x4000
            c.V0 = c.S1 & 0X4000U;
            if (c.V0 != 0U) {
                // addiu      $s5, $zero, 0x10
                c.S5 = 0x10U;
            }
            // addu       $v0, $s0, $s2
            c.V0 = c.S0 + c.S2;
            // addu       $v0, $s4, $v0
            c.V0 = c.S4 + c.V0;
            // addu       $s0, $s5, $v0
            c.S0 = c.S5 + c.V0;
            // andi       $v0, $s0, 0xFF
            c.V0 = c.S0 & 0XFFU;
            // lw         $ra, 0x50($sp)
            c.RA = mem.ReadU32(c.SP + 0X50U);
            // lw         $s5, 0x4C($sp)
            c.S5 = mem.ReadU32(c.SP + 0X4CU);
            // lw         $s4, 0x48($sp)
            c.S4 = mem.ReadU32(c.SP + 0X48U);
            // lw         $s3, 0x44($sp)
            c.S3 = mem.ReadU32(c.SP + 0X44U);
            // lw         $s2, 0x40($sp)
            c.S2 = mem.ReadU32(c.SP + 0X40U);
            // lw         $s1, 0x3C($sp)
            c.S1 = mem.ReadU32(c.SP + 0X3CU);
            // lw         $s0, 0x38($sp)
            c.S0 = mem.ReadU32(c.SP + 0X38U);
            // addiu      $sp, $sp, 0x58
            c.SP = c.SP + 0X58U;
            // jr         $ra
            return;

            // This local function shares c with the enclosing method, so its S0 and S2 become part
            // of the return code. It subtracts +8 from the word at +0 using the value before any
            // negation and sets S2 to 0x80.
            void PushBackX()
            {
                // lui        $a0, 0x8007
                c.A0 = 0x80070000U;
                // lw         $a0, -0x3C48($a0)
                c.A0 = mem.ReadU32(c.A0 - 0x3C48U);
                // addiu      $s2, $zero, 0x80
                c.S2 = 0X80U;
                // lw         $v0, 0($a0)
                c.V0 = mem.ReadU32(c.A0 + 0X0U);
                // lw         $v1, 8($a0)
                c.V1 = mem.ReadU32(c.A0 + 0X8U);
                // lw         $a1, 8($a0)
                c.A1 = mem.ReadU32(c.A0 + 0X8U);
                // subu       $v0, $v0, $v1
                c.V0 = c.V0 - c.V1;
                // sw         $v0, 0($a0)
                mem.WriteU32(c.A0 + 0X0U, c.V0);
                // This is a signed test, and zero counts as non-positive. A value of 0 or less
                // gives code 2 and +8 flips to non-negative; a positive value gives code 3 and +8
                // is unchanged. 0x80000000 negates to itself and stays negative.
                if ((int)c.A1 <= 0) {
                    // addiu      $s0, $zero, 2
                    c.S0 = 0X2U;
                    // subu       $v0, $zero, $a1
                    c.V0 = 0U - c.A1;
                    // sw         $v0, 8($a0)
                    mem.WriteU32(c.A0 + 0X8U, c.V0);
                } else {
                    // addiu      $s0, $zero, 3
                    c.S0 = 0X3U;
                }
            }

            // This matches PushBackX on the word at +4 and the velocity at +0xC. A value of 0 or
            // less gives code 0 and is negated; a positive value gives code 1.
            void PushBackY()
            {
                // lui        $a0, 0x8007
                c.A0 = 0x80070000U;
                // lw         $a0, -0x3C48($a0)
                c.A0 = mem.ReadU32(c.A0 - 0x3C48U);
                // addiu      $s2, $zero, 0x80
                c.S2 = 0X80U;
                // lw         $v0, 4($a0)
                c.V0 = mem.ReadU32(c.A0 + 0X4U);
                // lw         $v1, 0xC($a0)
                c.V1 = mem.ReadU32(c.A0 + 0XCU);
                // lw         $a1, 0xC($a0)
                c.A1 = mem.ReadU32(c.A0 + 0XCU);
                // subu       $v0, $v0, $v1
                c.V0 = c.V0 - c.V1;
                // sw         $v0, 4($a0)
                mem.WriteU32(c.A0 + 0X4U, c.V0);
                if ((int)c.A1 <= 0) {
                    // addu       $s0, $zero, $zero
                    c.S0 = 0X0U;
                    // subu       $v0, $zero, $a1
                    c.V0 = 0U - c.A1;
                    // sw         $v0, 0xC($a0)
                    mem.WriteU32(c.A0 + 0XCU, c.V0);
                } else {
                    // addiu      $s0, $zero, 1
                    c.S0 = 0X1U;
                }
            }

            // Position is not changed here, and S2 is set to 0x40. The codes are swapped relative
            // to PushBackX. A value at +8 of 0 or less gives code 3 and is negated; a positive
            // value gives code 2.
            void BounceX()
            {
                // lui        $v1, 0x8007
                c.V1 = 0x80070000U;
                // lw         $v1, -0x3C48($v1)
                c.V1 = mem.ReadU32(c.V1 - 0x3C48U);
                // lw         $v0, 8($v1)
                c.V0 = mem.ReadU32(c.V1 + 0x8U);
                // addiu      $s2, $zero, 0x40
                c.S2 = 0x40U;
                if ((int)c.V0 <= 0) {
                    // addiu      $s0, $zero, 3
                    c.S0 = 0x3U;
                    // subu       $v0, $zero, $v0
                    c.V0 = 0U - c.V0;
                    // sw         $v0, 8($v1)
                    mem.WriteU32(c.V1 + 0x8U, c.V0);
                } else {
                    // addiu      $s0, $zero, 2
                    c.S0 = 0x2U;
                }
            }

            // The +0xC counterpart of BounceX. A value of 0 or less gives code 1 and is negated; a
            // positive value gives code 0.
            void BounceY()
            {
                // lui        $v1, 0x8007
                c.V1 = 0x80070000U;
                // lw         $v1, -0x3C48($v1)
                c.V1 = mem.ReadU32(c.V1 - 0x3C48U);
                // lw         $v0, 0xC($v1)
                c.V0 = mem.ReadU32(c.V1 + 0xCU);
                // addiu      $s2, $zero, 0x40
                c.S2 = 0x40U;
                if ((int)c.V0 <= 0) {
                    // addiu      $s0, $zero, 1
                    c.S0 = 0x1U;
                    // subu       $v0, $zero, $v0
                    c.V0 = 0U - c.V0;
                    // sw         $v0, 0xC($v1)
                    mem.WriteU32(c.V1 + 0xCU, c.V0);
                } else {
                    // addu       $s0, $zero, $zero
                    c.S0 = 0x0U;
                }
            }

            // The value must be read before +8 is cleared, or +0xC would receive 0.
            void MoveVelocityXToY()
            {
                // lui        $v0, 0x8007
                c.V0 = 0x80070000U;
                // lw         $v0, -0x3C48($v0)
                c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                // lw         $v1, 8($v0)
                c.V1 = mem.ReadU32(c.V0 + 0x8U);
                // sw         $zero, 8($v0)
                mem.WriteU32(c.V0 + 0x8U, 0U);
                // sw         $v1, 0xC($v0)
                mem.WriteU32(c.V0 + 0xCU, c.V1);
            }

            // Same order as MoveVelocityXToY: read +0xC, clear it, then store the value in +8.
            void MoveVelocityYToX()
            {
                // lui        $v0, 0x8007
                c.V0 = 0x80070000U;
                // lw         $v0, -0x3C48($v0)
                c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
                // lw         $v1, 0xC($v0)
                c.V1 = mem.ReadU32(c.V0 + 0xCU);
                // sw         $zero, 0xC($v0)
                mem.WriteU32(c.V0 + 0xCU, 0U);
                // sw         $v1, 8($v0)
                mem.WriteU32(c.V0 + 0x8U, c.V1);
            }

            // Same as MoveVelocityXToY except that +0xC receives the negated value. It wraps mod
            // 2^32, so 0x80000000 stays 0x80000000.
            void NegateVelocityXToY()
            {
                // lui        $v1, 0x8007
                c.V1 = 0x80070000U;
                // lw         $v1, -0x3C48($v1)
                c.V1 = mem.ReadU32(c.V1 - 0x3C48U);
                // lw         $v0, 8($v1)
                c.V0 = mem.ReadU32(c.V1 + 0x8U);
                // sw         $zero, 8($v1)
                mem.WriteU32(c.V1 + 0x8U, 0U);
                // subu       $v0, $zero, $v0
                c.V0 = 0U - c.V0;
                // sw         $v0, 0xC($v1)
                mem.WriteU32(c.V1 + 0xCU, c.V0);
            }

            // Same as MoveVelocityYToX except that +8 receives the negated value.
            void NegateVelocityYToX()
            {
                // lui        $v1, 0x8007
                c.V1 = 0x80070000U;
                // lw         $v1, -0x3C48($v1)
                c.V1 = mem.ReadU32(c.V1 - 0x3C48U);
                // lw         $v0, 0xC($v1)
                c.V0 = mem.ReadU32(c.V1 + 0xCU);
                // sw         $zero, 0xC($v1)
                mem.WriteU32(c.V1 + 0xCU, 0U);
                // subu       $v0, $zero, $v0
                c.V0 = 0U - c.V0;
                // sw         $v0, 8($v1)
                mem.WriteU32(c.V1 + 0x8U, c.V0);
            }
        }

        /// <summary>
        /// A0 is the entity. A zero halfword at +0x2C selects one-time setup; any other value runs
        /// the per-call update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_EntityIntenseExplosion(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // addiu      $sp, $sp, -0x18
            c.SP -= 0x18U;
            // sw         $s0, 0x10($sp)
            mem.WriteU32(c.SP + 0x10U, c.S0);
            // or         $s0, $a0, $zero
            c.S0 = c.A0;
            // sw         $ra, 0x14($sp)
            mem.WriteU32(c.SP + 0x14U, c.RA);
            // lhu        $v0, 0x2C($s0)
            c.V0 = mem.ReadU16(c.S0 + 0X2CU);
            // Each update adds 1 to +0x52 and subtracts 0x4000 from the word at +4, so four calls
            // move that word by 0x10000.
            if (c.V0 == 0U) {
                // lui        $a0, 0x8018
                c.A0 = 0x80180000U;
                // addiu      $a0, $a0, 0x440
                c.A0 = c.A0 + 0X440U;
                // jal        RBO1_InitializeEntity
                c.RA = 0x8019D248U;
                // A0 = 0x80180440 is passed to RBO1_InitializeEntity. The writes that follow come
                // after the call, so they override whatever it sets in these fields.
                RBO1_InitializeEntity(c, mem);
                // ori        $v0, $zero, 0x8170
                c.V0 = 0x8170U;
                // sh         $v0, 0x16($s0)
                mem.WriteU16(c.S0 + 0X16U, (ushort)c.V0);
                // addiu      $v0, $zero, 5
                c.V0 = 0X5U;
                // sh         $v0, 0x54($s0)
                mem.WriteU16(c.S0 + 0X54U, (ushort)c.V0);
                // addiu      $v0, $zero, 1
                c.V0 = 0X1U;
                // sh         $v0, 0x56($s0)
                mem.WriteU16(c.S0 + 0X56U, (ushort)c.V0);
                // lhu        $v0, 0x30($s0)
                c.V0 = mem.ReadU16(c.S0 + 0X30U);
                // addiu      $v1, $zero, 0x30
                c.V1 = 0x30U;
                // andi       $v0, $v0, 0xF0
                c.V0 = c.V0 & 0XF0U;
                // sb         $v1, 0x18($s0)
                mem.WriteU8(c.S0 + 0x18U, (byte)c.V1);
                // Nonzero bits 4-7 of +0x30 replace the 0x8170/0x30 pair with 0x8195/0x10.
                if (c.V0 != 0U) {
                    // ori        $v0, $zero, 0x8195
                    c.V0 = 0x8195U;
                    // sh         $v0, 0x16($s0)
                    mem.WriteU16(c.S0 + 0X16U, (ushort)c.V0);
                    // addiu      $v0, $zero, 0x10
                    c.V0 = 0X10U;
                    // sb         $v0, 0x18($s0)
                    mem.WriteU8(c.S0 + 0x18U, (byte)c.V0);
                }
                // lhu        $v0, 0x30($s0)
                c.V0 = mem.ReadU16(c.S0 + 0X30U);
                // andi       $v0, $v0, 0xFF00
                c.V0 = c.V0 & 0XFF00U;
                // A nonzero high byte of +0x30 replaces +0x24 before the +8 is added. For example,
                // +0x30 = 0x0310 gives +0x24 = 3 + 8 = 11 and the 0x8195 variant. With a zero high
                // byte, +0x24 keeps its earlier value plus 8.
                if (c.V0 != 0U) {
                    // srl        $v0, $v0, 8
                    c.V0 = c.V0 >> 8;
                    // sh         $v0, 0x24($s0)
                    mem.WriteU16(c.S0 + 0X24U, (ushort)c.V0);
                }
                // lhu        $v0, 0x24($s0)
                c.V0 = mem.ReadU16(c.S0 + 0X24U);
                // addiu      $v0, $v0, 8
                c.V0 = c.V0 + 0X8U;
                // sh         $v0, 0x24($s0)
                mem.WriteU16(c.S0 + 0X24U, (ushort)c.V0);
            } else {
                // lhu        $v0, 0x52($s0)
                c.V0 = mem.ReadU16(c.S0 + 0X52U);
                // addiu      $v0, $v0, 1
                c.V0 = c.V0 + 0X1U;
                // sh         $v0, 0x52($s0)
                mem.WriteU16(c.S0 + 0X52U, (ushort)c.V0);
                // lw         $v0, 4($s0)
                c.V0 = mem.ReadU32(c.S0 + 0X4U);
                // lhu        $v1, 0x52($s0)
                c.V1 = mem.ReadU16(c.S0 + 0X52U);
                // addiu      $v0, $v0, -0x4000
                c.V0 = c.V0 - 0X4000U;
                // andi       $v1, $v1, 1
                c.V1 = c.V1 & 0X1U;
                // sw         $v0, 4($s0)
                mem.WriteU32(c.S0 + 0X4U, c.V0);
                // +0x56 grows only when the new +0x52 is even, which is every second call.
                if (c.V1 == 0U) {
                    // lhu        $v0, 0x56($s0)
                    c.V0 = mem.ReadU16(c.S0 + 0X56U);
                    // addiu      $v0, $v0, 1
                    c.V0 = c.V0 + 0X1U;
                    // sh         $v0, 0x56($s0)
                    mem.WriteU16(c.S0 + 0X56U, (ushort)c.V0);
                }
                // lh         $v0, 0x52($s0)
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x52U);
                // slti       $v0, $v0, 0x25
                c.V0 = (uint)((int)c.V0 < 0X25 ? 1 : 0);
                // +0x52 is read as signed. The entity is destroyed once the counter is 0x25 (37)
                // or more; values from 0x8000 up read negative and do not trigger it.
                if (c.V0 == 0U) {
                    // or         $a0, $s0, $zero
                    c.A0 = c.S0;
                    // jal        DestroyEntity
                    c.RA = 0x8019D304U;
                    DestroyEntity_rbo1(c, mem);
                }
            }
            // lw         $ra, 0x14($sp)
            c.RA = mem.ReadU32(c.SP + 0X14U);
            // lw         $s0, 0x10($sp)
            c.S0 = mem.ReadU32(c.SP + 0X10U);
            // addiu      $sp, $sp, 0x18
            c.SP = c.SP + 0X18U;
            // jr         $ra
            return;
        }

        /// <summary>
        /// A0 is the entity. The first call sets it up and the following calls animate it until
        /// RBO1_AnimateEntity returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019D318_rbo1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // addiu      $sp, $sp, -0x18
            c.SP -= 0x18U;
            // sw         $s0, 0x10($sp)
            mem.WriteU32(c.SP + 0x10U, c.S0);
            // or         $s0, $a0, $zero
            c.S0 = c.A0;
            // sw         $ra, 0x14($sp)
            mem.WriteU32(c.SP + 0x14U, c.RA);
            // lhu        $v0, 0x2C($s0)
            c.V0 = mem.ReadU16(c.S0 + 0X2CU);
            // Setup ends by adding 1 to +0x2C, so the next call takes the animation branch.
            if (c.V0 == 0U) {
                // lui        $a0, 0x8018
                c.A0 = 0x80180000U;
                // addiu      $a0, $a0, 0x440
                c.A0 = c.A0 + 0X440U;
                // jal        RBO1_InitializeEntity
                c.RA = 0x8019D348U;
                RBO1_InitializeEntity(c, mem);
                // addiu      $v0, $zero, 0xF0
                c.V0 = 0XF0U;
                // sb         $v0, 0x6C($s0)
                mem.WriteU8(c.S0 + 0X6CU, (byte)c.V0);
                // addiu      $v0, $zero, 0x1A0
                c.V0 = 0X1A0U;
                // sh         $v0, 0x1A($s0)
                mem.WriteU16(c.S0 + 0X1AU, (ushort)c.V0);
                // sh         $v0, 0x1C($s0)
                mem.WriteU16(c.S0 + 0X1CU, (ushort)c.V0);
                // addiu      $v0, $zero, 8
                c.V0 = 0X8U;
                // sh         $v0, 0x54($s0)
                mem.WriteU16(c.S0 + 0X54U, (ushort)c.V0);
                // addiu      $v0, $zero, 1
                c.V0 = 0X1U;
                // sh         $v0, 0x56($s0)
                mem.WriteU16(c.S0 + 0X56U, (ushort)c.V0);
                // lhu        $v0, 0x24($s0)
                c.V0 = mem.ReadU16(c.S0 + 0X24U);
                // lhu        $v1, 0x30($s0)
                c.V1 = mem.ReadU16(c.S0 + 0X30U);
                // addiu      $v0, $v0, 0x10
                c.V0 = c.V0 + 0X10U;
                // sh         $v0, 0x24($s0)
                mem.WriteU16(c.S0 + 0X24U, (ushort)c.V0);
                // A nonzero +0x30 is copied into +0x16 as is; zero falls back to 0x8160.
                if (c.V1 != 0U) {
                    // lhu        $v0, 0x30($s0)
                    c.V0 = mem.ReadU16(c.S0 + 0X30U);
                    // sh         $v0, 0x16($s0)
                    mem.WriteU16(c.S0 + 0X16U, (ushort)c.V0);
                } else {
                    // ori        $v0, $zero, 0x8160
                    c.V0 = 0x8160U;
                    // sh         $v0, 0x16($s0)
                    mem.WriteU16(c.S0 + 0X16U, (ushort)c.V0);
                }
                // lhu        $v0, 0x2C($s0)
                c.V0 = mem.ReadU16(c.S0 + 0X2CU);
                // addiu      $v0, $v0, 1
                c.V0 = c.V0 + 0X1U;
                // sh         $v0, 0x2C($s0)
                mem.WriteU16(c.S0 + 0X2CU, (ushort)c.V0);
            } else {
                // jal        func_80198910
                c.RA = 0x8019D3B0U;
                // A0 still holds the entity passed in, since nothing before this call changes it.
                func_80198910(c, mem);
                // lui        $a0, 0x8018
                c.A0 = 0x80180000U;
                // addiu      $a0, $a0, 0x13AC
                c.A0 = c.A0 + 0x13ACU;
                // or         $a1, $s0, $zero
                c.A1 = c.S0;
                // jal        RBO1_AnimateEntity
                c.RA = 0x8019D3C0U;
                // A0 is 0x801813AC and A1 is the entity. A zero V0 on return destroys the entity.
                RBO1_AnimateEntity(c, mem);
                if (c.V0 == 0U) {
                    // or         $a0, $s0, $zero
                    c.A0 = c.S0;
                    // jal        DestroyEntity
                    c.RA = 0x8019D3D0U;
                    DestroyEntity_rbo1(c, mem);
                }
            }
            // lw         $ra, 0x14($sp)
            c.RA = mem.ReadU32(c.SP + 0X14U);
            // lw         $s0, 0x10($sp)
            c.S0 = mem.ReadU32(c.SP + 0X10U);
            // addiu      $sp, $sp, 0x18
            c.SP = c.SP + 0X18U;
            // jr         $ra
            return;
        }

        /// <summary>
        /// A0 is an id, A1 the source entity and A2 the target. The target goes through
        /// DestroyEntity first, so every field written afterwards replaces whatever that call
        /// leaves behind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_MakeEntityFromId(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // addiu      $sp, $sp, -0x20
            c.SP -= 0x20U;
            // sw         $s2, 0x18($sp)
            mem.WriteU32(c.SP + 0x18U, c.S2);
            // or         $s2, $a1, $zero
            c.S2 = c.A1;
            // sw         $s1, 0x14($sp)
            mem.WriteU32(c.SP + 0x14U, c.S1);
            // or         $s1, $a2, $zero
            c.S1 = c.A2;
            // sw         $s0, 0x10($sp)
            mem.WriteU32(c.SP + 0x10U, c.S0);
            // or         $s0, $a0, $zero
            c.S0 = c.A0;
            // sw         $ra, 0x1C($sp)
            mem.WriteU32(c.SP + 0x1CU, c.RA);
            // or         $a0, $s1, $zero
            c.A0 = c.S1;
            // jal        DestroyEntity
            c.RA = 0x8019D40CU;
            // S0, S1 and S2 carry id, target and source across this call. +0x28 then comes from a
            // word table at 0x801803A4, indexed by the low 16 bits of the id times 4; for example,
            // id 3 reads 0x801803B0.
            DestroyEntity_rbo1(c, mem);
            // sh         $s0, 0x26($s1)
            mem.WriteU16(c.S1 + 0X26U, (ushort)c.S0);
            // andi       $s0, $s0, 0xFFFF
            c.S0 = c.S0 & 0XFFFFU;
            // sll        $s0, $s0, 2
            c.S0 = c.S0 << 2;
            // lui        $at, 0x8018
            c.At = 0x80180000U;
            // addu       $at, $at, $s0
            c.At = c.At + c.S0;
            // lw         $v0, 0x3A4($at)
            c.V0 = mem.ReadU32(c.At + 0X3A4U);
            // sw         $v0, 0x28($s1)
            mem.WriteU32(c.S1 + 0X28U, c.V0);
            // lhu        $v0, 2($s2)
            c.V0 = mem.ReadU16(c.S2 + 0X2U);
            // sh         $v0, 2($s1)
            mem.WriteU16(c.S1 + 0X2U, (ushort)c.V0);
            // lhu        $v0, 6($s2)
            c.V0 = mem.ReadU16(c.S2 + 0X6U);
            // sh         $v0, 6($s1)
            mem.WriteU16(c.S1 + 0X6U, (ushort)c.V0);
            // lhu        $v0, 0x5A($s2)
            c.V0 = mem.ReadU16(c.S2 + 0X5AU);
            // sh         $v0, 0x5A($s1)
            mem.WriteU16(c.S1 + 0X5AU, (ushort)c.V0);
            // lhu        $v0, 0x24($s2)
            c.V0 = mem.ReadU16(c.S2 + 0X24U);
            // lui        $v1, 0xCD00
            c.V1 = 0XCD000000U;
            // sh         $v0, 0x24($s1)
            mem.WriteU16(c.S1 + 0X24U, (ushort)c.V0);
            // lhu        $v0, 0x54($s2)
            c.V0 = mem.ReadU16(c.S2 + 0X54U);
            // ori        $v1, $v1, 0x2000
            c.V1 = c.V1 | 0X2000U;
            // sw         $v1, 0x34($s1)
            mem.WriteU32(c.S1 + 0X34U, c.V1);
            // sh         $v0, 0x54($s1)
            mem.WriteU16(c.S1 + 0X54U, (ushort)c.V0);
            // lhu        $v1, 0x16($s2)
            c.V1 = mem.ReadU16(c.S2 + 0X16U);
            // andi       $v0, $v1, 0x8000
            c.V0 = c.V1 & 0X8000U;
            // When bit 15 of the source's +0x16 is set, the target gets the source's +0x6A
            // instead. The source itself is not modified.
            if (c.V0 != 0U) {
                // lhu        $v0, 0x6A($s2)
                c.V0 = mem.ReadU16(c.S2 + 0X6AU);
                // sh         $v0, 0x16($s1)
                mem.WriteU16(c.S1 + 0X16U, (ushort)c.V0);
            } else {
                // sh         $v1, 0x16($s1)
                mem.WriteU16(c.S1 + 0X16U, (ushort)c.V1);
            }
            // lw         $ra, 0x1C($sp)
            c.RA = mem.ReadU32(c.SP + 0X1CU);
            // lw         $s2, 0x18($sp)
            c.S2 = mem.ReadU32(c.SP + 0X18U);
            // lw         $s1, 0x14($sp)
            c.S1 = mem.ReadU32(c.SP + 0X14U);
            // lw         $s0, 0x10($sp)
            c.S0 = mem.ReadU32(c.SP + 0X10U);
            // addiu      $sp, $sp, 0x20
            c.SP = c.SP + 0X20U;
            // jr         $ra
            return;
        }

        /// <summary>
        /// Six passes each try to allocate an entity with A0 = 0x8007D858 and A1 = 0x8007EFD8
        /// (0x8007D858 + 0x1780). Each new entity is built from the entity at 0x8006C3B8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO1_MakeExplosions(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // addiu      $sp, $sp, -0x30
            c.SP -= 0x30U;
            // sw         $ra, 0x28($sp)
            mem.WriteU32(c.SP + 0x28U, c.RA);
            // sw         $s5, 0x24($sp)
            mem.WriteU32(c.SP + 0x24U, c.S5);
            // sw         $s4, 0x20($sp)
            mem.WriteU32(c.SP + 0x20U, c.S4);
            // sw         $s3, 0x1C($sp)
            mem.WriteU32(c.SP + 0x1CU, c.S3);
            // sw         $s2, 0x18($sp)
            mem.WriteU32(c.SP + 0x18U, c.S2);
            // sw         $s1, 0x14($sp)
            mem.WriteU32(c.SP + 0x14U, c.S1);
            // sw         $s0, 0x10($sp)
            mem.WriteU32(c.SP + 0x10U, c.S0);
            // jal        0x80195144
            c.RA = 0x8019D4D0U;
            // S4 keeps the low two bits (0..3) of the first result. It is shared by every entity
            // made below.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 0x80195144U);
            // andi       $s4, $v0, 3
            c.S4 = c.V0 & 0X3U;
            // jal        0x80195144
            c.RA = 0x8019D4D8U;
            // S3 = (result & 0xF) * 0x100 - 0x800, ranging from -0x800 to 0x700 in steps of 0x100.
            // For example, 0 gives 0xF800 once stored as a halfword, 8 gives 0, and 15 gives
            // 0x700.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 0x80195144U);
            // andi       $v0, $v0, 0xF
            c.V0 = c.V0 & 0XFU;
            // sll        $v0, $v0, 8
            c.V0 = c.V0 << 8;
            // addiu      $s3, $v0, -0x800
            c.S3 = c.V0 + 0XFFFFF800U;
            // addu       $s1, $zero, $zero
            c.S1 = 0X0U;
            // lui        $s2, 0x8008
            c.S2 = 0x80080000U;
            // addiu      $s2, $s2, -0x27A8
            c.S2 = c.S2 - 0x27A8U;
            // addiu      $s5, $zero, 6
            c.S5 = 0X6U;
            // or         $a0, $s2, $zero
            c.A0 = c.S2;
            // S1 counts 0..5. A0 is reloaded from S2 at the end of each pass because the calls may
            // change it.
            do {
                // The runtime's interrupt poll runs once per pass, before the allocation.
                ZalriVel.Runtime.Interrupts.Poll(c, mem);
                // addiu      $a1, $s2, 0x1780
                c.A1 = c.S2 + 0X1780U;
                // jal        RBO1_AllocEntity
                c.RA = 0x8019D500U;
                RBO1_AllocEntity(c, mem);
                // or         $s0, $v0, $zero
                c.S0 = c.V0;
                // addiu      $a0, $zero, 2
                c.A0 = 0X2U;
                // A zero result skips setup, but the pass still counts, so fewer than six entities
                // may be made.
                if (c.S0 != 0U) {
                    // lui        $a1, 0x8007
                    c.A1 = 0x80070000U;
                    // lw         $a1, -0x3C48($a1)
                    c.A1 = mem.ReadU32(c.A1 - 0x3C48U);
                    // or         $a2, $s0, $zero
                    c.A2 = c.S0;
                    // jal        RBO1_CreateEntityFromEntity
                    c.RA = 0x8019D51CU;
                    // A0 = 2 and A2 is the new entity. These three fields are written after the
                    // copy, so they override it. +0x85 gets 6 - S1, which runs from 6 down to 1;
                    // +0x80 and +0x84 are the same for every entity.
                    RBO1_CreateEntityFromEntity(c, mem);
                    // subu       $v0, $s5, $s1
                    c.V0 = c.S5 - c.S1;
                    // sb         $v0, 0x85($s0)
                    mem.WriteU8(c.S0 + 0X85U, (byte)c.V0);
                    // sh         $s3, 0x80($s0)
                    mem.WriteU16(c.S0 + 0X80U, (ushort)c.S3);
                    // sb         $s4, 0x84($s0)
                    mem.WriteU8(c.S0 + 0X84U, (byte)c.S4);
                }
                // addiu      $s1, $s1, 1
                c.S1 = c.S1 + 0X1U;
                // slti       $v0, $s1, 6
                c.V0 = (uint)((int)c.S1 < 0X6 ? 1 : 0);
                // or         $a0, $s2, $zero
                c.A0 = c.S2;
            } while (c.V0 != 0U);
            // lw         $ra, 0x28($sp)
            c.RA = mem.ReadU32(c.SP + 0X28U);
            // lw         $s5, 0x24($sp)
            c.S5 = mem.ReadU32(c.SP + 0X24U);
            // lw         $s4, 0x20($sp)
            c.S4 = mem.ReadU32(c.SP + 0X20U);
            // lw         $s3, 0x1C($sp)
            c.S3 = mem.ReadU32(c.SP + 0X1CU);
            // lw         $s2, 0x18($sp)
            c.S2 = mem.ReadU32(c.SP + 0X18U);
            // lw         $s1, 0x14($sp)
            c.S1 = mem.ReadU32(c.SP + 0X14U);
            // lw         $s0, 0x10($sp)
            c.S0 = mem.ReadU32(c.SP + 0X10U);
            // addiu      $sp, $sp, 0x30
            c.SP = c.SP + 0X30U;
            // jr         $ra
            return;
        }
    }
}
