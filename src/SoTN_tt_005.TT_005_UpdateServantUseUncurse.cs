using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_005 {
    /// <summary>
    /// Per-frame update for the entity in A0, which is kept in S0. Values of +0x2c below 7 select a
    /// case through the table at 0x8017383C; higher values run only the common tail. Finishing
    /// writes 0xd1 to +0x26 and resets +0x2c to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_005_UpdateServantUseUncurse(CpuContext c, IMemory m) {
                                                                                                                                                                                      PSMemory mem = (PSMemory)m;
        // Saves S0 and RA in a 0x18-byte frame that the epilogue restores.
        c.SP -= 0x18u;
        mem.WriteU32((c.SP + 0x10u), c.S0);
        c.V1 = 0x8007_0000u; /* lui $v1, 0x8007 */
        c.V1 = mem.ReadU16(c.V1 + 0x33ec); /* lhu $v1, 0x33ec($v1) */
        // The offset is -0x18 when the halfword at 0x800733EC is nonzero and +0x18 when it is
        // zero. Target X is the signed halfword at 0x800733DA plus it, so 100 gives 76 or 124.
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
        c.V0 = (uint)((int)c.V0 + (int)c.V1);
        c.At = 0x8018_0000u; /* lui $at, 0x8018 */
        mem.WriteU32(c.At - 0x6cd0, c.V0); /* sw $v0, -0x6cd0($at) */
        c.V0 = 0x8007_0000u; /* lui $v0, 0x8007 */
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33de); /* lh $v0, 0x33de($v0) */
        c.V1 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v1, 0x2c($s0) */
        // Target Y is the signed halfword at 0x800733DE minus 0x18, so 80 gives 56. The targets
        // are words at 0x80179330 and 0x80179334.
        c.V0 = (uint)((int)c.V0 - 0x18);
        c.At = 0x8018_0000u; /* lui $at, 0x8018 */
        mem.WriteU32(c.At - 0x6ccc, c.V0); /* sw $v0, -0x6ccc($at) */
        c.V0 = (c.V1 < (uint)0x7) ? 1u : 0; /* sltiu $v0, $v1, 0x7 */
        if (c.V0 == 0x0u)
        {
            c.V0 = c.V1 << 2; /* sll $v0, $v1, 2 */
        } else
        {
            c.V0 = c.V1 << 2; /* sll $v0, $v1, 2 */
            c.At = 0x8017_0000u; /* lui $at, 0x8017 */
            // Entries are 4 bytes wide, so step 6 reads 0x80173854.
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x383c); /* lw $v0, 0x383c($at) */
            uint _switch_jmp = c.V0;
            if (_switch_jmp == 0x801757ccu) {goto L_801757CC;}
            if (_switch_jmp == 0x801757e8u) {goto L_801757E8;}
            if (_switch_jmp == 0x801758c4u) {goto L_801758C4;}
            if (_switch_jmp == 0x80175944u) {goto L_80175944;}
            if (_switch_jmp == 0x801759dcu) {goto L_801759DC;}
            if (_switch_jmp == 0x80175a0cu) {goto L_80175A0C;}
            Dispatcher.Call(c, m, c.V0);
            return;
            // Jump table target: L_801757CC
            L_801757CC:
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.RA = 0x801757d4u;
            TT_005_ExecuteAbilityInitialize_tt_002(c, m);
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.A1 = 0xe; /* addiu $a1, $zero, 0xe */
            c.RA = 0x801757e0u;
            func_801739A0(c, m);
            goto L_80175A54;
            // Jump table target: L_801757E8
            L_801757E8:
            c.A1 = 0x8018_0000u; /* lui $a1, 0x8018 */
            // Low signed halfwords of the targets go here; func_801789EC later receives the full
            // words.
            c.A1 = (uint)(short)mem.ReadU16(c.A1 - 0x6cd0); /* lh $a1, -0x6cd0($a1) */
            c.A2 = 0x8018_0000u; /* lui $a2, 0x8018 */
            c.A2 = (uint)(short)mem.ReadU16(c.A2 - 0x6ccc); /* lh $a2, -0x6ccc($a2) */
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.RA = 0x80175800u;
            func_80178934(c, m);
            // Each result is cut to 16 bits and sign-extended, so the halfword reread next equals
            // the stored word.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.At = 0x8018_0000u; /* lui $at, 0x8018 */
            mem.WriteU32(c.At - 0x6cc0, c.V0); /* sw $v0, -0x6cc0($at) */
            c.A0 = 0x8018_0000u; /* lui $a0, 0x8018 */
            c.A0 = (uint)(short)mem.ReadU16(c.A0 - 0x6cc0); /* lh $a0, -0x6cc0($a0) */
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x86); /* lh $a1, 0x86($s0) */
            c.A2 = 0x180; /* addiu $a2, $zero, 0x180 */
            c.RA = 0x80175824u;
            func_80178978(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.At = 0x8018_0000u; /* lui $at, 0x8018 */
            mem.WriteU32(c.At - 0x6cbc, c.A0); /* sw $a0, -0x6cbc($at) */
            c.V0 = 0x8018_0000u; /* lui $v0, 0x8018 */
            c.V0 = mem.ReadU16(c.V0 - 0x6cbc); /* lhu $v0, -0x6cbc($v0) */
            // The func_80178978 result replaces +0x86, so the next frame starts from it.
            mem.WriteU16(c.S0 + 0x86, (ushort)c.V0); /* sh $v0, 0x86($s0) */
            c.RA = 0x80175844u;
            SoTN_main.rsin(c, m);
            // rsin and rcos take that result from A0. Each is multiplied by 32; the sine is
            // negated into +0xc and the cosine goes to +0x8. For example, rsin returning 100 gives
            // -3200.
            c.V0 = c.V0 << 5;
            c.A0 = 0x8018_0000u; /* lui $a0, 0x8018 */
            c.A0 = mem.ReadU32(c.A0 - 0x6cbc); /* lw $a0, -0x6cbc($a0) */
            c.V0 = (uint)(0u - c.V0);
            mem.WriteU32(c.S0 + 0xc, c.V0); /* sw $v0, 0xc($s0) */
            c.RA = 0x8017585cu;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.V0 = c.V0 << 5;
            mem.WriteU32(c.S0 + 0x8, c.V0); /* sw $v0, 0x8($s0) */
            c.RA = 0x8017586cu;
            TT_005_SelectAnimationFrame(c, m);
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.A1 = 0x8018_0000u; /* lui $a1, 0x8018 */
            c.A1 = mem.ReadU32(c.A1 - 0x6cd0); /* lw $a1, -0x6cd0($a1) */
            c.A2 = 0x8018_0000u; /* lui $a2, 0x8018 */
            c.A2 = mem.ReadU32(c.A2 - 0x6ccc); /* lw $a2, -0x6ccc($a2) */
            c.V0 = mem.ReadU32(c.S0); /* lw $v0, 0($s0) */
            c.A3 = mem.ReadU32(c.S0 + 0x8); /* lw $a3, 0x8($s0) */
            c.V1 = mem.ReadU32(c.S0 + 0x4); /* lw $v1, 0x4($s0) */
            c.T0 = mem.ReadU32(c.S0 + 0xc); /* lw $t0, 0xc($s0) */
            // The position advances by the velocity just set.
            c.V0 = (uint)((int)c.V0 + (int)c.A3);
            c.V1 = (uint)((int)c.V1 + (int)c.T0);
            mem.WriteU32(c.S0 + 0x0, c.V0); /* sw $v0, 0x0($s0) */
            mem.WriteU32(c.S0 + 0x4, c.V1); /* sw $v1, 0x4($s0) */
            c.RA = 0x801758a4u;
            func_801789EC(c, m);
            c.At = 0x8018_0000u; /* lui $at, 0x8018 */
            mem.WriteU32(c.At - 0x6cb8, c.V0); /* sw $v0, -0x6cb8($at) */
            // This is a signed compare; the step advances only when the result is below 2.
            c.V0 = unchecked((int)c.V0 < 0x2) ? 1u : 0; /* slti $v0, $v0, 0x2 */
            if (c.V0 == 0x0u)
            {
                goto L_80175A54;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v0, 0x2c($s0) */
            c.V0 = c.V0 + 0x1;
            goto L_80175A50;
            // Jump table target: L_801758C4
            L_801758C4:
            c.V0 = 0x8009_0000u; /* lui $v0, 0x8009 */
            // The byte at 0x80097A1B gates this case. When it is zero, func_801739A0 gets 0x14 and
            // +0x2c is set straight to 5.
            c.V0 = mem.ReadU8(c.V0 + 0x7a1b); /* lbu $v0, 0x7a1b($v0) */
            if (c.V0 != 0x0u)
            {
                c.A0 = 0x1u; /* addiu $a0, $zero, 0x1 */
            } else
            {
                c.A0 = 0x1u; /* addiu $a0, $zero, 0x1 */
                // On this path the 1 just loaded into A0 is replaced; only the other path passes 1
                // and 0x27 to func_801788B4.
                c.A0 = c.S0; /* addu $a0, $s0, $zero */
                c.A1 = 0x14; /* addiu $a1, $zero, 0x14 */
                c.RA = 0x801758e4u;
                func_801739A0(c, m);
                c.V0 = 0x5; /* addiu $v0, $zero, 0x5 */
                goto L_80175A50;
            }
            c.A1 = 0x27; /* addiu $a1, $zero, 0x27 */
            c.RA = 0x801758f4u;
            func_801788B4(c, m);
            // A nonzero result finishes at once through the shared exit.
            if (c.V0 != 0x0u)
            {
                c.V0 = 0xd1; /* addiu $v0, $zero, 0xd1 */
                goto L_80175A00;
            }
            c.V0 = 0xd1; /* addiu $v0, $zero, 0xd1 */
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.A1 = 0x12; /* addiu $a1, $zero, 0x12 */
            c.RA = 0x80175908u;
            func_801739A0(c, m);
            c.V1 = 0x8018_0000u; /* lui $v1, 0x8018 */
            c.V1 = mem.ReadU32(c.V1 - 0x6d18); /* lw $v1, -0x6d18($v1) */
            c.V0 = 0x6; /* addiu $v0, $zero, 0x6 */
            // The pointer at 0x8003C7DC is called with the word at 0x80172BEC only when the word
            // at 0x801792E8 is 6. The case at L_80175944 makes the same call when that word is 3.
            if (c.V1 == c.V0)
            {
                c.A0 = 0x8017_0000u; /* lui $a0, 0x8017 */
                c.A0 = mem.ReadU32(c.A0 + 0x2bec); /* lw $a0, 0x2bec($a0) */
                c.V0 = 0x8004_0000u; /* lui $v0, 0x8004 */
                c.V0 = mem.ReadU32(c.V0 - 0x3824); /* lw $v0, -0x3824($v0) */
                c.RA = 0x80175938u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v0, 0x2c($s0) */
            c.V0 = c.V0 + 0x1;
            goto L_80175A50;
            // Jump table target: L_80175944
            L_80175944:
            c.V0 = 0x8007_0000u; /* lui $v0, 0x8007 */
            c.V0 = mem.ReadU16(c.V0 + 0x33ec); /* lhu $v0, 0x33ec($v0) */
            c.V1 = mem.ReadU16(c.S0 + 0x50); /* lhu $v1, 0x50($s0) */
            // +0x14 gets 1 when the halfword at 0x800733EC is zero and 0 otherwise, the reverse of
            // the direct copy at L_80175A0C.
            c.V0 = (c.V0 < (uint)0x1) ? 1u : 0; /* sltiu $v0, $v0, 0x1 */
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0); /* sh $v0, 0x14($s0) */
            c.V0 = 0xb; /* addiu $v0, $zero, 0xb */
            // Waits each frame for +0x50 to equal 0xb; until then only the common tail runs.
            if (c.V1 != c.V0)
            {
                c.V0 = 0x3; /* addiu $v0, $zero, 0x3 */
                goto L_80175A54;
            }
            c.V0 = 0x3; /* addiu $v0, $zero, 0x3 */
            c.V1 = 0x8018_0000u; /* lui $v1, 0x8018 */
            c.V1 = mem.ReadU32(c.V1 - 0x6d18); /* lw $v1, -0x6d18($v1) */
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0; /* addu $a0, $s0, $zero */
            } else
            {
                c.A0 = c.S0; /* addu $a0, $s0, $zero */
                c.A0 = 0x8017_0000u; /* lui $a0, 0x8017 */
                c.A0 = mem.ReadU32(c.A0 + 0x2bec); /* lw $a0, 0x2bec($a0) */
                c.V0 = 0x8004_0000u; /* lui $v0, 0x8004 */
                c.V0 = mem.ReadU32(c.V0 - 0x3824); /* lw $v0, -0x3824($v0) */
                c.RA = 0x80175994u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S0; /* addu $a0, $s0, $zero */
            }
            c.A1 = 0x10000; /* lui $a1, 0x1 */
            c.A1 = c.A1 | 0x37;
            c.A2 = 0x0u; /* addu $a2, $zero, $zero */
            c.V1 = 0x8009_0000u; /* lui $v1, 0x8009 */
            c.V1 = c.V1 + 0x7a1b;
            c.V0 = mem.ReadU8(c.V1); /* lbu $v0, 0($v1) */
            c.A3 = 0x8004_0000u; /* lui $a3, 0x8004 */
            c.A3 = mem.ReadU32(c.A3 - 0x380c); /* lw $a3, -0x380c($a3) */
            // Consumes one unit: the byte at 0x80097A1B drops before the pointer at 0x8003C7F4
            // gets the entity, 0x10037 and 0. A count of 0 would wrap to 255.
            c.V0 = c.V0 - 0x1;
            mem.WriteU8(c.V1, (byte)(c.V0 & 0xFF)); /* sb $v0, 0($v1) */
            c.RA = 0x801759c4u;
            Dispatcher.Call(c, m, c.A3);
            c.A0 = c.S0; /* addu $a0, $s0, $zero */
            c.A1 = 0xdf; /* addiu $a1, $zero, 0xdf */
            c.A2 = 0x4; /* addiu $a2, $zero, 0x4 */
            c.RA = 0x801759d4u;
            func_80173B20(c, m);
            goto L_80175A44;
            // Jump table target: L_801759DC
            L_801759DC:
            c.V0 = mem.ReadU16(c.S0 + 0x8c); /* lhu $v0, 0x8c($s0) */
            // The frame counter is compared as signed 16 bits. Starting from 0, the case exits on
            // the 61st call (0x3d), after 60 calls that ran the tail.
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S0 + 0x8c, (ushort)c.V0); /* sh $v0, 0x8c($s0) */
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = unchecked((int)c.V0 < 0x3d) ? 1u : 0; /* slti $v0, $v0, 0x3d */
            if (c.V0 != 0x0u)
            {
                c.V0 = 0xd1; /* addiu $v0, $zero, 0xd1 */
                goto L_80175A54;
            }
            c.V0 = 0xd1; /* addiu $v0, $zero, 0xd1 */
            // This exit is also reached when func_801788B4 returns nonzero. The tail is skipped on
            // the frame +0x2c resets.
            L_80175A00:
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0); /* sh $v0, 0x26($s0) */
            mem.WriteU16(c.S0 + 0x2c, (ushort)0); /* sh $zero, 0x2c($s0) */
            goto L_80175A70;
            // Jump table target: L_80175A0C
            L_80175A0C:
            c.V0 = 0x8007_0000u; /* lui $v0, 0x8007 */
            c.V0 = mem.ReadU16(c.V0 + 0x33ec); /* lhu $v0, 0x33ec($v0) */
            c.V1 = mem.ReadU16(c.S0 + 0x50); /* lhu $v1, 0x50($s0) */
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0); /* sh $v0, 0x14($s0) */
            c.V0 = 0x20; /* addiu $v0, $zero, 0x20 */
            // Waits for +0x50 to equal 0x20 before calling the pointer at 0x8003C7DC with the word
            // at 0x80172BF8.
            if (c.V1 != c.V0)
            {
                goto L_80175A54;
            }
            c.A0 = 0x8017_0000u; /* lui $a0, 0x8017 */
            c.A0 = mem.ReadU32(c.A0 + 0x2bf8); /* lw $a0, 0x2bf8($a0) */
            c.V0 = 0x8004_0000u; /* lui $v0, 0x8004 */
            c.V0 = mem.ReadU32(c.V0 - 0x3824); /* lw $v0, -0x3824($v0) */
            c.RA = 0x80175a44u;
            Dispatcher.Call(c, m, c.V0);
            L_80175A44:
            c.V0 = mem.ReadU16(c.S0 + 0x2c); /* lhu $v0, 0x2c($s0) */
            // Clearing +0x8c lets the counting case start from 0.
            mem.WriteU16(c.S0 + 0x8c, (ushort)0); /* sh $zero, 0x8c($s0) */
            c.V0 = c.V0 + 0x1;
            L_80175A50:
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0); /* sh $v0, 0x2c($s0) */
        }
        // The common tail calls TT_005_CheckForValidAbility, then func_80178668 with the entity, 0
        // and 0x80172B34.
        L_80175A54:
        c.A0 = c.S0; /* addu $a0, $s0, $zero */
        c.RA = 0x80175A5Cu;
        TT_005_CheckForValidAbility(c, m);
        c.A0 = c.S0; /* addu $a0, $s0, $zero */
        c.A2 = 0x8017_0000u; /* lui $a2, 0x8017 */
        c.A2 = c.A2 + 0x2b34;
        c.A1 = 0x0u; /* addu $a1, $zero, $zero */
        c.RA = 0x80175A70u;
        func_80178668(c, m);
        L_80175A70:
        c.RA = mem.ReadU32(c.SP + 0x14); /* lw $ra, 0x14($sp) */
        c.S0 = mem.ReadU32(c.SP + 0x10); /* lw $s0, 0x10($sp) */
        c.SP += 0x18;
        return;
    }
}
