using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        // =====================================================================
        // RARE_EntityBackgroundBlock
        // =====================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RARE_EntityBackgroundBlock(CpuContext c, IMemory m)
        {
            // Background block. On the first call (step +44 is zero) it initializes from the
            // descriptor at 0x80200760 and copies fields from a 20-byte entry selected by params
            // +48. On every call it animates with the pointer at entry +16.
            var mem = (PSMemory)m;

            // L0000A418:
            c.SP = c.SP - 32u; // addiu $sp, $sp, -0x20
            // Callee-saved registers and RA are saved in the 32-byte frame and reloaded before the
            // single return. Any new exit path must pass through that restore.
            mem.WriteU32(c.SP + 20u, c.S1); // sw $s1, 0x14($sp)
            c.S1 = c.A0; // move $s1, $a0
            mem.WriteU32(c.SP + 24u, c.RA); // sw $ra, 0x18($sp)
            mem.WriteU32(c.SP + 16u, c.S0); // sw $s0, 0x10($sp)
            c.V1 = mem.ReadU16(c.S1 + 48u); // lhu $v1, 0x30($s1)
            c.A0 = mem.ReadU16(c.S1 + 44u); // lhu $a0, 0x2c($s1)
            // Multiplying by 5 and then by 4 gives params*20, which is the entry stride of the
            // table at 0x80200824. For example, params 3 gives offset 60, so the entry is at
            // 0x80200860.
            c.V0 = c.V1 << 2; // sll $v0, $v1, 2
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 2; // sll $v0, $v0, 2
            c.V1 = 2149056512u; // lui $v1, 0x8020
            c.V1 = c.V1 + 2084u; // addiu $v1, $v1, 0x824
            // The entry address in S0 is needed on both paths because AnimateEntity always reads
            // the animation pointer from entry +16. That is why the addu sits in the delay slot of
            // both arms.
            if (c.A0 != 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000A468:
                c.S0 = c.V0 + c.V1; // addu $s0, $v0, $v1
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000A45C:
                c.S0 = c.V0 + c.V1; // addu $s0, $v0, $v1
                c.A0 = 2149056512u; // lui $a0, 0x8020
                c.A0 = c.A0 + 1888u; // addiu $a0, $a0, 0x760
                // RA is loaded with the address a real jal would return to, so the callee sees the
                // same return address.
                c.RA = 2149209448u; // jal InitializeEntity
                InitializeEntity_rare(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0u); // lhu $v0, 0x0($s0)
                mem.WriteU16(c.S1 + 84u, (ushort)c.V0); // sh $v0, 0x54($s1)
                c.V0 = mem.ReadU16(c.S0 + 2u); // lhu $v0, 0x2($s0)
                mem.WriteU16(c.S1 + 36u, (ushort)c.V0); // sh $v0, 0x24($s1)
                c.V0 = mem.ReadU16(c.S0 + 4u); // lhu $v0, 0x4($s0)
                mem.WriteU16(c.S1 + 90u, (ushort)c.V0); // sh $v0, 0x5a($s1)
                c.V0 = mem.ReadU16(c.S0 + 6u); // lhu $v0, 0x6($s0)
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0); // sh $v0, 0x16($s1)
                c.V0 = mem.ReadU8(c.S0 + 8u); // lbu $v0, 0x8($s0)
                mem.WriteU8(c.S1 + 25u, (byte)c.V0); // sb $v0, 0x19($s1)
                c.V0 = mem.ReadU8(c.S0 + 10u); // lbu $v0, 0xa($s0)
                mem.WriteU8(c.S1 + 24u, (byte)c.V0); // sb $v0, 0x18($s1)
                // The word at entry +12 is copied to +52 only when it is nonzero, so a zero entry
                // keeps whatever InitializeEntity left there.
                c.V0 = mem.ReadU32(c.S0 + 12u); // lw $v0, 0xc($s0)
                if (c.V0 != 0u)
                {
                    // nop // branch delay slot (executed first)

                    // L0000A4F0:
                    mem.WriteU32(c.S1 + 52u, c.V0); // sw $v0, 0x34($s1)
                }
            }

            // L0000A4F8:
            c.A0 = mem.ReadU32(c.S0 + 16u); // lw $a0, 0x10($s0)
            c.A1 = c.S1; // move $a1, $s1
            c.RA = 2149209552u; // jal AnimateEntity
            AnimateEntity_rare(c, m);
            c.RA = mem.ReadU32(c.SP + 24u); // lw $ra, 0x18($sp)
            c.S1 = mem.ReadU32(c.SP + 20u); // lw $s1, 0x14($sp)
            c.S0 = mem.ReadU32(c.SP + 16u); // lw $s0, 0x10($sp)
            c.SP = c.SP + 32u; // addiu $sp, $sp, 0x20
            return;
        }

        // =====================================================================
        // RARE_EntityLockCamera
        // =====================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RARE_EntityLockCamera(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // L0000B810:
            c.SP = c.SP - 32u; // addiu $sp, $sp, -0x20
            mem.WriteU32(c.SP + 16u, c.S0); // sw $s0, 0x10($sp)
            c.S0 = c.A0; // move $s0, $a0
            mem.WriteU32(c.SP + 24u, c.RA); // sw $ra, 0x18($sp)
            mem.WriteU32(c.SP + 20u, c.S1); // sw $s1, 0x14($sp)
            c.S1 = mem.ReadU16(c.S0 + 48u); // lhu $s1, 0x30($s0)
            c.V0 = mem.ReadU16(c.S0 + 44u); // lhu $v0, 0x2c($s0)
            if (c.V0 == 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000B83C:
                mem.WriteU8(c.S0 + 109u, 0); // sb $zero, 0x6d($s0)
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000B850:
                mem.WriteU8(c.S0 + 109u, 0); // sb $zero, 0x6d($s0)
                c.V1 = c.S1 & 0xFFFFu; // andi $v1, $s1, 0xffff
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0); // slti $v0, $v1, 4
                // Params 0 to 3 skip every special case and go directly to the +68 test.
                if (c.V0 != 0u)
                {
                    // nop // branch delay slot (executed first)

                    // L0000B884:
                    c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0); // slti $v0, $v1, 6
                }
                else
                {
                    // nop // branch delay slot (executed first)

                    // L0000B878:
                    c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0); // slti $v0, $v1, 6
                    if (c.V0 != 0u)
                    {
                        // nop // branch delay slot (executed first)

                        // L0000B950:
                        c.V0 = 6u; // li $v0, 6
                    }
                    else
                    {
                        c.V0 = 6u; // li $v0, 6
                        // Params 7 and above go straight to the bounds table. Only params 6 takes
                        // the test of bit 0x10 at 0x80217490.
                        if (c.V1 != c.V0) goto L0000B88C;
                        goto L0000B8A4;
                    }
                    // This runs only for params 4 and 5. The bounds are left alone while the word
                    // at 0x800A30C0 is nonzero; once it is zero they are loaded from the table at
                    // L0000B88C.
                    c.V0 = 2147942400u; // lui $v0, 0x800A
                    c.V0 = mem.ReadU32(c.V0 + 12480u); // lw $v0, 0x30c0($v0)
                    if (c.V0 != 0u)
                    {
                        // nop // branch delay slot (executed first)

                        goto L0000B99C;
                    }
                    goto L0000B88C;

                // L0000B8A4:
                L0000B8A4:
                    c.V0 = 2148073472u; // lui $v0, 0x8021
                    c.V0 = mem.ReadU16(c.V0 + 29840u); // lhu $v0, 0x7490($v0)
                    c.V0 = c.V0 & 16u; // andi $v0, $v0, 0x10
                    // When bit 0x10 is clear, params 6 falls through to the table path like the
                    // others. When it is set, the first bound is zeroed, the third is set to 1280,
                    // and the step is advanced, so this branch runs only once.
                    if (c.V0 == 0u)
                    {
                        // nop // branch delay slot (executed first)

                        // L0000B8E8:
                        c.V0 = 1280u; // li $v0, 1280
                    }
                    else
                    {
                        // nop // branch delay slot (executed first)

                        // L0000B8C4:
                        c.V0 = 1280u; // li $v0, 1280
                        c.At = 2147942400u; // lui $at, 0x800A
                        mem.WriteU32(c.At + 12480u, 0u); // sw $zero, 0x30c0($at)
                        c.At = 2147942400u; // lui $at, 0x800A
                        mem.WriteU32(c.At + 12488u, c.V0); // sw $v0, 0x30c8($at)
                        c.V0 = mem.ReadU16(c.S0 + 44u); // lhu $v0, 0x2c($s0)
                        c.V0 = c.V0 + 1u; // addiu $v0, $v0, 1
                        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0)); // sh $v0, 0x2c($s0)
                        goto L0000B99C;
                    }
                }

            // L0000B88C:
            L0000B88C:
                c.V0 = mem.ReadU16(c.S0 + 68u); // lhu $v0, 0x44($s0)
                if (c.V0 == 0u)
                {
                    // nop // branch delay slot (executed first)

                    goto L0000B99C;
                }

                // L0000B944:
                c.RA = 2149209768u; // jal GetSideToPlayer
                GetSideToPlayer_rare(c, m);

                // L0000B94C:
                c.V1 = mem.ReadU16(c.S0 + 124u); // lhu $v1, 0x7c($s0)
                if (c.V1 != 0u)
                {
                    // nop // branch delay slot (executed first)

                    // L0000B9A0:
                    c.V0 = c.V0 & 2u; // andi $v0, $v0, 2
                    c.V1 = c.V0 << 1; // sll $v1, $v0, 1
                }
                else
                {
                    // nop // branch delay slot (executed first)

                    // L0000B984:
                    c.V0 = c.V0 & 1u; // andi $v0, $v0, 1
                    c.V1 = c.V0 << 2; // sll $v1, $v0, 2
                }

                // L0000B9A4:
                c.V0 = c.S1 << 3; // sll $v0, $s1, 3
                // The table index is params*8 plus 0 or 4, so each params value owns two rows of
                // four halfwords and the side picks the row. For example, params 2 with the side
                // bit set gives 16 + 4 = 20, which is byte offset 40, so the row starts at
                // 0x802008E0.
                c.S1 = c.V1 + c.V0; // addu $s1, $v1, $v0
                c.V0 = c.S1 & 0xFFFFu; // andi $v0, $s1, 0xffff
                c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                c.V1 = 2149056512u; // lui $v1, 0x8020
                c.V1 = c.V1 + 2232u; // addiu $v1, $v1, 0x8b8
                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                // The four halfwords are stored in order as zero-extended words at 0x800A30C0,
                // 0x800A30C4, 0x800A30C8 and 0x800A30CC. They are written on every call while +68
                // is nonzero, not only once.
                c.V1 = mem.ReadU16(c.V0 + 0u); // lhu $v1, 0x0($v0)
                c.V0 = c.V0 + 2u; // addiu $v0, $v0, 2
                c.At = 2147942400u; // lui $at, 0x800A
                mem.WriteU32(c.At + 12480u, c.V1); // sw $v1, 0x30c0($at)
                c.V1 = mem.ReadU16(c.V0 + 0u); // lhu $v1, 0x0($v0)
                c.V0 = c.V0 + 2u; // addiu $v0, $v0, 2
                c.At = 2147942400u; // lui $at, 0x800A
                mem.WriteU32(c.At + 12484u, c.V1); // sw $v1, 0x30c4($at)
                c.V1 = mem.ReadU16(c.V0 + 0u); // lhu $v1, 0x0($v0)
                c.At = 2147942400u; // lui $at, 0x800A
                mem.WriteU32(c.At + 12488u, c.V1); // sw $v1, 0x30c8($at)
                c.V0 = mem.ReadU16(c.V0 + 2u); // lhu $v0, 0x2($v0)
                c.At = 2147942400u; // lui $at, 0x800A
                mem.WriteU32(c.At + 12492u, c.V0); // sw $v0, 0x30cc($at)
                goto L0000B99C;
            }

            // L0000B84C:
            c.A0 = 2149056512u; // lui $a0, 0x8020
            c.A0 = c.A0 + 1876u; // addiu $a0, $a0, 0x754
            c.RA = 2149209912u; // jal InitializeEntity
            InitializeEntity_rare(c, m);
            c.V1 = c.S1 & 0xFFFFu; // andi $v1, $s1, 0xffff
            c.At = 2149056512u; // lui $at, 0x8020
            c.At = c.At + c.V1; // addu $at, $at, $v1
            c.V0 = mem.ReadU8(c.At + 2224u); // lbu $v0, 0x8b0($at)
            // The byte at 0x802008B0[params] is kept at +124 and later selects which
            // GetSideToPlayer bit chooses the bounds row. It also decides which of +70 and +71
            // takes the constant 16 and which takes 0x802008A8[params]: nonzero puts 16 in +71,
            // zero puts 16 in +70.
            if (c.V0 == 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000B86C:
                mem.WriteU16(c.S0 + 124u, (ushort)(c.V0)); // sh $v0, 0x7c($s0)
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000B898:
                mem.WriteU16(c.S0 + 124u, (ushort)(c.V0)); // sh $v0, 0x7c($s0)
                c.At = 2149056512u; // lui $at, 0x8020
                c.At = c.At + c.V1; // addu $at, $at, $v1
                c.V1 = mem.ReadU8(c.At + 2216u); // lbu $v1, 0x8a8($at)
                c.V0 = 16u; // li $v0, 16
                mem.WriteU8(c.S0 + 71u, (byte)(c.V0)); // sb $v0, 0x47($s0)
                mem.WriteU8(c.S0 + 70u, (byte)(c.V1)); // sb $v1, 0x46($s0)
                goto L0000B99C;
            }
            c.V0 = 16u; // li $v0, 16
            mem.WriteU8(c.S0 + 70u, (byte)(c.V0)); // sb $v0, 0x46($s0)
            c.At = 2149056512u; // lui $at, 0x8020
            c.At = c.At + c.V1; // addu $at, $at, $v1
            c.V0 = mem.ReadU8(c.At + 2216u); // lbu $v0, 0x8a8($at)
            mem.WriteU8(c.S0 + 71u, (byte)(c.V0)); // sb $v0, 0x47($s0)

        // L0000B99C:
        L0000B99C:
            c.RA = mem.ReadU32(c.SP + 24u); // lw $ra, 0x18($sp)
            c.S1 = mem.ReadU32(c.SP + 20u); // lw $s1, 0x14($sp)
            c.S0 = mem.ReadU32(c.SP + 16u); // lw $s0, 0x10($sp)
            c.SP = c.SP + 32u; // addiu $sp, $sp, 0x20
            return;
        }

        // =====================================================================
        // RARE_EntityBreakable
        // =====================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RARE_EntityBreakable(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // L0000CF48:
            c.SP = c.SP - 64u; // addiu $sp, $sp, -0x40
            mem.WriteU32((c.SP + 32u), c.S2); // sw $s2, 0x20($sp)
            c.S2 = c.A0; // move $s2, $a0
            mem.WriteU32((c.SP + 56u), c.RA); // sw $ra, 0x38($sp)
            mem.WriteU32((c.SP + 52u), c.S7); // sw $s7, 0x34($sp)
            mem.WriteU32((c.SP + 48u), c.S6); // sw $s6, 0x30($sp)
            mem.WriteU32((c.SP + 44u), c.S5); // sw $s5, 0x2c($sp)
            mem.WriteU32((c.SP + 40u), c.S4); // sw $s4, 0x28($sp)
            mem.WriteU32((c.SP + 36u), c.S3); // sw $s3, 0x24($sp)
            mem.WriteU32((c.SP + 28u), c.S1); // sw $s1, 0x1c($sp)
            mem.WriteU32((c.SP + 24u), c.S0); // sw $s0, 0x18($sp)
            c.V0 = mem.ReadU16(c.S2 + 48u); // lhu $v0, 0x30($s2)
            c.V1 = mem.ReadU16(c.S2 + 44u); // lhu $v1, 0x2c($s2)
            if (c.V1 != 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000CF8C:
                c.S1 = c.V0 >> 12; // srl $s1, $v0, 12
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000CF80:
                c.S1 = c.V0 >> 12; // srl $s1, $v0, 12
                c.A0 = 2149056512u; // lui $a0, 0x8020
                c.A0 = c.A0 + 1804u; // addiu $a0, $a0, 0x70c
                c.RA = 2149210100u; // jal InitializeEntity
                InitializeEntity_rare(c, m);
                c.V0 = 2148073472u; // lui $v0, 0x8021
                c.V0 = mem.ReadU16(c.V0 + 29704u); // lhu $v0, 0x74c8($v0)
                // Field +36 is set to the halfword at 0x802174C8 minus 20, and this happens only
                // at init.
                c.V0 = c.V0 - 20u; // addiu $v0, $v0, -0x14
                mem.WriteU16(c.S2 + 36u, (ushort)(c.V0)); // sh $v0, 0x24($s2)
                c.V0 = c.S1 & 0xFFFFu; // andi $v0, $s1, 0xffff
                c.At = 2149056512u; // lui $at, 0x8020
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V1 = mem.ReadU8(c.At + 2564u); // lbu $v1, 0xa04($at)
                mem.WriteU8(c.S2 + 24u, (byte)(c.V1)); // sb $v1, 0x18($s2)
                c.At = 2149056512u; // lui $at, 0x8020
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V1 = mem.ReadU8(c.At + 2480u); // lbu $v1, 0x9b0($at)
                // From here the index is type*2, because the next four tables (0x802009DC,
                // 0x802009F0, 0x802009C8, 0x80200A10) hold halfwords. The two before them hold
                // bytes and use the plain type.
                c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                mem.WriteU8(c.S2 + 71u, (byte)(c.V1)); // sb $v1, 0x47($s2)
                c.At = 2149056512u; // lui $at, 0x8020
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V1 = mem.ReadU16(c.At + 2524u); // lhu $v1, 0x9dc($at)
                mem.WriteU16(c.S2 + 84u, (ushort)(c.V1)); // sh $v1, 0x54($s2)
                c.At = 2149056512u; // lui $at, 0x8020
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V1 = mem.ReadU16(c.At + 2544u); // lhu $v1, 0x9f0($at)
                mem.WriteU16(c.S2 + 90u, (ushort)(c.V1)); // sh $v1, 0x5a($s2)
                c.At = 2149056512u; // lui $at, 0x8020
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V1 = mem.ReadU16(c.At + 2504u); // lhu $v1, 0x9c8($at)
                mem.WriteU16(c.S2 + 22u, (ushort)(c.V1)); // sh $v1, 0x16($s2)
                c.At = 2149056512u; // lui $at, 0x8020
                c.At = c.At + c.V0; // addu $at, $at, $v0
                c.V0 = mem.ReadU16(c.At + 2576u); // lhu $v0, 0xa10($at)
                mem.WriteU16(c.S2 + 18u, (ushort)(c.V0)); // sh $v0, 0x12($s2)
            }

            // L0000CFE8:
            c.S0 = c.S1 & 0xFFFFu; // andi $s0, $s1, 0xffff
            // The animation table at 0x80200988 holds words, so it is indexed by type*4.
            c.V0 = c.S0 << 2; // sll $v0, $s0, 2
            c.At = 2149056512u; // lui $at, 0x8020
            c.At = c.At + c.V0; // addu $at, $at, $v0
            c.A0 = mem.ReadU32(c.At + 2440u); // lw $a0, 0x988($at)
            c.A1 = c.S2; // move $a1, $s2
            c.RA = 2149210272u; // jal AnimateEntity
            AnimateEntity_rare(c, m);
            c.V0 = 1u; // li $v0, 1
            if (c.S0 == c.V0)
            {
                // nop // branch delay slot (executed first)

                // L0000D354:
                c.V1 = mem.ReadU32(c.S2 + 100u); // lw $v1, 0x64($s2)
                c.A0 = 2148007936u; // lui $a0, 0x8018
                c.A0 = c.A0 + 28652u; // addiu $a0, $a0, 0x6fec
                // index*52, built as ((3*i)*4 + i)*4, is the stride of the primitive array at
                // 0x80186FEC. For example, index 2 is at 0x80186FEC + 104.
                c.V0 = c.V1 << 1; // sll $v0, $v1, 1
                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                c.V0 = c.V0 << 2; // sll $v0, $v0, 2
                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                c.V0 = c.V0 << 2; // sll $v0, $v0, 2
                c.V1 = 2147745792u; // lui $v1, 0x8017
                c.V1 = mem.ReadU32(c.V1 - 13928u); // lw $v1, -0x3668($v1)
                // Bit 1 of the word at 0x8016C998 picks halfword +14 of that primitive: 552 when
                // set, 553 when clear. This is rewritten on every call for type 1.
                c.V1 = c.V1 & 2u; // andi $v1, $v1, 2
                if (c.V1 == 0u)
                {
                    // nop // branch delay slot (executed first)

                    // L0000D390:
                    c.A0 = c.V0 + c.A0; // addu $a0, $v0, $a0
                }
                else
                {
                    // nop // branch delay slot (executed first)

                    // L0000D3A8:
                    c.A0 = c.V0 + c.A0; // addu $a0, $v0, $a0
                    c.V0 = 552u; // li $v0, 552
                    goto L0000D3B0;
                }

                // L0000D3AC:
                c.V0 = 553u; // li $v0, 553

            // L0000D3B0:
            L0000D3B0:
                mem.WriteU16(c.A0 + 14u, (ushort)(c.V0)); // sh $v0, 0xe($a0)
            }

            // L0000D368:
            c.V0 = mem.ReadU16(c.S2 + 68u); // lhu $v0, 0x44($s2)
            // The breaking code runs only when +68 is nonzero. Otherwise the object just animates
            // and returns.
            if (c.V0 != 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000D388:
                c.A0 = 2148007936u; // lui $a0, 0x8018
                c.A0 = c.A0 - 10152u; // addiu $a0, $a0, -0x27a8
                c.A1 = c.A0 + 6016u; // addiu $a1, $a0, 0x1780
                c.RA = 2149210388u; // jal AllocEntity
                AllocEntity_rare(c, m);
                c.S0 = c.V0; // move $s0, $v0
                // A0 is loaded in both arms because it is the delay-slot instruction. If
                // AllocEntity returns zero, the child is skipped and breaking continues.
                if (c.S0 == 0u)
                {
                    // nop // branch delay slot (executed first)

                    // L0000D3F0:
                    c.A0 = 2u; // li $a0, 2
                }
                else
                {
                    // nop // branch delay slot (executed first)

                    // L0000D3C8:
                    c.A0 = 2u; // li $a0, 2
                    c.A1 = c.S0; // move $a1, $s0
                    c.RA = 2149210408u; // jal CreateEntityFromCurrentEntity
                    CreateEntityFromCurrentEntity_rare(c, m);
                    c.V0 = c.S1 & 0xFFFFu; // andi $v0, $s1, 0xffff
                    c.At = 2149056512u; // lui $at, 0x8020
                    c.At = c.At + c.V0; // addu $at, $at, $v0
                    c.V0 = mem.ReadU8(c.At + 2492u); // lbu $v0, 0x9bc($at)
                    // The child's params come from the byte table 0x802009BC indexed by type.
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V0)); // sh $v0, 0x30($s0)
                }

                // L0000D404:
                c.V1 = c.S1 - 1u; // addiu $v1, $s1, -1
                // Type minus 1 is compared unsigned, so type 0 wraps to 0xFFFFFFFF. Type 0 and
                // types 10 to 15 fail and fall to L0000D7B4, which plays sound 1588 and leaves the
                // item drop. Types 1 to 9 read word (type-1)*4 of the jump table at 0x80225284.
                c.V0 = (uint)(c.V1 < 9u ? 1 : 0); // sltiu $v0, $v1, 9
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2; // sll $v0, $v1, 2
                }
                else
                {
                    // L0000D418:
                    c.V0 = c.V1 << 2; // sll $v0, $v1, 2
                    c.At = 2149187584u; // lui $at, 0x8022
                    c.At = c.At + c.V0; // addu $at, $at, $v0
                    c.V0 = mem.ReadU32(c.At + 21124u); // lw $v0, 0x5284($at)
                    uint switchTmp = c.V0;

                    // jump-table dispatch; unknown targets go through the dispatcher
                    if (switchTmp == 2149210472u) goto L0000D438;
                    if (switchTmp == 2149210692u) goto L0000D5C0;
                    if (switchTmp == 2149210756u) goto L0000D644;
                    if (switchTmp == 2149210824u) goto L0000D70C;
                    if (switchTmp == 2149210916u) goto L0000D7B4;

                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, switchTmp);
                    return;

                // L0000D438:
                L0000D438:
                    // L0000D43C:
                    c.S5 = 3u; // li $s5, 3
                    c.RA = 2149210480u; // jal GetSideToPlayer
                    GetSideToPlayer_rare(c, m);

                    // L0000D444:
                    c.V0 = c.V0 & 1u; // andi $v0, $v0, 1
                    c.V1 = mem.ReadU16(c.S2 + 6u); // lhu $v1, 0x6($s2)
                    c.S0 = c.S1 & 0xFFFFu; // andi $s0, $s1, 0xffff
                    // Bit 0 of GetSideToPlayer is stored at +20 before the loop, because every
                    // fragment copies it.
                    mem.WriteU16(c.S2 + 20u, (ushort)(c.V0)); // sh $v0, 0x14($s2)
                    c.V0 = 2u; // li $v0, 2
                    if (c.S0 != c.V0)
                    {
                        // nop // branch delay slot (executed first)

                        // L0000D4A0:
                        c.S3 = c.V1 - 40u; // addiu $s3, $v1, -0x28
                    }
                    else
                    {
                        // addiu $s3, $v1, -0x28 // branch delay slot (executed first)

                        // L0000D494:
                        c.S3 = c.V1 - 40u;
                        c.S5 = 4u; // li $s5, 4
                    }

                    // L0000D4AC:
                    c.V1 = 2149056512u; // lui $v1, 0x8020
                    c.V1 = c.V1 + 2600u; // addiu $v1, $v1, 0xa28
                    c.V0 = 3u; // li $v0, 3
                    if (c.S0 != c.V0)
                    {
                        // nop // branch delay slot (executed first)

                        // L0000D4E0:
                        c.S1 = 0u; // move $s1, $zero
                    }
                    else
                    {
                        // nop // branch delay slot (executed first)

                        // L0000D4C4:
                        c.S1 = 0u; // move $s1, $zero
                        // Type 3 starts 10 bytes (five halfwords) into the fragment params table
                        // at 0x80200A28. All other types start at its beginning.
                        c.V1 = c.V1 + 10u; // addiu $v1, $v1, 0xa
                    }

                    // L0000D4DC:
                    if (c.S5 == 0u)
                    {
                        // nop // branch delay slot (executed first)

                        c.S4 = c.V1;
                        goto L0000D7B4;
                    }
                    c.S4 = c.V1;
                    c.S6 = 2148007936u; // lui $s6, 0x8018
                    c.S6 = c.S6 - 10152u; // addiu $s6, $s6, -0x27a8
                    c.S7 = c.S6 + 6016u; // addiu $s7, $s6, 0x1780
                    // Each pass allocates two entities from the range starting at 0x8017D858 and
                    // 0x1780 bytes long. The first gets 0x801A922C with 35, Y = S3, params from
                    // the table and the facing. The second gets 2, the same Y, and params 0. For
                    // example, with 4 pairs and +6 = 200, the Y values are 160, 176, 192 and 208.
                    while (true)
                    {
                        // Interrupts are polled once per pass so the runtime services them during
                        // this loop.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);

                        // L0000D500:
                        c.A0 = c.S6; // move $a0, $s6
                        c.A1 = c.S7; // move $a1, $s7
                        c.RA = 2149210568u; // jal AllocEntity
                        AllocEntity_rare(c, m);
                        c.S0 = c.V0; // move $s0, $v0
                        // A failed allocation skips only that entity. The loop counter and the
                        // table pointer still advance, so later pairs keep their rows.
                        if (c.S0 == 0u)
                        {
                            // nop // branch delay slot (executed first)

                            // L0000D554:
                            c.A0 = 35u; // li $a0, 0x23
                        }
                        else
                        {
                            // nop // branch delay slot (executed first)

                            // L0000D538:
                            c.A0 = 35u; // li $a0, 0x23
                            c.A1 = c.S2; // move $a1, $s2
                            c.A2 = c.S0; // move $a2, $s0
                            c.RA = 2149210592u; // jal 0x801a922c
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225004u);
                            mem.WriteU16(c.S0 + 6u, (ushort)(c.S3)); // sh $s3, 0x6($s0)
                            c.V0 = mem.ReadU16(c.S4 + 0u); // lhu $v0, 0x0($s4)
                            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0)); // sh $v0, 0x30($s0)
                            c.V0 = mem.ReadU16(c.S2 + 20u); // lhu $v0, 0x14($s2)
                            mem.WriteU16(c.S0 + 20u, (ushort)(c.V0)); // sh $v0, 0x14($s0)
                        }

                        // L0000D568:
                        c.A0 = c.S6; // move $a0, $s6
                        c.A1 = c.S7; // move $a1, $s7
                        c.RA = 2149210632u; // jal AllocEntity
                        AllocEntity_rare(c, m);
                        c.S0 = c.V0; // move $s0, $v0
                        if (c.S0 == 0u)
                        {
                            // nop // branch delay slot (executed first)

                            // L0000D5B8:
                            c.S4 = c.S4 + 2u; // addiu $s4, $s4, 2
                        }
                        else
                        {
                            // nop // branch delay slot (executed first)

                            // L0000D598:
                            c.S4 = c.S4 + 2u; // addiu $s4, $s4, 2
                            c.A0 = 2u; // li $a0, 2
                            c.A1 = c.S2; // move $a1, $s2
                            c.A2 = c.S0; // move $a2, $s0
                            c.RA = 2149210660u; // jal 0x801a922c
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225004u);
                            mem.WriteU16(c.S0 + 6u, (ushort)(c.S3)); // sh $s3, 0x6($s0)
                            mem.WriteU16(c.S0 + 48u, 0); // sh $zero, 0x30($s0)
                        }

                        // L0000D5D4:
                        c.S1 = c.S1 + 1u; // addiu $s1, $s1, 1
                        c.V0 = (uint)((int)c.S1 < (int)c.S5 ? 1 : 0); // slt $v0, $s1, $s5
                        if (c.V0 == 0u)
                        {
                            // nop // branch delay slot (executed first)
                            break;
                        }
                        else
                        {
                            // addiu $s3, $s3, 16 // branch delay slot (executed first)

                            // L0000D5DC:
                            c.S3 = c.S3 + 16u;
                        }
                    }
                    // L0000D5E4:
                    // addiu $s3, $s3, 16 // branch delay slot (executed first)
                    c.S3 = c.S3 + 16u;
                    goto L0000D7B4;

                // L0000D5C0:
                L0000D5C0:
                    // L0000D5C4:
                    c.A0 = 2148007936u; // lui $a0, 0x8018
                    // These variants allocate from the range starting at 0x8017A958, not the one
                    // used for fragments.
                    c.A0 = c.A0 - 22184u; // addiu $a0, $a0, -0x56a8
                    c.A1 = c.A0 + 6016u; // addiu $a1, $a0, 0x1780
                    c.RA = 2149210708u; // jal AllocEntity
                    AllocEntity_rare(c, m);
                    c.S0 = c.V0; // move $s0, $v0
                    if (c.S0 != 0u)
                    {
                        // nop // branch delay slot (executed first)

                        // L0000D608:
                        c.A0 = 35u; // li $a0, 0x23
                        c.A1 = c.S0; // move $a1, $s0
                        c.RA = 2149210732u; // jal CreateEntityFromCurrentEntity
                        CreateEntityFromCurrentEntity_rare(c, m);
                        c.V0 = 256u; // li $v0, 256
                        mem.WriteU16(c.S0 + 48u, (ushort)(c.V0)); // sh $v0, 0x30($s0)
                    }

                    // L0000D620:
                    c.V0 = 2147745792u; // lui $v0, 0x8017
                    c.V0 = mem.ReadU32(c.V0 - 14372u); // lw $v0, -0x3824($v0)
                    c.A0 = 1565u; // li $a0, 1565
                    // Sound 1565 is played at the shared tail, followed by
                    // ReplaceBreakableWithItemDrop.
                    goto L0000D8D0;

                // L0000D644:
                L0000D644:
                    // L0000D648:
                    c.V0 = 2147745792u; // lui $v0, 0x8017
                    c.V0 = mem.ReadU32(c.V0 - 14372u); // lw $v0, -0x3824($v0)
                    c.A0 = 1565u; // li $a0, 1565
                    c.RA = 2149210776u; // jal playSound
                    // The sound routine is called through the pointer at 0x8016C7DC with the sound
                    // id in A0.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u; // lui $a0, 0x8018
                    c.A0 = c.A0 - 22184u; // addiu $a0, $a0, -0x56a8
                    c.A1 = c.A0 + 6016u; // addiu $a1, $a0, 0x1780
                    c.RA = 2149210792u; // jal AllocEntity
                    AllocEntity_rare(c, m);
                    c.S0 = c.V0; // move $s0, $v0
                    if (c.S0 == 0u)
                    {
                        // nop // branch delay slot (executed first)

                        // L0000D6D8:
                        c.A0 = 12u; // li $a0, 0xc
                        goto L0000D6F0;
                    }

                    // L0000D6B8:
                    c.A0 = 12u; // li $a0, 0xc
                    c.A1 = c.S2; // move $a1, $s2
                    c.A2 = c.S0; // move $a2, $s0
                    c.RA = 2149210816u; // jal 0x801a922c
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225004u);
                    // The child's params are 40 here and 41 on the other path. When allocation
                    // fails, the params write is skipped but the object is still finished off
                    // below.
                    c.V0 = 40u; // li $v0, 40
                    goto L0000D6E8;

                // L0000D70C:
                L0000D70C:
                    // L0000D710:
                    c.V0 = 2147745792u; // lui $v0, 0x8017
                    c.V0 = mem.ReadU32(c.V0 - 14372u); // lw $v0, -0x3824($v0)
                    c.A0 = 1565u; // li $a0, 1565
                    c.RA = 2149210844u; // jal playSound
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 2148007936u; // lui $a0, 0x8018
                    c.A0 = c.A0 - 22184u; // addiu $a0, $a0, -0x56a8
                    c.A1 = c.A0 + 6016u; // addiu $a1, $a0, 0x1780
                    c.RA = 2149210860u; // jal AllocEntity
                    AllocEntity_rare(c, m);
                    c.S0 = c.V0; // move $s0, $v0
                    if (c.S0 == 0u)
                    {
                        // nop // branch delay slot (executed first)

                        // L0000D7A0:
                        c.A0 = 12u; // li $a0, 0xc
                        goto L0000D6F0;
                    }

                    // L0000D780:
                    c.A0 = 12u; // li $a0, 0xc
                    c.A1 = c.S2; // move $a1, $s2
                    c.A2 = c.S0; // move $a2, $s0
                    c.RA = 2149210884u; // jal 0x801a922c
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149225004u);
                    c.V0 = 41u; // li $v0, 41

                // L0000D6E8:
                L0000D6E8:
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V0)); // sh $v0, 0x30($s0)

                // L0000D6F0:
                L0000D6F0:
                    c.A0 = c.S2; // move $a0, $s2
                    // These two paths end with PreventEntityFromRespawning and 0x801A9F58 on this
                    // object. They jump straight to the restore, so they play no second sound and
                    // leave no item drop.
                    c.RA = 2149210900u; // jal PreventEntityFromRespawning
                    PreventEntityFromRespawning_rare(c, m);
                    c.A0 = c.S2; // move $a0, $s2
                    c.RA = 2149210908u; // jal 0x801a9f58
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149228376u);
                    goto L0000D894;
                }

            // L0000D7B4:
            L0000D7B4:
                // L0000D7B8:
                c.V0 = 2147745792u; // lui $v0, 0x8017
                c.V0 = mem.ReadU32(c.V0 - 14372u); // lw $v0, -0x3824($v0)
                // This is the default break, used by out-of-range types and by jump-table entries
                // that point here: sound 1588, then the item drop.
                c.A0 = 1588u; // li $a0, 1588

            // L0000D8D0:
            L0000D8D0:
                c.RA = 2149210936u; // jal playSound
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S2; // move $a0, $s2
                c.RA = 2149210944u; // jal ReplaceBreakableWithItemDrop
                ReplaceBreakableWithItemDrop_rare(c, m);
            }

        L0000D894:
            c.RA = mem.ReadU32(c.SP + 56u); // lw $ra, 0x38($sp)
            c.S7 = mem.ReadU32(c.SP + 52u); // lw $s7, 0x34($sp)
            c.S6 = mem.ReadU32(c.SP + 48u); // lw $s6, 0x30($sp)
            c.S5 = mem.ReadU32(c.SP + 44u); // lw $s5, 0x2c($sp)
            c.S4 = mem.ReadU32(c.SP + 40u); // lw $s4, 0x28($sp)
            c.S3 = mem.ReadU32(c.SP + 36u); // lw $s3, 0x24($sp)
            c.S2 = mem.ReadU32(c.SP + 32u); // lw $s2, 0x20($sp)
            c.S1 = mem.ReadU32(c.SP + 28u); // lw $s1, 0x1c($sp)
            c.S0 = mem.ReadU32(c.SP + 24u); // lw $s0, 0x18($sp)
            c.SP = c.SP + 64u; // addiu $sp, $sp, 0x40
            return;
        }

        // =====================================================================
        // RARE_EntityBreakableDebris
        // =====================================================================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RARE_EntityBreakableDebris(CpuContext c, IMemory m)
        {
            // Falling debris. Step 0 initializes and launches it. Step 1 moves it, spins its
            // primitive and checks for contact each call. Params bits 0x200 and 0x100 select
            // static variants, which are initialized once and then do nothing here.
            var mem = (PSMemory)m;

            // L0000D9C4:
            c.SP = c.SP - 72u; // addiu $sp, $sp, -0x48
            mem.WriteU32((c.SP + 60u), c.S1); // sw $s1, 0x3c($sp)
            c.S1 = c.A0; // move $s1, $a0
            mem.WriteU32((c.SP + 64u), c.RA); // sw $ra, 0x40($sp)
            mem.WriteU32((c.SP + 56u), c.S0); // sw $s0, 0x38($sp)
            c.V1 = mem.ReadU16(c.S1 + 44u); // lhu $v1, 0x2c($s1)
            if (c.V1 == 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000DA04:
                c.V0 = 1u; // li $v0, 1
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000D9FC:
                c.V0 = 1u; // li $v0, 1
                if (c.V1 != c.V0) goto L0000DACC;
                goto L0000DC58;
            }

            // L0000DA08:
            c.V1 = mem.ReadU16(c.S1 + 48u); // lhu $v1, 0x30($s1)
            c.V0 = c.V1 & 512u; // andi $v0, $v1, 0x200
            if (c.V0 == 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000DA54:
                c.V0 = c.V1 & 256u; // andi $v0, $v1, 0x100
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000DA30:
                c.V0 = c.V1 & 256u; // andi $v0, $v1, 0x100
                c.A0 = 2149056512u; // lui $a0, 0x8020
                c.A0 = c.A0 + 1912u; // addiu $a0, $a0, 0x778
                c.RA = 2149211080u; // jal InitializeEntity
                InitializeEntity_rare(c, m);
                c.V0 = 25u; // li $v0, 25
                mem.WriteU16(c.S1 + 86u, (ushort)(c.V0)); // sh $v0, 0x56($s1)
                goto L0000DA80;
            }

            if (c.V0 == 0u) goto L0000DAB4;

            // L0000DA84:
            c.A0 = 2149056512u; // lui $a0, 0x8020
            c.A0 = c.A0 + 1852u; // addiu $a0, $a0, 0x73c
            c.RA = 2149211116u; // jal InitializeEntity
            InitializeEntity_rare(c, m);
            // Truncated to a halfword, -0x7FF6 stores 0x800A.
            c.V0 = 4294934538u; // li $v0, -0x7ff6
            mem.WriteU16(c.S1 + 84u, (ushort)(c.V0)); // sh $v0, 0x54($s1)
            c.V0 = 91u; // li $v0, 91
            mem.WriteU16(c.S1 + 90u, (ushort)(c.V0)); // sh $v0, 0x5a($s1)
            c.V0 = 554u; // li $v0, 554
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V0)); // sh $v0, 0x16($s1)
            c.V0 = 21u; // li $v0, 21
            mem.WriteU16(c.S1 + 86u, (ushort)(c.V0)); // sh $v0, 0x56($s1)
            c.V0 = 106u; // li $v0, 106
            mem.WriteU16(c.S1 + 36u, (ushort)(c.V0)); // sh $v0, 0x24($s1)

        // L0000DA80:
        L0000DA80:
            c.V0 = 256u; // li $v0, 256
            // Step 256 is neither 0 nor 1, so later calls of the two static variants go straight
            // to the restore and return.
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0)); // sh $v0, 0x2c($s1)
            goto L0000DACC;

        // L0000DAB4:
        L0000DAB4:
            c.A0 = 2149056512u; // lui $a0, 0x8020
            c.A0 = c.A0 + 1828u; // addiu $a0, $a0, 0x724
            c.RA = 2149211184u; // jal InitializeEntity
            InitializeEntity_rare(c, m);
            c.A0 = 4u; // li $a0, 4
            c.V0 = 2147745792u; // lui $v0, 0x8017
            c.V0 = mem.ReadU32(c.V0 - 14408u); // lw $v0, -0x3848($v0)
            c.A1 = 2u; // li $a1, 2
            c.RA = 2149211208u; // jalr $v0
            // The routine at 0x8016C7B8 is called with 4 and 2. Its result is sign-extended from
            // 16 bits, so 0xFFFF means -1, no primitive. In that case the debris is finished
            // through 0x801A9F58 at once.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16; // sll $v0, $v0, 0x10
            c.A1 = (uint)((int)c.V0 >> 16); // sra $a1, $v0, 0x10
            c.V0 = uint.MaxValue; // li $v0, -1
            if (c.A1 == c.V0)
            {
                // sll $v0, $a1, 1 // branch delay slot (executed first)
                c.V0 = c.A1 << 1;
                goto L0000DD9C;
            }
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // lui $v1, 0x8018
            c.V1 = c.V1 + 28652u; // addiu $v1, $v1, 0x6fec
            c.S0 = c.V0 + c.V1; // addu $s0, $v0, $v1
            c.A0 = c.S0; // move $a0, $s0
            c.V0 = mem.ReadU32(c.S1 + 52u); // lw $v0, 0x34($s1)
            c.V1 = 8388608u; // lui $v1, 0x80
            // The primitive index is kept at +100 and its address at +124. Step 1 reads the
            // primitive back from +124.
            mem.WriteU32(c.S1 + 100u, c.A1); // sw $a1, 0x64($s1)
            mem.WriteU32(c.S1 + 124u, c.S0); // sw $s0, 0x7c($s1)
            // This ORs bit 0x00800000 into the flags at +52. The other bits are kept.
            c.V0 = c.V0 | c.V1; // or $v0, $v0, $v1
            mem.WriteU32(c.S1 + 52u, c.V0); // sw $v0, 0x34($s1)
            c.RA = 2149211288u; // jal UnkPolyFunc2
            UnkPolyFunc2_rare(c, m);
            c.V0 = 22u; // li $v0, 22
            mem.WriteU16(c.S0 + 26u, (ushort)(c.V0)); // sh $v0, 0x1a($s0)
            c.V0 = 558u; // li $v0, 558
            mem.WriteU16(c.S0 + 14u, (ushort)(c.V0)); // sh $v0, 0xe($s0)
            c.V0 = 152u; // li $v0, 152
            mem.WriteU8(c.S0 + 36u, (byte)(c.V0)); // sb $v0, 0x24($s0)
            mem.WriteU8(c.S0 + 12u, (byte)(c.V0)); // sb $v0, 0xc($s0)
            c.V0 = 167u; // li $v0, 167
            mem.WriteU8(c.S0 + 48u, (byte)(c.V0)); // sb $v0, 0x30($s0)
            mem.WriteU8(c.S0 + 24u, (byte)(c.V0)); // sb $v0, 0x18($s0)
            c.V0 = mem.ReadU16(c.S1 + 48u); // lhu $v0, 0x30($s1)
            // Params*16 - 124 gives the low texture row and +15 the high one, truncated to bytes.
            // For example, params 10 gives 36 and 51.
            c.V0 = c.V0 << 4; // sll $v0, $v0, 4
            c.V0 = c.V0 - 124u; // addiu $v0, $v0, -0x7c
            c.V1 = c.V0 + 15u; // addiu $v1, $v0, 0xf
            mem.WriteU8(c.S0 + 49u, (byte)(c.V1)); // sb $v1, 0x31($s0)
            mem.WriteU8(c.S0 + 37u, (byte)(c.V1)); // sb $v1, 0x25($s0)
            c.V1 = mem.ReadU32(c.S0 + 0u); // lw $v1, 0x0($s0)
            mem.WriteU8(c.S0 + 25u, (byte)(c.V0)); // sb $v0, 0x19($s0)
            mem.WriteU8(c.S0 + 13u, (byte)(c.V0)); // sb $v0, 0xd($s0)
            // The word at primitive +0 points to a second structure. X (+2) goes to its +20 and Y
            // (+6) to its +10, the same copy step 1 repeats after each move.
            c.V0 = mem.ReadU16(c.S1 + 2u); // lhu $v0, 0x2($s1)
            mem.WriteU16(c.V1 + 20u, (ushort)(c.V0)); // sh $v0, 0x14($v1)
            c.V1 = mem.ReadU32(c.S0 + 0u); // lw $v1, 0x0($s0)
            c.V0 = mem.ReadU16(c.S1 + 6u); // lhu $v0, 0x6($s1)
            mem.WriteU16(c.V1 + 10u, (ushort)(c.V0)); // sh $v0, 0xa($v1)
            c.V0 = mem.ReadU32(c.S0 + 0u); // lw $v0, 0x0($s0)
            c.V1 = 16u; // li $v1, 16
            mem.WriteU16(c.V0 + 28u, (ushort)(c.V1)); // sh $v1, 0x1c($v0)
            c.V0 = mem.ReadU32(c.S0 + 0u); // lw $v0, 0x0($s0)
            mem.WriteU16(c.V0 + 30u, (ushort)(c.V1)); // sh $v1, 0x1e($v0)
            c.V1 = mem.ReadU32(c.S0 + 0u); // lw $v1, 0x0($s0)
            c.V0 = 128u; // li $v0, 128
            mem.WriteU8(c.V1 + 42u, (byte)(c.V0)); // sb $v0, 0x2a($v1)
            c.V1 = mem.ReadU16(c.S1 + 36u); // lhu $v1, 0x24($s1)
            c.V0 = 2u; // li $v0, 2
            mem.WriteU16(c.S0 + 50u, (ushort)(c.V0)); // sh $v0, 0x32($s0)
            mem.WriteU16(c.S0 + 38u, (ushort)(c.V1)); // sh $v1, 0x26($s0)
            // jal rand
            c.RA = 2149211452u;
            Random_rare(c, m);
            c.V0 = c.V0 & 7u; // andi $v0, $v0, 7
            c.V0 = c.V0 << 12; // sll $v0, $v0, 12
            // Horizontal speed is 0x8000 plus 0 to 7 steps of 0x1000, so the range is 0x8000 to
            // 0xF000. It is negated when the facing at +20 is zero. For example, rand 5 with
            // facing 0 gives -0xD000.
            c.S0 = 32768u; // li $s0, 0x8000
            c.V1 = mem.ReadU16(c.S1 + 20u); // lhu $v1, 0x14($s1)
            c.V0 = c.V0 + c.S0; // addu $v0, $v0, $s0
            if (c.V1 != 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000DC08:
                mem.WriteU32(c.S1 + 8u, c.V0); // sw $v0, 0x8($s1)
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000DBE0:
                mem.WriteU32(c.S1 + 8u, c.V0); // sw $v0, 0x8($s1)
                c.V0 = 0u - c.V0; // negu $v0, $v0
                mem.WriteU32(c.S1 + 8u, c.V0); // sw $v0, 0x8($s1)
            }

            // L0000DC28:
            c.RA = 2149211496u; // jal rand
            Random_rare(c, m);
            c.V0 = c.V0 & 7u; // andi $v0, $v0, 7
            c.V0 = c.V0 << 12; // sll $v0, $v0, 12
            // Vertical speed is 0 to 7 steps of 0x1000 minus 0x8000, so the range is -0x8000 to
            // -0x1000.
            c.V0 = c.V0 - c.S0; // subu $v0, $v0, $s0
            mem.WriteU32(c.S1 + 12u, c.V0); // sw $v0, 0xc($s1)

        // Step 0 falls through into this block, so the first move happens on the same call as the
        // launch.
        L0000DC58:
            c.RA = 2149211520u; // jal MoveEntity
            MoveEntity_rare(c, m);
            c.V0 = mem.ReadU32(c.S1 + 12u); // lw $v0, 0xc($s1)
            c.S0 = mem.ReadU32(c.S1 + 124u); // lw $s0, 0x7c($s1)
            // The speed at +12 is raised by 0x2000 after every move. A launch of -0x8000 reaches
            // zero after four calls and grows positive from then on.
            c.V0 = c.V0 + 8192u; // addiu $v0, $v0, 0x2000
            mem.WriteU32(c.S1 + 12u, c.V0); // sw $v0, 0xc($s1)
            c.V1 = mem.ReadU32(c.S0 + 0u); // lw $v1, 0x0($s0)
            c.V0 = mem.ReadU16(c.S1 + 2u); // lhu $v0, 0x2($s1)
            mem.WriteU16(c.V1 + 20u, (ushort)(c.V0)); // sh $v0, 0x14($v1)
            c.V1 = mem.ReadU32(c.S0 + 0u); // lw $v1, 0x0($s0)
            c.V0 = mem.ReadU16(c.S1 + 6u); // lhu $v0, 0x6($s1)
            mem.WriteU16(c.V1 + 10u, (ushort)(c.V0)); // sh $v0, 0xa($v1)
            c.V0 = mem.ReadU16(c.S1 + 20u); // lhu $v0, 0x14($s1)
            // The angle at +26 of the second structure turns by 16 per call: up when the facing is
            // nonzero, down when it is zero.
            if (c.V0 != 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000DCCC:
                c.V1 = mem.ReadU32(c.S0 + 0u); // lw $v1, 0x0($s0)
                c.V0 = mem.ReadU16(c.V1 + 26u); // lhu $v0, 0x1a($v1)
                c.V0 = c.V0 + 16u; // addiu $v0, $v0, 0x10
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000DCB8:
                c.V1 = mem.ReadU32(c.S0 + 0u); // lw $v1, 0x0($s0)
                c.V0 = mem.ReadU16(c.V1 + 26u); // lhu $v0, 0x1a($v1)
                c.V0 = c.V0 - 16u; // addiu $v0, $v0, -0x10
            }
            mem.WriteU16(c.V1 + 26u, (ushort)(c.V0)); // sh $v0, 0x1a($v1)
            c.A0 = c.S0; // move $a0, $s0
            c.RA = 2149211636u; // jal UnkPrimHelper
            UnkPrimHelper_rare(c, m);
            c.A2 = c.SP + 16u; // addiu $a2, $sp, 0x10
            c.A3 = 0u; // move $a3, $zero
            c.A1 = mem.ReadU16(c.S1 + 6u); // lhu $a1, 0x6($s1)
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u); // lh $a0, 0x2($s1)
            c.V0 = 2147745792u; // lui $v0, 0x8017
            c.V0 = mem.ReadU32(c.V0 - 14404u); // lw $v0, -0x3844($v0)
            // Y plus 8 is sign-extended from 16 bits before the call, so a halfword of 0xFFF8
            // becomes 0.
            c.A1 = c.A1 + 8u; // addiu $a1, $a1, 8
            c.A1 = c.A1 << 16; // sll $a1, $a1, 0x10
            c.A1 = (uint)((int)c.A1 >> 16); // sra $a1, $a1, 0x10
            c.RA = 2149211676u; // jalr $v0
            // The routine at 0x8016C7BC takes X in A0, Y+8 in A1, the result buffer at SP+16 in A2
            // and zero in A3. Only bit 0 of the first result word is used.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u); // lw $v0, 0x10($sp)
            c.V0 = c.V0 & 1u; // andi $v0, $v0, 1
            // Without contact the debris simply returns. With contact it plays sound 1667, spawns
            // 2 with params 0 if allocation succeeds, and is finished through 0x801A9F58.
            if (c.V0 == 0u)
            {
                // nop // branch delay slot (executed first)

                goto L0000DACC;
            }
            // L0000DCFC: play sound 1667
            c.V0 = 2147745792u; // lui $v0, 0x8017
            c.V0 = mem.ReadU32(c.V0 - 14372u); // lw $v0, -0x3824($v0)
            c.A0 = 1667u; // li $a0, 1667
            c.RA = 2149211716u; // jal playSound
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u; // lui $a0, 0x8018
            c.A0 = c.A0 - 10152u; // addiu $a0, $a0, -0x27a8
            c.A1 = c.A0 + 6016u; // addiu $a1, $a0, 0x1780
            c.RA = 2149211732u; // jal AllocEntity
            AllocEntity_rare(c, m);
            c.S0 = c.V0; // move $s0, $v0
            if (c.S0 == 0u)
            {
                // nop // branch delay slot (executed first)

                // L0000DD98:
                c.A0 = 2u; // li $a0, 2
            }
            else
            {
                // nop // branch delay slot (executed first)

                // L0000DD68:
                c.A0 = 2u; // li $a0, 2
                c.A1 = c.S0; // move $a1, $s0
                c.RA = 2149211752u; // jal CreateEntityFromCurrentEntity
                CreateEntityFromCurrentEntity_rare(c, m);
                mem.WriteU16(c.S0 + 48u, 0); // sh $zero, 0x30($s0)
            }

        // L0000DD9C:
        L0000DD9C:
            c.A0 = c.S1; // move $a0, $s1
            c.RA = 2149211764u; // jal 0x801a9f58
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149228376u);

        L0000DACC:
            c.RA = mem.ReadU32(c.SP + 64u); // lw $ra, 0x40($sp)
            c.S1 = mem.ReadU32(c.SP + 60u); // lw $s1, 0x3c($sp)
            c.S0 = mem.ReadU32(c.SP + 56u); // lw $s0, 0x38($sp)
            c.SP = c.SP + 72u; // addiu $sp, $sp, 0x48
            return;
        }
    }
}
