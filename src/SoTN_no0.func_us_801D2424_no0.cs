using System.Runtime.CompilerServices;
using ZalriVel;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0
{
    /// <summary>
    /// Places two pairs of end points symmetrically about two pivots, with x at +2 and y at +6 of
    /// A0 and A3. A1/A2 give the first angle and length. The caller's stack words at +0x10, +0x14
    /// and +0x18 give the second angle, second length and output block. The output holds x/y
    /// halfword pairs at +0x08 and +0x14 around the A0 pivot, and at +0x20 and +0x2C around the A3
    /// pivot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D2424_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x38;         // addiu      $sp, $sp, -0x38
        a.WriteU32(c.SP + 0x18, c.S2);     // sw         $s2, 0x18($sp)
        // SP has already moved down by 0x38, so 0x50 here is the caller's SP+0x18.
        c.S2 = a.ReadU32(c.SP + 0x50);                  // lw         $s2, 0x50($sp)
        a.WriteU32(c.SP + 0x34, c.RA);     // sw         $ra, 0x34($sp)
        a.WriteU32(c.SP + 0x30, c.FP);     // sw         $fp, 0x30($sp)
        a.WriteU32(c.SP + 0x2c, c.S7);     // sw         $s7, 0x2c($sp)
        a.WriteU32(c.SP + 0x28, c.S6);     // sw         $s6, 0x28($sp)
        a.WriteU32(c.SP + 0x24, c.S5);     // sw         $s5, 0x24($sp)
        a.WriteU32(c.SP + 0x20, c.S4);     // sw         $s4, 0x20($sp)
        a.WriteU32(c.SP + 0x1c, c.S3);     // sw         $s3, 0x1c($sp)
        a.WriteU32(c.SP + 0x14, c.S1);     // sw         $s1, 0x14($sp)
        a.WriteU32(c.SP + 0x10, c.S0);     // sw         $s0, 0x10($sp)
        // Each pivot is copied into both ends of its pair first; the steps below only add or
        // subtract an offset from each copy.
        c.V0 = a.ReadU16(c.A0 + 0x2);                   // lhu        $v0, 0x2($a0)
        a.WriteU16(c.S2 + 0x14, unchecked((ushort)c.V0)); // sh         $v0, 0x14($s2)
        a.WriteU16(c.S2 + 0x8, unchecked((ushort)c.V0)); // sh         $v0, 0x8($s2)
        c.V0 = a.ReadU16(c.A0 + 0x6);                   // lhu        $v0, 0x6($a0)
        c.S1 = c.A2;                                  // or         $s1, $zero, $a2
        a.WriteU16(c.S2 + 0x16, unchecked((ushort)c.V0)); // sh         $v0, 0x16($s2)
        a.WriteU16(c.S2 + 0xA, unchecked((ushort)c.V0)); // sh         $v0, 0xA($s2)
        c.V0 = a.ReadU16(c.A3 + 0x2);                   // lhu        $v0, 0x2($a3)
        c.S5 = c.A1;                                  // or         $s5, $zero, $a1
        a.WriteU16(c.S2 + 0x2c, unchecked((ushort)c.V0)); // sh         $v0, 0x2c($s2)
        a.WriteU16(c.S2 + 0x20, unchecked((ushort)c.V0)); // sh         $v0, 0x20($s2)
        c.V0 = a.ReadU16(c.A3 + 0x6);                   // lhu        $v0, 0x6($a3)
        c.S6 = c.S1;                                  // or         $s6, $zero, $s1
        a.WriteU16(c.S2 + 0x2e, unchecked((ushort)c.V0)); // sh         $v0, 0x2e($s2)
        a.WriteU16(c.S2 + 0x22, unchecked((ushort)c.V0)); // sh         $v0, 0x22($s2)
        c.S3 = a.ReadU32(c.SP + 0x48);                  // lw         $s3, 0x48($sp)
        // The word at 0x8006C3B8 points to an object whose halfword at +0x14 selects the sign of
        // every x offset.
        c.V0 = 0x8007_0000;                       // lui        $v0, 0x8007
        c.V0 = a.ReadU32(c.V0 - 0x3C48);                // lw         $v0, -0x3C48($v0)
        c.S4 = a.ReadU32(c.SP + 0x4C);                  // lw         $s4, 0x4c($sp)
        c.S7 = c.S3;                                  // or         $s7, $zero, $s3
        c.V0 = a.ReadU16(c.V0 + 0x14);                   // lhu        $v0, 0x14($v0)
        // When the halfword is zero, the first end of each pair moves by -cos and the second by
        // +cos. A non-zero value swaps these, mirroring both pairs horizontally about their
        // pivots.
        if (c.V0 == 0)
        {
            c.FP = c.S4;                              // or         $fp, $zero, $s4
            // Only the low 16 bits of each angle and length count, taken as signed.
            c.S0 = c.A1 << 16;                        // sll        $s0, $a1, 16
            c.S0 = (uint)((int)c.S0 >> 16);                 // sra        $s0, $s0, 16
            c.A0 = c.S0;                                  // or         $a0, $zero, $s0
            c.RA = 0x801D2568;                            // jal        0x801D2568
            SoTN_main.rcos(c, m);
            c.S1 = c.S1 << 16;                        // sll        $s1, $s1, 16
            c.S1 = (uint)((int)c.S1 >> 16);                 // sra        $s1, $s1, 16
            // rcos and rsin return 1.0 as 4096, so the product >> 12 is length times cosine in
            // whole units. Example: length 32 at angle 0 gives 32*4096 >> 12 = 32. The arithmetic
            // shift rounds toward minus infinity, so -100 >> 12 is -1.
            long M1 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = unchecked((uint)M1);
            c.HI = unchecked((uint)(M1 >> 32));
            // A0 is set again before each call because argument registers are not preserved, and
            // the cosine is recomputed rather than kept.
            c.A0 = c.S0;                                  // or         $a0, $zero, $s0
            c.V1 = a.ReadU16(c.S2 + 0x8);                   // lhu        $v1, 0x8($s2)
            c.V0 = c.LO;                                  // mflo       $v0
            c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
            c.V1 = c.V1 - c.V0;                         // subu       $v1, $v1, $v0
            // Stores are 16-bit, so positions wrap modulo 65536.
            a.WriteU16(c.S2 + 0x8, unchecked((ushort)c.V1)); // sh         $v1, 0x8($s2)
            c.RA = 0x801D2590;                            // jal        0x801D2590
            SoTN_main.rcos(c, m);
            long M2 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = unchecked((uint)M2);
            c.HI = unchecked((uint)(M2 >> 32));
            c.S1 = c.S3 << 16;                        // sll        $s1, $s3, 16
            c.S1 = (uint)((int)c.S1 >> 16);                 // sra        $s1, $s1, 16
            c.A0 = c.S1;                                  // or         $a0, $zero, $s1
            c.V1 = a.ReadU16(c.S2 + 0x14);                   // lhu        $v1, 0x14($s2)
            c.V0 = c.LO;                                  // mflo       $v0
            c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
            c.V1 = c.V1 + c.V0;                         // addu       $v1, $v1, $v0
            a.WriteU16(c.S2 + 0x14, unchecked((ushort)c.V1)); // sh         $v1, 0x14($s2)
            c.RA = 0x801D25B8;                            // jal        0x801D25B8
            SoTN_main.rcos(c, m);
            c.S0 = c.S4 << 16;                        // sll        $s0, $s4, 16
            c.S0 = (uint)((int)c.S0 >> 16);                 // sra        $s0, $s0, 16
            long M3 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = unchecked((uint)M3);
            c.HI = unchecked((uint)(M3 >> 32));
            c.A0 = c.S1;                                  // or         $a0, $zero, $s1
            c.V1 = a.ReadU16(c.S2 + 0x20);                   // lhu        $v1, 0x20($s2)
            c.V0 = c.LO;                                  // mflo       $v0
            c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
            c.V1 = c.V1 - c.V0;                         // subu       $v1, $v1, $v0
            a.WriteU16(c.S2 + 0x20, unchecked((ushort)c.V1)); // sh         $v1, 0x20($s2)
            c.RA = 0x801D25E0;                            // jal        0x801D25E0
            SoTN_main.rcos(c, m);
            long M4 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = unchecked((uint)M4);
            c.HI = unchecked((uint)(M4 >> 32));
            c.V1 = a.ReadU16(c.S2 + 0x2c);                   // lhu        $v1, 0x2c($s2)
            c.V0 = c.LO;                                  // mflo       $v0
            c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
            c.V1 = c.V1 + c.V0;                         // addu       $v1, $v1, $v0
        }
        else
        {
            c.FP = c.S4;                              // or         $fp, $zero, $s4
            c.S0 = c.A1 << 16;                        // sll        $s0, $a1, 16
            c.S0 = (uint)((int)c.S0 >> 16);                 // sra        $s0, $s0, 16
            c.A0 = c.S0;                                  // or         $a0, $zero, $s0
            c.RA = 0x801D24C8;                            // jal        0x801D24C8
            SoTN_main.rcos(c, m);
            c.S1 = c.S1 << 16;                        // sll        $s1, $s1, 16
            c.S1 = (uint)((int)c.S1 >> 16);                 // sra        $s1, $s1, 16
            long M1 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = unchecked((uint)M1);
            c.HI = unchecked((uint)(M1 >> 32));
            c.A0 = c.S0;                                  // or         $a0, $zero, $s0
            c.V1 = a.ReadU16(c.S2 + 0x8);                   // lhu        $v1, 0x8($s2)
            c.V0 = c.LO;                                  // mflo       $v0
            c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
            c.V1 = c.V1 + c.V0;                         // addu       $v1, $v1, $v0
            a.WriteU16(c.S2 + 0x8, unchecked((ushort)c.V1)); // sh         $v1, 0x8($s2)
            c.RA = 0x801D24F0;                            // jal        0x801D24F0
            SoTN_main.rcos(c, m);
            long M2 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = unchecked((uint)M2);
            c.HI = unchecked((uint)(M2 >> 32));
            c.S1 = c.S3 << 16;                        // sll        $s1, $s3, 16
            c.S1 = (uint)((int)c.S1 >> 16);                 // sra        $s1, $s1, 16
            c.A0 = c.S1;                                  // or         $a0, $zero, $s1
            c.V1 = a.ReadU16(c.S2 + 0x14);                   // lhu        $v1, 0x14($s2)
            c.V0 = c.LO;                                  // mflo       $v0
            c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
            c.V1 = c.V1 - c.V0;                         // subu       $v1, $v1, $v0
            a.WriteU16(c.S2 + 0x14, unchecked((ushort)c.V1)); // sh         $v1, 0x14($s2)
            c.RA = 0x801D2518;                            // jal        0x801D2518
            SoTN_main.rcos(c, m);
            c.S0 = c.S4 << 16;                        // sll        $s0, $s4, 16
            c.S0 = (uint)((int)c.S0 >> 16);                 // sra        $s0, $s0, 16
            long M3 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = unchecked((uint)M3);
            c.HI = unchecked((uint)(M3 >> 32));
            c.A0 = c.S1;                                  // or         $a0, $zero, $s1
            c.V1 = a.ReadU16(c.S2 + 0x20);                   // lhu        $v1, 0x20($s2)
            c.V0 = c.LO;                                  // mflo       $v0
            c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
            c.V1 = c.V1 + c.V0;                         // addu       $v1, $v1, $v0
            a.WriteU16(c.S2 + 0x20, unchecked((ushort)c.V1)); // sh         $v1, 0x20($s2)
            c.RA = 0x801D2540;                            // jal        0x801D2540
            SoTN_main.rcos(c, m);
            long M4 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = unchecked((uint)M4);
            c.HI = unchecked((uint)(M4 >> 32));
            c.V1 = a.ReadU16(c.S2 + 0x2c);                   // lhu        $v1, 0x2c($s2)
            c.V0 = c.LO;                                  // mflo       $v0
            c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
            c.V1 = c.V1 - c.V0;                         // subu       $v1, $v1, $v0
        }
        // Shared store for the last x of both branches.
        a.WriteU16(c.S2 + 0x2c, unchecked((ushort)c.V1)); // sh         $v1, 0x2c($s2)
        // Sine offsets do not depend on facing: the first end of each pair moves by -sin and the
        // second by +sin. S5, S6, S7 and FP still hold the original angles and lengths because S0
        // and S1 were reused above.
        c.S0 = c.S5 << 16;                        // sll        $s0, $s5, 16
        c.S0 = (uint)((int)c.S0 >> 16);                 // sra        $s0, $s0, 16
        c.A0 = c.S0;                                  // or         $a0, $zero, $s0
        c.RA = 0x801D2608;                            // jal        0x801D2608
        SoTN_main.rsin(c, m);
        c.S1 = c.S6 << 16;                        // sll        $s1, $s6, 16
        c.S1 = (uint)((int)c.S1 >> 16);                 // sra        $s1, $s1, 16
        long M5 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = unchecked((uint)M5);
        c.HI = unchecked((uint)(M5 >> 32));
        c.A0 = c.S0;                                  // or         $a0, $zero, $s0
        c.V1 = a.ReadU16(c.S2 + 0xA);                   // lhu        $v1, 0xa($s2)
        c.V0 = c.LO;                                  // mflo       $v0
        c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
        c.V1 = c.V1 - c.V0;                         // subu       $v1, $v1, $v0
        a.WriteU16(c.S2 + 0xA, unchecked((ushort)c.V1)); // sh         $v1, 0xa($s2)
        c.RA = 0x801D2630;                            // jal        0x801D2630
        SoTN_main.rsin(c, m);
        long M6 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = unchecked((uint)M6);
        c.HI = unchecked((uint)(M6 >> 32));
        c.S1 = c.S7 << 16;                        // sll        $s1, $s7, 16
        c.S1 = (uint)((int)c.S1 >> 16);                 // sra        $s1, $s1, 16
        c.A0 = c.S1;                                  // or         $a0, $zero, $s1
        c.V1 = a.ReadU16(c.S2 + 0x16);                   // lhu        $v1, 0x16($s2)
        c.V0 = c.LO;                                  // mflo       $v0
        c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
        c.V1 = c.V1 + c.V0;                         // addu       $v1, $v1, $v0
        a.WriteU16(c.S2 + 0x16, unchecked((ushort)c.V1)); // sh         $v1, 0x16($s2)
        c.RA = 0x801D2658;                            // jal        0x801D2658
        SoTN_main.rsin(c, m);
        c.S0 = c.FP << 16;                        // sll        $s0, $fp, 16
        c.S0 = (uint)((int)c.S0 >> 16);                 // sra        $s0, $s0, 16
        long M7 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = unchecked((uint)M7);
        c.HI = unchecked((uint)(M7 >> 32));
        c.A0 = c.S1;                                  // or         $a0, $zero, $s1
        c.V1 = a.ReadU16(c.S2 + 0x22);                   // lhu        $v1, 0x22($s2)
        c.V0 = c.LO;                                  // mflo       $v0
        c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
        c.V1 = c.V1 - c.V0;                         // subu       $v1, $v1, $v0
        a.WriteU16(c.S2 + 0x22, unchecked((ushort)c.V1)); // sh         $v1, 0x22($s2)
        c.RA = 0x801D2680;                            // jal        0x801D2680
        SoTN_main.rsin(c, m);
        long M8 = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = unchecked((uint)M8);
        c.HI = unchecked((uint)(M8 >> 32));
        c.V1 = a.ReadU16(c.S2 + 0x2e);                   // lhu        $v1, 0x2e($s2)
        c.V0 = c.LO;                                  // mflo       $v0
        c.V0 = (uint)((int)c.V0 >> 12);                 // sra        $v0, $v0, 12
        c.V1 = c.V1 + c.V0;                         // addu       $v1, $v1, $v0
        a.WriteU16(c.S2 + 0x2e, unchecked((ushort)c.V1)); // sh         $v1, 0x2e($s2)
        c.RA = a.ReadU32(c.SP + 0x34);                  // lw         $ra, 0x34($sp)
        c.FP = a.ReadU32(c.SP + 0x30);                  // lw         $fp, 0x30($sp)
        c.S7 = a.ReadU32(c.SP + 0x2c);                  // lw         $s7, 0x2c($sp)
        c.S6 = a.ReadU32(c.SP + 0x28);                  // lw         $s6, 0x28($sp)
        c.S5 = a.ReadU32(c.SP + 0x24);                  // lw         $s5, 0x24($sp)
        c.S4 = a.ReadU32(c.SP + 0x20);                  // lw         $s4, 0x20($sp)
        c.S3 = a.ReadU32(c.SP + 0x1c);                  // lw         $s3, 0x1c($sp)
        c.S2 = a.ReadU32(c.SP + 0x18);                  // lw         $s2, 0x18($sp)
        c.S1 = a.ReadU32(c.SP + 0x14);                  // lw         $s1, 0x14($sp)
        c.S0 = a.ReadU32(c.SP + 0x10);                  // lw         $s0, 0x10($sp)
        c.SP += 0x38;                         // addiu      $sp, $sp, 0x38
        /* ret = */ // jr         $ra
        // nop
    }

    /// <summary>
    /// Runs func_801CD78C_no0 once per segment along a chain. The chain goes from the point the
    /// word at +0 of A0 addresses, through the buffer at +8, to the object the word at 0x8006C3B8
    /// addresses. Segment values come from the halfwords at +4 and +0 of the block at word +0x10,
    /// negated. The angles are the halfwords at +6 and +4 of A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D26CC_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x28;         // addiu      $sp, $sp, -0x28
        a.WriteU32(c.SP + 0x10, c.S0);     // sw         $s0, 0x10($sp)
        c.S0 = c.A0;                                  // or         $s0, $zero, $a0
        a.WriteU32(c.SP + 0x18, c.S2);     // sw         $s2, 0x18($sp)
        // A0+8 is the fourth argument of the first call and the first argument of the second,
        // linking the two segments.
        c.S2 = c.S0 + 0x8;                        // addiu      $s2, $s0, 0x8
        c.A3 = c.S2;                                  // or         $a3, $zero, $s2
        a.WriteU32(c.SP + 0x20, c.RA);     // sw         $ra, 0x20($sp)
        a.WriteU32(c.SP + 0x1c, c.S3);     // sw         $s3, 0x1c($sp)
        a.WriteU32(c.SP + 0x14, c.S1);     // sw         $s1, 0x14($sp)
        c.S3 = a.ReadU32(c.S0 + 0x10);                  // lw         $s3, 0x10($s0)
        c.A0 = a.ReadU32(c.S0);                         // lw         $a0, 0x0($s0)
        c.A2 = (uint)(short)a.ReadU16(c.S0 + 0x6);                  // lh         $a2, 0x6($s0)
        c.A1 = (uint)(short)a.ReadU16(c.S3 + 0x4);                  // lh         $a1, 0x4($s3)
        c.S1 = 0x8007_0000;                       // lui        $s1, 0x8007
        // Read once, before the first call; the second call receives this value.
        c.S1 = a.ReadU32(c.S1 - 0x3C48);                // lw         $s1, -0x3C48($s1)
        // 4 - value is -(value - 4), the negated form of the value - 4 that the other two chain
        // functions use for this halfword.
        c.A1 = 0 - c.A1;                         // subu       $a1, $zero, $a1
        c.A1 = c.A1 + 4;                         // addiu      $a1, $a1, 0x4
        c.RA = 0x801D2714;                            // jal        0x801D2714
        func_801CD78C_no0(c, m);
        c.A0 = c.S2;                                  // or         $a0, $zero, $s2
        c.A3 = c.S1;                                  // or         $a3, $zero, $s1
        c.A1 = (uint)(short)a.ReadU16(c.S3);                         // lh         $a1, 0x0($s3)
        c.A2 = (uint)(short)a.ReadU16(c.S0 + 0x4);                  // lh         $a2, 0x4($s0)
        c.A1 = 0 - c.A1;                         // subu       $a1, $zero, $a1
        c.RA = 0x801D272C;                            // jal        0x801D272C
        func_801CD78C_no0(c, m);
        c.RA = a.ReadU32(c.SP + 0x20);                  // lw         $ra, 0x20($sp)
        c.S3 = a.ReadU32(c.SP + 0x1c);                  // lw         $s3, 0x1c($sp)
        c.S2 = a.ReadU32(c.SP + 0x18);                  // lw         $s2, 0x18($sp)
        c.S1 = a.ReadU32(c.SP + 0x14);                  // lw         $s1, 0x14($sp)
        c.S0 = a.ReadU32(c.SP + 0x10);                  // lw         $s0, 0x10($sp)
        c.SP += 0x28;                         // addiu      $sp, $sp, 0x28
        /* ret = */ // jr         $ra
        // nop
    }

    /// <summary>
    /// Runs the chain of func_us_801D26CC_no0 in the other direction, with segment values not
    /// negated. It goes from the object the word at 0x8006C3B8 addresses, through A0+8, to the
    /// point the word at +0 addresses. The first segment uses the halfword at +4 of A0 as its
    /// angle, and the second the one at +6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D274C_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x28;         // addiu      $sp, $sp, -0x28
        a.WriteU32(c.SP + 0x10, c.S0);     // sw         $s0, 0x10($sp)
        c.S0 = c.A0;                                  // or         $s0, $zero, $a0
        a.WriteU32(c.SP + 0x1c, c.S3);     // sw         $s3, 0x1c($sp)
        c.S3 = c.S0 + 0x8;                        // addiu      $s3, $s0, 0x8
        c.A0 = 0x8007_0000;                       // lui        $a0, 0x8007
        c.A0 = a.ReadU32(c.A0 - 0x3C48);                // lw         $a0, -0x3C48($a0)
        a.WriteU32(c.SP + 0x20, c.RA);     // sw         $ra, 0x20($sp)
        a.WriteU32(c.SP + 0x18, c.S2);     // sw         $s2, 0x18($sp)
        a.WriteU32(c.SP + 0x14, c.S1);     // sw         $s1, 0x14($sp)
        c.S2 = a.ReadU32(c.S0 + 0x10);                  // lw         $s2, 0x10($s0)
        c.A2 = (uint)(short)a.ReadU16(c.S0 + 0x4);                  // lh         $a2, 0x4($s0)
        c.A1 = (uint)(short)a.ReadU16(c.S2);                         // lh         $a1, 0x0($s2)
        // Read before the call so the second call gets this pointer as its fourth argument.
        c.S1 = a.ReadU32(c.S0);                         // lw         $s1, 0x0($s0)
        c.A3 = c.S3;                                  // or         $a3, $zero, $s3
        c.RA = 0x801D278C;                            // jal        0x801D278C
        func_801CD78C_no0(c, m);
        c.A0 = c.S3;                                  // or         $a0, $zero, $s3
        c.A3 = c.S1;                                  // or         $a3, $zero, $s1
        c.A1 = (uint)(short)a.ReadU16(c.S2 + 0x4);                  // lh         $a1, 0x4($s2)
        c.A2 = (uint)(short)a.ReadU16(c.S0 + 0x6);                  // lh         $a2, 0x6($s0)
        c.A1 = c.A1 - 0x4;                       // addiu      $a1, $a1, -0x4
        c.RA = 0x801D27A4;                            // jal        0x801D27A4
        func_801CD78C_no0(c, m);
        c.RA = a.ReadU32(c.SP + 0x20);                  // lw         $ra, 0x20($sp)
        c.S3 = a.ReadU32(c.SP + 0x1c);                  // lw         $s3, 0x1c($sp)
        c.S2 = a.ReadU32(c.SP + 0x18);                  // lw         $s2, 0x18($sp)
        c.S1 = a.ReadU32(c.SP + 0x14);                  // lw         $s1, 0x14($sp)
        c.S0 = a.ReadU32(c.SP + 0x10);                  // lw         $s0, 0x10($sp)
        c.SP += 0x28;                         // addiu      $sp, $sp, 0x28
        /* ret = */ // jr         $ra
        // nop
    }

    /// <summary>
    /// Aims a two-segment limb at a target. In the A0 block, word +0 points to the target,
    /// halfwords +4 and +6 receive the two angles, and +8 is the joint buffer. Word +0x10 points to
    /// the lengths at halfwords +0 and +4. The chain is rooted at the object the word at 0x8006C3B8
    /// points to. Returns 1 in V0 when the target is beyond reach, else 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D27C4_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x48;         // addiu      $sp, $sp, -0x48
        a.WriteU32(c.SP + 0x2c, c.S3);     // sw         $s3, 0x2c($sp)
        c.S3 = c.A0;                                  // or         $s3, $zero, $a0
        a.WriteU32(c.SP + 0x44, c.RA);     // sw         $ra, 0x44($sp)
        a.WriteU32(c.SP + 0x40, c.FP);     // sw         $fp, 0x40($sp)
        a.WriteU32(c.SP + 0x3c, c.S7);     // sw         $s7, 0x3c($sp)
        a.WriteU32(c.SP + 0x38, c.S6);     // sw         $s6, 0x38($sp)
        a.WriteU32(c.SP + 0x34, c.S5);     // sw         $s5, 0x34($sp)
        a.WriteU32(c.SP + 0x30, c.S4);     // sw         $s4, 0x30($sp)
        a.WriteU32(c.SP + 0x28, c.S2);     // sw         $s2, 0x28($sp)
        a.WriteU32(c.SP + 0x24, c.S1);     // sw         $s1, 0x24($sp)
        a.WriteU32(c.SP + 0x20, c.S0);     // sw         $s0, 0x20($sp)
        // A1 is kept in the frame because the calls below do not preserve argument registers. It
        // is read back after the square roots to choose the bend side.
        a.WriteU32(c.SP + 0x10, c.A1);     // sw         $a1, 0x10($sp)
        c.S7 = a.ReadU32(c.S3);                         // lw         $s7, 0x0($s3)
        c.S6 = 0x8007_0000;                       // lui        $s6, 0x8007
        c.S6 = a.ReadU32(c.S6 - 0x3C48);                // lw         $s6, -0x3C48($s6)
        c.V0 = a.ReadU32(c.S7);                         // lw         $v0, 0x0($s7)
        c.V1 = a.ReadU32(c.S6);                         // lw         $v1, 0x0($s6)
        c.S1 = c.V0 - c.V1;                       // subu       $s1, $v0, $v1
        c.V0 = a.ReadU16(c.S6 + 0x14);                  // lhu        $v0, 0x14($s6)
        c.S5 = a.ReadU32(c.S3 + 0x10);                  // lw         $s5, 0x10($s3)
        // A non-zero facing halfword mirrors x, so the same angle math serves both facings.
        if (c.V0 == 0)
        {
            c.FP = c.S3 + 0x8;                    // addiu      $fp, $s3, 0x8
        }
        else
        {
            c.FP = c.S3 + 0x8;                    // addiu      $fp, $s3, 0x8
            c.S1 = 0 - c.S1;                         // subu       $s1, $zero, $s1
        }
        c.V1 = a.ReadU32(c.S7 + 0x4);                   // lw         $v1, 0x4($s7)
        c.V0 = a.ReadU32(c.S6 + 0x4);                   // lw         $v0, 0x4($s6)
        // The angle straight at the target is stored at +4 first, and the bend is added to it
        // further down.
        c.A0 = 0 - c.S1;                         // subu       $a0, $zero, $s1
        c.S0 = c.V1 - c.V0;                       // subu       $s0, $v1, $v0
        c.A1 = c.S0;                                  // or         $a1, $zero, $s0
        c.RA = 0x801D2840;                            // jal        0x801D2840
        SoTN_main.ratan2(c, m);
        c.A0 = c.S1;                                  // or         $a0, $zero, $s1
        a.WriteU16(c.S3 + 0x4, unchecked((ushort)c.V0));  // sh         $v0, 0x4($s3)
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 0x4);                  // lh         $v0, 0x4($s5)
        c.V1 = (uint)(short)a.ReadU16(c.S5);                         // lh         $v1, 0x0($s5)
        c.V0 = c.V0 - 0x4;                       // addiu      $v0, $v0, -0x4
        // Lengths are shifted up by 8 and the offsets down by 8, and the comparison below treats
        // both results as one unit. The second length is used minus 4, as in the chain functions.
        c.S2 = c.V0 << 8;                         // sll        $s2, $v0, 8
        if ((int)c.S1 >= 0)
        {
            c.S4 = c.V1 << 8;                     // sll        $s4, $v1, 8
        }
        else
        {
            c.S4 = c.V1 << 8;                     // sll        $s4, $v1, 8
            // Adding 0xFF before the arithmetic shift makes a negative value round toward zero, as
            // a division by 256 does. For example, -1 becomes 0 and -257 becomes -1, where a bare
            // shift gives -1 and -2. A non-negative value is shifted as is, since A0 already holds
            // it.
            c.A0 = c.S1 + 0xFF;                      // addiu      $a0, $s1, 0xff
        }
        c.S1 = (uint)((int)c.A0 >> 8);       // sra        $s1, $a0, 8
        if ((int)c.S0 >= 0)
        {
            c.V1 = c.S0;                          // or         $v1, $zero, $s0
        }
        else
        {
            c.V1 = c.S0;                          // or         $v1, $zero, $s0
            c.V1 = c.S0 + 0xFF;                      // addiu      $v1, $s0, 0xff
        }
        // Each square keeps only its low 32 bits, and so does their sum. A scaled offset of
        // 0x10000 already squares to 0 in LO, so large offsets wrap before the square root.
        long M1 = (long)(int)c.S1 * (long)(int)c.S1;
        c.LO = unchecked((uint)M1);
        c.HI = unchecked((uint)(M1 >> 32));                    // mult       $s1, $s1
        c.V0 = c.LO;                                  // mflo       $v0
        c.S0 = (uint)((int)c.V1 >> 8);         // sra        $s0, $v1, 8
        long M2 = (long)(int)c.S0 * (long)(int)c.S0;
        c.LO = unchecked((uint)M2);
        c.HI = unchecked((uint)(M2 >> 32));                    // mult       $s0, $s0
        c.A0 = c.LO;                                  // mflo       $a0
        c.A0 = c.V0 + c.A0;                       // addu       $a0, $v0, $a0
        c.RA = 0x801D2894;                            // jal        0x801D2894
        SoTN_main.SquareRoot0(c, m);
        c.V1 = (uint)(short)a.ReadU16(c.S5);                         // lh         $v1, 0x0($s5)
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 0x4);                  // lh         $a0, 0x4($s5)
        c.S0 = c.V0;                                  // or         $s0, $zero, $v0
        c.V1 = c.V1 + c.A0;                       // addu       $v1, $v1, $a0
        c.V1 = c.V1 - 0x4;                       // addiu      $v1, $v1, -0x4
        c.V1 = c.V1 << 8;                         // sll        $v1, $v1, 8
        // Reach is (length1 + length2 - 4) << 8. A target farther than that sets the return flag
        // to 1 and clamps the distance to the reach. With both lengths positive, the share below
        // then never exceeds the first scaled length, so the next square root gets a non-negative
        // argument.
        c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);              // slt        $v0, $v1, $s0
        if (c.V0 == 0)
        {
            c.T0 = 0x1;                           // addiu      $t0, $zero, 0x1
        }
        else
        {
            c.T0 = 0x1;                           // addiu      $t0, $zero, 0x1
            a.WriteU32(c.SP + 0x18, c.T0);     // sw         $t0, 0x18($sp)
            c.S0 = c.V1;                                  // or         $s0, $zero, $v1
            goto L0;
        }
        a.WriteU32(c.SP + 0x18, 0x0);      // sw         $zero, 0x18($sp)
        L0:
        long M3 = (long)(int)c.S0 * (long)(int)c.S4;
        c.LO = unchecked((uint)M3);
        c.HI = unchecked((uint)(M3 >> 32));                    // mult       $s0, $s4
        c.V1 = c.LO;                                  // mflo       $v1
        c.V0 = c.S4 + c.S2;                       // addu       $v0, $s4, $s2
        // A zero divisor skips the divide and leaves LO holding the product; break 7 follows.
        // INT_MIN / -1 sets LO to INT_MIN, and break 6 follows. The divisor is zero exactly when
        // the two length halfwords sum to 4.
        if (c.V0 != 0)
        {
            if (c.V1 == unchecked((uint)-0x80000000) && c.V0 == unchecked((uint)-1)) { c.LO = unchecked((uint)-0x80000000); c.HI = 0; } else { c.LO = unchecked((uint)((int)c.V1 / (int)c.V0)); c.HI = unchecked((uint)((int)c.V1 % (int)c.V0)); }
        }   // div        $v1, $v0
        if (c.V0 == 0)
        {
            Bios.Break(c, m);
        }                 // break      7
        c.At = unchecked((uint)-1);                  // addiu      $at, $zero, -0x1
        if (c.V0 != c.At)
        {
            c.At = unchecked((uint)-0x80000000);                   // lui        $at, (0x80000000 >> 16)
        }
        else
        {
            c.At = unchecked((uint)-0x80000000);                   // lui        $at, (0x80000000 >> 16)
            if (c.V1 == c.At)
            {
                Bios.Break(c, m);
            }                 // break      6
        }
        c.S0 = c.LO;                                  // mflo       $s0
        // Height of the joint off the line to the target is sqrt(S4^2 - share^2). In the example,
        // 4096^2 - 3000^2 = 7777216, whose root is about 2789. When the distance was clamped,
        // share equals S4 and the height is 0.
        long M4 = (long)(int)c.S4 * (long)(int)c.S4;
        c.LO = unchecked((uint)M4);
        c.HI = unchecked((uint)(M4 >> 32));                    // mult       $s4, $s4
        c.V0 = c.LO;                                  // mflo       $v0
        long M5 = (long)(int)c.S0 * (long)(int)c.S0;
        c.LO = unchecked((uint)M5);
        c.HI = unchecked((uint)(M5 >> 32));                    // mult       $s0, $s0
        c.A0 = c.LO;                                  // mflo       $a0
        c.A0 = c.V0 - c.A0;                       // subu       $a0, $v0, $a0
        c.RA = 0x801D292C;                            // jal        0x801D292C
        SoTN_main.SquareRoot0(c, m);
        c.T0 = a.ReadU32(c.SP + 0x10);                  // lw         $t0, 0x10($sp)
        // A1 from entry picks the bend side. Non-zero subtracts ratan2(height, share) from the
        // angle at +4, and zero adds it.
        if (c.T0 == 0)
        {
            c.S2 = c.V0;                          // or         $s2, $zero, $v0
        }
        else
        {
            c.S2 = c.V0;                          // or         $s2, $zero, $v0
            c.A0 = c.S2;                              // or         $a0, $zero, $s2
            c.A1 = c.S0;                              // or         $a1, $zero, $s0
            c.RA = 0x801D2948;                        // jal        0x801D2948
            SoTN_main.ratan2(c, m);
            c.V1 = a.ReadU16(c.S3 + 0x4);                   // lhu        $v1, 0x4($s3)
            c.V1 = c.V1 - c.V0;                     // subu       $v1, $v1, $v0
            goto L1;
        }
        c.A0 = c.S2;                                  // or         $a0, $zero, $s2
        c.A1 = c.S0;                                  // or         $a1, $zero, $s0
        c.RA = 0x801D2960;                            // jal        0x801D2960
        SoTN_main.ratan2(c, m);
        c.V1 = a.ReadU16(c.S3 + 0x4);                   // lhu        $v1, 0x4($s3)
        c.V1 = c.V1 + c.V0;                     // addu       $v1, $v1, $v0
        L1:
        a.WriteU16(c.S3 + 0x4, unchecked((ushort)c.V1));  // sh         $v1, 0x4($s3)
        // The root object, first length, corrected angle and joint buffer go to func_801CD78C_no0.
        // The offset below is then measured from the words at +0 and +4 of that buffer.
        c.A0 = c.S6;                                  // or         $a0, $zero, $s6
        c.A1 = (uint)(short)a.ReadU16(c.S5);                         // lh         $a1, 0x0($s5)
        c.A2 = (uint)(short)a.ReadU16(c.S3 + 0x4);                  // lh         $a2, 0x4($s3)
        c.A3 = c.FP;                                  // or         $a3, $zero, $fp
        c.RA = 0x801D2984;                            // jal        0x801D2984
        func_801CD78C_no0(c, m);
        c.A0 = a.ReadU32(c.S7);                         // lw         $a0, 0x0($s7)
        // The facing halfword is re-read through the global pointer and mirrors x as before.
        c.V0 = 0x8007_0000;                       // lui        $v0, 0x8007
        c.V0 = a.ReadU32(c.V0 - 0x3C48);                // lw         $v0, -0x3C48($v0)
        c.V1 = a.ReadU32(c.FP);                         // lw         $v1, 0x0($fp)
        c.V0 = a.ReadU16(c.V0 + 0x14);                  // lhu        $v0, 0x14($v0)
        if (c.V0 == 0)
        {
            c.S1 = c.A0 - c.V1;                   // subu       $s1, $a0, $v1
        }
        else
        {
            c.S1 = c.A0 - c.V1;                   // subu       $s1, $a0, $v1
            c.S1 = 0 - c.S1;                         // subu       $s1, $zero, $s1
        }
        c.V0 = a.ReadU32(c.S7 + 0x4);                   // lw         $v0, 0x4($s7)
        c.A1 = a.ReadU32(c.FP + 0x4);                   // lw         $a1, 0x4($fp)
        c.A0 = 0 - c.S1;                         // subu       $a0, $zero, $s1
        c.A1 = c.V0 - c.A1;                       // subu       $a1, $v0, $a1
        c.RA = 0x801D29BC;                            // jal        0x801D29BC
        SoTN_main.ratan2(c, m);
        // Second segment angle. V0 is then reloaded with the reach flag, which is the return
        // value.
        a.WriteU16(c.S3 + 0x6, unchecked((ushort)c.V0));  // sh         $v0, 0x6($s3)
        c.V0 = a.ReadU32(c.SP + 0x18);                  // lw         $v0, 0x18($sp)
        c.RA = a.ReadU32(c.SP + 0x44);                  // lw         $ra, 0x44($sp)
        c.FP = a.ReadU32(c.SP + 0x40);                  // lw         $fp, 0x40($sp)
        c.S7 = a.ReadU32(c.SP + 0x3c);                  // lw         $s7, 0x3c($sp)
        c.S6 = a.ReadU32(c.SP + 0x38);                  // lw         $s6, 0x38($sp)
        c.S5 = a.ReadU32(c.SP + 0x34);                  // lw         $s5, 0x34($sp)
        c.S4 = a.ReadU32(c.SP + 0x30);                  // lw         $s4, 0x30($sp)
        c.S3 = a.ReadU32(c.SP + 0x2c);                  // lw         $s3, 0x2c($sp)
        c.S2 = a.ReadU32(c.SP + 0x28);                  // lw         $s2, 0x28($sp)
        c.S1 = a.ReadU32(c.SP + 0x24);                  // lw         $s1, 0x24($sp)
        c.S0 = a.ReadU32(c.SP + 0x20);                  // lw         $s0, 0x20($sp)
        c.SP += 0x48;                         // addiu      $sp, $sp, 0x48
        /* ret = */ // jr         $ra
        // nop
    }

    /// <summary>
    /// Moves the signed halfword at A0 toward A1 by A2. If the gap is strictly less than A2, it
    /// snaps to the target and returns 1; otherwise it takes one step and returns 0. Example: 10
    /// toward 3 by 4 gives 6 and 0, then 3 and 1. A gap equal to the step takes two calls: 7 gives
    /// 3 and 0, then 3 and 1. A zero step never moves the value and always returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StepTowards_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V1 = (uint)(short)a.ReadU16(0 + c.A0);                         // lh         $v1, 0x0($a0)
        c.SP -= 0x10;                         // addiu      $sp, $sp, -0x10
        c.V0 = c.V1 - c.A1;                       // subu       $v0, $v1, $a1
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;                         // subu       $v0, $zero, $v0
        }
        c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);              // slt        $v0, $v0, $a2
        if (c.V0 == 0)
        {
            c.A3 = c.V1;                            // or         $a3, $zero, $v1
        }
        else
        {
            c.A3 = c.V1;                            // or         $a3, $zero, $v1
            a.WriteU16(0 + c.A0, unchecked((ushort)c.A1));   // sh         $a1, 0x0($a0)
            c.V0 = 0x1;                           // addiu      $v0, $zero, 0x1
            goto L0;
        }
        // Above the target, the value steps down. Since the gap here is at least A2, the result
        // stays at or above the target while it fits in 16 bits, so the upward branch cannot also
        // fire.
        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);                // slt        $v0, $a1, $v1
        if (c.V0 == 0)
        {
            c.V0 = c.A3 - c.A2;                     // subu       $v0, $a3, $a2
        }
        else
        {
            c.V0 = c.A3 - c.A2;                     // subu       $v0, $a3, $a2
            a.WriteU16(0 + c.A0, unchecked((ushort)c.V0));   // sh         $v0, 0x0($a0)
        }
        // Re-read after the possible store, so the comparison sees the stepped value.
        c.V0 = (uint)(short)a.ReadU16(0 + c.A0); // lh         $v0, 0x0($a0)
        c.V1 = c.V0;                                  // or         $v1, $zero, $v0
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);              // slt        $v0, $v0, $a1
        if (c.V0 == 0)
        {
            c.V0 = c.V1 + c.A2;                     // addu       $v0, $v1, $a2
        }
        else
        {
            c.V0 = c.V1 + c.A2;                     // addu       $v0, $v1, $a2
            a.WriteU16(0 + c.A0, unchecked((ushort)c.V0));   // sh         $v0, 0x0($a0)
        }
        c.V0 = 0x0;                           // or         $v0, $zero, $zero
        L0:
        c.SP += 0x10;                         // addiu      $sp, $sp, 0x10
        /* ret = */ // jr         $ra
        // nop
    }
}
