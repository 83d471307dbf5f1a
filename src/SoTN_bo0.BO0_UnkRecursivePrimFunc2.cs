namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

/// <summary>
/// The routine follows the guest calling convention: the source shape is in A0, the depth in A1,
/// the first free list node in A2 and a scratch buffer in A3, and the result comes back in V0. S0
/// to S7, FP and RA are saved in a 64-byte guest stack frame and restored before return. One call
/// at depth d writes 4^d finished shapes, so depth 2 consumes 16 list nodes. Each level uses 144
/// bytes of scratch and hands the rest to the next level, so depth 3 needs 432 bytes from A3.
/// </summary>
public static partial class SoTN_bo0 {
    /// <summary>
    ///  Recurses back to this same function.
    ///  Splits a quad primitive into four smaller quads by averaging its corner colors, positions and
    ///  texture coordinates, repeating down to the given depth and linking the results into the primitive list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_UnkRecursivePrimFunc2(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException unless the memory passed in is a PSMemory, because
        // the unaligned word helpers below come from that type.
        PSMemory data = (PSMemory)m;
        {c.SP -= 64U;}                               // ADDIU $sp, $sp, -0x40
        {data.WriteU32(c.SP + 44U, c.S5);}           // SW $s5, 0x2c($sp)
        {c.S5 = c.A0;}                               // OR $s5, $a0, $zero
        {c.T4 = c.A1;}                               // OR $t4, $a1, $zero
        {c.T3 = c.A2;}                               // OR $t3, $a2, $zero
        {data.WriteU32(c.SP + 52U, c.S7);}           // SW $s7, 0x34($sp)
        {c.S7 = c.A3;}                               // OR $s7, $a3, $zero
        {data.WriteU32(c.SP + 60U, c.RA);}           // SW $ra, 0x3c($sp)
        {data.WriteU32(c.SP + 56U, c.FP);}           // SW $fp, 0x38($sp)
        {data.WriteU32(c.SP + 48U, c.S6);}           // SW $s6, 0x30($sp)
        {data.WriteU32(c.SP + 40U, c.S4);}           // SW $s4, 0x28($sp)
        {data.WriteU32(c.SP + 36U, c.S3);}           // SW $s3, 0x24($sp)
        {data.WriteU32(c.SP + 32U, c.S2);}           // SW $s2, 0x20($sp)
        {data.WriteU32(c.SP + 28U, c.S1);}           // SW $s1, 0x1c($sp)
        {data.WriteU32(c.SP + 24U, c.S0);}           // SW $s0, 0x18($sp)
        if (c.T3 == 0U) {
            {c.V0 = 0U;}                               // OR $v0, $zero, $zero
        } else {
            {c.S4 = c.S7;}                               // OR $s4, $s7, $zero
            {c.S7 = c.S7 + 52U;}                         // ADDIU $s7, $s7, 0x34
            {c.S2 = c.S7;}                               // OR $s2, $s7, $zero
            {c.V0 = data.ReadWordLeft(c.V0, c.S5 + 7U);} // LWL $v0, 7($s5)
            {c.V0 = data.ReadWordRight(c.V0, c.S5 + 4U);} // LWR $v0, 4($s5)
            {data.WriteWordLeft(c.S2 + 3U, c.V0);}        // SWL $v0, 3($s2)
            {data.WriteWordRight(c.S2, c.V0);}            // SWR $v0, 0($s2)
            {c.V0 = data.ReadWordLeft(c.V0, c.S5 + 19U);} // LWL $v0, 0x13($s5)
            {c.V0 = data.ReadWordRight(c.V0, c.S5 + 16U);} // LWR $v0, 0x10($s5)
            {data.WriteWordLeft(c.S2 + 11U, c.V0);}        // SWL $v0, 0xb($s2)
            {data.WriteWordRight(c.S2 + 8U, c.V0);}        // SWR $v0, 8($s2)
            {c.V0 = data.ReadWordLeft(c.V0, c.S5 + 31U);}  // LWL $v0, 0x1f($s5)
            {c.V0 = data.ReadWordRight(c.V0, c.S5 + 28U);} // LWR $v0, 0x1c($s5)
            {data.WriteWordLeft(c.S2 + 27U, c.V0);}        // SWL $v0, 0x1b($s2)
            {data.WriteWordRight(c.S2 + 24U, c.V0);}       // SWR $v0, 0x18($s2)
            {c.V0 = data.ReadWordLeft(c.V0, c.S5 + 43U);}  // LWL $v0, 0x2b($s5)
            {c.V0 = data.ReadWordRight(c.V0, c.S5 + 40U);} // LWR $v0, 0x28($s5)
            {data.WriteWordLeft(c.S2 + 35U, c.V0);}        // SWL $v0, 0x23($s2)
            {data.WriteWordRight(c.S2 + 32U, c.V0);}       // SWR $v0, 0x20($s2)
            {c.S7 = c.S7 + 36U;}                           // ADDIU $s7, $s7, 0x24
            {c.S3 = c.S7;}                                 // OR $s3, $s7, $zero
            {c.S7 = c.S7 + 36U;}                           // ADDIU $s7, $s7, 0x24
            {c.S1 = c.S7;}                                 // OR $s1, $s7, $zero
            {c.S7 = c.S7 + 20U;}                           // ADDIU $s7, $s7, 0x14
            {c.A3 = c.S4;}                                 // OR $a3, $s4, $zero
            {c.A2 = c.S5;}                                 // OR $a2, $s5, $zero
            {c.T0 = c.S5 + 48U;}                           // ADDIU $t0, $s5, 0x30
            {c.V0 = data.ReadU8(c.S2);}                    // LBU $v0, 0x0($s2)
            {c.V1 = data.ReadU8(c.S2 + 8U);}               // LBU $v1, 0x8($s2)
            {c.A0 = data.ReadU8(c.S2 + 9U);}               // LBU $a0, 0x9($s2)
            {c.V0 = c.V0 + c.V1;}                          // ADDU $v0, $v0, $v1
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V1 = data.ReadU8(c.S2 + 1U);}               // LBU $v1, 0x1($s2)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S2 + 4U, (byte)c.V0);}         // SB $v0, 0x4($s2)
            {c.V0 = data.ReadU8(c.S2 + 2U);}               // LBU $v0, 0x2($s2)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S2 + 10U);}              // LBU $a0, 0xa($s2)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S2 + 5U, (byte)c.V1);}         // SB $v1, 0x5($s2)
            {c.V1 = data.ReadU8(c.S2 + 24U);}              // LBU $v1, 0x18($s2)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.A0 = data.ReadU8(c.S2 + 32U);}              // LBU $a0, 0x20($s2)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S2 + 6U, (byte)c.V0);}         // SB $v0, 0x6($s2)
            {c.V0 = data.ReadU8(c.S2 + 25U);}              // LBU $v0, 0x19($s2)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S2 + 33U);}              // LBU $a0, 0x21($s2)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S2 + 28U, (byte)c.V1);}        // SB $v1, 0x1c($s2)
            {c.V1 = data.ReadU8(c.S2 + 26U);}              // LBU $v1, 0x1a($s2)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.A0 = data.ReadU8(c.S2 + 34U);}              // LBU $a0, 0x22($s2)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S2 + 29U, (byte)c.V0);}        // SB $v0, 0x1d($s2)
            {c.V0 = data.ReadU8(c.S2);}                    // LBU $v0, 0x0($s2)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S2 + 24U);}              // LBU $a0, 0x18($s2)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S2 + 30U, (byte)c.V1);}        // SB $v1, 0x1e($s2)
            {c.V1 = data.ReadU8(c.S2 + 1U);}               // LBU $v1, 0x1($s2)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.A0 = data.ReadU8(c.S2 + 25U);}              // LBU $a0, 0x19($s2)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S2 + 12U, (byte)c.V0);}        // SB $v0, 0xc($s2)
            {c.V0 = data.ReadU8(c.S2 + 2U);}               // LBU $v0, 0x2($s2)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S2 + 26U);}              // LBU $a0, 0x1a($s2)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S2 + 13U, (byte)c.V1);}        // SB $v1, 0xd($s2)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S2 + 14U, (byte)c.V0);}        // SB $v0, 0xe($s2)
            {c.V0 = data.ReadU8(c.S2 + 8U);}               // LBU $v0, 0x8($s2)
            {c.V1 = data.ReadU8(c.S2 + 32U);}              // LBU $v1, 0x20($s2)
            {c.A0 = data.ReadU8(c.S2 + 33U);}              // LBU $a0, 0x21($s2)
            {c.V0 = c.V0 + c.V1;}                          // ADDU $v0, $v0, $v1
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V1 = data.ReadU8(c.S2 + 9U);}               // LBU $v1, 0x9($s2)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S2 + 20U, (byte)c.V0);}        // SB $v0, 0x14($s2)
            {c.V0 = data.ReadU8(c.S2 + 10U);}              // LBU $v0, 0xa($s2)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S2 + 34U);}              // LBU $a0, 0x22($s2)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S2 + 21U, (byte)c.V1);}        // SB $v1, 0x15($s2)
            {c.V1 = data.ReadU8(c.S2 + 12U);}              // LBU $v1, 0xc($s2)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.A0 = data.ReadU8(c.S2 + 20U);}              // LBU $a0, 0x14($s2)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S2 + 22U, (byte)c.V0);}        // SB $v0, 0x16($s2)
            {c.V0 = data.ReadU8(c.S2 + 21U);}              // LBU $v0, 0x15($s2)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S2 + 13U);}              // LBU $a0, 0xd($s2)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S2 + 16U, (byte)c.V1);}        // SB $v1, 0x10($s2)
            {c.V1 = data.ReadU8(c.S2 + 22U);}              // LBU $v1, 0x16($s2)
            {c.A0 = c.A0 + c.V0;}                          // ADDU $a0, $a0, $v0
            {c.A0 = c.A0 + 1U;}                            // ADDIU $a0, $a0, 0x1
            {c.V0 = data.ReadU8(c.S2 + 14U);}              // LBU $v0, 0xe($s2)
            {c.A0 = (uint)((int)c.A0 >> (int)1);}          // SRA $a0, $a0, 1
            {data.WriteU8(c.S2 + 17U, (byte)c.A0);}        // SB $a0, 0x11($s2)
            {c.V0 = c.V0 + c.V1;}                          // ADDU $v0, $v0, $v1
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S2 + 18U, (byte)c.V0);}        // SB $v0, 0x12($s2)
            {c.V0 = (uint)(sbyte)data.ReadU8(c.S5 + 12U);} // LB $v0, 0xc($s5)
            {c.V1 = (uint)(sbyte)data.ReadU8(c.S5 + 13U);} // LB $v1, 0xd($s5)
            {data.WriteU8(c.S1, (byte)c.V0);}              // SB $v0, 0x0($s1)
            {data.WriteU8(c.S1 + 1U, (byte)c.V1);}         // SB $v1, 0x1($s1)
            {c.V0 = (uint)(sbyte)data.ReadU8(c.S5 + 24U);} // LB $v0, 0x18($s5)
            {c.V1 = (uint)(sbyte)data.ReadU8(c.S5 + 25U);} // LB $v1, 0x19($s5)
            {data.WriteU8(c.S1 + 4U, (byte)c.V0);}         // SB $v0, 0x4($s1)
            {data.WriteU8(c.S1 + 5U, (byte)c.V1);}         // SB $v1, 0x5($s1)
            {c.V0 = (uint)(sbyte)data.ReadU8(c.S5 + 36U);} // LB $v0, 0x24($s5)
            {c.V1 = (uint)(sbyte)data.ReadU8(c.S5 + 37U);} // LB $v1, 0x25($s5)
            {data.WriteU8(c.S1 + 12U, (byte)c.V0);}        // SB $v0, 0xc($s1)
            {data.WriteU8(c.S1 + 13U, (byte)c.V1);}        // SB $v1, 0xd($s1)
            {c.V0 = (uint)(sbyte)data.ReadU8(c.S5 + 48U);} // LB $v0, 0x30($s5)
            {c.V1 = (uint)(sbyte)data.ReadU8(c.S5 + 49U);} // LB $v1, 0x31($s5)
            {data.WriteU8(c.S1 + 16U, (byte)c.V0);}        // SB $v0, 0x10($s1)
            {data.WriteU8(c.S1 + 17U, (byte)c.V1);}        // SB $v1, 0x11($s1)
            {c.V0 = data.ReadU8(c.S1);}                    // LBU $v0, 0x0($s1)
            {c.V1 = data.ReadU8(c.S1 + 4U);}               // LBU $v1, 0x4($s1)
            {c.A0 = data.ReadU8(c.S1 + 5U);}               // LBU $a0, 0x5($s1)
            {c.V0 = c.V0 + c.V1;}                          // ADDU $v0, $v0, $v1
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V1 = data.ReadU8(c.S1 + 1U);}               // LBU $v1, 0x1($s1)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S1 + 2U, (byte)c.V0);}         // SB $v0, 0x2($s1)
            {c.V0 = data.ReadU8(c.S1 + 12U);}              // LBU $v0, 0xc($s1)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S1 + 16U);}              // LBU $a0, 0x10($s1)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S1 + 3U, (byte)c.V1);}         // SB $v1, 0x3($s1)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S1 + 14U, (byte)c.V0);}        // SB $v0, 0xe($s1)
            {c.V0 = data.ReadU8(c.S1 + 13U);}              // LBU $v0, 0xd($s1)
            {c.V1 = data.ReadU8(c.S1 + 17U);}              // LBU $v1, 0x11($s1)
            {c.A0 = data.ReadU8(c.S1 + 12U);}              // LBU $a0, 0xc($s1)
            {c.V0 = c.V0 + c.V1;}                          // ADDU $v0, $v0, $v1
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V1 = data.ReadU8(c.S1);}                    // LBU $v1, 0x0($s1)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S1 + 15U, (byte)c.V0);}        // SB $v0, 0xf($s1)
            {c.V0 = data.ReadU8(c.S1 + 1U);}               // LBU $v0, 0x1($s1)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S1 + 13U);}              // LBU $a0, 0xd($s1)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S1 + 6U, (byte)c.V1);}         // SB $v1, 0x6($s1)
            {c.V1 = data.ReadU8(c.S1 + 4U);}               // LBU $v1, 0x4($s1)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.A0 = data.ReadU8(c.S1 + 16U);}              // LBU $a0, 0x10($s1)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S1 + 7U, (byte)c.V0);}         // SB $v0, 0x7($s1)
            {c.V0 = data.ReadU8(c.S1 + 5U);}               // LBU $v0, 0x5($s1)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S1 + 17U);}              // LBU $a0, 0x11($s1)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S1 + 10U, (byte)c.V1);}        // SB $v1, 0xa($s1)
            {c.V1 = data.ReadU8(c.S1 + 6U);}               // LBU $v1, 0x6($s1)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.A0 = data.ReadU8(c.S1 + 10U);}              // LBU $a0, 0xa($s1)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S1 + 11U, (byte)c.V0);}        // SB $v0, 0xb($s1)
            {c.V0 = data.ReadU8(c.S1 + 7U);}               // LBU $v0, 0x7($s1)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = data.ReadU8(c.S1 + 11U);}              // LBU $a0, 0xb($s1)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU8(c.S1 + 8U, (byte)c.V1);}         // SB $v1, 0x8($s1)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU8(c.S1 + 9U, (byte)c.V0);}         // SB $v0, 0x9($s1)
            {c.V0 = data.ReadWordLeft(c.V0, c.S5 + 11U);}  // LWL $v0, 0xb($s5)
            {c.V0 = data.ReadWordRight(c.V0, c.S5 + 8U);}  // LWR $v0, 0x8($s5)
            {data.WriteWordLeft(c.S3 + 3U, c.V0);}         // SWL $v0, 0x3($s3)
            {data.WriteWordRight(c.S3, c.V0);}             // SWR $v0, 0x0($s3)
            {c.V0 = data.ReadWordLeft(c.V0, c.S5 + 23U);}  // LWL $v0, 0x17($s5)
            {c.V0 = data.ReadWordRight(c.V0, c.S5 + 20U);} // LWR $v0, 0x14($s5)
            {data.WriteWordLeft(c.S3 + 11U, c.V0);}        // SWL $v0, 0xb($s3)
            {data.WriteWordRight(c.S3 + 8U, c.V0);}        // SWR $v0, 0x8($s3)
            {c.V0 = data.ReadWordLeft(c.V0, c.S5 + 35U);}  // LWL $v0, 0x23($s5)
            {c.V0 = data.ReadWordRight(c.V0, c.S5 + 32U);} // LWR $v0, 0x20($s5)
            {data.WriteWordLeft(c.S3 + 27U, c.V0);}        // SWL $v0, 0x1b($s3)
            {data.WriteWordRight(c.S3 + 24U, c.V0);}       // SWR $v0, 0x18($s3)
            {c.V0 = data.ReadWordLeft(c.V0, c.S5 + 47U);}  // LWL $v0, 0x2f($s5)
            {c.V0 = data.ReadWordRight(c.V0, c.S5 + 44U);} // LWR $v0, 0x2c($s5)
            {data.WriteWordLeft(c.S3 + 35U, c.V0);}        // SWL $v0, 0x23($s3)
            {data.WriteWordRight(c.S3 + 32U, c.V0);}       // SWR $v0, 0x20($s3)
            {c.V1 = (uint)(short)data.ReadU16(c.S3);}      // LH $v1, 0x0($s3)
            {c.V0 = (uint)(short)data.ReadU16(c.S3 + 8U);} // LH $v0, 0x8($s3)
            {c.A0 = (uint)(short)data.ReadU16(c.S3 + 10U);} // LH $a0, 0xa($s3)
            {c.V1 = c.V1 + c.V0;}                          // ADDU $v1, $v1, $v0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.V0 = (uint)(short)data.ReadU16(c.S3 + 2U);} // LH $v0, 0x2($s3)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU16(c.S3 + 4U, (ushort)c.V1);}      // SH $v1, 0x4($s3)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU16(c.S3 + 6U, (ushort)c.V0);}      // SH $v0, 0x6($s3)
            {c.V0 = (uint)(short)data.ReadU16(c.S3 + 24U);} // LH $v0, 0x18($s3)
            {c.V1 = (uint)(short)data.ReadU16(c.S3 + 32U);} // LH $v1, 0x20($s3)
            {c.A0 = (uint)(short)data.ReadU16(c.S3 + 34U);} // LH $a0, 0x22($s3)
            {c.V0 = c.V0 + c.V1;}                          // ADDU $v0, $v0, $v1
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V1 = (uint)(short)data.ReadU16(c.S3 + 26U);} // LH $v1, 0x1a($s3)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU16(c.S3 + 28U, (ushort)c.V0);}     // SH $v0, 0x1c($s3)
            {c.V0 = (uint)(short)data.ReadU16(c.S3);}      // LH $v0, 0x0($s3)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = (uint)(short)data.ReadU16(c.S3 + 24U);} // LH $a0, 0x18($s3)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU16(c.S3 + 30U, (ushort)c.V1);}     // SH $v1, 0x1e($s3)
            {c.V1 = (uint)(short)data.ReadU16(c.S3 + 2U);} // LH $v1, 0x2($s3)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.A0 = (uint)(short)data.ReadU16(c.S3 + 26U);} // LH $a0, 0x1a($s3)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU16(c.S3 + 12U, (ushort)c.V0);}     // SH $v0, 0xc($s3)
            {c.V0 = (uint)(short)data.ReadU16(c.S3 + 8U);} // LH $v0, 0x8($s3)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = (uint)(short)data.ReadU16(c.S3 + 32U);} // LH $a0, 0x20($s3)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU16(c.S3 + 14U, (ushort)c.V1);}     // SH $v1, 0xe($s3)
            {c.V1 = (uint)(short)data.ReadU16(c.S3 + 10U);} // LH $v1, 0xa($s3)
            {c.V0 = c.V0 + c.A0;}                          // ADDU $v0, $v0, $a0
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.A0 = (uint)(short)data.ReadU16(c.S3 + 34U);} // LH $a0, 0x22($s3)
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU16(c.S3 + 20U, (ushort)c.V0);}     // SH $v0, 0x14($s3)
            {c.V0 = (uint)(short)data.ReadU16(c.S3 + 20U);} // LH $v0, 0x14($s3)
            {c.V1 = c.V1 + c.A0;}                          // ADDU $v1, $v1, $a0
            {c.V1 = c.V1 + 1U;}                            // ADDIU $v1, $v1, 0x1
            {c.A0 = (uint)(short)data.ReadU16(c.S3 + 12U);} // LH $a0, 0xc($s3)
            {c.V1 = (uint)((int)c.V1 >> (int)1);}          // SRA $v1, $v1, 1
            {data.WriteU16(c.S3 + 22U, (ushort)c.V1);}     // SH $v1, 0x16($s3)
            {c.V1 = (uint)(short)data.ReadU16(c.S3 + 22U);} // LH $v1, 0x16($s3)
            {c.A0 = c.A0 + c.V0;}                          // ADDU $a0, $a0, $v0
            {c.A0 = c.A0 + 1U;}                            // ADDIU $a0, $a0, 0x1
            {c.V0 = (uint)(short)data.ReadU16(c.S3 + 14U);} // LH $v0, 0xe($s3)
            {c.A0 = (uint)((int)c.A0 >> (int)1);}          // SRA $a0, $a0, 1
            {data.WriteU16(c.S3 + 16U, (ushort)c.A0);}     // SH $a0, 0x10($s3)
            {c.V0 = c.V0 + c.V1;}                          // ADDU $v0, $v0, $v1
            {c.V0 = c.V0 + 1U;}                            // ADDIU $v0, $v0, 0x1
            {c.V0 = (uint)((int)c.V0 >> (int)1);}          // SRA $v0, $v0, 1
            {data.WriteU16(c.S3 + 18U, (ushort)c.V0);}     // SH $v0, 0x12($s3)
            // The whole 52-byte source shape is copied into the template so that each child
            // inherits the fields the child loop never writes: the header word, and the bytes next
            // to each u,v pair at offsets 14, 15, 26 and 27. The child loop then only overwrites
            // colours, positions and texture coordinates.
            while (true) {
                // The runtime's interrupt polling runs once per iteration, as in every loop of
                // this routine.
                Interrupts.Poll(c, data);
                {c.V0 = data.ReadU32(c.A2);}               // LW $v0, 0x0($a2)
                {c.V1 = data.ReadU32(c.A2 + 4U);}          // LW $v1, 0x4($a2)
                {c.A0 = data.ReadU32(c.A2 + 8U);}          // LW $a0, 0x8($a2)
                {c.A1 = data.ReadU32(c.A2 + 12U);}         // LW $a1, 0xc($a2)
                {data.WriteU32(c.A3, c.V0);}               // SW $v0, 0x0($a3)
                {data.WriteU32(c.A3 + 4U, c.V1);}          // SW $v1, 0x4($a3)
                {data.WriteU32(c.A3 + 8U, c.A0);}          // SW $a0, 0x8($a3)
                {data.WriteU32(c.A3 + 12U, c.A1);}         // SW $a1, 0xc($a3)
                {c.A2 = c.A2 + 16U;}                       // ADDIU $a2, $a2, 0x10
                // T0 is the source plus 48, so the loop copies three 16-byte blocks (offsets 0, 16
                // and 32) and exits before A3 is advanced. The extra 16 added after the loop then
                // points A3 at offset 48 for the single trailing word, which gives 52 bytes in
                // all.
                if (c.A2 == c.T0) {
                    // The break skips the A3 step on purpose, because that step happens after the
                    // loop instead.
                    break;
                }
                {c.A3 = c.A3 + 16U;}                       // ADDIU $a3, $a3, 0x10
            }
            {c.A3 = c.A3 + 16U;}                           // ADDIU $a3, $a3, 0x10
            {c.V0 = data.ReadU32(c.A2);}                   // LW $v0, 0x0($a2)
            {data.WriteU32(c.A3, c.V0);}                   // SW $v0, 0x0($a3)
            {c.S0 = 2149056512U;}                          // LUI $s0, 0x8020
            {c.S0 = c.S0 + 7780U;}                         // ADDIU $s0, $s0, 0x1e64
            {c.S6 = 0U;}                                   // OR $s6, $zero, $zero
            {c.FP = c.S4 + 48U;}                           // ADDIU $fp, $s4, 0x30
            // Each pass builds one child in the template and then either stores it or recurses,
            // four passes in all. S0 walks a fixed table in guest memory holding four signed
            // 16-bit grid indices per child, 8 bytes per pass, so the four passes read 32 bytes.
            // An index is scaled by 2 for the texture-coordinate grid and by 4 for the position
            // and colour grids. It must be in 0..8 to stay inside the nine-entry grids. The index
            // order gives the child's corner order: the first index feeds corner 0 at offsets 4, 8
            // and 12, and the last feeds corner 3 at offsets 40, 44 and 48. Copying a colour word
            // also copies that grid entry's byte 3 into template byte 7, which for a midpoint
            // entry is stale scratch. That is why byte 7 is rewritten from source byte 7 after the
            // colours are placed.
            while (true) {
                // Polled once per child, before the table reads.
                Interrupts.Poll(c, data);
                {c.A0 = (uint)(short)data.ReadU16(c.S0);}      // LH $a0, 0x0($s0)
                {c.S0 = c.S0 + 2U;}                            // ADDIU $s0, $s0, 0x2
                {c.A1 = (uint)(short)data.ReadU16(c.S0);}      // LH $a1, 0x2($s0)
                {c.S0 = c.S0 + 2U;}                            // ADDIU $s0, $s0, 0x2
                {c.A2 = (uint)(short)data.ReadU16(c.S0);}      // LH $a2, 0x4($s0)
                {c.S0 = c.S0 + 2U;}                            // ADDIU $s0, $s0, 0x2
                {c.V1 = (uint)(short)data.ReadU16(c.S0);}      // LH $v1, 0x6($s0)
                {c.V0 = c.A0 << 1;}                            // SLL $v0, $a0, 1
                {c.V0 = c.V0 + c.S1;}                          // ADDU $v0, $v0, $s1
                {c.A3 = (uint)(sbyte)data.ReadU8(c.V0);}       // LB $a3, 0x0($v0)
                {c.T0 = (uint)(sbyte)data.ReadU8(c.V0 + 1U);}  // LB $t0, 0x1($v0)
                {data.WriteU8(c.S4 + 12U, (byte)c.A3);}        // SB $a3, 0xc($s4)
                {data.WriteU8(c.S4 + 13U, (byte)c.T0);}        // SB $t0, 0xd($s4)
                {c.V0 = c.A1 << 1;}                            // SLL $v0, $a1, 1
                {c.V0 = c.V0 + c.S1;}                          // ADDU $v0, $v0, $s1
                {c.A3 = (uint)(sbyte)data.ReadU8(c.V0);}       // LB $a3, 0x0($v0)
                {c.T0 = (uint)(sbyte)data.ReadU8(c.V0 + 1U);}  // LB $t0, 0x1($v0)
                {data.WriteU8(c.S4 + 24U, (byte)c.A3);}        // SB $a3, 0x18($s4)
                {data.WriteU8(c.S4 + 25U, (byte)c.T0);}        // SB $t0, 0x19($s4)
                {c.V0 = c.A2 << 1;}                            // SLL $v0, $a2, 1
                {c.V0 = c.V0 + c.S1;}                          // ADDU $v0, $v0, $s1
                {c.A3 = (uint)(sbyte)data.ReadU8(c.V0);}       // LB $a3, 0x0($v0)
                {c.T0 = (uint)(sbyte)data.ReadU8(c.V0 + 1U);}  // LB $t0, 0x1($v0)
                {data.WriteU8(c.S4 + 36U, (byte)c.A3);}        // SB $a3, 0x24($s4)
                {data.WriteU8(c.S4 + 37U, (byte)c.T0);}        // SB $t0, 0x25($s4)
                {c.V0 = c.V1 << 1;}                            // SLL $v0, $v1, 1
                {c.V0 = c.V0 + c.S1;}                          // ADDU $v0, $v0, $s1
                {c.A3 = (uint)(sbyte)data.ReadU8(c.V0);}       // LB $a3, 0x0($v0)
                {c.T0 = (uint)(sbyte)data.ReadU8(c.V0 + 1U);}  // LB $t0, 0x1($v0)
                {data.WriteU8(c.S4 + 48U, (byte)c.A3);}        // SB $a3, 0x30($s4)
                {data.WriteU8(c.S4 + 49U, (byte)c.T0);}        // SB $t0, 0x31($s4)
                {c.A0 = c.A0 << 2;}                            // SLL $a0, $a0, 2
                {c.V0 = c.A0 + c.S3;}                          // ADDU $v0, $a0, $s3
                {c.A3 = data.ReadWordLeft(c.A3, c.V0 + 3U);}   // LWL $a3, 0x3($v0)
                {c.A3 = data.ReadWordRight(c.A3, c.V0);}       // LWR $a3, 0x0($v0)
                {data.WriteWordLeft(c.S4 + 11U, c.A3);}        // SWL $a3, 0xb($s4)
                {data.WriteWordRight(c.S4 + 8U, c.A3);}        // SWR $a3, 0x8($s4)
                {c.A1 = c.A1 << 2;}                            // SLL $a1, $a1, 2
                {c.V0 = c.A1 + c.S3;}                          // ADDU $v0, $a1, $s3
                {c.A3 = data.ReadWordLeft(c.A3, c.V0 + 3U);}   // LWL $a3, 0x3($v0)
                {c.A3 = data.ReadWordRight(c.A3, c.V0);}       // LWR $a3, 0x0($v0)
                {data.WriteWordLeft(c.S4 + 23U, c.A3);}        // SWL $a3, 0x17($s4)
                {data.WriteWordRight(c.S4 + 20U, c.A3);}       // SWR $a3, 0x14($s4)
                {c.A2 = c.A2 << 2;}                            // SLL $a2, $a2, 2
                {c.V0 = c.A2 + c.S3;}                          // ADDU $v0, $a2, $s3
                {c.A3 = data.ReadWordLeft(c.A3, c.V0 + 3U);}   // LWL $a3, 0x3($v0)
                {c.A3 = data.ReadWordRight(c.A3, c.V0);}       // LWR $a3, 0x0($v0)
                {data.WriteWordLeft(c.S4 + 35U, c.A3);}        // SWL $a3, 0x23($s4)
                {data.WriteWordRight(c.S4 + 32U, c.A3);}       // SWR $a3, 0x20($s4)
                {c.V1 = c.V1 << 2;}                            // SLL $v1, $v1, 2
                {c.V0 = c.V1 + c.S3;}                          // ADDU $v0, $v1, $s3
                {c.A3 = data.ReadWordLeft(c.A3, c.V0 + 3U);}   // LWL $a3, 0x3($v0)
                {c.A3 = data.ReadWordRight(c.A3, c.V0);}       // LWR $a3, 0x0($v0)
                {data.WriteWordLeft(c.S4 + 47U, c.A3);}        // SWL $a3, 0x2f($s4)
                {data.WriteWordRight(c.S4 + 44U, c.A3);}       // SWR $a3, 0x2c($s4)
                {c.A0 = c.A0 + c.S2;}                          // ADDU $a0, $a0, $s2
                {c.V0 = data.ReadWordLeft(c.V0, c.A0 + 3U);}   // LWL $v0, 0x3($a0)
                {c.V0 = data.ReadWordRight(c.V0, c.A0);}       // LWR $v0, 0x0($a0)
                {data.WriteWordLeft(c.S4 + 7U, c.V0);}         // SWL $v0, 0x7($s4)
                {data.WriteWordRight(c.S4 + 4U, c.V0);}        // SWR $v0, 0x4($s4)
                {c.A1 = c.A1 + c.S2;}                          // ADDU $a1, $a1, $s2
                {c.V0 = data.ReadWordLeft(c.V0, c.A1 + 3U);}   // LWL $v0, 0x3($a1)
                {c.V0 = data.ReadWordRight(c.V0, c.A1);}       // LWR $v0, 0x0($a1)
                {data.WriteWordLeft(c.S4 + 19U, c.V0);}        // SWL $v0, 0x13($s4)
                {data.WriteWordRight(c.S4 + 16U, c.V0);}       // SWR $v0, 0x10($s4)
                {c.A2 = c.A2 + c.S2;}                          // ADDU $a2, $a2, $s2
                {c.V0 = data.ReadWordLeft(c.V0, c.A2 + 3U);}   // LWL $v0, 0x3($a2)
                {c.V0 = data.ReadWordRight(c.V0, c.A2);}       // LWR $v0, 0x0($a2)
                {data.WriteWordLeft(c.S4 + 31U, c.V0);}        // SWL $v0, 0x1f($s4)
                {data.WriteWordRight(c.S4 + 28U, c.V0);}       // SWR $v0, 0x1c($s4)
                {c.V1 = c.V1 + c.S2;}                          // ADDU $v1, $v1, $s2
                {c.V0 = data.ReadWordLeft(c.V0, c.V1 + 3U);}   // LWL $v0, 0x3($v1)
                {c.V0 = data.ReadWordRight(c.V0, c.V1);}       // LWR $v0, 0x0($v1)
                {data.WriteWordLeft(c.S4 + 43U, c.V0);}        // SWL $v0, 0x2b($s4)
                {data.WriteWordRight(c.S4 + 40U, c.V0);}       // SWR $v0, 0x28($s4)
                {c.V0 = data.ReadU8(c.S5 + 7U);}               // LBU $v0, 0x7($s5)
                {data.WriteU8(c.S4 + 7U, (byte)c.V0);}         // SB $v0, 0x7($s4)
                {c.V0 = 1U;}                                   // ADDIU $v0, $zero, 0x1
                {c.S0 = c.S0 + 2U;}                            // ADDIU $s0, $s0, 0x2
                // At depth 1 the finished child goes straight into the list node. Any larger depth
                // recurses with depth minus 1, passing the template as the new source and the
                // scratch beyond this level's 144 bytes. T4 is not kept across the call by the
                // guest convention, so it is parked at SP+16 and reloaded afterwards. The callee's
                // V0, the next free node, becomes T3. A depth of 0 is never taken as a leaf here,
                // because only the exact value 1 selects this branch.
                if (c.T4 == c.V0) {
                    {c.T0 = data.ReadU32(c.T3);}                   // LW $t0, 0x0($t3)
                    {c.A3 = c.T3;}                                 // OR $a3, $t3, $zero
                    {c.A2 = c.S4;}                                 // OR $a2, $s4, $zero
                    // The first word of the destination node is read into T0 before the copy.
                    // After the copy it is written back, so the template's header never replaces
                    // the node's link. That saved word is then followed as the pointer to the next
                    // free node.
                    while (true) {
                        // Polled once per 16-byte block copied into the list node.
                        Interrupts.Poll(c, data);
                        {c.V0 = data.ReadU32(c.A2);}               // LW $v0, 0x0($a2)
                        {c.V1 = data.ReadU32(c.A2 + 4U);}          // LW $v1, 0x4($a2)
                        {c.A0 = data.ReadU32(c.A2 + 8U);}          // LW $a0, 0x8($a2)
                        {c.A1 = data.ReadU32(c.A2 + 12U);}         // LW $a1, 0xc($a2)
                        {data.WriteU32(c.A3, c.V0);}               // SW $v0, 0x0($a3)
                        {data.WriteU32(c.A3 + 4U, c.V1);}          // SW $v1, 0x4($a3)
                        {data.WriteU32(c.A3 + 8U, c.A0);}          // SW $a0, 0x8($a3)
                        {data.WriteU32(c.A3 + 12U, c.A1);}         // SW $a1, 0xc($a3)
                        {c.A2 = c.A2 + 16U;}                       // ADDIU $a2, $a2, 0x10
                        // FP is the template plus 48. As in the first copy, three blocks are moved
                        // here and the trailing word at offset 48 is copied after the loop.
                        if (c.A2 == c.FP) {
                            // A3 is left one block behind on exit; the step after the loop
                            // supplies it.
                            break;
                        }
                        {c.A3 = c.A3 + 16U;}                       // ADDIU $a3, $a3, 0x10
                    }
                    {c.A3 = c.A3 + 16U;}                           // ADDIU $a3, $a3, 0x10
                    {c.V0 = data.ReadU32(c.A2);}                   // LW $v0, 0x0($a2)
                    {data.WriteU32(c.A3, c.V0);}                   // SW $v0, 0x0($a3)
                    {data.WriteU32(c.T3, c.T0);}                   // SW $t0, 0x0($t3)
                    {c.T3 = c.T0;}                                 // OR $t3, $t0, $zero
                    {c.S6 = c.S6 + 1U;}                            // ADDIU $s6, $s6, 0x1
                    // A zero link means the list has run out. The routine returns 0 at once, and
                    // any of the four children not yet produced are dropped. Callers that get 0
                    // back pass it down, and every later call at their level returns 0 through the
                    // entry check without writing.
                    if (c.T3 == 0U) {
                        {c.V0 = 0U;}                               // OR $v0, $zero, $zero
                        // V0 is set to 0 just before leaving, so the caller sees the exhausted
                        // list.
                        break;
                    }
                } else {
                    {c.A0 = c.S4;}                                 // OR $a0, $s4, $zero
                    {c.A1 = c.T4 - 1U;}                            // ADDIU $a1, $t4, -0x1
                    {c.A2 = c.T3;}                                 // OR $a2, $t3, $zero
                    {c.A3 = c.S7;}                                 // OR $a3, $s7, $zero
                    {data.WriteU32(c.SP + 16U, c.T4);}             // SW $t4, 0x10($sp)
                    {c.RA = 2149340008U;}                          // LUI $ra, 0x8021
                    //  (reimpl) Recurses back to this same function
                    BO0_UnkRecursivePrimFunc2(c, data);
                    {c.T3 = c.V0;}                                 // OR $t3, $v0, $zero
                    {c.T4 = data.ReadU32(c.SP + 16U);}             // LW $t4, 0x10($sp)
                    {c.S6 = c.S6 + 1U;}                            // ADDIU $s6, $s6, 0x1
                }
                {c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);}        // SLTI $v0, $s6, 0x4
                // After the fourth child, S6 is 4 and the loop ends. V0 carries T3, the first node
                // not yet written, so the caller can continue filling the list from there.
                if (c.V0 == 0U) {
                    {c.V0 = c.T3;}                             // OR $v0, $t3, $zero
                    // Both exits from the child loop leave the result in V0 before the shared
                    // register restore.
                    break;
                }
                {c.V0 = c.T3;}                                 // OR $v0, $t3, $zero
            }
        }
        {c.RA = data.ReadU32(c.SP + 60U);}             // LW $ra, 0x3c($sp)
        {c.FP = data.ReadU32(c.SP + 56U);}             // LW $fp, 0x38($sp)
        {c.S7 = data.ReadU32(c.SP + 52U);}             // LW $s7, 0x34($sp)
        {c.S6 = data.ReadU32(c.SP + 48U);}             // LW $s6, 0x30($sp)
        {c.S5 = data.ReadU32(c.SP + 44U);}             // LW $s5, 0x2c($sp)
        {c.S4 = data.ReadU32(c.SP + 40U);}             // LW $s4, 0x28($sp)
        {c.S3 = data.ReadU32(c.SP + 36U);}             // LW $s3, 0x24($sp)
        {c.S2 = data.ReadU32(c.SP + 32U);}             // LW $s2, 0x20($sp)
        {c.S1 = data.ReadU32(c.SP + 28U);}             // LW $s1, 0x1c($sp)
        {c.S0 = data.ReadU32(c.SP + 24U);}             // LW $s0, 0x18($sp)
        {c.SP = c.SP + 64U;}                           // ADDIU $sp, $sp, 0x40
        // V0 is the result on every path. It is 0 when the list pointer was zero on entry or ran
        // out, and otherwise the next unwritten list node. All saved registers and SP are back to
        // their entry values at this point.
        return;
    }
}
