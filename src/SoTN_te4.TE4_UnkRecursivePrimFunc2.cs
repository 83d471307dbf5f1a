// sotn :: SoTN_te4
// Recompiled MIPS (little-endian) with per-instruction semantics
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        /// <summary>
        /// Splits the 52-byte primitive at A0 into four pieces. It builds 3x3 grids of midpoints
        /// for colour, texture coordinates and position, then splits each piece again A1 - 1 more
        /// times. A2 is the next output primitive and A3 is scratch space. V0 returns the next
        /// unused output primitive, or 0 once the chain has ended. Output is written only at depth
        /// 1, so depth d emits up to 4^d pieces, for example 16 for depth 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // func TE4_UnkRecursivePrimFunc2
            c.SP = c.SP - 64u; // addiu $sp,$sp,-0x40
            // Saves S0-S7, FP and RA in a 64-byte frame, and leaves SP+16 free for T4 across the
            // recursive call.
            a.WriteU32(c.SP + 44u, c.S5); // sw $s5,0x2c($sp)
            // The source, depth and output pointer move into registers that must stay valid past
            // the recursive call. S5 is callee-saved, while T4 and T3 are refreshed after the
            // call.
            c.S5 = c.A0; // move $s5,$a0
            c.T4 = c.A1; // move $t4,$a1
            c.T3 = c.A2; // move $t3,$a2
            a.WriteU32(c.SP + 52u, c.S7); // sw $s7,0x34($sp)
            c.S7 = c.A3; // move $s7,$a3
            a.WriteU32(c.SP + 60u, c.RA); // sw $ra,0x3c($sp)
            a.WriteU32(c.SP + 56u, c.FP); // sw $fp,0x38($sp)
            a.WriteU32(c.SP + 48u, c.S6); // sw $s6,0x30($sp)
            a.WriteU32(c.SP + 40u, c.S4); // sw $s4,0x28($sp)
            a.WriteU32(c.SP + 36u, c.S3); // sw $s3,0x24($sp)
            a.WriteU32(c.SP + 32u, c.S2); // sw $s2,0x20($sp)
            a.WriteU32(c.SP + 28u, c.S1); // sw $s1,0x1c($sp)
            // With no output primitive the routine returns 0 at once. The S0 save sits in the
            // delay slot, so it runs on both paths and appears twice.
            if (c.T3 == 0u) // beqz $t3,im4Quad_Setup_package_0 [IS_DELAY_SLOT]
            {
                a.WriteU32(c.SP + 24u, c.S0); // sw $s0,0x18($sp) [delay slot]
                c.V0 = 0u; // move $v0,$zero
            }
            else
            {
                a.WriteU32(c.SP + 24u, c.S0); // sw $s0,0x18($sp) [delay slot]
                // Scratch layout per level: S4 holds the 52-byte working piece, S2 the colour grid
                // (36 bytes), S3 the position grid (36 bytes) and S1 the UV grid (20 bytes). S7 is
                // left just past these for the next level. That is 144 bytes per level, so depth d
                // needs 144*d bytes, for example 288 for depth 2.
                c.S4 = c.S7; // move $s4,$s7
                // Corner colours at source +4, +16, +28 and +40 go to colour grid entries 0, 2, 6
                // and 8. Entries are 4 bytes each in rows of 12 bytes.
                c.S7 = c.S7 + 52u; // addiu.u $s7,$s7,0x34
                c.S2 = c.S7; // move $s2,$s7
                // The lwl/lwr pair together loads all four bytes at base+0..+3 at any alignment.
                // Neither half alone replaces the whole register, so the two must stay paired, as
                // must each swl/swr pair.
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 7u); // lwl $v0,0x7($s5)
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 4u); // lwr $v0,0x4($s5)
                a.WriteWordLeft(c.S2 + 3u, c.V0); // swl $v0,0x3($s2)
                a.WriteWordRight(c.S2, c.V0); // swr $v0,0x0($s2)
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 19u); // lwl $v0,0x13($s5)
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 16u); // lwr $v0,0x10($s5)
                a.WriteWordLeft(c.S2 + 11u, c.V0); // swl $v0,0xb($s2)
                a.WriteWordRight(c.S2 + 8u, c.V0); // swr $v0,0x8($s2)
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 31u); // lwl $v0,0x1f($s5)
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 28u); // lwr $v0,0x1c($s5)
                a.WriteWordLeft(c.S2 + 27u, c.V0); // swl $v0,0x1b($s2)
                a.WriteWordRight(c.S2 + 24u, c.V0); // swr $v0,0x18($s2)
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 43u); // lwl $v0,0x2b($s5)
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 40u); // lwr $v0,0x28($s5)
                a.WriteWordLeft(c.S2 + 35u, c.V0); // swl $v0,0x23($s2)
                a.WriteWordRight(c.S2 + 32u, c.V0); // swr $v0,0x20($s2)
                c.S7 = c.S7 + 36u; // addiu.u $s7,$s7,0x24
                c.S3 = c.S7; // move $s3,$s7
                c.S7 = c.S7 + 36u; // addiu.u $s7,$s7,0x24
                c.S1 = c.S7; // move $s1,$s7
                c.S7 = c.S7 + 20u; // addiu.u $s7,$s7,0x14
                c.A3 = c.S4; // move $a3,$s4
                c.A2 = c.S5; // move $a2,$s5
                c.T0 = c.S5 + 48u; // addiu.u $t0,$s5,0x30
                // Each midpoint is (a + b + 1) >> 1 per byte, rounding halves up. For example 10
                // and 13 give 12, and 255 and 255 give 255, so the result always fits a byte. Only
                // bytes 0-2 of each colour word are averaged, and byte 3 of a new entry keeps what
                // the scratch held.
                c.V0 = a.ReadU8(c.S2); // lbu $v0,0x0($s2)
                c.V1 = a.ReadU8(c.S2 + 8u); // lbu $v1,0x8($s2)
                c.A0 = a.ReadU8(c.S2 + 9u); // lbu $a0,0x9($s2)
                c.V0 = c.V0 + c.V1; // addu $v0,$v0,$v1
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V1 = a.ReadU8(c.S2 + 1u); // lbu $v1,0x1($s2)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S2 + 4u, (byte)c.V0); // sb $v0,0x4($s2)
                c.V0 = a.ReadU8(c.S2 + 2u); // lbu $v0,0x2($s2)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S2 + 10u); // lbu $a0,0xa($s2)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S2 + 5u, (byte)c.V1); // sb $v1,0x5($s2)
                c.V1 = a.ReadU8(c.S2 + 24u); // lbu $v1,0x18($s2)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.A0 = a.ReadU8(c.S2 + 32u); // lbu $a0,0x20($s2)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S2 + 6u, (byte)c.V0); // sb $v0,0x6($s2)
                c.V0 = a.ReadU8(c.S2 + 25u); // lbu $v0,0x19($s2)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S2 + 33u); // lbu $a0,0x21($s2)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S2 + 28u, (byte)c.V1); // sb $v1,0x1c($s2)
                c.V1 = a.ReadU8(c.S2 + 26u); // lbu $v1,0x1a($s2)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.A0 = a.ReadU8(c.S2 + 34u); // lbu $a0,0x22($s2)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S2 + 29u, (byte)c.V0); // sb $v0,0x1d($s2)
                c.V0 = a.ReadU8(c.S2); // lbu $v0,0x0($s2)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S2 + 24u); // lbu $a0,0x18($s2)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S2 + 30u, (byte)c.V1); // sb $v1,0x1e($s2)
                c.V1 = a.ReadU8(c.S2 + 1u); // lbu $v1,0x1($s2)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.A0 = a.ReadU8(c.S2 + 25u); // lbu $a0,0x19($s2)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S2 + 12u, (byte)c.V0); // sb $v0,0xc($s2)
                c.V0 = a.ReadU8(c.S2 + 2u); // lbu $v0,0x2($s2)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S2 + 26u); // lbu $a0,0x1a($s2)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S2 + 13u, (byte)c.V1); // sb $v1,0xd($s2)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S2 + 14u, (byte)c.V0); // sb $v0,0xe($s2)
                c.V0 = a.ReadU8(c.S2 + 8u); // lbu $v0,0x8($s2)
                c.V1 = a.ReadU8(c.S2 + 32u); // lbu $v1,0x20($s2)
                c.A0 = a.ReadU8(c.S2 + 33u); // lbu $a0,0x21($s2)
                c.V0 = c.V0 + c.V1; // addu $v0,$v0,$v1
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V1 = a.ReadU8(c.S2 + 9u); // lbu $v1,0x9($s2)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S2 + 20u, (byte)c.V0); // sb $v0,0x14($s2)
                c.V0 = a.ReadU8(c.S2 + 10u); // lbu $v0,0xa($s2)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S2 + 34u); // lbu $a0,0x22($s2)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S2 + 21u, (byte)c.V1); // sb $v1,0x15($s2)
                // Entry 5 is filled here. The centre entry 4 then averages entries 3 and 5 read
                // back from memory, so both must be stored before it.
                c.V1 = a.ReadU8(c.S2 + 12u); // lbu $v1,0xc($s2)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.A0 = a.ReadU8(c.S2 + 20u); // lbu $a0,0x14($s2)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S2 + 22u, (byte)c.V0); // sb $v0,0x16($s2)
                c.V0 = a.ReadU8(c.S2 + 21u); // lbu $v0,0x15($s2)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S2 + 13u); // lbu $a0,0xd($s2)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S2 + 16u, (byte)c.V1); // sb $v1,0x10($s2)
                c.V1 = a.ReadU8(c.S2 + 22u); // lbu $v1,0x16($s2)
                c.A0 = c.A0 + c.V0; // addu $a0,$a0,$v0
                c.A0 = c.A0 + 1u; // addiu.u $a0,$a0,0x1
                c.V0 = a.ReadU8(c.S2 + 14u); // lbu $v0,0xe($s2)
                c.A0 = (uint)((int)c.A0 >> 1); // sra $a0,$a0,0x1
                a.WriteU8(c.S2 + 17u, (byte)c.A0); // sb $a0,0x11($s2)
                c.V0 = c.V0 + c.V1; // addu $v0,$v0,$v1
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S2 + 18u, (byte)c.V0); // sb $v0,0x12($s2)
                // Texture coordinate pairs at source +12, +24, +36 and +48 go to UV grid entries
                // 0, 2, 6 and 8, at 2 bytes each in rows of 6. The sign-extended load is stored
                // back as a byte, so this is a plain copy.
                c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 12u); // lb $v0,0xc($s5)
                c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 13u); // lb $v1,0xd($s5)
                a.WriteU8(c.S1, (byte)c.V0); // sb $v0,0x0($s1)
                a.WriteU8(c.S1 + 1u, (byte)c.V1); // sb $v1,0x1($s1)
                c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 24u); // lb $v0,0x18($s5)
                c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 25u); // lb $v1,0x19($s5)
                a.WriteU8(c.S1 + 4u, (byte)c.V0); // sb $v0,0x4($s1)
                a.WriteU8(c.S1 + 5u, (byte)c.V1); // sb $v1,0x5($s1)
                c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 36u); // lb $v0,0x24($s5)
                c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 37u); // lb $v1,0x25($s5)
                a.WriteU8(c.S1 + 12u, (byte)c.V0); // sb $v0,0xc($s1)
                a.WriteU8(c.S1 + 13u, (byte)c.V1); // sb $v1,0xd($s1)
                c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 48u); // lb $v0,0x30($s5)
                c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 49u); // lb $v1,0x31($s5)
                a.WriteU8(c.S1 + 16u, (byte)c.V0); // sb $v0,0x10($s1)
                a.WriteU8(c.S1 + 17u, (byte)c.V1); // sb $v1,0x11($s1)
                // UV midpoints use unsigned bytes, for example 200 and 250 give 225.
                c.V0 = a.ReadU8(c.S1); // lbu $v0,0x0($s1)
                c.V1 = a.ReadU8(c.S1 + 4u); // lbu $v1,0x4($s1)
                c.A0 = a.ReadU8(c.S1 + 5u); // lbu $a0,0x5($s1)
                c.V0 = c.V0 + c.V1; // addu $v0,$v0,$v1
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V1 = a.ReadU8(c.S1 + 1u); // lbu $v1,0x1($s1)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S1 + 2u, (byte)c.V0); // sb $v0,0x2($s1)
                c.V0 = a.ReadU8(c.S1 + 12u); // lbu $v0,0xc($s1)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S1 + 16u); // lbu $a0,0x10($s1)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S1 + 3u, (byte)c.V1); // sb $v1,0x3($s1)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S1 + 14u, (byte)c.V0); // sb $v0,0xe($s1)
                c.V0 = a.ReadU8(c.S1 + 13u); // lbu $v0,0xd($s1)
                c.V1 = a.ReadU8(c.S1 + 17u); // lbu $v1,0x11($s1)
                c.A0 = a.ReadU8(c.S1 + 12u); // lbu $a0,0xc($s1)
                c.V0 = c.V0 + c.V1; // addu $v0,$v0,$v1
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V1 = a.ReadU8(c.S1); // lbu $v1,0x0($s1)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S1 + 15u, (byte)c.V0); // sb $v0,0xf($s1)
                c.V0 = a.ReadU8(c.S1 + 1u); // lbu $v0,0x1($s1)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S1 + 13u); // lbu $a0,0xd($s1)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S1 + 6u, (byte)c.V1); // sb $v1,0x6($s1)
                c.V1 = a.ReadU8(c.S1 + 4u); // lbu $v1,0x4($s1)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.A0 = a.ReadU8(c.S1 + 16u); // lbu $a0,0x10($s1)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S1 + 7u, (byte)c.V0); // sb $v0,0x7($s1)
                c.V0 = a.ReadU8(c.S1 + 5u); // lbu $v0,0x5($s1)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S1 + 17u); // lbu $a0,0x11($s1)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S1 + 10u, (byte)c.V1); // sb $v1,0xa($s1)
                c.V1 = a.ReadU8(c.S1 + 6u); // lbu $v1,0x6($s1)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.A0 = a.ReadU8(c.S1 + 10u); // lbu $a0,0xa($s1)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S1 + 11u, (byte)c.V0); // sb $v0,0xb($s1)
                // The centre entry 4 averages entries 3 and 5 (bytes 6/10 and 7/11), which are
                // written just above.
                c.V0 = a.ReadU8(c.S1 + 7u); // lbu $v0,0x7($s1)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = a.ReadU8(c.S1 + 11u); // lbu $a0,0xb($s1)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU8(c.S1 + 8u, (byte)c.V1); // sb $v1,0x8($s1)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU8(c.S1 + 9u, (byte)c.V0); // sb $v0,0x9($s1)
                // Positions at source +8, +20, +32 and +44 go to position grid entries 0, 2, 6 and
                // 8 as signed 16-bit x,y pairs.
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 11u); // lwl $v0,0xb($s5)
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 8u); // lwr $v0,0x8($s5)
                a.WriteWordLeft(c.S3 + 3u, c.V0); // swl $v0,0x3($s3)
                a.WriteWordRight(c.S3, c.V0); // swr $v0,0x0($s3)
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 23u); // lwl $v0,0x17($s5)
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 20u); // lwr $v0,0x14($s5)
                a.WriteWordLeft(c.S3 + 11u, c.V0); // swl $v0,0xb($s3)
                a.WriteWordRight(c.S3 + 8u, c.V0); // swr $v0,0x8($s3)
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 35u); // lwl $v0,0x23($s5)
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 32u); // lwr $v0,0x20($s5)
                a.WriteWordLeft(c.S3 + 27u, c.V0); // swl $v0,0x1b($s3)
                a.WriteWordRight(c.S3 + 24u, c.V0); // swr $v0,0x18($s3)
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 47u); // lwl $v0,0x2f($s5)
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 44u); // lwr $v0,0x2c($s5)
                a.WriteWordLeft(c.S3 + 35u, c.V0); // swl $v0,0x23($s3)
                a.WriteWordRight(c.S3 + 32u, c.V0); // swr $v0,0x20($s3)
                // Positions are signed: the code adds the sign-extended values plus one, then
                // shifts arithmetically. For example -3 and 0 give -1, and 10 and 13 give 12, and
                // the result stays within 16 bits.
                c.V1 = (uint)(short)a.ReadU16(c.S3); // lh $v1,0x0($s3)
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 8u); // lh $v0,0x8($s3)
                c.A0 = (uint)(short)a.ReadU16(c.S3 + 10u); // lh $a0,0xa($s3)
                c.V1 = c.V1 + c.V0; // addu $v1,$v1,$v0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 2u); // lh $v0,0x2($s3)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU16(c.S3 + 4u, (ushort)c.V1); // sh $v1,0x4($s3)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU16(c.S3 + 6u, (ushort)c.V0); // sh $v0,0x6($s3)
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 24u); // lh $v0,0x18($s3)
                c.V1 = (uint)(short)a.ReadU16(c.S3 + 32u); // lh $v1,0x20($s3)
                c.A0 = (uint)(short)a.ReadU16(c.S3 + 34u); // lh $a0,0x22($s3)
                c.V0 = c.V0 + c.V1; // addu $v0,$v0,$v1
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V1 = (uint)(short)a.ReadU16(c.S3 + 26u); // lh $v1,0x1a($s3)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU16(c.S3 + 28u, (ushort)c.V0); // sh $v0,0x1c($s3)
                c.V0 = (uint)(short)a.ReadU16(c.S3); // lh $v0,0x0($s3)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = (uint)(short)a.ReadU16(c.S3 + 24u); // lh $a0,0x18($s3)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU16(c.S3 + 30u, (ushort)c.V1); // sh $v1,0x1e($s3)
                c.V1 = (uint)(short)a.ReadU16(c.S3 + 2u); // lh $v1,0x2($s3)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.A0 = (uint)(short)a.ReadU16(c.S3 + 26u); // lh $a0,0x1a($s3)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU16(c.S3 + 12u, (ushort)c.V0); // sh $v0,0xc($s3)
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 8u); // lh $v0,0x8($s3)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = (uint)(short)a.ReadU16(c.S3 + 32u); // lh $a0,0x20($s3)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU16(c.S3 + 14u, (ushort)c.V1); // sh $v1,0xe($s3)
                c.V1 = (uint)(short)a.ReadU16(c.S3 + 10u); // lh $v1,0xa($s3)
                c.V0 = c.V0 + c.A0; // addu $v0,$v0,$a0
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.A0 = (uint)(short)a.ReadU16(c.S3 + 34u); // lh $a0,0x22($s3)
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU16(c.S3 + 20u, (ushort)c.V0); // sh $v0,0x14($s3)
                // The centre entry 4 averages entries 3 and 5 read back from memory, so they must
                // be stored first.
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 20u); // lh $v0,0x14($s3)
                c.V1 = c.V1 + c.A0; // addu $v1,$v1,$a0
                c.V1 = c.V1 + 1u; // addiu.u $v1,$v1,0x1
                c.A0 = (uint)(short)a.ReadU16(c.S3 + 12u); // lh $a0,0xc($s3)
                c.V1 = (uint)((int)c.V1 >> 1); // sra $v1,$v1,0x1
                a.WriteU16(c.S3 + 22u, (ushort)c.V1); // sh $v1,0x16($s3)
                c.V1 = (uint)(short)a.ReadU16(c.S3 + 22u); // lh $v1,0x16($s3)
                c.A0 = c.A0 + c.V0; // addu $a0,$a0,$v0
                c.A0 = c.A0 + 1u; // addiu.u $a0,$a0,0x1
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 14u); // lh $v0,0xe($s3)
                c.A0 = (uint)((int)c.A0 >> 1); // sra $a0,$a0,0x1
                a.WriteU16(c.S3 + 16u, (ushort)c.A0); // sh $a0,0x10($s3)
                c.V0 = c.V0 + c.V1; // addu $v0,$v0,$v1
                c.V0 = c.V0 + 1u; // addiu.u $v0,$v0,0x1
                c.V0 = (uint)((int)c.V0 >> 1); // sra $v0,$v0,0x1
                a.WriteU16(c.S3 + 18u, (ushort)c.V0); // sh $v0,0x12($s3)
                // Copies the whole 52-byte source into the working piece: three 16-byte passes
                // until the source pointer reaches +48, then one last word. Fields not replaced
                // per piece keep their source values.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A2); // lw $v0,0x0($a2)
                    c.V1 = a.ReadU32(c.A2 + 4u); // lw $v1,0x4($a2)
                    c.A0 = a.ReadU32(c.A2 + 8u); // lw $a0,0x8($a2)
                    c.A1 = a.ReadU32(c.A2 + 12u); // lw $a1,0xc($a2)
                    a.WriteU32(c.A3, c.V0); // sw $v0,0x0($a3)
                    a.WriteU32(c.A3 + 4u, c.V1); // sw $v1,0x4($a3)
                    a.WriteU32(c.A3 + 8u, c.A0); // sw $a0,0x8($a3)
                    a.WriteU32(c.A3 + 12u, c.A1); // sw $a1,0xc($a3)
                    c.A2 = c.A2 + 16u; // addiu.u $a2,$a2,0x10
                    if (c.A2 == c.T0) break; // beq $a2,$t0,0x8015bfdc [IS_DELAY_SLOT]
                    c.A3 = c.A3 + 16u; // addiu.u $a3,$a3,0x10 [delay slot]
                } while (true);
                // Inside the loop the delay-slot add runs only when the loop goes on, so it is
                // done once here. This brings A3 to +48 before the last word is stored.
                c.A3 = c.A3 + 16u; // addiu.u $a3,$a3,0x10
                c.V0 = a.ReadU32(c.A2); // lw $v0,0x0($a2)
                a.WriteU32(c.A3, c.V0); // sw $v0,0x0($a3)
                // Table of 16-bit grid indices, four per piece. S0 advances 8 bytes per piece
                // across up to four pieces.
                c.S0 = 2149056512u; // lui $s0,0x8018
                c.S0 = c.S0 + 6040u; // addiu $s0,$s0,0x1798
                // S6 counts finished pieces, and the loop ends after four.
                c.S6 = 0u; // move $s6,$zero
                // FP marks +48 of the working piece, where the leaf copy loop stops before its
                // last word.
                c.FP = c.S4 + 48u; // addiu.u $fp,$s4,0x30
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = (uint)(short)a.ReadU16(c.S0); // lh $a0,0x0($s0)
                    c.S0 = c.S0 + 2u; // addiu.u $s0,$s0,0x2
                    c.A1 = (uint)(short)a.ReadU16(c.S0); // lh $a1,0x2($s0)
                    c.S0 = c.S0 + 2u; // addiu.u $s0,$s0,0x2
                    c.A2 = (uint)(short)a.ReadU16(c.S0); // lh $a2,0x4($s0)
                    c.S0 = c.S0 + 2u; // addiu.u $s0,$s0,0x2
                    c.V1 = (uint)(short)a.ReadU16(c.S0); // lh $v1,0x6($s0)
                    // Each index is scaled by 2 into the UV grid and by 4 into the position and
                    // colour grids.
                    c.V0 = unchecked(c.A0 << 1); // sll $v0,$a0,0x1
                    c.V0 = c.V0 + c.S1; // addu $v0,$v0,$s1
                    c.A3 = (uint)(sbyte)a.ReadU8(c.V0); // lb $a3,0x0($v0)
                    c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1u); // lb $t0,0x1($v0)
                    a.WriteU8(c.S4 + 12u, (byte)c.A3); // sb $a3,0xc($s4)
                    a.WriteU8(c.S4 + 13u, (byte)c.T0); // sb $t0,0xd($s4)
                    c.V0 = unchecked(c.A1 << 1); // sll $v0,$a1,0x1
                    c.V0 = c.V0 + c.S1; // addu $v0,$v0,$s1
                    c.A3 = (uint)(sbyte)a.ReadU8(c.V0); // lb $a3,0x0($v0)
                    c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1u); // lb $t0,0x1($v0)
                    a.WriteU8(c.S4 + 24u, (byte)c.A3); // sb $a3,0x18($s4)
                    a.WriteU8(c.S4 + 25u, (byte)c.T0); // sb $t0,0x19($s4)
                    c.V0 = unchecked(c.A2 << 1); // sll $v0,$a2,0x1
                    c.V0 = c.V0 + c.S1; // addu $v0,$v0,$s1
                    c.A3 = (uint)(sbyte)a.ReadU8(c.V0); // lb $a3,0x0($v0)
                    c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1u); // lb $t0,0x1($v0)
                    a.WriteU8(c.S4 + 36u, (byte)c.A3); // sb $a3,0x24($s4)
                    a.WriteU8(c.S4 + 37u, (byte)c.T0); // sb $t0,0x25($s4)
                    c.V0 = unchecked(c.V1 << 1); // sll $v0,$v1,0x1
                    c.V0 = c.V0 + c.S1; // addu $v0,$v0,$s1
                    c.A3 = (uint)(sbyte)a.ReadU8(c.V0); // lb $a3,0x0($v0)
                    c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1u); // lb $t0,0x1($v0)
                    a.WriteU8(c.S4 + 48u, (byte)c.A3); // sb $a3,0x30($s4)
                    a.WriteU8(c.S4 + 49u, (byte)c.T0); // sb $t0,0x31($s4)
                    c.A0 = unchecked(c.A0 << 2); // sll $a0,$a0,0x2
                    c.V0 = c.A0 + c.S3; // addu $v0,$a0,$s3
                    c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3u); // lwl $a3,0x3($v0)
                    c.A3 = a.ReadWordRight(c.A3, c.V0); // lwr $a3,0x0($v0)
                    a.WriteWordLeft(c.S4 + 11u, c.A3); // swl $a3,0xb($s4)
                    a.WriteWordRight(c.S4 + 8u, c.A3); // swr $a3,0x8($s4)
                    c.A1 = unchecked(c.A1 << 2); // sll $a1,$a1,0x2
                    c.V0 = c.A1 + c.S3; // addu $v0,$a1,$s3
                    c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3u); // lwl $a3,0x3($v0)
                    c.A3 = a.ReadWordRight(c.A3, c.V0); // lwr $a3,0x0($v0)
                    a.WriteWordLeft(c.S4 + 23u, c.A3); // swl $a3,0x17($s4)
                    a.WriteWordRight(c.S4 + 20u, c.A3); // swr $a3,0x14($s4)
                    c.A2 = unchecked(c.A2 << 2); // sll $a2,$a2,0x2
                    c.V0 = c.A2 + c.S3; // addu $v0,$a2,$s3
                    c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3u); // lwl $a3,0x3($v0)
                    c.A3 = a.ReadWordRight(c.A3, c.V0); // lwr $a3,0x0($v0)
                    a.WriteWordLeft(c.S4 + 35u, c.A3); // swl $a3,0x23($s4)
                    a.WriteWordRight(c.S4 + 32u, c.A3); // swr $a3,0x20($s4)
                    c.V1 = unchecked(c.V1 << 2); // sll $v1,$v1,0x2
                    c.V0 = c.V1 + c.S3; // addu $v0,$v1,$s3
                    c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3u); // lwl $a3,0x3($v0)
                    c.A3 = a.ReadWordRight(c.A3, c.V0); // lwr $a3,0x0($v0)
                    a.WriteWordLeft(c.S4 + 47u, c.A3); // swl $a3,0x2f($s4)
                    a.WriteWordRight(c.S4 + 44u, c.A3); // swr $a3,0x2c($s4)
                    // A0, A1, A2 and V1 already hold index*4 from the position lookups. They are
                    // reused for the colour grid, which has the same 4-byte stride, so these adds
                    // must come after the position copies.
                    c.A0 = c.A0 + c.S2; // addu $a0,$a0,$s2
                    c.V0 = a.ReadWordLeft(c.V0, c.A0 + 3u); // lwl $v0,0x3($a0)
                    c.V0 = a.ReadWordRight(c.V0, c.A0); // lwr $v0,0x0($a0)
                    a.WriteWordLeft(c.S4 + 7u, c.V0); // swl $v0,0x7($s4)
                    a.WriteWordRight(c.S4 + 4u, c.V0); // swr $v0,0x4($s4)
                    c.A1 = c.A1 + c.S2; // addu $a1,$a1,$s2
                    c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u); // lwl $v0,0x3($a1)
                    c.V0 = a.ReadWordRight(c.V0, c.A1); // lwr $v0,0x0($a1)
                    a.WriteWordLeft(c.S4 + 19u, c.V0); // swl $v0,0x13($s4)
                    a.WriteWordRight(c.S4 + 16u, c.V0); // swr $v0,0x10($s4)
                    c.A2 = c.A2 + c.S2; // addu $a2,$a2,$s2
                    c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3u); // lwl $v0,0x3($a2)
                    c.V0 = a.ReadWordRight(c.V0, c.A2); // lwr $v0,0x0($a2)
                    a.WriteWordLeft(c.S4 + 31u, c.V0); // swl $v0,0x1f($s4)
                    a.WriteWordRight(c.S4 + 28u, c.V0); // swr $v0,0x1c($s4)
                    c.V1 = c.V1 + c.S2; // addu $v1,$v1,$s2
                    c.V0 = a.ReadWordLeft(c.V0, c.V1 + 3u); // lwl $v0,0x3($v1)
                    c.V0 = a.ReadWordRight(c.V0, c.V1); // lwr $v0,0x0($v1)
                    a.WriteWordLeft(c.S4 + 43u, c.V0); // swl $v0,0x2b($s4)
                    a.WriteWordRight(c.S4 + 40u, c.V0); // swr $v0,0x28($s4)
                    // The colour word written at +4 also covers byte +7. That byte is restored
                    // from the source, so this must follow the colour copies.
                    c.V0 = a.ReadU8(c.S5 + 7u); // lbu $v0,0x7($s5)
                    a.WriteU8(c.S4 + 7u, (byte)c.V0); // sb $v0,0x7($s4)
                    c.V0 = 1u; // li $v0,0x1
                    // Above depth 1 the piece is split again, and only at depth 1 is it written
                    // out.
                    if (c.T4 != c.V0) // bne $t4,$v0,im4Quad_Setup_package_2 [IS_DELAY_SLOT]
                    {
                        c.S0 = c.S0 + 2u; // addiu $s0,$s0,0x2 [delay slot]
                        c.A0 = c.S4; // move $a0,$s4
                        c.A1 = c.T4 - 1u; // addiu $a1,$t4,-0x1
                        c.A2 = c.T3; // move $a2,$t3
                        // The callee's scratch starts at S7, past this level's grids. Its writes
                        // therefore leave the grids needed for the remaining pieces intact.
                        c.A3 = c.S7; // move $a3,$s7
                        // T4 is not kept by the callee, so it is held at SP+16 across the call.
                        a.WriteU32(c.SP + 16u, c.T4); // sw $t4,0x10($sp)
                        c.RA = 2149352152u; // return address 0x801c82d8
                        TE4_UnkRecursivePrimFunc2(c, m); // jal TE4_UnkRecursivePrimFunc2 [RETURNED]
                        // The returned next primitive replaces T3. A zero is passed to the next
                        // call, which returns at once, so no more pieces are produced once the
                        // chain ends.
                        c.T3 = c.V0; // move $t3,$v0
                        c.T4 = a.ReadU32(c.SP + 16u); // lw $t4,0x10($sp)
                        c.S6 = c.S6 + 1u; // addiu $s6,$s6,0x1
                    }
                    else
                    {
                        c.S0 = c.S0 + 2u; // addiu $s0,$s0,0x2 [delay slot]
                        // The first word of the output primitive is read before the copy
                        // overwrites it. It is written back afterwards and taken as the next
                        // output primitive.
                        c.T0 = a.ReadU32(c.T3); // lw $t0,0x0($t3)
                        c.A3 = c.T3; // move $a3,$t3
                        c.A2 = c.S4; // move $a2,$s4
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU32(c.A2); // lw $v0,0x0($a2)
                            c.V1 = a.ReadU32(c.A2 + 4u); // lw $v1,0x4($a2)
                            c.A0 = a.ReadU32(c.A2 + 8u); // lw $a0,0x8($a2)
                            c.A1 = a.ReadU32(c.A2 + 12u); // lw $a1,0xc($a2)
                            a.WriteU32(c.A3, c.V0); // sw $v0,0x0($a3)
                            a.WriteU32(c.A3 + 4u, c.V1); // sw $v1,0x4($a3)
                            a.WriteU32(c.A3 + 8u, c.A0); // sw $a0,0x8($a3)
                            a.WriteU32(c.A3 + 12u, c.A1); // sw $a1,0xc($a3)
                            c.A2 = c.A2 + 16u; // addiu.u $a2,$a2,0x10
                            if (c.A2 == c.FP) break; // beq $a2,$fp,0x8015c0e4 [IS_DELAY_SLOT]
                            c.A3 = c.A3 + 16u; // addiu.u $a3,$a3,0x10 [delay slot]
                        } while (true);
                        c.A3 = c.A3 + 16u; // addiu.u $a3,$a3,0x10
                        c.V0 = a.ReadU32(c.A2); // lw $v0,0x0($a2)
                        a.WriteU32(c.A3, c.V0); // sw $v0,0x0($a3)
                        // Restores the first word, so only the other 48 bytes of the output
                        // primitive come from the piece.
                        a.WriteU32(c.T3, c.T0); // sw $t0,0x0($t3)
                        c.T3 = c.T0; // move $t3,$t0
                        // A zero link ends output. 0 is returned even if fewer than four pieces
                        // were written.
                        if (c.T3 == 0u) // bnez $t3,im4Quad_Setup_package_3 [IS_DELAY_SLOT]
                        {
                            c.S6 = c.S6 + 1u; // addiu $s6,$s6,0x1 [delay slot]
                            c.V0 = 0u; // move $v0,$zero
                            break;
                        }
                        c.S6 = c.S6 + 1u; // addiu $s6,$s6,0x1 [delay slot]
                    }
                    // Goes on to the next piece until all four are done. V0 holds the current next
                    // output primitive on both paths.
                    c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0); // slti $v0,$s6,0x4
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.T3; // move $v0,$t3 [delay slot]
                        continue;
                    }
                    c.V0 = c.T3; // move $v0,$t3
                    break;
                }
            }
            // Restores the registers the prologue saved, and V0 carries the result.
            c.RA = a.ReadU32(c.SP + 60u); // lw $ra,0x3c($sp)
            c.FP = a.ReadU32(c.SP + 56u); // lw $fp,0x38($sp)
            c.S7 = a.ReadU32(c.SP + 52u); // lw $s7,0x34($sp)
            c.S6 = a.ReadU32(c.SP + 48u); // lw $s6,0x30($sp)
            c.S5 = a.ReadU32(c.SP + 44u); // lw $s5,0x2c($sp)
            c.S4 = a.ReadU32(c.SP + 40u); // lw $s4,0x28($sp)
            c.S3 = a.ReadU32(c.SP + 36u); // lw $s3,0x24($sp)
            c.S2 = a.ReadU32(c.SP + 32u); // lw $s2,0x20($sp)
            c.S1 = a.ReadU32(c.SP + 28u); // lw $s1,0x1c($sp)
            c.S0 = a.ReadU32(c.SP + 24u); // lw $s0,0x18($sp)
            c.SP = c.SP + 64u; // addiu.u $sp,$sp,0x40
        }
    }
}
