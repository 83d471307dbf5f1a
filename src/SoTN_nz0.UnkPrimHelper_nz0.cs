using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_nz0 {
        /// <summary>
        /// Projects the entry at A0 as a quad and writes its four screen corners to +8, +20, +32
        /// and +44. The entry at A0's +0 link supplies position, steps, depth, angles, size, scale
        /// and grey level, and must be non-null. Bits of the byte at A0+43 add options: 0x8
        /// advances the position first, 0x20 adds X and Y rotation, and 0x10 adds scaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            uint gteWord = 0;
            // Frame layout: SP+16 is a scratch word, SP+32..37 hold angles, SP+40 holds the
            // translation or scale vector, SP+56..87 hold four corner vectors of 8 bytes, SP+88
            // holds the 32-byte matrix, SP+120 holds the base angles and SP+128 holds the saved
            // registers.
            c.SP -= 144;
            mm.WriteU32(c.SP + 128, c.S0);    // sw         $s0, 0x80($sp)
            c.S0 = (uint)(int)c.A0;    // addu       $s0, $a0, $zero
            mm.WriteU32(c.SP + 140, c.RA);    // sw         $ra, 0x8C($sp)
            mm.WriteU32(c.SP + 136, c.S2);    // sw         $s2, 0x88($sp)
            mm.WriteU32(c.SP + 132, c.S1);    // sw         $s1, 0x84($sp)
            // The eight bytes copied to SP+120 are the angle vector passed to RotMatrix on both
            // paths. The linked entry's own angles are applied afterwards, on top of that matrix.
            c.A1 = 0x801B0000;    // lui        $a1, 0x801B
            c.A1 = (uint)((int)(c.A1) + 2356);    // addiu      $a1, $a1, 0x934
            c.V0 = mm.ReadWordLeft(c.V0, c.A1 + 3);    // lwl        $v0, 0x3($a1)
            c.V0 = mm.ReadWordRight(c.V0, c.A1);    // lwr        $v0, 0x0($a1)
            c.V1 = mm.ReadWordLeft(c.V1, c.A1 + 7);    // lwl        $v1, 0x7($a1)
            c.V1 = mm.ReadWordRight(c.V1, c.A1 + 4);    // lwr        $v1, 0x4($a1)
            mm.WriteWordLeft(c.SP + 123, c.V0);    // swl        $v0, 0x7B($sp)
            mm.WriteWordRight(c.SP + 120, c.V0);    // swr        $v0, 0x78($sp)
            mm.WriteWordLeft(c.SP + 127, c.V1);    // swl        $v1, 0x7F($sp)
            mm.WriteWordRight(c.SP + 124, c.V1);    // swr        $v1, 0x7C($sp)
            c.V0 = mm.ReadU8(c.S0 + 43);    // lbu        $v0, 0x2B($s0)
            c.V0 &= 8;    // andi       $v0, $v0, 0x8
            if(c.V0 != 0) goto block_8;    // bne        $v0, $zero, block_8
             // nop

                c.A1 = (uint)(c.SP + 120);    // addiu      $a1, $sp, 0x78
            goto block_10;    // b          block_10
             // nop

            block_8:
            c.A1 = (uint)(c.SP + 120);    // addiu      $a1, $sp, 0x78
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = mm.ReadU16(c.V0 + 20);    // lhu        $v0, 0x14($v0)
            // The halfwords at +22 and +20 are rebuilt on the stack as one 32-bit value, with +20
            // in the high half and +22 in the low half. A single add of the step word at +12 can
            // then carry from the low half into the high half.
            mm.WriteU16(c.SP + 18, (ushort)c.V0);    // sh         $v0, 0x12($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = mm.ReadU16(c.V0 + 22);    // lhu        $v0, 0x16($v0)
            mm.WriteU16(c.SP + 16, (ushort)c.V0);    // sh         $v0, 0x10($sp)
            c.V1 = mm.ReadU32(c.S0);    // lw         $v1, 0x0($s0)
            c.V0 = mm.ReadU32(c.SP + 16);    // lw         $v0, 0x10($sp)
            c.V1 = mm.ReadU32(c.V1 + 12);    // lw         $v1, 0xC($v1)
            c.V0 = (uint)((int)(c.V0) + (int)(c.V1));    // addu       $v0, $v0, $v1
            mm.WriteU32(c.SP + 16, c.V0);    // sw         $v0, 0x10($sp)
            c.V1 = mm.ReadU32(c.S0);    // lw         $v1, 0x0($s0)
            c.V0 = mm.ReadU16(c.SP + 18);    // lhu        $v0, 0x12($sp)
            // Worked example: +20 = 5, +22 = 0x8000 and a step of 0x00018000 sum to 0x00070000, so
            // +20 becomes 7 and +22 becomes 0.
            mm.WriteU16(c.V1 + 20, (ushort)c.V0);    // sh         $v0, 0x14($v1)
            c.V1 = mm.ReadU32(c.S0);    // lw         $v1, 0x0($s0)
            c.V0 = mm.ReadU16(c.SP + 16);    // lhu        $v0, 0x10($sp)
            mm.WriteU16(c.V1 + 22, (ushort)c.V0);    // sh         $v0, 0x16($v1)
            c.V1 = mm.ReadU32(c.S0);    // lw         $v1, 0x0($s0)
            c.V0 = mm.ReadU32(c.V1 + 8);    // lw         $v0, 0x8($v1)
            c.A0 = mm.ReadU32(c.V1 + 16);    // lw         $a0, 0x10($v1)
            // The word at +8 already holds +10 in its high half, so the step at +16 is added in
            // place. +10 is its whole part, and SetGeomOffset later reads +10 together with +20.
            c.V0 = (uint)((int)c.V0 + (int)c.A0);    // addu       $v0, $v0, $a0
            mm.WriteU32(c.V1 + 8, c.V0);    // sw         $v0, 0x8($v1)
            block_10:
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.A0 = c.A1;    // addu       $a0, $a1, $zero
            c.V1 = mm.ReadU8(c.V0 + 42);    // lbu        $v1, 0x2A($v0)
            c.S1 = (uint)(c.SP + 88);    // addiu      $s1, $sp, 0x58
            // Grey level: the byte at +42 of the linked entry fills +4 and +5 through the halfword
            // and +6 through the byte. The other corners get the same, so red, green and blue are
            // equal; for example, 0x60 becomes halfword 0x6060 plus byte 0x60.
            c.V0 = (uint)((int)c.V1 << 8);    // sll        $v0, $v1, 8
            c.V0 = c.V1 | c.V0;    // or         $v0, $v1, $v0
            mm.WriteU16(c.S0 + 40, (ushort)c.V0);    // sh         $v0, 0x28($s0)
            mm.WriteU16(c.S0 + 28, (ushort)c.V0);    // sh         $v0, 0x1C($s0)
            mm.WriteU16(c.S0 + 16, (ushort)c.V0);    // sh         $v0, 0x10($s0)
            mm.WriteU16(c.S0 + 4, (ushort)c.V0);    // sh         $v0, 0x4($s0)
            mm.WriteU8(c.S0 + 42, (byte)c.V1);    // sb         $v1, 0x2A($s0)
            mm.WriteU8(c.S0 + 30, (byte)c.V1);    // sb         $v1, 0x1E($s0)
            mm.WriteU8(c.S0 + 18, (byte)c.V1);    // sb         $v1, 0x12($s0)
            mm.WriteU8(c.S0 + 6, (byte)c.V1);    // sb         $v1, 0x6($s0)
            // Translation is (0, 0, 1024 - depth), with depth taken from +24. x and y stay zero
            // because the screen position comes from SetGeomOffset instead.
            mm.WriteU32(c.SP + 40, 0);    // sw         $zero, 0x28($sp)
            mm.WriteU32(c.SP + 44, 0);    // sw         $zero, 0x2C($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.A1 = c.S1;    // addu       $a1, $s1, $zero
            c.V1 = (uint)(short)mm.ReadU16(c.V0 + 24);    // lh         $v1, 0x18($v0)
            c.V0 = 1024;    // addiu      $v0, $zero, 0x400
            c.V0 = (uint)((int)c.V0 - (int)c.V1);    // subu       $v0, $v0, $v1
            mm.WriteU32(c.SP + 48, c.V0);    // sw         $v0, 0x30($sp)
            c.RA = 0x801C9A5C;    // jal        RotMatrix
            SoTN_main.RotMatrix(c, m);
            c.V0 = mm.ReadU8(c.S0 + 43);    // lbu        $v0, 0x2B($s0)
            c.V0 &= 32;    // andi       $v0, $v0, 0x20
            if(c.V0 == 0) goto block_12;    // beq        $v0, $zero, block_12
             // nop

                c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
                // The angles at +44 and +46 are sign-extended and used only when bit 0x20 is set.
                // They are the fields PrimResetNext_nz0 does not clear.
                c.A0 = mm.ReadU16(c.V0 + 44);    // lhu        $a0, 0x2C($v0)
                c.A1 = c.S1;    // addu       $a1, $s1, $zero
                mm.WriteU16(c.SP + 32, (ushort)c.A0);    // sh         $a0, 0x20($sp)
                c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
                c.A0 = c.A0 << 16;    // sll        $a0, $a0, 16
                c.V0 = mm.ReadU16(c.V0 + 46);    // lhu        $v0, 0x2E($v0)
                c.A0 = (uint)((int)c.A0 >> 16);    // sra        $a0, $a0, 16
                mm.WriteU16(c.SP + 34, (ushort)c.V0);    // sh         $v0, 0x22($sp)
                c.RA = 0x801C9A9C;    // jal        RotMatrixX
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)mm.ReadU16(c.SP + 34);    // lh         $a0, 0x22($sp)
                c.A1 = c.S1;    // addu       $a1, $s1, $zero
                c.RA = 0x801C9AA8;    // jal        RotMatrixY
                SoTN_main.RotMatrixY(c, m);
            block_12:
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = mm.ReadU16(c.V0 + 26);    // lhu        $v0, 0x1A($v0)
            c.A1 = c.S1;    // addu       $a1, $s1, $zero
            c.A0 = c.V0 << 16;    // sll        $a0, $v0, 16
            c.A0 = (uint)((int)c.A0 >> 16);    // sra        $a0, $a0, 16
            mm.WriteU16(c.SP + 36, (ushort)c.V0);    // sh         $v0, 0x24($sp)
            c.RA = 0x801C9AC8;    // jal        RotMatrixZ
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;    // addu       $a0, $s1, $zero
            c.S2 = (uint)(c.SP + 40);    // addiu      $s2, $sp, 0x28
            c.A1 = c.S2;    // addu       $a1, $s2, $zero
            c.RA = 0x801C9AD8;    // jal        TransMatrix
            SoTN_main.TransMatrix(c, m);
            c.V0 = mm.ReadU8(c.S0 + 43);    // lbu        $v0, 0x2B($s0)
            c.V0 &= 16;    // andi       $v0, $v0, 0x10
            if(c.V0 == 0) goto block_13;    // beq        $v0, $zero, block_13
             // nop

                c.A0 = c.S1;    // addu       $a0, $s1, $zero
                // The SP+40 vector is reused as the scale vector, which works only because
                // TransMatrix has already read it. Moving this block above that call would load
                // the scale as the translation. Scale is +32 on x and +34 on y, with z fixed at
                // 4096 (1.0 in 4.12 fixed point); 2048 halves an axis.
                c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
                c.V0 = (uint)(short)mm.ReadU16(c.V0 + 32);    // lh         $v0, 0x20($v0)
                mm.WriteU32(c.SP + 40, c.V0);    // sw         $v0, 0x28($sp)
                c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
                c.A1 = c.S2;    // addu       $a1, $s2, $zero
                c.V1 = (uint)(short)mm.ReadU16(c.V0 + 34);    // lh         $v1, 0x22($v0)
                c.V0 = 4096;    // addiu      $v0, $zero, 0x1000
                mm.WriteU32(c.SP + 48, c.V0);    // sw         $v0, 0x30($sp)
                mm.WriteU32(c.SP + 44, c.V1);    // sw         $v1, 0x2C($sp)
                c.RA = 0x801C9B1C;    // jal        ScaleMatrix
                SoTN_main.ScaleMatrix(c, m);
            block_13:
            c.A0 = c.S1;    // addu       $a0, $s1, $zero
            // Loaded only after every rotation and the optional scale are folded into the matrix.
            // The RTPS steps below use whatever the coprocessor holds at this point.
            c.RA = 0x801C9B24;    // jal        SetRotMatrix
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;    // addu       $a0, $s1, $zero
            c.RA = 0x801C9B2C;    // jal        SetTransMatrix
            SoTN_main.SetTransMatrix(c, m);
            // The screen distance equals the 1024 base of the translation z. At depth 0, a corner
            // the rotation leaves at z 0 therefore projects at its own size. Depth 256 gives z 768
            // and enlarges by 1024/768, so an offset of 64 lands about 85 from the screen offset.
            c.A0 = 1024;    // addiu      $a0, $zero, 0x400
            c.RA = 0x801C9B34;    // jal        SetGeomScreen
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            // The screen offset is the whole parts, +20 for x and +10 for y. These are the values
            // the bit 0x8 step advanced earlier in this call.
            c.A0 = (uint)(short)mm.ReadU16(c.V0 + 20);    // lh         $a0, 0x14($v0)
            c.A1 = (uint)(short)mm.ReadU16(c.V0 + 10);    // lh         $a1, 0xA($v0)
            c.RA = 0x801C9B4C;    // jal        SetGeomOffset
            SoTN_main.SetGeomOffset(c, m);
            // Corner offsets are the signed width at +28 and height at +30, halved. In order they
            // are (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2) and (w/2,h/2), all at z 0. Adding the sign
            // bit before the arithmetic shift rounds toward zero on both sides, so width 7 gives
            // -3 and 3, not -4 and 3.
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = (uint)(short)mm.ReadU16(c.V0 + 28);    // lh         $v0, 0x1C($v0)
            c.V0 = 0u - c.V0;    // subu       $v0, $zero, $v0
            c.V1 = c.V0 >> 31;    // srl        $v1, $v0, 31
            c.V0 = (uint)((int)(c.V0) + (int)(c.V1));    // addu       $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1);    // sra        $v0, $v0, 1
            mm.WriteU16(c.SP + 56, (ushort)c.V0);    // sh         $v0, 0x38($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = (uint)(short)mm.ReadU16(c.V0 + 30);    // lh         $v0, 0x1E($v0)
            mm.WriteU16(c.SP + 60, (ushort)0);    // sh         $zero, 0x3C($sp)
            c.V0 = 0u - c.V0;    // subu       $v0, $zero, $v0
            c.V1 = c.V0 >> 31;    // srl        $v1, $v0, 31
            c.V0 = (uint)((int)(c.V0) + (int)(c.V1));    // addu       $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1);    // sra        $v0, $v0, 1
            mm.WriteU16(c.SP + 58, (ushort)c.V0);    // sh         $v0, 0x3A($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = mm.ReadU16(c.V0 + 28);    // lhu        $v0, 0x1C($v0)
            c.V0 = c.V0 << 16;    // sll        $v0, $v0, 16
            c.V1 = (uint)((int)c.V0 >> 16);    // sra        $v1, $v0, 16
            c.V0 = c.V0 >> 31;    // srl        $v0, $v0, 31
            c.V1 = (uint)((int)(c.V1) + (int)(c.V0));    // addu       $v1, $v1, $v0
            c.V1 = (uint)((int)c.V1 >> 1);    // sra        $v1, $v1, 1
            mm.WriteU16(c.SP + 64, (ushort)c.V1);    // sh         $v1, 0x40($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = (uint)(short)mm.ReadU16(c.V0 + 30);    // lh         $v0, 0x1E($v0)
            mm.WriteU16(c.SP + 68, (ushort)0);    // sh         $zero, 0x44($sp)
            c.V0 = 0u - c.V0;    // subu       $v0, $zero, $v0
            c.V1 = c.V0 >> 31;    // srl        $v1, $v0, 31
            c.V0 = (uint)((int)(c.V0) + (int)(c.V1));    // addu       $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1);    // sra        $v0, $v0, 1
            mm.WriteU16(c.SP + 66, (ushort)c.V0);    // sh         $v0, 0x42($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = (uint)(short)mm.ReadU16(c.V0 + 28);    // lh         $v0, 0x1C($v0)
            c.V0 = 0u - c.V0;    // subu       $v0, $zero, $v0
            c.V1 = c.V0 >> 31;    // srl        $v1, $v0, 31
            c.V0 = (uint)((int)(c.V0) + (int)(c.V1));    // addu       $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1);    // sra        $v0, $v0, 1
            mm.WriteU16(c.SP + 72, (ushort)c.V0);    // sh         $v0, 0x48($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V1 = mm.ReadU16(c.V0 + 30);    // lhu        $v1, 0x1E($v0)
            mm.WriteU16(c.SP + 76, (ushort)0);    // sh         $zero, 0x4C($sp)
            c.V1 = c.V1 << 16;    // sll        $v1, $v1, 16
            c.V0 = (uint)((int)c.V1 >> 16);    // sra        $v0, $v1, 16
            c.V1 = c.V1 >> 31;    // srl        $v1, $v1, 31
            c.V0 = (uint)((int)(c.V0) + (int)(c.V1));    // addu       $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1);    // sra        $v0, $v0, 1
            mm.WriteU16(c.SP + 74, (ushort)c.V0);    // sh         $v0, 0x4A($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V0 = mm.ReadU16(c.V0 + 28);    // lhu        $v0, 0x1C($v0)
            c.V0 = c.V0 << 16;    // sll        $v0, $v0, 16
            c.V1 = (uint)((int)c.V0 >> 16);    // sra        $v1, $v0, 16
            c.V0 = c.V0 >> 31;    // srl        $v0, $v0, 31
            c.V1 = (uint)((int)(c.V1) + (int)(c.V0));    // addu       $v1, $v1, $v0
            c.V1 = (uint)((int)c.V1 >> 1);    // sra        $v1, $v1, 1
            mm.WriteU16(c.SP + 80, (ushort)c.V1);    // sh         $v1, 0x50($sp)
            c.V0 = mm.ReadU32(c.S0);    // lw         $v0, 0x0($s0)
            c.V1 = mm.ReadU16(c.V0 + 30);    // lhu        $v1, 0x1E($v0)
            mm.WriteU16(c.SP + 84, (ushort)0);    // sh         $zero, 0x54($sp)
            c.V1 = c.V1 << 16;    // sll        $v1, $v1, 16
            c.V0 = (uint)((int)c.V1 >> 16);    // sra        $v0, $v1, 16
            c.V1 = c.V1 >> 31;    // srl        $v1, $v1, 31
            c.V0 = (uint)((int)(c.V0) + (int)(c.V1));    // addu       $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 >> 1);    // sra        $v0, $v0, 1
            mm.WriteU16(c.SP + 82, (ushort)c.V0);    // sh         $v0, 0x52($sp)
            // Each RTPS projects one corner loaded into VXY0/VZ0. Register 14 holds the resulting
            // screen XY, which is stored into the vertex slots 12 bytes apart starting at +8.
            c.V0 = (uint)(c.SP + 56);    // addiu      $v0, $sp, 0x38
            gteWord = mm.ReadU32(c.V0);    // lwc2       $0, 0x0($v0)
            Gte.Write(0, gteWord);    // lwc2       $vxy0, 0x0($v0)
            gteWord = mm.ReadU32(c.V0 + 4);    // lwc2       $1, 0x4($v0)
            Gte.Write(1, gteWord);    // lwc2       $vz0, 0x4($v0)
            Gte.Rtps(12, false);    // rtps
            c.V0 = (uint)((int)(c.S0) + 8);    // addiu      $v0, $s0, 0x8
            gteWord = Gte.Read(14);    // swc2       $14, 0x0($v0)
            mm.WriteU32(c.V0, gteWord);
            c.V0 = (uint)(c.SP + 64);    // addiu      $v0, $sp, 0x40
            gteWord = mm.ReadU32(c.V0);    // lwc2       $0, 0x0($v0)
            Gte.Write(0, gteWord);    // lwc2       $vxy0, 0x0($v0)
            gteWord = mm.ReadU32(c.V0 + 4);    // lwc2       $1, 0x4($v0)
            Gte.Write(1, gteWord);    // lwc2       $vz0, 0x4($v0)
            Gte.Rtps(12, false);    // rtps
            c.V0 = (uint)((int)(c.S0) + 20);    // addiu      $v0, $s0, 0x14
            gteWord = Gte.Read(14);    // swc2       $14, 0x0($v0)
            mm.WriteU32(c.V0, gteWord);
            c.V0 = (uint)(c.SP + 72);    // addiu      $v0, $sp, 0x48
            gteWord = mm.ReadU32(c.V0);    // lwc2       $0, 0x0($v0)
            Gte.Write(0, gteWord);    // lwc2       $vxy0, 0x0($v0)
            gteWord = mm.ReadU32(c.V0 + 4);    // lwc2       $1, 0x4($v0)
            Gte.Write(1, gteWord);    // lwc2       $vz0, 0x4($v0)
            Gte.Rtps(12, false);    // rtps
            c.V0 = (uint)((int)(c.S0) + 32);    // addiu      $v0, $s0, 0x20
            gteWord = Gte.Read(14);    // swc2       $14, 0x0($v0)
            mm.WriteU32(c.V0, gteWord);
            c.V0 = (uint)(c.SP + 80);    // addiu      $v0, $sp, 0x50
            gteWord = mm.ReadU32(c.V0);    // lwc2       $0, 0x0($v0)
            Gte.Write(0, gteWord);    // lwc2       $vxy0, 0x0($v0)
            gteWord = mm.ReadU32(c.V0 + 4);    // lwc2       $1, 0x4($v0)
            Gte.Write(1, gteWord);    // lwc2       $vz0, 0x4($v0)
            Gte.Rtps(12, false);    // rtps
            c.V0 = (uint)((int)(c.S0) + 44);    // addiu      $v0, $s0, 0x2C
            gteWord = Gte.Read(14);    // swc2       $14, 0x0($v0)
            mm.WriteU32(c.V0, gteWord);
            c.RA = mm.ReadU32(c.SP + 140);    // lw         $ra, 0x8C($sp)
            c.S2 = mm.ReadU32(c.SP + 136);    // lw         $s2, 0x88($sp)
            c.S1 = mm.ReadU32(c.SP + 132);    // lw         $s1, 0x84($sp)
            c.S0 = mm.ReadU32(c.SP + 128);    // lw         $s0, 0x80($sp)
            c.SP += 144;
            return;
        }

        /// <summary>
        /// Steps the frame script at A0 for the entry at A1, with the record index at +19 and the
        /// ticks left at +31. Each record is 5 bytes: a duration, a little-endian texture base (u
        /// low, v high) and a size (w low, h high). Returns 1 while waiting, 129 when a record was
        /// loaded, and 0 on restart or on an 0xFF record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            c.SP -= 8;
            c.T0 = (uint)(int)c.A0;    // addu       $t0, $a0, $zero
            c.A3 = (uint)(int)c.A1;    // addu       $a3, $a1, $zero
            c.V0 = mm.ReadU8(c.A3 + 19);    // lbu        $v0, 0x13($a3)
            c.A2 = 0;    // addu       $a2, $zero, $zero
            // Record offset is index * 5, kept to one byte. Index 3 reads offset 15, index 51
            // reads 255, and index 52 wraps back to offset 4.
            c.V1 = (uint)((int)c.V0 << 2);    // sll        $v1, $v0, 2
            c.V1 = (uint)((int)c.V1 + (int)c.V0);    // addu       $v1, $v1, $v0
            c.V1 &= 255;    // andi       $v1, $v1, 0xFF
            c.V0 = mm.ReadU8(c.A3 + 31);    // lbu        $v0, 0x1F($a3)
            if(c.V0 == 0) goto block_7;    // beq        $v0, $zero, block_7
             // nop

                c.A1 = (uint)((int)c.T0 + (int)c.V1);    // addu       $a1, $t0, $v1
                goto block_8;    // beq        $zero, $zero, block_8
                 // nop

            block_7:
            c.A1 = (uint)((int)c.T0 + (int)c.V1);    // addu       $a1, $t0, $v1
            c.V1 = mm.ReadU8(c.A1);    // lbu        $v1, 0x0($a1)
            if(c.V1 == 0) goto block_10;    // beq        $v1, $zero, block_10
             // nop

                c.V0 = 255;    // addiu      $v0, $zero, 0xFF
                // 0xFF ends the script. Nothing is written and the index stays where it is, so
                // every later call lands here again and returns 0.
                if(c.V1 != c.V0) goto block_12;    // bne        $v1, $v0, block_12
                 // nop

                    c.A2 = 128;    // addiu      $a2, $zero, 0x80
                    c.V0 = 0;    // addu       $v0, $zero, $zero
                    goto block_9;    // beq        $zero, $zero, block_9
                     // nop

                block_12:
                c.A2 = 128;    // addiu      $a2, $zero, 0x80
                c.V0 = mm.ReadU8(c.A1);    // lbu        $v0, 0x0($a1)
                c.A1 = unchecked((uint)((int)c.A1) + 1);    // addiu      $a1, $a1, 0x1
                mm.WriteU8(c.A3 + 31, (byte)c.V0);    // sb         $v0, 0x1F($a3)
                c.V1 = mm.ReadU8(c.A1);    // lbu        $v1, 0x0($a1)
                c.A0 = mm.ReadU8(c.A1 + 1);    // lbu        $a0, 0x1($a1)
                c.A1 = unchecked((uint)((int)c.A1) + 2);    // addiu      $a1, $a1, 0x2
                c.V0 = mm.ReadU8(c.A1 + 1);    // lbu        $v0, 0x1($a1)
                c.A1 = mm.ReadU8(c.A1);    // lbu        $a1, 0x0($a1)
                c.V0 = (uint)((int)c.V0 << 8);    // sll        $v0, $v0, 8
                // The texture corners are base at +12, base + w at +24, base + (h << 8) at +36 and
                // base + both at +48. Worked example: base 0x2010 and size 0x0818 give 0x2010,
                // 0x2028, 0x2810 and 0x2828. A u + w above 255 carries into the v byte.
                c.A1 = (uint)((int)c.A1 + (int)c.V0);    // addu       $a1, $a1, $v0
                c.A0 = (uint)((int)c.A0 << 8);    // sll        $a0, $a0, 8
                c.V1 = (uint)((int)c.V1 + (int)c.A0);    // addu       $v1, $v1, $a0
                mm.WriteU16(c.SP, (ushort)c.A1);    // sh         $a1, 0x0($sp)
                c.A1 = (uint)((int)c.V1 + (int)c.A1);    // addu       $a1, $v1, $a1
                mm.WriteU16(c.A3 + 12, (ushort)c.V1);    // sh         $v1, 0xC($a3)
                c.V0 = mm.ReadU8(c.SP);    // lbu        $v0, 0x0($sp)
                c.A0 = mm.ReadU8(c.A3 + 19);    // lbu        $a0, 0x13($a3)
                c.V0 = (uint)((int)c.V1 + (int)c.V0);    // addu       $v0, $v1, $v0
                mm.WriteU16(c.A3 + 24, (ushort)c.V0);    // sh         $v0, 0x18($a3)
                c.V0 = mm.ReadU8(c.SP + 1);    // lbu        $v0, 0x1($sp)
                c.A0 = unchecked((uint)((int)c.A0) + 1);    // addiu      $a0, $a0, 0x1
                mm.WriteU16(c.A3 + 48, (ushort)c.A1);    // sh         $a1, 0x30($a3)
                mm.WriteU8(c.A3 + 19, (byte)c.A0);    // sb         $a0, 0x13($a3)
                c.V0 = (uint)((int)c.V0 << 8);    // sll        $v0, $v0, 8
                c.V1 = (uint)((int)c.V1 + (int)c.V0);    // addu       $v1, $v1, $v0
                mm.WriteU16(c.A3 + 36, (ushort)c.V1);    // sh         $v1, 0x24($a3)
                // Falls into the tick path, so a new duration is already counted down once by the
                // call that loads it.
                goto block_8;    // beq        $zero, $zero, block_8
                 // nop

            block_10:
            c.V0 = 255;    // addiu      $v0, $zero, 0xFF
            mm.WriteU8(c.A3 + 19, (byte)0);    // sb         $zero, 0x13($a3)
            mm.WriteU8(c.A3 + 31, (byte)0);    // sb         $zero, 0x1F($a3)
            c.V0 = mm.ReadU8(c.T0);    // lbu        $v0, 0x0($t0)
            mm.WriteU8(c.A3 + 31, (byte)c.V0);    // sb         $v0, 0x1F($a3)
            c.V0 = 0;    // addu       $v0, $zero, $zero
            c.A1 = mm.ReadU8(c.T0 + 4);    // lbu        $a1, 0x4($t0)
            c.A0 = mm.ReadU8(c.T0 + 1);    // lbu        $a0, 0x1($t0)
            c.A2 = mm.ReadU8(c.T0 + 3);    // lbu        $a2, 0x3($t0)
            c.V1 = mm.ReadU8(c.T0 + 2);    // lbu        $v1, 0x2($t0)
            c.A1 = (uint)((int)c.A1 << 8);    // sll        $a1, $a1, 8
            c.A2 = (uint)((int)c.A2 + (int)c.A1);    // addu       $a2, $a2, $a1
            c.V1 = (uint)((int)c.V1 << 8);    // sll        $v1, $v1, 8
            c.A0 = (uint)((int)c.A0 + (int)c.V1);    // addu       $a0, $a0, $v1
            mm.WriteU16(c.SP, (ushort)c.A2);    // sh         $a2, 0x0($sp)
            c.A2 = (uint)((int)c.A0 + (int)c.A2);    // addu       $a2, $a0, $a2
            mm.WriteU16(c.A3 + 12, (ushort)c.A0);    // sh         $a0, 0xC($a3)
            c.V1 = mm.ReadU8(c.SP);    // lbu        $v1, 0x0($sp)
            c.A1 = mm.ReadU8(c.A3 + 19);    // lbu        $a1, 0x13($a3)
            c.V1 = (uint)((int)c.A0 + (int)c.V1);    // addu       $v1, $a0, $v1
            mm.WriteU16(c.A3 + 24, (ushort)c.V1);    // sh         $v1, 0x18($a3)
            c.V1 = mm.ReadU8(c.SP + 1);    // lbu        $v1, 0x1($sp)
            c.A1 = unchecked((uint)((int)c.A1) + 1);    // addiu      $a1, $a1, 0x1
            mm.WriteU16(c.A3 + 48, (ushort)c.A2);    // sh         $a2, 0x30($a3)
            mm.WriteU8(c.A3 + 19, (byte)c.A1);    // sb         $a1, 0x13($a3)
            c.V1 = (uint)((int)c.V1 << 8);    // sll        $v1, $v1, 8
            c.A0 = (uint)((int)c.A0 + (int)c.V1);    // addu       $a0, $a0, $v1
            mm.WriteU16(c.A3 + 36, (ushort)c.A0);    // sh         $a0, 0x24($a3)
            goto block_9;    // b          block_9
            block_8:
            c.V0 = (uint)((int)c.A2 | 1);    // ori        $v0, $a2, 0x1
            c.V1 = mm.ReadU8(c.A3 + 31);    // lbu        $v1, 0x1F($a3)
            c.V0 &= 255;    // andi       $v0, $v0, 0xFF
            c.V1 = unchecked((uint)((int)c.V1) - 1);    // addiu      $v1, $v1, -1
            mm.WriteU8(c.A3 + 31, (byte)c.V1);    // sb         $v1, 0x1F($a3)
            block_9:
            c.SP += 8;
            return;
        }

        /// <summary>
        /// Returns the first entry along the +0 links whose +43 byte is 0. Returns 0 when A0 is
        /// null or no such entry exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            if(c.A0 == 0) goto block_3;    // beq        $a0, $zero, block_3
             // nop

            c.V0 = 0;    // addu       $v0, $zero, $zero
            block_1:
            Interrupts.Poll(c, m);
            c.V0 = mm.ReadU8(c.A0 + 43);    // lbu        $v0, 0x2B($a0)
            if(c.V0 != 0) goto block_6;    // bne        $v0, $zero, block_6
             // nop

                c.V0 = c.A0;    // or         $v0, $a0, $zero
                return;    // jr         $ra
                 // nop

            block_6:
            c.V0 = c.A0;    // or         $v0, $a0, $zero
            c.A0 = mm.ReadU32(c.A0);    // lw         $a0, 0x0($a0)
            if(c.A0 == 0) goto block_3;    // beq        $a0, $zero, block_3
             // nop

                c.V0 = 0;    // addu       $v0, $zero, $zero
                goto block_1;    // b          block_1
                 // nop

            block_3:
            c.V0 = 0;    // addu       $v0, $zero, $zero
            return;    // jr         $ra
             // nop

        }

        /// <summary>
        /// Returns the first entry that starts a run of (A1 &amp; 0xFF) consecutive entries with
        /// +43 == 0 along the +0 links. Returns 0 if A0 is null or the chain ends first. A count of
        /// 0, or 256 after the mask, never matches because a run starts at length 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            if(c.A0 == 0) goto block_17;    // beq        $a0, $zero, block_17
             // nop

            c.V0 = 0;    // addu       $v0, $zero, $zero
            c.T0 = c.A1 & 255;    // andi       $t0, $a1, 0xFF
            block_1:
            Interrupts.Poll(c, m);
            c.V0 = mm.ReadU8(c.A0 + 43);    // lbu        $v0, 0x2B($a0)
            if(c.V0 != 0) goto block_24;    // bne        $v0, $zero, block_24
             // nop

                c.V1 = 1;    // addiu      $v1, $zero, 0x1
                c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);    // slt        $v0, $v1, $t0
                c.A3 = (uint)(int)c.A0;    // addu       $a3, $a0, $zero
                if(c.V0 == 0) goto block_6;    // beq        $v0, $zero, block_6
                 // nop

                    c.A2 = c.A1 & 255;    // andi       $a2, $a1, 0xFF
                    block_4:
                    Interrupts.Poll(c, m);
                    c.A0 = mm.ReadU32(c.A0);    // lw         $a0, 0x0($a0)
                    // Reaching the end of the chain in the middle of a run returns 0, however long
                    // the run already was.
                    if(c.A0 == 0) goto block_17;    // beq        $a0, $zero, block_17
                     // nop

                        c.V0 = 0;    // addu       $v0, $zero, $zero
                        c.V0 = mm.ReadU8(c.A0 + 43);    // lbu        $v0, 0x2B($a0)
                        if(c.V0 != 0) goto block_6;    // bne        $v0, $zero, block_6
                         // nop

                            c.V1 = unchecked((uint)((int)c.V1) + 1);    // addiu      $v1, $v1, 0x1
                            c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);    // slt        $v0, $v1, $a2
                            if(c.V0 != 0) goto block_4;    // bne        $v0, $zero, block_4
                             // nop

                    block_6:
                    if(c.V1 != c.T0) goto block_11;    // bne        $v1, $t0, block_11
                     // nop

                        c.V0 = c.A3;    // or         $v0, $a3, $zero
                        return;    // jr         $ra
                         // nop

                    block_11:
                    c.V0 = c.A3;    // or         $v0, $a3, $zero
                c.A0 = mm.ReadU32(c.A0);    // lw         $a0, 0x0($a0)
                if(c.A0 == 0) goto block_17;    // beq        $a0, $zero, block_17
                 // nop

                    c.V0 = 0;    // addu       $v0, $zero, $zero
                    goto block_1;    // b          block_1
                     // nop

            block_17:
                c.V0 = 0;    // addu       $v0, $zero, $zero
            return;    // jr         $ra
             // nop

            block_24:
            c.V1 = 1;    // addiu      $v1, $zero, 0x1
            c.A0 = mm.ReadU32(c.A0);    // lw         $a0, 0x0($a0)
            if(c.A0 == 0) goto block_17;    // beq        $a0, $zero, block_17
             // nop

                c.V0 = 0;    // addu       $v0, $zero, $zero
                goto block_1;    // b          block_1
                 // nop

        }

        /// <summary>
        /// Flips +43 of the first entry: nonzero becomes 0 and zero becomes 1. Then, for A1
        /// entries, sets bit 0x8 of +50 when +43 is zero and clears it otherwise. Each following
        /// entry gets +43 equal to the inverse of its predecessor's, so the values alternate along
        /// the chain. A0 must be non-null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            c.V0 = mm.ReadU8(c.A0 + 43);    // lbu        $v0, 0x2B($a0)
            if(c.V0 == 0) goto block_2;    // beq        $v0, $zero, block_2
             // nop

                c.SP -= 8;
                mm.WriteU8(c.A0 + 43, (byte)0);    // sb         $zero, 0x2B($a0)
                goto block_3;    // beq        $zero, $zero, block_3
                 // nop

            block_2:
            c.SP -= 8;
            c.V0 = 1;    // addiu      $v0, $zero, 0x1
            mm.WriteU8(c.A0 + 43, (byte)c.V0);    // sb         $v0, 0x2B($a0)
            block_3:
            if((int)c.A1 > 0) goto block_5;    // bgtz       $a1, block_5
             // nop

            c.V1 = 0;    // addu       $v1, $zero, $zero
            goto block_7;    // beq        $zero, $zero, block_7
             // nop

            block_5:
            c.V1 = 0;    // addu       $v1, $zero, $zero
            block_6:
            Interrupts.Poll(c, m);
            c.V0 = mm.ReadU8(c.A0 + 43);    // lbu        $v0, 0x2B($a0)
            if(c.V0 == 0) goto block_8;    // beq        $v0, $zero, block_8
             // nop

                c.A2 = 0;    // addu       $a2, $zero, $zero
                c.V0 = mm.ReadU16(c.A0 + 50);    // lhu        $v0, 0x32($a0)
                c.V0 = c.V0 & 65527;    // andi       $v0, $v0, 0xFFF7
                goto block_10;    // beq        $zero, $zero, block_10
                 // nop

            block_8:
            c.V0 = mm.ReadU16(c.A0 + 50);    // lhu        $v0, 0x32($a0)
            c.A2 = 1;    // addiu      $a2, $zero, 0x1
            c.V0 = c.V0 | 8;    // ori        $v0, $v0, 0x8
            block_10:
            mm.WriteU16(c.A0 + 50, (ushort)c.V0);    // sh         $v0, 0x32($a0)
            c.A0 = mm.ReadU32(c.A0);    // lw         $a0, 0x0($a0)
            // When the chain ends before the count is reached, 0 is returned.
            if(c.A0 == 0) goto block_19;    // beq        $a0, $zero, block_19
             // nop

                c.V1 = unchecked((uint)((int)c.V1) + 1);    // addiu      $v1, $v1, 0x1
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);    // slt        $v0, $v1, $a1
                if(c.V0 == 0) goto block_20;    // beq        $v0, $zero, block_20
                 // nop

                    mm.WriteU8(c.A0 + 43, (byte)c.A2);    // sb         $a2, 0x2B($a0)
                    goto block_6;    // beq        $zero, $zero, block_6
                     // nop

            block_19:
            c.V1 = unchecked((uint)((int)c.V1) + 1);    // addiu      $v1, $v1, 0x1
            Interrupts.Poll(c, m);
            c.V0 = 0;    // addu       $v0, $zero, $zero
            c.SP += 8;
            return;    // jr         $ra
             // nop

            block_20:
            mm.WriteU8(c.A0 + 43, (byte)c.A2);    // sb         $a2, 0x2B($a0)
            block_7:
            c.V0 = c.A0;    // or         $v0, $a0, $zero
            c.SP += 8;
            return;    // jr         $ra
             // nop

        }

        /// <summary>
        /// Clears +19, +31 and +43 of the entry at A0, so UpdateAnimation_nz0 restarts and the find
        /// routines treat the entry as free. Then zeroes the linked entry's fields read by
        /// UnkPrimHelper_nz0, except the angles at +44 and +46. The link at +0 must be non-null,
        /// since every write goes through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU8(c.A0 + 19, (byte)0);    // sb         $zero, 0x13($a0)
            mm.WriteU8(c.A0 + 31, (byte)0);    // sb         $zero, 0x1F($a0)
            mm.WriteU8(c.A0 + 43, (byte)0);    // sb         $zero, 0x2B($a0)
            mm.WriteU16(c.V0 + 20, (ushort)0);    // sh         $zero, 0x14($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 22, (ushort)0);    // sh         $zero, 0x16($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 10, (ushort)0);    // sh         $zero, 0xA($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 8, (ushort)0);    // sh         $zero, 0x8($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 14, (ushort)0);    // sh         $zero, 0xE($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 12, (ushort)0);    // sh         $zero, 0xC($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 18, (ushort)0);    // sh         $zero, 0x12($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 16, (ushort)0);    // sh         $zero, 0x10($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 24, (ushort)0);    // sh         $zero, 0x18($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 26, (ushort)0);    // sh         $zero, 0x1A($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 28, (ushort)0);    // sh         $zero, 0x1C($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 30, (ushort)0);    // sh         $zero, 0x1E($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU8(c.V0 + 36, (byte)0);    // sb         $zero, 0x24($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU8(c.V0 + 37, (byte)0);    // sb         $zero, 0x25($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU8(c.V0 + 40, (byte)0);    // sb         $zero, 0x28($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU8(c.V0 + 42, (byte)0);    // sb         $zero, 0x2A($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 32, (ushort)0);    // sh         $zero, 0x20($v0)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 34, (ushort)0);    // sh         $zero, 0x22($v0)
            return;    // jr         $ra
             // nop

        }

        /// <summary>
        /// Resets the pair, then sets A0+43 to 0x8 so UnkPrimHelper_nz0 advances the position on
        /// each call. It also sets the linked entry's +43 to 1, which makes FindFirstUnkPrim_nz0
        /// skip it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            c.SP -= 24;
            mm.WriteU32(c.SP + 16, c.S0);    // sw         $s0, 0x10($sp)
            mm.WriteU32(c.SP + 20, c.RA);    // sw         $ra, 0x14($sp)
            c.S0 = (uint)((int)c.A0);    // addu       $s0, $a0, $zero
            c.RA = 0x801CA090;    // jal        PrimResetNext
            PrimResetNext_nz0(c, m);
            // These writes must follow the reset, which clears A0+43.
            c.V1 = mm.ReadU32(c.S0);    // lw         $v1, 0x0($s0)
            c.V0 = 8;    // addiu      $v0, $zero, 0x8
            mm.WriteU8(c.S0 + 43, (byte)c.V0);    // sb         $v0, 0x2B($s0)
            c.V0 = 1;    // addiu      $v0, $zero, 0x1
            mm.WriteU8(c.V1 + 43, (byte)c.V0);    // sb         $v0, 0x2B($v1)
            c.V1 = mm.ReadU32(c.S0);    // lw         $v1, 0x0($s0)
            c.V0 = 2;    // addiu      $v0, $zero, 0x2
            mm.WriteU8(c.V1 + 7, (byte)c.V0);    // sb         $v0, 0x7($v1)
            c.V1 = mm.ReadU32(c.S0);    // lw         $v1, 0x0($s0)
            c.V0 = 10;    // addiu      $v0, $zero, 0xA
            mm.WriteU16(c.V1 + 50, (ushort)c.V0);    // sh         $v0, 0x32($v1)
            c.RA = mm.ReadU32(c.SP + 20);    // lw         $ra, 0x14($sp)
            c.S0 = mm.ReadU32(c.SP + 16);    // lw         $s0, 0x10($sp)
            c.SP += 24;
            return;    // jr         $ra
             // nop

        }

        /// <summary>
        /// Zeroes +43 on the entry and on its linked entry, so both count as free for the find
        /// routines. Sets +50 to 8 on both, the bit PrimToggleVisibility_nz0 sets when +43 is zero,
        /// and writes 4 to the linked entry's +7. The link must be non-null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            c.A1 = 8;    // addiu      $a1, $zero, 0x8
            mm.WriteU8(c.A0 + 43, (byte)0);    // sb         $zero, 0x2B($a0)
            mm.WriteU16(c.A0 + 50, (ushort)c.A1);    // sh         $a1, 0x32($a0)
            mm.WriteU8(c.V0 + 43, (byte)0);    // sb         $zero, 0x2B($v0)
            c.V1 = mm.ReadU32(c.A0);    // lw         $v1, 0x0($a0)
            c.V0 = 4;    // addiu      $v0, $zero, 0x4
            mm.WriteU8(c.V1 + 7, (byte)c.V0);    // sb         $v0, 0x7($v1)
            c.V0 = mm.ReadU32(c.A0);    // lw         $v0, 0x0($a0)
            mm.WriteU16(c.V0 + 50, (ushort)c.A1);    // sh         $a1, 0x32($v0)
            return;    // jr         $ra
             // nop

        }

        /// <summary>
        /// Subtracts A1 &amp; 0xFF from the three colour bytes of each corner at +4, +16, +28 and
        /// +40, clamping at 0. The fourth byte of each group, such as +7, is never changed. Returns
        /// 1 if any channel was at least the amount before the subtraction, otherwise 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_nz0(CpuContext c, IMemory m) {
            PSMemory mm = (PSMemory)m;
            c.A2 = 0;    // addu       $a2, $zero, $zero
            c.A0 = unchecked((uint)((int)c.A0) + 4);    // addiu      $a0, $a0, 0x4
            c.T0 = 0;    // addu       $t0, $zero, $zero
            c.A1 = c.A1 & 255;    // andi       $a1, $a1, 0xFF
            block_1:
            Interrupts.Poll(c, m);
            c.V1 = (uint)(int)c.A0;    // addu       $v1, $a0, $zero
            c.A3 = unchecked((uint)((int)c.A0) + 3);    // addiu      $a3, $a0, 0x3
            block_3:
            Interrupts.Poll(c, m);
            c.V0 = mm.ReadU8(c.V1);    // lbu        $v0, 0x0($v1)
            c.V0 = unchecked((uint)((int)c.V0 - (int)c.A1));    // subu       $v0, $v0, $a1
            // A channel equal to the amount drops to 0 but still sets the flag. So a fade that
            // stops on a 0 return needs one more call after every channel reaches 0, and an amount
            // of 0 always returns 1. Worked example: amount 16 on 16 gives 0 with the flag; on 10
            // it gives 0 without.
            if((int)c.V0 >= 0) goto block_6;    // bgez       $v0, block_6
             // nop

                c.V0 = 0;    // addu       $v0, $zero, $zero
                goto block_7;    // b          block_7
                 // nop

            block_6:
            c.A2 = c.A2 | 1;    // ori        $a2, $a2, 0x1
            block_7:
            mm.WriteU8(c.V1, (byte)c.V0);    // sb         $v0, 0x0($v1)
            c.V1 = unchecked((uint)((int)c.V1) + 1);    // addiu      $v1, $v1, 0x1
            c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);    // slt        $v0, $v1, $a3
            if(c.V0 != 0) goto block_3;    // bne        $v0, $zero, block_3
             // nop

            c.T0 = unchecked((uint)((int)c.T0) + 1);    // addiu      $t0, $t0, 0x1
            c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);    // slti       $v0, $t0, 0x4
            if(c.V0 == 0) goto block_9;    // beq        $v0, $zero, block_9
             // nop

                c.A0 = unchecked((uint)((int)c.A0) + 12);    // addiu      $a0, $a0, 0xC
                goto block_1;    // b          block_1
                 // nop

            block_9:
            c.A0 = unchecked((uint)((int)c.A0) + 12);    // addiu      $a0, $a0, 0xC
            c.V0 = c.A2;    // or         $v0, $a2, $zero
            return;    // jr         $ra
             // nop

        }
    }
}
