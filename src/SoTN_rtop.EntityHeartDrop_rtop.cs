using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rtop {
    /// <summary>
    /// Per-call update for the heart pickup entity at A0. On step 0 it builds a flag index from
    /// +0x30. If that flag is already set, the entity is destroyed. Otherwise an update handler is
    /// chosen. On steps 1–4 the flag is recorded once byte +0x48 turns nonzero, and the step
    /// becomes 5. Every path except the destroy path ends by calling the handler stored at +0xb8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_rtop(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is any IMemory other than PSMemory. All fields
        // below are accessed through it.
        PSMemory mem = (PSMemory)m;
        // addiu $sp, $sp, -0x18
        c.SP = c.SP - 24u;
        // addu $a2, $a0, $zero
        c.A2 = c.A0;
        // sw $ra, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.RA);
        // lhu $v0, 0x2c($a2)
        c.V0 = mem.ReadU16(c.A2 + 44u);
        // The instruction after a branch runs whether or not the branch is taken, so it appears in
        // both arms. Here it leaves V0 holding step < 5, which the test at LGEN_0x1861AB4 reuses.
        if (c.V0 != 0u) {
            // sltiu $v0, $v0, 0x5
            c.V0 = c.V0 < 5u ? 1u : 0u;
            goto LGEN_0x1861AB4;
        }
        // sltiu $v0, $v0, 0x5
        c.V0 = c.V0 < 5u ? 1u : 0u;
        // lhu $v0, 0x30($a2)
        c.V0 = mem.ReadU16(c.A2 + 48u);
        // addiu $a0, $v0, 0x298
        c.A0 = c.V0 + 664u;
        // move $v0, $a0
        c.V0 = c.A0;
        // sh $v0, 0xb4($a2)
        mem.WriteU16(c.A2 + 180u, (ushort)c.V0);
        // andi $v0, $v0, 0xffff
        c.V0 = c.V0 & 65535u;
        // srl $v0, $v0, 3
        c.V0 = c.V0 >> 3;
        // lui $at, 0x8004
        c.At = 2147745792u;
        // addu $at, $at, $v0
        c.At = c.At + c.V0;
        // lbu $v0, -0x4114($at)
        c.V0 = mem.ReadU8(c.At - 16660u);
        // andi $v1, $a0, 0x7
        c.V1 = c.A0 & 7u;
        // srav $v0, $v0, $v1
        c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
        // andi $v0, $v0, 0x1
        c.V0 = c.V0 & 1u;
        // The flag index is +0x30 + 664 and is kept at +0xb4. Within it, byte = index >> 3 and bit
        // = index & 7. For +0x30 = 5: index 669, byte 83, bit 5. A set bit destroys the entity at
        // once and skips the handler call.
        if (c.V0 == 0u) {
            // addiu $a0, $a0, -0x298
            c.A0 = c.A0 - 664u;
            // Restores A0 to the raw +0x30 value, which indexes the halfword table read next.
            goto LGEN_0x1861B24;
        }
        // addiu $a0, $a0, -0x298
        c.A0 = c.A0 - 664u;
        // move $a0, $a2
        c.A0 = c.A2;
        c.RA = 0x801A9108u;
        DestroyEntity_rtop(c, m);
        goto LGEN_0x1861D48;
    LGEN_0x1861B24:
        // andi $v0, $a0, 0xffff
        c.V0 = c.A0 & 65535u;
        // sll $v0, $v0, 1
        c.V0 = c.V0 << 1;
        // lui $at, 0x8018
        c.At = 2149056512u;
        // addu $at, $at, $v0
        c.At = c.At + c.V0;
        // lhu $a0, 0x7c8($at)
        c.A0 = mem.ReadU16(c.At + 1992u);
        // sltiu $v0, $a0, 0x80
        c.V0 = c.A0 < 128u ? 1u : 0u;
        // Table entries below 128 select the first handler and are kept as is. Larger entries
        // select the second handler and lose 128. Either way, 0x8000 is added before the value is
        // written back to +0x30. For example, entry 130 selects the second handler and stores
        // 0x8002.
        if (c.V0 != 0u) {
            // lui $v0, 0x801a
            c.V0 = 2149187584u;
            // addiu $v0, $v0, 0x732c
            c.V0 = c.V0 + 29484u;
            // sw $v0, 0xb8($a2)
            mem.WriteU32(c.A2 + 184u, c.V0);
        } else {
            // lui $v0, 0x801a
            c.V0 = 2149187584u;
            // addiu $v0, $v0, 0x7d40
            c.V0 = c.V0 + 32064u;
            // sw $v0, 0xb8($a2)
            mem.WriteU32(c.A2 + 184u, c.V0);
            // addiu $a0, $a0, -0x80
            c.A0 = c.A0 - 128u;
        }
        // ori $v0, $zero, 0x8000
        c.V0 = 32768u;
        // addu $v0, $a0, $v0
        c.V0 = c.A0 + c.V0;
        // sh $v0, 0x30($a2)
        mem.WriteU16(c.A2 + 48u, (ushort)c.V0);
        // Step 0 still runs the newly chosen handler in this same call.
        goto LGEN_0x1861B18;
    LGEN_0x1861AB4:
        // lhu $a0, 0xb4($a2)
        c.A0 = mem.ReadU16(c.A2 + 180u);
        // V0 still holds step < 5 from the top of the method. Steps 5 and above go straight to the
        // handler.
        if (c.V0 != 0u) {
            // lbu $v0, 0x48($a2)
            c.V0 = mem.ReadU8(c.A2 + 72u);
            // While byte +0x48 is zero, nothing is recorded. Once it is nonzero, the bit for the
            // index kept in +0xb4 is set in the same byte table tested at step 0, and the step
            // becomes 5. That makes the bit get written only once.
            if (c.V0 == 0u) {
                // srl $a1, $a0, 3
                c.A1 = c.A0 >> 3;
                goto LGEN_0x1861B18;
            }
            // srl $a1, $a0, 3
            c.A1 = c.A0 >> 3;
            // andi $a0, $a0, 0x7
            c.A0 = c.A0 & 7u;
            // addiu $v0, $zero, 0x1
            c.V0 = 1u;
            // lui $at, 0x8004
            c.At = 2147745792u;
            // addu $at, $at, $a1
            c.At = c.At + c.A1;
            // lbu $v1, -0x4114($at)
            c.V1 = mem.ReadU8(c.At - 16660u);
            // sllv $v0, $v0, $a0
            c.V0 = c.V0 << ((int)c.A0 & 31);
            // or $v1, $v1, $v0
            c.V1 = c.V1 | c.V0;
            // addiu $v0, $zero, 0x5
            c.V0 = 5u;
            // lui $at, 0x8004
            c.At = 2147745792u;
            // addu $at, $at, $a1
            c.At = c.At + c.A1;
            // sb $v1, -0x4114($at)
            mem.WriteU8(c.At - 16660u, (byte)c.V1);
            // sh $v0, 0x2c($a2)
            mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
        }
    // The handler at +0xb8 receives the entity in A0. Every path except the destroy path reaches
    // this point.
    LGEN_0x1861B18:
        // lw $v0, 0xb8($a2)
        c.V0 = mem.ReadU32(c.A2 + 184u);
        // addu $a0, $a2, $zero
        c.A0 = c.A2;
        // jalr $v0
        c.RA = 0x801A91C0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    LGEN_0x1861D48:
        // lw $ra, 0x10($sp)
        c.RA = mem.ReadU32(c.SP + 16u);
        // addiu $sp, $sp, 0x18
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// State machine over step +0x2c for the message box entity at A0. Steps 5 and above do
    /// nothing. The cases work in this order: set up nodes in a 52-byte table entry picked by
    /// +0x64, clear a pixel buffer and draw text into it, move quad edges over eight calls, and
    /// finally count up to +0x30 before destroying the entity.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // addiu $sp, $sp, -0x50
        c.SP = c.SP - 80u;
        // sw $s0, 0x38($sp)
        mem.WriteU32(c.SP + 56u, c.S0);
        // addu $s0, $a0, $zero
        c.S0 = c.A0;
        // sw $ra, 0x48($sp)
        mem.WriteU32(c.SP + 72u, c.RA);
        // sw $s3, 0x44($sp)
        mem.WriteU32(c.SP + 68u, c.S3);
        // sw $s2, 0x40($sp)
        mem.WriteU32(c.SP + 64u, c.S2);
        // sw $s1, 0x3c($sp)
        mem.WriteU32(c.SP + 60u, c.S1);
        // lhu $v1, 0x2c($s0)
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // sltiu $v0, $v1, 0x5
        c.V0 = c.V1 < 5u ? 1u : 0u;
        // The compare is unsigned, so only 0–4 index the 4-byte jump table. Any other step exits
        // through the epilogue.
        if (c.V0 == 0u) {
            // sll $v0, $v1, 2
            c.V0 = c.V1 << 2;
            goto LGEN_0x1861480;
        }
        // sll $v0, $v1, 2
        c.V0 = c.V1 << 2;
        // lui $at, 0x801a
        c.At = 2149187584u;
        // addu $at, $at, $v0
        c.At = c.At + c.V0;
        // lw $v0, -0x29c($at)
        c.V0 = mem.ReadU32(c.At - 668u);
        // Each known table value maps to one case label below. Other values are handed to the
        // dispatcher.
        uint switchTmp_0x186106C = c.V0;
        if (switchTmp_0x186106C <= 2149225212u) {
            if (switchTmp_0x186106C == 2149224984u) {
                goto LGEN_0x18610D8;
            }
            if (switchTmp_0x186106C == 2149225212u) {
                goto LGEN_0x1861178;
            }
        } else {
            if (switchTmp_0x186106C == 2149225688u) {
                goto LGEN_0x1861320;
            }
            if (switchTmp_0x186106C == 2149225904u) {
                goto LGEN_0x18613F0;
            }
            if (switchTmp_0x186106C == 2149226164u) {
                goto LGEN_0x1861504;
            }
        }
        // jr $v0
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
    LGEN_0x18610D8:
        // lui $a0, 0x8018
        c.A0 = 2149056512u;
        // addiu $a0, $a0, 0x554
        c.A0 = c.A0 + 1364u;
        // A0 is the pointer argument for InitializeEntity. Afterwards +0x34 gets bit 16 set and
        // bit 27 flipped by xor, so every pass through this case toggles bit 27 rather than
        // clearing it.
        c.RA = 0x801A9228u;
        InitializeEntity_rtop(c, m);
        // lui $v1, 0x1
        c.V1 = 65536u;
        // lw $v0, 0x34($s0)
        c.V0 = mem.ReadU32(c.S0 + 52u);
        // lhu $a0, 0x30($s0)
        c.A0 = mem.ReadU16(c.S0 + 48u);
        // or $v0, $v0, $v1
        c.V0 = c.V0 | c.V1;
        // lui $v1, 0x800
        c.V1 = 134217728u;
        // xor $v0, $v0, $v1
        c.V0 = c.V0 ^ c.V1;
        // A +0x30 of zero defaults to 96. The closing case counts until its counter exceeds this
        // value.
        if (c.A0 != 0u) {
            // sw $v0, 0x34($s0)
            mem.WriteU32(c.S0 + 52u, c.V0);
            goto LGEN_0x1861168;
        }
        // sw $v0, 0x34($s0)
        mem.WriteU32(c.S0 + 52u, c.V0);
        // addiu $v0, $zero, 0x60
        c.V0 = 96u;
        // sh $v0, 0x30($s0)
        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
    LGEN_0x1861168:
        // addiu $a0, $zero, 0x4
        c.A0 = 4u;
        // lui $v0, 0x8004
        c.V0 = 2147745792u;
        // lw $v0, -0x3848($v0)
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        // addiu $a1, $zero, 0x3
        c.A1 = 3u;
        // jalr $v0
        c.RA = 0x801A9268u;
        // Called through the pointer in a global word with A0 = 4 and A1 = 3. The low 16 bits of
        // the result are taken as a signed index.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // sll $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra $a0, $v0, 16
        c.A0 = (uint)((int)c.V0 >> 16);
        // addiu $v0, $zero, -0x1
        c.V0 = 4294967295u;
        // On -1, the step is reset to 0 and the rest of this case is skipped. In that event +0x64,
        // bit 23 of +0x34 and the text header stay untouched. Otherwise the entry address is table
        // base + index * 52, built as ((i*3)*4 + i)*4; index 3 gives offset 156.
        if (c.A0 == c.V0) {
            // sll $v0, $a0, 1
            c.V0 = c.A0 << 1;
            // sh $zero, 0x2c($s0)
            mem.WriteU16(c.S0 + 44u, 0);
            goto LGEN_0x1861480;
        }
        // sll $v0, $a0, 1
        c.V0 = c.A0 << 1;
        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // lui $v1, 0x8008
        c.V1 = 2148007936u;
        // addiu $v1, $v1, 0x6fec
        c.V1 = c.V1 + 28652u;
        // addu $a1, $v0, $v1
        c.A1 = c.V0 + c.V1;
        // lw $v0, 0x34($s0)
        c.V0 = mem.ReadU32(c.S0 + 52u);
        // lui $v1, 0x80
        c.V1 = 8388608u;
        // sw $a0, 0x64($s0)
        mem.WriteU32(c.S0 + 100u, c.A0);
        // or $v0, $v0, $v1
        c.V0 = c.V0 | c.V1;
        // sw $v0, 0x34($s0)
        mem.WriteU32(c.S0 + 52u, c.V0);
        // The walk starts at the entry itself and follows the word at offset 0 of each node until
        // it is 0, writing 8 to each node's +0x32. After the walk, the two bytes at the text
        // pointer +0x7c go to +0x80 and +0x82, which are used as width and height below. The
        // pointer then moves past them.
        if (c.A1 != 0u) {
            // addiu $v0, $zero, 0x8
            c.V0 = 8u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // sh $v0, 0x32($a1)
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                // lw $a1, 0x0($a1)
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0u);
        }
        // lw $a0, 0x7c($s0)
        c.A0 = mem.ReadU32(c.S0 + 124u);
        // lbu $v0, 0x0($a0)
        c.V0 = mem.ReadU8(c.A0);
        // sh $v0, 0x80($s0)
        mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
        // lw $v0, 0x7c($s0)
        c.V0 = mem.ReadU32(c.S0 + 124u);
        // lbu $v1, 0x1($a0)
        c.V1 = mem.ReadU8(c.A0 + 1u);
        // addiu $v0, $v0, 0x2
        c.V0 = c.V0 + 2u;
        // sw $v0, 0x7c($s0)
        mem.WriteU32(c.S0 + 124u, c.V0);
        // sh $v1, 0x82($s0)
        mem.WriteU16(c.S0 + 130u, (ushort)c.V1);
        goto LGEN_0x1861480;
    LGEN_0x1861178:
        // addiu $a0, $sp, 0x20
        c.A0 = c.SP + 32u;
        // addu $a1, $zero, $zero
        c.A1 = 0u;
        // addu $a2, $zero, $zero
        c.A2 = 0u;
        // addiu $v0, $zero, 0x180
        c.V0 = 384u;
        // sh $v0, 0x22($sp)
        mem.WriteU16(c.SP + 34u, (ushort)c.V0);
        // addiu $v0, $zero, 0x40
        c.V0 = 64u;
        // sh $zero, 0x20($sp)
        mem.WriteU16(c.SP + 32u, 0);
        // sh $v0, 0x24($sp)
        mem.WriteU16(c.SP + 36u, (ushort)c.V0);
        // lhu $v0, 0x82($s0)
        c.V0 = mem.ReadU16(c.S0 + 130u);
        // addu $a3, $zero, $zero
        c.A3 = 0u;
        // sh $v0, 0x26($sp)
        mem.WriteU16(c.SP + 38u, (ushort)c.V0);
        c.RA = 0x801A93F4u;
        // Clears the image area at x 0, y 384, width 64, height +0x82, with A1–A3 all zero, before
        // any text is drawn.
        SoTN_main.ClearImage(c, m);
        // lw $v1, 0x64($s0)
        c.V1 = mem.ReadU32(c.S0 + 100u);
        // sll $v0, $v1, 1
        c.V0 = c.V1 << 1;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // lui $v1, 0x8008
        c.V1 = 2148007936u;
        // addiu $v1, $v1, 0x6fec
        c.V1 = c.V1 + 28652u;
        // addu $a1, $v0, $v1
        c.A1 = c.V0 + c.V1;
        // addu $a2, $zero, $zero
        c.A2 = 0u;
        // Uses the same entry address as the init case, taken from the saved +0x64. Node 0 is the
        // entry itself; nodes 1 and later are reached through the offset 0 links.
        if (c.A1 != 0u) {
            // addiu $a0, $zero, 0x80
            c.A0 = 128u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Node 0 is centred on the entity: +8 = x - w/2 and +0xa = y - h/2. For example, x
                // 128 with w 64 gives 96. Bytes +0x18 and +0x19 take the low bytes of width and
                // height.
                if (c.A2 != 0u) {
                    // addiu $v0, $zero, 0x3
                    c.V0 = 3u;
                    goto LGEN_0x18612B0;
                }
                // addiu $v0, $zero, 0x3
                c.V0 = 3u;
                // addiu $v0, $zero, 0x6
                c.V0 = 6u;
                // sb $v0, 0x7($a1)
                mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                // addiu $v0, $zero, 0x10
                c.V0 = 16u;
                // sh $v0, 0x1a($a1)
                mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                // lhu $v0, 0x80($s0)
                c.V0 = mem.ReadU16(c.S0 + 128u);
                // lhu $v1, 0x2($s0)
                c.V1 = mem.ReadU16(c.S0 + 2u);
                // srl $v0, $v0, 1
                c.V0 = c.V0 >> 1;
                // subu $v1, $v1, $v0
                c.V1 = c.V1 - c.V0;
                // sh $v1, 0x8($a1)
                mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
                // lhu $v0, 0x82($s0)
                c.V0 = mem.ReadU16(c.S0 + 130u);
                // lhu $v1, 0x6($s0)
                c.V1 = mem.ReadU16(c.S0 + 6u);
                // sb $zero, 0xc($a1)
                mem.WriteU8(c.A1 + 12u, 0);
                // sb $a0, 0xd($a1)
                mem.WriteU8(c.A1 + 13u, (byte)c.A0);
                // srl $v0, $v0, 1
                c.V0 = c.V0 >> 1;
                // subu $v1, $v1, $v0
                c.V1 = c.V1 - c.V0;
                // sh $v1, 0xa($a1)
                mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
                // lbu $v0, 0x80($s0)
                c.V0 = mem.ReadU8(c.S0 + 128u);
                // sb $v0, 0x18($a1)
                mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                // lbu $v1, 0x82($s0)
                c.V1 = mem.ReadU8(c.S0 + 130u);
                // addiu $v0, $zero, 0x1a1
                c.V0 = 417u;
                // sh $v0, 0xe($a1)
                mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
                // addiu $v0, $zero, 0x1fd
                c.V0 = 509u;
                // sh $v0, 0x26($a1)
                mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                // addiu $v0, $zero, 0x8
                c.V0 = 8u;
                // sh $v0, 0x32($a1)
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
                // sb $v1, 0x19($a1)
                mem.WriteU8(c.A1 + 25u, (byte)c.V1);
                goto LGEN_0x1861310;
            // Quads span x from x - w/2 - 4 to x + w/2 + 4. All four y fields get a single value,
            // so each quad starts with zero height. Node 1 sits on the top edge y - h/2 - 4 and
            // has the third byte of each 12-byte group set to 0x80. Later nodes sit on the bottom
            // edge y + h/2 + 4 and have the second byte set instead.
            LGEN_0x18612B0:
                // sb $v0, 0x7($a1)
                mem.WriteU8(c.A1 + 7u, (byte)c.V0);
                // lhu $v1, 0x80($s0)
                c.V1 = mem.ReadU16(c.S0 + 128u);
                // lhu $v0, 0x2($s0)
                c.V0 = mem.ReadU16(c.S0 + 2u);
                // srl $v1, $v1, 1
                c.V1 = c.V1 >> 1;
                // subu $v0, $v0, $v1
                c.V0 = c.V0 - c.V1;
                // addiu $v0, $v0, -0x4
                c.V0 = c.V0 - 4u;
                // sh $v0, 0x20($a1)
                mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
                // sh $v0, 0x8($a1)
                mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
                // lhu $v1, 0x80($s0)
                c.V1 = mem.ReadU16(c.S0 + 128u);
                // lhu $v0, 0x2($s0)
                c.V0 = mem.ReadU16(c.S0 + 2u);
                // sb $zero, 0x28($a1)
                mem.WriteU8(c.A1 + 40u, 0);
                // sb $zero, 0x1c($a1)
                mem.WriteU8(c.A1 + 28u, 0);
                // sb $zero, 0x10($a1)
                mem.WriteU8(c.A1 + 16u, 0);
                // sb $zero, 0x4($a1)
                mem.WriteU8(c.A1 + 4u, 0);
                // sb $zero, 0x29($a1)
                mem.WriteU8(c.A1 + 41u, 0);
                // sb $zero, 0x1d($a1)
                mem.WriteU8(c.A1 + 29u, 0);
                // sb $zero, 0x11($a1)
                mem.WriteU8(c.A1 + 17u, 0);
                // sb $zero, 0x5($a1)
                mem.WriteU8(c.A1 + 5u, 0);
                // sb $zero, 0x2a($a1)
                mem.WriteU8(c.A1 + 42u, 0);
                // sb $zero, 0x1e($a1)
                mem.WriteU8(c.A1 + 30u, 0);
                // sb $zero, 0x12($a1)
                mem.WriteU8(c.A1 + 18u, 0);
                // sb $zero, 0x6($a1)
                mem.WriteU8(c.A1 + 6u, 0);
                // srl $v1, $v1, 1
                c.V1 = c.V1 >> 1;
                // addu $v0, $v0, $v1
                c.V0 = c.V0 + c.V1;
                // addiu $v0, $v0, 0x4
                c.V0 = c.V0 + 4u;
                // sh $v0, 0x2c($a1)
                mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
                // sh $v0, 0x14($a1)
                mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
                // addiu $v0, $zero, 0x1
                c.V0 = 1u;
                if (c.A2 == c.V0) {
                    // lhu $v1, 0x82($s0)
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    // lhu $v0, 0x6($s0)
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    // sb $a0, 0x2a($a1)
                    mem.WriteU8(c.A1 + 42u, (byte)c.A0);
                    // sb $a0, 0x1e($a1)
                    mem.WriteU8(c.A1 + 30u, (byte)c.A0);
                    // sb $a0, 0x12($a1)
                    mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                    // sb $a0, 0x6($a1)
                    mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                    // srl $v1, $v1, 1
                    c.V1 = c.V1 >> 1;
                    // subu $v0, $v0, $v1
                    c.V0 = c.V0 - c.V1;
                    // addiu $v0, $v0, -0x4
                    c.V0 = c.V0 - 4u;
                } else {
                    // lhu $v1, 0x82($s0)
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    // lhu $v0, 0x6($s0)
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    // sb $a0, 0x29($a1)
                    mem.WriteU8(c.A1 + 41u, (byte)c.A0);
                    // sb $a0, 0x1d($a1)
                    mem.WriteU8(c.A1 + 29u, (byte)c.A0);
                    // sb $a0, 0x11($a1)
                    mem.WriteU8(c.A1 + 17u, (byte)c.A0);
                    // sb $a0, 0x5($a1)
                    mem.WriteU8(c.A1 + 5u, (byte)c.A0);
                    // srl $v1, $v1, 1
                    c.V1 = c.V1 >> 1;
                    // addu $v0, $v0, $v1
                    c.V0 = c.V0 + c.V1;
                    // addiu $v0, $v0, 0x4
                    c.V0 = c.V0 + 4u;
                }
                // sh $v0, 0x2e($a1)
                mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
                // sh $v0, 0x22($a1)
                mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
                // sh $v0, 0x16($a1)
                mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                // sh $v0, 0xa($a1)
                mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
                // addiu $v0, $zero, 0x1fc
                c.V0 = 508u;
                // sh $v0, 0x26($a1)
                mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
                // addiu $v0, $zero, 0x11
                c.V0 = 17u;
                // sh $v0, 0x32($a1)
                mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
            LGEN_0x1861310:
                // lw $a1, 0x0($a1)
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0u) {
                    break;
                }
                // addiu $a2, $a2, 0x1
                c.A2 = c.A2 + 1u;
            }
            // addiu $a2, $a2, 0x1
            c.A2 = c.A2 + 1u;
        }
        // lhu $v0, 0x2c($s0)
        c.V0 = mem.ReadU16(c.S0 + 44u);
        // addiu $v0, $v0, 0x1
        c.V0 = c.V0 + 1u;
        // Advances the step by one.
        goto LGEN_0x1861474;
    LGEN_0x1861320:
        // lhu $v0, 0x80($s0)
        c.V0 = mem.ReadU16(c.S0 + 128u);
        // lhu $v1, 0x82($s0)
        c.V1 = mem.ReadU16(c.S0 + 130u);
        // srl $v0, $v0, 1
        c.V0 = c.V0 >> 1;
        // mult $v0, $v1
        {
            long multRes = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)multRes;
            c.HI = (uint)(multRes >> 32);
        }
        // lui $s2, 0x8008
        c.S2 = 2148007936u;
        // addiu $s2, $s2, -0x101c
        c.S2 = c.S2 - 4124u;
        // move $s1, $s2
        c.S1 = c.S2;
        // lw $a0, 0x7c($s0)
        c.A0 = mem.ReadU32(c.S0 + 124u);
        // addu $a2, $zero, $zero
        c.A2 = 0u;
        // mflo $v0
        c.V0 = c.LO;
        // sh $zero, 0x28($sp)
        mem.WriteU16(c.SP + 40u, 0);
        // The byte count is recomputed on each pass as (w >> 1) * h, using signed compares. A
        // width below 2 or a height of 0 clears nothing. For example, w 128 and h 16 clear 1024
        // bytes.
        if ((int)c.V0 > 0) {
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // sb $zero, 0x0($s1)
                mem.WriteU8(c.S1, 0);
                // lhu $v0, 0x80($s0)
                c.V0 = mem.ReadU16(c.S0 + 128u);
                // lhu $v1, 0x82($s0)
                c.V1 = mem.ReadU16(c.S0 + 130u);
                // srl $v0, $v0, 1
                c.V0 = c.V0 >> 1;
                // mult $v0, $v1
                {
                    long multRes = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)multRes;
                    c.HI = (uint)(multRes >> 32);
                }
                // addiu $a2, $a2, 0x1
                c.A2 = c.A2 + 1u;
                // mflo $v0
                c.V0 = c.LO;
                // slt $v0, $a2, $v0
                c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                // addiu $s1, $s1, 0x1
                c.S1 = c.S1 + 1u;
            }
            // addiu $s1, $s1, 0x1
            c.S1 = c.S1 + 1u;
            // move $s1, $s2
            c.S1 = c.S2;
        }
        // addiu $s3, $zero, 0x1
        c.S3 = 1u;
        // S3 holds 1, the line-break byte. Byte 0 ends the text.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // lbu $v0, 0x0($a0)
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0u) {
                // addu $a1, $zero, $zero
                c.A1 = 0u;
                break;
            }
            // addu $a1, $zero, $zero
            c.A1 = 0u;
            // A line break consumes one byte, resets the halfword at SP+0x28 to 0, and moves the
            // row base to buffer + w*8, which is 16 rows of w/2 bytes. The new base is measured
            // from the buffer start, so every line break lands on that same second row.
            if (c.V0 != c.S3) {
                // addiu $a1, $sp, 0x28
                c.A1 = c.SP + 40u;
                goto LGEN_0x18613C8;
            }
            // addiu $a1, $sp, 0x28
            c.A1 = c.SP + 40u;
            // lhu $v0, 0x80($s0)
            c.V0 = mem.ReadU16(c.S0 + 128u);
            // addiu $a0, $a0, 0x1
            c.A0 = c.A0 + 1u;
            // sh $zero, 0x28($sp)
            mem.WriteU16(c.SP + 40u, 0);
            // sll $v0, $v0, 3
            c.V0 = c.V0 << 3;
            // addu $s1, $s2, $v0
            c.S1 = c.S2 + c.V0;
            continue;
        LGEN_0x18613C8:
            // lhu $a3, 0x80($s0)
            c.A3 = mem.ReadU16(c.S0 + 128u);
            // move $a2, $s1
            c.A2 = c.S1;
            // srl $a3, $a3, 1
            c.A3 = c.A3 >> 1;
            c.RA = 0x801A9578u;
            // For any other byte, the routine at this fixed address gets the text pointer,
            // &SP+0x28, the row base and w/2. Its V0 becomes the next read position, so it alone
            // decides how many bytes a character takes.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149221160u);
            // move $a0, $v0
            c.A0 = c.V0;
        }
        // move $a0, $s2
        c.A0 = c.S2;
        // addiu $v0, $zero, 0x180
        c.V0 = 384u;
        // sw $v0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.V0);
        // lhu $v0, 0x80($s0)
        c.V0 = mem.ReadU16(c.S0 + 128u);
        // move $a2, $zero
        c.A2 = 0u;
        // sw $v0, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.V0);
        // lhu $v0, 0x82($s0)
        c.V0 = mem.ReadU16(c.S0 + 130u);
        // move $a3, $zero
        c.A3 = 0u;
        // sw $v0, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.V0);
        c.RA = 0x801A95D0u;
        // Uploads the buffer with A1–A3 all 0; A1 is 0 because of the loop exit. The stack
        // arguments are 384, w and h, the same y the box case cleared. Execution then continues at
        // the shared step advance.
        SoTN_main.LoadTPage(c, m);
        goto LGEN_0x186146C;
    // Counter +0x86 counts calls in this case. The walk starts at the node the entry links to, not
    // at the entry itself.
    LGEN_0x18613F0:
        // lhu $v0, 0x86($s0)
        c.V0 = mem.ReadU16(c.S0 + 134u);
        // lw $v1, 0x64($s0)
        c.V1 = mem.ReadU32(c.S0 + 100u);
        // addiu $v0, $v0, 0x1
        c.V0 = c.V0 + 1u;
        // sh $v0, 0x86($s0)
        mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
        // sll $v0, $v1, 1
        c.V0 = c.V1 << 1;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // lui $at, 0x8008
        c.At = 2148007936u;
        // addu $at, $at, $v0
        c.At = c.At + c.V0;
        // lw $a1, 0x6fec($at)
        c.A1 = mem.ReadU32(c.At + 28652u);
        // addu $a2, $zero, $zero
        c.A2 = 0u;
        if (c.A1 != 0u) {
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // For the first node, the lower edge (+0x22, +0x2e) moves down from the top edge
                // +0xa, and bytes +6 and +0x12 drop by 16. For later nodes, the upper edge (+0xa,
                // +0x16) moves up from +0x22, and bytes +0x1d and +0x29 drop by 16. Starting from
                // 0x80, eight drops of 16 reach 0.
                if (c.A2 == 0u) {
                    // lhu $v0, 0x82($s0)
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    // lhu $v1, 0x86($s0)
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    // addiu $v0, $v0, 0x8
                    c.V0 = c.V0 + 8u;
                    // mult $v0, $v1
                    {
                        long multRes = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)multRes;
                        c.HI = (uint)(multRes >> 32);
                    }
                    // mflo $v0
                    c.V0 = c.LO;
                    // This is a signed divide by 8 that rounds toward zero: negative values get 7
                    // added before the shift, so -9 gives -1, not -2. The offset is (h + 8) *
                    // counter / 8. With h 16 and counter 8 it is 24 = h + 8, the full gap between
                    // the top and bottom quad edges.
                    if ((int)c.V0 < 0) {
                        // addiu $v0, $v0, 0x7
                        c.V0 = c.V0 + 7u;
                    }
                    // sra $v0, $v0, 3
                    c.V0 = (uint)((int)c.V0 >> 3);
                    // lhu $v1, 0xa($a1)
                    c.V1 = mem.ReadU16(c.A1 + 10u);
                    // lbu $a0, 0x12($a1)
                    c.A0 = mem.ReadU8(c.A1 + 18u);
                    // addu $v1, $v1, $v0
                    c.V1 = c.V1 + c.V0;
                    // addiu $a0, $a0, -0x10
                    c.A0 = c.A0 - 16u;
                    // sh $v1, 0x2e($a1)
                    mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
                    // sh $v1, 0x22($a1)
                    mem.WriteU16(c.A1 + 34u, (ushort)c.V1);
                    // sb $a0, 0x12($a1)
                    mem.WriteU8(c.A1 + 18u, (byte)c.A0);
                    // sb $a0, 0x6($a1)
                    mem.WriteU8(c.A1 + 6u, (byte)c.A0);
                } else {
                    // lhu $v0, 0x82($s0)
                    c.V0 = mem.ReadU16(c.S0 + 130u);
                    // lhu $v1, 0x86($s0)
                    c.V1 = mem.ReadU16(c.S0 + 134u);
                    // addiu $v0, $v0, 0x8
                    c.V0 = c.V0 + 8u;
                    // mult $v0, $v1
                    {
                        long multRes = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)multRes;
                        c.HI = (uint)(multRes >> 32);
                    }
                    // mflo $v0
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        // addiu $v0, $v0, 0x7
                        c.V0 = c.V0 + 7u;
                    }
                    // sra $v0, $v0, 3
                    c.V0 = (uint)((int)c.V0 >> 3);
                    // lhu $v1, 0x22($a1)
                    c.V1 = mem.ReadU16(c.A1 + 34u);
                    // lbu $a0, 0x29($a1)
                    c.A0 = mem.ReadU8(c.A1 + 41u);
                    // subu $v1, $v1, $v0
                    c.V1 = c.V1 - c.V0;
                    // addiu $a0, $a0, -0x10
                    c.A0 = c.A0 - 16u;
                    // sh $v1, 0x16($a1)
                    mem.WriteU16(c.A1 + 22u, (ushort)c.V1);
                    // sh $v1, 0xa($a1)
                    mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    // sb $a0, 0x29($a1)
                    mem.WriteU8(c.A1 + 41u, (byte)c.A0);
                    // sb $a0, 0x1d($a1)
                    mem.WriteU8(c.A1 + 29u, (byte)c.A0);
                }
                // lw $a1, 0x0($a1)
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0u) {
                    break;
                }
                // addiu $a2, $a2, 0x1
                c.A2 = c.A2 + 1u;
            }
            // addiu $a2, $a2, 0x1
            c.A2 = c.A2 + 1u;
        }
        // lhu $v1, 0x86($s0)
        c.V1 = mem.ReadU16(c.S0 + 134u);
        // addiu $v0, $zero, 0x8
        c.V0 = 8u;
        // Only on the eighth call does this case reset the counter and advance the step.
        if (c.V1 != c.V0) {
            goto LGEN_0x1861480;
        }
    // Shared by the text case and the eight-call case: clears +0x86 so the next case counts from
    // zero.
    LGEN_0x186146C:
        // lhu $v0, 0x2c($s0)
        c.V0 = mem.ReadU16(c.S0 + 44u);
        // sh $zero, 0x86($s0)
        mem.WriteU16(c.S0 + 134u, 0);
        // addiu $v0, $v0, 0x1
        c.V0 = c.V0 + 1u;
    LGEN_0x1861474:
        // sh $v0, 0x2c($s0)
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto LGEN_0x1861480;
    // Closing case. Each call zeroes the entry's +0x32 (0x701E = 0x6FEC + 0x32) and bumps +0x86.
    // The entity is destroyed once +0x86 exceeds +0x30; with +0x30 at 96, that happens on the 97th
    // call.
    LGEN_0x1861504:
        // lw $v1, 0x64($s0)
        c.V1 = mem.ReadU32(c.S0 + 100u);
        // sll $v0, $v1, 1
        c.V0 = c.V1 << 1;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // lui $at, 0x8008
        c.At = 2148007936u;
        // addu $at, $at, $v0
        c.At = c.At + c.V0;
        // sh $zero, 0x701e($at)
        mem.WriteU16(c.At + 28702u, 0);
        // lhu $v0, 0x86($s0)
        c.V0 = mem.ReadU16(c.S0 + 134u);
        // addiu $v0, $v0, 0x1
        c.V0 = c.V0 + 1u;
        // sh $v0, 0x86($s0)
        mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
        // lhu $v1, 0x86($s0)
        c.V1 = mem.ReadU16(c.S0 + 134u);
        // lhu $v0, 0x30($s0)
        c.V0 = mem.ReadU16(c.S0 + 48u);
        // sltu $v0, $v0, $v1
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0u) {
            // move $a0, $s0
            c.A0 = c.S0;
            c.RA = 0x801A970Cu;
            DestroyEntity_rtop(c, m);
        }
    // Every case exits through here, restoring S0–S3 and RA, except a dispatched unmatched table
    // value.
    LGEN_0x1861480:
        // lw $ra, 0x48($sp)
        c.RA = mem.ReadU32(c.SP + 72u);
        // lw $s3, 0x44($sp)
        c.S3 = mem.ReadU32(c.SP + 68u);
        // lw $s2, 0x40($sp)
        c.S2 = mem.ReadU32(c.SP + 64u);
        // lw $s1, 0x3c($sp)
        c.S1 = mem.ReadU32(c.SP + 60u);
        // lw $s0, 0x38($sp)
        c.S0 = mem.ReadU32(c.SP + 56u);
        // addiu $sp, $sp, 0x50
        c.SP = c.SP + 80u;
    }

    /// <summary>
    /// Probes the point list at A0, which holds halfword x/y offset pairs terminated by 255. Each
    /// point is relative to the +2/+6 fields of the entity the global pointer refers to. A nonzero
    /// low byte of A1 adds the x offset; zero subtracts it. Bit 0 of the probe's first result word
    /// sets one bit. The return value in V0 has the first pair in the highest bit and is masked to
    /// 8 bits. Example: three pairs with hits on the first and third return 0b101 = 5.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // addiu $sp, $sp, -0x58
        c.SP = c.SP - 88u;
        // sw $s0, 0x48($sp)
        mem.WriteU32(c.SP + 72u, c.S0);
        // addu $s0, $a0, $zero
        c.S0 = c.A0;
        // sw $s1, 0x4c($sp)
        mem.WriteU32(c.SP + 76u, c.S1);
        // addu $s1, $zero, $zero
        c.S1 = 0u;
        // sw $s2, 0x50($sp)
        mem.WriteU32(c.SP + 80u, c.S2);
        // addu $s2, $a1, $zero
        c.S2 = c.A1;
        c.V0 = 255u;
        // sw $ra, 0x54($sp)
        mem.WriteU32(c.SP + 84u, c.RA);
        // The terminator test runs first, so a list starting with 255 returns 0 without probing.
        goto LGEN_0x18614E4;
    LGEN_0x1861500:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // S1 shifts before each probe, so the newest result lands in bit 0. Only the last 8 pairs
        // survive the final mask.
        if (c.V0 == 0u) {
            // sll $s1, $s1, 1
            c.S1 = c.S1 << 1;
            goto LGEN_0x1861598;
        }
        // sll $s1, $s1, 1
        c.S1 = c.S1 << 1;
        // lui $v0, 0x8007
        c.V0 = 2147942400u;
        // lw $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        // lhu $v0, 0x2($v0)
        c.V0 = mem.ReadU16(c.V0 + 2u);
        // addiu $s0, $s0, 0x2
        c.S0 = c.S0 + 2u;
        // addu $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;
        goto LGEN_0x18615E8;
    LGEN_0x1861598:
        // lui $v0, 0x8007
        c.V0 = 2147942400u;
        // lw $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        // lhu $v1, 0x0($s0)
        c.V1 = mem.ReadU16(c.S0);
        // lhu $v0, 0x2($v0)
        c.V0 = mem.ReadU16(c.V0 + 2u);
        // addiu $s0, $s0, 0x2
        c.S0 = c.S0 + 2u;
        // subu $v0, $v0, $v1
        c.V0 = c.V0 - c.V1;
    // Sums are cut to 16 bits and sign-extended. For example, base x 10 minus offset 16 gives -6.
    LGEN_0x18615E8:
        // addu $a0, $v0, $zero
        c.A0 = c.V0;
        // sll $a0, $a0, 16
        c.A0 = c.A0 << 16;
        // sra $a0, $a0, 16
        c.A0 = (uint)((int)c.A0 >> 16);
        // lui $v0, 0x8007
        c.V0 = 2147942400u;
        // lw $v0, -0x3c48($v0)
        c.V0 = mem.ReadU32(c.V0 - 15432u);
        // addiu $a2, $sp, 0x10
        c.A2 = c.SP + 16u;
        // lhu $a1, 0x6($v0)
        c.A1 = mem.ReadU16(c.V0 + 6u);
        // lhu $v0, 0x0($s0)
        c.V0 = mem.ReadU16(c.S0);
        // addu $a3, $zero, $zero
        c.A3 = 0u;
        // addu $a1, $a1, $v0
        c.A1 = c.A1 + c.V0;
        // sll $a1, $a1, 16
        c.A1 = c.A1 << 16;
        // lui $v0, 0x8004
        c.V0 = 2147745792u;
        // lw $v0, -0x3844($v0)
        c.V0 = mem.ReadU32(c.V0 - 14404u);
        // sra $a1, $a1, 16
        c.A1 = (uint)((int)c.A1 >> 16);
        // jalr $v0
        c.RA = 0x801A97D0u;
        // Called through the pointer held in a global word with A0 = x, A1 = y, A2 = SP+0x10 and
        // A3 = 0.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // lw $v0, 0x10($sp)
        c.V0 = mem.ReadU32(c.SP + 16u);
        // andi $v0, $v0, 0x1
        c.V0 = c.V0 & 1u;
        // addiu $s0, $s0, 0x2
        c.S0 = c.S0 + 2u;
        if (c.V0 != 0u) {
            // ori $s1, $s1, 0x1
            c.S1 = c.S1 | 1u;
        }
        c.V0 = 255u;
    LGEN_0x18614E4:
        // lh $v1, 0x0($s0)
        c.V1 = (uint)(short)mem.ReadU16(c.S0);
        // lhu $a0, 0x0($s0)
        c.A0 = mem.ReadU16(c.S0);
        // This is a signed halfword compare against 255, so only 0x00FF ends the list. A value of
        // 0xFFFF is an ordinary offset of -1.
        if (c.V1 != c.V0) {
            // andi $v0, $s2, 0xff
            c.V0 = c.S2 & 255u;
            goto LGEN_0x1861500;
        }
        // andi $v0, $s2, 0xff
        c.V0 = c.S2 & 255u;
        // andi $v0, $s1, 0xff
        c.V0 = c.S1 & 255u;
        // lw $ra, 0x54($sp)
        c.RA = mem.ReadU32(c.SP + 84u);
        // lw $s2, 0x50($sp)
        c.S2 = mem.ReadU32(c.SP + 80u);
        // lw $s1, 0x4c($sp)
        c.S1 = mem.ReadU32(c.SP + 76u);
        // lw $s0, 0x48($sp)
        c.S0 = mem.ReadU32(c.SP + 72u);
        // addiu $sp, $sp, 0x58
        c.SP = c.SP + 88u;
    }

    /// <summary>
    /// Follower of the entity whose pointer is at +0x80. Each call copies that entity's position,
    /// attempts a child every sixth call, and destroys itself once the parent's +0x26 differs from
    /// the value saved at step 0. Step 0 initializes and then runs the step 1 body in the same
    /// call; other steps do nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // addiu $sp, $sp, -0x20
        c.SP = c.SP - 32u;
        // sw $s0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.S0);
        // addu $s0, $a0, $zero
        c.S0 = c.A0;
        // sw $ra, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.RA);
        // sw $s1, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.S1);
        // lhu $v1, 0x2c($s0)
        c.V1 = mem.ReadU16(c.S0 + 44u);
        if (c.V1 != 0u) {
            // addiu $v0, $zero, 0x1
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto LGEN_0x1861724;
            }
            goto LGEN_0x18616D0;
        }
        // addiu $v0, $zero, 0x1
        c.V0 = 1u;
        // lui $a0, 0x8018
        c.A0 = 2149056512u;
        // addiu $a0, $a0, 0x584
        c.A0 = c.A0 + 1412u;
        // The parent's +0x26 is saved in +0x8c for the check at the end.
        c.RA = 0x801A9860u;
        InitializeEntity_rtop(c, m);
        // lw $v0, 0x80($s0)
        c.V0 = mem.ReadU32(c.S0 + 128u);
        // lhu $v0, 0x26($v0)
        c.V0 = mem.ReadU16(c.V0 + 38u);
        // sh $v0, 0x8c($s0)
        mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
    LGEN_0x18616D0:
        // lbu $v0, 0x7c($s0)
        c.V0 = mem.ReadU8(c.S0 + 124u);
        // addiu $v1, $v0, 0x1
        c.V1 = c.V0 + 1u;
        // sltiu $v0, $v0, 0x5
        c.V0 = c.V0 < 5u ? 1u : 0u;
        // Counter +0x7c: old values 0–4 just increment. At 5 a child is attempted and the counter
        // returns to 0, giving one attempt per 6 calls. A failed allocation still resets the
        // counter.
        if (c.V0 != 0u) {
            // sb $v1, 0x7c($s0)
            mem.WriteU8(c.S0 + 124u, (byte)c.V1);
            goto LGEN_0x18616CC;
        }
        // sb $v1, 0x7c($s0)
        mem.WriteU8(c.S0 + 124u, (byte)c.V1);
        // lui $a0, 0x8008
        c.A0 = 2148007936u;
        // addiu $a0, $a0, -0x27a8
        c.A0 = c.A0 - 10152u;
        // addiu $a1, $a0, 0x1780
        c.A1 = c.A0 + 6016u;
        c.RA = 0x801A989Cu;
        // Passes two addresses 6016 bytes apart. A V0 of 0 means no entity was returned, and
        // creation is skipped.
        AllocEntity_rtop(c, m);
        // addu $s1, $v0, $zero
        c.S1 = c.V0;
        if (c.S1 == 0u) {
            // addiu $a0, $zero, 0x2
            c.A0 = 2u;
            goto LGEN_0x1861680;
        }
        // addiu $a0, $zero, 0x2
        c.A0 = 2u;
        // addu $a1, $s0, $zero
        c.A1 = c.S0;
        // addu $a2, $s1, $zero
        c.A2 = c.S1;
        c.RA = 0x801A98B4u;
        // The child is built from this entity with A0 = 2. Then its +0x26 is set to 2, its +0x28
        // to a fixed handler address, and its +0x30 is copied from this entity.
        CreateEntityFromEntity_rtop(c, m);
        // addiu $v0, $zero, 0x2
        c.V0 = 2u;
        // sh $v0, 0x26($s1)
        mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
        // lui $v0, 0x801a
        c.V0 = 2149187584u;
        // addiu $v0, $v0, 0x7ba0
        c.V0 = c.V0 + 31648u;
        // sw $v0, 0x28($s1)
        mem.WriteU32(c.S1 + 40u, c.V0);
        // lhu $v0, 0x30($s0)
        c.V0 = mem.ReadU16(c.S0 + 48u);
        // sh $v0, 0x30($s1)
        mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
    LGEN_0x1861680:
        // sb $zero, 0x7c($s0)
        mem.WriteU8(c.S0 + 124u, 0);
    // The position is copied before the destroy check, so the final call still tracks the parent.
    LGEN_0x18616CC:
        // lw $v0, 0x80($s0)
        c.V0 = mem.ReadU32(c.S0 + 128u);
        // lw $v1, 0x80($s0)
        c.V1 = mem.ReadU32(c.S0 + 128u);
        // lhu $v0, 0x2($v0)
        c.V0 = mem.ReadU16(c.V0 + 2u);
        // sh $v0, 0x2($s0)
        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
        // lhu $v0, 0x6($v1)
        c.V0 = mem.ReadU16(c.V1 + 6u);
        // lw $v1, 0x80($s0)
        c.V1 = mem.ReadU32(c.S0 + 128u);
        // sh $v0, 0x6($s0)
        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        // lhu $v1, 0x26($v1)
        c.V1 = mem.ReadU16(c.V1 + 38u);
        // lhu $v0, 0x8c($s0)
        c.V0 = mem.ReadU16(c.S0 + 140u);
        if (c.V1 != c.V0) {
            // move $a0, $s0
            c.A0 = c.S0;
            c.RA = 0x801A9914u;
            DestroyEntity_rtop(c, m);
        }
    LGEN_0x1861724:
        // lw $ra, 0x18($sp)
        c.RA = mem.ReadU32(c.SP + 24u);
        // lw $s1, 0x14($sp)
        c.S1 = mem.ReadU32(c.SP + 20u);
        // lw $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 16u);
        // addiu $sp, $sp, 0x20
        c.SP = c.SP + 32u;
    }
}
