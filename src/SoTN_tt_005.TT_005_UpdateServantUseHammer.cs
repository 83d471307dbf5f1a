using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_005 {
    /// <summary>
    /// Per-frame update for the entity in A0, which is kept in S0. Field +0x2c selects a case
    /// through the jump table. A case either runs the common tail or finishes by writing 0xd1 to
    /// +0x26 and resetting +0x2c to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_005_UpdateServantUseHammer(CpuContext c, IMemory m) {
                                                                                                                                                                                         PSMemory mem = (PSMemory)m;
        // Reserves 0x18 bytes to save S0 and RA; the epilogue restores both and releases the
        // frame.
        c.SP -= 0x18u;
        mem.WriteU32((c.SP + 0x10u), c.S0);
        c.V1 = 0x8007_0000u; /* lui $v1, 0x8007 */
        c.V1 = mem.ReadU16(c.V1 + 0x33ec); /* lhu $v1, 0x33ec($v1) */
        // The horizontal offset is -0x18 when the halfword at 0x800733EC is nonzero; the zero
        // branch overwrites it with +0x18.
        c.V0 = 0xffff_ffe8u; /* addiu $v0, $zero, -0x18 */
        mem.WriteU32((c.SP + 0x14u), c.RA);
        c.At = 0x8018_0000u; /* lui $at, 0x8018 */
        mem.WriteU16(c.At - 0x6cb4, (ushort)(c.V0 & 0xFFFF)); /* sh $v0, -0x6cb4($at) */
        if (c.V1 != 0x0u)
        {
            c.S0 = c.A0;
        } else
        {
            c.S0 = c.A0;
            c.V0 = 0x18u; /* addiu $v0, $zero, 0x18 */
            c.At = 0x8018_0000u; /* lui $at, 0x8018 */
            mem.WriteU16(c.At - 0x6cb4, (ushort)(c.V0 & 0xFFFF)); /* sh $v0, -0x6cb4($at) */
        }
        c.V0 = 0x8007_0000u; /* lui $v0, 0x8007 */
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33da); /* lh $v0, 0x33da($v0) */
        c.V1 = 0x8018_0000u; /* lui $v1, 0x8018 */
        c.V1 = (uint)(short)mem.ReadU16(c.V1 - 0x6cb4); /* lh $v1, -0x6cb4($v1) */
        // Target X is the signed halfword at 0x800733DA plus that offset, stored as a word at
        // 0x80179330. For example, 100 gives 76 with the flag set and 124 with it clear.
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.At = 0x8018_0000u; /* lui $at, 0x8018 */
        mem.WriteU32(c.At - 0x6cd0, c.V0); /* sw $v0, -0x6cd0($at) */
        c.V0 = 0x8007_0000u; /* lui $v0, 0x8007 */
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33de); /* lh $v0, 0x33de($v0) */
        c.V1 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v1, 0x2c($s0) */
        // Target Y is the signed halfword at 0x800733DE minus 0x18, stored at 0x80179334; for
        // example, 80 gives 56.
        c.V0 = (uint)((int)c.V0 - 0x18);
        c.At = 0x8018_0000u; /* lui $at, 0x8018 */
        mem.WriteU32(c.At - 0x6ccc, c.V0); /* sw $v0, -0x6ccc($at) */
        // The compare is unsigned, so any step of 5 or more skips the table and runs only the
        // common tail.
        c.V0 = (c.V1 < (uint)0x5) ? 1u : 0; /* sltiu $v0, $v1, 0x5 */
        if (c.V0 == 0x0u)
        {
            c.V0 = c.V1 << 2; /* sll $v0, $v1, 2 */
        } else
        {
            c.V0 = c.V1 << 2; /* sll $v0, $v1, 2 */
            c.At = 0x8017_0000u; /* lui $at, 0x8017 */
            // Table entries are 4 bytes wide from 0x80173824, so step 3 reads 0x80173830.
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x3824); /* lw $v0, 0x3824($at) */
            uint _switch_jmp = c.V0;
            if (_switch_jmp == 0x8017_5480u) {goto L_80175480;}
            if (_switch_jmp == 0x8017549cu) {goto L_8017549C;}
            if (_switch_jmp == 0x80175578u) {goto L_80175578;}
            if (_switch_jmp == 0x80175654u) {goto L_80175654;}
            if (_switch_jmp == 0x801756dcu) {goto L_801756DC;}
            Dispatcher.Call(c, m, c.V0);
            return;
            // Jump table target: L_80175480
            L_80175480:
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.RA = 0x80175488u;
            TT_005_ExecuteAbilityInitialize_tt_002(c, m);
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.A1 = 0xe; /* addiu $a1, $zero, 0xe */
            c.RA = 0x80175494u;
            func_801739A0(c, m);
            goto L_8017570C;
            // Jump table target: L_8017549C
            L_8017549C:
            c.A1 = 0x8018_0000u; /* lui $a1, 0x8018 */
            // The low signed halfwords of the target words are passed here, while func_801789EC
            // below gets the full words.
            c.A1 = (uint)(short)mem.ReadU16(c.A1 - 0x6cd0); /* lh $a1, -0x6cd0($a1) */
            c.A2 = 0x8018_0000u; /* lui $a2, 0x8018 */
            c.A2 = (uint)(short)mem.ReadU16(c.A2 - 0x6ccc); /* lh $a2, -0x6ccc($a2) */
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.RA = 0x801754b4u;
            func_80178934(c, m);
            // Each result is cut to 16 bits and sign-extended before storing, so the halfword
            // reread just after equals the stored word.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.At = 0x8018_0000u; /* lui $at, 0x8018 */
            mem.WriteU32(c.At - 0x6cc0, c.V0); /* sw $v0, -0x6cc0($at) */
            c.A0 = 0x8018_0000u; /* lui $a0, 0x8018 */
            c.A0 = (uint)(short)mem.ReadU16(c.A0 - 0x6cc0); /* lh $a0, -0x6cc0($a0) */
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x86); /* lh $a1, 0x86($s0) */
            c.A2 = 0x180; /* addiu $a2, $zero, 0x180 */
            c.RA = 0x801754d8u;
            func_80178978(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.At = 0x8018_0000u; /* lui $at, 0x8018 */
            mem.WriteU32(c.At - 0x6cbc, c.A0); /* sw $a0, -0x6cbc($at) */
            c.V0 = 0x8018_0000u; /* lui $v0, 0x8018 */
            c.V0 = mem.ReadU16(c.V0 - 0x6cbc); /* lhu $v0, -0x6cbc($v0) */
            // The func_80178978 result replaces +0x86, so the next frame's call starts from it.
            mem.WriteU16(c.S0 + 0x86, (ushort)c.V0); /* sh $v0, 0x86($s0) */
            c.RA = 0x801754f8u;
            SoTN_main.rsin(c, m);
            // rsin and rcos take the func_80178978 result in A0. Each is multiplied by 32; the
            // sine is negated into +0xc and the cosine goes to +0x8. For example, rsin returning
            // 100 gives -3200.
            c.V0 = c.V0 << 5;
            c.A0 = 0x8018_0000u; /* lui $a0, 0x8018 */
            c.A0 = mem.ReadU32(c.A0 - 0x6cbc); /* lw $a0, -0x6cbc($a0) */
            c.V0 = (uint)(0u - c.V0);
            mem.WriteU32(c.S0 + 0xc, c.V0); /* sw $v0, 0xc($s0) */
            c.RA = 0x80175510u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.V0 = c.V0 << 5;
            mem.WriteU32(c.S0 + 0x8, c.V0); /* sw $v0, 0x8($s0) */
            c.RA = 0x80175520u;
            TT_005_SelectAnimationFrame(c, m);
            // A0 is set again because the call above may change it.
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.A1 = 0x8018_0000u; /* lui $a1, 0x8018 */
            c.A1 = mem.ReadU32(c.A1 - 0x6cd0); /* lw $a1, -0x6cd0($a1) */
            c.A2 = 0x8018_0000u; /* lui $a2, 0x8018 */
            c.A2 = mem.ReadU32(c.A2 - 0x6ccc); /* lw $a2, -0x6ccc($a2) */
            c.V0 = mem.ReadU32(c.S0); /* lw $v0, 0($s0) */
            c.A3 = mem.ReadU32(c.S0 + 0x8); /* lw $a3, 0x8($s0) */
            c.V1 = mem.ReadU32(c.S0 + 0x4); /* lw $v1, 0x4($s0) */
            c.T0 = mem.ReadU32(c.S0 + 0xc); /* lw $t0, 0xc($s0) */
            // The position advances by the velocity just computed, so this frame already moves on
            // the new heading.
            c.V0 = (uint)((int)c.V0 + (int)c.A3);
            c.V1 = (uint)((int)c.V1 + (int)c.T0);
            mem.WriteU32(c.S0 + 0x0, c.V0); /* sw $v0, 0x0($s0) */
            mem.WriteU32(c.S0 + 0x4, c.V1); /* sw $v1, 0x4($s0) */
            c.RA = 0x80175558u;
            func_801789EC(c, m);
            c.At = 0x8018_0000u; /* lui $at, 0x8018 */
            mem.WriteU32(c.At - 0x6cb8, c.V0); /* sw $v0, -0x6cb8($at) */
            // This is a signed compare, so the step advances for any result below 2, negatives
            // included.
            c.V0 = unchecked((int)c.V0 < 0x2) ? 1u : 0; /* slti $v0, $v0, 0x2 */
            if (c.V0 == 0x0u)
            {
                goto L_8017570C;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v0, 0x2c($s0) */
            c.V0 = c.V0 + 0x1;
            goto L_801756D4;
            // Jump table target: L_80175578
            L_80175578:
            c.V0 = 0x8007_0000u; /* lui $v0, 0x8007 */
            // Copies the same flag that chose the offset sign.
            c.V0 = mem.ReadU16(c.V0 + 0x33ec); /* lhu $v0, 0x33ec($v0) */
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0); /* sh $v0, 0x14($s0) */
            c.V0 = 0x8009_0000u; /* lui $v0, 0x8009 */
            // When the count byte at 0x80097A1D is nonzero, a random pick is made; when it is
            // zero, control jumps to the end of this case.
            c.V0 = mem.ReadU8(c.V0 + 0x7a1d); /* lbu $v0, 0x7a1d($v0) */
            if (c.V0 == 0x0u)
            {
                c.A0 = c.S0; /* addu $a0, $s0, $zero */
            } else
            {
                c.A0 = c.S0; /* addu $a0, $s0, $zero */
                c.A1 = 0x17; /* addiu $a1, $zero, 0x17 */
                c.RA = 0x801755a4u;
                func_801739A0(c, m);
                c.RA = 0x801755acu;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if (unchecked((int)c.V1 >= 0x0))
                {
                    c.A0 = 0x0u; /* addu $a0, $zero, $zero */
                } else
                {
                    c.A0 = 0x0u; /* addu $a0, $zero, $zero */
                    c.V0 = c.V1 + 0xff;
                }
                // This is rand modulo 256 with C truncation: negatives get +255 before the
                // arithmetic shift. For example, 1000 gives 232 and -1000 gives -232.
                c.A1 = unchecked((uint)((int)c.V0 >> 8)); /* sra $a1, $v0, 8 */
                c.V0 = c.A1 << 8; /* sll $v0, $a1, 8 */
                c.A1 = c.V1 - c.V0;
                c.V1 = 0x8017_0000u; /* lui $v1, 0x8017 */
                c.V1 = c.V1 + 0x2c00;
                // Walks 8-byte records from 0x80172C00 while the first word is below the remainder
                // (signed). The walk has no bound, so some record must cover 255. For example,
                // with first words 100, 200 and 255 and a remainder of 232, it stops at index 2.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.V1); /* lw $v0, 0($v1) */
                    c.V0 = unchecked((int)c.V0 < (int)c.A1) ? 1u : 0;
                    if (c.V0 == 0x0u)
                    {
                        c.A2 = c.A0 << 3; /* sll $a2, $a0, 3 */
                        break;
                    } else
                    {
                        c.A2 = c.A0 << 3; /* sll $a2, $a0, 3 */
                        c.V1 = c.V1 + 0x8;
                        c.A0 = c.A0 + 0x1;
                    }
                }
                c.At = 0x8017_0000u; /* lui $at, 0x8017 */
                c.At = c.At + c.A2;
                // Loads the second word of the chosen record as the argument to the pointer at
                // 0x8003C7DC.
                c.A0 = mem.ReadU32(c.At + 0x2c04); /* lw $a0, 0x2c04($at) */
                c.V0 = 0x8004_0000u; /* lui $v0, 0x8004 */
                c.V0 = mem.ReadU32(c.V0 - 0x3824); /* lw $v0, -0x3824($v0) */
                c.RA = 0x80175610u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v0, 0x2c($s0) */
                c.V0 = c.V0 + 0x1;
                goto L_801756D4;
            }
            c.A1 = 0x10; /* addiu $a1, $zero, 0x10 */
            c.RA = 0x80175624u;
            func_801739A0(c, m);
            c.A0 = 0x8017_0000u; /* lui $a0, 0x8017 */
            c.A0 = mem.ReadU32(c.A0 + 0x2bf8); /* lw $a0, 0x2bf8($a0) */
            c.V0 = 0x8004_0000u; /* lui $v0, 0x8004 */
            c.V0 = mem.ReadU32(c.V0 - 0x3824); /* lw $v0, -0x3824($v0) */
            c.RA = 0x80175640u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v0, 0x2c($s0) */
            mem.WriteU16(c.S0 + 0x8c, (ushort)0); /* sh $zero, 0x8c($s0) */
            // This path adds 2 to +0x2c, skipping one step, and clears the +0x8c counter.
            c.V0 = c.V0 + 0x2;
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0); /* sh $v0, 0x2c($s0) */
            goto L_8017570C;
            // Jump table target: L_80175654
            L_80175654:
            c.V1 = mem.ReadU16(c.S0 + 0x50); /* lhu $v1, 0x50($s0) */
            c.V0 = 0x5; /* addiu $v0, $zero, 0x5 */
            // Waits each frame for +0x50 to equal 5; until then only the common tail runs.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0; /* addu $a0, $s0, $zero */
                goto L_8017570C;
            }
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.A1 = 0x30000; /* lui $a1, 0x3 */
            c.A1 = c.A1 | 0x37;
            c.A2 = 0x0u; /* addu $a2, $zero, $zero */
            c.V1 = 0x8009_0000u; /* lui $v1, 0x8009 */
            c.V1 = c.V1 + 0x7a1d;
            c.V0 = mem.ReadU8(c.V1); /* lbu $v0, 0($v1) */
            c.A3 = 0x8004_0000u; /* lui $a3, 0x8004 */
            c.A3 = mem.ReadU32(c.A3 - 0x380c); /* lw $a3, -0x380c($a3) */
            // Consumes one unit: the count byte drops before the pointer at 0x8003C7F4 is called
            // with the entity, 0x30037 and 0. A count of 0 would wrap to 255.
            c.V0 = c.V0 - 0x1;
            mem.WriteU8(c.V1, (byte)(c.V0 & 0xFF)); /* sb $v0, 0($v1) */
            c.RA = 0x80175690u;
            Dispatcher.Call(c, m, c.A3);
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.A1 = 0xdf; /* addiu $a1, $zero, 0xdf */
            c.A2 = 0x1; /* addiu $a2, $zero, 0x1 */
            c.RA = 0x801756a0u;
            func_80173B20(c, m);
            c.V0 = 0x8004_0000u; /* lui $v0, 0x8004 */
            c.V0 = mem.ReadU32(c.V0 - 0x3824); /* lw $v0, -0x3824($v0) */
            // The same pointer used with table words is called here with 0x675, then the pointer
            // at 0x8003C7C0 with 4.
            c.A0 = 0x675; /* addiu $a0, $zero, 0x675 */
            c.RA = 0x801756b4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x8004_0000u; /* lui $v0, 0x8004 */
            c.V0 = mem.ReadU32(c.V0 - 0x3840); /* lw $v0, -0x3840($v0) */
            c.A0 = 0x4; /* addiu $a0, $zero, 0x4 */
            c.RA = 0x801756c8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v0, 0x2c($s0) */
            // Clearing +0x8c lets the counting case start from 0.
            mem.WriteU16(c.S0 + 0x8c, (ushort)0); /* sh $zero, 0x8c($s0) */
            c.V0 = c.V0 + 0x1;
            L_801756D4:
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0); /* sh $v0, 0x2c($s0) */
            goto L_8017570C;
            // Jump table target: L_801756DC
            L_801756DC:
            c.V0 = mem.ReadU16(c.S0 + 0x8c); /* lhu $v0, 0x8c($s0) */
            // The frame counter is compared as signed 16 bits. Starting from 0, the case exits on
            // the 61st call (value 0x3d), after 60 calls that ran the tail.
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x8c, (ushort)c.V0); /* sh $v0, 0x8c($s0) */
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = unchecked((int)c.V0 < 0x3d) ? 1u : 0; /* slti $v0, $v0, 0x3d */
            if (c.V0 != 0x0u)
            {
                c.V0 = 0xd1; /* addiu $v0, $zero, 0xd1 */
            } else
            {
                c.V0 = 0xd1; /* addiu $v0, $zero, 0xd1 */
                // The exit skips the tail, so neither call there runs on the frame +0x2c resets.
                mem.WriteU16(c.S0 + 0x26, (ushort)c.V0); /* sh $v0, 0x26($s0) */
                mem.WriteU16(c.S0 + 0x2c, (ushort)0); /* sh $zero, 0x2c($s0) */
                goto L_80175728;
            }
        }
        // The common tail calls TT_005_CheckForValidAbility, then func_80178668 with the entity, 0
        // and 0x80172B34.
        L_8017570C:
        c.A0 = c.S0; /* addu $a0, $s0, $zero */
        c.RA = 0x80175714u;
        TT_005_CheckForValidAbility(c, m);
        c.A0 = c.S0; /* addu $a0, $s0, $zero */
        c.A2 = 0x8017_0000u; /* lui $a2, 0x8017 */
        c.A2 = c.A2 + 0x2b34;
        c.A1 = 0x0u; /* addu $a1, $zero, $zero */
        c.RA = 0x80175728u;
        func_80178668(c, m);
        L_80175728:
        c.RA = mem.ReadU32(c.SP + 0x14); /* lw $ra, 0x14($sp) */
        c.S0 = mem.ReadU32(c.SP + 0x10); /* lw $s0, 0x10($sp) */
        c.SP += 0x18;
        return;
    }
}
