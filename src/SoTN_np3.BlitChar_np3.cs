using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlitChar_np3(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // S0–S5 and RA are overwritten here and by the dispatched call. They are restored from
            // the same slots before returning.
            c.SP = c.SP - 48u;	// addiu $sp, $sp, -0x30
            p.WriteU32(c.SP + 20u, c.S1);	// sw $s1, 0x14($sp)
            c.S1 = c.A0;	// or $s1, $a0, $zero
            p.WriteU32(c.SP + 24u, c.S2);	// sw $s2, 0x18($sp)
            c.S2 = c.A1;	// or $s2, $a1, $zero
            p.WriteU32(c.SP + 32u, c.S4);	// sw $s4, 0x20($sp)
            c.S4 = c.A2;	// or $s4, $a2, $zero
            p.WriteU32(c.SP + 40u, c.RA);	// sw $ra, 0x28($sp)
            p.WriteU32(c.SP + 36u, c.S5);	// sw $s5, 0x24($sp)
            p.WriteU32(c.SP + 28u, c.S3);	// sw $s3, 0x1C($sp)
            p.WriteU32(c.SP + 16u, c.S0);	// sw $s0, 0x10($sp)
            c.A0 = p.ReadU8(c.S1 + 0);	// lbu $a0, 0x0($s1)
            c.S1 = c.S1 + 1u;	// addiu $s1, $s1, 0x1
            c.S3 = (uint)0;	// or $s3, $zero, $zero
            // Lowercase letters are tested first, then uppercase, then the ASCII space; any other
            // byte begins a two-byte code.
            c.V0 = c.A0 - 97u;	// addiu $v0, $a0, -0x61
            c.V0 = (uint)(c.V0 < 26 ? 1 : 0);	// sltiu $v0, $v0, 0x1A
            if (c.V0 == 0u) {
                c.S5 = c.A3;	// or $s5, $a3, $zero
                c.V0 = c.A0 - 65u;	// addiu $v0, $a0, -0x41
                c.V0 = c.V0 & 65535u;	// andi $v0, $v0, 0xFFFF
                c.V0 = (uint)(c.V0 < 26 ? 1 : 0);	// sltiu $v0, $v0, 0x1A
                if (c.V0 == 0u) {
                    c.V1 = c.A0 & 65535u;	// andi $v1, $a0, 0xFFFF
                    c.V0 = 32u;	// ori $v0, $zero, 0x20
                    if (c.V1 != c.V0) {
                        // The code is read high byte first. The bytes 0x82 0x60 give 0x8260, and
                        // the string pointer ends past both.
                        c.V0 = c.A0 << 8;	// sll $v0, $a0, 8
                        c.V1 = p.ReadU8(c.S1 + 0);	// lbu $v1, 0x0($s1)
                        c.A0 = c.V1 | c.V0;	// or $a0, $v1, $v0
                        c.V1 = c.A0 & 65535u;	// andi $v1, $a0, 0xFFFF
                        c.V0 = 33088u;	// ori $v0, $zero, 0x8140
                        // A double-byte 0x8140 gets the same 2 extra advance as an ASCII space.
                        if (c.V1 != c.V0) {
                            c.S1 = c.S1 + 1u;	// addiu $s1, $s1, 0x1
                        } else {
                            c.S1 = c.S1 + 1u;	// addiu $s1, $s1, 0x1
                            c.S3 = (uint)2;	// ori $s3, $zero, 0x2
                        }
                    } else {
                        c.V0 = c.A0 << 8;	// sll $v0, $a0, 8
                        c.A0 = 33088u;	// ori $a0, $zero, 0x8140
                        c.S3 = (uint)2;	// ori $s3, $zero, 0x2
                    }
                } else {
                    c.V1 = c.A0 & 65535u;	// andi $v1, $a0, 0xFFFF
                    // Uppercase adds 0x821F the same way. 'A' 0x41 becomes 0x8260 and 'Z' 0x5A
                    // becomes 0x8279.
                    c.A0 = c.A0 - 32225u;	// addiu $a0, $a0, -0x7DE1
                }
            } else {
                c.S5 = c.A3;	// or $s5, $a3, $zero
                // Lowercase maps to a double-byte code by adding 0x8220, since subtracting 0x7DE0
                // wraps and only the low 16 bits are kept. 'a' 0x61 becomes 0x8281 and 'z' 0x7A
                // becomes 0x829A.
                c.A0 = c.A0 - 32224u;	// addiu $a0, $a0, -0x7DE0
            }
            c.S0 = c.A0 & 65535u;	// andi $s0, $a0, 0xFFFF
            c.V0 = 33128u;	// ori $v0, $zero, 0x8168
            // Code 0x8168 consumes two more string bytes after its own; those bytes are never read
            // here.
            if (c.S0 != c.V0) {	// bne $s0, $v0
                c.A0 = c.S0;	// or $a0, $s0, $zero
            } else {
                c.A0 = c.S0;	// or $a0, $s0, $zero
                c.S1 = c.S1 + 2u;	// addiu $s1, $s1, 0x2
            }
            // The glyph comes from the function pointer stored at 0x8003C800 (0x80040000 −
            // 0x3800), called with the code in A0 and 1 in A1. Its result is used as 16 rows of 6
            // bytes, and the trim below rewrites that buffer in place.
            c.V0 = 2147745792u;	// lui $v0, 0x8004
            c.V0 = p.ReadU32(c.V0 - 14336u);	// lw $v0, -0x3800($v0)
            c.A1 = (uint)1;	// ori $a1, $zero, 0x1
            c.RA = 2149314488u;
            Dispatcher.Call(c, m, c.V0);	// jalr $v0
            c.T1 = c.V0;	// or $t1, $v0, $zero
            c.A0 = c.S0;	// or $a0, $s0, $zero
            c.T2 = 33088u;	// ori $t2, $zero, 0x8140
            c.V1 = 16u;	// ori $v1, $zero, 0x10
            // While byte 0 is zero in all 16 rows, every row shifts left one byte and its last
            // byte is cleared. A space (0x8140) skips this trim entirely.
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A0 == c.T2) {	// beq $a0, $t2
                    c.T0 = (uint)0;	// or $t0, $zero, $zero
                    break;
                }
                c.T0 = (uint)0;	// or $t0, $zero, $zero
                c.A1 = c.T1;	// or $a1, $t1, $zero
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU8(c.A1 + 0);	// lbu $v0, 0x0($a1)
                    if (c.V0 != 0u) {	// bnez $v0
                        break;
                    }
                    c.T0 = c.T0 + 1u;	// addiu $t0, $t0, 0x1
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);	// slti $v0, $t0, 0x10
                    if (c.V0 == 0u) {	// beqz $v0
                        break;
                    }
                    c.A1 = c.A1 + 6u;	// addiu $a1, $a1, 0x6
                }
                if (c.V0 == 0u) {
                    c.A1 = c.A1 + 6u;	// addiu $a1, $a1, 0x6
                }
                // T0 reaches 16 only when column 0 was empty in every row. Any smaller count means
                // the left edge is occupied.
                if (c.T0 != c.V1) {	// bne $t0, $v1
                    c.T0 = (uint)0;	// or $t0, $zero, $zero
                    break;
                }
                c.T0 = (uint)0;	// or $t0, $zero, $zero
                c.A3 = (uint)0;	// or $a3, $zero, $zero
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;	// addu $a2, $t1, $a3
                    c.A1 = (uint)0;	// or $a1, $zero, $zero
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = p.ReadU8(c.A2 + 1u);	// lbu $v0, 0x1($a2)
                        c.A1 = c.A1 + 1u;	// addiu $a1, $a1, 0x1
                        p.WriteU8(c.A2 + 0u, (byte)c.V0);	// sb $v0, 0x0($a2)
                        c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);	// slti $v0, $a1, 0x5
                        if (c.V0 == 0u) {	// beqz $v0
                            break;
                        }
                        c.A2 = c.A2 + 1u;	// addiu $a2, $a2, 0x1
                    }
                    c.A2 = c.A2 + 1u;	// addiu $a2, $a2, 0x1
                    p.WriteU8(c.A2, (byte)0);	// sb $zero, 0x0($a2)
                    c.T0 = c.T0 + 1u;	// addiu $t0, $t0, 0x1
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);	// slti $v0, $t0, 0x10
                    if (c.V0 == 0u) {	// beqz $v0
                        break;
                    }
                    c.A3 = c.A3 + 6u;	// addiu $a3, $a3, 0x6
                }
                c.A3 = c.A3 + 6u;	// addiu $a3, $a3, 0x6
            }
            c.T0 = (uint)0;	// or $t0, $zero, $zero
            c.A0 = (uint)0;	// or $a0, $zero, $zero
            c.A2 = (uint)0;	// or $a2, $zero, $zero
            // Finds the rightmost byte column, 0 to 5, that is nonzero in any row. It stays 0 if
            // no byte is set.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = (uint)0;	// or $a1, $zero, $zero
                c.V1 = c.A2;	// or $v1, $a2, $zero
                c.V0 = c.V1 + c.A1;	// addu $v0, $v1, $a1
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;	// addu $v0, $t1, $v0
                    c.V0 = p.ReadU8(c.V0 + 0u);	// lbu $v0, 0x0($v0)
                    if (c.V0 == 0u) {	// beqz $v0
                        c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);	// slt $v0, $a0, $a1
                    } else {
                        c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);	// slt $v0, $a0, $a1
                        if (c.V0 != 0u) {	// bnez $v0
                            c.A0 = c.A1;	// or $a0, $a1, $zero
                        }
                    }
                    c.A1 = c.A1 + 1u;	// addiu $a1, $a1, 0x1
                    c.V0 = (uint)((int)c.A1 < 6 ? 1 : 0);	// slti $v0, $a1, 0x6
                    if (c.V0 == 0u) {	// beqz $v0
                        break;
                    }
                    c.V0 = c.V1 + c.A1;	// addu $v0, $v1, $a1
                }
                c.V0 = c.V1 + c.A1;	// addu $v0, $v1, $a1
                c.T0 = c.T0 + 1u;	// addiu $t0, $t0, 0x1
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);	// slti $v0, $t0, 0x10
                if (c.V0 == 0u) {	// beqz $v0
                    break;
                }
                c.A2 = c.A2 + 6u;	// addiu $a2, $a2, 0x6
            }
            c.A2 = c.A2 + 6u;	// addiu $a2, $a2, 0x6
            c.T0 = (uint)0;	// or $t0, $zero, $zero
            c.V1 = c.A0;	// or $v1, $a0, $zero
            // Checks whether that column uses its high nibble in any row. The scan stops below 16
            // at the first row that does.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;	// addu $v0, $t1, $v1
                c.V0 = p.ReadU8(c.V0 + 0u);	// lbu $v0, 0x0($v0)
                c.V0 = c.V0 & 240u;	// andi $v0, $v0, 0xF0
                if (c.V0 != 0u) {	// bnez $v0
                    c.V0 = 16u;	// ori $v0, $zero, 0x10
                    break;
                }
                c.V0 = 16u;	// ori $v0, $zero, 0x10
                c.T0 = c.T0 + 1u;	// addiu $t0, $t0, 0x1
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);	// slti $v0, $t0, 0x10
                if (c.V0 == 0u) {	// beqz $v0
                    break;
                }
                c.V1 = c.V1 + 6u;	// addiu $v1, $v1, 0x6
            }
            if (c.V0 == 0u) {
                c.V1 = c.V1 + 6u;	// addiu $v1, $v1, 0x6
                c.V0 = 16u;	// ori $v0, $zero, 0x10
            }
            // Width grows by one if the high nibble was used, then by one more if still below 6,
            // so it never exceeds 6. Column 3 with a high nibble gives 5. Column 3 without one
            // gives 4. Column 5 with one gives 6.
            if (c.T0 == c.V0) {	// beq $t0, $v0
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);	// slti $v0, $a0, 0x6
            } else {
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);	// slti $v0, $a0, 0x6
                c.A0 = c.A0 + 1u;	// addiu $a0, $a0, 0x1
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);	// slti $v0, $a0, 0x6
            }
            if (c.V0 == 0u) {	// beqz $v0
                c.T0 = (uint)0;	// or $t0, $zero, $zero
            } else {
                c.T0 = (uint)0;	// or $t0, $zero, $zero
                c.A0 = c.A0 + 1u;	// addiu $a0, $a0, 0x1
            }
            c.A3 = c.S5 & 65535u;	// andi $a3, $s5, 0xFFFF
            c.A1 = (uint)0;	// or $a1, $zero, $zero
            // Copies all 6 bytes of each row whatever the measured width. The 16-bit cursor is
            // reread per row, so a row starts at S4 + cursor + row × stride. With stride 256 and
            // cursor 10, row 2 starts at S4 + 522.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = p.ReadU8(c.T1 + 0u);	// lbu $v1, 0x0($t1)
                c.T1 = c.T1 + 1u;	// addiu $t1, $t1, 0x1
                c.V0 = p.ReadU16(c.S2 + 0);	// lhu $v0, 0x0($s2)
                c.T0 = c.T0 + 1u;	// addiu $t0, $t0, 0x1
                c.V0 = c.V0 + c.A1;	// addu $v0, $v0, $a1
                c.A2 = c.S4 + c.V0;	// addu $a2, $s4, $v0
                p.WriteU8(c.A2 + 0u, (byte)c.V1);	// sb $v1, 0x0($a2)
                c.A2 = c.A2 + 1u;	// addiu $a2, $a2, 0x1
                c.V0 = p.ReadU8(c.T1 + 0u);	// lbu $v0, 0x0($t1)
                c.T1 = c.T1 + 1u;	// addiu $t1, $t1, 0x1
                c.A1 = c.A1 + c.A3;	// addu $a1, $a1, $a3
                p.WriteU8(c.A2 + 0u, (byte)c.V0);	// sb $v0, 0x0($a2)
                c.A2 = c.A2 + 1u;	// addiu $a2, $a2, 0x1
                c.V0 = p.ReadU8(c.T1 + 0u);	// lbu $v0, 0x0($t1)
                c.T1 = c.T1 + 1u;	// addiu $t1, $t1, 0x1
                p.WriteU8(c.A2 + 0u, (byte)c.V0);	// sb $v0, 0x0($a2)
                c.A2 = c.A2 + 1u;	// addiu $a2, $a2, 0x1
                c.V0 = p.ReadU8(c.T1 + 0u);	// lbu $v0, 0x0($t1)
                c.T1 = c.T1 + 1u;	// addiu $t1, $t1, 0x1
                p.WriteU8(c.A2 + 0u, (byte)c.V0);	// sb $v0, 0x0($a2)
                c.A2 = c.A2 + 1u;	// addiu $a2, $a2, 0x1
                c.V0 = p.ReadU8(c.T1 + 0u);	// lbu $v0, 0x0($t1)
                c.T1 = c.T1 + 1u;	// addiu $t1, $t1, 0x1
                p.WriteU8(c.A2 + 0u, (byte)c.V0);	// sb $v0, 0x0($a2)
                c.V0 = p.ReadU8(c.T1 + 0u);	// lbu $v0, 0x0($t1)
                p.WriteU8(c.A2 + 1u, (byte)c.V0);	// sb $v0, 0x1($a2)
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);	// slti $v0, $t0, 0x10
                if (c.V0 == 0u) {	// beqz $v0
                    break;
                }
                c.T1 = c.T1 + 1u;	// addiu $t1, $t1, 0x1
            }
            c.T1 = c.T1 + 1u;	// addiu $t1, $t1, 0x1
            // Returns the string pointer past every byte consumed, so a caller can loop over a
            // string.
            c.V0 = c.S1;	// or $v0, $s1, $zero
            c.V1 = p.ReadU16(c.S2 + 0);	// lhu $v1, 0x0($s2)
            // The advance is the measured width plus 2 for a space. A space whose glyph is blank
            // measures 1 and advances 3. The stored cursor wraps at 16 bits.
            c.A0 = c.A0 + c.S3;	// addu $a0, $a0, $s3
            c.V1 = c.V1 + c.A0;	// addu $v1, $v1, $a0
            p.WriteU16(c.S2 + 0u, (ushort)c.V1);	// sh $v1, 0x0($s2)
            c.RA = p.ReadU32(c.SP + 40u);	// lw $ra, 0x28($sp)
            c.S5 = p.ReadU32(c.SP + 36u);	// lw $s5, 0x24($sp)
            c.S4 = p.ReadU32(c.SP + 32u);	// lw $s4, 0x20($sp)
            c.S3 = p.ReadU32(c.SP + 28u);	// lw $s3, 0x1C($sp)
            c.S2 = p.ReadU32(c.SP + 24u);	// lw $s2, 0x18($sp)
            c.S1 = p.ReadU32(c.SP + 20u);	// lw $s1, 0x14($sp)
            c.S0 = p.ReadU32(c.SP + 16u);	// lw $s0, 0x10($sp)
            c.SP = c.SP + 48u;	// addiu $sp, $sp, 0x30
            return;
        }
    }
}
