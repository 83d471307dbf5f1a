namespace Recompiled;

using global::ZalriVel.Runtime;
using global::ZalriVel.Runtime.Memory;
using global::ZalriVel.Runtime.Context;
using global::ZalriVel.Runtime.Dispatch;
using System;
using System.Runtime.CompilerServices;

public static partial class SoTN_no2 {

/// <summary>
/// Advances the seed word at 0x800978B8 once per call.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void Random_no2(CpuContext c, IMemory m) {
    // m must be a PSMemory; any other IMemory makes this cast throw InvalidCastException.
    PSMemory a = (PSMemory) m;
    c.V1 = 2148073472u;
    // new = old * 257 * 65537 + 1 = old * 0x01010101 + 1, mod 2^32. From 0 the next seed is 1
    // (result 0); from 1 it is 0x01010102 (result 1).
    c.V1 = a.ReadU32(c.V1 + 30904);
    // sll $v0, $v1, 8
    c.V0 = (uint)((int)c.V1 << 8);
    // addu $v0, $v0, $v1
    c.V0 = c.V0 + c.V1;
    // sll $v1, $v0, 16
    c.V1 = (uint)((int)c.V0 << 16);
    // addu $v0, $v0, $v1
    c.V0 = c.V0 + c.V1;
    // addiu $v0, $v0, 1
    c.V0 = c.V0 + 1;
    c.At = 2148073472u;
    a.WriteU32(c.At + 30904, c.V0);
    // srl $v0, $v0, 24
    c.V0 = c.V0 >> 24;
    // The result in V0 is the top byte of the new seed, 0 to 255.
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void Update_no2(CpuContext c, IMemory m) {
    // The widescreen hook runs first; when it returns false, the stock update is skipped for this
    // call.
    if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
        return;
    }
    Update_no2_Impl(c, m);
}

/// <summary>
/// Per-frame stage update. It ticks the counters and the countdown, then walks every entity slot.
/// RA, S1 and S0 are kept in a 40-byte guest frame and restored before return.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void Update_no2_Impl(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory) m;
    // addiu $sp, $sp, -0x28
    c.SP = c.SP - 40;
    // move $a0, $zero
    c.A0 = 0;
    // A2 points at 32 halfword counters. Each nonzero counter loses one per call; zero counters
    // stay at zero instead of wrapping.
    c.A2 = 2149384192u;
    c.A2 = c.A2 - 644;
    // Adding 65535 and keeping 16 bits subtracts one: 5 + 65535 = 65540, low half 4.
    c.A1 = 65535;
    // sw $ra, 0x20($sp)
    a.WriteU32(c.SP + 32, c.RA);
    // sw $s1, 0x1c($sp)
    a.WriteU32(c.SP + 28, c.S1);
    // sw $s0, 0x18($sp)
    a.WriteU32(c.SP + 24, c.S0);
    // sll $v0, $a0, 16
    c.V0 = (uint)((int)c.A0 << 16);
    // The index is kept sign-extended to 16 bits and turned into a byte offset by <<16 then >>15;
    // index 3 gives 6.
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // sra $v0, $v0, 15
        c.V0 = (uint)((int)c.V0 >> 15);
        // addu $v1, $v0, $a2
        c.V1 = c.V0 + c.A2;
        // lhu $v0, 0x0($v1)
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 == 0) {
            // addiu $v0, $a0, 0x1
            c.V0 = c.A0 + 1;
        } else {
            // addiu $v0, $a0, 0x1
            c.V0 = c.A0 + 1;
            // lhu $v0, 0x0($v1)
            c.V0 = a.ReadU16(c.V1);
            // addu $v0, $v0, $a1
            c.V0 = c.V0 + c.A1;
            // sh $v0, 0x0($v1)
            a.WriteU16(c.V1, (ushort)c.V0);
            // addiu $v0, $a0, 0x1
            c.V0 = c.A0 + 1;
        }
        // move $a0, $v0
        c.A0 = c.V0;
        // sll $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 << 16);
        // sra $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // slti $v0, $v0, 0x20
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        // The loop stops once the index reaches 32, so counters 0 to 31 are visited.
        if (c.V0 == 0) {
            break;
        }
        // sll $v0, $a0, 16
        c.V0 = (uint)((int)c.A0 << 16);
    }
    // sll $v0, $a0, 16
    c.V0 = (uint)((int)c.A0 << 16);
    // One-shot countdown word at 0x80097410. Zero is left untouched. Otherwise it is decremented
    // and stored, and only on reaching zero is the routine whose address is stored at 0x8003C7B4
    // dispatched, with A0 = word at 0x80097414.
    c.V1 = 2148073472u;
    c.V1 = c.V1 + 29712;
    c.V0 = a.ReadU32(c.V1);
    if (c.V0 == 0) {
        // addiu $v0, $v0, -0x1
        c.V0 = c.V0 - 1;
    } else {
        // addiu $v0, $v0, -0x1
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            a.WriteU32(c.V1, c.V0);
        } else {
            a.WriteU32(c.V1, c.V0);
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 29716);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412);
            c.RA = 2149287912u;
            // jalr $ra, $v0
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
    }
    // Slots run from 0x800762D8 up to 0x8007EFD8, 188 bytes each: 0x8D00 / 188 = 192 slots.
    c.S1 = 2147942400u;
    // addiu $s1, $s1, 0x62d8
    c.S1 = c.S1 + 25304;
    c.V0 = 2148007936u;
    // addiu $v0, $v0, -0x1028
    c.V0 = c.V0 - 4136;
    // sltu $v0, $s1, $v0
    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
    // S0 tracks S1 + 0x48, so an S0 offset maps to a slot offset by adding 0x48 (-0x20 is
    // slot+0x28). Both must step by 188 per slot.
    if (c.V0 == 0) {
        // addiu $s0, $s1, 0x48
        c.S0 = c.S1 + 72;
    } else {
        // addiu $s0, $s1, 0x48
        c.S0 = c.S1 + 72;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // lw $v0, -0x20($s0)
            c.V0 = a.ReadU32(c.S0 - 32);
            // A slot whose word at slot+0x28 is zero is skipped entirely; that word is the routine
            // dispatched below.
            if (c.V0 != 0) {
                // lhu $v0, -0x1c($s0)
                c.V0 = a.ReadU16(c.S0 - 28);
                // When the halfword at slot+0x2C is zero, all culling, palette, timer and gating
                // checks are bypassed and the update routine is called directly.
                if (c.V0 != 0) {
                    // lw $a1, -0x14($s0)
                    c.A1 = a.ReadU32(c.S0 - 20);
                    // Flags bit 31 turns on culling, which destroys the entity once X (slot+0x02)
                    // or Y (slot+0x06) leaves a window around the screen.
                    if ((int)c.A1 >= 0) {
                        // lui $v0, 0x200
                        c.V0 = 33554432u;
                    } else {
                        // lui $v0, 0x200
                        c.V0 = 33554432u;
                        // lui $v0, 0x4000
                        c.V0 = 1073741824u;
                        // and $v0, $a1, $v0
                        c.V0 = c.A1 & c.V0;
                        // lhu $a0, -0x46($s0)
                        c.A0 = a.ReadU16(c.S0 - 70);
                        // lhu $v1, -0x42($s0)
                        c.V1 = a.ReadU16(c.S0 - 66);
                        // Bit 30 set gives a 64-unit margin (X -64..320, Y -64..288). Bit 30 clear
                        // gives a 128-unit margin (X -128..384, Y -128..352).
                        if (c.V0 == 0) {
                            // addiu $v0, $a0, 0x40
                            c.V0 = c.A0 + 64;
                        } else {
                            // addiu $v0, $a0, 0x40
                            c.V0 = c.A0 + 64;
                            // andi $v0, $v0, 0xffff
                            c.V0 = c.V0 & 65535;
                            // sltiu $v0, $v0, 0x181
                            c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                            // Adding the margin and masking to 16 bits folds negative coordinates
                            // into one unsigned test. X = -64 (0xFFC0) becomes 0 and passes; X =
                            // 321 becomes 385 and fails.
                            if (c.V0 == 0) {
                                // addiu $v0, $v1, 0x40
                                c.V0 = c.V1 + 64;
                                goto label_1;
                            }
                            // addiu $v0, $v1, 0x40
                            c.V0 = c.V1 + 64;
                            // andi $v0, $v0, 0xffff
                            c.V0 = c.V0 & 65535;
                            // sltiu $v0, $v0, 0x161
                            c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                            if (c.V0 != 0) {
                                // lui $v0, 0x200
                                c.V0 = 33554432u;
                                goto label_0;
                            }
                            // lui $v0, 0x200
                            c.V0 = 33554432u;
                            goto label_1;
                        }
                        // addiu $v0, $a0, 0x80
                        c.V0 = c.A0 + 128;
                        // andi $v0, $v0, 0xffff
                        c.V0 = c.V0 & 65535;
                        // sltiu $v0, $v0, 0x201
                        c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
                        if (c.V0 == 0) {
                            // addiu $v0, $v1, 0x80
                            c.V0 = c.V1 + 128;
                            goto label_1;
                        }
                        // addiu $v0, $v1, 0x80
                        c.V0 = c.V1 + 128;
                        // andi $v0, $v0, 0xffff
                        c.V0 = c.V0 & 65535;
                        // sltiu $v0, $v0, 0x1e1
                        c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
                        if (c.V0 == 0) {
                            // lui $v0, 0x200
                            c.V0 = 33554432u;
                            goto label_1;
                        }
                        // lui $v0, 0x200
                        c.V0 = 33554432u;
                    }
                    // With flags bit 25 set, the entity is also destroyed once Y plus the global
                    // halfword at 0x80073092 exceeds the halfword at 0x800730A8 * 256 + 128. Both
                    // sides are truncated to signed 16 bits before the compare.
                    label_0:
                    // and $v0, $a1, $v0
                    c.V0 = c.A1 & c.V0;
                    if (c.V0 == 0) {
                        // andi $v0, $a1, 0xf
                        c.V0 = c.A1 & 15;
                        goto label_2;
                    }
                    // andi $v0, $a1, 0xf
                    c.V0 = c.A1 & 15;
                    // lhu $v0, -0x42($s0)
                    c.V0 = a.ReadU16(c.S0 - 66);
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU16(c.A0 + 12434);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16(c.V1 + 12456);
                    // addu $v0, $v0, $a0
                    c.V0 = c.V0 + c.A0;
                    // sll $v1, $v1, 8
                    c.V1 = (uint)((int)c.V1 << 8);
                    // addiu $v1, $v1, 0x80
                    c.V1 = c.V1 + 128;
                    // sll $v0, $v0, 16
                    c.V0 = (uint)((int)c.V0 << 16);
                    // sra $v0, $v0, 16
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // sll $v1, $v1, 16
                    c.V1 = (uint)((int)c.V1 << 16);
                    // sra $v1, $v1, 16
                    c.V1 = (uint)((int)c.V1 >> 16);
                    // slt $v1, $v1, $v0
                    c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                    if (c.V1 == 0) {
                        // andi $v0, $a1, 0xf
                        c.V0 = c.A1 & 15;
                        goto label_2;
                    }
                    // andi $v0, $a1, 0xf
                    c.V0 = c.A1 & 15;
                    // Destroy path. The slot goes to DestroyEntity_no2 in A0. S1 is advanced here
                    // and the jump lands past label_3, so the slot is stepped exactly once and its
                    // update routine is not called this frame.
                    label_1:
                    c.A0 = c.S1;
                    c.RA = 2149288168u;
                    DestroyEntity_no2(c, m);
                    // addiu $s1, $s1, 0xbc
                    c.S1 = c.S1 + 188;
                    goto label_4;
                    // Palette animation runs while the low nibble of the flags word is nonzero.
                    // The table index is byte(slot+0x49) * 2 + flag bit 0, so byte 3 with bit 0
                    // set reads entry 7 at byte offset 14. The table value is written to
                    // slot+0x16.
                    label_2:
                    if (c.V0 == 0) {
                        // andi $v1, $a1, 0x1
                        c.V1 = c.A1 & 1;
                    } else {
                        // andi $v1, $a1, 0x1
                        c.V1 = c.A1 & 1;
                        // lbu $v0, 0x1($s0)
                        c.V0 = a.ReadU8(c.S0 + 1);
                        // sll $v0, $v0, 1
                        c.V0 = (uint)((int)c.V0 << 1);
                        // or $v0, $v0, $v1
                        c.V0 = c.V0 | c.V1;
                        // sll $v0, $v0, 1
                        c.V0 = (uint)((int)c.V0 << 1);
                        // lw $v1, -0x14($s0)
                        c.V1 = a.ReadU32(c.S0 - 20);
                        c.At = 2149056512u;
                        // addu $at, $at, $v0
                        c.At = c.At + c.V0;
                        // lhu $v0, 0x1028($at)
                        c.V0 = a.ReadU16(c.At + 4136);
                        // addiu $v1, $v1, -0x1
                        c.V1 = c.V1 - 1;
                        // sw $v1, -0x14($s0)
                        a.WriteU32(c.S0 - 20, c.V1);
                        // andi $v1, $v1, 0xf
                        c.V1 = c.V1 & 15;
                        // The whole flags word is decremented, and the nibble was nonzero, so the
                        // borrow never reaches higher flag bits. On the step that brings it to
                        // zero, the halfword at slot+0x6A replaces the table value in slot+0x16
                        // and is then cleared.
                        if (c.V1 != 0) {
                            // sh $v0, -0x32($s0)
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                        } else {
                            // sh $v0, -0x32($s0)
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                            // lhu $v0, 0x22($s0)
                            c.V0 = a.ReadU16(c.S0 + 34);
                            // sh $zero, 0x22($s0)
                            a.WriteU16(c.S0 + 34, (ushort)0);
                            // sh $v0, -0x32($s0)
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                    }
                    // lui $v0, 0x2000
                    c.V0 = 536870912u;
                    // and $v0, $a1, $v0
                    c.V0 = c.A1 & c.V0;
                    if (c.V0 == 0) {
                        // lui $v0, 0x1000
                        c.V0 = 268435456u;
                    } else {
                        // lui $v0, 0x1000
                        c.V0 = 268435456u;
                        // and $v0, $a1, $v0
                        c.V0 = c.A1 & c.V0;
                        // Bit 29 without bit 28 skips the update, but does not destroy the entity,
                        // while it is outside the 64-unit window. Bit 28 overrides this.
                        if (c.V0 == 0) {
                            // lhu $v0, -0x46($s0)
                            c.V0 = a.ReadU16(c.S0 - 70);
                            // addiu $v0, $v0, 0x40
                            c.V0 = c.V0 + 64;
                            // andi $v0, $v0, 0xffff
                            c.V0 = c.V0 & 65535;
                            // sltiu $v0, $v0, 0x181
                            c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
                            if (c.V0 == 0) {
                                goto label_3;
                            }
                            // lhu $v0, -0x42($s0)
                            c.V0 = a.ReadU16(c.S0 - 66);
                            // addiu $v0, $v0, 0x40
                            c.V0 = c.V0 + 64;
                            // andi $v0, $v0, 0xffff
                            c.V0 = c.V0 & 65535;
                            // sltiu $v0, $v0, 0x161
                            c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
                            if (c.V0 == 0) {
                                goto label_3;
                            }
                        }
                    }
                    // lh $v0, 0x10($s0)
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 16);
                    // A nonzero signed halfword at slot+0x58 is decremented each frame. Unless
                    // flags bit 20 is set, the update is skipped that frame, so a value of 2 skips
                    // two frames.
                    if (c.V0 == 0) {
                        c.V1 = c.V0;
                    } else {
                        c.V1 = c.V0;
                        // addiu $v0, $v1, -0x1
                        c.V0 = c.V1 - 1;
                        // sh $v0, 0x10($s0)
                        a.WriteU16(c.S0 + 16, (ushort)c.V0);
                        // lui $v0, 0x10
                        c.V0 = 1048576u;
                        // and $v0, $a1, $v0
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0) {
                            goto label_3;
                        }
                    }
                    // While the word at 0x800973FC is nonzero, only slots with flag 0x2000 or
                    // 0x100 update every frame. Slots with only 0x200 update when the low two bits
                    // of the word at 0x8003C8C4 are zero, one value in four. All others are
                    // skipped.
                    c.V0 = 2148073472u;
                    c.V0 = a.ReadU32(c.V0 + 29692);
                    if (c.V0 == 0) {
                        // andi $v0, $a1, 0x2100
                        c.V0 = c.A1 & 8448;
                    } else {
                        // andi $v0, $a1, 0x2100
                        c.V0 = c.A1 & 8448;
                        if (c.V0 != 0) {
                            // andi $v0, $a1, 0x200
                            c.V0 = c.A1 & 512;
                        } else {
                            // andi $v0, $a1, 0x200
                            c.V0 = c.A1 & 512;
                            if (c.V0 == 0) {
                                goto label_3;
                            }
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14140);
                            // andi $v0, $v0, 0x3
                            c.V0 = c.V0 & 3;
                            if (c.V0 != 0) {
                                goto label_3;
                            }
                        }
                    }
                }
                // lw $v0, -0x20($s0)
                c.V0 = a.ReadU32(c.S0 - 32);
                // The slot base is stored to a global as well as passed in A0. After the routine
                // returns, the halfword at slot+0x44 and the byte at slot+0x48 are cleared on
                // every frame the update ran.
                c.At = 2147942400u;
                a.WriteU32(c.At - 15432, c.S1);
                // move $a0, $s1
                c.A0 = c.S1;
                // The loop relies on the routine keeping S0 and S1, as the MIPS calling convention
                // requires. RA gets the guest return address a jalr here would leave.
                c.RA = 2149288456u;
                // jalr $ra, $v0
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // sh $zero, -0x4($s0)
                a.WriteU16(c.S0 - 4, (ushort)0);
                // sb $zero, 0x0($s0)
                a.WriteU8(c.S0, (byte)0);
            }
            label_3:
            // addiu $s1, $s1, 0xbc
            c.S1 = c.S1 + 188;
            label_4:
            c.V0 = 2148007936u;
            // addiu $v0, $v0, -0x1028
            c.V0 = c.V0 - 4136;
            // sltu $v0, $s1, $v0
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            // addiu $s0, $s0, 0xbc
            c.S0 = c.S0 + 188;
        }
        // addiu $s0, $s0, 0xbc
        c.S0 = c.S0 + 188;
    }
    // lw $ra, 0x20($sp)
    c.RA = a.ReadU32(c.SP + 32);
    // lw $s1, 0x1c($sp)
    c.S1 = a.ReadU32(c.SP + 28);
    // lw $s0, 0x18($sp)
    c.S0 = a.ReadU32(c.SP + 24);
    // jr $ra
    c.SP = c.SP + 40;
}

/// <summary>
/// Lighter pass over the same 192 slots, with no culling, no slot+0x58 timer and no global gating.
/// A slot with a nonzero halfword at slot+0x2C updates only when flags bit 16 is set; with that
/// halfword zero it always updates.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UpdateStageEntities_no2(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory) m;
    // addiu $sp, $sp, -0x20
    c.SP = c.SP - 32;
    // sw $s1, 0x14($sp)
    a.WriteU32(c.SP + 20, c.S1);
    c.S1 = 2147942400u;
    // addiu $s1, $s1, 0x62d8
    c.S1 = c.S1 + 25304;
    c.V0 = 2148007936u;
    // addiu $v0, $v0, -0x1028
    c.V0 = c.V0 - 4136;
    // sltu $v0, $s1, $v0
    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
    // sw $ra, 0x1c($sp)
    a.WriteU32(c.SP + 28, c.RA);
    // sw $s2, 0x18($sp)
    a.WriteU32(c.SP + 24, c.S2);
    if (c.V0 == 0) {
        // sw $s0, 0x10($sp)
        a.WriteU32(c.SP + 16, c.S0);
    } else {
        // sw $s0, 0x10($sp)
        a.WriteU32(c.SP + 16, c.S0);
        // S2 holds the same palette table base (0x80181028) that Update_no2_Impl indexes.
        c.S2 = 2149056512u;
        // addiu $s2, $s2, 0x1028
        c.S2 = c.S2 + 4136;
        // addiu $s0, $s1, 0x48
        c.S0 = c.S1 + 72;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // lw $v0, -0x20($s0)
            c.V0 = a.ReadU32(c.S0 - 32);
            if (c.V0 != 0) {
                // lhu $v0, -0x1c($s0)
                c.V0 = a.ReadU16(c.S0 - 28);
                if (c.V0 == 0) {
                    // lui $v0, 0x1
                    c.V0 = 65536u;
                } else {
                    // lui $v0, 0x1
                    c.V0 = 65536u;
                    // lw $v1, -0x14($s0)
                    c.V1 = a.ReadU32(c.S0 - 20);
                    // and $v0, $v1, $v0
                    c.V0 = c.V1 & c.V0;
                    // With bit 16 clear, the slot is skipped entirely, including its update
                    // routine.
                    if (c.V0 == 0) {
                        // andi $v0, $v1, 0xf
                        c.V0 = c.V1 & 15;
                        goto label_0;
                    }
                    // andi $v0, $v1, 0xf
                    c.V0 = c.V1 & 15;
                    if (c.V0 != 0) {
                        // lbu $v0, 0x1($s0)
                        c.V0 = a.ReadU8(c.S0 + 1);
                        // Bit 0 for the table index comes from the halfword at the flags offset.
                        c.V1 = a.ReadU16(c.S0 - 20);
                        // sll $v0, $v0, 1
                        c.V0 = (uint)((int)c.V0 << 1);
                        // andi $v1, $v1, 0x1
                        c.V1 = c.V1 & 1;
                        // or $v0, $v0, $v1
                        c.V0 = c.V0 | c.V1;
                        // sll $v0, $v0, 1
                        c.V0 = (uint)((int)c.V0 << 1);
                        // addu $v0, $v0, $s2
                        c.V0 = c.V0 + c.S2;
                        // lw $v1, -0x14($s0)
                        c.V1 = a.ReadU32(c.S0 - 20);
                        // lhu $v0, 0x0($v0)
                        c.V0 = a.ReadU16(c.V0);
                        // addiu $v1, $v1, -0x1
                        c.V1 = c.V1 - 1;
                        // sw $v1, -0x14($s0)
                        a.WriteU32(c.S0 - 20, c.V1);
                        // andi $v1, $v1, 0xf
                        c.V1 = c.V1 & 15;
                        if (c.V1 != 0) {
                            // sh $v0, -0x32($s0)
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                        } else {
                            // sh $v0, -0x32($s0)
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                            // lhu $v0, 0x22($s0)
                            c.V0 = a.ReadU16(c.S0 + 34);
                            // sh $zero, 0x22($s0)
                            a.WriteU16(c.S0 + 34, (ushort)0);
                            // sh $v0, -0x32($s0)
                            a.WriteU16(c.S0 - 50, (ushort)c.V0);
                        }
                    }
                }
                // lw $v0, -0x20($s0)
                c.V0 = a.ReadU32(c.S0 - 32);
                c.At = 2147942400u;
                a.WriteU32(c.At - 15432, c.S1);
                // move $a0, $s1
                c.A0 = c.S1;
                c.RA = 2149288716u;
                // jalr $ra, $v0
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // sh $zero, -0x4($s0)
                a.WriteU16(c.S0 - 4, (ushort)0);
                // sb $zero, 0x0($s0)
                a.WriteU8(c.S0, (byte)0);
            }
            label_0:
            // addiu $s1, $s1, 0xbc
            c.S1 = c.S1 + 188;
            c.V0 = 2148007936u;
            // addiu $v0, $v0, -0x1028
            c.V0 = c.V0 - 4136;
            // sltu $v0, $s1, $v0
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            // addiu $s0, $s0, 0xbc
            c.S0 = c.S0 + 188;
        }
        // addiu $s0, $s0, 0xbc
        c.S0 = c.S0 + 188;
    }
    // lw $ra, 0x1c($sp)
    c.RA = a.ReadU32(c.SP + 28);
    // lw $s2, 0x18($sp)
    c.S2 = a.ReadU32(c.SP + 24);
    // lw $s1, 0x14($sp)
    c.S1 = a.ReadU32(c.SP + 20);
    // lw $s0, 0x10($sp)
    c.S0 = a.ReadU32(c.SP + 16);
    // jr $ra
    c.SP = c.SP + 32;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void HitDetection_no2(CpuContext c, IMemory m) {
    // Same rule: a false result from the widescreen hook skips the stock hit detection.
    if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) {
        return;
    }
    HitDetection_no2_Impl(c, m);
}

}
