using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled;

/// <summary>
/// Internal, c# translated recompiler output.
/// </summary>
public static partial class SoTN_te3 {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C5A2C(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException when m is any other IMemory.
        PSMemory memory = (PSMemory) m;
        // L801C5A2C:
        // addiu $sp, $sp, -24
        c.SP = c.SP - 24;
        // sw $s0, 16($sp)
        memory.WriteU32(c.SP + 16U, c.S0);
        // addu $s0, $a0, $zero
        c.S0 = (c.A0 + 0);
        // sw $ra, 20($sp)
        memory.WriteU32(c.SP + 20U, c.RA);
        // lhu $v1, 44($s0)
        c.V1 = memory.ReadU16(c.S0 + 44U);
        // addiu $v0, $zero, 1
        c.V0 = 1;
        // At offset 44, state 0 initializes and then falls through to a normal update in the same
        // call. State 1 only updates, and any other value returns without touching the entity.
        bool initialize = c.V1 == 0;
        if (initialize || c.V1 == c.V0) {
            if (initialize) {
                // lui $a0, 0x8018
                c.A0 = 2149056512;
                // addiu $a0, $a0, 0x83c
                c.A0 = (uint)(c.A0 + 2108);
                // jal 0x801C3FA0
                c.RA = 2149341804;
                // A0 is overwritten here, so the entity pointer lives in S0 from now on; S0 is
                // saved on the stack and restored at exit.
                TE3_InitializeEntity(c, m);
                // lhu $v0, 48($s0)
                c.V0 = memory.ReadU16(c.S0 + 48U);
                // Offset 48 picks the variant: nonzero stores 0x14000 at offset 12 and 5 at offset
                // 84, while zero stores 0x10000, 0x8002, and 92 at offset 90.
                if (c.V0 != 0) {
                    // lui $v1, 1
                    c.V1 = 65536;
                    // ori $v1, $v1, 0x4000
                    c.V1 = (uint)(c.V1 | 16384);
                    // addiu $v0, $zero, 5
                    c.V0 = 5;
                    // sh $v0, 84($s0)
                    memory.WriteU16(c.S0 + 84U, (ushort)(c.V0 & 0xFFFF));
                    // sw $v1, 12($s0)
                    memory.WriteU32(c.S0 + 12U, c.V1);
                } else {
                    // lui $v1, 1
                    c.V1 = 65536;
                    // addiu $v0, $zero, -32766
                    c.V0 = unchecked((uint)(-32766));
                    // sh $v0, 84($s0)
                    memory.WriteU16(c.S0 + 84U, (ushort)(c.V0 & 0xFFFF));
                    // addiu $v0, $zero, 92
                    c.V0 = 92;
                    // sh $v0, 90($s0)
                    memory.WriteU16(c.S0 + 90U, (ushort)(c.V0 & 0xFFFF));
                    // lui $v0, 1
                    c.V0 = 65536;
                    // sw $v0, 12($s0)
                    memory.WriteU32(c.S0 + 12U, c.V0);
                }
                // addiu $v0, $zero, 112
                c.V0 = 112;
                // sb $v0, 24($s0)
                memory.WriteU8(c.S0 + 24U, (byte)(c.V0 & 0xFF));
                // ori $v0, $zero, 0x8202
                c.V0 = 33282;
                // sh $v0, 22($s0)
                memory.WriteU16(c.S0 + 22U, (ushort)(c.V0 & 0xFFFF));
                // addiu $v0, $zero, 8
                c.V0 = 8;
                // sb $v0, 25($s0)
                memory.WriteU8(c.S0 + 25U, (byte)(c.V0 & 0xFF));
                // addiu $v0, $zero, 128
                c.V0 = 128;
                // sb $v0, 108($s0)
                memory.WriteU8(c.S0 + 108U, (byte)(c.V0 & 0xFF));
            }
            // jal 0x801BE058
            c.RA = 2149341904;
            func_801BE058(c, m);
            // lw $v1, 12($s0)
            c.V1 = memory.ReadU32(c.S0 + 12U);
            // Adding 63 to a negative value before the shift makes it divide by 64 rounding toward
            // zero. Offset 12 therefore loses one sixty-fourth each update: 0x14000 (81920)
            // becomes 80640, and -100 becomes -99 rather than -98.
            if ((int) c.V1 >= 0) {
                // addu $v0, $v1, $zero
                c.V0 = (c.V1 + 0);
            } else {
                // addu $v0, $v1, $zero
                c.V0 = (c.V1 + 0);
                // addiu $v0, $v0, 63
                c.V0 = (uint)(c.V0 + 63);
            }
            // sra $v0, $v0, 6
            c.V0 = (uint)((int) c.V0 >> 6);
            // lw $a0, 8($s0)
            c.A0 = memory.ReadU32(c.S0 + 8U);
            // subu $v0, $v1, $v0
            c.V0 = c.V1 - c.V0;
            // sw $v0, 12($s0)
            memory.WriteU32(c.S0 + 12U, c.V0);
            // This uses the same rounding toward zero, with 31 and a shift of 5, so offset 8 grows
            // by one thirty-second each update: 64 becomes 66, while anything from -31 to 31 stays
            // unchanged.
            if ((int) c.A0 >= 0) {
                // addu $v0, $a0, $zero
                c.V0 = (c.A0 + 0);
            } else {
                // addu $v0, $a0, $zero
                c.V0 = (c.A0 + 0);
                // addiu $v0, $v0, 31
                c.V0 = (uint)(c.V0 + 31);
            }
            // sra $v0, $v0, 5
            c.V0 = (uint)((int) c.V0 >> 5);
            // lhu $v1, 48($s0)
            c.V1 = memory.ReadU16(c.S0 + 48U);
            // addu $v0, $v0, $a0
            c.V0 = (uint)(c.V0 + c.A0);
            // lui $a0, 0x8018
            c.A0 = 2149056512;
            // addiu $a0, $a0, 0x1814
            c.A0 = (uint)(c.A0 + 6164);
            // Offset 48 also selects which address, 0x80181814 or 0x80181848, goes to
            // AnimateEntity in A0, with the entity in A1.
            if (c.V1 != 0) {
                // sw $v0, 8($s0)
                memory.WriteU32(c.S0 + 8U, c.V0);
            } else {
                // sw $v0, 8($s0)
                memory.WriteU32(c.S0 + 8U, c.V0);
                // lui $a0, 0x8018
                c.A0 = 2149056512;
                // addiu $a0, $a0, 0x1848
                c.A0 = (uint)(c.A0 + 6216);
            }
            // addu $a1, $s0, $zero
            c.A1 = (c.S0 + 0);
            // jal 0x801C2BA4
            c.RA = 2149341996;
            TE3_AnimateEntity(c, m);
            // addu $v1, $v0, $zero
            c.V1 = (c.V0 + 0);
            // lbu $v0, 108($s0)
            c.V0 = memory.ReadU8(c.S0 + 108U);
            // addiu $v0, $v0, -1
            c.V0 = (uint)(c.V0 + 255);
            // sb $v0, 108($s0)
            memory.WriteU8(c.S0 + 108U, (byte)(c.V0 & 0xFF));
            // lbu $v0, 108($s0)
            c.V0 = memory.ReadU8(c.S0 + 108U);
            // Offset 108 starts at 128 and drops by one per update, including the initializing
            // call, so the 128th call forces the result to zero even if animation is still
            // running. The byte wraps, so a count already at 0 would become 255.
            if (c.V0 != 0) {
                // nop
            } else {
                // addu $v1, $zero, $zero
                c.V1 = (0 + 0);
            }
            // V1 holds the AnimateEntity return value; zero, either from that call or from the
            // expired count, destroys the entity.
            if (c.V1 != 0) {
                // nop
            } else {
                // addu $a0, $s0, $zero
                c.A0 = (c.S0 + 0);
                // jal 0x801BE100
                c.RA = 2149342052;
                TE3_DestroyEntity(c, m);
            }
        }
        // lw $ra, 20($sp)
        c.RA = (uint)memory.ReadU32(c.SP + 20U);
        // lw $s0, 16($sp)
        c.S0 = (uint)memory.ReadU32(c.SP + 16U);
        // addiu $sp, $sp, 24
        c.SP = c.SP + 24;
    }
    
    /// <summary>
    /// This spawns only when the low four bits of the word at 0x8003C854 are zero; if that word
    /// advances by one per call, that is one call in sixteen.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_SalemWitchTrySpawnShadow(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory) m;
        // lui $v0, 0x8004
        c.V0 = 2147745792;
        // lw $v0, -0x37ac($v0)
        c.V0 = memory.ReadU32(c.V0 - 14252U);
        // addiu $sp, $sp, -24
        c.SP = c.SP - 24;
        // sw $ra, 20($sp)
        memory.WriteU32(c.SP + 20U, c.RA);
        // andi $v0, $v0, 0xf
        c.V0 = (uint)(c.V0 & 15);
        // S0 is stored in both branches because every exit restores it.
        if (c.V0 != 0) {
            // sw $s0, 16($sp)
            memory.WriteU32(c.SP + 16U, c.S0);
        } else {
            // sw $s0, 16($sp)
            memory.WriteU32(c.SP + 16U, c.S0);
            // lui $a0, 0x8008
            c.A0 = 2148007936;
            // addiu $a0, $a0, -0x2cf8
            c.A0 = (uint)(c.A0 - 11512);
            // addiu $a1, $a0, 0x1780
            c.A1 = (uint)(c.A0 + 6016);
            // jal 0x801BE768
            c.RA = 2149342116;
            // The result in V0 is kept in S0; zero means no entity was obtained and nothing is
            // spawned.
            Dispatcher.Call(c, m, 2149312360);
            // addu $s0, $v0, $zero
            c.S0 = (c.V0 + 0);
            if (c.S0 == 0) {
                // addiu $a0, $zero, 0x1c
                c.A0 = 28;
            } else {
                // addiu $a0, $zero, 0x1c
                c.A0 = 28;
                // lui $a1, 0x8007
                c.A1 = 2147942400;
                // lw $a1, -0x3d94($a1)
                c.A1 = memory.ReadU32(c.A1 - 15764U);
                // addu $a2, $s0, $zero
                c.A2 = (c.S0 + 0);
                // jal 0x801C3F08
                c.RA = 2149342144;
                // The copy is made with 28 in A0 from the entity whose pointer is at 0x8006C26C.
                // That pointer is read again afterwards because V1 is not preserved across the
                // call. The copy takes the source's offset 20, offset 86 (stored at 48), and
                // offset 36 minus one (0 wraps to 0xFFFF), and starts in state 32.
                TE3_CreateEntityFromEntity(c, m);
                // lui $v1, 0x8007
                c.V1 = 2147942400;
                // lw $v1, -0x3d94($v1)
                c.V1 = memory.ReadU32(c.V1 - 15764U);
                // lhu $v0, 20($v1)
                c.V0 = memory.ReadU16(c.V1 + 20U);
                // sh $v0, 20($s0)
                memory.WriteU16(c.S0 + 20U, (ushort)(c.V0 & 0xFFFF));
                // lhu $v0, 36($v1)
                c.V0 = memory.ReadU16(c.V1 + 36U);
                // addiu $v0, $v0, -1
                c.V0 = c.V0 - 1;
                // sh $v0, 36($s0)
                memory.WriteU16(c.S0 + 36U, (ushort)(c.V0 & 0xFFFF));
                // lhu $v1, 86($v1)
                c.V1 = memory.ReadU16(c.V1 + 86U);
                // addiu $v0, $zero, 32
                c.V0 = 32;
                // sh $v0, 44($s0)
                memory.WriteU16(c.S0 + 44U, (ushort)(c.V0 & 0xFFFF));
                // sh $v1, 48($s0)
                memory.WriteU16(c.S0 + 48U, (ushort)(c.V1 & 0xFFFF));
            }
        }
        // lw $ra, 20($sp)
        c.RA = (uint)memory.ReadU32(c.SP + 20U);
        // lw $s0, 16($sp)
        c.S0 = (uint)memory.ReadU32(c.SP + 16U);
        // addiu $sp, $sp, 24
        c.SP = c.SP + 24;
    }
}
