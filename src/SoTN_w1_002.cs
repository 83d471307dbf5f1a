using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Each routine follows the guest calling convention: arguments arrive in A0-A2 and results
    /// return in V0. SP, RA, S0 and S1 are saved and restored, so callers see them unchanged.
    /// </summary>
    public static class SoTN_w1_002
    {
        /// <summary>
        /// Zeroes the 47-word entity record at A0. If bit 23 of its word at offset 52 is set, it
        /// first calls a function pointer held in a global, passing the record's word at offset
        /// 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.S0); // sw $s0, 16($sp)
            c.S0 = c.A0; // or $s0, $a0, $zero
            p.WriteU32(c.SP + 20, c.RA); // sw $ra, 20($sp)
            c.V0 = p.ReadU32(c.S0 + 52); // lw $v0, 52($s0)
            // 8388608 is 1 << 23. This isolates bit 23 of the word at offset 52.
            c.V1 = 8388608; // lui $v1, 128
            c.V0 = c.V0 & c.V1; // and $v0, $v0, $v1
            if (c.V0 != 0) // bne $v0, $zero
            {
                // This call must come before the zeroing loop, because its argument is read from
                // the record that the loop clears.
                c.V0 = 0x80040000u; // lui $v0, 0x8004
                c.V0 = p.ReadU32(c.V0 - 14412); // lw $v0, -14412($v0)
                c.A0 = p.ReadU32(c.S0 + 100); // lw $a0, 100($s0)
                c.RA = 0x8017DC14u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0; // or $a0, $s0, $zero
            c.A1 = 47; // addiu $a1, $zero, 47
            c.V1 = 0; // or $v1, $zero, $zero
            // The loop writes before it tests the count, so V1 runs 1 through 47 and offsets 0
            // through 184 are cleared. That is 188 bytes.
            while (true)
            {
                Interrupts.Poll(c, m);
                p.WriteU32(c.A0 + 0, 0); // sw $zero, 0($a0)
                c.V1 = c.V1 + 1; // addiu $v1, $v1, 1
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u; // slt $v0, $v1, $a1
                if (c.V0 == 0) // beq $v0, $zero
                {
                    break;
                }
                c.A0 = c.A0 + 4; // addiu $a0, $a0, 4
            }
            // This step runs after the loop exits. Only A0 changes, ending at record + 188; no
            // memory is touched.
            c.A0 = c.A0 + 4; // addiu $a0, $a0, 4
            c.RA = p.ReadU32(c.SP + 20); // lw $ra, 20($sp)
            c.S0 = p.ReadU32(c.SP + 16); // lw $s0, 16($sp)
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Copies 384 halfwords from the table entry selected by A0 into one of two slots in a
        /// shared buffer, then uploads the whole buffer with LoadImage. If the entry is null,
        /// nothing is copied or uploaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 32;
            c.V1 = 0x80180000u; // lui $v1, 0x8018
            c.V1 = p.ReadU32(c.V1 - 9256); // lw $v1, -9256($v1)
            // The index is scaled by 4 because the table at 0x80180000 - 9260 holds word-sized
            // pointers.
            c.A0 = c.A0 << 2; // sll $a0, $a0, 2
            p.WriteU32(c.SP + 24, c.RA); // sw $ra, 24($sp)
            c.At = 0x80180000u; // lui $at, 0x8018
            c.At = c.At + c.A0; // addu $at, $at, $a0
            c.A1 = p.ReadU32(c.At - 9260); // lw $a1, -9260($at)
            // The slot offset is global * 3 * 256 bytes. A global of 1 gives 768 bytes, exactly
            // one copy of 384 halfwords, so the two slots never overlap.
            c.V0 = c.V1 << 1; // sll $v0, $v1, 1
            c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
            c.V0 = c.V0 << 8; // sll $v0, $v0, 8
            c.V1 = 0x80070000u; // lui $v1, 0x8007
            c.V1 = c.V1 - 4660; // addiu $v1, $v1, -4660
            if (c.A1 == 0) // beq $a1, $zero
            {
                c.V1 = c.V0 + c.V1; // addu $v1, $v0, $v1
            }
            else
            {
                c.V1 = c.V0 + c.V1; // addu $v1, $v0, $v1
                c.A0 = 0; // or $a0, $zero, $zero
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.A1 + 0); // lhu $v0, 0($a1)
                    c.A1 = c.A1 + 2; // addiu $a1, $a1, 2
                    c.A0 = c.A0 + 1; // addiu $a0, $a0, 1
                    p.WriteU16(c.V1 + 0, (ushort)(c.V0)); // sh $v0, 0($v1)
                    // The count is tested after the copy, so exactly 384 halfwords move.
                    c.V0 = ((int)c.A0 < 384) ? 1u : 0u; // slti $v0, $a0, 384
                    if (c.V0 == 0) // beq $v0, $zero
                    {
                        break;
                    }
                    c.V1 = c.V1 + 2; // addiu $v1, $v1, 2
                }
                c.V1 = c.V1 + 2; // addiu $v1, $v1, 2
                // These four halfwords at SP+16 are 0, 241, 256 and 3, in that order. The 256 by 3
                // area is 768 halfwords, which covers both slots.
                c.V0 = 256; // addiu $v0, $zero, 256
                p.WriteU16(c.SP + 20, (ushort)(c.V0)); // sh $v0, 20($sp)
                c.V0 = 3; // addiu $v0, $zero, 3
                p.WriteU16(c.SP + 22, (ushort)(c.V0)); // sh $v0, 22($sp)
                c.V0 = 241; // addiu $v0, $zero, 241
                c.A0 = c.SP + 16; // addiu $a0, $sp, 16
                // The upload reads from the buffer start, not from the slot just written, so both
                // slots are always sent together.
                c.A1 = 0x80070000u; // lui $a1, 0x8007
                c.A1 = c.A1 - 4660; // addiu $a1, $a1, -4660
                p.WriteU16(c.SP + 16, (ushort)(0)); // sh $zero, 16($sp)
                p.WriteU16(c.SP + 18, (ushort)(c.V0)); // sh $v0, 18($sp)
                c.RA = 0x8017DCD0u;
                SoTN_main.LoadImage(c, m);
            }
            c.RA = p.ReadU32(c.SP + 24); // lw $ra, 24($sp)
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Stores A0 at offset 64 of the block pointed to by the global at 0x80040000 - 14456. It
        /// uses offset 72 instead when the global at 0x80180000 - 9256 is nonzero; that is the same
        /// global that picks the palette slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V1 = 0x80040000u; // lui $v1, 0x8004
            c.V1 = p.ReadU32(c.V1 - 14456); // lw $v1, -14456($v1)
            c.V0 = 0x80180000u; // lui $v0, 0x8018
            c.V0 = p.ReadU32(c.V0 - 9256); // lw $v0, -9256($v0)
            if (c.V0 == 0) // beq $v0, $zero
            {
                c.V1 = c.V1 + 64; // addiu $v1, $v1, 64
            }
            else
            {
                c.V1 = c.V1 + 64; // addiu $v1, $v1, 64
                c.V1 = c.V1 + 8; // addiu $v1, $v1, 8
            }
            p.WriteU32(c.V1 + 0, c.A0); // sw $a0, 0($v1)
        }

        /// <summary>
        /// Same as SetSpriteBank1 but at offsets 68 and 76. It keeps the same 8-byte shift when the
        /// slot global is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V1 = 0x80040000u; // lui $v1, 0x8004
            c.V1 = p.ReadU32(c.V1 - 14456); // lw $v1, -14456($v1)
            c.V0 = 0x80180000u; // lui $v0, 0x8018
            c.V0 = p.ReadU32(c.V0 - 9256); // lw $v0, -9256($v0)
            if (c.V0 == 0) // beq $v0, $zero
            {
                c.V1 = c.V1 + 68; // addiu $v1, $v1, 68
            }
            else
            {
                c.V1 = c.V1 + 68; // addiu $v1, $v1, 68
                c.V1 = c.V1 + 8; // addiu $v1, $v1, 8
            }
            p.WriteU32(c.V1 + 0, c.A0); // sw $a0, 0($v1)
        }

        /// <summary>
        /// Writes the low byte of A0 to offset 172 of the entity pointed to by the global at
        /// 0x80070000 - 15432. It then clears the halfwords at offsets 80 and 82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V0 = 0x80070000u; // lui $v0, 0x8007
            c.V0 = p.ReadU32(c.V0 - 15432); // lw $v0, -15432($v0)
            p.WriteU8(c.V0 + 172, (byte)(c.A0)); // sb $a0, 172($v0)
            c.V0 = 0x80070000u; // lui $v0, 0x8007
            c.V0 = p.ReadU32(c.V0 - 15432); // lw $v0, -15432($v0)
            p.WriteU16(c.V0 + 82, (ushort)(0)); // sh $zero, 82($v0)
            p.WriteU16(c.V0 + 80, (ushort)(0)); // sh $zero, 80($v0)
        }

        /// <summary>
        /// Moves the signed word at offset 8 toward zero by A0 without letting it cross zero. For
        /// example, -5 with A0 = 2 gives -3, while -1 with A0 = 2 would give +1 and ends as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V1 = 0x80070000u; // lui $v1, 0x8007
            c.V1 = p.ReadU32(c.V1 - 15432); // lw $v1, -15432($v1)
            c.V0 = p.ReadU32(c.V1 + 8); // lw $v0, 8($v1)
            if ((int)c.V0 < 0) // bltz $v0
            {
                c.V0 = c.A0 + c.V0; // addu $v0, $a0, $v0
                if ((int)c.V0 <= 0) // blez $v0
                {
                    p.WriteU32(c.V1 + 8, c.V0); // sw $v0, 8($v1)
                    return;
                }
                // The sum has crossed zero. The second store overwrites the first, so the word
                // ends at 0.
                p.WriteU32(c.V1 + 8, c.V0); // sw $v0, 8($v1)
                p.WriteU32(c.V1 + 8, 0u); // sw $zero, 8($v1)
                return;
            }
            // A value of zero takes this path, so with a positive A0 it also ends at 0. For
            // example, 1 - 2 = -1 is clamped to 0.
            c.V0 = c.V0 - c.A0; // subu $v0, $v0, $a0
            if ((int)c.V0 >= 0) // bgez $v0
            {
                p.WriteU32(c.V1 + 8, c.V0); // sw $v0, 8($v1)
                return;
            }
            p.WriteU32(c.V1 + 8, c.V0); // sw $v0, 8($v1)
            p.WriteU32(c.V1 + 8, 0u); // sw $zero, 8($v1)
        }

        /// <summary>
        /// Same as DecelerateX, applied to the signed word at offset 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.V1 = 0x80070000u; // lui $v1, 0x8007
            c.V1 = p.ReadU32(c.V1 - 15432); // lw $v1, -15432($v1)
            c.V0 = p.ReadU32(c.V1 + 12); // lw $v0, 12($v1)
            if ((int)c.V0 < 0) // bltz $v0
            {
                c.V0 = c.A0 + c.V0; // addu $v0, $a0, $v0
                if ((int)c.V0 <= 0) // blez $v0
                {
                    p.WriteU32(c.V1 + 12, c.V0); // sw $v0, 12($v1)
                    return;
                }
                p.WriteU32(c.V1 + 12, c.V0); // sw $v0, 12($v1)
                p.WriteU32(c.V1 + 12, 0u); // sw $zero, 12($v1)
                return;
            }
            c.V0 = c.V0 - c.A0; // subu $v0, $v0, $a0
            if ((int)c.V0 >= 0) // bgez $v0
            {
                p.WriteU32(c.V1 + 12, c.V0); // sw $v0, 12($v1)
                return;
            }
            p.WriteU32(c.V1 + 12, c.V0); // sw $v0, 12($v1)
            p.WriteU32(c.V1 + 12, 0u); // sw $zero, 12($v1)
        }

        /// <summary>
        /// Stores A0 at offset 8, negated when the halfword at offset 20 equals 1. For example, A0
        /// = 0x18000 is stored as -0x18000 when that halfword is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.A1 = 0x80070000u; // lui $a1, 0x8007
            c.A1 = p.ReadU32(c.A1 - 15432); // lw $a1, -15432($a1)
            c.V1 = p.ReadU16(c.A1 + 20); // lhu $v1, 20($a1)
            c.V0 = 1; // addiu $v0, $zero, 1
            if (c.V1 == c.V0) // beq $v1, $v0
            {
                c.A0 = 0u - c.A0; // subu $a0, $zero, $a0
            }
            p.WriteU32(c.A1 + 8, c.A0); // sw $a0, 8($a1)
        }

        /// <summary>
        /// A0 = 0 always clears the record at 0x80073F98. A0 = 1 clears it only while the halfword
        /// at 0x80072F68 is nonzero, then zeroes that halfword. Any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 24;
            p.WriteU32(c.SP + 16, c.S0); // sw $s0, 16($sp)
            c.S0 = c.A0; // or $s0, $a0, $zero
            if (c.S0 != 0) // bne $s0, $zero
            {
                p.WriteU32(c.SP + 20, c.RA); // sw $ra, 20($sp)
            }
            else
            {
                p.WriteU32(c.SP + 20, c.RA); // sw $ra, 20($sp)
                c.A0 = 0x80070000u; // lui $a0, 0x8007
                c.A0 = c.A0 + 16280; // addiu $a0, $a0, 16280
                c.RA = 0x8017DE34u;
                DestroyEntity_w1_002(c, m);
            }
            // S0 still holds the argument here, because DestroyEntity restores S0 before
            // returning.
            c.V0 = 1; // addiu $v0, $zero, 1
            if (c.S0 == c.V0) // beq $s0, $v0
            {
                c.S0 = 0x80070000u; // lui $s0, 0x8007
                c.S0 = c.S0 + 12136; // addiu $s0, $s0, 12136
                c.V0 = p.ReadU16(c.S0 + 0); // lhu $v0, 0($s0)
                if (c.V0 != 0) // beq $v0, $zero
                {
                    c.A0 = 0x80070000u; // lui $a0, 0x8007
                    c.A0 = c.A0 + 16280; // addiu $a0, $a0, 16280
                    c.RA = 0x8017DE68u;
                    DestroyEntity_w1_002(c, m);
                    p.WriteU16(c.S0 + 0, (ushort)(0)); // sh $zero, 0($s0)
                }
            }
            c.RA = p.ReadU32(c.SP + 20); // lw $ra, 20($sp)
            c.S0 = p.ReadU32(c.SP + 16); // lw $s0, 16($sp)
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Asks the function pointer at 0x80040000 - 14384 to fill a scratch area at SP+16. A0 is
        /// the slot global and A2 is the sign-extended halfword at offset 174 of entity A0. A1 then
        /// selects which fields are copied into the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP = c.SP - 88;
            p.WriteU32(c.SP + 72, c.S0); // sw $s0, 72($sp)
            c.S0 = c.A0; // or $s0, $a0, $zero
            c.A0 = 0x80180000u; // lui $a0, 0x8018
            c.A0 = p.ReadU32(c.A0 - 9256); // lw $a0, -9256($a0)
            c.V0 = 0x80040000u; // lui $v0, 0x8004
            c.V0 = p.ReadU32(c.V0 - 14384); // lw $v0, -14384($v0)
            p.WriteU32(c.SP + 76, c.S1); // sw $s1, 76($sp)
            c.S1 = c.A1; // or $s1, $a1, $zero
            p.WriteU32(c.SP + 80, c.RA); // sw $ra, 80($sp)
            c.A2 = (uint)(short)p.ReadU16(c.S0 + 174); // lh $a2, 174($s0)
            c.A1 = c.SP + 16; // addiu $a1, $sp, 16
            c.RA = 0x8017DEB4u;
            Dispatcher.Call(c, m, c.V0);
            // For a negative A1, the comparison result is never used and nothing is copied.
            if ((int)c.S1 < 0) // bltz $s1
            {
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u; // slti $v0, $s1, 2
            }
            else
            {
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u; // slti $v0, $s1, 2
                // Values 0 and 1 copy seven fields from the scratch area, then call the pointer at
                // 0x80040000 - 14332 with the entity.
                if (c.V0 != 0) // bne $v0, $zero
                {
                    c.V0 = 2; // addiu $v0, $zero, 2
                    c.V0 = p.ReadU16(c.SP + 24); // lhu $v0, 24($sp)
                    p.WriteU16(c.S0 + 64, (ushort)(c.V0)); // sh $v0, 64($s0)
                    c.V0 = p.ReadU16(c.SP + 28); // lhu $v0, 28($sp)
                    p.WriteU16(c.S0 + 66, (ushort)(c.V0)); // sh $v0, 66($s0)
                    c.V0 = p.ReadU16(c.SP + 56); // lhu $v0, 56($sp)
                    p.WriteU16(c.S0 + 60, (ushort)(c.V0)); // sh $v0, 60($s0)
                    c.V0 = p.ReadU8(c.SP + 42); // lbu $v0, 42($sp)
                    p.WriteU8(c.S0 + 73, (byte)(c.V0)); // sb $v0, 73($s0)
                    c.V0 = p.ReadU16(c.SP + 54); // lhu $v0, 54($sp)
                    p.WriteU16(c.S0 + 88, (ushort)(c.V0)); // sh $v0, 88($s0)
                    c.V0 = p.ReadU16(c.SP + 58); // lhu $v0, 58($sp)
                    p.WriteU16(c.S0 + 106, (ushort)(c.V0)); // sh $v0, 106($s0)
                    c.V0 = p.ReadU16(c.SP + 64); // lhu $v0, 64($sp)
                    p.WriteU16(c.S0 + 50, (ushort)(c.V0)); // sh $v0, 50($s0)
                    c.V0 = 0x80040000u; // lui $v0, 0x8004
                    c.V0 = p.ReadU32(c.V0 - 14332); // lw $v0, -14332($v0)
                    c.A0 = c.S0; // or $a0, $s0, $zero
                    c.RA = 0x8017DF3Cu;
                    Dispatcher.Call(c, m, c.V0);
                }
                else
                {
                    c.V0 = 2; // addiu $v0, $zero, 2
                    // A value of 2 copies only the halfword at offset 64. Values above 2 copy
                    // nothing.
                    if (c.S1 == c.V0) // bne $s1, $v0
                    {
                        c.V0 = p.ReadU16(c.SP + 24); // lhu $v0, 24($sp)
                        p.WriteU16(c.S0 + 64, (ushort)(c.V0)); // sh $v0, 64($s0)
                    }
                }
            }
            // This runs after the copy, so a 4 just written to offset 60 forces offset 64 to 255.
            c.V1 = p.ReadU16(c.S0 + 60); // lhu $v1, 60($s0)
            c.V0 = 4; // addiu $v0, $zero, 4
            if (c.V1 != c.V0) // bne $v1, $v0
            {
                c.V0 = 255; // addiu $v0, $zero, 255
            }
            else
            {
                c.V0 = 255; // addiu $v0, $zero, 255
                p.WriteU16(c.S0 + 64, (ushort)(c.V0)); // sh $v0, 64($s0)
            }
            c.RA = p.ReadU32(c.SP + 80); // lw $ra, 80($sp)
            c.S1 = p.ReadU32(c.SP + 76); // lw $s1, 76($sp)
            c.S0 = p.ReadU32(c.SP + 72); // lw $s0, 72($sp)
            c.SP = c.SP + 88;
        }

        /// <summary>
        /// Starts with destroy set. Only a non-negative result from the final callback keeps the
        /// entity alive; every failed check before it ends in DestroyEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_002(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            var destroy = true;
            c.V0 = 0x80070000u; // lui $v0, 0x8007
            c.V0 = p.ReadU32(c.V0 + 13272); // lw $v0, 13272($v0)
            c.SP = c.SP - 32;
            p.WriteU32(c.SP + 16, c.S0); // sw $s0, 16($sp)
            c.S0 = c.A0; // or $s0, $a0, $zero
            p.WriteU32(c.SP + 24, c.RA); // sw $ra, 24($sp)
            p.WriteU32(c.SP + 20, c.S1); // sw $s1, 20($sp)
            p.WriteU32(c.S0, c.V0); // sw $v0, 0($s0)
            c.V0 = 0x80070000u; // lui $v0, 0x8007
            c.V0 = p.ReadU32(c.V0 + 13276); // lw $v0, 13276($v0)
            p.WriteU32(c.S0 + 4, c.V0); // sw $v0, 4($s0)
            c.V0 = p.ReadU16(c.S0 + 48); // lhu $v0, 48($s0)
            c.V1 = 0x80070000u; // lui $v1, 0x8007
            c.V1 = p.ReadU16(c.V1 + 13292); // lhu $v1, 13292($v1)
            // (h >> 4) & 2032 equals ((h >> 8) & 127) * 16, the byte offset of a 16-byte record.
            // For example, h = 0x0300 gives 48, which is record 3. The largest offset is 2032.
            c.V0 = c.V0 >> 4; // srl $v0, $v0, 4
            c.V0 = c.V0 & 2032; // andi $v0, $v0, 2032
            p.WriteU16(c.S0 + 20, (ushort)(c.V1)); // sh $v1, 20($s0)
            c.V1 = 0x80180000u; // lui $v1, 0x8018
            c.V1 = c.V1 - 9276; // addiu $v1, $v1, -9276
            c.S1 = c.V0 + c.V1; // addu $s1, $v0, $v1
            c.A0 = 0x80070000u; // lui $a0, 0x8007
            c.A0 = p.ReadU8(c.A0 + 13444); // lbu $a0, 13444($a0)
            c.V1 = p.ReadU8(c.S1 + 12); // lbu $v1, 12($s1)
            // This passes only when the global byte lies in [rec[12], rec[12] + 7). For example,
            // rec[12] = 10 accepts 10 through 16.
            c.V0 = (c.A0 < c.V1) ? 1u : 0u; // sltu $v0, $a0, $v1
            if (c.V0 != 0) // bne $v0, $zero
            {
                c.V0 = c.V1 + 7; // addiu $v0, $v1, 7
            }
            else
            {
                c.V0 = c.V1 + 7; // addiu $v0, $v1, 7
                c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u; // slt $v0, $a0, $v0
                if (c.V0 != 0) // beq $v0, $zero
                {
                    c.V0 = 0x80070000u; // lui $v0, 0x8007
                    c.V0 = p.ReadU16(c.V0 + 12134); // lhu $v0, 12134($v0)
                    if (c.V0 != 0) // beq $v0, $zero
                    {
                        c.V0 = p.ReadU16(c.S0 + 44); // lhu $v0, 44($s0)
                        // The halfword at offset 44 is 0 only on the first pass. It is incremented
                        // after setup, so setup runs once until that counter returns to 0.
                        if (c.V0 == 0) // bne $v0, $zero
                        {
                            c.A0 = 0x80180000u; // lui $a0, 0x8018
                            c.A0 = c.A0 - 12224; // addiu $a0, $a0, -12224
                            c.RA = 0x8017E02Cu;
                            SetSpriteBank1_w1_002(c, m);
                            c.V1 = 0x80180000u; // lui $v1, 0x8018
                            c.V1 = p.ReadU32(c.V1 - 9256); // lw $v1, -9256($v1)
                            // -32752 is stored as the halfword 0x8010.
                            c.V0 = 0xFFFF8010u; // addiu $v0, $zero, -32752
                            p.WriteU16(c.S0 + 84, (ushort)(c.V0)); // sh $v0, 84($s0)
                            c.V0 = 272; // addiu $v0, $zero, 272
                            p.WriteU16(c.S0 + 22, (ushort)(c.V0)); // sh $v0, 22($s0)
                            c.V0 = 100; // addiu $v0, $zero, 100
                            // When the slot global is nonzero, offset 84 becomes 0x8012, offset 90
                            // becomes 102 and offset 22 becomes 296 before rec[8] is added.
                            if (c.V1 == 0) // beq $v1, $zero
                            {
                                p.WriteU16(c.S0 + 90, (ushort)(c.V0)); // sh $v0, 90($s0)
                            }
                            else
                            {
                                p.WriteU16(c.S0 + 90, (ushort)(c.V0)); // sh $v0, 90($s0)
                                c.V0 = p.ReadU16(c.S0 + 84); // lhu $v0, 84($s0)
                                c.V1 = p.ReadU16(c.S0 + 90); // lhu $v1, 90($s0)
                                c.V0 = c.V0 + 2; // addiu $v0, $v0, 2
                                p.WriteU16(c.S0 + 84, (ushort)(c.V0)); // sh $v0, 84($s0)
                                c.V0 = p.ReadU16(c.S0 + 22); // lhu $v0, 22($s0)
                                c.V1 = c.V1 + 2; // addiu $v1, $v1, 2
                                p.WriteU16(c.S0 + 90, (ushort)(c.V1)); // sh $v1, 90($s0)
                                c.V0 = c.V0 + 24; // addiu $v0, $v0, 24
                                p.WriteU16(c.S0 + 22, (ushort)(c.V0)); // sh $v0, 22($s0)
                            }
                            c.A0 = c.S0; // or $a0, $s0, $zero
                            c.V1 = p.ReadU16(c.S0 + 22); // lhu $v1, 22($s0)
                            c.A1 = p.ReadU16(c.S1 + 8); // lhu $a1, 8($s1)
                            // Writing 0x60000 replaces the whole word at offset 52 and leaves bit
                            // 23 clear, the bit that DestroyEntity tests.
                            c.V0 = 393216; // lui $v0, 6
                            p.WriteU32(c.S0 + 52, c.V0); // sw $v0, 52($s0)
                            c.V1 = c.V1 + c.A1; // addu $v1, $v1, $a1
                            p.WriteU16(c.S0 + 22, (ushort)(c.V1)); // sh $v1, 22($s0)
                            c.V0 = 0x80070000u; // lui $v0, 0x8007
                            c.V0 = p.ReadU16(c.V0 + 13308); // lhu $v0, 13308($v0)
                            c.A1 = 0; // or $a1, $zero, $zero
                            c.V0 = c.V0 - 2; // addiu $v0, $v0, -2
                            p.WriteU16(c.S0 + 36, (ushort)(c.V0)); // sh $v0, 36($s0)
                            c.RA = 0x8017E0A8u;
                            Dispatcher.Call(c, m, 0x8017DE80u);
                            c.V0 = p.ReadU16(c.S0 + 44); // lhu $v0, 44($s0)
                            c.V0 = c.V0 + 1; // addiu $v0, $v0, 1
                            p.WriteU16(c.S0 + 44, (ushort)(c.V0)); // sh $v0, 44($s0)
                        }
                        c.V0 = 0x80070000u; // lui $v0, 0x8007
                        c.V0 = p.ReadU8(c.V0 + 13444); // lbu $v0, 13444($v0)
                        c.V1 = p.ReadU8(c.S1 + 12); // lbu $v1, 12($s1)
                        c.V0 = c.V0 - c.V1; // subu $v0, $v0, $v1
                        // The range check above bounds this difference to 0 through 6.
                        p.WriteU8(c.S0 + 172, (byte)(c.V0)); // sb $v0, 172($s0)
                        c.V1 = 0x80070000u; // lui $v1, 0x8007
                        c.V1 = (uint)(short)p.ReadU16(c.V1 + 13354); // lh $v1, 13354($v1)
                        c.V0 = 1; // addiu $v0, $zero, 1
                        // The callback runs only when the signed global halfword equals 1 and the
                        // halfword at 13352 matches rec[13]. It receives rec[10].
                        if (c.V1 == c.V0) // bne $v1, $v0
                        {
                            c.V1 = 0x80070000u; // lui $v1, 0x8007
                            c.V1 = p.ReadU16(c.V1 + 13352); // lhu $v1, 13352($v1)
                            c.V0 = p.ReadU8(c.S1 + 13); // lbu $v0, 13($s1)
                            if (c.V1 == c.V0) // bne $v1, $v0
                            {
                                c.A0 = p.ReadU16(c.S1 + 10); // lhu $a0, 10($s1)
                                c.V0 = 0x80040000u; // lui $v0, 0x8004
                                c.V0 = p.ReadU32(c.V0 - 14372); // lw $v0, -14372($v0)
                                c.RA = 0x8017E114u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        // A0 is rec word 4 and A1 is rec word 0. The sign of V0 returned by this
                        // call decides whether the entity survives.
                        c.A0 = p.ReadU32(c.S1 + 4); // lw $a0, 4($s1)
                        c.A1 = p.ReadU32(c.S1 + 0); // lw $a1, 0($s1)
                        c.V0 = 0x80040000u; // lui $v0, 0x8004
                        c.V0 = p.ReadU32(c.V0 - 14316); // lw $v0, -14316($v0)
                        c.RA = 0x8017E130u;
                        Dispatcher.Call(c, m, c.V0);
                        if ((int)c.V0 >= 0) // bltz $v0
                        {
                            destroy = false;
                        }
                    }
                }
            }
            if (destroy)
            {
                c.A0 = c.S0; // or $a0, $s0, $zero
                c.RA = 0x8017E140u;
                DestroyEntity_w1_002(c, m);
            }
            else
            {
                // Three values are copied from globals into the entity only when it survives.
                c.V0 = 0x80070000u; // lui $v0, 0x8007
                c.V0 = p.ReadU8(c.V0 + 13297); // lbu $v0, 13297($v0)
                p.WriteU8(c.S0 + 25, (byte)(c.V0)); // sb $v0, 25($s0)
                c.V0 = 0x80070000u; // lui $v0, 0x8007
                c.V0 = p.ReadU16(c.V0 + 13300); // lhu $v0, 13300($v0)
                p.WriteU16(c.S0 + 28, (ushort)(c.V0)); // sh $v0, 28($s0)
                c.V0 = 0x80070000u; // lui $v0, 0x8007
                c.V0 = p.ReadU16(c.V0 + 13306); // lhu $v0, 13306($v0)
                p.WriteU16(c.S0 + 34, (ushort)(c.V0)); // sh $v0, 34($s0)
            }
            c.RA = p.ReadU32(c.SP + 24); // lw $ra, 24($sp)
            c.S1 = p.ReadU32(c.SP + 20); // lw $s1, 20($sp)
            c.S0 = p.ReadU32(c.SP + 16); // lw $s0, 16($sp)
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// This routine and the other empty ones below change no register or memory, so a caller's
        /// V0 keeps whatever it held before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_002(CpuContext c, IMemory m)
        {
            // The result is returned in V0.
            c.V0 = 2; // addiu $v0, $zero, 2
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_002(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_002(CpuContext c, IMemory m)
        {
        }
    }
}
