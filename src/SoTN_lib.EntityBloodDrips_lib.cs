using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    /// <summary>C#-native rewrites of function bodies.</summary>
    public static partial class SoTN_lib {
        /// <summary>
        /// Per-frame handler for the blood-drip entity in a0. It keeps its frame layout of 0x28
        /// bytes with s0, s1 and ra saved at +0x18, +0x1C and +0x20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBloodDrips_lib(CpuContext c, IMemory m) {
            // Throws InvalidCastException unless the memory passed in is a PSMemory.
            PSMemory mem = (PSMemory)m;

            // SP adjust
            c.SP -= 0x28;

            // sw $s1, $1C($sp)
            mem.WriteU32(c.SP + 0x1Cu, c.S1);

            // Move $s1, $a0
            c.S1 = c.A0;

            // sw $ra, $20($sp)
            mem.WriteU32(c.SP + 0x20u, c.RA);

            // sw $s0, $18($sp)
            mem.WriteU32(c.SP + 0x18u, c.S0);

            // lhu $v1, $2C($s1)
            c.V1 = mem.ReadU16(c.S1 + 0x2Cu);

            // addiu $v0, $zero, $1
            c.V0 = 0x00000001u;

            // The step field at +0x2C picks setup (0) or falling (1). Every break falls through to
            // the epilogue, which must restore s0, s1 and ra from the stack frame.
            switch (c.V1) {

                case 0:
                    // lui $a0, $8018
                    c.A0 = 0x80180000u;

                    // addiu $a0, $a0, $818
                    c.A0 = 0x80180818u;

                    // jal InitializeEntity_lib
                    c.RA = 0x801C96A8u;
                    // RA is loaded before each call so callees see the same return address the
                    // machine code would give them.
                    InitializeEntity_lib(c, m);

                    // ori $a0, $zero, $2
                    c.A0 = 0x00000002u;

                    // lui $v0, $8004
                    c.V0 = 0x80040000u;

                    // lw $v0, $C7B8($v0)
                    c.V0 = mem.ReadU32(c.V0 - 0x3848u);

                    // ori $a1, $zero, $1
                    c.A1 = 0x00000001u;

                    // jalr $ra, $v0
                    c.RA = 0x801C96C0u;
                    // Calls through the pointer stored at 0x8003C7B8 with a0 = 2 and a1 = 1. The
                    // returned v0 is the chain index, or -1.
                    Dispatcher.Call(c, m, c.V0);

                    // sll $v0, $v0, $10
                    c.V0 = c.V0 << 16;

                    // sra $a0, $v0, $10
                    c.A0 = (uint)((int)c.V0 >> 16);

                    // addiu $v0, $zero, $FFFF
                    c.V0 = 0xFFFFFFFFu;

                    // The call result is sign-extended from 16 bits, so only 0xFFFF in the low
                    // half counts as -1 and destroys the entity. Any other index is scaled by 52
                    // into the table at 0x80086FEC. For example, index 3 gives 0x80086FEC + 156 =
                    // 0x80087088.
                    if (c.A0 == c.V0) {
                        // sll $v0, $a0, $1
                        c.V0 = c.A0 << 1;

                        // or $a0, $zero, $s1
                        c.A0 = c.S1;

                        // jal DestroyEntity_lib
                        c.RA = 0x801C9858u;
                        DestroyEntity_lib(c, m);
                        break;
                    }

                    // sll $v0, $a0, $1
                    c.V0 = c.A0 << 1;

                    // addu $v0, $v0, $a0
                    c.V0 = c.V0 + c.A0;

                    // sll $v0, $v0, $2
                    c.V0 = c.V0 << 2;

                    // addu $v0, $v0, $a0
                    c.V0 = c.V0 + c.A0;

                    // sll $v0, $v0, $2
                    c.V0 = c.V0 << 2;

                    // lui $v1, $8008
                    c.V1 = 0x80080000u;

                    // addiu $v1, $v1, $6FEC
                    c.V1 = 0x80086FECu;

                    // addu $s0, $v0, $v1
                    c.S0 = c.V0 + c.V1;

                    // lw $v0, $34($s1)
                    c.V0 = mem.ReadU32(c.S1 + 0x34u);

                    // lui $v1, $80
                    c.V1 = 0x00800000u;

                    // sw $a0, $64($s1)
                    mem.WriteU32(c.S1 + 0x64u, c.A0);

                    // sh $zero, $3C($s1)
                    mem.WriteU16(c.S1 + 0x3Cu, (ushort)(0u));

                    // sw $s0, $7C($s1)
                    mem.WriteU32(c.S1 + 0x7Cu, c.S0);

                    // or $v0, $v0, $v1
                    c.V0 = c.V0 | c.V1;

                    // Bit 0x00800000 at +0x34 is stored on both paths. The chain walk is skipped
                    // only when the computed node address is zero.
                    if (c.S0 == 0u) {
                        // sw $v0, $34($s1)
                        mem.WriteU32(c.S1 + 0x34u, c.V0);
                        break;
                    }

                    // sw $v0, $34($s1)
                    mem.WriteU32(c.S1 + 0x34u, c.V0);

                    // addiu $a3, $zero, $FF
                    c.A3 = 0x000000FFu;

                    // ori $a2, $zero, $20
                    c.A2 = 0x00000020u;

                    // ori $a1, $zero, $30
                    c.A1 = 0x00000030u;

                    // ori $a0, $zero, $10
                    c.A0 = 0x00000010u;

                    // loop
                    do {
                        // Nodes are linked through the word at +0x0, and the walk stops on a zero
                        // link. Because of the do-while, the first node is always written. Polling
                        // inside the loop lets pending interrupts run while a long chain is set
                        // up.
                        Interrupts.Poll(c, m);

                        // lhu $v0, $2($s1)
                        c.V0 = mem.ReadU16(c.S1 + 0x2u);

                        // sh $v0, $14($s0)
                        mem.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));

                        // sh $v0, $8($s0)
                        mem.WriteU16(c.S0 + 0x8u, (ushort)(c.V0));

                        // lhu $v0, $6($s1)
                        c.V0 = mem.ReadU16(c.S1 + 0x6u);

                        // sb $a3, $4($s0)
                        mem.WriteU8(c.S0 + 0x4u, (byte)(c.A3));

                        // sb $a2, $10($s0)
                        mem.WriteU8(c.S0 + 0x10u, (byte)(c.A2));

                        // sb $zero, $5($s0)
                        mem.WriteU8(c.S0 + 0x5u, (byte)(0u));

                        // sb $zero, $11($s0)
                        mem.WriteU8(c.S0 + 0x11u, (byte)(0u));

                        // sb $a1, $6($s0)
                        mem.WriteU8(c.S0 + 0x6u, (byte)(c.A1));

                        // sb $a0, $12($s0)
                        mem.WriteU8(c.S0 + 0x12u, (byte)(c.A0));

                        // sh $v0, $16($s0)
                        mem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));

                        // sh $v0, $A($s0)
                        mem.WriteU16(c.S0 + 0xAu, (ushort)(c.V0));

                        // lhu $v0, $32($s0)
                        c.V0 = mem.ReadU16(c.S0 + 0x32u);

                        // lhu $v1, $24($s1)
                        c.V1 = mem.ReadU16(c.S1 + 0x24u);

                        // ori $v0, $v0, $37
                        c.V0 = c.V0 | 0x37u;

                        // addiu $v1, $v1, $1
                        c.V1 = c.V1 + 0x1u;

                        // sh $v0, $32($s0)
                        mem.WriteU16(c.S0 + 0x32u, (ushort)(c.V0));

                        // sh $v1, $26($s0)
                        mem.WriteU16(c.S0 + 0x26u, (ushort)(c.V1));

                        // lw $s0, $0($s0)
                        c.S0 = mem.ReadU32(c.S0 + 0x0u);
                    } while (c.S0 != 0u);
                    break;

                // The falling step. +0xC is a velocity that gains 0x1800 per frame and is added to
                // the 32-bit position at +0x4. The next frame then reads the halfword at +0x6 as
                // the y coordinate.
                case 1:
                    // lw $s0, $7C($s1)
                    c.S0 = mem.ReadU32(c.S1 + 0x7Cu);

                    // lui $a0, $8018
                    c.A0 = 0x80180000u;

                    // addiu $a0, $a0, $2804
                    c.A0 = 0x80182804u;

                    // ori $a1, $zero, $0
                    c.A1 = 0x00000000u;

                    // jal CheckColliderOffsets_lib
                    c.RA = 0x801C9798u;
                    CheckColliderOffsets_lib(c, m);

                    // A nonzero result from the collider check counts as contact. The node's +0x16
                    // then grows by 2 each frame while the entity stays put, and +0x2E is set to 1
                    // only the first time.
                    if (c.V0 != 0u) {
                        // lhu $v0, $16($s0)
                        c.V0 = mem.ReadU16(c.S0 + 0x16u);

                        // addiu $v0, $v0, $2
                        c.V0 = c.V0 + 0x2u;

                        // sh $v0, $16($s0)
                        mem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));

                        // lhu $v0, $2E($s1)
                        c.V0 = mem.ReadU16(c.S1 + 0x2Eu);

                        if (c.V0 != 0u) {
                            // addiu $v0, $zero, $1
                            c.V0 = 0x00000001u;
                        } else {
                            // addiu $v0, $zero, $1
                            c.V0 = 0x00000001u;

                            // sh $v0, $2E($s1)
                            mem.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0));
                        }
                    } else {
                        // lw $v0, $C($s1)
                        c.V0 = mem.ReadU32(c.S1 + 0xCu);

                        // lw $v1, $4($s1)
                        c.V1 = mem.ReadU32(c.S1 + 0x4u);

                        // addiu $v0, $v0, $1800
                        c.V0 = c.V0 + 0x1800u;

                        // addu $v1, $v1, $v0
                        c.V1 = c.V1 + c.V0;

                        // sw $v0, $C($s1)
                        mem.WriteU32(c.S1 + 0xCu, c.V0);

                        // sw $v1, $4($s1)
                        mem.WriteU32(c.S1 + 0x4u, c.V1);

                        // lh $v0, $A($s0)
                        c.V0 = (uint)((short)mem.ReadU16(c.S0 + 0xAu));

                        // lh $v1, $16($s0)
                        c.V1 = (uint)((short)mem.ReadU16(c.S0 + 0x16u));

                        // move $a0, $v0
                        c.A0 = c.V0;

                        // subu $v0, $v0, $v1
                        c.V0 = c.V0 - c.V1;

                        // slti $v0, $v0, $9
                        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);

                        // With no contact, node +0xA minus +0x16 is held at 8 or less. If the gap
                        // is 9 or more, +0x16 is pulled up to +0xA - 8, so a gap of 12 becomes 8.
                        // Only the stored value differs between the branches.
                        if (c.V0 != 0u) {
                            // addiu $v0, $a0, $FFF8
                            c.V0 = c.A0 - 0x8u;
                        } else {
                            // addiu $v0, $a0, $FFF8
                            c.V0 = c.A0 - 0x8u;

                            // sh $v0, $16($s0)
                            mem.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
                        }
                    }

                    // lhu $v0, $2($s1)
                    c.V0 = mem.ReadU16(c.S1 + 0x2u);

                    // lh $v1, $16($s0)
                    c.V1 = (uint)((short)mem.ReadU16(c.S0 + 0x16u));

                    // sh $v0, $8($s0)
                    mem.WriteU16(c.S0 + 0x8u, (ushort)(c.V0));

                    // lhu $v0, $2($s1)
                    c.V0 = mem.ReadU16(c.S1 + 0x2u);

                    // sh $v0, $14($s0)
                    mem.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));

                    // lhu $v0, $6($s1)
                    c.V0 = mem.ReadU16(c.S1 + 0x6u);

                    // sh $v0, $A($s0)
                    mem.WriteU16(c.S0 + 0xAu, (ushort)(c.V0));

                    // sll $v0, $v0, $10
                    c.V0 = c.V0 << 16;

                    // sra $v0, $v0, $10
                    c.V0 = (uint)((int)c.V0 >> 16);

                    // slt $v0, $v0, $v1
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);

                    // The old +0x16 was read before +0xA was refreshed. Release happens only once
                    // the refreshed +0xA is below it. Otherwise the entity lives another frame.
                    if (c.V0 == 0u) break;

                    // lw $a0, $64($s1)
                    c.A0 = mem.ReadU32(c.S1 + 0x64u);

                    // lui $v0, $8004
                    c.V0 = 0x80040000u;

                    // lw $v0, $C7B4($v0)
                    c.V0 = mem.ReadU32(c.V0 - 0x384Cu);

                    // jalr $ra, $v0
                    c.RA = 0x801C9850u;
                    // Passes back the index saved at +0x64 in step 0, then destroys the entity.
                    // The index table pointer is never cleared here.
                    Dispatcher.Call(c, m, c.V0);

                    // or $a0, $zero, $s1
                    c.A0 = c.S1;

                    // jal DestroyEntity_lib
                    c.RA = 0x801C9858u;
                    DestroyEntity_lib(c, m);
                    break;

                // Any other step value does nothing this frame.
                default:
                    break;

            }

            // lw $ra, $20($sp)
            c.RA = mem.ReadU32(c.SP + 0x20u);

            // lw $s1, $1C($sp)
            c.S1 = mem.ReadU32(c.SP + 0x1Cu);

            // lw $s0, $18($sp)
            c.S0 = mem.ReadU32(c.SP + 0x18u);

            // jr $ra
            // addiu $sp, $sp, $28
            c.SP += 0x28;

        }
    }
}
