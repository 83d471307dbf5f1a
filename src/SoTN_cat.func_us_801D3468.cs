using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        /// <summary>
        /// Per-frame update of a chain of A0 segments, reached through the owner record whose
        /// address is stored at 0x80070000 - 0x3C48. Each segment holds four corners at a stride of
        /// 12 bytes: colour bytes at +4, +0x10, +0x1C and +0x28, and halfword pairs at +8, +0x14,
        /// +0x20 and +0x2C. Offset 0 links to the next segment. The head fields are set from the
        /// owner. Then one pass smooths and probes collision, and a second pass nudges every
        /// segment again. Nothing checks the links for zero, so when A0 is 2 or more the chain must
        /// hold at least A0 segments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D3468(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless the memory passed in is a PSMemory, and
            // every routine here depends on that.
            PSMemory ram = (PSMemory)m;
            // lui $a1, 0x8007
            c.A1 = 0x80070000u;
            // lw $a1, -0x3C48($a1)
            c.A1 = ram.ReadU32(c.A1 - 0x3C48u);
            // addiu $sp, $sp, -0x60
            c.SP = c.SP - 0x60;
            // sw $s4, 0x58($sp)
            ram.WriteU32(c.SP + 88, c.S4);
            // move $s4, $a0
            c.S4 = c.A0;
            // sw $ra, 0x5C($sp)
            ram.WriteU32(c.SP + 92, c.RA);
            // sw $s3, 0x54($sp)
            ram.WriteU32(c.SP + 84, c.S3);
            // sw $s2, 0x50($sp)
            ram.WriteU32(c.SP + 80, c.S2);
            // sw $s1, 0x4C($sp)
            ram.WriteU32(c.SP + 76, c.S1);
            // sw $s0, 0x48($sp)
            ram.WriteU32(c.SP + 72, c.S0);
            // lw $s0, 0x80($a1)
            c.S0 = ram.ReadU32(c.A1 + 128);
            // lhu $v0, 2($a1)
            c.V0 = ram.ReadU16(c.A1 + 2);
            // lhu $v1, 0x92($a1)
            c.V1 = ram.ReadU16(c.A1 + 146);
            // lhu $a0, 0x8C($a1)
            c.A0 = ram.ReadU16(c.A1 + 140);
            // addu $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // addu $v0, $v0, $a0
            c.V0 = c.V0 + c.A0;
            // sh $v0, 8($s0)
            ram.WriteU16(c.S0 + 8, (ushort)(c.V0));
            // lhu $v0, 2($a1)
            c.V0 = ram.ReadU16(c.A1 + 2);
            // sh $v0, 0x20($s0)
            ram.WriteU16(c.S0 + 32, (ushort)(c.V0));
            // lhu $v0, 6($a1)
            c.V0 = ram.ReadU16(c.A1 + 6);
            // lhu $v1, 0x90($a1)
            c.V1 = ram.ReadU16(c.A1 + 144);
            // subu $v0, $v0, $v1
            c.V0 = c.V0 - c.V1;
            // sh $v0, 0xA($s0)
            ram.WriteU16(c.S0 + 10, (ushort)(c.V0));
            // lhu $v0, 6($a1)
            c.V0 = ram.ReadU16(c.A1 + 6);
            // sh $v0, 0x22($s0)
            ram.WriteU16(c.S0 + 34, (ushort)(c.V0));
            // lw $s0, 0x84($a1)
            c.S0 = ram.ReadU32(c.A1 + 132);
            // lhu $v0, 0x96($a1)
            c.V0 = ram.ReadU16(c.A1 + 150);
            // sh $v0, 0xE($s0)
            ram.WriteU16(c.S0 + 14, (ushort)(c.V0));
            // lhu $v0, 0xBE($a1)
            c.V0 = ram.ReadU16(c.A1 + 190);
            // lhu $v1, 0x14E($a1)
            c.V1 = ram.ReadU16(c.A1 + 334);
            // lhu $a0, 0x148($a1)
            c.A0 = ram.ReadU16(c.A1 + 328);
            // addu $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // addu $v0, $v0, $a0
            c.V0 = c.V0 + c.A0;
            // sh $v0, 0x14($s0)
            ram.WriteU16(c.S0 + 20, (ushort)(c.V0));
            // lhu $v0, 0xBE($a1)
            c.V0 = ram.ReadU16(c.A1 + 190);
            // sh $v0, 0x2C($s0)
            ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
            // lhu $v0, 0xC2($a1)
            c.V0 = ram.ReadU16(c.A1 + 194);
            // lhu $v1, 0x14C($a1)
            c.V1 = ram.ReadU16(c.A1 + 332);
            // subu $v0, $v0, $v1
            c.V0 = c.V0 - c.V1;
            // sh $v0, 0x16($s0)
            ram.WriteU16(c.S0 + 22, (ushort)(c.V0));
            // lhu $v0, 0xC2($a1)
            c.V0 = ram.ReadU16(c.A1 + 194);
            // sh $v0, 0x2E($s0)
            ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
            // lbu $v0, 0x9F($a1)
            c.V0 = ram.ReadU8(c.A1 + 159);
            // move $s3, $zero
            c.S3 = 0u;
            // A nonzero owner byte 0x9F turns on tinting. Bits 0x31 are ORed into +0x32, and owner
            // byte 0xA0 is copied into all twelve colour bytes, so every channel of every corner
            // ends up equal. A1 is overwritten during the copy, which is why the owner pointer is
            // reloaded below.
            if (c.V0 != 0u)
            {
                // lhu $v0, 0x32($s0)
                c.V0 = ram.ReadU16(c.S0 + 50);
                // ori $v0, $v0, 0x31
                c.V0 = c.V0 | 49u;
                // sh $v0, 0x32($s0)
                ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
                // lbu $v0, 0xA0($a1)
                c.V0 = ram.ReadU8(c.A1 + 160);
                // sb $v0, 4($s0)
                ram.WriteU8(c.S0 + 4, (byte)(c.V0));
                // lbu $v1, 4($s0)
                c.V1 = ram.ReadU8(c.S0 + 4);
                // lbu $a0, 4($s0)
                c.A0 = ram.ReadU8(c.S0 + 4);
                // lbu $a1, 4($s0)
                c.A1 = ram.ReadU8(c.S0 + 4);
                // sb $v0, 6($s0)
                ram.WriteU8(c.S0 + 6, (byte)(c.V0));
                // sb $v0, 5($s0)
                ram.WriteU8(c.S0 + 5, (byte)(c.V0));
                // sb $v1, 0x12($s0)
                ram.WriteU8(c.S0 + 18, (byte)(c.V1));
                // sb $v1, 0x11($s0)
                ram.WriteU8(c.S0 + 17, (byte)(c.V1));
                // sb $v1, 0x10($s0)
                ram.WriteU8(c.S0 + 16, (byte)(c.V1));
                // sb $a0, 0x1E($s0)
                ram.WriteU8(c.S0 + 30, (byte)(c.A0));
                // sb $a0, 0x1D($s0)
                ram.WriteU8(c.S0 + 29, (byte)(c.A0));
                // sb $a0, 0x1C($s0)
                ram.WriteU8(c.S0 + 28, (byte)(c.A0));
                // sb $a1, 0x2A($s0)
                ram.WriteU8(c.S0 + 42, (byte)(c.A1));
                // sb $a1, 0x29($s0)
                ram.WriteU8(c.S0 + 41, (byte)(c.A1));
                // sb $a1, 0x28($s0)
                ram.WriteU8(c.S0 + 40, (byte)(c.A1));
                // lui $v0, 0x8007
                c.V0 = 0x80070000u;
                // lw $v0, -0x3C48($v0)
                c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
                // lbu $v0, 0xA1($v0)
                c.V0 = ram.ReadU8(c.V0 + 161);
                // Effects spawn only when owner byte 0xA1 is also nonzero. Masking Random_cat to 6
                // bits gives a 1 in 64 chance per segment per frame.
                if (c.V0 != 0u)
                {
                    // jal Game::Random()
                    c.RA = 0x801D35B4u;
                    Random_cat(c, m);
                    // andi $v0, $v0, 0x3F
                    c.V0 = c.V0 & 63u;
                    if (c.V0 == 0u)
                    {
                        // lui $a0, 0x8008
                        c.A0 = 0x80080000u;
                        // addiu $a0, $a0, -0x27A8
                        c.A0 = c.A0 - 0x27A8u;
                        // addiu $a1, $a0, 0x1780
                        c.A1 = c.A0 + 0x1780u;
                        // jal Entity::AllocEntity(Entity* firstEntity, Entity* lastEntity)
                        c.RA = 0x801D35D0u;
                        // Searches the 0x1780-byte slot range that starts at 0x80080000 - 0x27A8.
                        // A zero result means no slot was free, and the spawn is dropped for this
                        // frame.
                        AllocEntity_cat(c, m);
                        // move $s1, $v0
                        c.S1 = c.V0;
                        // li $a0, 6
                        c.A0 = 6u;
                        if (c.S1 != 0u)
                        {
                            // move $a1, $s1
                            c.A1 = c.S1;
                            // jal Entity::CreateEntityFromCurrentEntity(s32 entityID, Entity *entity)
                            c.RA = 0x801D35E4u;
                            // A0 still holds the 6 loaded before the branch, so the new slot is
                            // created with id 6 from the current entity. Its +0x30 is then set to
                            // 16, and its position is taken from this segment's last corner.
                            CreateEntityFromCurrentEntity_cat(c, m);
                            // li $v0, 0x10
                            c.V0 = 16u;
                            // sh $v0, 0x30($s1)
                            ram.WriteU16(c.S1 + 48, (ushort)(c.V0));
                            // lhu $v0, 0x2C($s0)
                            c.V0 = ram.ReadU16(c.S0 + 44);
                            // sh $v0, 2($s1)
                            ram.WriteU16(c.S1 + 2, (ushort)(c.V0));
                            // lhu $v0, 0x2E($s0)
                            c.V0 = ram.ReadU16(c.S0 + 46);
                            // sh $v0, 6($s1)
                            ram.WriteU16(c.S1 + 6, (ushort)(c.V0));
                            // jal Game::Random()
                            c.RA = 0x801D3604u;
                            // Subtracts 0 to 7 (Random_cat & 7) from the copied second halfword,
                            // so effects spawned from the same corner do not land exactly on top
                            // of each other.
                            Random_cat(c, m);
                            // lhu $v1, 6($s1)
                            c.V1 = ram.ReadU16(c.S1 + 6);
                            // andi $v0, $v0, 7
                            c.V0 = c.V0 & 7u;
                            // subu $v1, $v1, $v0
                            c.V1 = c.V1 - c.V0;
                            // sh $v1, 6($s1)
                            ram.WriteU16(c.S1 + 6, (ushort)(c.V1));
                        }
                    }
                }
            }
            // lui $v0, 0x8007
            c.V0 = 0x80070000u;
            // lw $v0, -0x3C48($v0)
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            // lw $s0, 0x80($v0)
            c.S0 = ram.ReadU32(c.V0 + 128);
            // addiu $v0, $s4, -1
            c.V0 = c.S4 - 1u;
            // This is a signed test. With A0 of 1 or less, the loop is skipped and only the head
            // fields are written. Otherwise the loop runs A0 - 1 times and covers every segment
            // but the last; the last one still gets its first and third corners written from its
            // predecessor.
            if (unchecked((int)c.V0 > 0))
            {
                // The next pointer is read into S2 before any call. S0 moves to it only at the end
                // of the body, after the shared corners have been copied over.
                do
                {
                    // Poll for an interrupt.  This is placed at any jump locations to prevent deadlocks
                    ZalriVel.Runtime.Interrupts.Poll(c, m);

                    // lui $v1, 0x8007
                    c.V1 = 0x80070000u;
                    // lw $v1, -0x3C48($v1)
                    c.V1 = ram.ReadU32(c.V1 - 0x3C48u);
                    // lhu $v0, 0x96($v1)
                    c.V0 = ram.ReadU16(c.V1 + 150);
                    // sh $v0, 0xE($s0)
                    ram.WriteU16(c.S0 + 14, (ushort)(c.V0));
                    // lbu $v0, 0x9F($v1)
                    c.V0 = ram.ReadU8(c.V1 + 159);
                    // lw $s2, 0($s0)
                    c.S2 = ram.ReadU32(c.S0 + 0);
                    // This repeats the head's tint and its 1 in 64 spawn for each segment. Here V1
                    // holds the owner pointer and the colour copy overwrites it, so the pointer is
                    // reloaded before the 0xA1 test.
                    if (c.V0 != 0u)
                    {
                        // lhu $v0, 0x32($s0)
                        c.V0 = ram.ReadU16(c.S0 + 50);
                        // ori $v0, $v0, 0x31
                        c.V0 = c.V0 | 49u;
                        // sh $v0, 0x32($s0)
                        ram.WriteU16(c.S0 + 50, (ushort)(c.V0));
                        // lbu $v0, 0xA0($v1)
                        c.V0 = ram.ReadU8(c.V1 + 160);
                        // sb $v0, 4($s0)
                        ram.WriteU8(c.S0 + 4, (byte)(c.V0));
                        // lbu $v1, 4($s0)
                        c.V1 = ram.ReadU8(c.S0 + 4);
                        // lbu $a0, 4($s0)
                        c.A0 = ram.ReadU8(c.S0 + 4);
                        // lbu $a1, 4($s0)
                        c.A1 = ram.ReadU8(c.S0 + 4);
                        // sb $v0, 6($s0)
                        ram.WriteU8(c.S0 + 6, (byte)(c.V0));
                        // sb $v0, 5($s0)
                        ram.WriteU8(c.S0 + 5, (byte)(c.V0));
                        // sb $v1, 0x12($s0)
                        ram.WriteU8(c.S0 + 18, (byte)(c.V1));
                        // sb $v1, 0x11($s0)
                        ram.WriteU8(c.S0 + 17, (byte)(c.V1));
                        // sb $v1, 0x10($s0)
                        ram.WriteU8(c.S0 + 16, (byte)(c.V1));
                        // sb $a0, 0x1E($s0)
                        ram.WriteU8(c.S0 + 30, (byte)(c.A0));
                        // sb $a0, 0x1D($s0)
                        ram.WriteU8(c.S0 + 29, (byte)(c.A0));
                        // sb $a0, 0x1C($s0)
                        ram.WriteU8(c.S0 + 28, (byte)(c.A0));
                        // sb $a1, 0x2A($s0)
                        ram.WriteU8(c.S0 + 42, (byte)(c.A1));
                        // sb $a1, 0x29($s0)
                        ram.WriteU8(c.S0 + 41, (byte)(c.A1));
                        // sb $a1, 0x28($s0)
                        ram.WriteU8(c.S0 + 40, (byte)(c.A1));
                        // lui $v0, 0x8007
                        c.V0 = 0x80070000u;
                        // lw $v0, -0x3C48($v0)
                        c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
                        // lbu $v0, 0xA1($v0)
                        c.V0 = ram.ReadU8(c.V0 + 161);
                        if (c.V0 != 0u)
                        {
                            // jal Game::Random()
                            c.RA = 0x801D36D0u;
                            Random_cat(c, m);
                            // andi $v0, $v0, 0x3F
                            c.V0 = c.V0 & 63u;
                            if (c.V0 == 0u)
                            {
                                // lui $a0, 0x8008
                                c.A0 = 0x80080000u;
                                // addiu $a0, $a0, -0x27A8
                                c.A0 = c.A0 - 0x27A8u;
                                // addiu $a1, $a0, 0x1780
                                c.A1 = c.A0 + 0x1780u;
                                // jal Entity::AllocEntity(Entity* firstEntity, Entity* lastEntity)
                                c.RA = 0x801D36ECu;
                                AllocEntity_cat(c, m);
                                // move $s1, $v0
                                c.S1 = c.V0;
                                // li $a0, 6
                                c.A0 = 6u;
                                if (c.S1 != 0u)
                                {
                                    // move $a1, $s1
                                    c.A1 = c.S1;
                                    // jal Entity::CreateEntityFromCurrentEntity(s32 entityID, Entity *entity)
                                    c.RA = 0x801D3700u;
                                    CreateEntityFromCurrentEntity_cat(c, m);
                                    // li $v0, 0x10
                                    c.V0 = 16u;
                                    // sh $v0, 0x30($s1)
                                    ram.WriteU16(c.S1 + 48, (ushort)(c.V0));
                                    // lhu $v0, 0x2C($s0)
                                    c.V0 = ram.ReadU16(c.S0 + 44);
                                    // sh $v0, 2($s1)
                                    ram.WriteU16(c.S1 + 2, (ushort)(c.V0));
                                    // lhu $v0, 0x2E($s0)
                                    c.V0 = ram.ReadU16(c.S0 + 46);
                                    // sh $v0, 6($s1)
                                    ram.WriteU16(c.S1 + 6, (ushort)(c.V0));
                                    // jal Game::Random()
                                    c.RA = 0x801D3720u;
                                    Random_cat(c, m);
                                    // lhu $v1, 6($s1)
                                    c.V1 = ram.ReadU16(c.S1 + 6);
                                    // andi $v0, $v0, 7
                                    c.V0 = c.V0 & 7u;
                                    // subu $v1, $v1, $v0
                                    c.V1 = c.V1 - c.V0;
                                    // sh $v1, 6($s1)
                                    ram.WriteU16(c.S1 + 6, (ushort)(c.V1));
                                }
                            }
                        }
                    }
                    // lh $v1, 0x14($s2)
                    c.V1 = (uint)(short)(ram.ReadU16(c.S2 + 20));
                    // lh $v0, 8($s0)
                    c.V0 = (uint)(short)(ram.ReadU16(c.S0 + 8));
                    // lh $a0, 0x16($s2)
                    c.A0 = (uint)(short)(ram.ReadU16(c.S2 + 22));
                    // addu $a2, $v1, $v0
                    c.A2 = c.V1 + c.V0;
                    // srl $v0, $a2, 0x1F
                    c.V0 = c.A2 >> 31;
                    // addu $v0, $a2, $v0
                    c.V0 = c.A2 + c.V0;
                    // lh $v1, 0xA($s0)
                    c.V1 = (uint)(short)(ram.ReadU16(c.S0 + 10));
                    // sra $a2, $v0, 1
                    c.A2 = unchecked((uint)((int)(c.V0) >> 1));
                    // addu $a0, $a0, $v1
                    c.A0 = c.A0 + c.V1;
                    // srl $v0, $a0, 0x1F
                    c.V0 = c.A0 >> 31;
                    // addu $v0, $a0, $v0
                    c.V0 = c.A0 + c.V0;
                    // sra $a0, $v0, 1
                    c.A0 = unchecked((uint)((int)(c.V0) >> 1));
                    // lh $v0, 0x14($s0)
                    c.V0 = (uint)(short)(ram.ReadU16(c.S0 + 20));
                    // lh $v1, 0x16($s0)
                    c.V1 = (uint)(short)(ram.ReadU16(c.S0 + 22));
                    // subu $a1, $v0, $a2
                    c.A1 = c.V0 - c.A2;
                    // subu $v1, $v1, $a0
                    c.V1 = c.V1 - c.A0;
                    // move $v0, $a1
                    c.V0 = c.A1;
                    // Corner +0x14/+0x16 is eased toward the midpoint of this segment's +8/+0xA
                    // and the next segment's +0x14/+0x16, keeping one eighth of its offset: new =
                    // mid + (old - mid) / 8. The srl/add/sra pairs halve with rounding toward
                    // zero, and adding 7 before the shift does the same for the division by 8.
                    // Example: 10 and 20 give a mid of 15, so old 31 becomes 15 + 16 / 8 = 17 and
                    // old 0 becomes 15 + ((-15 + 7) >> 3) = 14. The result is also written to the
                    // next segment's +8/+0xA, so neighbouring segments keep a shared edge.
                    if (unchecked((int)c.A1 < 0))
                    {
                        // addiu $v0, $a1, 7
                        c.V0 = c.A1 + 7u;
                    }
                    // sra $v0, $v0, 3
                    c.V0 = unchecked((uint)(((int)c.V0) >> 3));
                    // addu $a1, $v0, $a2
                    c.A1 = c.V0 + c.A2;
                    // move $v0, $v1
                    c.V0 = c.V1;
                    if (unchecked((int)c.V1 < 0))
                    {
                        // addiu $v0, $v1, 7
                        c.V0 = c.V1 + 7u;
                    }
                    // sra $v1, $v0, 3
                    c.V1 = unchecked((uint)(((int)c.V0) >> 3));
                    // addu $v1, $v1, $a0
                    c.V1 = c.V1 + c.A0;
                    // move $v0, $a1
                    c.V0 = c.A1;
                    // sh $v0, 0x14($s0)
                    ram.WriteU16(c.S0 + 20, (ushort)(c.V0));
                    // sh $v0, 8($s2)
                    ram.WriteU16(c.S2 + 8, (ushort)(c.V0));
                    // sh $v1, 0x16($s0)
                    ram.WriteU16(c.S0 + 22, (ushort)(c.V1));
                    // sh $v1, 0xA($s2)
                    ram.WriteU16(c.S2 + 10, (ushort)(c.V1));
                    // lh $v1, 0x2C($s2)
                    c.V1 = (uint)(short)(ram.ReadU16(c.S2 + 44));
                    // lh $v0, 0x20($s0)
                    c.V0 = (uint)(short)(ram.ReadU16(c.S0 + 32));
                    // lh $a0, 0x2E($s2)
                    c.A0 = (uint)(short)(ram.ReadU16(c.S2 + 46));
                    // addu $a2, $v1, $v0
                    c.A2 = c.V1 + c.V0;
                    // srl $v0, $a2, 0x1F
                    c.V0 = c.A2 >> 31;
                    // addu $v0, $a2, $v0
                    c.V0 = c.A2 + c.V0;
                    // lh $v1, 0x22($s0)
                    c.V1 = (uint)(short)(ram.ReadU16(c.S0 + 34));
                    // sra $a2, $v0, 1
                    c.A2 = unchecked((uint)((int)(c.V0) >> 1));
                    // addu $a0, $a0, $v1
                    c.A0 = c.A0 + c.V1;
                    // srl $v0, $a0, 0x1F
                    c.V0 = c.A0 >> 31;
                    // addu $v0, $a0, $v0
                    c.V0 = c.A0 + c.V0;
                    // sra $a0, $v0, 1
                    c.A0 = unchecked((uint)((int)(c.V0) >> 1));
                    // lh $v0, 0x2C($s0)
                    c.V0 = (uint)(short)(ram.ReadU16(c.S0 + 44));
                    // lh $v1, 0x2E($s0)
                    c.V1 = (uint)(short)(ram.ReadU16(c.S0 + 46));
                    // subu $a1, $v0, $a2
                    c.A1 = c.V0 - c.A2;
                    // subu $v1, $v1, $a0
                    c.V1 = c.V1 - c.A0;
                    // move $v0, $a1
                    c.V0 = c.A1;
                    // The last corner +0x2C/+0x2E gets the same easing, measured against the next
                    // segment's +0x2C/+0x2E and this segment's +0x20/+0x22. Unlike the corner
                    // above, it is not copied to the next segment yet. Collision may still move
                    // it, so the copy waits until the end of the body.
                    if (unchecked((int)c.A1 < 0))
                    {
                        // addiu $v0, $a1, 7
                        c.V0 = c.A1 + 7u;
                    }
                    // sra $v0, $v0, 3
                    c.V0 = unchecked((uint)(((int)c.V0) >> 3));
                    // addu $a1, $v0, $a2
                    c.A1 = c.V0 + c.A2;
                    // move $v0, $v1
                    c.V0 = c.V1;
                    if (unchecked((int)c.V1 < 0))
                    {
                        // addiu $v0, $v1, 7
                        c.V0 = c.V1 + 7u;
                    }
                    // sra $v0, $v0, 3
                    c.V0 = unchecked((uint)(((int)c.V0) >> 3));
                    // addu $v1, $v0, $a0
                    c.V1 = c.V0 + c.A0;
                    // move $a0, $s0
                    c.A0 = c.S0;
                    // sh $a1, 0x2C($s0)
                    ram.WriteU16(c.S0 + 44, (ushort)(c.A1));
                    // sh $v1, 0x2E($s0)
                    ram.WriteU16(c.S0 + 46, (ushort)(c.V1));
                    // jal func_us_801D3A50
                    c.RA = 0x801D3824u;
                    // Probes collision at the last corner. A return of 1 means no hit. A return of
                    // 0 means the corner was pushed out and a direction tag from 0 to 3 is already
                    // stored in +0x1F.
                    func_us_801D3A50(c, m);
                    // andi $v0, $v0, 0xFF
                    c.V0 = c.V0 & 255u;
                    if (c.V0 == 0u)
                    {
                        // srl $v0, $s4, 0x1F
                        c.V0 = c.S4 >> 31;
                    }
                    else
                    {
                        // srl $v0, $s4, 0x1F
                        c.V0 = c.S4 >> 31;
                        // addu $v0, $s4, $v0
                        c.V0 = c.S4 + c.V0;
                        // sra $v0, $v0, 1
                        c.V0 = unchecked((uint)((int)(c.V0) >> 1));
                        // slt $v0, $s3, $v0
                        c.V0 = (uint)(((int)c.S3 < (int)c.V0) ? 1 : 0);
                        // When there is no hit, the tag is refreshed from the owner. Segments
                        // before index A0 / 2 (rounded toward zero) take the low two bits of owner
                        // byte 0x8A, and the rest take those of owner byte 0x146. With A0 = 9,
                        // indices 0 to 3 use 0x8A and indices 4 to 7 use 0x146.
                        if (c.V0 != 0u)
                        {
                            // lui $v0, 0x8007
                            c.V0 = 0x80070000u;
                            // lw $v0, -0x3C48($v0)
                            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
                            // lbu $v0, 0x8A($v0)
                            c.V0 = ram.ReadU8(c.V0 + 138);
                            // andi $v0, $v0, 3
                            c.V0 = c.V0 & 3u;
                        }
                        else
                        {
                            // lui $v0, 0x8007
                            c.V0 = 0x80070000u;
                            // lw $v0, -0x3C48($v0)
                            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
                            // lbu $v0, 0x146($v0)
                            c.V0 = ram.ReadU8(c.V0 + 326);
                            // andi $v0, $v0, 3
                            c.V0 = c.V0 & 3u;
                        }
                        // sb $v0, 0x1F($s0)
                        ram.WriteU8(c.S0 + 31, (byte)(c.V0));
                    }
                    // lui $v0, 0x8007
                    c.V0 = 0x80070000u;
                    // lw $v0, -0x3C48($v0)
                    c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
                    // lbu $v0, 0x9C($v0)
                    c.V0 = ram.ReadU8(c.V0 + 156);
                    // A nonzero owner byte 0x9C skips the nudge and the second probe in this pass
                    // only. The second pass below runs either way.
                    if (c.V0 != 0u)
                    {
                        // li $v0, 1
                        c.V0 = 1u;
                    }
                    else
                    {
                        // li $v0, 1
                        c.V0 = 1u;
                        // lbu $v1, 0x1F($s0)
                        c.V1 = ram.ReadU8(c.S0 + 31);
                        // Steps the last corner 3 units according to the tag: 0 adds to +0x2E, 1
                        // subtracts from it, 2 adds to +0x2C and 3 subtracts from it. When a tag's
                        // ranking key in func_us_801D3A50 is positive, the step runs against the
                        // push that tag applies there. The corner is thus drawn back toward the
                        // surface, and func_us_801D3C1C pushes it out again if it lands in
                        // collision.
                        if (c.V1 == c.V0)
                        {
                            // slti $v0, $v1, 2
                            c.V0 = (uint)((((int)c.V1) < 2) ? 1 : 0);
                            // lhu $v0, 0x2E($s0)
                            c.V0 = ram.ReadU16(c.S0 + 46);
                            // addiu $v0, $v0, -3
                            c.V0 = c.V0 - 3u;
                            // sh $v0, 0x2E($s0)
                            ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        }
                        else
                        {
                            // slti $v0, $v1, 2
                            c.V0 = (uint)((((int)c.V1) < 2) ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                if (c.V1 == 0u)
                                {
                                    // lhu $v0, 0x2E($s0)
                                    c.V0 = ram.ReadU16(c.S0 + 46);
                                    // addiu $v0, $v0, 3
                                    c.V0 = c.V0 + 3u;
                                    // sh $v0, 0x2E($s0)
                                    ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
                                }
                            }
                            else
                            {
                                // li $v0, 2
                                c.V0 = 2u;
                                if (c.V1 == c.V0)
                                {
                                    // lhu $v0, 0x2C($s0)
                                    c.V0 = ram.ReadU16(c.S0 + 44);
                                    // addiu $v0, $v0, 3
                                    c.V0 = c.V0 + 3u;
                                    // sh $v0, 0x2C($s0)
                                    ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                }
                                else
                                {
                                    // li $v0, 3
                                    c.V0 = 3u;
                                    if (c.V1 == c.V0)
                                    {
                                        // lhu $v0, 0x2C($s0)
                                        c.V0 = ram.ReadU16(c.S0 + 44);
                                        // addiu $v0, $v0, -3
                                        c.V0 = c.V0 - 3u;
                                        // sh $v0, 0x2C($s0)
                                        ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                    }
                                }
                            }
                        }
                        // move $a0, $s0
                        c.A0 = c.S0;
                        // jal func_us_801D3C1C
                        c.RA = 0x801D3928u;
                        // Probes again and pushes out along the stored tag only, without ranking
                        // directions anew.
                        func_us_801D3C1C(c, m);
                    }
                    // lhu $v0, 0x2C($s0)
                    c.V0 = ram.ReadU16(c.S0 + 44);
                    // addiu $s3, $s3, 1
                    c.S3 = c.S3 + 1u;
                    // sh $v0, 0x20($s2)
                    ram.WriteU16(c.S2 + 32, (ushort)(c.V0));
                    // lhu $v0, 0x2E($s0)
                    c.V0 = ram.ReadU16(c.S0 + 46);
                    // move $s0, $s2
                    c.S0 = c.S2;
                    // sh $v0, 0x22($s0)
                    ram.WriteU16(c.S0 + 34, (ushort)(c.V0));
                    // addiu $v0, $s4, -1
                    c.V0 = c.S4 - 1u;
                    // slt $v0, $s3, $v0
                    c.V0 = (uint)((((int)c.S3) < ((int)c.V0)) ? 1 : 0);
                }
                while (c.V0 != 0u);
            }
            // lui $v0, 0x8007
            c.V0 = 0x80070000u;
            // lw $v0, -0x3C48($v0)
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            // lw $s0, 0x80($v0)
            c.S0 = ram.ReadU32(c.V0 + 128);
            // addiu $v0, $s4, -1
            c.V0 = c.S4 - 1u;
            // move $s3, $zero
            c.S3 = 0u;
            // The second pass walks the same A0 - 1 segments from the head. It applies a 2-unit
            // nudge and always re-probes, then copies each result into the next segment's
            // +0x20/+0x22.
            if (unchecked((int)c.V0 > 0))
            {
                // li $v0, 1
                c.V0 = 1u;
                // V0 is 1 on entry, and the loop repeats only when slt yields 1. So V0 is always 1
                // at the top of the body, and the tag compare below relies on it without
                // reloading.
                do
                {
                    // Poll for an interrupt.  This is placed at any jump locations to prevent deadlocks
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // lbu $v1, 0x1F($s0)
                    c.V1 = ram.ReadU8(c.S0 + 31);
                    // lw $s2, 0($s0)
                    c.S2 = ram.ReadU32(c.S0 + 0);
                    // Tag 1 subtracts 2 from +0x2E. Tags 0, 2 and 3 step as in the first pass but
                    // by 2, and tag values above 3 leave the corner where it is.
                    if (c.V1 == c.V0)
                    {
                        // slti $v0, $v1, 2
                        c.V0 = (uint)((((int)c.V1) < 2) ? 1 : 0);
                        // lhu $v0, 0x2E($s0)
                        c.V0 = ram.ReadU16(c.S0 + 46);
                        // addiu $v0, $v0, -2
                        c.V0 = c.V0 - 2u;
                        // sh $v0, 0x2E($s0)
                        ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
                    }
                    else
                    {
                        // slti $v0, $v1, 2
                        c.V0 = (uint)((((int)c.V1) < 2) ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            if (c.V1 == 0u)
                            {
                                // lhu $v0, 0x2E($s0)
                                c.V0 = ram.ReadU16(c.S0 + 46);
                                // addiu $v0, $v0, 2
                                c.V0 = c.V0 + 2u;
                                // sh $v0, 0x2E($s0)
                                ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
                            }
                        }
                        else
                        {
                            // li $v0, 2
                            c.V0 = 2u;
                            if (c.V1 == c.V0)
                            {
                                // lhu $v0, 0x2C($s0)
                                c.V0 = ram.ReadU16(c.S0 + 44);
                                // addiu $v0, $v0, 2
                                c.V0 = c.V0 + 2u;
                                // sh $v0, 0x2C($s0)
                                ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            }
                            else
                            {
                                // li $v0, 3
                                c.V0 = 3u;
                                if (c.V1 == c.V0)
                                {
                                    // lhu $v0, 0x2C($s0)
                                    c.V0 = ram.ReadU16(c.S0 + 44);
                                    // addiu $v0, $v0, -2
                                    c.V0 = c.V0 - 2u;
                                    // sh $v0, 0x2C($s0)
                                    ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                }
                            }
                        }
                    }
                    // move $a0, $s0
                    c.A0 = c.S0;
                    // jal func_us_801D3C1C
                    c.RA = 0x801D3A04u;
                    // The copy into the next segment has to follow this push, so that the next
                    // segment receives the corner's final position.
                    func_us_801D3C1C(c, m);
                    // lhu $v0, 0x2C($s0)
                    c.V0 = ram.ReadU16(c.S0 + 44);
                    // addiu $s3, $s3, 1
                    c.S3 = c.S3 + 1u;
                    // sh $v0, 0x20($s2)
                    ram.WriteU16(c.S2 + 32, (ushort)(c.V0));
                    // lhu $v0, 0x2E($s0)
                    c.V0 = ram.ReadU16(c.S0 + 46);
                    // move $s0, $s2
                    c.S0 = c.S2;
                    // sh $v0, 0x22($s0)
                    ram.WriteU16(c.S0 + 34, (ushort)(c.V0));
                    // addiu $v0, $s4, -1
                    c.V0 = c.S4 - 1u;
                    // slt $v0, $s3, $v0
                    c.V0 = (uint)((((int)c.S3) < ((int)c.V0)) ? 1 : 0);
                }
                while (c.V0 != 0u);
                // li $v0, 1
                c.V0 = 1u;
            }
            // lw $ra, 0x5C($sp)
            c.RA = ram.ReadU32(c.SP + 92);
            // lw $s4, 0x58($sp)
            c.S4 = ram.ReadU32(c.SP + 88);
            // lw $s3, 0x54($sp)
            c.S3 = ram.ReadU32(c.SP + 84);
            // lw $s2, 0x50($sp)
            c.S2 = ram.ReadU32(c.SP + 80);
            // lw $s1, 0x4C($sp)
            c.S1 = ram.ReadU32(c.SP + 76);
            // lw $s0, 0x48($sp)
            c.S0 = ram.ReadU32(c.SP + 72);
            // addiu $sp, $sp, 0x60
            c.SP = c.SP + 96;
        }

        /// <summary>
        /// Probes collision at a segment's last corner (+0x2C/+0x2E) through the routine pointer
        /// stored at 0x80040000 - 0x3844. It returns 1 in V0 when the low two flag bits of the
        /// result are clear. Otherwise it picks a push direction, stores it in +0x1F, moves the
        /// corner along it and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D3A50(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // addiu $sp, $sp, -0x50
            c.SP = c.SP - 0x50;
            // sw $s0, 0x48($sp)
            ram.WriteU32(c.SP + 72, c.S0);
            // move $s0, $a0
            c.S0 = c.A0;
            // lui $v0, 0x8004
            c.V0 = 0x80040000u;
            // lw $v0, -0x3844($v0)
            c.V0 = ram.ReadU32(c.V0 - 0x3844u);
            // addiu $a2, $sp, 0x18
            c.A2 = c.SP + 24u;
            // sw $ra, 0x4C($sp)
            ram.WriteU32(c.SP + 76, c.RA);
            // lh $a0, 0x2C($s0)
            c.A0 = (uint)(short)(ram.ReadU16(c.S0 + 44));
            // lh $a1, 0x2E($s0)
            c.A1 = (uint)(short)(ram.ReadU16(c.S0 + 46));
            // move $a3, $zero
            c.A3 = 0u;
            // jalr $v0
            c.RA = 0x801D3A7Cu;
            // The called routine receives the two corner halfwords sign-extended in A0/A1, a
            // result buffer at SP + 0x18 in A2, and 0 in A3. Relative to that buffer, the offsets
            // read back are +0x14 for tag 2, +0x18 for tag 0, +0x1C for tag 3 and +0x20 for tag 1.
            // func_us_801D3C1C reads the same offsets from its own buffer.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // lw $v0, 0x18($sp)
            c.V0 = ram.ReadU32(c.SP + 24);
            // andi $v0, $v0, 3
            c.V0 = c.V0 & 3u;
            // Only the low two bits of the first result word decide whether there was a hit.
            if (c.V0 == 0u)
            {
                // li $v0, 1
                c.V0 = 1u;
            }
            else
            {
                // li $v0, 1
                c.V0 = 1u;
                // lhu $a0, 0x30($sp)
                c.A0 = ram.ReadU16(c.SP + 48);
                // lhu $a1, 0x38($sp)
                c.A1 = ram.ReadU16(c.SP + 56);
                // subu $a0, $zero, $a0
                c.A0 = 0u - c.A0;
                // sll $a1, $a1, 4
                c.A1 = c.A1 << 4;
                // addiu $a1, $a1, 1
                c.A1 = c.A1 + 1u;
                // sll $v1, $a0, 0x14
                c.V1 = c.A0 << 20;
                // sra $v1, $v1, 0x10
                c.V1 = unchecked((uint)(((int)c.V1) >> 16));
                // sll $v0, $a1, 0x10
                c.V0 = c.A1 << 16;
                // sra $v0, $v0, 0x10
                c.V0 = unchecked((uint)(((int)c.V0) >> 16));
                // slt $v1, $v1, $v0
                c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                // xori $a2, $v1, 1
                c.A2 = c.V1 ^ 1u;
                // lhu $v0, 0x2C($sp)
                c.V0 = ram.ReadU16(c.SP + 44);
                // lhu $v1, 0x34($sp)
                c.V1 = ram.ReadU16(c.SP + 52);
                // sll $a0, $a0, 4
                c.A0 = c.A0 << 4;
                // sh $a0, 0x10($sp)
                ram.WriteU16(c.SP + 16, (ushort)(c.A0));
                // addiu $a0, $sp, 0x10
                c.A0 = c.SP + 16u;
                // sh $a1, 0x12($sp)
                ram.WriteU16(c.SP + 18, (ushort)(c.A1));
                // subu $v0, $zero, $v0
                c.V0 = 0u - c.V0;
                // sll $v0, $v0, 4
                c.V0 = c.V0 << 4;
                // addiu $v0, $v0, 2
                c.V0 = c.V0 + 2u;
                // sll $v1, $v1, 4
                c.V1 = c.V1 << 4;
                // addiu $a1, $v1, 3
                c.A1 = c.V1 + 3u;
                // sll $v1, $a2, 1
                c.V1 = c.A2 << 1;
                // addu $v1, $v1, $a0
                c.V1 = c.V1 + c.A0;
                // sh $v0, 0x14($sp)
                ram.WriteU16(c.SP + 20, (ushort)(c.V0));
                // sll $v0, $v0, 0x10
                c.V0 = c.V0 << 16;
                // sh $a1, 0x16($sp)
                ram.WriteU16(c.SP + 22, (ushort)(c.A1));
                // lh $v1, 0($v1)
                c.V1 = (uint)(short)(ram.ReadU16(c.V1));
                // sra $v0, $v0, 0x10
                c.V0 = unchecked((uint)(((int)c.V0) >> 16));
                // slt $v0, $v0, $v1
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                // sll $v1, $a1, 0x10
                c.V1 = c.A1 << 16;
                // Four keys are built at SP + 0x10, just below the result buffer so they do not
                // overlap it. The keys are buffer +0x18 negated for tag 0, +0x20 for tag 1, +0x14
                // negated for tag 2 and +0x1C for tag 3. Each is shifted left by 4 with its tag in
                // the low nibble. The smallest signed 16-bit key wins, and the nibble settles
                // equal offsets in favour of the lower tag. Only offsets within -2048..2047 keep
                // their sign through the shift. Example: offsets -3, 5, -1 and 4 for tags 0 to 3
                // give keys 48, 81, 18 and 67, so tag 2 wins and +0x2C moves by -1.
                if (c.V0 != 0u)
                {
                    // li $a2, 2
                    c.A2 = 2u;
                }
                // sll $v0, $a2, 1
                c.V0 = c.A2 << 1;
                // addu $v0, $v0, $a0
                c.V0 = c.V0 + c.A0;
                // lh $v0, 0($v0)
                c.V0 = (uint)(short)(ram.ReadU16(c.V0));
                // sra $v1, $v1, 0x10
                c.V1 = unchecked((uint)(((int)c.V1) >> 16));
                // slt $v1, $v1, $v0
                c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                // sll $v0, $a2, 1
                c.V0 = c.A2 << 1;
                if (c.V1 != 0u)
                {
                    // li $a2, 3
                    c.A2 = 3u;
                    // sll $v0, $a2, 1
                    c.V0 = c.A2 << 1;
                }
                // addu $v0, $v0, $a0
                c.V0 = c.V0 + c.A0;
                // lhu $v1, 0($v0)
                c.V1 = ram.ReadU16(c.V0);
                // lui $v0, 0x8007
                c.V0 = 0x80070000u;
                // lw $v0, -0x3C48($v0)
                c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
                // andi $a0, $v1, 0xF
                c.A0 = c.V1 & 15u;
                // andi $a2, $v1, 2
                c.A2 = c.V1 & 2u;
                // lbu $a1, 0x8A($v0)
                c.A1 = ram.ReadU8(c.V0 + 138);
                // andi $v1, $v1, 2
                c.V1 = c.V1 & 2u;
                // andi $v0, $a1, 2
                c.V0 = c.A1 & 2u;
                // If bit 1 of the winning tag matches bit 1 of owner byte 0x8A (both in the 0/1
                // pair or both in the 2/3 pair), bit 0 is taken from 0x8A instead. The owner's
                // choice within that pair then overrides the ranked one. Example: tag 0 wins and
                // 0x8A ends in binary 01, so the tag becomes 1 and the push uses buffer +0x20
                // instead of +0x18.
                if (c.V1 != c.V0)
                {
                    // move $v1, $a0
                    c.V1 = c.A0;
                }
                else
                {
                    // move $v1, $a0
                    c.V1 = c.A0;
                    // andi $v0, $a1, 1
                    c.V0 = c.A1 & 1u;
                    // or $a0, $v0, $a2
                    c.A0 = c.V0 | c.A2;
                    // move $v1, $a0
                    c.V1 = c.A0;
                }
                // li $v0, 1
                c.V0 = 1u;
                // sb $a0, 0x1F($s0)
                ram.WriteU8(c.S0 + 31, (byte)(c.A0));
                // The tag is stored in +0x1F before the push, and the push uses the tag as
                // possibly overridden. Tags 0 and 1 add buffer +0x18 or +0x20 to +0x2E. Tags 2 and
                // 3 add buffer +0x14 or +0x1C to +0x2C.
                if (c.V1 == c.V0)
                {
                    // lhu $v0, 0x2E($s0)
                    c.V0 = ram.ReadU16(c.S0 + 46);
                    // lhu $v1, 0x38($sp)
                    c.V1 = ram.ReadU16(c.SP + 56);
                    // addu $v0, $v0, $v1
                    c.V0 = c.V0 + c.V1;
                    // sh $v0, 0x2E($s0)
                    ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
                }
                else
                {
                    // slti $v0, $v1, 2
                    c.V0 = (uint)((((int)c.V1) < 2) ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            // lhu $v0, 0x2E($s0)
                            c.V0 = ram.ReadU16(c.S0 + 46);
                            // lhu $v1, 0x30($sp)
                            c.V1 = ram.ReadU16(c.SP + 48);
                            // addu $v0, $v0, $v1
                            c.V0 = c.V0 + c.V1;
                            // sh $v0, 0x2E($s0)
                            ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        }
                    }
                    else
                    {
                        // li $v0, 2
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            // lhu $v0, 0x2C($s0)
                            c.V0 = ram.ReadU16(c.S0 + 44);
                            // lhu $v1, 0x2C($sp)
                            c.V1 = ram.ReadU16(c.SP + 44);
                            // addu $v0, $v0, $v1
                            c.V0 = c.V0 + c.V1;
                            // sh $v0, 0x2C($s0)
                            ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                        }
                        else
                        {
                            // li $v0, 3
                            c.V0 = 3u;
                            if (c.V1 == c.V0)
                            {
                                // lhu $v0, 0x2C($s0)
                                c.V0 = ram.ReadU16(c.S0 + 44);
                                // lhu $v1, 0x34($sp)
                                c.V1 = ram.ReadU16(c.SP + 52);
                                // addu $v0, $v0, $v1
                                c.V0 = c.V0 + c.V1;
                                // sh $v0, 0x2C($s0)
                                ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            }
                        }
                    }
                }
                // move $v0, $zero
                c.V0 = 0u;
            }
            // lw $ra, 0x4C($sp)
            c.RA = ram.ReadU32(c.SP + 76);
            // lw $s0, 0x48($sp)
            c.S0 = ram.ReadU32(c.SP + 72);
            // addiu $sp, $sp, 0x50
            c.SP = c.SP + 80;
        }

        /// <summary>
        /// Re-probes a segment's last corner at its current position. On a hit, it moves the corner
        /// along the tag already in +0x1F without choosing a new one. Callers do not use its V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D3C1C(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // addiu $sp, $sp, -0x48
            c.SP = c.SP - 0x48;
            // sw $s0, 0x38($sp)
            ram.WriteU32(c.SP + 56, c.S0);
            // move $s0, $a0
            c.S0 = c.A0;
            // addiu $a2, $sp, 0x10
            c.A2 = c.SP + 16u;
            // lui $v0, 0x8004
            c.V0 = 0x80040000u;
            // lw $v0, -0x3844($v0)
            c.V0 = ram.ReadU32(c.V0 - 0x3844u);
            // sw $ra, 0x40($sp)
            ram.WriteU32(c.SP + 64, c.RA);
            // sw $s1, 0x3C($sp)
            ram.WriteU32(c.SP + 60, c.S1);
            // lh $a0, 0x2C($s0)
            c.A0 = (uint)(short)(ram.ReadU16(c.S0 + 44));
            // lh $a1, 0x2E($s0)
            c.A1 = (uint)(short)(ram.ReadU16(c.S0 + 46));
            // lbu $s1, 0x1F($s0)
            c.S1 = ram.ReadU8(c.S0 + 31);
            // move $a3, $zero
            c.A3 = 0u;
            // jalr $v0
            c.RA = 0x801D3C50u;
            // This is the same probe call as in func_us_801D3A50, but with the buffer at SP +
            // 0x10. The tag offsets +0x14, +0x18, +0x1C and +0x20 therefore appear here as SP +
            // 0x24, 0x28, 0x2C and 0x30. The tag is held in S1, a register the MIPS calling
            // convention preserves across calls.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // lw $v0, 0x10($sp)
            c.V0 = ram.ReadU32(c.SP + 16);
            // andi $v0, $v0, 3
            c.V0 = c.V0 & 3u;
            // andi $v1, $s1, 0xFF
            c.V1 = c.S1 & 255u;
            // With the low two flag bits clear, nothing moves. Tag values above 3 also leave the
            // corner unchanged.
            if (c.V0 != 0u)
            {
                // li $v0, 1
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    // slti $v0, $v1, 2
                    c.V0 = (uint)((((int)c.V1) < 2) ? 1 : 0);
                    // lhu $v0, 0x2E($s0)
                    c.V0 = ram.ReadU16(c.S0 + 46);
                    // lhu $v1, 0x30($sp)
                    c.V1 = ram.ReadU16(c.SP + 48);
                    // addu $v0, $v0, $v1
                    c.V0 = c.V0 + c.V1;
                    // sh $v0, 0x2E($s0)
                    ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
                }
                else
                {
                    // slti $v0, $v1, 2
                    c.V0 = (uint)((((int)c.V1) < 2) ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            // lhu $v0, 0x2E($s0)
                            c.V0 = ram.ReadU16(c.S0 + 46);
                            // lhu $v1, 0x28($sp)
                            c.V1 = ram.ReadU16(c.SP + 40);
                            // addu $v0, $v0, $v1
                            c.V0 = c.V0 + c.V1;
                            // sh $v0, 0x2E($s0)
                            ram.WriteU16(c.S0 + 46, (ushort)(c.V0));
                        }
                    }
                    else
                    {
                        // li $v0, 2
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            // li $v0, 3
                            c.V0 = 3u;
                            // lhu $v0, 0x2C($s0)
                            c.V0 = ram.ReadU16(c.S0 + 44);
                            // lhu $v1, 0x24($sp)
                            c.V1 = ram.ReadU16(c.SP + 36);
                            // addu $v0, $v0, $v1
                            c.V0 = c.V0 + c.V1;
                            // sh $v0, 0x2C($s0)
                            ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                        }
                        else
                        {
                            // li $v0, 3
                            c.V0 = 3u;
                            if (c.V1 == c.V0)
                            {
                                // lhu $v0, 0x2C($s0)
                                c.V0 = ram.ReadU16(c.S0 + 44);
                                // lhu $v1, 0x2C($sp)
                                c.V1 = ram.ReadU16(c.SP + 44);
                                // addu $v0, $v0, $v1
                                c.V0 = c.V0 + c.V1;
                                // sh $v0, 0x2C($s0)
                                ram.WriteU16(c.S0 + 44, (ushort)(c.V0));
                            }
                        }
                    }
                }
            }
            // lw $ra, 0x40($sp)
            c.RA = ram.ReadU32(c.SP + 64);
            // lw $s1, 0x3C($sp)
            c.S1 = ram.ReadU32(c.SP + 60);
            // lw $s0, 0x38($sp)
            c.S0 = ram.ReadU32(c.SP + 56);
            // addiu $sp, $sp, 0x48
            c.SP = c.SP + 72;
        }
    }
}
