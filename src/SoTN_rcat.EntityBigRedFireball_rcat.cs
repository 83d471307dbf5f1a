using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBigRedFireball_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
// Prologue
        c.SP = c.SP - 32;
// S1 keeps the entity across calls, S0 keeps the speed across rsin and rcos, and each call
// overwrites RA, so all three are saved.
mem.WriteU32(c.SP + 20, c.S1);     // sw      $s1, 0x14($sp)
        c.S1 = c.A0;                   // or      $s1, $a0, $zero
mem.WriteU32(c.SP + 24, c.RA);     // sw      $ra, 0x18($sp)
mem.WriteU32(c.SP + 16, c.S0);     // sw      $s0, 0x10($sp)
        // Setup runs only while the halfword at 0x2C is zero. Every call still moves and animates
        // the entity.
        c.V0 = mem.ReadU16(c.S1 + 44);           // lhu     $v0, 0x2c($s1)
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000;      // lui     $a0, 0x8018
            c.A0 = c.A0 + 4036;           // addiu   $a0, $a0, 0xfc4
            c.RA = 0x801BC3B0;      // jal     InitializeEntity
            InitializeEntity_rcat(c, m);

            c.V1 = mem.ReadU8(c.S1 + 24);            // lbu     $v1, 0x18($s1)
            c.V0 = 2;                       // addiu   $v0, $zero, 0x2
mem.WriteU16(c.S1 + 84, (ushort)(c.V0));     // sh      $v0, 0x54($s1)
            c.V0 = 0x81B6;
mem.WriteU16(c.S1 + 22, (ushort)(c.V0));     // sh      $v0, 0x16($s1)
            c.V0 = 0x70;                    // addiu   $v0, $zero, 0x70
mem.WriteU8(c.S1 + 108, (byte)(c.V0));       // sb      $v0, 0x6c($s1)
            c.V0 = 0xC0;                    // addiu   $v0, $zero, 0xc0
mem.WriteU16(c.S1 + 36, (ushort)(c.V0));     // sh      $v0, 0x24($s1)
            c.V0 = mem.ReadU8(c.S1 + 25);            // lbu     $v0, 0x19($s1)
            c.V1 = c.V1 | 0x30;             // ori     $v1, $v1, 0x30
mem.WriteU8(c.S1 + 24, (byte)(c.V1));        // sb      $v1, 0x18($s1)
            c.V1 = mem.ReadU8(c.S1 + 132);           // lbu     $v1, 0x84($s1)
            c.V0 = c.V0 | 0xC;              // ori     $v0, $v0, 0xc
mem.WriteU8(c.S1 + 25, (byte)(c.V0));        // sb      $v0, 0x19($s1)
            c.V0 = 0x1;                     // addiu   $v0, $zero, 0x1
            // Only values 1 and 2 of the byte at 0x84 adjust the angle. Any other value leaves the
            // angle and the byte at 0x85 unchanged.
            if (c.V1 == c.V0)
            {
                c.V0 = 0x2;                 // addiu   $v0, $zero, 0x2
                c.V0 = mem.ReadU8(c.S1 + 133);           // lbu     $v0, 0x85($s1)
                // sltiu   $v0, $v0, 0x4
                c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
                c.A0 = 0x2AAA0000;      // lui     $a0, 0x2aaa
                // Only when the byte at 0x85 is 4 or more: adding 0xFD and storing a byte
                // subtracts 3 (5 becomes 2). The angle turns by 2048, half of its 12-bit range.
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 133);           // lbu     $v0, 0x85($s1)
                    c.V1 = mem.ReadU16(c.S1 + 128);          // lhu     $v1, 0x80($s1)
                    c.V0 = c.V0 + 0xFD;            // addiu   $v0, $v0, 0xfd
                    c.V1 = c.V1 - 2048;           // addiu   $v1, $v1, 0xf800
mem.WriteU8(c.S1 + 133, (byte)(c.V0));       // sb      $v0, 0x85($s1)
mem.WriteU16(c.S1 + 128, (ushort)(c.V1));    // sh      $v1, 0x80($s1)
                }
            }
            else
            {
                c.V0 = 0x2;                 // addiu   $v0, $zero, 0x2
                c.A0 = 0x2AAA0000;      // lui     $a0, 0x2aaa
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 133);           // lbu     $v0, 0x85($s1)
                    // When the byte at 0x84 is 2, the angle grows by the byte at 0x85 times 192
                    // (x3, then x64). A byte of 2 adds 384.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S1 + 128);          // lhu     $v0, 0x80($s1)
                    c.V1 = c.V1 << 6;
                    c.V0 = c.V0 + c.V1;
mem.WriteU16(c.S1 + 128, (ushort)(c.V0));    // sh      $v0, 0x80($s1)
                }
            }
            c.V0 = mem.ReadU8(c.S1 + 133);           // lbu     $v0, 0x85($s1)
            // A0 already holds 0x2AAA0000 on every path above, so this completes the multiplier
            // 0x2AAAAAAB. HI of a product with it is about one sixth of the other operand.
            c.A0 = c.A0 | 0xAAAB;           // ori     $a0, $a0, 0xaaab
            // V1 = byte at 0x85 times 320 (x5, then x64).
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            long m1 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)m1;
            c.HI = (uint)(m1 >> 32);
            c.V0 = mem.ReadU16(c.S1 + 128);          // lhu     $v0, 0x80($s1)
            // The angle is wrapped to 0..4095 before it is stored back, copied to 0x1E, and passed
            // to rsin and rcos.
            c.V0 = c.V0 & 0xFFF;            // andi    $v0, $v0, 0xfff
mem.WriteU16(c.S1 + 128, (ushort)(c.V0));    // sh      $v0, 0x80($s1)
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128);    // lh      $a0, 0x80($s1)
            // Sign word of the dividend: 0 when it is non-negative, all ones when negative.
            // Subtracting it rounds the quotient toward zero.
            c.V1 = (uint)((int)c.V1 >> 31);
mem.WriteU16(c.S1 + 30, (ushort)(c.V0));     // sh      $v0, 0x1e($s1)
            // S0 = (HI >> 2) minus the sign word in V1, which is V1 / 24 truncated toward zero.
            // The speed is therefore the byte at 0x85 times 40/3: a byte of 3 gives 960 / 24 = 40.
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 0x801BC49C;      // jal     rsin
            SoTN_main.rsin(c, m);

            // Word at 0x08 = speed times the rsin result, keeping the low 32 bits of the product.
            long m2 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)m2;
            c.HI = (uint)(m2 >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 128);    // lh      $a0, 0x80($s1)
            c.V0 = c.LO;
mem.WriteU32(c.S1 + 8, c.V0);     // sw      $v0, 0x8($s1)
            c.RA = 0x801BC4B0;      // jal     rcos
            SoTN_main.rcos(c, m);

            long m3 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)m3;
            c.HI = (uint)(m3 >> 32);
            c.V0 = c.LO;
            // Word at 0x0C is the negated product of the speed and the rcos result.
            c.V0 = 0 - c.V0;
mem.WriteU32(c.S1 + 12, c.V0);    // sw      $v0, 0xc($s1)
        }
        c.V0 = mem.ReadU16(c.S1 + 80);           // lhu     $v0, 0x50($s1)
        // sltiu   $v0, $v0, 0xd
        c.V0 = (uint)((c.V0 < 13) ? 1 : 0);
        // Once the halfword at 0x50 is 13 or more, each call scales the words at 0x08 and 0x0C to
        // three quarters, so the slowdown compounds per call.
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S1 + 8);            // lw      $v1, 0x8($s1)
            // Adding 3 to a negative value before the arithmetic shift makes the divide by 4
            // truncate toward zero. For example, -10 becomes -7 >> 2 = -2, times 3 is -6, while
            // +10 gives 6.
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 3;              // addiu   $v1, $v1, 0x3
            }
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = mem.ReadU32(c.S1 + 12);           // lw      $a0, 0xc($s1)
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32(c.S1 + 8, c.V0);    // sw      $v0, 0x8($s1)
            }
            else
            {
                // Same bias for the word at 0x0C. The store to 0x08 happens on both paths.
                mem.WriteU32(c.S1 + 8, c.V0);    // sw      $v0, 0x8($s1)
                c.A0 = c.A0 + 3;                // addiu   $a0, $a0, 0x3
            }
            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
mem.WriteU32(c.S1 + 12, c.V0);   // sw      $v0, 0xc($s1)
        }
        c.RA = 0x801BC51C;      // jal     MoveEntity
        MoveEntity_rcat(c, m);

        c.A0 = 0x80180000;      // lui     $a0, 0x8018
        c.A0 = c.A0 + 7616;           // addiu   $a0, $a0, 0x1dc0
        c.A1 = c.S1;                   // or      $a1, $s1, $zero
        c.RA = 0x801BC52C;      // jal     AnimateEntity
        AnimateEntity_rcat(c, m);

        // A zero result from AnimateEntity destroys the entity. S1 still holds the entity here
        // because it is saved across calls.
        if (c.V0 == 0)
        {
            c.A0 = c.S1;                   // or      $a0, $s1, $zero
            c.RA = 0x801BC53C;      // jal     DestroyEntity
            DestroyEntity_rcat(c, m);
        }
// Epilogue
        c.RA = mem.ReadU32(c.SP + 24);     // lw      $ra, 0x18($sp)
        c.S1 = mem.ReadU32(c.SP + 20);     // lw      $s1, 0x14($sp)
        c.S0 = mem.ReadU32(c.SP + 16);     // lw      $s0, 0x10($sp)
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Splits a quad of four 8-byte vertices (A0..A3) into four sub-quads on a 3x3 grid of corners
    /// and midpoints, then recurses by depth. At depth 1, each sub-quad with a positive projection
    /// result is written into the next node of a linked list. Stack arguments are the source prim
    /// (0x10), depth (0x14), list node (0x18) and scratch (0x1C).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc1_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
// Prologue
        c.SP = c.SP - 128;
        c.T0 = c.A0;
        // The frame is 128 bytes, so offsets 0x90..0x9C here read the caller's stack arguments at
        // 0x10..0x1C.
        c.T3 = mem.ReadU32(c.SP + 152);  // lw       $t3, 0x98($sp)
        c.T4 = mem.ReadU32(c.SP + 156);  // lw       $t4, 0x9c($sp)
        c.T5 = mem.ReadU32(c.SP + 144);  // lw       $t5, 0x90($sp)
        c.T1 = c.A1;
mem.WriteU32(c.SP + 124, c.RA);  // sw       $ra, 0x7c($sp)
mem.WriteU32(c.SP + 120, c.FP);  // sw       $fp, 0x78($sp)
mem.WriteU32(c.SP + 116, c.S7);  // sw       $s7, 0x74($sp)
mem.WriteU32(c.SP + 112, c.S6);  // sw       $s6, 0x70($sp)
mem.WriteU32(c.SP + 108, c.S5);  // sw       $s5, 0x6c($sp)
mem.WriteU32(c.SP + 104, c.S4);  // sw       $s4, 0x68($sp)
mem.WriteU32(c.SP + 100, c.S3);  // sw       $s3, 0x64($sp)
mem.WriteU32(c.SP + 96, c.S2);   // sw       $s2, 0x60($sp)
mem.WriteU32(c.SP + 92, c.S1);   // sw       $s1, 0x5c($sp)
        // A null list pointer returns 0 at once. S0 is stored on both paths because the epilogue
        // restores it either way.
        if (c.T3 == 0)
        {
mem.WriteU32(c.SP + 88, c.S0);   // sw       $s0, 0x58($sp)
            goto ReturnZero;
        }
mem.WriteU32(c.SP + 88, c.S0);   // sw       $s0, 0x58($sp)
        // Scratch layout: T2 is the 52-byte working prim, S5 = T2+52 is the vertex grid (9 slots
        // of 8 bytes) and S6 = T2+124 is the UV grid (9 byte pairs, 20 bytes reserved). T4 =
        // T2+144 goes to the child call, so each level uses 144 bytes and depth 2 needs 288.
        c.T2 = c.T4;                   // move     $t2, $t4
        c.T4 = c.T4 + 52;              // addiu    $t4, $t4, 0x34
        c.S5 = c.T4;                   // move     $s5, $t4
        c.T4 = c.T4 + 72;              // addiu    $t4, $t4, 0x48
        // Corners go to grid slots 0, 2, 6 and 8 (row*3+col). The lwl/lwr pairs let the vertex
        // pointers be unaligned.
        c.V0 = mem.ReadWordLeft(c.V0, c.T0 + 3);     // lwl      $v0, 0x3($t0)
        c.V0 = mem.ReadWordRight(c.V0, c.T0);     // lwr      $v0, 0x0($t0)
        c.V1 = mem.ReadWordLeft(c.V1, c.T0 + 7);     // lwl      $v1, 0x7($t0)
        c.V1 = mem.ReadWordRight(c.V1, c.T0 + 4);     // lwr      $v1, 0x4($t0)
        mem.WriteWordLeft(c.S5 + 3, c.V0);    // swl      $v0, 0x3($s5)
        mem.WriteWordRight(c.S5, c.V0);     // swr      $v0, 0x0($s5)
        mem.WriteWordLeft(c.S5 + 7, c.V1);    // swl      $v1, 0x7($s5)
        mem.WriteWordRight(c.S5 + 4, c.V1);     // swr      $v1, 0x4($s5)
        c.V0 = mem.ReadWordLeft(c.V0, c.T1 + 3);     // lwl      $v0, 0x3($t1)
        c.V0 = mem.ReadWordRight(c.V0, c.T1);     // lwr      $v0, 0x0($t1)
        c.V1 = mem.ReadWordLeft(c.V1, c.T1 + 7);     // lwl      $v1, 0x7($t1)
        c.V1 = mem.ReadWordRight(c.V1, c.T1 + 4);     // lwr      $v1, 0x4($t1)
        mem.WriteWordLeft(c.S5 + 19, c.V0);    // swl      $v0, 0x13($s5)
        mem.WriteWordRight(c.S5 + 16, c.V0);    // swr      $v0, 0x10($s5)
        mem.WriteWordLeft(c.S5 + 23, c.V1);    // swl      $v1, 0x17($s5)
        mem.WriteWordRight(c.S5 + 20, c.V1);    // swr      $v1, 0x14($s5)
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);     // lwl      $v0, 0x3($a2)
        c.V0 = mem.ReadWordRight(c.V0, c.A2);     // lwr      $v0, 0x0($a2)
        c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7);     // lwl      $v1, 0x7($a2)
        c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4);     // lwr      $v1, 0x4($a2)
        mem.WriteWordLeft(c.S5 + 51, c.V0);    // swl      $v0, 0x33($s5)
        mem.WriteWordRight(c.S5 + 48, c.V0);    // swr      $v0, 0x30($s5)
        mem.WriteWordLeft(c.S5 + 55, c.V1);    // swl      $v1, 0x37($s5)
        mem.WriteWordRight(c.S5 + 52, c.V1);    // swr      $v1, 0x34($s5)
        c.V0 = mem.ReadWordLeft(c.V0, c.A3 + 3);     // lwl      $v0, 0x3($a3)
        c.V0 = mem.ReadWordRight(c.V0, c.A3);     // lwr      $v0, 0x0($a3)
        c.V1 = mem.ReadWordLeft(c.V1, c.A3 + 7);     // lwl      $v1, 0x7($a3)
        c.V1 = mem.ReadWordRight(c.V1, c.A3 + 4);     // lwr      $v1, 0x4($a3)
        mem.WriteWordLeft(c.S5 + 67, c.V0);    // swl      $v0, 0x43($s5)
        mem.WriteWordRight(c.S5 + 64, c.V0);    // swr      $v0, 0x40($s5)
        mem.WriteWordLeft(c.S5 + 71, c.V1);    // swl      $v1, 0x47($s5)
        mem.WriteWordRight(c.S5 + 68, c.V1);    // swr      $v1, 0x44($s5)
        c.S6 = c.T4;                   // move     $s6, $t4
        c.T4 = c.T4 + 20;              // addiu    $t4, $t4, 0x14
        c.A3 = c.T2;                   // move     $a3, $t2
        c.A2 = c.T5;                   // move     $a2, $t5
        c.T0 = c.A2 + 48;              // addiu    $t0, $a2, 0x30
        // Each midpoint component is (a + b + 1) >> 1 with an arithmetic shift, so halves round
        // up: 3 and 6 give 5, and -3 and -6 give -4. Only x, y and z at 0, 2 and 4 are averaged.
        // The edge slots 1, 7, 3 and 5 are filled first, because the centre slot 4 is the mean of
        // 3 and 5.
        c.V0 = (uint)(short)mem.ReadU16(c.S5);      // lh       $v0, 0x0($s5)
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 16); // lh       $v1, 0x10($s5)
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 18); // lh       $a0, 0x12($s5)
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2);  // lh       $v1, 0x2($s5)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.S5 + 8, (ushort)(c.V0));      // sh       $v0, 0x8($s5)
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4);  // lh       $v0, 0x4($s5)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 20); // lh       $a0, 0x14($s5)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU16(c.S5 + 10, (ushort)(c.V1));     // sh       $v1, 0xa($s5)
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 48); // lh       $v1, 0x30($s5)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 64); // lh       $a0, 0x40($s5)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.S5 + 12, (ushort)(c.V0));     // sh       $v0, 0xc($s5)
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 50); // lh       $v0, 0x32($s5)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66); // lh       $a0, 0x42($s5)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU16(c.S5 + 56, (ushort)(c.V1));     // sh       $v1, 0x38($s5)
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 52); // lh       $v1, 0x34($s5)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68); // lh       $a0, 0x44($s5)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.S5 + 58, (ushort)(c.V0));     // sh       $v0, 0x3a($s5)
        c.V0 = (uint)(short)mem.ReadU16(c.S5);      // lh       $v0, 0x0($s5)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 48); // lh       $a0, 0x30($s5)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU16(c.S5 + 60, (ushort)(c.V1));     // sh       $v1, 0x3c($s5)
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 2);  // lh       $v1, 0x2($s5)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 50); // lh       $a0, 0x32($s5)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.S5 + 24, (ushort)(c.V0));     // sh       $v0, 0x18($s5)
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 4);  // lh       $v0, 0x4($s5)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 52); // lh       $a0, 0x34($s5)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU16(c.S5 + 26, (ushort)(c.V1));     // sh       $v1, 0x1a($s5)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.S5 + 28, (ushort)(c.V0));     // sh       $v0, 0x1c($s5)
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 16); // lh       $v0, 0x10($s5)
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 64); // lh       $v1, 0x40($s5)
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 66); // lh       $a0, 0x42($s5)
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 18); // lh       $v1, 0x12($s5)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.S5 + 40, (ushort)(c.V0));     // sh       $v0, 0x28($s5)
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 20); // lh       $v0, 0x14($s5)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 68); // lh       $a0, 0x44($s5)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU16(c.S5 + 42, (ushort)(c.V1));     // sh       $v1, 0x2a($s5)
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 24); // lh       $v1, 0x18($s5)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 40); // lh       $a0, 0x28($s5)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.S5 + 44, (ushort)(c.V0));     // sh       $v0, 0x2c($s5)
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 42); // lh       $v0, 0x2a($s5)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = (uint)(short)mem.ReadU16(c.S5 + 26); // lh       $a0, 0x1a($s5)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU16(c.S5 + 32, (ushort)(c.V1));     // sh       $v1, 0x20($s5)
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 44); // lh       $v1, 0x2c($s5)
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1;                 // addiu    $a0, $a0, 0x1
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 28); // lh       $v0, 0x1c($s5)
        c.A0 = (uint)((int)c.A0 >> 1);
mem.WriteU16(c.S5 + 34, (ushort)(c.A0));     // sh       $a0, 0x22($s5)
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU16(c.S5 + 36, (ushort)(c.V0));     // sh       $v0, 0x24($s5)
        // UV pairs come from bytes 12, 24, 36 and 48 of the source prim and go into UV slots 0, 2,
        // 6 and 8, two bytes each.
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 12);     // lb       $v0, 0xc($t5)
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 13);     // lb       $v1, 0xd($t5)
mem.WriteU8(c.S6, (byte)(c.V0));     // sb       $v0, 0x0($s6)
mem.WriteU8(c.S6 + 1, (byte)(c.V1));     // sb       $v1, 0x1($s6)
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 24);     // lb       $v0, 0x18($t5)
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 25);     // lb       $v1, 0x19($t5)
mem.WriteU8(c.S6 + 4, (byte)(c.V0));     // sb       $v0, 0x4($s6)
mem.WriteU8(c.S6 + 5, (byte)(c.V1));     // sb       $v1, 0x5($s6)
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 36);     // lb       $v0, 0x24($t5)
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 37);     // lb       $v1, 0x25($t5)
mem.WriteU8(c.S6 + 12, (byte)(c.V0));    // sb       $v0, 0xc($s6)
mem.WriteU8(c.S6 + 13, (byte)(c.V1));    // sb       $v1, 0xd($s6)
        c.V0 = (uint)(sbyte)mem.ReadU8(c.T5 + 48);     // lb       $v0, 0x30($t5)
        c.V1 = (uint)(sbyte)mem.ReadU8(c.T5 + 49);     // lb       $v1, 0x31($t5)
mem.WriteU8(c.S6 + 16, (byte)(c.V0));    // sb       $v0, 0x10($s6)
mem.WriteU8(c.S6 + 17, (byte)(c.V1));    // sb       $v1, 0x11($s6)
        // UV midpoints are read unsigned, so each sum stays within 0..511 and the rounded average
        // fits back into a byte. The slot order is the same as for the vertices, with the centre
        // last.
        c.V0 = mem.ReadU8(c.S6);                 // lbu      $v0, 0x0($s6)
        c.V1 = mem.ReadU8(c.S6 + 4);             // lbu      $v1, 0x4($s6)
        c.A0 = mem.ReadU8(c.S6 + 5);             // lbu      $a0, 0x5($s6)
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.V1 = mem.ReadU8(c.S6 + 1);             // lbu      $v1, 0x1($s6)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU8(c.S6 + 2, (byte)(c.V0));     // sb       $v0, 0x2($s6)
        c.V0 = mem.ReadU8(c.S6 + 12);            // lbu      $v0, 0xc($s6)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = mem.ReadU8(c.S6 + 16);            // lbu      $a0, 0x10($s6)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU8(c.S6 + 3, (byte)(c.V1));     // sb       $v1, 0x3($s6)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU8(c.S6 + 14, (byte)(c.V0));    // sb       $v0, 0xe($s6)
        c.V0 = mem.ReadU8(c.S6 + 13);            // lbu      $v0, 0xd($s6)
        c.V1 = mem.ReadU8(c.S6 + 17);            // lbu      $v1, 0x11($s6)
        c.A0 = mem.ReadU8(c.S6 + 12);            // lbu      $a0, 0xc($s6)
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.V1 = mem.ReadU8(c.S6);                 // lbu      $v1, 0x0($s6)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU8(c.S6 + 15, (byte)(c.V0));    // sb       $v0, 0xf($s6)
        c.V0 = mem.ReadU8(c.S6 + 1);             // lbu      $v0, 0x1($s6)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = mem.ReadU8(c.S6 + 13);            // lbu      $a0, 0xd($s6)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU8(c.S6 + 6, (byte)(c.V1));     // sb       $v1, 0x6($s6)
        c.V1 = mem.ReadU8(c.S6 + 4);             // lbu      $v1, 0x4($s6)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.A0 = mem.ReadU8(c.S6 + 16);            // lbu      $a0, 0x10($s6)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU8(c.S6 + 7, (byte)(c.V0));     // sb       $v0, 0x7($s6)
        c.V0 = mem.ReadU8(c.S6 + 5);             // lbu      $v0, 0x5($s6)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = mem.ReadU8(c.S6 + 17);            // lbu      $a0, 0x11($s6)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU8(c.S6 + 10, (byte)(c.V1));    // sb       $v1, 0xa($s6)
        c.V1 = mem.ReadU8(c.S6 + 6);             // lbu      $v1, 0x6($s6)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.A0 = mem.ReadU8(c.S6 + 10);            // lbu      $a0, 0xa($s6)
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU8(c.S6 + 11, (byte)(c.V0));    // sb       $v0, 0xb($s6)
        c.V0 = mem.ReadU8(c.S6 + 7);             // lbu      $v0, 0x7($s6)
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;                // addiu    $v1, $v1, 0x1
        c.A0 = mem.ReadU8(c.S6 + 11);            // lbu      $a0, 0xb($s6)
        c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU8(c.S6 + 8, (byte)(c.V1));     // sb       $v1, 0x8($s6)
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;                // addiu    $v0, $v0, 0x1
        c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU8(c.S6 + 9, (byte)(c.V0));     // sb       $v0, 0x9($s6)
// Copies the 52-byte source prim into the working prim: three 16-byte blocks up to offset 48, then
// one final word.
CopySource:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2);        // lw       $v0, 0x0($a2)
        c.V1 = mem.ReadU32(c.A2 + 4);        // lw       $v1, 0x4($a2)
        c.A0 = mem.ReadU32(c.A2 + 8);        // lw       $a0, 0x8($a2)
        c.A1 = mem.ReadU32(c.A2 + 12);       // lw       $a1, 0xc($a2)
        mem.WriteU32(c.A3, c.V0);    // sw       $v0, 0x0($a3)
        mem.WriteU32(c.A3 + 4, c.V1);    // sw       $v1, 0x4($a3)
        mem.WriteU32(c.A3 + 8, c.A0);    // sw       $a0, 0x8($a3)
        mem.WriteU32(c.A3 + 12, c.A1);   // sw       $a1, 0xc($a3)
        c.A2 = c.A2 + 16;              // addiu    $a2, $a2, 0x10
        if (c.A2 != c.T0)
        {
            c.A3 = c.A3 + 16;          // addiu    $a3, $a3, 0x10
            goto CopySource;
        }
        c.A3 = c.A3 + 16;              // addiu    $a3, $a3, 0x10
        c.V0 = mem.ReadU32(c.A2);        // lw       $v0, 0x0($a2)
        mem.WriteU32(c.A3, c.V0);    // sw       $v0, 0x0($a3)
        // S4 walks a table of four halfword grid indices per sub-quad, 8 bytes per entry.
        c.S4 = 0x80180000;      // lui      $s4, 0x8018
        c.S4 = c.S4 + 7984;             // addiu    $s4, $s4, 0x1f30
// The sub-quad counter lives at stack offset 0x30 because no temporary register survives the calls
// below.
mem.WriteU32(c.SP + 48, 0);  // sw       $zero, 0x30($sp)
        c.T6 = c.T2 + 48;              // addiu    $t6, $t2, 0x30
mem.WriteU32(c.SP + 56, c.T6);   // sw       $t6, 0x38($sp)
QuadLoop:
        Interrupts.Poll(c, m);
        c.S0 = (uint)(short)mem.ReadU16(c.S4);      // lh       $s0, 0x0($s4)
        c.S4 = c.S4 + 2;               // addiu    $s4, $s4, 0x2
        c.S1 = (uint)(short)mem.ReadU16(c.S4);      // lh       $s1, 0x0($s4)
        c.S4 = c.S4 + 2;               // addiu    $s4, $s4, 0x2
        c.S2 = (uint)(short)mem.ReadU16(c.S4);      // lh       $s2, 0x0($s4)
        c.S4 = c.S4 + 2;               // addiu    $s4, $s4, 0x2
        c.S3 = (uint)(short)mem.ReadU16(c.S4);      // lh       $s3, 0x0($s4)
        c.S4 = c.S4 + 2;               // addiu    $s4, $s4, 0x2
        // Outgoing arguments for RotTransPers4 are the screen-position fields at 8, 20, 32 and 44
        // of the working prim, plus two stack words at 0x28 and 0x2C.
        c.V0 = c.T2 + 8;               // addiu    $v0, $t2, 0x8
mem.WriteU32(c.SP + 16, c.V0);   // sw       $v0, 0x10($sp)
        c.V0 = c.T2 + 20;              // addiu    $v0, $t2, 0x14
mem.WriteU32(c.SP + 20, c.V0);   // sw       $v0, 0x14($sp)
        c.V0 = c.T2 + 32;              // addiu    $v0, $t2, 0x20
mem.WriteU32(c.SP + 24, c.V0);   // sw       $v0, 0x18($sp)
        c.V0 = c.T2 + 44;              // addiu    $v0, $t2, 0x2c
mem.WriteU32(c.SP + 28, c.V0);   // sw       $v0, 0x1c($sp)
        c.V0 = c.SP + 40;              // addiu    $v0, $sp, 0x28
mem.WriteU32(c.SP + 32, c.V0);   // sw       $v0, 0x20($sp)
        c.V0 = c.SP + 44;              // addiu    $v0, $sp, 0x2c
mem.WriteU32(c.SP + 36, c.V0);   // sw       $v0, 0x24($sp)
// T registers may be overwritten by a call, so the ones needed afterwards are parked at
// 0x40..0x50.
mem.WriteU32(c.SP + 72, c.T2); // sw       $t2, 0x48($sp)
mem.WriteU32(c.SP + 76, c.T3); // sw       $t3, 0x4c($sp)
mem.WriteU32(c.SP + 80, c.T4); // sw       $t4, 0x50($sp)
        // Grid index times 8 gives a vertex address. FP and S7 survive the call, while T0 and T1
        // are reloaded afterwards.
        c.V0 = c.S0 << 3;
        c.T1 = c.S5 + c.V0;
        c.A0 = c.T1;                  // move     $a0, $t1
        c.V0 = c.S1 << 3;
        c.T0 = c.S5 + c.V0;
        c.A1 = c.T0;                  // move     $a1, $t0
        c.V0 = c.S2 << 3;
        c.FP = c.S5 + c.V0;
        c.A2 = c.FP;                  // move     $a2, $fp
        c.V0 = c.S3 << 3;
        c.S7 = c.S5 + c.V0;
        c.A3 = c.S7;                  // move     $a3, $s7
mem.WriteU32(c.SP + 64, c.T0); // sw       $t0, 0x40($sp)
mem.WriteU32(c.SP + 68, c.T1); // sw       $t1, 0x44($sp)
        c.RA = 0x801BC9B8;      // jal      RotTransPers4
        SoTN_main.RotTransPers4(c, m);
        // The same indices times 2 address the UV pairs, giving each sub-quad its share of the
        // texture.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = mem.ReadU32(c.SP + 72);
        c.S3 = c.S3 + c.S6;
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S0);    // lb       $v1, 0x0($s0)
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S0 + 1);    // lb       $a0, 0x1($s0)
mem.WriteU8(c.T2 + 12, (byte)(c.V1));    // sb       $v1, 0xc($t2)
mem.WriteU8(c.T2 + 13, (byte)(c.A0));    // sb       $a0, 0xd($t2)
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S1);    // lb       $v1, 0x0($s1)
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S1 + 1);    // lb       $a0, 0x1($s1)
mem.WriteU8(c.T2 + 24, (byte)(c.V1));    // sb       $v1, 0x18($t2)
mem.WriteU8(c.T2 + 25, (byte)(c.A0));    // sb       $a0, 0x19($t2)
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S2);    // lb       $v1, 0x0($s2)
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S2 + 1);    // lb       $a0, 0x1($s2)
mem.WriteU8(c.T2 + 36, (byte)(c.V1));    // sb       $v1, 0x24($t2)
mem.WriteU8(c.T2 + 37, (byte)(c.A0));    // sb       $a0, 0x25($t2)
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S3);    // lb       $v1, 0x0($s3)
        c.A0 = (uint)(sbyte)mem.ReadU8(c.S3 + 1);    // lb       $a0, 0x1($s3)
mem.WriteU8(c.T2 + 48, (byte)(c.V1));    // sb       $v1, 0x30($t2)
mem.WriteU8(c.T2 + 49, (byte)(c.A0));    // sb       $a0, 0x31($t2)
        c.V1 = c.V0;
        c.V0 = 0x1;                     // addiu    $v0, $zero, 0x1
        c.T0 = mem.ReadU32(c.SP + 64);
        c.T1 = mem.ReadU32(c.SP + 68);
        c.T3 = mem.ReadU32(c.SP + 76);
        c.T6 = mem.ReadU32(c.SP + 148);
        c.T4 = mem.ReadU32(c.SP + 80);
        // Only depth 1 writes prims. Any other depth recurses with depth minus one, so depth n
        // fills up to 4^n nodes (depth 2: 16).
        if (c.T6 != c.V0)
        {
            c.A0 = c.T1;               // move     $a0, $t1
            goto Recurse;
        }
        c.A0 = c.T1;                   // move     $a0, $t1
        // A projection result of 0 or less drops the sub-quad without using a node.
        if ((int)c.V1 <= 0)
        {
            c.A3 = c.T3;               // move     $a3, $t3
            goto NextQuad;
        }
        c.A3 = c.T3;                   // move     $a3, $t3
        // Word 0 of each list node links to the next node. It is read here because the 52-byte
        // copy below overwrites it.
        c.T0 = mem.ReadU32(c.T3);        // lw       $t0, 0x0($t3)
        c.A2 = c.T2;                   // move     $a2, $t2
CopyPrim:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2);        // lw       $v0, 0x0($a2)
        c.V1 = mem.ReadU32(c.A2 + 4);        // lw       $v1, 0x4($a2)
        c.A0 = mem.ReadU32(c.A2 + 8);        // lw       $a0, 0x8($a2)
        c.A1 = mem.ReadU32(c.A2 + 12);       // lw       $a1, 0xc($a2)
        mem.WriteU32(c.A3, c.V0);    // sw       $v0, 0x0($a3)
        mem.WriteU32(c.A3 + 4, c.V1);    // sw       $v1, 0x4($a3)
        mem.WriteU32(c.A3 + 8, c.A0);    // sw       $a0, 0x8($a3)
        mem.WriteU32(c.A3 + 12, c.A1);   // sw       $a1, 0xc($a3)
        c.A2 = c.A2 + 16;              // addiu    $a2, $a2, 0x10
        c.T6 = mem.ReadU32(c.SP + 56);
        if (c.A2 != c.T6)
        {
            c.A3 = c.A3 + 16;          // addiu    $a3, $a3, 0x10
            goto CopyPrim;
        }
        c.A3 = c.A3 + 16;              // addiu    $a3, $a3, 0x10
        c.V0 = mem.ReadU32(c.A2);        // lw       $v0, 0x0($a2)
        mem.WriteU32(c.A3, c.V0);    // sw       $v0, 0x0($a3)
        // Puts the link back into the filled node and advances to the next node. A zero link means
        // the chain is used up, and the routine returns 0.
        mem.WriteU32(c.T3, c.T0);    // sw       $t0, 0x0($t3)
        c.T3 = c.T0;                   // move     $t3, $t0
        if (c.T3 != 0)
        {
            goto NextQuad;
        }
ReturnZero:
        c.V0 = 0;                      // move     $v0, $zero
        goto Done;
// The child gets this sub-quad's corners, the current node, and the scratch past this level's 144
// bytes. Its source prim is the working prim, which now holds this sub-quad's UVs.
Recurse:
        c.A1 = c.T0;                   // move     $a1, $t0
        c.A2 = c.FP;                   // move     $a2, $fp
        c.T6 = mem.ReadU32(c.SP + 148);
        c.A3 = c.S7;                   // move     $a3, $s7
        mem.WriteU32(c.SP + 16, c.T2); // sw       $t2, 0x10($sp)
        mem.WriteU32(c.SP + 24, c.T3); // sw       $t3, 0x18($sp)
        mem.WriteU32(c.SP + 28, c.T4); // sw       $t4, 0x1c($sp)
        mem.WriteU32(c.SP + 72, c.T2); // sw       $t2, 0x48($sp)
        mem.WriteU32(c.SP + 80, c.T4); // sw       $t4, 0x50($sp)
        c.V0 = c.T6 - 1;               // addiu    $v0, $t6, -0x1
        mem.WriteU32(c.SP + 20, c.V0); // sw       $v0, 0x14($sp)
        c.RA = 0x801BCAD8;      // jal      UnkRecursivePrimFunc1
        UnkRecursivePrimFunc1_rcat(c, m);
        // The child's result becomes the current node. Once it is 0, every later child returns 0
        // at entry.
        c.T3 = c.V0;                   // move     $t3, $v0
        c.T4 = mem.ReadU32(c.SP + 80);
        c.T2 = mem.ReadU32(c.SP + 72);
NextQuad:
        c.T6 = mem.ReadU32(c.SP + 48);
        c.T6 = c.T6 + 1;                 // addiu    $t6, $t6, 0x1
        // Each level handles exactly four sub-quads, counters 0 to 3.
        c.V0 = (uint)(((int)c.T6 < 4) ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU32(c.SP + 48, c.T6);   // sw       $t6, 0x30($sp)
            goto QuadLoop;
        }
        mem.WriteU32(c.SP + 48, c.T6);   // sw       $t6, 0x30($sp)
        // Returns the next unused node, or 0 when none remain.
        c.V0 = c.T3;                   // move     $v0, $t3
Done:
// Epilogue
        c.RA = mem.ReadU32(c.SP + 124);  // lw       $ra, 0x7c($sp)
        c.FP = mem.ReadU32(c.SP + 120);  // lw       $fp, 0x78($sp)
        c.S7 = mem.ReadU32(c.SP + 116);  // lw       $s7, 0x74($sp)
        c.S6 = mem.ReadU32(c.SP + 112);  // lw       $s6, 0x70($sp)
        c.S5 = mem.ReadU32(c.SP + 108);  // lw       $s5, 0x6c($sp)
        c.S4 = mem.ReadU32(c.SP + 104);  // lw       $s4, 0x68($sp)
        c.S3 = mem.ReadU32(c.SP + 100);  // lw       $s3, 0x64($sp)
        c.S2 = mem.ReadU32(c.SP + 96);   // lw       $s2, 0x60($sp)
        c.S1 = mem.ReadU32(c.SP + 92);   // lw       $s1, 0x5c($sp)
        c.S0 = mem.ReadU32(c.SP + 88);   // lw       $s0, 0x58($sp)
        c.SP = c.SP + 128;
    }
}
