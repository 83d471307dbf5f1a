using C = ZalriVel.Runtime.Context.CpuContext;
using M = ZalriVel.Runtime.Memory.IMemory;
using P = ZalriVel.Runtime.Memory.PSMemory;
using D = ZalriVel.Runtime.Dispatch.Dispatcher;
using System.Runtime.CompilerServices;


namespace Recompiled {
    public static partial class SoTN_te2 {
        /// <summary>
        /// Per-frame handler for one stage entity, whose address comes in A0 and stays in S1
        /// throughout. The halfword at +0x2C picks the step: 0 runs setup, 1 runs the update, and
        /// any other value only restores the saved registers and returns. The 0x38-byte frame saves
        /// RA, S0 and S1, which the shared exit reloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801C9C54_te2(C c, M m) {
            var a = (P)m;
            // addiu       $sp, $sp, -0x38
            c.SP = c.SP -56u;
            // sw          $s1, 0x2c($sp)
            a.WriteU32(c.SP +44u, c.S1);
            // or          $s1, $a0, $zero
            c.S1 = c.A0;
            // sw          $ra, 0x30($sp)
            a.WriteU32(c.SP +48u, c.RA);
            // sw          $s0, 0x28($sp)
            a.WriteU32(c.SP +40u, c.S0);
            // lhu         $v1, 0x2c($s1)
            c.V1 = a.ReadU16(c.S1 +44u);
            // beq         $v1, $zero, L_801C9C88
            if (c.V1 == 0u) {
                // ori         $v0, $zero, 0x1
                c.V0 = 1u;
            } else {
                // ori         $v0, $zero, 0x1
                c.V0 = 1u;
                // bne         $v1, $v0, L_801C9E6C
                if (c.V1 != c.V0) {
                    goto L_801C9E6C;
                }
                // j           L_801C9D70
                goto L_801C9D70;
            }
            // L_801C9C88:
            // lui         $a0, 0x8018
            c.A0 = 2149056512u;
            // addiu       $a0, $a0, 0x8ec
            c.A0 = c.A0 + 2284u;
            // jal         TE2_InitializeEntity
            c.RA = 0x801C9C98u;
            // A0 carries the fixed address 0x801808EC here, not the entity; the entity stays in
            // S1.
            TE2_InitializeEntity(c, m);
            // addiu       $a0, $zero, 0x2
            c.A0 = 2u;
            // lui         $v0, 0x8004
            c.V0 = 2147745792u;
            // lw          $v0, -0x394c($v0)
            c.V0 = a.ReadU32(c.V0 -14668u);
            // addiu       $a1, $zero, 0x1
            c.A1 = 1u;
            // jalr        $v0
            c.RA = 0x801C9CB0u;
            // Calls through the function pointer stored at 0x8003C6B4 with A0 = 2 and A1 = 1. Only
            // the low 16 bits of the result count, sign-extended, so 0xFFFF equals -1 and ends
            // setup before +0x64, +0x3C, +0x7C or +0x34 are written. Any other result n becomes
            // the part address 0x80086A9C + 52n, built from shifts and adds as ((n*3)*4 + n)*4.
            // For example, n = 2 gives 0x80086A9C + 104. The value n itself is kept at +0x64.
            D.Call(c, m, c.V0);
            // sll         $v0, $v0, 16
            c.V0 = c.V0 << 16;
            // sra         $a0, $v0, 16
            c.A0 = (uint)((int)c.V0 >> 16);
            // addiu       $v0, $zero, -0x1
            c.V0 = 4294967295u;
            // beq         $a0, $v0, L_801C9E6C
            if (c.A0 == c.V0) {
                // sll         $v0, $a0, 1
                c.V0 = c.A0 << 1;
                goto L_801C9E6C;
            }
            // sll         $v0, $a0, 1
            c.V0 = c.A0 << 1;
            // addu        $v0, $v0, $a0
            c.V0 = c.V0+ c.A0;
            // sll         $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // addu        $v0, $v0, $a0
            c.V0 = c.V0+ c.A0;
            // sll         $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // lui         $v1, 0x8008
            c.V1 = 2148007936u;
            // addiu       $v1, $v1, 0x6a9c
            c.V1 = c.V1 + 27292u;
            // addu        $s0, $v0, $v1
            c.S0 = c.V0+ c.V1;
            // lw          $v0, 0x34($s1)
            c.V0 = a.ReadU32(c.S1 +52u);
            // lui         $v1, 0x80
            c.V1 = 8388608u;
            // sw          $a0, 0x64($s1)
            a.WriteU32(c.S1 +100u, c.A0);
            // sh          $zero, 0x3c($s1)
            a.WriteU16(c.S1 +60u, (ushort)(0));
            // sw          $s0, 0x7c($s1)
            a.WriteU32(c.S1 +124u, c.S0);
            // or          $v0, $v0, $v1
            c.V0 = c.V0| c.V1;
            // beq         $s0, $zero, L_801C9E6C
            if (c.S0 == 0u) {
                // sw          $v0, 0x34($s1)
                a.WriteU32(c.S1 +52u, c.V0);
                // Reached only when the computed part address is zero. The 0x800000 bit is still
                // ORed into +0x34 on this path, since that store happens on both paths, but no
                // part is written.
                goto L_801C9E6C;
            }
            // sw          $v0, 0x34($s1)
            a.WriteU32(c.S1 +52u, c.V0);
            // addiu       $a0, $zero, 0x40
            c.A0 = 64u;
            // addiu       $a2, $zero, 0xff
            c.A2 = 255u;
            // addiu       $a1, $zero, 0x10
            c.A1 = 16u;
            // Walks the part chain from the computed address, following the word at +0 of each
            // part until it reads zero. The zero check just above guarantees the first part is
            // non-zero, and the loop always runs at least once. Each part gets the entity's X
            // (+0x2) in +0x8 and +0x14 and its Y (+0x6) in +0xA and +0x16. It also gets the bytes
            // 0x40, 0x40 and 0xFF at +4..+6, zero at +0x10 and +0x11, and 0x10 at +0x12. Bits 0x37
            // are ORed into +0x32, and the entity's +0x24 plus one goes to +0x26. A chain that
            // loops back on itself never ends.
            do {
                // Poll runs once per part, before that part is written.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // L_801C9D0C:
                // lhu         $v0, 0x2($s1)
                c.V0 = a.ReadU16(c.S1 +2u);
                // sh          $v0, 0x14($s0)
                a.WriteU16(c.S0 +20u, (ushort)(c.V0));
                // sh          $v0, 0x8($s0)
                a.WriteU16(c.S0 +8u, (ushort)(c.V0));
                // lhu         $v0, 0x6($s1)
                c.V0 = a.ReadU16(c.S1 +6u);
                // sb          $a0, 0x4($s0)
                a.WriteU8(c.S0 +4u, (byte)(c.A0));
                // sb          $zero, 0x10($s0)
                a.WriteU8(c.S0 +16u, (byte)(0));
                // sb          $a0, 0x5($s0)
                a.WriteU8(c.S0 +5u, (byte)(c.A0));
                // sb          $zero, 0x11($s0)
                a.WriteU8(c.S0 +17u, (byte)(0));
                // sb          $a2, 0x6($s0)
                a.WriteU8(c.S0 +6u, (byte)(c.A2));
                // sb          $a1, 0x12($s0)
                a.WriteU8(c.S0 +18u, (byte)(c.A1));
                // sh          $v0, 0x16($s0)
                a.WriteU16(c.S0 +22u, (ushort)(c.V0));
                // sh          $v0, 0xa($s0)
                a.WriteU16(c.S0 +10u, (ushort)(c.V0));
                // lhu         $v0, 0x32($s0)
                c.V0 = a.ReadU16(c.S0 +50u);
                // lhu         $v1, 0x24($s1)
                c.V1 = a.ReadU16(c.S1 +36u);
                // ori         $v0, $v0, 0x37
                c.V0 = c.V0| 55u;
                // addiu       $v1, $v1, 0x1
                c.V1 = c.V1 + 1u;
                // sh          $v0, 0x32($s0)
                a.WriteU16(c.S0 +50u, (ushort)(c.V0));
                // sh          $v1, 0x26($s0)
                a.WriteU16(c.S0 +38u, (ushort)(c.V1));
                // lw          $s0, 0x0($s0)
                c.S0 = a.ReadU32(c.S0 +0u);
                // bne         $s0, $zero, L_801C9D0C
            } while (c.S0 != 0u);
            // j           L_801C9E6C
            goto L_801C9E6C;

            // Update step. It uses only the first part, read from +0x7C; later parts in the chain
            // are not touched here. It expects +0x7C to still hold the address stored by setup,
            // because it dereferences that address without a zero check.
            L_801C9D70:
            // lw          $s0, 0x7c($s1)
            c.S0 = a.ReadU32(c.S1 +124u);
            // lui         $a0, 0x8018
            c.A0 = 2149056512u;
            // addiu       $a0, $a0, 0x178c
            c.A0 = c.A0 + 6028u;
            // or          $a1, $zero, $zero
            c.A1 = 0u;
            // jal         TE2_CheckColliderOffsets
            c.RA = 0x801C9D84u;
            // TE2_CheckColliderOffsets gets the fixed address 0x8018178C in A0 and 0 in A1, and
            // only the low byte of its result decides the branch. If that byte is non-zero, the
            // entity does not move this frame and the first part's +0x16 goes up by 2. If it is
            // zero, the entity falls: the velocity word at +0xC grows by 0x400 per frame and is
            // added to the word at +0x4. On this little-endian target the upper half of that word
            // is the Y halfword at +0x6. From rest, three frames give velocities 0x400, 0x800 and
            // 0xC00, so the Y word advances by 0x1800. Still on the fall path, the part's +0x16
            // may trail its +0xA (both signed) by at most 8. With +0xA = 100 and +0x16 = 90, the
            // gap is 10, which is 9 or more, so +0x16 becomes 92. +0xA still holds last frame's Y
            // here because it is refreshed only after this.
            TE2_CheckColliderOffsets(c, m);
            // andi        $v0, $v0, 0xff
            c.V0 = c.V0 & 255u;
            // beq         $v0, $zero, L_801C9DE0
            if (c.V0 != 0u) {
                // lhu         $v0, 0x16($s0)
                c.V0 = a.ReadU16(c.S0 +22u);
                // addiu       $v0, $v0, 0x2
                c.V0 = c.V0 + 2u;
                // sh          $v0, 0x16($s0)
                a.WriteU16(c.S0 +22u, (ushort)(c.V0));
                // lhu         $v0, 0x2e($s1)
                c.V0 = a.ReadU16(c.S1 +46u);
                // bne         $v0, $zero, L_801C9E18
                if (c.V0 != 0u) {
                    // or          $a0, $s1, $zero
                    c.A0 = c.S1;
                } else {
                    // or          $a0, $s1, $zero
                    c.A0 = c.S1;
                    // ori         $a1, $zero, 0x1
                    c.A1 = 1u;
                    // ori         $v0, $zero, 0x3
                    c.V0 = 3u;
                    // ori         $a2, $zero, 0x2
                    c.A2 = 2u;
                    // or          $a3, $zero, $zero
                    c.A3 = 0u;
                    // sw          $zero, 0x10($sp)
                    a.WriteU32(c.SP +16u, 0u);
                    // sw          $v0, 0x14($sp)
                    a.WriteU32(c.SP +20u, c.V0);
                    // sw          $zero, 0x18($sp)
                    a.WriteU32(c.SP +24u, 0u);
                    // jal         TE2_EntityExplosionVariantsSpawner
                    c.RA = 0x801C9DD0u;
                    // The first four arguments travel in A0–A3 (entity, 1, 2, 0) and the fifth to
                    // seventh at SP+0x10, 0x14 and 0x18 (0, 3, 0), as the MIPS calling convention
                    // places them. Writing 1 to +0x2E afterwards limits this spawn to once while
                    // +0x2E stays non-zero.
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    // ori         $v0, $zero, 0x1
                    c.V0 = 1u;
                    // sh          $v0, 0x2e($s1)
                    a.WriteU16(c.S1 +46u, (ushort)(c.V0));
                }
            } else {
                // L_801C9DE0:
                // lw          $v0, 0xc($s1)
                c.V0 = a.ReadU32(c.S1 +12u);
                // lw          $v1, 0x4($s1)
                c.V1 = a.ReadU32(c.S1 +4u);
                // addiu       $v0, $v0, 0x400
                c.V0 = c.V0 + 1024u;
                // addu        $v1, $v1, $v0
                c.V1 = c.V1+ c.V0;
                // sw          $v0, 0xc($s1)
                a.WriteU32(c.S1 +12u, c.V0);
                // sw          $v1, 0x4($s1)
                a.WriteU32(c.S1 +4u, c.V1);
                // lh          $v0, 0xa($s0)
                c.V0 = (uint)(short)a.ReadU16(c.S0 +10u);
                // lh          $v1, 0x16($s0)
                c.V1 = (uint)(short)a.ReadU16(c.S0 +22u);
                // or          $a0, $v0, $zero
                c.A0 = c.V0;
                // subu        $v0, $v0, $v1
                c.V0 = c.V0- c.V1;
                // slti        $v0, $v0, 0x9
                c.V0 = ((int)c.V0 < 9 ? 1u : 0);
                // bne         $v0, $zero, L_801C9E18
                if (c.V0 != 0u) {
                    // addiu       $v0, $a0, -0x8
                    c.V0 = c.A0 -8u;
                } else {
                    // addiu       $v0, $a0, -0x8
                    c.V0 = c.A0 -8u;
                    // sh          $v0, 0x16($s0)
                    a.WriteU16(c.S0 +22u, (ushort)(c.V0));
                }
            }
            // L_801C9E18:
            // lhu         $v0, 0x2($s1)
            c.V0 = a.ReadU16(c.S1 +2u);
            // lh          $v1, 0x16($s0)
            c.V1 = (uint)(short)a.ReadU16(c.S0 +22u);
            // sh          $v0, 0x8($s0)
            a.WriteU16(c.S0 +8u, (ushort)(c.V0));
            // lhu         $v0, 0x2($s1)
            c.V0 = a.ReadU16(c.S1 +2u);
            // sh          $v0, 0x14($s0)
            a.WriteU16(c.S0 +20u, (ushort)(c.V0));
            // lhu         $v0, 0x6($s1)
            c.V0 = a.ReadU16(c.S1 +6u);
            // sh          $v0, 0xa($s0)
            a.WriteU16(c.S0 +10u, (ushort)(c.V0));
            // sll         $v0, $v0, 16
            c.V0 = c.V0 << 16;
            // sra         $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);
            // slt         $v0, $v0, $v1
            c.V0 = ((int)c.V0< (int)c.V1 ? 1u : 0);
            // beq         $v0, $zero, L_801C9E6C
            if (c.V0 != 0u) {
                // lw          $a0, 0x64($s1)
                c.A0 = a.ReadU32(c.S1 +100u);
                // lui         $v0, 0x8004
                c.V0 = 2147745792u;
                // lw          $v0, -0x3950($v0)
                c.V0 = a.ReadU32(c.V0 -14672u);
                // jalr        $v0
                c.RA = 0x801C9E64u;
                // Removal happens once the entity's signed Y at +0x6 is smaller than the first
                // part's +0x16. On the blocked path Y stays fixed while +0x16 climbs by 2. With Y
                // = 200 and +0x16 at 190, removal comes on the sixth blocked frame, when +0x16
                // reaches 202. The index saved at +0x64 during setup is passed to the pointer at
                // 0x8003C6B0 first, and only then is the entity handed to TE2_DestroyEntity.
                D.Call(c, m, c.V0);
                // or          $a0, $s1, $zero
                c.A0 = c.S1;
                // jal         TE2_DestroyEntity
                c.RA = 0x801C9E6Cu;
                TE2_DestroyEntity(c, m);
            }

            // Shared exit for every step, including the early returns and unknown step values.
            L_801C9E6C:
            // lw          $ra, 0x30($sp)
            c.RA = a.ReadU32(c.SP +48u);
            // lw          $s1, 0x2c($sp)
            c.S1 = a.ReadU32(c.SP +44u);
            // lw          $s0, 0x28($sp)
            c.S0 = a.ReadU32(c.SP +40u);
            // jr          $ra
            // addiu       $sp, $sp, 0x38
            c.SP = c.SP +56u;
        }
        /// <summary>
        /// The halfwords at A0+0 and A0+2 are only X and Y offsets for the probe point. The entity
        /// that moves is the one whose address is stored at 0x8006C26C. V0 returns 1 only when that
        /// entity touched the map and its halved, reversed Y velocity is greater than -0x10000;
        /// otherwise it returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void TE2_UnkCollisionFunc5(C c, M m) {
            var a = (P)m;
            // addiu       $sp, $sp, -0x40
            c.SP = c.SP -64u;
            // sw          $s0, 0x38($sp)
            a.WriteU32(c.SP +56u, c.S0);
            // sw          $ra, 0x3c($sp)
            a.WriteU32(c.SP +60u, c.RA);
            // or          $s0, $a0, $zero
            c.S0 = c.A0;
            // jal         TE2_FallEntity
            c.RA = 0x801C9E98u;
            // Runs before the velocity words are added to the position: X word +0 gains +8 and Y
            // word +4 gains +0xC. If +0xC is negative, the function returns 0 without probing.
            TE2_FallEntity(c, m);
            // lui         $a1, 0x8007
            c.A1 = 2147942400u;
            // lw          $a1, -0x3d94($a1)
            c.A1 = a.ReadU32(c.A1 -15764u);
            // lw          $v0, 0x0($a1)
            c.V0 = a.ReadU32(c.A1 +0u);
            // lw          $v1, 0x8($a1)
            c.V1 = a.ReadU32(c.A1 +8u);
            // addu        $v0, $v0, $v1
            c.V0 = c.V0+ c.V1;
            // sw          $v0, 0x0($a1)
            a.WriteU32(c.A1 +0u, c.V0);
            // lw          $v0, 0x4($a1)
            c.V0 = a.ReadU32(c.A1 +4u);
            // lw          $v1, 0xc($a1)
            c.V1 = a.ReadU32(c.A1 +12u);
            // lw          $a0, 0xc($a1)
            c.A0 = a.ReadU32(c.A1 +12u);
            // addu        $v0, $v0, $v1
            c.V0 = c.V0+ c.V1;
            // bltz        $a0, L_801C9F68
            if ((int)c.A0 < 0) {
                // sw          $v0, 0x4($a1)
                a.WriteU32(c.A1 +4u, c.V0);
            } else {
                // sw          $v0, 0x4($a1)
                a.WriteU32(c.A1 +4u, c.V0);
                // addiu       $a2, $sp, 0x10
                c.A2 = c.SP +16u;
                // or          $a3, $zero, $zero
                c.A3 = 0u;
                // lhu         $a0, 0x2($a1)
                c.A0 = a.ReadU16(c.A1 +2u);
                // lhu         $a1, 0x6($a1)
                c.A1 = a.ReadU16(c.A1 +6u);
                // lhu         $v0, 0x0($s0)
                c.V0 = a.ReadU16(c.S0 +0u);
                // lhu         $v1, 0x2($s0)
                c.V1 = a.ReadU16(c.S0 +2u);
                // addu        $a0, $a0, $v0
                c.A0 = c.A0+ c.V0;
                // addu        $a1, $a1, $v1
                c.A1 = c.A1+ c.V1;
                // sll         $a0, $a0, 16
                c.A0 = c.A0 << 16;
                // sll         $a1, $a1, 16
                c.A1 = c.A1 << 16;
                // sra         $a0, $a0, 16
                c.A0 = (uint)((int)c.A0 >> 16);
                // lui         $v0, 0x8004
                c.V0 = 2147745792u;
                // lw          $v0, -0x3948($v0)
                c.V0 = a.ReadU32(c.V0 -14664u);
                // sra         $a1, $a1, 16
                c.A1 = (uint)((int)c.A1 >> 16);
                // jalr        $v0
                c.RA = 0x801C9F10u;
                // The probe point is each integer half (+0x2, +0x6) plus its offset, cut to 16
                // bits and sign-extended, so 0x7FFF + 1 wraps to -32768. The pointer at 0x8003C6B8
                // fills the buffer at SP+0x10, and only bit 0 of its first word is tested.
                D.Call(c, m, c.V0);
                // lw          $v0, 0x10($sp)
                c.V0 = a.ReadU32(c.SP +16u);
                // andi        $v0, $v0, 0x1
                c.V0 = c.V0 & 1u;
                // beq         $v0, $zero, L_801C9F6C
                if (c.V0 == 0u) {
                    // or          $v0, $zero, $zero
                    c.V0 = 0u;
                    // With bit 0 clear, the function returns 0 and leaves the velocity alone. With
                    // bit 0 set, Y's integer half moves by the halfword at buffer offset 0x18. The
                    // Y velocity then becomes minus half of itself, rounded toward zero because
                    // the sign bit is added before the arithmetic shift: 3 becomes (-3 + 1) >> 1 =
                    // -1.
                    goto L_801C9F6C;
                }
                // or          $v0, $zero, $zero
                c.V0 = 0u;
                // lui         $a0, 0x8007
                c.A0 = 2147942400u;
                // lw          $a0, -0x3d94($a0)
                c.A0 = a.ReadU32(c.A0 -15764u);
                // lhu         $a1, 0x28($sp)
                c.A1 = a.ReadU16(c.SP +40u);
                // lhu         $v0, 0x6($a0)
                c.V0 = a.ReadU16(c.A0 +6u);
                // lw          $v1, 0xc($a0)
                c.V1 = a.ReadU32(c.A0 +12u);
                // addu        $v0, $v0, $a1
                c.V0 = c.V0+ c.A1;
                // subu        $v1, $zero, $v1
                c.V1 = 0u- c.V1;
                // sh          $v0, 0x6($a0)
                a.WriteU16(c.A0 +6u, (ushort)(c.V0));
                // srl         $v0, $v1, 31
                c.V0 = c.V1 >> 31;
                // addu        $v1, $v1, $v0
                c.V1 = c.V1+ c.V0;
                // sra         $v1, $v1, 1
                c.V1 = (uint)((int)c.V1 >> 1);
                // lui         $v0, 0xffff
                c.V0 = 4294901760u;
                // slt         $v0, $v0, $v1
                c.V0 = ((int)c.V0< (int)c.V1 ? 1u : 0);
                // beq         $v0, $zero, L_801C9F68
                if (c.V0 == 0u) {
                    // sw          $v1, 0xc($a0)
                    a.WriteU32(c.A0 +12u, c.V1);
                } else {
                    // sw          $v1, 0xc($a0)
                    a.WriteU32(c.A0 +12u, c.V1);
                    // ori         $v0, $zero, 0x1
                    c.V0 = 1u;
                    // j           L_801C9F6C
                    goto L_801C9F6C;
                }
            }
            // L_801C9F68:
            // or          $v0, $zero, $zero
            c.V0 = 0u;

            // Worked bounce: a velocity of 0x18000 becomes -0xC000, which is greater than
            // -0x10000, so 1 is returned. A velocity of 0x30000 becomes -0x18000, so 0 is
            // returned. The new velocity is stored in both cases.
            L_801C9F6C:
            // lw          $ra, 0x3c($sp)
            c.RA = a.ReadU32(c.SP +60u);
            // lw          $s0, 0x38($sp)
            c.S0 = a.ReadU32(c.SP +56u);
            // jr          $ra
            // addiu       $sp, $sp, 0x40
            c.SP = c.SP +64u;
        }
        /// <summary>
        /// Moves the entity whose address is stored at 0x8006C26C by 3 in the direction given by
        /// the low two bits of A0 (0: +Y, 1: -Y, 2: +X, 3: -X), so 5 acts like 1. It probes the map
        /// and returns a byte. Bits 0–1 hold the resulting direction; 0x04, 0x08 or 0x0C and 0x10
        /// or 0x20 come from the probe flags; 0x40 or 0x80 comes from the turn taken. These fields
        /// never overlap, so the final sum equals an OR.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void TE2_UnkCollisionFunc4(C c, M m) {
            var a = (P)m;
            // addiu       $sp, $sp, -0x58
            c.SP = c.SP -88u;
            // sw          $s0, 0x38($sp)
            a.WriteU32(c.SP +56u, c.S0);
            // or          $s0, $a0, $zero
            c.S0 = c.A0;
            // sw          $ra, 0x50($sp)
            a.WriteU32(c.SP +80u, c.RA);
            // sw          $s5, 0x4c($sp)
            a.WriteU32(c.SP +76u, c.S5);
            // sw          $s4, 0x48($sp)
            a.WriteU32(c.SP +72u, c.S4);
            // sw          $s3, 0x44($sp)
            a.WriteU32(c.SP +68u, c.S3);
            // sw          $s2, 0x40($sp)
            a.WriteU32(c.SP +64u, c.S2);
            // sw          $s1, 0x3c($sp)
            a.WriteU32(c.SP +60u, c.S1);
            // jal         0x801C610C
            c.RA = 0x801C9FA8u;
            // The direction is copied into S0 before this call because a callee may overwrite
            // argument registers, while saved registers survive it. S1, S2, S4 and S5 then start
            // at zero, so any field a path does not set adds nothing to the result.
            func_801C610C(c, m);
            // or          $s2, $zero, $zero
            c.S2 = 0u;
            // or          $s4, $zero, $zero
            c.S4 = 0u;
            // or          $s5, $zero, $zero
            c.S5 = 0u;
            // andi        $s0, $s0, 0x3
            c.S0 = c.S0 & 3u;
            // andi        $v1, $s0, 0xff
            c.V1 = c.S0 & 255u;
            // ori         $v0, $zero, 0x1
            c.V0 = 1u;
            // beq         $v1, $v0, L_801CA108
            if (c.V1 == c.V0) {
                // or          $s1, $zero, $zero
                c.S1 = 0u;
            } else {
                // or          $s1, $zero, $zero
                c.S1 = 0u;
                // slti        $v0, $v1, 0x2
                c.V0 = ((int)c.V1 < 2 ? 1u : 0);
                // beq         $v0, $zero, L_801C9FE4
                if (c.V0 != 0u) {
                    // beq         $v1, $zero, L_801CA000
                    if (c.V1 == 0u) {
                        // addiu       $a2, $sp, 0x10
                        c.A2 = c.SP +16u;
                        goto L_801CA000;
                    }
                    // addiu       $a2, $sp, 0x10
                    c.A2 = c.SP +16u;
                    // andi        $v0, $s1, 0x8000
                    c.V0 = c.S1 & 32768u;
                    // j           L_801CA490
                    goto L_801CA490;
                }
                // L_801C9FE4:
                // ori         $v0, $zero, 0x2
                c.V0 = 2u;
                // beq         $v1, $v0, L_801CA248
                if (c.V1 == c.V0) {
                    // ori         $v0, $zero, 0x3
                    c.V0 = 3u;
                    goto L_801CA248;
                }
                // ori         $v0, $zero, 0x3
                c.V0 = 3u;
                // beq         $v1, $v0, L_801CA354
                if (c.V1 == c.V0) {
                    // addiu       $a2, $sp, 0x10
                    c.A2 = c.SP +16u;
                    goto L_801CA354;
                }
                // addiu       $a2, $sp, 0x10
                c.A2 = c.SP +16u;
                // andi        $v0, $s1, 0x8000
                c.V0 = c.S1 & 32768u;
                // j           L_801CA490
                goto L_801CA490;

                // Direction 0 stores Y + 3 and probes there. On a hit the flags come from the
                // probe, Y moves by buffer offset 0x18, and a second probe at Y - 4 tests bit 1.
                // If that bit is set, S2 becomes 0x40, the Y velocity becomes -|X velocity| and
                // the X velocity is cleared; the new direction is 2 if X velocity was positive,
                // otherwise 3. On a miss, S2 becomes 0x80, the X word is reduced by the X
                // velocity, and the Y velocity becomes |X velocity| with X cleared; the new
                // direction is 3 if X velocity was positive, otherwise 2.
                L_801CA000:
                // or          $a3, $zero, $zero
                c.A3 = 0u;
                // lui         $v0, 0x8007
                c.V0 = 2147942400u;
                // lw          $v0, -0x3d94($v0)
                c.V0 = a.ReadU32(c.V0 -15764u);
                // lui         $s3, 0x8004
                c.S3 = 2147745792u;
                // addiu       $s3, $s3, -0x3948
                c.S3 = c.S3 -14664u;
                // lhu         $a1, 0x6($v0)
                c.A1 = a.ReadU16(c.V0 +6u);
                // lh          $a0, 0x2($v0)
                c.A0 = (uint)(short)a.ReadU16(c.V0 +2u);
                // addiu       $a1, $a1, 0x3
                c.A1 = c.A1 + 3u;
                // sh          $a1, 0x6($v0)
                a.WriteU16(c.V0 +6u, (ushort)(c.A1));
                // sll         $a1, $a1, 16
                c.A1 = c.A1 << 16;
                // lw          $v0, 0x0($s3)
                c.V0 = a.ReadU32(c.S3 +0u);
                // sra         $a1, $a1, 16
                c.A1 = (uint)((int)c.A1 >> 16);
                // jalr        $v0
                c.RA = 0x801CA038u;
                // The first probe counts as a hit when the whole first buffer word is non-zero.
                // Only its low halfword is kept as the flags in S1.
                D.Call(c, m, c.V0);
                // lw          $v0, 0x10($sp)
                c.V0 = a.ReadU32(c.SP +16u);
                // beq         $v0, $zero, L_801CA0CC
                if (c.V0 == 0u) {
                    // addiu       $a2, $sp, 0x10
                    c.A2 = c.SP +16u;
                } else {
                    // addiu       $a2, $sp, 0x10
                    c.A2 = c.SP +16u;
                    // or          $a3, $zero, $zero
                    c.A3 = 0u;
                    // lui         $v0, 0x8007
                    c.V0 = 2147942400u;
                    // lw          $v0, -0x3d94($v0)
                    c.V0 = a.ReadU32(c.V0 -15764u);
                    // lhu         $s1, 0x10($sp)
                    c.S1 = a.ReadU16(c.SP +16u);
                    // lhu         $v1, 0x28($sp)
                    c.V1 = a.ReadU16(c.SP +40u);
                    // lhu         $a1, 0x6($v0)
                    c.A1 = a.ReadU16(c.V0 +6u);
                    // lh          $a0, 0x2($v0)
                    c.A0 = (uint)(short)a.ReadU16(c.V0 +2u);
                    // addu        $a1, $a1, $v1
                    c.A1 = c.A1+ c.V1;
                    // sh          $a1, 0x6($v0)
                    a.WriteU16(c.V0 +6u, (ushort)(c.A1));
                    // addiu       $a1, $a1, -0x4
                    c.A1 = c.A1 -4u;
                    // sll         $a1, $a1, 16
                    c.A1 = c.A1 << 16;
                    // lw          $v0, 0x0($s3)
                    c.V0 = a.ReadU32(c.S3 +0u);
                    // sra         $a1, $a1, 16
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // jalr        $v0
                    c.RA = 0x801CA084u;
                    // The second probe uses Y - 4, but the stored Y keeps the snapped value
                    // without the -4.
                    D.Call(c, m, c.V0);
                    // lw          $v0, 0x10($sp)
                    c.V0 = a.ReadU32(c.SP +16u);
                    // andi        $v0, $v0, 0x2
                    c.V0 = c.V0 & 2u;
                    // beq         $v0, $zero, L_801CA490
                    if (c.V0 == 0u) {
                        // andi        $v0, $s1, 0x8000
                        c.V0 = c.S1 & 32768u;
                        // With bit 1 clear, the direction stays as passed in, S2 stays 0 and
                        // neither velocity changes. Only the flags from the first probe reach the
                        // result.
                        goto L_801CA490;
                    }
                    // andi        $v0, $s1, 0x8000
                    c.V0 = c.S1 & 32768u;
                    // lui         $v1, 0x8007
                    c.V1 = 2147942400u;
                    // lw          $v1, -0x3d94($v1)
                    c.V1 = a.ReadU32(c.V1 -15764u);
                    // lw          $v0, 0x8($v1)
                    c.V0 = a.ReadU32(c.V1 +8u);
                    // blez        $v0, L_801CA0BC
                    if ((int)c.V0 <= 0) {
                        // addiu       $s2, $zero, 0x40
                        c.S2 = 64u;
                    } else {
                        // addiu       $s2, $zero, 0x40
                        c.S2 = 64u;
                        // ori         $s0, $zero, 0x2
                        c.S0 = 2u;
                        // j           L_801CA238
                        goto L_801CA238;
                    }
                    // ori         $s0, $zero, 0x3
                    c.S0 = 3u;
                    // subu        $v0, $zero, $v0
                    c.V0 = 0u- c.V0;
                    // sw          $v0, 0x8($v1)
                    a.WriteU32(c.V1 +8u, c.V0);
                    // j           L_801CA228
                    goto L_801CA228;
                }
                // L_801CA0CC:
                // lui         $a0, 0x8007
                c.A0 = 2147942400u;
                // lw          $a0, -0x3d94($a0)
                c.A0 = a.ReadU32(c.A0 -15764u);
                // addiu       $s2, $zero, 0x80
                c.S2 = 128u;
                // lw          $v0, 0x0($a0)
                c.V0 = a.ReadU32(c.A0 +0u);
                // lw          $v1, 0x8($a0)
                c.V1 = a.ReadU32(c.A0 +8u);
                // lw          $a1, 0x8($a0)
                c.A1 = a.ReadU32(c.A0 +8u);
                // subu        $v0, $v0, $v1
                c.V0 = c.V0- c.V1;
                // blez        $a1, L_801CA0F8
                if ((int)c.A1 <= 0) {
                    // sw          $v0, 0x0($a0)
                    a.WriteU32(c.A0 +0u, c.V0);
                } else {
                    // sw          $v0, 0x0($a0)
                    a.WriteU32(c.A0 +0u, c.V0);
                    // ori         $s0, $zero, 0x3
                    c.S0 = 3u;
                    // j           L_801CA1D4
                    goto L_801CA1D4;
                }
                // ori         $s0, $zero, 0x2
                c.S0 = 2u;
                // subu        $v0, $zero, $a1
                c.V0 = 0u- c.A1;
                // sw          $v0, 0x8($a0)
                a.WriteU32(c.A0 +8u, c.V0);
                // j           L_801CA1D4
                goto L_801CA1D4;
            }
            // L_801CA108:
            // addiu       $a2, $sp, 0x10
            c.A2 = c.SP +16u;
            // or          $a3, $zero, $zero
            c.A3 = 0u;
            // lui         $v0, 0x8007
            c.V0 = 2147942400u;
            // lw          $v0, -0x3d94($v0)
            c.V0 = a.ReadU32(c.V0 -15764u);
            // lui         $s3, 0x8004
            c.S3 = 2147745792u;
            // addiu       $s3, $s3, -0x3948
            c.S3 = c.S3 -14664u;
            // lhu         $a1, 0x6($v0)
            c.A1 = a.ReadU16(c.V0 +6u);
            // lh          $a0, 0x2($v0)
            c.A0 = (uint)(short)a.ReadU16(c.V0 +2u);
            // addiu       $a1, $a1, -0x3
            c.A1 = c.A1 -3u;
            // sh          $a1, 0x6($v0)
            a.WriteU16(c.V0 +6u, (ushort)(c.A1));
            // sll         $a1, $a1, 16
            c.A1 = c.A1 << 16;
            // lw          $v0, 0x0($s3)
            c.V0 = a.ReadU32(c.S3 +0u);
            // sra         $a1, $a1, 16
            c.A1 = (uint)((int)c.A1 >> 16);
            // jalr        $v0
            c.RA = 0x801CA144u;
            // Direction 1 mirrors direction 0. It stores Y - 3 and probes there; a hit moves Y by
            // buffer offset 0x20, and a second probe at Y + 4 tests bit 1. If that bit is set, the
            // Y velocity becomes +|X velocity|, and the new direction is 2 if X velocity was
            // positive, otherwise 3.
            D.Call(c, m, c.V0);
            // lw          $v0, 0x10($sp)
            c.V0 = a.ReadU32(c.SP +16u);
            // beq         $v0, $zero, L_801CA1F0
            if (c.V0 == 0u) {
                // addiu       $a2, $sp, 0x10
                c.A2 = c.SP +16u;
                // On a miss, S1 stays 0, so no flag field is set in the result.
                goto L_801CA1F0;
            }
            // addiu       $a2, $sp, 0x10
            c.A2 = c.SP +16u;
            // or          $a3, $zero, $zero
            c.A3 = 0u;
            // lui         $v0, 0x8007
            c.V0 = 2147942400u;
            // lw          $v0, -0x3d94($v0)
            c.V0 = a.ReadU32(c.V0 -15764u);
            // lhu         $s1, 0x10($sp)
            c.S1 = a.ReadU16(c.SP +16u);
            // lhu         $v1, 0x30($sp)
            c.V1 = a.ReadU16(c.SP +48u);
            // lhu         $a1, 0x6($v0)
            c.A1 = a.ReadU16(c.V0 +6u);
            // lh          $a0, 0x2($v0)
            c.A0 = (uint)(short)a.ReadU16(c.V0 +2u);
            // addu        $a1, $a1, $v1
            c.A1 = c.A1+ c.V1;
            // sh          $a1, 0x6($v0)
            a.WriteU16(c.V0 +6u, (ushort)(c.A1));
            // addiu       $a1, $a1, 0x4
            c.A1 = c.A1 + 4u;
            // sll         $a1, $a1, 16
            c.A1 = c.A1 << 16;
            // lw          $v0, 0x0($s3)
            c.V0 = a.ReadU32(c.S3 +0u);
            // sra         $a1, $a1, 16
            c.A1 = (uint)((int)c.A1 >> 16);
            // jalr        $v0
            c.RA = 0x801CA190u;
            D.Call(c, m, c.V0);
            // lw          $v0, 0x10($sp)
            c.V0 = a.ReadU32(c.SP +16u);
            // andi        $v0, $v0, 0x2
            c.V0 = c.V0 & 2u;
            // beq         $v0, $zero, L_801CA490
            if (c.V0 == 0u) {
                // andi        $v0, $s1, 0x8000
                c.V0 = c.S1 & 32768u;
                // With bit 1 clear, the direction, S2 and both velocities are unchanged.
                goto L_801CA490;
            }
            // andi        $v0, $s1, 0x8000
            c.V0 = c.S1 & 32768u;
            // lui         $v1, 0x8007
            c.V1 = 2147942400u;
            // lw          $v1, -0x3d94($v1)
            c.V1 = a.ReadU32(c.V1 -15764u);
            // lw          $v0, 0x8($v1)
            c.V0 = a.ReadU32(c.V1 +8u);
            // blez        $v0, L_801CA1C8
            if ((int)c.V0 <= 0) {
                // addiu       $s2, $zero, 0x40
                c.S2 = 64u;
            } else {
                // addiu       $s2, $zero, 0x40
                c.S2 = 64u;
                // ori         $s0, $zero, 0x2
                c.S0 = 2u;
                // j           L_801CA1D4
                goto L_801CA1D4;
            }
            // ori         $s0, $zero, 0x3
            c.S0 = 3u;
            // subu        $v0, $zero, $v0
            c.V0 = 0u- c.V0;
            // sw          $v0, 0x8($v1)
            a.WriteU32(c.V1 +8u, c.V0);

            // The Y velocity takes the X velocity as it stands after any negation above, and the X
            // velocity is cleared. This yields +|old X velocity|. For example, an X velocity of
            // -0x8000 is negated to 0x8000 and lands in Y as 0x8000.
            L_801CA1D4:
            // lui         $v0, 0x8007
            c.V0 = 2147942400u;
            // lw          $v0, -0x3d94($v0)
            c.V0 = a.ReadU32(c.V0 -15764u);
            // lw          $v1, 0x8($v0)
            c.V1 = a.ReadU32(c.V0 +8u);
            // sw          $zero, 0x8($v0)
            a.WriteU32(c.V0 +8u, 0u);
            // sw          $v1, 0xc($v0)
            a.WriteU32(c.V0 +12u, c.V1);
            // j           L_801CA48C
            goto L_801CA48C;

            // Direction 1 miss: S2 becomes 0x80 and the X word is reduced by the X velocity. The Y
            // velocity then becomes -|X velocity|, and the new direction is 3 if X velocity was
            // positive, otherwise 2.
            L_801CA1F0:
            // lui         $a0, 0x8007
            c.A0 = 2147942400u;
            // lw          $a0, -0x3d94($a0)
            c.A0 = a.ReadU32(c.A0 -15764u);
            // addiu       $s2, $zero, 0x80
            c.S2 = 128u;
            // lw          $v0, 0x0($a0)
            c.V0 = a.ReadU32(c.A0 +0u);
            // lw          $v1, 0x8($a0)
            c.V1 = a.ReadU32(c.A0 +8u);
            // lw          $a1, 0x8($a0)
            c.A1 = a.ReadU32(c.A0 +8u);
            // subu        $v0, $v0, $v1
            c.V0 = c.V0- c.V1;
            // blez        $a1, L_801CA21C
            if ((int)c.A1 <= 0) {
                // sw          $v0, 0x0($a0)
                a.WriteU32(c.A0 +0u, c.V0);
            } else {
                // sw          $v0, 0x0($a0)
                a.WriteU32(c.A0 +0u, c.V0);
                // ori         $s0, $zero, 0x3
                c.S0 = 3u;
                // j           L_801CA228
                goto L_801CA228;
            }
            // ori         $s0, $zero, 0x2
            c.S0 = 2u;
            // subu        $v0, $zero, $a1
            c.V0 = 0u- c.A1;
            // sw          $v0, 0x8($a0)
            a.WriteU32(c.A0 +8u, c.V0);

            // Reloads the X velocity after a possible negation, so the next block stores -|old X
            // velocity| into Y.
            L_801CA228:
            // lui         $v1, 0x8007
            c.V1 = 2147942400u;
            // lw          $v1, -0x3d94($v1)
            c.V1 = a.ReadU32(c.V1 -15764u);
            // lw          $v0, 0x8($v1)
            c.V0 = a.ReadU32(c.V1 +8u);

            // Also entered straight from direction 0 with a positive X velocity already in V0 and
            // the entity in V1. The X velocity is cleared before the negated copy goes to Y.
            L_801CA238:
            // sw          $zero, 0x8($v1)
            a.WriteU32(c.V1 +8u, 0u);
            // subu        $v0, $zero, $v0
            c.V0 = 0u- c.V0;
            // sw          $v0, 0xc($v1)
            a.WriteU32(c.V1 +12u, c.V0);
            // j           L_801CA48C
            goto L_801CA48C;

            // Direction 2 stores X + 3 and probes there. A hit moves X by buffer offset 0x14, and
            // a second probe at X - 4 tests bit 0. If that bit is set, S2 becomes 0x40 and the X
            // velocity becomes -|Y velocity|; the new direction is 0 if Y velocity was positive,
            // otherwise 1. A miss sets S2 to 0x80, reduces the Y word by the Y velocity and gives
            // the X velocity +|Y velocity|; the new direction is 1 if Y velocity was positive,
            // otherwise 0.
            L_801CA248:
            // addiu       $a2, $sp, 0x10
            c.A2 = c.SP +16u;
            // or          $a3, $zero, $zero
            c.A3 = 0u;
            // lui         $v0, 0x8007
            c.V0 = 2147942400u;
            // lw          $v0, -0x3d94($v0)
            c.V0 = a.ReadU32(c.V0 -15764u);
            // lui         $s3, 0x8004
            c.S3 = 2147745792u;
            // addiu       $s3, $s3, -0x3948
            c.S3 = c.S3 -14664u;
            // lhu         $a0, 0x2($v0)
            c.A0 = a.ReadU16(c.V0 +2u);
            // lh          $a1, 0x6($v0)
            c.A1 = (uint)(short)a.ReadU16(c.V0 +6u);
            // addiu       $a0, $a0, 0x3
            c.A0 = c.A0 + 3u;
            // sh          $a0, 0x2($v0)
            a.WriteU16(c.V0 +2u, (ushort)(c.A0));
            // sll         $a0, $a0, 16
            c.A0 = c.A0 << 16;
            // lw          $v0, 0x0($s3)
            c.V0 = a.ReadU32(c.S3 +0u);
            // sra         $a0, $a0, 16
            c.A0 = (uint)((int)c.A0 >> 16);
            // jalr        $v0
            c.RA = 0x801CA284u;
            // As on the Y sides, a non-zero first word counts as a hit, and its low halfword
            // becomes the flags.
            D.Call(c, m, c.V0);
            // lw          $v0, 0x10($sp)
            c.V0 = a.ReadU32(c.SP +16u);
            // beq         $v0, $zero, L_801CA318
            if (c.V0 == 0u) {
                // addiu       $a2, $sp, 0x10
                c.A2 = c.SP +16u;
            } else {
                // addiu       $a2, $sp, 0x10
                c.A2 = c.SP +16u;
                // or          $a3, $zero, $zero
                c.A3 = 0u;
                // lui         $v0, 0x8007
                c.V0 = 2147942400u;
                // lw          $v0, -0x3d94($v0)
                c.V0 = a.ReadU32(c.V0 -15764u);
                // lhu         $s1, 0x10($sp)
                c.S1 = a.ReadU16(c.SP +16u);
                // lhu         $v1, 0x24($sp)
                c.V1 = a.ReadU16(c.SP +36u);
                // lhu         $a0, 0x2($v0)
                c.A0 = a.ReadU16(c.V0 +2u);
                // lh          $a1, 0x6($v0)
                c.A1 = (uint)(short)a.ReadU16(c.V0 +6u);
                // addu        $a0, $a0, $v1
                c.A0 = c.A0+ c.V1;
                // sh          $a0, 0x2($v0)
                a.WriteU16(c.V0 +2u, (ushort)(c.A0));
                // addiu       $a0, $a0, -0x4
                c.A0 = c.A0 -4u;
                // sll         $a0, $a0, 16
                c.A0 = c.A0 << 16;
                // lw          $v0, 0x0($s3)
                c.V0 = a.ReadU32(c.S3 +0u);
                // sra         $a0, $a0, 16
                c.A0 = (uint)((int)c.A0 >> 16);
                // jalr        $v0
                c.RA = 0x801CA2D0u;
                // The X sides test bit 0 of the second probe, where the Y sides test bit 1.
                D.Call(c, m, c.V0);
                // lw          $v0, 0x10($sp)
                c.V0 = a.ReadU32(c.SP +16u);
                // andi        $v0, $v0, 0x1
                c.V0 = c.V0 & 1u;
                // beq         $v0, $zero, L_801CA490
                if (c.V0 == 0u) {
                    // andi        $v0, $s1, 0x8000
                    c.V0 = c.S1 & 32768u;
                    // With bit 0 clear, the direction, S2 and both velocities are unchanged.
                    goto L_801CA490;
                }
                // andi        $v0, $s1, 0x8000
                c.V0 = c.S1 & 32768u;
                // lui         $v1, 0x8007
                c.V1 = 2147942400u;
                // lw          $v1, -0x3d94($v1)
                c.V1 = a.ReadU32(c.V1 -15764u);
                // lw          $v0, 0xc($v1)
                c.V0 = a.ReadU32(c.V1 +12u);
                // blez        $v0, L_801CA308
                if ((int)c.V0 <= 0) {
                    // addiu       $s2, $zero, 0x40
                    c.S2 = 64u;
                } else {
                    // addiu       $s2, $zero, 0x40
                    c.S2 = 64u;
                    // or          $s0, $zero, $zero
                    c.S0 = 0u;
                    // j           L_801CA480
                    goto L_801CA480;
                }
                // ori         $s0, $zero, 0x1
                c.S0 = 1u;
                // subu        $v0, $zero, $v0
                c.V0 = 0u- c.V0;
                // sw          $v0, 0xc($v1)
                a.WriteU32(c.V1 +12u, c.V0);
                // j           L_801CA470
                goto L_801CA470;
            }
            // L_801CA318:
            // lui         $a0, 0x8007
            c.A0 = 2147942400u;
            // lw          $a0, -0x3d94($a0)
            c.A0 = a.ReadU32(c.A0 -15764u);
            // addiu       $s2, $zero, 0x80
            c.S2 = 128u;
            // lw          $v0, 0x4($a0)
            c.V0 = a.ReadU32(c.A0 +4u);
            // lw          $v1, 0xc($a0)
            c.V1 = a.ReadU32(c.A0 +12u);
            // lw          $a1, 0xc($a0)
            c.A1 = a.ReadU32(c.A0 +12u);
            // subu        $v0, $v0, $v1
            c.V0 = c.V0- c.V1;
            // blez        $a1, L_801CA344
            if ((int)c.A1 <= 0) {
                // sw          $v0, 0x4($a0)
                a.WriteU32(c.A0 +4u, c.V0);
            } else {
                // sw          $v0, 0x4($a0)
                a.WriteU32(c.A0 +4u, c.V0);
                // ori         $s0, $zero, 0x1
                c.S0 = 1u;
                // j           L_801CA41C
                goto L_801CA41C;
            }
            // or          $s0, $zero, $zero
            c.S0 = 0u;
            // subu        $v0, $zero, $a1
            c.V0 = 0u- c.A1;
            // sw          $v0, 0xc($a0)
            a.WriteU32(c.A0 +12u, c.V0);
            // j           L_801CA41C
            goto L_801CA41C;

            // Direction 3 stores X - 3 and probes there. A hit moves X by buffer offset 0x1C, and
            // a second probe at X + 4 tests bit 0. If that bit is set, the X velocity becomes +|Y
            // velocity|, and the new direction is 0 if Y velocity was positive, otherwise 1. A
            // miss reduces the Y word and gives the X velocity -|Y velocity|, with direction 1 if
            // Y velocity was positive, otherwise 0.
            L_801CA354:
            // or          $a3, $zero, $zero
            c.A3 = 0u;
            // lui         $v0, 0x8007
            c.V0 = 2147942400u;
            // lw          $v0, -0x3d94($v0)
            c.V0 = a.ReadU32(c.V0 -15764u);
            // lui         $s3, 0x8004
            c.S3 = 2147745792u;
            // addiu       $s3, $s3, -0x3948
            c.S3 = c.S3 -14664u;
            // lhu         $a0, 0x2($v0)
            c.A0 = a.ReadU16(c.V0 +2u);
            // lh          $a1, 0x6($v0)
            c.A1 = (uint)(short)a.ReadU16(c.V0 +6u);
            // addiu       $a0, $a0, -0x3
            c.A0 = c.A0 -3u;
            // sh          $a0, 0x2($v0)
            a.WriteU16(c.V0 +2u, (ushort)(c.A0));
            // sll         $a0, $a0, 16
            c.A0 = c.A0 << 16;
            // lw          $v0, 0x0($s3)
            c.V0 = a.ReadU32(c.S3 +0u);
            // sra         $a0, $a0, 16
            c.A0 = (uint)((int)c.A0 >> 16);
            // jalr        $v0
            c.RA = 0x801CA38Cu;
            D.Call(c, m, c.V0);
            // lw          $v0, 0x10($sp)
            c.V0 = a.ReadU32(c.SP +16u);
            // beq         $v0, $zero, L_801CA438
            if (c.V0 == 0u) {
                // addiu       $a2, $sp, 0x10
                c.A2 = c.SP +16u;
                goto L_801CA438;
            }
            // addiu       $a2, $sp, 0x10
            c.A2 = c.SP +16u;
            // or          $a3, $zero, $zero
            c.A3 = 0u;
            // lui         $v0, 0x8007
            c.V0 = 2147942400u;
            // lw          $v0, -0x3d94($v0)
            c.V0 = a.ReadU32(c.V0 -15764u);
            // lhu         $s1, 0x10($sp)
            c.S1 = a.ReadU16(c.SP +16u);
            // lhu         $v1, 0x2c($sp)
            c.V1 = a.ReadU16(c.SP +44u);
            // lhu         $a0, 0x2($v0)
            c.A0 = a.ReadU16(c.V0 +2u);
            // lh          $a1, 0x6($v0)
            c.A1 = (uint)(short)a.ReadU16(c.V0 +6u);
            // addu        $a0, $a0, $v1
            c.A0 = c.A0+ c.V1;
            // sh          $a0, 0x2($v0)
            a.WriteU16(c.V0 +2u, (ushort)(c.A0));
            // addiu       $a0, $a0, 0x4
            c.A0 = c.A0 + 4u;
            // sll         $a0, $a0, 16
            c.A0 = c.A0 << 16;
            // lw          $v0, 0x0($s3)
            c.V0 = a.ReadU32(c.S3 +0u);
            // sra         $a0, $a0, 16
            c.A0 = (uint)((int)c.A0 >> 16);
            // jalr        $v0
            c.RA = 0x801CA3D8u;
            D.Call(c, m, c.V0);
            // lw          $v0, 0x10($sp)
            c.V0 = a.ReadU32(c.SP +16u);
            // andi        $v0, $v0, 0x1
            c.V0 = c.V0 & 1u;
            // beq         $v0, $zero, L_801CA490
            if (c.V0 == 0u) {
                // andi        $v0, $s1, 0x8000
                c.V0 = c.S1 & 32768u;
                // With bit 0 clear, the direction, S2 and both velocities are unchanged.
                goto L_801CA490;
            }
            // andi        $v0, $s1, 0x8000
            c.V0 = c.S1 & 32768u;
            // lui         $v1, 0x8007
            c.V1 = 2147942400u;
            // lw          $v1, -0x3d94($v1)
            c.V1 = a.ReadU32(c.V1 -15764u);
            // lw          $v0, 0xc($v1)
            c.V0 = a.ReadU32(c.V1 +12u);
            // blez        $v0, L_801CA410
            if ((int)c.V0 <= 0) {
                // addiu       $s2, $zero, 0x40
                c.S2 = 64u;
            } else {
                // addiu       $s2, $zero, 0x40
                c.S2 = 64u;
                // or          $s0, $zero, $zero
                c.S0 = 0u;
                // j           L_801CA41C
                goto L_801CA41C;
            }
            // ori         $s0, $zero, 0x1
            c.S0 = 1u;
            // subu        $v0, $zero, $v0
            c.V0 = 0u- c.V0;
            // sw          $v0, 0xc($v1)
            a.WriteU32(c.V1 +12u, c.V0);

            // The X velocity takes the Y velocity as it stands after any negation, and the Y
            // velocity is cleared, giving +|old Y velocity|. This is reached from a direction 2
            // miss and a direction 3 hit.
            L_801CA41C:
            // lui         $v0, 0x8007
            c.V0 = 2147942400u;
            // lw          $v0, -0x3d94($v0)
            c.V0 = a.ReadU32(c.V0 -15764u);
            // lw          $v1, 0xc($v0)
            c.V1 = a.ReadU32(c.V0 +12u);
            // sw          $zero, 0xc($v0)
            a.WriteU32(c.V0 +12u, 0u);
            // sw          $v1, 0x8($v0)
            a.WriteU32(c.V0 +8u, c.V1);
            // j           L_801CA48C
            goto L_801CA48C;

            // Direction 3 miss: S2 becomes 0x80 and the Y word is reduced by the Y velocity.
            L_801CA438:
            // lui         $a0, 0x8007
            c.A0 = 2147942400u;
            // lw          $a0, -0x3d94($a0)
            c.A0 = a.ReadU32(c.A0 -15764u);
            // addiu       $s2, $zero, 0x80
            c.S2 = 128u;
            // lw          $v0, 0x4($a0)
            c.V0 = a.ReadU32(c.A0 +4u);
            // lw          $v1, 0xc($a0)
            c.V1 = a.ReadU32(c.A0 +12u);
            // lw          $a1, 0xc($a0)
            c.A1 = a.ReadU32(c.A0 +12u);
            // subu        $v0, $v0, $v1
            c.V0 = c.V0- c.V1;
            // blez        $a1, L_801CA464
            if ((int)c.A1 <= 0) {
                // sw          $v0, 0x4($a0)
                a.WriteU32(c.A0 +4u, c.V0);
            } else {
                // sw          $v0, 0x4($a0)
                a.WriteU32(c.A0 +4u, c.V0);
                // ori         $s0, $zero, 0x1
                c.S0 = 1u;
                // j           L_801CA470
                goto L_801CA470;
            }
            // or          $s0, $zero, $zero
            c.S0 = 0u;
            // subu        $v0, $zero, $a1
            c.V0 = 0u- c.A1;
            // sw          $v0, 0xc($a0)
            a.WriteU32(c.A0 +12u, c.V0);

            // Reloads the Y velocity after a possible negation, so the X velocity ends as -|old Y
            // velocity|.
            L_801CA470:
            // lui         $v1, 0x8007
            c.V1 = 2147942400u;
            // lw          $v1, -0x3d94($v1)
            c.V1 = a.ReadU32(c.V1 -15764u);
            // lw          $v0, 0xc($v1)
            c.V0 = a.ReadU32(c.V1 +12u);

            // Also entered straight from direction 2 with a positive Y velocity already in V0.
            L_801CA480:
            // sw          $zero, 0xc($v1)
            a.WriteU32(c.V1 +12u, 0u);
            // subu        $v0, $zero, $v0
            c.V0 = 0u- c.V0;
            // sw          $v0, 0x8($v1)
            a.WriteU32(c.V1 +8u, c.V0);

            // Every path that swaps the velocities meets here. S1 still holds the first-probe
            // flags, or 0 if the first probe missed.
            L_801CA48C:
            // andi        $v0, $s1, 0x8000
            c.V0 = c.S1 & 32768u;

            // Each flag test below overwrites the one before it: 0x2000 (12) wins over 0x1000 (8),
            // which wins over 0x8000 (4), and 0x4000 (0x10) wins over 0x800 (0x20). For example,
            // direction 2 after a 0x40 turn with flags 0xA000 returns 0x40 + 2 + 12 = 0x4E.
            L_801CA490:
            // beq         $v0, $zero, L_801CA49C
            if (c.V0 == 0u) {
                // andi        $v0, $s1, 0x1000
                c.V0 = c.S1 & 4096u;
            } else {
                // andi        $v0, $s1, 0x1000
                c.V0 = c.S1 & 4096u;
                // ori         $s4, $zero, 0x4
                c.S4 = 4u;
            }
            // beq         $v0, $zero, L_801CA4A8
            if (c.V0 == 0u) {
                // andi        $v0, $s1, 0x2000
                c.V0 = c.S1 & 8192u;
            } else {
                // andi        $v0, $s1, 0x2000
                c.V0 = c.S1 & 8192u;
                // ori         $s4, $zero, 0x8
                c.S4 = 8u;
            }
            // beq         $v0, $zero, L_801CA4B4
            if (c.V0 == 0u) {
                // andi        $v0, $s1, 0x800
                c.V0 = c.S1 & 2048u;
            } else {
                // andi        $v0, $s1, 0x800
                c.V0 = c.S1 & 2048u;
                // ori         $s4, $zero, 0xc
                c.S4 = 12u;
            }
            // beq         $v0, $zero, L_801CA4C0
            if (c.V0 == 0u) {
                // andi        $v0, $s1, 0x4000
                c.V0 = c.S1 & 16384u;
            } else {
                // andi        $v0, $s1, 0x4000
                c.V0 = c.S1 & 16384u;
                // ori         $s5, $zero, 0x20
                c.S5 = 32u;
            }
            // beq         $v0, $zero, L_801CA4CC
            if (c.V0 == 0u) {
                // addu        $v0, $s0, $s2
                c.V0 = c.S0+ c.S2;
            } else {
                // addu        $v0, $s0, $s2
                c.V0 = c.S0+ c.S2;
                // ori         $s5, $zero, 0x10
                c.S5 = 16u;
            }
            // addu        $v0, $s4, $v0
            c.V0 = c.S4+ c.V0;
            // addu        $s0, $s5, $v0
            c.S0 = c.S5+ c.V0;
            // andi        $v0, $s0, 0xff
            c.V0 = c.S0 & 255u;
            // lw          $ra, 0x50($sp)
            c.RA = a.ReadU32(c.SP +80u);
            // lw          $s5, 0x4c($sp)
            c.S5 = a.ReadU32(c.SP +76u);
            // lw          $s4, 0x48($sp)
            c.S4 = a.ReadU32(c.SP +72u);
            // lw          $s3, 0x44($sp)
            c.S3 = a.ReadU32(c.SP +68u);
            // lw          $s2, 0x40($sp)
            c.S2 = a.ReadU32(c.SP +64u);
            // lw          $s1, 0x3c($sp)
            c.S1 = a.ReadU32(c.SP +60u);
            // lw          $s0, 0x38($sp)
            c.S0 = a.ReadU32(c.SP +56u);
            // jr          $ra
            // addiu       $sp, $sp, 0x58
            c.SP = c.SP +88u;
        }

    }
}
