using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;



#pragma warning disable CS0219, CS1591, CS8981, IDE0059

namespace Recompiled {
    public static partial class SoTN_rbo7 {
        /// <summary>
        /// Steps a probe point through A1 pairs of halfword offsets read from A0, starting at the X
        /// at +2 and Y at +6 of the entity whose pointer is stored at a fixed address. On the first
        /// hit it shifts that entity's X by a correction the collision routine left in the stack
        /// buffer. Nothing happens when the entity's word at +8 is zero or when the count is zero
        /// or negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_CheckFieldCollision(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // The count arrives in A1, but A1 is reused for the entity pointer next, so the count
            // is parked in V0 first.
            c.V0 = c.A1; /* Original: move $v0, $a1 */
            c.A1 = 2147942400U; /* Original: lui $a1, 0x8007 */
            c.A1 = mem.ReadU32((uint)((int)c.A1 - 15432)); /* Original: lw $a1, -0x3c48($a1) */
            // The frame is 88 bytes. The saved registers sit at 56..83, and the buffer fields read
            // below (16, 36, 44) stay under them.
            c.SP = c.SP - 88; /* Original: addiu $sp, $sp, -0x58 */
            mem.WriteU32(c.SP + 80U, c.RA); /* Original: sw $ra, 0x50($sp) */
            mem.WriteU32(c.SP + 76U, c.S5); /* Original: sw $s5, 0x4c($sp) */
            mem.WriteU32(c.SP + 72U, c.S4); /* Original: sw $s4, 0x48($sp) */
            mem.WriteU32(c.SP + 68U, c.S3); /* Original: sw $s3, 0x44($sp) */
            mem.WriteU32(c.SP + 64U, c.S2); /* Original: sw $s2, 0x40($sp) */
            mem.WriteU32(c.SP + 60U, c.S1); /* Original: sw $s1, 0x3c($sp) */
            mem.WriteU32(c.SP + 56U, c.S0); /* Original: sw $s0, 0x38($sp) */
            // The sign of this word picks the direction of every X step and which buffer field is
            // used as the correction. Zero skips all probing.
            c.S3 = mem.ReadU32(c.A1 + 8U); /* Original: lw $s3, 8($a1) */
            if (c.S3 == 0) {
                c.S0 = c.A0; /* Original: move $s0, $a0 */
            } else {
                c.S0 = c.A0; /* Original: move $s0, $a0 */
                // Shifting left and then arithmetically right by 16 sign-extends the low halfword.
                // A count of 0xFFFF therefore reads as -1 and gives no steps.
                c.V0 = c.V0 << 16; /* Original: sll $v0, $v0, 16 */
                c.V0 = (uint)((int)c.V0 >> 16); /* Original: sra $v0, $v0, 16 */
                // S1 and S4 are the running probe X and Y. Each entry is added to the previous
                // point, not to the starting one.
                c.S1 = mem.ReadU16(c.A1 + 2U); /* Original: lhu $s1, 2($a1) */
                c.S4 = mem.ReadU16(c.A1 + 6U); /* Original: lhu $s4, 6($a1) */
                if ((int)c.V0 <= 0) {
                    c.S2 = 0; /* Original: move $s2, $zero */
                } else {
                    c.S2 = 0; /* Original: move $s2, $zero */
                    c.S5 = c.V0; /* Original: move $s5, $v0 */
                    do {
                        Interrupts.Poll(c, m);
                        // Each X offset moves against the sign of the word at +8: it is added when
                        // that word is negative and subtracted otherwise. Example: with X 100 and
                        // offset 6, the probe goes to 106 when the word is negative and to 94
                        // otherwise.
                        if ((int)c.S3 < 0) {
                            c.V0 = mem.ReadU16(c.S0); /* Original: lhu $v0, 0($s0) */
                            c.S0 = c.S0 + 2; /* Original: addiu $s0, $s0, 2 */
                            c.V0 = c.S1 + c.V0; /* Original: addu $v0, $s1, $v0 */
                        } else {
                            c.V0 = mem.ReadU16(c.S0); /* Original: lhu $v0, 0($s0) */
                            c.S0 = c.S0 + 2; /* Original: addiu $s0, $s0, 2 */
                            c.V0 = c.S1 - c.V0; /* Original: subu $v0, $s1, $v0 */
                        }
                        c.S1 = c.V0; /* Original: move $s1, $v0 */
                        // Probe X is passed sign-extended, so a running value of 0xFFF0 reaches
                        // the routine as -16.
                        c.A0 = c.S1 << 16; /* Original: sll $a0, $s1, 16 */
                        c.A0 = (uint)((int)c.A0 >> 16); /* Original: sra $a0, $a0, 16 */
                        c.A2 = c.SP + 16U; /* Original: addiu $a2, $sp, 0x10 */
                        c.A3 = 0; /* Original: move $a3, $zero */
                        // The Y offset is read without first advancing the pointer. The pointer
                        // moves past it after the call in both result branches, so each entry is
                        // always 4 bytes.
                        c.A1 = mem.ReadU16(c.S0); /* Original: lhu $a1, 0($s0) */
                        c.V0 = 2147745792U; /* Original: lui $v0, 0x8004 */
                        // The routine address is read from memory on each step. Its arguments are
                        // probe X, probe Y, the buffer at SP+16 and a zero fourth argument.
                        c.V0 = mem.ReadU32((uint)((int)c.V0 - 14404)); /* Original: lw $v0, -0x3844($v0) */
                        c.A1 = c.S4 + c.A1; /* Original: addu $a1, $s4, $a1 */
                        c.S4 = c.A1; /* Original: move $s4, $a1 */
                        c.A1 = c.A1 << 16; /* Original: sll $a1, $a1, 16 */
                        c.A1 = (uint)((int)c.A1 >> 16); /* Original: sra $a1, $a1, 16 */
                        // Each call site loads RA with its own constant before calling. Keep that
                        // constant with its call when moving code.
                        c.RA = 2149163768U;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32(c.SP + 16U); /* Original: lw $v1, 0x10($sp) */
                        // Without bit 2 in the result word the walk just advances to the next
                        // entry.
                        c.V0 = c.V1 & 2U; /* Original: andi $v0, $v1, 2 */
                        if (c.V0 == 0) {
                            c.S0 = c.S0 + 2; /* Original: addiu $s0, $s0, 2 */
                        } else {
                            c.S0 = c.S0 + 2; /* Original: addiu $s0, $s0, 2 */
                            c.V0 = c.V1 & 32768U; /* Original: andi $v0, $v1, 0x8000 */
                            // A hit ends the walk unless this is the first entry (counter zero)
                            // and bit 0x8000 is also set. That single case is passed over and the
                            // walk continues.
                            bool stop = c.V0 == 0 || (c.S2 << 16) != 0;
                            c.V0 = c.S2 << 16; /* Original: sll $v0, $s2, 16 */
                            if (stop) {
                                // The entity pointer is read again because V0 was reused. The
                                // halfword at SP+44 is the correction when the direction word is
                                // negative, SP+36 otherwise. It is added to X at +2 with 16-bit
                                // wraparound.
                                if ((int)c.S3 < 0) {
                                    c.V0 = 2147942400U; /* Original: lui $v0, 0x8007 */
                                    c.V0 = mem.ReadU32((uint)((int)c.V0 - 15432)); /* Original: lw $v0, -0x3c48($v0) */
                                    c.A0 = mem.ReadU16(c.SP + 44U); /* Original: lhu $a0, 0x2c($sp) */
                                } else {
                                    c.V0 = 2147942400U; /* Original: lui $v0, 0x8007 */
                                    c.V0 = mem.ReadU32((uint)((int)c.V0 - 15432)); /* Original: lw $v0, -0x3c48($v0) */
                                    c.A0 = mem.ReadU16(c.SP + 36U); /* Original: lhu $a0, 0x24($sp) */
                                }
                                c.V1 = mem.ReadU16((uint)(c.V0 + 2)); /* Original: lhu $v1, 2($v0) */
                                c.V1 = c.V1 + c.A0; /* Original: addu $v1, $v1, $a0 */
                                mem.WriteU16((uint)(c.V0 + 2), (ushort)c.V1); /* Original: sh $v1, 2($v0) */
                                break;
                            }
                        }
                        // The counter is sign-extended before the compare, matching how the count
                        // was read. The loop runs at most count times.
                        c.V0 = c.S2 + 1; /* Original: addiu $v0, $s2, 1 */
                        c.S2 = c.V0; /* Original: move $s2, $v0 */
                        c.V0 = c.V0 << 16; /* Original: sll $v0, $v0, 16 */
                        c.V0 = (uint)((int)c.V0 >> 16); /* Original: sra $v0, $v0, 16 */
                        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0); /* Original: slt $v0, $v0, $s5 */
                    } while (c.V0 != 0);
                }
            }
            // The restores mirror the saves above slot for slot. A mismatch would hand the caller
            // wrong register values.
            c.RA = mem.ReadU32(c.SP + 80U); /* Original: lw $ra, 0x50($sp) */
            c.S5 = mem.ReadU32(c.SP + 76U); /* Original: lw $s5, 0x4c($sp) */
            c.S4 = mem.ReadU32(c.SP + 72U); /* Original: lw $s4, 0x48($sp) */
            c.S3 = mem.ReadU32(c.SP + 68U); /* Original: lw $s3, 0x44($sp) */
            c.S2 = mem.ReadU32(c.SP + 64U); /* Original: lw $s2, 0x40($sp) */
            c.S1 = mem.ReadU32(c.SP + 60U); /* Original: lw $s1, 0x3c($sp) */
            c.S0 = mem.ReadU32(c.SP + 56U); /* Original: lw $s0, 0x38($sp) */
            c.SP = c.SP + 88; /* Original: addiu $sp, $sp, 0x58 */
        }

        /// <summary>
        /// Tests the object at A0 against the block addressed by S4, with X and Y extents from A1
        /// and A2 and option bits in A3. If the two overlap, it pushes the block's X at +2 or Y at
        /// +6 out. V0 is 0 when nothing is pushed, 1 for a push along X, and 4 or 0 / 2 or 0 for
        /// the two Y pushes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_GetPlayerCollisionWith(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            // Set by whichever branch pushes. The two shared writes at the end run only when this
            // is true, so every pushing branch must leave the target address in A1, the new
            // halfword in V1, the address in A2 and the new word in A0.
            bool moved = false;
            c.SP = c.SP - 88; /* Original: addiu $sp, $sp, -0x58 */
            mem.WriteU32(c.SP + 76U, c.S5); /* Original: sw $s5, 0x4c($sp) */
            c.S5 = c.A1; /* Original: move $s5, $a1 */
            mem.WriteU32(c.SP + 68U, c.S3); /* Original: sw $s3, 0x44($sp) */
            c.S3 = c.A2; /* Original: move $s3, $a2 */
            mem.WriteU32(c.SP + 64U, c.S2); /* Original: sw $s2, 0x40($sp) */
            mem.WriteU32(c.SP + 72U, c.S4); /* Original: sw $s4, 0x48($sp) */
            c.S4 = 2147942400U; /* Original: lui $s4, 0x8007 */
            c.S4 = c.S4 + 13272U; /* Original: addiu $s4, $s4, 0x33d8 */
            mem.WriteU32(c.SP + 84U, c.RA); /* Original: sw $ra, 0x54($sp) */
            mem.WriteU32(c.SP + 80U, c.S6); /* Original: sw $s6, 0x50($sp) */
            mem.WriteU32(c.SP + 60U, c.S1); /* Original: sw $s1, 0x3c($sp) */
            mem.WriteU32(c.SP + 56U, c.S0); /* Original: sw $s0, 0x38($sp) */
            c.S0 = mem.ReadU16(c.A0 + 2U); /* Original: lhu $s0, 2($a0) */
            c.T0 = mem.ReadU16(c.A0 + 6U); /* Original: lhu $t0, 6($a0) */
            c.S6 = 2147942400U; /* Original: lui $s6, 0x8007 */
            c.S6 = mem.ReadU32((uint)(c.S6 + 12076U)); /* Original: lw $s6, 0x2f2c($s6) */
            // Adding 32 and masking to 16 bits turns a signed range test into one unsigned
            // compare: X at +2 must lie in -32..288. Example: 0xFFE0 (-32) becomes 0 and passes;
            // 289 becomes 321 and fails.
            c.V0 = c.S0 + 32; /* Original: addiu $v0, $s0, 0x20 */
            c.V0 = c.V0 & 65535U; /* Original: andi $v0, $v0, 0xffff */
            c.V0 = (uint)(c.V0 < 321U ? 1 : 0); /* Original: sltiu $v0, $v0, 0x141 */
            if (c.V0 == 0) {
                c.S2 = c.A3; /* Original: move $s2, $a3 */
            } else {
                c.S2 = c.A3; /* Original: move $s2, $a3 */
                // The same trick for Y at +6, with 384 added, so -384..384 passes.
                c.V0 = c.T0 + 384; /* Original: addiu $v0, $t0, 0x180 */
                c.V0 = c.V0 & 65535U; /* Original: andi $v0, $v0, 0xffff */
                c.V0 = (uint)(c.V0 < 769U ? 1 : 0); /* Original: sltiu $v0, $v0, 0x301 */
                // Outside either range the method returns 0 and moves nothing.
                if (c.V0 == 0) {
                    c.V0 = 0; /* Original: move $v0, $zero */
                } else {
                    c.V0 = 0; /* Original: move $v0, $zero */
                    c.V0 = 2147942400U; /* Original: lui $v0, 0x8007 */
                    c.V0 = mem.ReadU16((uint)(c.V0 + 13278U)); /* Original: lhu $v0, 0x33de($v0) */
                    // T0 becomes block Y minus object Y. A1 below becomes block X minus object X.
                    c.V0 = c.V0 - c.T0; /* Original: subu $v0, $v0, $t0 */
                    c.T0 = c.V0; /* Original: move $t0, $v0 */
                    c.V0 = 2147942400U; /* Original: lui $v0, 0x8007 */
                    c.V0 = mem.ReadU16((uint)(c.V0 + 13274U)); /* Original: lhu $v0, 0x33da($v0) */
                    c.V1 = mem.ReadU16((uint)(c.A0 + 20U)); /* Original: lhu $v1, 0x14($a0) */
                    // When the halfword at +20 is zero, the X offset at +16 is subtracted;
                    // otherwise it is added. This mirrors the box on that halfword.
                    if (c.V1 == 0) {
                        c.A1 = c.V0 - c.S0; /* Original: subu $a1, $v0, $s0 */
                        c.V0 = mem.ReadU16((uint)(c.A0 + 16U)); /* Original: lhu $v0, 0x10($a0) */
                        c.S0 = c.A1 - c.V0; /* Original: subu $s0, $a1, $v0 */
                    } else {
                        c.A1 = c.V0 - c.S0; /* Original: subu $a1, $v0, $s0 */
                        c.V0 = mem.ReadU16((uint)(c.A0 + 16U)); /* Original: lhu $v0, 0x10($a0) */
                        c.S0 = c.V0 + c.A1; /* Original: addu $s0, $v0, $a1 */
                    }
                    c.V0 = mem.ReadU16((uint)(c.A0 + 18U)); /* Original: lhu $v0, 0x12($a0) */
                    c.S1 = c.T0 - c.V0; /* Original: subu $s1, $t0, $v0 */
                    c.V0 = 2147745792U; /* Original: lui $v0, 0x8004 */
                    // The routine read from this address fills the buffer at SP+16. Its halfwords
                    // at +36 and +40 are added to the X and Y extents.
                    c.V0 = mem.ReadU32((uint)((int)c.V0 - 14232)); /* Original: lw $v0, -0x3798($v0) */
                    c.A0 = c.SP + 16U; /* Original: addiu $a0, $sp, 0x10 */
                    c.RA = 2149164144U;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S0 << 16; /* Original: sll $v0, $s0, 16 */
                    // T2 bit 1 is set when the X difference, as signed 16 bits, is above zero. Bit
                    // 2 is added below when the Y difference is above zero.
                    c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0); /* Original: slt $a0, $zero, $v0 */
                    c.T2 = c.A0; /* Original: move $t2, $a0 */
                    c.V0 = mem.ReadU16(c.SP + 36U); /* Original: lhu $v0, 0x24($sp) */
                    c.V1 = mem.ReadU16(c.SP + 40U); /* Original: lhu $v1, 0x28($sp) */
                    c.A1 = c.S5 + c.V0; /* Original: addu $a1, $s5, $v0 */
                    c.V0 = c.S1 << 16; /* Original: sll $v0, $s1, 16 */
                    if ((int)c.V0 <= 0) {
                        c.A2 = c.S3 + c.V1; /* Original: addu $a2, $s3, $v1 */
                    } else {
                        c.A2 = c.S3 + c.V1; /* Original: addu $a2, $s3, $v1 */
                        c.T2 = c.A0 | 2U; /* Original: ori $t2, $a0, 2 */
                    }
                    // S0 and T0 are the differences shifted by the extent. 0 means one edge and
                    // twice the extent means the opposite edge.
                    c.T1 = c.S0 + c.A1; /* Original: addu $t1, $s0, $a1 */
                    c.S0 = c.T1; /* Original: move $s0, $t1 */
                    c.A3 = c.S1 + c.A2; /* Original: addu $a3, $s1, $a2 */
                    c.T0 = c.A3; /* Original: move $t0, $a3 */
                    // S5 is twice the X extent, so one unsigned compare covers both sides. With
                    // extent 10, a difference of 5 gives 15, inside 0..20. A difference of -11
                    // gives 0xFFFF, which is outside.
                    c.S5 = c.A1 << 1; /* Original: sll $s5, $a1, 1 */
                    c.V0 = c.S0 & 65535U; /* Original: andi $v0, $s0, 0xffff */
                    c.A0 = c.S5 & 65535U; /* Original: andi $a0, $s5, 0xffff */
                    c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0); /* Original: sltu $v0, $a0, $v0 */
                    if (c.V0 != 0) {
                        c.S3 = c.A2 << 1; /* Original: sll $s3, $a2, 1 */
                    } else {
                        c.S3 = c.A2 << 1; /* Original: sll $s3, $a2, 1 */
                        // The same unsigned test for Y, with S3 as twice the Y extent.
                        c.V1 = c.T0 & 65535U; /* Original: andi $v1, $t0, 0xffff */
                        c.V0 = c.S3 & 65535U; /* Original: andi $v0, $s3, 0xffff */
                        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0); /* Original: sltu $v0, $v0, $v1 */
                        if (c.V0 != 0) {
                            c.V0 = 0; /* Original: move $v0, $zero */
                        } else {
                            c.V0 = 0; /* Original: move $v0, $zero */
                            // An X position of 0 or exactly the full width skips both Y pushes and
                            // goes straight to the X push test.
                            c.V0 = c.T1 << 16; /* Original: sll $v0, $t1, 16 */
                            c.V0 = (uint)((int)c.V0 >> 16); /* Original: sra $v0, $v0, 16 */
                            if (c.V0 != 0) {
                                if (c.V0 == c.A0) {
                                    c.V0 = c.S2 & 4U; /* Original: andi $v0, $s2, 4 */
                                } else {
                                    c.V0 = c.S2 & 4U; /* Original: andi $v0, $s2, 4 */
                                    // Option bit 4 enables the push that lowers Y. It is skipped
                                    // when T2 is exactly 2, that is, a positive Y difference with
                                    // a non-positive X difference.
                                    if (c.V0 == 0) {
                                        c.V1 = c.T2 & 65535U; /* Original: andi $v1, $t2, 0xffff */
                                    } else {
                                        c.V1 = c.T2 & 65535U; /* Original: andi $v1, $t2, 0xffff */
                                        c.V0 = 2; /* Original: li $v0, 2 */
                                        if (c.V1 != c.V0) {
                                            c.V0 = c.S2 & 2U; /* Original: andi $v0, $s2, 2 */
                                            // The push is also skipped while the word at +12 of
                                            // the block is negative.
                                            c.V0 = mem.ReadU32((uint)(c.S4 + 12U)); /* Original: lw $v0, 0xc($s4) */
                                            if ((int)c.V0 < 0) {
                                                c.V0 = c.A3 << 16; /* Original: sll $v0, $a3, 16 */
                                            } else {
                                                c.V0 = c.A3 << 16; /* Original: sll $v0, $a3, 16 */
                                                c.V0 = (uint)((int)c.V0 >> 16); /* Original: sra $v0, $v0, 16 */
                                                // Only a depth under 8 is pushed out; a deeper
                                                // overlap falls through to the next case.
                                                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0); /* Original: slti $v0, $v0, 8 */
                                                if (c.V0 == 0) {
                                                    c.V0 = c.S6 & 3U; /* Original: andi $v0, $s6, 3 */
                                                } else {
                                                    c.V0 = c.S6 & 3U; /* Original: andi $v0, $s6, 3 */
                                                    // (S6 & 3) < 1 is 1 only when both low bits are
                                                    // zero. Shifted by 2, this makes the return 4 in
                                                    // that case and 0 otherwise.
                                                    c.V0 = (uint)(c.V0 < 1U ? 1 : 0); /* Original: sltiu $v0, $v0, 1 */
                                                    c.V0 = c.V0 << 2; /* Original: sll $v0, $v0, 2 */
                                                    c.A1 = 2148073472U; /* Original: lui $a1, 0x8009 */
                                                    c.A1 = c.A1 + 29838U; /* Original: addiu $a1, $a1, 0x748e */
                                                    c.V1 = mem.ReadU16((uint)(c.S4 + 6U)); /* Original: lhu $v1, 6($s4) */
                                                    c.A2 = 2147942400U; /* Original: lui $a2, 0x8007 */
                                                    c.A2 = c.A2 + 12064U; /* Original: addiu $a2, $a2, 0x2f20 */
                                                    // Block Y and the halfword at the first fixed
                                                    // address both drop by the depth. The second of
                                                    // these writes, and the flag word write, happen
                                                    // after the branches.
                                                    c.V1 = c.V1 - c.A3; /* Original: subu $v1, $v1, $a3 */
                                                    mem.WriteU16(c.S4 + 6U, (ushort)c.V1); /* Original: sh $v1, 6($s4) */
                                                    c.V1 = mem.ReadU16(c.A1); /* Original: lhu $v1, 0($a1) */
                                                    c.A0 = mem.ReadU32(c.A2); /* Original: lw $a0, 0($a2) */
                                                    c.V1 = c.V1 - c.A3; /* Original: subu $v1, $v1, $a3 */
                                                    // This push ORs 0x41 into the flag word; the others
                                                    // use 0x42, 0x48 and 0x44. Bit 0x40 therefore marks
                                                    // any push, and the low bits say which one.
                                                    c.A0 = c.A0 | 65U; /* Original: ori $a0, $a0, 0x41 */
                                                    moved = true;
                                                }
                                            }
                                        }
                                    }
                                    if (!moved) {
                                        // The push that raises Y needs option bit 2 and a positive
                                        // Y difference (T2 bit 2).
                                        c.V0 = c.S2 & 2U; /* Original: andi $v0, $s2, 2 */
                                        if (c.V0 == 0) {
                                            c.V0 = c.T2 & 2U; /* Original: andi $v0, $t2, 2 */
                                        } else {
                                            c.V0 = c.T2 & 2U; /* Original: andi $v0, $t2, 2 */
                                            if (c.V0 == 0) {
                                                c.V0 = c.T0 << 16; /* Original: sll $v0, $t0, 16 */
                                            } else {
                                                c.V0 = c.T0 << 16; /* Original: sll $v0, $t0, 16 */
                                                c.V0 = mem.ReadU32((uint)(c.S4 + 12U)); /* Original: lw $v0, 0xc($s4) */
                                                // A3 is the distance to the far Y edge: twice the
                                                // extent minus the shifted offset.
                                                c.A3 = c.S3 - c.T0; /* Original: subu $a3, $s3, $t0 */
                                                // Runs when the word at +12 is zero or negative, or
                                                // regardless of it when option bit 16 is set.
                                                if ((int)c.V0 <= 0 || (c.S2 & 16U) != 0) {
                                                    c.V0 = c.A3 << 16; /* Original: sll $v0, $a3, 16 */
                                                    c.V0 = (uint)((int)c.V0 >> 16); /* Original: sra $v0, $v0, 16 */
                                                    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0); /* Original: slti $v0, $v0, 0x10 */
                                                    if (c.V0 == 0) {
                                                        // T0 takes this distance even when no push follows,
                                                        // so the X push test below then checks it.
                                                        c.T0 = c.A3; /* Original: move $t0, $a3 */
                                                    } else {
                                                        c.T0 = c.A3; /* Original: move $t0, $a3 */
                                                        c.V0 = c.S6 & 3U; /* Original: andi $v0, $s6, 3 */
                                                        // Returns 2 when both low bits of S6 are zero, 0
                                                        // otherwise.
                                                        c.V0 = (uint)(c.V0 < 1U ? 1 : 0); /* Original: sltiu $v0, $v0, 1 */
                                                        c.V0 = c.V0 << 1; /* Original: sll $v0, $v0, 1 */
                                                        c.A1 = 2148073472U; /* Original: lui $a1, 0x8009 */
                                                        c.A1 = c.A1 + 29838U; /* Original: addiu $a1, $a1, 0x748e */
                                                        c.V1 = mem.ReadU16((uint)(c.S4 + 6U)); /* Original: lhu $v1, 6($s4) */
                                                        c.A2 = 2147942400U; /* Original: lui $a2, 0x8007 */
                                                        c.A2 = c.A2 + 12064U; /* Original: addiu $a2, $a2, 0x2f20 */
                                                        c.V1 = c.A3 + c.V1; /* Original: addu $v1, $a3, $v1 */
                                                        mem.WriteU16(c.S4 + 6U, (ushort)c.V1); /* Original: sh $v1, 6($s4) */
                                                        c.V1 = mem.ReadU16(c.A1); /* Original: lhu $v1, 0($a1) */
                                                        c.A0 = mem.ReadU32(c.A2); /* Original: lw $a0, 0($a2) */
                                                        c.V1 = c.A3 + c.V1; /* Original: addu $v1, $a3, $v1 */
                                                        c.A0 = c.A0 | 66U; /* Original: ori $a0, $a0, 0x42 */
                                                        moved = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (!moved) {
                                // The X push needs a Y position off both edges and option bit 1.
                                // T2 bit 1 then picks the direction.
                                c.V0 = c.T0 << 16; /* Original: sll $v0, $t0, 16 */
                                c.V1 = (uint)((int)c.V0 >> 16); /* Original: sra $v1, $v0, 16 */
                                if (c.V1 != 0) {
                                    c.V0 = c.S3 & 65535U; /* Original: andi $v0, $s3, 0xffff */
                                    if (c.V1 != c.V0) {
                                        c.V0 = c.S2 & 1U; /* Original: andi $v0, $s2, 1 */
                                        if (c.V0 != 0) {
                                            c.V0 = c.T2 & 1U; /* Original: andi $v0, $t2, 1 */
                                            if (c.V0 != 0) {
                                                // With a positive X difference the block moves by
                                                // the distance to the far edge, raising X. Otherwise
                                                // it moves by the shifted offset, lowering X.
                                                c.A1 = c.S5 - c.S0; /* Original: subu $a1, $s5, $s0 */
                                                // With option bit 8, a move of 3 or more is cut to 2
                                                // per call. Example: an overlap of 7 moves only 2.
                                                c.V0 = c.S2 & 8U; /* Original: andi $v0, $s2, 8 */
                                                if (c.V0 == 0) {
                                                    c.S0 = c.A1; /* Original: move $s0, $a1 */
                                                } else {
                                                    c.S0 = c.A1; /* Original: move $s0, $a1 */
                                                    c.V0 = c.A1 << 16; /* Original: sll $v0, $a1, 16 */
                                                    c.V0 = (uint)((int)c.V0 >> 16); /* Original: sra $v0, $v0, 16 */
                                                    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0); /* Original: slti $v0, $v0, 3 */
                                                    if (c.V0 == 0) {
                                                        c.S0 = 2; /* Original: li $s0, 2 */
                                                    }
                                                }
                                                c.V0 = 1; /* Original: li $v0, 1 */
                                                c.A1 = 2148073472U; /* Original: lui $a1, 0x8009 */
                                                c.A1 = c.A1 + 29834U; /* Original: addiu $a1, $a1, 0x748a */
                                                c.V1 = mem.ReadU16((uint)(c.S4 + 2U)); /* Original: lhu $v1, 2($s4) */
                                                c.A2 = 2147942400U; /* Original: lui $a2, 0x8007 */
                                                c.A2 = c.A2 + 12064U; /* Original: addiu $a2, $a2, 0x2f20 */
                                                c.V1 = c.S0 + c.V1; /* Original: addu $v1, $s0, $v1 */
                                                mem.WriteU16(c.S4 + 2U, (ushort)c.V1); /* Original: sh $v1, 2($s4) */
                                                c.V1 = mem.ReadU16(c.A1); /* Original: lhu $v1, 0($a1) */
                                                c.A0 = mem.ReadU32(c.A2); /* Original: lw $a0, 0($a2) */
                                                c.V1 = c.S0 + c.V1; /* Original: addu $v1, $s0, $v1 */
                                                c.A0 = c.A0 | 72U; /* Original: ori $a0, $a0, 0x48 */
                                            } else {
                                                // A1 is replaced with the target address below, so
                                                // only S0 sets the move here, and the cap tests S0
                                                // itself.
                                                c.A1 = c.S5 - c.S0; /* Original: subu $a1, $s5, $s0 */
                                                c.V0 = c.S2 & 8U; /* Original: andi $v0, $s2, 8 */
                                                if (c.V0 != 0) {
                                                    c.V0 = c.S0 << 16; /* Original: sll $v0, $s0, 16 */
                                                    c.V0 = (uint)((int)c.V0 >> 16); /* Original: sra $v0, $v0, 16 */
                                                    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0); /* Original: slti $v0, $v0, 3 */
                                                    if (c.V0 == 0) {
                                                        c.S0 = 2; /* Original: li $s0, 2 */
                                                    }
                                                }
                                                c.V0 = 1; /* Original: li $v0, 1 */
                                                c.A1 = 2148073472U; /* Original: lui $a1, 0x8009 */
                                                c.A1 = c.A1 + 29834U; /* Original: addiu $a1, $a1, 0x748a */
                                                c.V1 = mem.ReadU16((uint)(c.S4 + 2U)); /* Original: lhu $v1, 2($s4) */
                                                c.A2 = 2147942400U; /* Original: lui $a2, 0x8007 */
                                                c.A2 = c.A2 + 12064U; /* Original: addiu $a2, $a2, 0x2f20 */
                                                // Block X and the halfword at the second fixed
                                                // address both drop by the move.
                                                c.V1 = c.V1 - c.S0; /* Original: subu $v1, $v1, $s0 */
                                                mem.WriteU16(c.S4 + 2U, (ushort)c.V1); /* Original: sh $v1, 2($s4) */
                                                c.V1 = mem.ReadU16(c.A1); /* Original: lhu $v1, 0($a1) */
                                                c.A0 = mem.ReadU32(c.A2); /* Original: lw $a0, 0($a2) */
                                                c.V1 = c.V1 - c.S0; /* Original: subu $v1, $v1, $s0 */
                                                c.A0 = c.A0 | 68U; /* Original: ori $a0, $a0, 0x44 */
                                            }
                                            moved = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (moved) {
                // Shared writes for all pushes, done last so each branch only stages values.
                mem.WriteU16(c.A1, (ushort)c.V1); /* Original: sh $v1, 0($a1) */
                mem.WriteU32(c.A2, c.A0); /* Original: sw $a0, 0($a2) */
            } else {
                // Also covers the range and overlap failures, so V0 returns 0 for them.
                c.V0 = 0; /* Original: move $v0, $zero */
            }
            c.RA = mem.ReadU32(c.SP + 84U); /* Original: lw $ra, 0x54($sp) */
            c.S6 = mem.ReadU32(c.SP + 80U); /* Original: lw $s6, 0x50($sp) */
            c.S5 = mem.ReadU32(c.SP + 76U); /* Original: lw $s5, 0x4c($sp) */
            c.S4 = mem.ReadU32(c.SP + 72U); /* Original: lw $s4, 0x48($sp) */
            c.S3 = mem.ReadU32(c.SP + 68U); /* Original: lw $s3, 0x44($sp) */
            c.S2 = mem.ReadU32(c.SP + 64U); /* Original: lw $s2, 0x40($sp) */
            c.S1 = mem.ReadU32(c.SP + 60U); /* Original: lw $s1, 0x3c($sp) */
            c.S0 = mem.ReadU32(c.SP + 56U); /* Original: lw $s0, 0x38($sp) */
            c.SP = c.SP + 88; /* Original: addiu $sp, $sp, 0x58 */
        }

        /// <summary>
        /// Marks the entity at A0 not to respawn and, when bit 2 of a fixed byte is set, rebuilds
        /// it as a pickup. When that bit is clear, the entity goes to the same fixed routine that
        /// RBO7_CollectHeart and func_8019A9FC call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            c.SP = c.SP - 24; /* Original: addiu $sp, $sp, -0x18 */
            mem.WriteU32(c.SP + 16U, c.S0); /* Original: sw $s0, 0x10($sp) */
            mem.WriteU32(c.SP + 20U, c.RA); /* Original: sw $ra, 0x14($sp) */
            c.S0 = c.A0; /* Original: move $s0, $a0 */
            c.RA = 2149164792U;
            // Called before the bit test, so the respawn mark is set on both paths.
            RBO7_PreventEntityFromRespawning(c, m);
            c.V0 = 2148073472U; /* Original: lui $v0, 0x8009 */
            c.V0 = mem.ReadU8((uint)(c.V0 + 31086U)); /* Original: lbu $v0, 0x796e($v0) */
            c.V0 = c.V0 & 2U; /* Original: andi $v0, $v0, 2 */
            if (c.V0 == 0) {
                c.A0 = c.S0; /* Original: move $a0, $s0 */
                c.RA = 2149164824U;
                Dispatcher.Call(c, m, 2149159660U);
            } else {
                c.V0 = mem.ReadU16((uint)(c.S0 + 48U)); /* Original: lhu $v0, 0x30($s0) */
                // Only the low 12 bits of +48 are kept; the top 4 are dropped on both paths.
                c.A0 = c.V0 & 4095U; /* Original: andi $a0, $v0, 0xfff */
                c.V0 = c.A0; /* Original: move $v0, $a0 */
                c.V1 = c.V0; /* Original: move $v1, $v0 */
                // Values of 128 and up are rebased by 128 and get 10 at +38 and one pointer at
                // +40. Smaller values keep their value, get 3 and a different pointer, and also
                // clear +80 and +82. Example: 0x1085 masks to 133, which is stored as 5 with 10.
                c.V0 = (uint)(c.V1 < 128U ? 1 : 0); /* Original: sltiu $v0, $v1, 0x80 */
                if (c.V0 == 0) {
                    mem.WriteU16((uint)(c.S0 + 48U), (ushort)c.V1); /* Original: sh $v1, 0x30($s0) */
                    c.V1 = c.A0 - 128U; /* Original: addiu $v1, $a0, -0x80 */
                    c.V0 = 10; /* Original: li $v0, 10 */
                    mem.WriteU16((uint)(c.S0 + 38U), (ushort)c.V0); /* Original: sh $v0, 0x26($s0) */
                    c.V0 = 2149187584U; /* Original: lui $v0, 0x801a */
                    c.V0 = c.V0 - 18656U; /* Original: addiu $v0, $v0, -0x48e0 */
                    mem.WriteU32(c.S0 + 40U, c.V0); /* Original: sw $v0, 0x28($s0) */
                } else {
                    mem.WriteU16((uint)(c.S0 + 48U), (ushort)c.V1); /* Original: sh $v1, 0x30($s0) */
                    c.V0 = 3; /* Original: li $v0, 3 */
                    mem.WriteU16((uint)(c.S0 + 38U), (ushort)c.V0); /* Original: sh $v0, 0x26($s0) */
                    c.V0 = 2149187584U; /* Original: lui $v0, 0x801a */
                    c.V0 = c.V0 - 21236U; /* Original: addiu $v0, $v0, -0x52f4 */
                    mem.WriteU32(c.S0 + 40U, c.V0); /* Original: sw $v0, 0x28($s0) */
                    mem.WriteU16((uint)(c.S0 + 82U), (ushort)0); /* Original: sh $zero, 0x52($s0) */
                    mem.WriteU16((uint)(c.S0 + 80U), (ushort)0); /* Original: sh $zero, 0x50($s0) */
                }
                c.V0 = 16U; /* Original: li $v0, 0x10 */
                // The final +48 value for both paths is written here, replacing the write inside
                // the branch.
                mem.WriteU16((uint)(c.S0 + 48U), (ushort)c.V1); /* Original: sh $v1, 0x30($s0) */
                // Common to both kinds: byte +109 becomes 16 and halfword +44 is cleared.
                mem.WriteU8(c.S0 + 109U, (byte)c.V0); /* Original: sb $v0, 0x6d($s0) */
                mem.WriteU16((uint)(c.S0 + 44U), (ushort)0); /* Original: sh $zero, 0x2c($s0) */
            }
            c.RA = mem.ReadU32(c.SP + 20U); /* Original: lw $ra, 0x14($sp) */
            c.S0 = mem.ReadU32(c.SP + 16U); /* Original: lw $s0, 0x10($sp) */
            c.SP = c.SP + 24; /* Original: addiu $sp, $sp, 0x18 */
        }

        /// <summary>
        /// Acts on the entity whose pointer is at a fixed address. While its word at +12 is not
        /// negative, the word at +132 swings by the signed step at +136 and is copied to +8. Then
        /// +12 rises by 8192 while it is below 16384.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_PrizeDropFall(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            c.A0 = 2147942400U; /* Original: lui $a0, 0x8007 */
            c.A0 = mem.ReadU32((uint)((int)c.A0 - 15432)); /* Original: lw $a0, -0x3c48($a0) */
            c.V0 = mem.ReadU32(c.A0 + 12U); /* Original: lw $v0, 0xc($a0) */
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)(short)mem.ReadU16(c.A0 + 136U); /* Original: lh $v0, 0x88($a0) */
                c.V1 = mem.ReadU32(c.A0 + 132U); /* Original: lw $v1, 0x84($a0) */
                // The step reverses only when the sum equals exactly 65536 or -65536. Example: a
                // step of 4096 from 0 reaches 65536 after 16 calls, then heads down.
                c.V1 = c.V0 + c.V1; /* Original: addu $v1, $v0, $v1 */
                c.V0 = 65536U; /* Original: lui $v0, 0x1 */
                mem.WriteU32(c.A0 + 132U, c.V1); /* Original: sw $v1, 0x84($a0) */
                if (c.V1 == c.V0) {
                    mem.WriteU32(c.A0 + 8U, c.V1); /* Original: sw $v1, 8($a0) */
                } else {
                    mem.WriteU32(c.A0 + 8U, c.V1); /* Original: sw $v1, 8($a0) */
                    // V0 becomes -65536 only when the first comparison failed, so the shared test
                    // below checks the other bound.
                    c.V0 = 4294901760U; /* Original: lui $v0, 0xffff */
                }
                if (c.V1 == c.V0) {
                    c.V0 = mem.ReadU16(c.A0 + 136U); /* Original: lhu $v0, 0x88($a0) */
                    // The negation is stored as a halfword, so 4096 becomes 0xF000, which the
                    // signed load reads back as -4096.
                    c.V0 = 0U - c.V0; /* Original: negu $v0, $v0 */
                    mem.WriteU16(c.A0 + 136U, (ushort)c.V0); /* Original: sh $v0, 0x88($a0) */
                }
                c.A0 = 2147942400U; /* Original: lui $a0, 0x8007 */
                c.A0 = mem.ReadU32((uint)(c.A0 - 15432)); /* Original: lw $a0, -0x3c48($a0) */
            }
            c.V1 = mem.ReadU32(c.A0 + 12U); /* Original: lw $v1, 0xc($a0) */
            // This also runs when +12 is negative, so a negative value climbs toward the cap. From
            // 0 the value goes to 8192 and then 16384, and stops there. A value of 16383 still
            // gets 8192 added and ends at 24575.
            c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0); /* Original: slti $v0, $v1, 0x4000 */
            if (c.V0 == 0) {
                c.V0 = c.V1 + 8192U; /* Original: addiu $v0, $v1, 0x2000 */
            } else {
                c.V0 = c.V1 + 8192U; /* Original: addiu $v0, $v1, 0x2000 */
                mem.WriteU32(c.A0 + 12U, c.V0); /* Original: sw $v0, 0xc($a0) */
            }
        }

        /// <summary>
        /// The low 16 bits of A0 choose the handling. The collision routine is probed at the
        /// entity's X at +2 with Y at +6 minus 7 and plus 7. The result decides whether the entity
        /// keeps falling or is stopped and settled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_PrizeDropFall2(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            c.V1 = 2147942400U; /* Original: lui $v1, 0x8007 */
            c.V1 = mem.ReadU32((uint)((int)c.V1 - 15432)); /* Original: lw $v1, -0x3c48($v1) */
            c.SP = c.SP - 64; /* Original: addiu $sp, $sp, -0x40 */
            mem.WriteU32(c.SP + 60U, c.RA); /* Original: sw $ra, 0x3c($sp) */
            mem.WriteU32(c.SP + 56U, c.S0); /* Original: sw $s0, 0x38($sp) */
            // The Y-minus-7 probe runs only when the word at +8 is negative. A result with bit 1
            // or 4 set zeroes +12.
            c.V0 = mem.ReadU32(c.V1 + 8U); /* Original: lw $v0, 8($v1) */
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0; /* Original: move $s0, $a0 */
            } else {
                c.S0 = c.A0; /* Original: move $s0, $a0 */
                c.A2 = c.SP + 16U; /* Original: addiu $a2, $sp, 0x10 */
                c.A3 = 0U; /* Original: move $a3, $zero */
                c.A0 = (uint)(short)mem.ReadU16(c.V1 + 2U); /* Original: lh $a0, 2($v1) */
                c.A1 = (uint)(short)mem.ReadU16(c.V1 + 6U); /* Original: lh $a1, 6($v1) */
                c.V0 = 2147745792U; /* Original: lui $v0, 0x8004 */
                c.V0 = mem.ReadU32((uint)((int)c.V0 - 14404)); /* Original: lw $v0, -0x3844($v0) */
                c.A1 = c.A1 - 7U; /* Original: addiu $a1, $a1, -7 */
                c.RA = 2149165160U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16U); /* Original: lw $v0, 0x10($sp) */
                c.V0 = c.V0 & 5U; /* Original: andi $v0, $v0, 5 */
                if (c.V0 != 0) {
                    c.A2 = c.SP + 16U; /* Original: addiu $a2, $sp, 0x10 */
                    c.V0 = 2147942400U; /* Original: lui $v0, 0x8007 */
                    c.V0 = mem.ReadU32((uint)((int)c.V0 - 15432)); /* Original: lw $v0, -0x3c48($v0) */
                    mem.WriteU32(c.V0 + 12U, 0U); /* Original: sw $zero, 0xc($v0) */
                }
            }
            // The Y-plus-7 probe always runs and reuses the buffer, so its result replaces the
            // first one.
            c.A2 = c.SP + 16U; /* Original: addiu $a2, $sp, 0x10 */
            c.V0 = 2147942400U; /* Original: lui $v0, 0x8007 */
            c.V0 = mem.ReadU32((uint)((int)c.V0 - 15432)); /* Original: lw $v0, -0x3c48($v0) */
            c.A3 = 0U; /* Original: move $a3, $zero */
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2U); /* Original: lh $a0, 2($v0) */
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 6U)); /* Original: lh $a1, 6($v0) */
            c.V0 = 2147745792U; /* Original: lui $v0, 0x8004 */
            c.V0 = mem.ReadU32((uint)((int)c.V0 - 14404)); /* Original: lw $v0, -0x3844($v0) */
            c.A1 = c.A1 + 7U; /* Original: addiu $a1, $a1, 7 */
            c.RA = 2149165240U;
            Dispatcher.Call(c, m, c.V0);
            // With nonzero A0, no hit runs func_801996A0 then RBO7_FallEntity. A hit zeroes +8 and
            // +12 and settles the entity.
            c.V0 = c.S0 & 65535U; /* Original: andi $v0, $s0, 0xffff */
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.SP + 16U); /* Original: lw $v0, 0x10($sp) */
                c.V0 = c.V0 & 5U; /* Original: andi $v0, $v0, 5 */
                if (c.V0 == 0) {
                    c.RA = 2149165280U;
                    func_801996A0(c, m);
                    c.RA = 2149165288U;
                    RBO7_FallEntity(c, m);
                } else {
                    c.A0 = 2147942400U; /* Original: lui $a0, 0x8007 */
                    c.A0 = mem.ReadU32((uint)((int)c.A0 - 15432)); /* Original: lw $a0, -0x3c48($a0) */
                    mem.WriteU32(c.A0 + 8U, 0U); /* Original: sw $zero, 8($a0) */
                    mem.WriteU32(c.A0 + 12U, 0U); /* Original: sw $zero, 0xc($a0) */
                    c.V0 = mem.ReadU32(c.SP + 16U); /* Original: lw $v0, 0x10($sp) */
                    c.V0 = c.V0 & 4U; /* Original: andi $v0, $v0, 4 */
                    // Bit 4 adds 8192 to the word at +4. Otherwise Y at +6 moves by the buffer
                    // halfword at SP+40.
                    if (c.V0 != 0) {
                        c.V0 = mem.ReadU32(c.A0 + 4U); /* Original: lw $v0, 4($a0) */
                        c.V0 = c.V0 + 8192U; /* Original: addiu $v0, $v0, 0x2000 */
                        mem.WriteU32(c.A0 + 4U, c.V0); /* Original: sw $v0, 4($a0) */
                    } else {
                        c.V0 = mem.ReadU16((uint)(c.A0 + 6U)); /* Original: lhu $v0, 6($a0) */
                        c.V1 = mem.ReadU16(c.SP + 40U); /* Original: lhu $v1, 0x28($sp) */
                        c.V0 = c.V0 + c.V1; /* Original: addu $v0, $v0, $v1 */
                        mem.WriteU16(c.A0 + 6U, (ushort)c.V0); /* Original: sh $v0, 6($a0) */
                    }
                }
            } else {
                // With zero A0, no hit runs func_801996A0 then RBO7_PrizeDropFall; a hit changes
                // nothing.
                c.V0 = mem.ReadU32(c.SP + 16U); /* Original: lw $v0, 0x10($sp) */
                c.V0 = c.V0 & 5U; /* Original: andi $v0, $v0, 5 */
                if (c.V0 == 0) {
                    c.RA = 2149165408U;
                    func_801996A0(c, m);
                    c.RA = 2149165416U;
                    RBO7_PrizeDropFall(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 60U); /* Original: lw $ra, 0x3c($sp) */
            c.S0 = mem.ReadU32(c.SP + 56U); /* Original: lw $s0, 0x38($sp) */
            c.SP = c.SP + 64; /* Original: addiu $sp, $sp, 0x40 */
        }

        /// <summary>
        /// Adds the signed byte at index A0 of a table to the word at a fixed address, capped by
        /// the word 4 bytes after it. Then it passes the entity at the fixed pointer to the shared
        /// routine. Only the low 16 bits of A0 are used as the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO7_CollectHeart(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            c.SP = c.SP - 24; /* Original: addiu $sp, $sp, -0x18 */
            mem.WriteU32(c.SP + 16U, c.S0); /* Original: sw $s0, 0x10($sp) */
            c.S0 = c.A0; /* Original: move $s0, $a0 */
            c.V0 = 2147745792U; /* Original: lui $v0, 0x8004 */
            c.V0 = mem.ReadU32((uint)((int)c.V0 - 14372)); /* Original: lw $v0, -0x3824($v0) */
            mem.WriteU32(c.SP + 20U, c.RA); /* Original: sw $ra, 0x14($sp) */
            // The routine address is read from memory; 1658 is its only argument.
            c.A0 = 1658U; /* Original: li $a0, 0x67a */
            c.RA = 2149165468U;
            Dispatcher.Call(c, m, c.V0);
            c.A1 = 2148073472U; /* Original: lui $a1, 0x8009 */
            c.A1 = c.A1 + 31656U; /* Original: addiu $a1, $a1, 0x7ba8 */
            c.S0 = c.S0 & 65535U; /* Original: andi $s0, $s0, 0xffff */
            c.At = 2149056512U; /* Original: lui $at, 0x8018 */
            c.At = c.At + c.S0; /* Original: addu $at, $at, $s0 */
            // The entry is a signed byte, so a negative entry lowers the total.
            c.V0 = (uint)(sbyte)mem.ReadU8((uint)(c.At + 4056U)); /* Original: lb $v0, 0xfd8($at) */
            c.V1 = mem.ReadU32(c.A1); /* Original: lw $v1, 0($a1) */
            c.A0 = 2148073472U; /* Original: lui $a0, 0x8009 */
            c.A0 = mem.ReadU32((uint)(c.A0 + 31660U)); /* Original: lw $a0, 0x7bac($a0) */
            c.V0 = c.V0 + c.V1; /* Original: addu $v0, $v0, $v1 */
            mem.WriteU32(c.A1, c.V0); /* Original: sw $v0, 0($a1) */
            // Signed compare: a sum above the cap is replaced by the cap, while a sum equal to it
            // is kept. Example: current 95, cap 99 and entry 5 give 100, stored as 99.
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0); /* Original: slt $v0, $a0, $v0 */
            if (c.V0 != 0) {
                mem.WriteU32(c.A1, c.A0); /* Original: sw $a0, 0($a1) */
            }
            c.A0 = 2147942400U; /* Original: lui $a0, 0x8007 */
            c.A0 = mem.ReadU32((uint)(c.A0 - 15432)); /* Original: lw $a0, -0x3c48($a0) */
            c.RA = 2149165544U;
            Dispatcher.Call(c, m, 2149159660U);
            c.RA = mem.ReadU32(c.SP + 20U); /* Original: lw $ra, 0x14($sp) */
            c.S0 = mem.ReadU32(c.SP + 16U); /* Original: lw $s0, 0x10($sp) */
            c.SP = c.SP + 24; /* Original: addiu $sp, $sp, 0x18 */
        }

        /// <summary>
        /// Adds a word from a table indexed by A0 minus 2 to a fixed total capped at 999999. It
        /// clears a pending word after handing its partner to a routine, and passes a word from a
        /// second table with 1 to RBO7_BottomCornerText. Last, it passes the fixed entity to the
        /// shared routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019A9FC(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory) m;
            c.SP = c.SP - 32; /* Original: addiu $sp, $sp, -0x20 */
            mem.WriteU32(c.SP + 16U, c.S0); /* Original: sw $s0, 0x10($sp) */
            c.S0 = c.A0; /* Original: move $s0, $a0 */
            c.V0 = 2147745792U; /* Original: lui $v0, 0x8004 */
            c.V0 = mem.ReadU32((uint)((int)c.V0 - 14372)); /* Original: lw $v0, -0x3824($v0) */
            c.A0 = 1705U; /* Original: li $a0, 0x6a9 */
            mem.WriteU32(c.SP + 24U, c.RA); /* Original: sw $ra, 0x18($sp) */
            mem.WriteU32(c.SP + 20U, c.S1); /* Original: sw $s1, 0x14($sp) */
            c.RA = 2149165600U;
            Dispatcher.Call(c, m, c.V0);
            // The index is A0 minus 2, masked to 16 bits and scaled by 4 for the word tables.
            // Example: A0 of 5 reads entry 3 at byte offset 12; A0 of 0 or 1 wraps to 65534 or
            // 65535.
            c.S0 = c.S0 - 2U; /* Original: addiu $s0, $s0, -2 */
            c.A1 = 983040U; /* Original: lui $a1, 0xf */
            c.A0 = 2148073472U; /* Original: lui $a0, 0x8009 */
            c.A0 = c.A0 + 31728U; /* Original: addiu $a0, $a0, 0x7bf0 */
            c.S0 = c.S0 & 65535U; /* Original: andi $s0, $s0, 0xffff */
            c.S1 = c.S0 << 2; /* Original: sll $s1, $s0, 2 */
            c.V0 = mem.ReadU32(c.A0); /* Original: lw $v0, 0($a0) */
            c.At = 2149056512U; /* Original: lui $at, 0x8018 */
            c.At = c.At + c.S1; /* Original: addu $at, $at, $s1 */
            c.V1 = mem.ReadU32((uint)(c.At + 3912U)); /* Original: lw $v1, 0xf48($at) */
            // 0xF0000 | 0x423F gives the cap, 999999.
            c.A1 = c.A1 | 16959U; /* Original: ori $a1, $a1, 0x423f */
            c.V0 = c.V0 + c.V1; /* Original: addu $v0, $v0, $v1 */
            mem.WriteU32(c.A0, c.V0); /* Original: sw $v0, 0($a0) */
            // Signed compare: a sum above 999999 is replaced by 999999.
            c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0); /* Original: slt $v0, $a1, $v0 */
            if (c.V0 != 0) {
                mem.WriteU32(c.A0, c.A1); /* Original: sw $a1, 0($a0) */
            }
            c.S0 = 2148073472U; /* Original: lui $s0, 0x8009 */
            c.S0 = c.S0 + 29712U; /* Original: addiu $s0, $s0, 0x7410 */
            // Only a nonzero word here leads to the call with the word 4 bytes after it. The word
            // is then cleared, so each nonzero value leads to one call.
            c.V0 = mem.ReadU32(c.S0); /* Original: lw $v0, 0($s0) */
            if (c.V0 != 0) {
                c.A0 = 2148073472U; /* Original: lui $a0, 0x8009 */
                c.A0 = mem.ReadU32((uint)(c.A0 + 29716U)); /* Original: lw $a0, 0x7414($a0) */
                c.V0 = 2147745792U; /* Original: lui $v0, 0x8004 */
                c.V0 = mem.ReadU32((uint)((int)c.V0 - 14412)); /* Original: lw $v0, -0x384c($v0) */
                c.RA = 2149165720U;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU32(c.S0, 0U); /* Original: sw $zero, 0($s0) */
            }
            // The scaled index is still valid here because it is held in S1, which this method
            // saves and restores.
            c.At = 2149056512U; /* Original: lui $at, 0x8018 */
            c.At = c.At + c.S1; /* Original: addu $at, $at, $s1 */
            c.A0 = mem.ReadU32((uint)(c.At + 3872U)); /* Original: lw $a0, 0xf20($at) */
            c.A1 = 1U; /* Original: li $a1, 0x1 */
            c.RA = 2149165744U;
            RBO7_BottomCornerText(c, m);
            c.A0 = 2147942400U; /* Original: lui $a0, 0x8007 */
            c.A0 = mem.ReadU32((uint)((int)c.A0 - 15432)); /* Original: lw $a0, -0x3c48($a0) */
            c.RA = 2149165760U;
            Dispatcher.Call(c, m, 2149159660U);
            c.RA = mem.ReadU32(c.SP + 24U); /* Original: lw $ra, 0x18($sp) */
            c.S1 = mem.ReadU32(c.SP + 20U); /* Original: lw $s1, 0x14($sp) */
            c.S0 = mem.ReadU32(c.SP + 16U); /* Original: lw $s0, 0x10($sp) */
            c.SP = c.SP + 32; /* Original: addiu $sp, $sp, 0x20 */
        }
    }
}
