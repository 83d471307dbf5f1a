using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Handlers follow each routine's register conventions. Arguments arrive in A0 to A2 and a result
/// leaves in V0. SP drops by the frame size on entry and is restored on exit, and S registers and
/// RA are saved in that frame. A "jr $ra" has no statement of its own; returning from the method is
/// the return.
/// </summary>
public static class SoTN_w0_003 {
    /// <summary>
    /// Clears the entity at A0. If bit 0x00800000 of its word at +0x34 is set, the pointer stored
    /// at 0x8003C7B4 is first called with the entity's word at +0x64. Then 0x2F words (0xBC bytes)
    /// from the entity are zeroed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_003(CpuContext c, IMemory m) {
        // m must be a PSMemory; any other IMemory throws InvalidCastException here, in every
        // handler.
        PSMemory ram = (PSMemory)m;
        // addiu $sp, $sp, -0x18
        c.SP = c.SP - 0x18;
        // sw $s0, 0x10($sp)
        ram.WriteU32(c.SP + 0x0010, c.S0);
        // or $s0, $a0, $zero
        c.S0 = c.A0;
        // sw $ra, 0x14($sp)
        ram.WriteU32(c.SP + 0x0014, c.RA);
        // lw $v0, 0x34($s0)
        c.V0 = ram.ReadU32(c.S0 + 0x0034);
        // lui $v1, 0x80
        c.V1 = 0x00800000u;
        // and $v0, $v0, $v1
        c.V0 = c.V0 & c.V1;
        // beqz $v0, L_80170454
        if (c.V0 == 0) goto L_80170454;
        // lui $v0, 0x8004
        c.V0 = 0x80040000u;
        // lw $v0, -0x384c($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x384C);
        // lw $a0, 0x64($s0)
        c.A0 = ram.ReadU32(c.S0 + 0x0064);
        // jalr $v0
        c.RA = 0x8017AC78u;
        // The callback must run before the wipe, because the wipe zeroes both the flag word at
        // +0x34 and the argument at +0x64. The call overwrites RA, which is why RA was saved at
        // SP+0x14.
        Dispatcher.Call(c, m, c.V0);
    L_80170454:
        // or $a0, $s0, $zero
        c.A0 = c.S0;
        // ori $a1, $zero, 0x2f
        c.A1 = 0x2Fu;
        // or $v1, $zero, $zero
        c.V1 = 0x00000000u;
    // V1 counts 0 to 0x2E and A0 steps one word per pass, so the last word written is entity +
    // 0xB8.
    L_80170468:
        Interrupts.Poll(c, m);
        // sw $zero, 0x0($a0)
        ram.WriteU32(c.A0 + 0x0000, 0);
        // addiu $v1, $v1, 0x1
        c.V1 = c.V1 + 0x1;
        // slt $v0, $v1, $a1
        c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
        // bnez $v0, L_80170468
        // addiu $a0, $a0, 0x4
        c.A0 = c.A0 + 0x4;
        // The delay-slot increment of A0 comes before the test because it runs whether or not the
        // branch is taken.
        if (c.V0 != 0) goto L_80170468;
        // lw $ra, 0x14($sp)
        c.RA = ram.ReadU32(c.SP + 0x0014);
        // lw $s0, 0x10($sp)
        c.S0 = ram.ReadU32(c.SP + 0x0010);
        // jr $ra
        // addiu $sp, $sp, 0x18
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// Copies 0x180 halfwords (0x300 bytes) from the table entry at 0x8017AC38 + 4 * A0 into a
    /// buffer at 0x8006EDCC. The destination is offset by the word at 0x8017AC3C times 0x300. The
    /// buffer is then passed to LoadImage.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // addiu $sp, $sp, -0x20
        c.SP = c.SP - 0x20;
        // lui $v1, 0x8018
        c.V1 = 0x80180000u;
        // lw $v1, -0x53c4($v1)
        c.V1 = ram.ReadU32(c.V1 - 0x53C4);
        // sll $a0, $a0, 2
        c.A0 = c.A0 << 2;
        // sw $ra, 0x18($sp)
        ram.WriteU32(c.SP + 0x0018, c.RA);
        // lui $at, 0x8018
        c.At = 0x80180000u;
        // addu $at, $at, $a0
        c.At = c.At + c.A0;
        // lw $a1, -0x53c8($at)
        c.A1 = ram.ReadU32(c.At - 0x53C8);
        // sll $v0, $v1, 1
        c.V0 = c.V1 << 1;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll $v0, $v0, 8
        c.V0 = c.V0 << 8;
        // lui $v1, 0x8007
        c.V1 = 0x80070000u;
        // addiu $v1, $v1, -0x1234
        c.V1 = c.V1 - 0x1234;
        // beqz $a1, L_801704E4
        // addu $v1, $v0, $v1
        c.V1 = c.V0 + c.V1;
        // V1 already holds the destination here: a word of 1 gives 0x8006EDCC + 0x300 =
        // 0x8006F0CC. A zero source pointer skips both the copy and LoadImage.
        if (c.A1 == 0) goto L_801704E4;
        // or $a0, $zero, $zero
        c.A0 = 0x00000000u;
    // A0 counts halfwords 0 to 0x17F, while A1 and V1 each advance 2 bytes per pass.
    L_801704C4:
        Interrupts.Poll(c, m);
        // lhu $v0, 0x0($a1)
        c.V0 = ram.ReadU16(c.A1 + 0x0000);
        // addiu $a1, $a1, 0x2
        c.A1 = c.A1 + 0x2;
        // addiu $a0, $a0, 0x1
        c.A0 = c.A0 + 0x1;
        // sh $v0, 0x0($v1)
        ram.WriteU16(c.V1 + 0x0000, (ushort)c.V0);
        // slti $v0, $a0, 0x180
        c.V0 = ((int)c.A0 < 384) ? 1u : 0u;
        // bnez $v0, L_801704C4
        // addiu $v1, $v1, 0x2
        c.V1 = c.V1 + 0x2;
        if (c.V0 != 0) goto L_801704C4;
        // ori $v0, $zero, 0x100
        c.V0 = 0x100u;
        // sh $v0, 0x14($sp)
        ram.WriteU16(c.SP + 0x0014, (ushort)c.V0);
        // ori $v0, $zero, 0x3
        c.V0 = 0x3u;
        // sh $v0, 0x16($sp)
        ram.WriteU16(c.SP + 0x0016, (ushort)c.V0);
        // ori $v0, $zero, 0xf1
        c.V0 = 0xF1u;
        // addiu $a0, $sp, 0x10
        c.A0 = c.SP + 16u;
        // lui $a1, 0x8007
        c.A1 = 0x80070000u;
        // addiu $a1, $a1, -0x1234
        c.A1 = c.A1 - 0x1234;
        // sh $zero, 0x10($sp)
        ram.WriteU16(c.SP + 0x0010, 0);
        // sh $v0, 0x12($sp)
        ram.WriteU16(c.SP + 0x0012, (ushort)c.V0);
        // jal LoadImage
        c.RA = 0x8017AD34u;
        // The four halfwords at SP+0x10 are 0, 0xF1, 0x100 and 3. A width of 0x100 by a height of
        // 3 is 768 halfwords, two 0x300-byte blocks. A1 is the unoffset buffer start, so both
        // blocks are sent whichever one was just filled.
        SoTN_main.LoadImage(c, m);
    L_801704E4:
        // lw $ra, 0x18($sp)
        c.RA = ram.ReadU32(c.SP + 0x0018);
        // jr $ra
        // addiu $sp, $sp, 0x20
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Stores A0 into the block whose pointer is at 0x8003C788. The slot is +0x40, or +0x48 when
    /// the word at 0x8017AC3C is nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // lui $v1, 0x8004
        c.V1 = 0x80040000u;
        // lw $v1, -0x3878($v1)
        c.V1 = ram.ReadU32(c.V1 - 0x3878);
        // lui $v0, 0x8018
        c.V0 = 0x80180000u;
        // lw $v0, -0x53c4($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x53C4);
        // beqz $v0, L_80170518
        // addiu $v1, $v1, 0x40
        c.V1 = c.V1 + 0x40;
        // The +0x40 in the delay slot always applies; the extra 8 applies only when the word is
        // nonzero.
        if (c.V0 == 0) goto L_80170518;
        // addiu $v1, $v1, 0x8
        c.V1 = c.V1 + 0x8;
    L_80170518:
        // sw $a0, 0x0($v1)
        ram.WriteU32(c.V1 + 0x0000, c.A0);
        // jr $ra
        // nop
    }

    /// <summary>
    /// Same as SetSpriteBank1 but at +0x44, or +0x4C. Together the two use four separate slots:
    /// 0x40, 0x44, 0x48 and 0x4C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // lui $v1, 0x8004
        c.V1 = 0x80040000u;
        // lw $v1, -0x3878($v1)
        c.V1 = ram.ReadU32(c.V1 - 0x3878);
        // lui $v0, 0x8018
        c.V0 = 0x80180000u;
        // lw $v0, -0x53c4($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x53C4);
        // beqz $v0, L_80170548
        // addiu $v1, $v1, 0x44
        c.V1 = c.V1 + 0x44;
        if (c.V0 == 0) goto L_80170548;
        // addiu $v1, $v1, 0x8
        c.V1 = c.V1 + 0x8;
    L_80170548:
        // sw $a0, 0x0($v1)
        ram.WriteU32(c.V1 + 0x0000, c.A0);
        // jr $ra
        // nop
    }

    /// <summary>
    /// Writes the low byte of A0 to +0xAC of the entity whose pointer is at 0x8006C3B8, and clears
    /// that entity's halfwords at +0x50 and +0x52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lw $v0, -0x3c48($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
        // sb $a0, 0xac($v0)
        ram.WriteU8(c.V0 + 0x00AC, (byte)c.A0);
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lw $v0, -0x3c48($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x3C48);
        // nop
        // sh $zero, 0x52($v0)
        ram.WriteU16(c.V0 + 0x0052, 0);
        // sh $zero, 0x50($v0)
        ram.WriteU16(c.V0 + 0x0050, 0);
        // jr $ra
        // nop
    }

    /// <summary>
    /// Moves the signed word at +0x8 of the entity pointed to by 0x8006C3B8 toward zero by A0,
    /// stopping at zero rather than crossing it. For example, -0x3000 with A0 0x5000 gives 0x2000,
    /// which becomes 0; 0x8000 with A0 0x3000 gives 0x5000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // lui $v1, 0x8007
        c.V1 = 0x80070000u;
        // lw $v1, -0x3c48($v1)
        c.V1 = ram.ReadU32(c.V1 - 0x3C48);
        // nop
        // lw $v0, 0x8($v1)
        c.V0 = ram.ReadU32(c.V1 + 0x0008);
        // nop
        // bgez $v0, L_801705A0
        if ((int)c.V0 >= 0) goto L_801705A0;
        // addu $v0, $a0, $v0
        c.V0 = c.A0 + c.V0;
        // blez $v0, return
        // sw $v0, 0x8($v1)
        ram.WriteU32(c.V1 + 0x0008, c.V0);
        // The delayed store has already written the sum; a positive result is overwritten with 0
        // below.
        if ((int)c.V0 <= 0) return;
        // sw $zero, 0x8($v1)
        ram.WriteU32(c.V1 + 0x0008, 0);
        // jr $ra
        return;
    // A value of exactly zero also lands here, so it stays 0 for any positive A0.
    L_801705A0:
        // subu $v0, $v0, $a0
        c.V0 = c.V0 - c.A0;
        // bgez $v0, return
        // sw $v0, 0x8($v1)
        ram.WriteU32(c.V1 + 0x0008, c.V0);
        if ((int)c.V0 >= 0) return;
        // sw $zero, 0x8($v1)
        ram.WriteU32(c.V1 + 0x0008, 0);
        // jr $ra
        // nop
    }

    /// <summary>
    /// Same as DecelerateX, applied to the word at +0xC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // lui $v1, 0x8007
        c.V1 = 0x80070000u;
        // lw $v1, -0x3c48($v1)
        c.V1 = ram.ReadU32(c.V1 - 0x3C48);
        // nop
        // lw $v0, 0xc($v1)
        c.V0 = ram.ReadU32(c.V1 + 0x000C);
        // nop
        // bgez $v0, L_8017061C
        if ((int)c.V0 >= 0) goto L_8017061C;
        // addu $v0, $a0, $v0
        c.V0 = c.A0 + c.V0;
        // blez $v0, return
        // sw $v0, 0xc($v1)
        ram.WriteU32(c.V1 + 0x000C, c.V0);
        if ((int)c.V0 <= 0) return;
        // sw $zero, 0xc($v1)
        ram.WriteU32(c.V1 + 0x000C, 0);
        // jr $ra
        return;
    L_8017061C:
        // subu $v0, $v0, $a0
        c.V0 = c.V0 - c.A0;
        // bgez $v0, return
        // sw $v0, 0xc($v1)
        ram.WriteU32(c.V1 + 0x000C, c.V0);
        if ((int)c.V0 >= 0) return;
        // sw $zero, 0xc($v1)
        ram.WriteU32(c.V1 + 0x000C, 0);
        // jr $ra
        // nop
    }

    /// <summary>
    /// Stores A0 into the word at +0x8 of the entity pointed to by 0x8006C3B8. It is negated only
    /// when that entity's halfword at +0x14 equals 1; any other value, including 0, keeps the sign.
    /// For example, A0 0x18000 with +0x14 = 1 stores 0xFFFE8000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // lui $a1, 0x8007
        c.A1 = 0x80070000u;
        // lw $a1, -0x3c48($a1)
        c.A1 = ram.ReadU32(c.A1 - 0x3C48);
        // nop
        // lhu $v1, 0x14($a1)
        c.V1 = ram.ReadU16(c.A1 + 0x0014);
        // ori $v0, $zero, 0x1
        c.V0 = 0x1u;
        // bne $v1, $v0, L_8017066C
        if (c.V1 != c.V0) goto L_8017066C;
        // nop
        // subu $a0, $zero, $a0
        c.A0 = 0x00000000u - c.A0;
    L_8017066C:
        // sw $a0, 0x8($a1)
        ram.WriteU32(c.A1 + 0x0008, c.A0);
        // jr $ra
        // nop
    }

    /// <summary>
    /// A0 selects the action. 0 clears the entity at 0x80073F98. 1 clears it only when the halfword
    /// at 0x80072F68 is nonzero, then zeroes that halfword. Any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // addiu $sp, $sp, -0x18
        c.SP = c.SP - 0x18;
        // sw $s0, 0x10($sp)
        ram.WriteU32(c.SP + 0x0010, c.S0);
        // or $s0, $a0, $zero
        c.S0 = c.A0;
        // bnez $s0, L_801706A0
        // sw $ra, 0x14($sp)
        ram.WriteU32(c.SP + 0x0014, c.RA);
        // After clearing, mode 0 falls through to the test for 1, which fails, so it ends at
        // L_801706F0.
        if (c.S0 != 0) goto L_801706A0;
        // lui $a0, 0x8007
        c.A0 = 0x80070000u;
        // addiu $a0, $a0, 0x3f98
        c.A0 = c.A0 + 0x3F98;
        // jal DestroyEntity
        c.RA = 0x8017AE98u;
        DestroyEntity_w0_003(c, m);
    L_801706A0:
        // addiu $v0, $zero, 0x1
        c.V0 = 0x1u;
        // bne $s0, $v0, L_801706F0
        if (c.S0 != c.V0) goto L_801706F0;
        // lui $s0, 0x8007
        c.S0 = 0x80070000u;
        // addiu $s0, $s0, 0x2f68
        c.S0 = c.S0 + 0x2F68;
        // lhu $v0, 0x0($s0)
        c.V0 = ram.ReadU16(c.S0 + 0x0000);
        // beqz $v0, L_801706E4
        if (c.V0 == 0) goto L_801706E4;
        // lui $a0, 0x8007
        c.A0 = 0x80070000u;
        // addiu $a0, $a0, 0x3f98
        c.A0 = c.A0 + 0x3F98;
        // jal DestroyEntity
        c.RA = 0x8017AECCu;
        // S0 still holds 0x80072F68 after this call because DestroyEntity saves and restores S0;
        // the store below depends on that.
        DestroyEntity_w0_003(c, m);
        // sh $zero, 0x0($s0)
        ram.WriteU16(c.S0 + 0x0000, 0);
    L_801706E4:
        // lw $ra, 0x14($sp)
        c.RA = ram.ReadU32(c.SP + 0x0014);
        // lw $s0, 0x10($sp)
        c.S0 = ram.ReadU32(c.SP + 0x0010);
        // addiu $sp, $sp, 0x18
        c.SP = c.SP + 0x18;
        // jr $ra
        return;
    L_801706F0:
        // lw $ra, 0x14($sp)
        c.RA = ram.ReadU32(c.SP + 0x0014);
        // lw $s0, 0x10($sp)
        c.S0 = ram.ReadU32(c.SP + 0x0010);
        // jr $ra
        // addiu $sp, $sp, 0x18
        c.SP = c.SP + 0x18;
    }

    /// <summary>
    /// A0 is the entity and A1 a mode. The pointer at 0x8003C7D0 is called with the word at
    /// 0x8017AC3C, the buffer address SP+0x10 and the entity's signed halfword at +0xAE. Modes 0
    /// and 1 then copy seven buffer fields into the entity and call the pointer at 0x8003C804 with
    /// it. Mode 2 copies one field, and other modes copy none.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // addiu $sp, $sp, -0x58
        c.SP = c.SP - 0x58;
        // sw $s0, 0x48($sp)
        ram.WriteU32(c.SP + 0x0048, c.S0);
        // or $s0, $a0, $zero
        c.S0 = c.A0;
        // lui $a0, 0x8018
        c.A0 = 0x80180000u;
        // lw $a0, -0x53c4($a0)
        c.A0 = ram.ReadU32(c.A0 - 0x53C4);
        // lui $v0, 0x8004
        c.V0 = 0x80040000u;
        // lw $v0, -0x3830($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x3830);
        // sw $s1, 0x4c($sp)
        ram.WriteU32(c.SP + 0x004C, c.S1);
        // or $s1, $a1, $zero
        c.S1 = c.A1;
        // sw $ra, 0x50($sp)
        ram.WriteU32(c.SP + 0x0050, c.RA);
        // lh $a2, 0xae($s0)
        c.A2 = (uint)(short)ram.ReadU16(c.S0 + 0x00AE);
        // addiu $a1, $sp, 0x10
        c.A1 = c.SP + 16u;
        // jalr $v0
        c.RA = 0x8017AF18u;
        // The buffer runs from SP+0x10 to SP+0x47. The highest field read is at SP+0x40, and S0 is
        // saved at SP+0x48, just past the buffer.
        Dispatcher.Call(c, m, c.V0);
        // slti $v0, $s1, 0x2
        c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
        // bltz $s1, L_801707C0
        if ((int)c.S1 < 0) goto L_801707C0;
        // bnez $v0, L_8017078C
        // ori $v0, $zero, 0x2
        if (c.V0 != 0) { c.V0 = 0x2u; goto L_8017078C; }
        c.V0 = 0x2u;
        // beq $s1, $v0, L_801707AC
        if (c.S1 == c.V0) goto L_801707AC;
        // Modes above 2 also skip every copy.
        goto L_801707C0;
    L_8017078C:
        // lh $v0, 0x18($sp)
        c.V0 = ram.ReadU16(c.SP + 0x0018);
        // sh $v0, 0x40($s0)
        ram.WriteU16(c.S0 + 0x0040, (ushort)c.V0);
        // lh $v0, 0x1c($sp)
        c.V0 = ram.ReadU16(c.SP + 0x001C);
        // sh $v0, 0x42($s0)
        ram.WriteU16(c.S0 + 0x0042, (ushort)c.V0);
        // lh $v0, 0x38($sp)
        c.V0 = ram.ReadU16(c.SP + 0x0038);
        // sh $v0, 0x3c($s0)
        ram.WriteU16(c.S0 + 0x003C, (ushort)c.V0);
        // lbu $v0, 0x2a($sp)
        c.V0 = ram.ReadU8(c.SP + 0x002A);
        // sb $v0, 0x49($s0)
        ram.WriteU8(c.S0 + 0x0049, (byte)c.V0);
        // lh $v0, 0x36($sp)
        c.V0 = ram.ReadU16(c.SP + 0x0036);
        // sh $v0, 0x58($s0)
        ram.WriteU16(c.S0 + 0x0058, (ushort)c.V0);
        // lh $v0, 0x3a($sp)
        c.V0 = ram.ReadU16(c.SP + 0x003A);
        // sh $v0, 0x6a($s0)
        ram.WriteU16(c.S0 + 0x006A, (ushort)c.V0);
        // lh $v0, 0x40($sp)
        c.V0 = ram.ReadU16(c.SP + 0x0040);
        // sh $v0, 0x32($s0)
        ram.WriteU16(c.S0 + 0x0032, (ushort)c.V0);
        // lui $v0, 0x8004
        c.V0 = 0x80040000u;
        // lw $v0, -0x37fc($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x37FC);
        // or $a0, $s0, $zero
        c.A0 = c.S0;
        // jalr $v0
        c.RA = 0x8017AFA0u;
        // The callee receives the entity only after all seven fields are updated.
        Dispatcher.Call(c, m, c.V0);
        goto L_801707C0;
    L_801707AC:
        // lh $v0, 0x18($sp)
        c.V0 = ram.ReadU16(c.SP + 0x0018);
        // sh $v0, 0x40($s0)
        ram.WriteU16(c.S0 + 0x0040, (ushort)c.V0);
    // Runs for every mode, after the copies. If +0x3C is 4, +0x40 becomes 0xFF, overriding any
    // value copied just before. For modes 0 and 1, +0x3C is the freshly copied value.
    L_801707C0:
        // lh $v1, 0x3c($s0)
        c.V1 = ram.ReadU16(c.S0 + 0x003C);
        // ori $v0, $zero, 0x4
        c.V0 = 0x4u;
        // bne $v1, $v0, L_801707D8
        // ori $v0, $zero, 0xff
        if (c.V1 != c.V0) { c.V0 = 0x00FFu; goto L_801707D8; }
        c.V0 = 0x00FFu;
        // sh $v0, 0x40($s0)
        ram.WriteU16(c.S0 + 0x0040, (ushort)c.V0);
    L_801707D8:
        // lw $ra, 0x50($sp)
        c.RA = ram.ReadU32(c.SP + 0x0050);
        // lw $s1, 0x4c($sp)
        c.S1 = ram.ReadU32(c.SP + 0x004C);
        // lw $s0, 0x48($sp)
        c.S0 = ram.ReadU32(c.SP + 0x0048);
        // jr $ra
        // addiu $sp, $sp, 0x58
        c.SP = c.SP + 0x58;
    }

    /// <summary>
    /// Updates the entity at A0. Words at 0x800733D8 and 0x800733DC go to +0x0 and +0x4, and the
    /// halfword at 0x800733EC goes to +0x14. A 16-byte record is chosen from the table at
    /// 0x8017AC28 by bits 8 to 14 of +0x30; for example, 0x0300 selects record 3 at 0x8017AC58.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_003(CpuContext c, IMemory m) {
        PSMemory ram = (PSMemory)m;
        // addiu $sp, $sp, -0x20
        c.SP = c.SP - 0x20;
        // sw $s0, 0x10($sp)
        ram.WriteU32(c.SP + 0x0010, c.S0);
        // or $s0, $a0, $zero
        c.S0 = c.A0;
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lw $v0, 0x33d8($v0)
        c.V0 = ram.ReadU32(c.V0 + 0x33D8);
        // sw $ra, 0x18($sp)
        ram.WriteU32(c.SP + 0x0018, c.RA);
        // sw $s1, 0x14($sp)
        ram.WriteU32(c.SP + 0x0014, c.S1);
        // sw $v0, 0x0($s0)
        ram.WriteU32(c.S0 + 0x0000, c.V0);
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lw $v0, 0x33dc($v0)
        c.V0 = ram.ReadU32(c.V0 + 0x33DC);
        // nop
        // sw $v0, 0x4($s0)
        ram.WriteU32(c.S0 + 0x0004, c.V0);
        // lhu $v0, 0x30($s0)
        c.V0 = ram.ReadU16(c.S0 + 0x0030);
        // lui $v1, 0x8007
        c.V1 = 0x80070000u;
        // lhu $v1, 0x33ec($v1)
        c.V1 = ram.ReadU16(c.V1 + 0x33EC);
        // srl $v0, $v0, 4
        c.V0 = c.V0 >> 4;
        // andi $v0, $v0, 0x7f0
        c.V0 = c.V0 & 0x7F0;
        // sh $v1, 0x14($s0)
        ram.WriteU16(c.S0 + 0x0014, (ushort)c.V1);
        // lui $v1, 0x8018
        c.V1 = 0x80180000u;
        // addiu $v1, $v1, -0x53d8
        c.V1 = c.V1 - 0x53D8;
        // addu $s1, $v0, $v1
        c.S1 = c.V0 + c.V1;
        // lui $a0, 0x8007
        c.A0 = 0x80070000u;
        // lbu $a0, 0x3484($a0)
        c.A0 = ram.ReadU8(c.A0 + 0x3484);
        // nop
        // lbu $v1, 0xc($s1)
        c.V1 = ram.ReadU8(c.S1 + 0x000C);
        // nop
        // sltu $v0, $a0, $v1
        c.V0 = (c.A0 < c.V1) ? 1u : 0u;
        // bnez $v0, L_801709AC
        // addiu $v0, $v1, 0x7
        if (c.V0 != 0) { c.V0 = c.V1 + 0x7; goto L_801709AC; }
        // The entity survives only if the byte at 0x80073484 is in the range from the record's
        // +0xC byte to six above it. With +0xC = 0x10, bytes 0x10 to 0x16 pass. The halfword at
        // 0x80072F66 must also be nonzero.
        c.V0 = c.V1 + 0x7;
        // slt $v0, $a0, $v0
        c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
        // beqz $v0, L_801709AC
        if (c.V0 == 0) goto L_801709AC;
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lhu $v0, 0x2f66($v0)
        c.V0 = ram.ReadU16(c.V0 + 0x2F66);
        // nop
        // beqz $v0, L_801709AC
        if (c.V0 == 0) goto L_801709AC;
        // nop
        // lhu $v0, 0x2c($s0)
        c.V0 = ram.ReadU16(c.S0 + 0x002C);
        // nop
        // bnez $v0, L_801708B8
        if (c.V0 != 0) goto L_801708B8;
        // lui $a0, 0x8018
        c.A0 = 0x80180000u;
        // addiu $a0, $a0, -0x5fc0
        c.A0 = c.A0 - 0x5FC0;
        // jal 0x8017ad44
        c.RA = 0x8017B090u;
        // Setup, reached only while the counter at +0x2C is 0. It ends by incrementing that
        // counter, so later calls skip to L_801708B8. A0 is 0x8017A040.
        Dispatcher.Call(c, m, 0x8017AD44u);
        // lui $v1, 0x8018
        c.V1 = 0x80180000u;
        // lw $v1, -0x53c4($v1)
        c.V1 = ram.ReadU32(c.V1 - 0x53C4);
        // addiu $v0, $zero, -0x7ff0
        c.V0 = 0xFFFF8010u;
        // sh $v0, 0x54($s0)
        ram.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
        // ori $v0, $zero, 0x110
        c.V0 = 0x110u;
        // sh $v0, 0x16($s0)
        ram.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
        // ori $v0, $zero, 0x64
        c.V0 = 0x64u;
        // beqz $v1, L_80170868
        // sh $v0, 0x5a($s0)
        ram.WriteU16(c.S0 + 0x005A, (ushort)c.V0);
        // A nonzero word at 0x8017AC3C shifts three values: +0x54 goes from 0x8010 to 0x8012,
        // +0x5A from 0x64 to 0x66, and +0x16 from 0x110 to 0x128.
        if (c.V1 == 0) goto L_80170868;
        // lhu $v0, 0x54($s0)
        c.V0 = ram.ReadU16(c.S0 + 0x0054);
        // lhu $v1, 0x5a($s0)
        c.V1 = ram.ReadU16(c.S0 + 0x005A);
        // addiu $v0, $v0, 0x2
        c.V0 = c.V0 + 0x2;
        // sh $v0, 0x54($s0)
        ram.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
        // lhu $v0, 0x16($s0)
        c.V0 = ram.ReadU16(c.S0 + 0x0016);
        // addiu $v1, $v1, 0x2
        c.V1 = c.V1 + 0x2;
        // sh $v1, 0x5a($s0)
        ram.WriteU16(c.S0 + 0x005A, (ushort)c.V1);
        // addiu $v0, $v0, 0x18
        c.V0 = c.V0 + 0x18;
        // sh $v0, 0x16($s0)
        ram.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
    // On both paths +0x16 then gains the record's halfword at +0x8, and +0x24 becomes the halfword
    // at 0x800733FC minus 2.
    L_80170868:
        // or $a0, $s0, $zero
        c.A0 = c.S0;
        // or $a1, $zero, $zero
        c.A1 = 0x00000000u;
        // lhu $v1, 0x16($s0)
        c.V1 = ram.ReadU16(c.S0 + 0x0016);
        // lhu $a2, 0x8($s1)
        c.A2 = ram.ReadU16(c.S1 + 0x0008);
        // lui $v0, 0x6
        c.V0 = 0x00060000u;
        // sw $v0, 0x34($s0)
        ram.WriteU32(c.S0 + 0x0034, c.V0);
        // addu $v1, $v1, $a2
        c.V1 = c.V1 + c.A2;
        // sh $v1, 0x16($s0)
        ram.WriteU16(c.S0 + 0x0016, (ushort)c.V1);
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lhu $v0, 0x33fc($v0)
        c.V0 = ram.ReadU16(c.V0 + 0x33FC);
        // ori $v1, $zero, 0x30
        c.V1 = 0x30u;
        // sb $v1, 0x18($s0)
        ram.WriteU8(c.S0 + 0x0018, (byte)c.V1);
        // addiu $v0, $v0, -0x2
        c.V0 = c.V0 - 0x2;
        // sh $v0, 0x24($s0)
        ram.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
        // jal 0x8017aee4
        c.RA = 0x8017B114u;
        // Called with A0 = entity and A1 = 0, as set above.
        Dispatcher.Call(c, m, 0x8017AEE4u);
        // lhu $v0, 0x2c($s0)
        c.V0 = ram.ReadU16(c.S0 + 0x002C);
        // addiu $v0, $v0, 0x1
        c.V0 = c.V0 + 0x1;
        // sh $v0, 0x2c($s0)
        ram.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
    // Runs on every call. +0xAC gets the byte at 0x80073484 minus the record's +0xC byte, which
    // the range test keeps between 0 and 6; for example, 0x12 - 0x10 = 2.
    L_801708B8:
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lbu $v0, 0x3484($v0)
        c.V0 = ram.ReadU8(c.V0 + 0x3484);
        // lbu $v1, 0xc($s1)
        c.V1 = ram.ReadU8(c.S1 + 0x000C);
        // nop
        // subu $v0, $v0, $v1
        c.V0 = c.V0 - c.V1;
        // sb $v0, 0xac($s0)
        ram.WriteU8(c.S0 + 0x00AC, (byte)c.V0);
        // lui $v1, 0x8007
        c.V1 = 0x80070000u;
        // lh $v1, 0x342a($v1)
        c.V1 = (uint)(short)ram.ReadU16(c.V1 + 0x342A);
        // addiu $v0, $zero, 0x1
        c.V0 = 0x1u;
        // bne $v1, $v0, L_80170954
        if (c.V1 != c.V0) goto L_80170954;
        // nop
        // lui $v1, 0x8007
        c.V1 = 0x80070000u;
        // lhu $v1, 0x3428($v1)
        c.V1 = ram.ReadU16(c.V1 + 0x3428);
        // lbu $v0, 0xd($s1)
        c.V0 = ram.ReadU8(c.S1 + 0x000D);
        // nop
        // bne $v1, $v0, L_80170954
        if (c.V1 != c.V0) goto L_80170954;
        // nop
        // lhu $a0, 0xa($s1)
        c.A0 = ram.ReadU16(c.S1 + 0x000A);
        // lui $v0, 0x8004
        c.V0 = 0x80040000u;
        // lw $v0, -0x3824($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x3824);
        // nop
        // jalr $ra, $v0
        c.RA = 0x8017B180u;
        // Called only when the signed halfword at 0x8007342A is 1 and the halfword at 0x80073428
        // equals the record's +0xD byte. A0 is the record's halfword at +0xA.
        Dispatcher.Call(c, m, c.V0);
    L_80170954:
        // lw $a0, 0x4($s1)
        c.A0 = ram.ReadU32(c.S1 + 0x0004);
        // lw $a1, 0x0($s1)
        c.A1 = ram.ReadU32(c.S1 + 0x0000);
        // lui $v0, 0x8004
        c.V0 = 0x80040000u;
        // lw $v0, -0x37ec($v0)
        c.V0 = ram.ReadU32(c.V0 - 0x37EC);
        // nop
        // jalr $ra, $v0
        c.RA = 0x8017B19Cu;
        // A0 and A1 are the record's words at +0x4 and +0x0. A negative V0 result clears the
        // entity.
        Dispatcher.Call(c, m, c.V0);
        // bgez $v0, L_801709C4
        if ((int)c.V0 >= 0) goto L_801709C4;
        // nop
    L_801709AC:
        // or $a0, $s0, $zero
        c.A0 = c.S0;
        // jal DestroyEntity
        c.RA = 0x8017B1ACu;
        // This zeroes +0x2C along with the rest of the first 0xBC bytes.
        DestroyEntity_w0_003(c, m);
        goto L_80170B18;
    // These fields are copied only when the entity survives.
    L_801709C4:
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lbu $v0, 0x33f1($v0)
        c.V0 = ram.ReadU8(c.V0 + 0x33F1);
        // nop
        // sb $v0, 0x19($s0)
        ram.WriteU8(c.S0 + 0x0019, (byte)c.V0);
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lhu $v0, 0x33f4($v0)
        c.V0 = ram.ReadU16(c.V0 + 0x33F4);
        // nop
        // sh $v0, 0x1c($s0)
        ram.WriteU16(c.S0 + 0x001C, (ushort)c.V0);
        // lui $v0, 0x8007
        c.V0 = 0x80070000u;
        // lhu $v0, 0x33fa($v0)
        c.V0 = ram.ReadU16(c.V0 + 0x33FA);
        // nop
        // sh $v0, 0x22($s0)
        ram.WriteU16(c.S0 + 0x0022, (ushort)c.V0);
    L_80170B18:
        // lw $ra, 0x18($sp)
        c.RA = ram.ReadU32(c.SP + 0x0018);
        // lw $s1, 0x14($sp)
        c.S1 = ram.ReadU32(c.SP + 0x0014);
        // lw $s0, 0x10($sp)
        c.S0 = ram.ReadU32(c.SP + 0x0010);
        // jr $ra
        // addiu $sp, $sp, 0x20
        c.SP = c.SP + 0x20;
    }

    /// <summary>
    /// Returns at once, leaving every register, V0 included, and all memory unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    /// <summary>
    /// Always returns 3 in V0 and touches nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_003(CpuContext c, IMemory m) {
        // ori $v0, $zero, 0x3
        c.V0 = 0x3u;
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_003(CpuContext c, IMemory m) {
        // jr $ra
        // nop
    }

}
