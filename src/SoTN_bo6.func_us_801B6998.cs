using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo6
{
    // 0x801B6998: func_us_801B6998
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B6998(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V1 = 0x80180000u;
        c.V1 = a.ReadU32(c.V1 + 4728u); // lw         $v1, 0x1278($v1)

        // The state is compared unsigned, so any value of 51 or more, including one that would be
        // negative as signed, ends the call with nothing done.
        c.V0 = (uint)(c.V1 < 51 ? 1 : 0); // sltiu      $v0, $v1, 0x33
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2; // sll        $v0, $v1, 2
            return;
        }
        // The table at 0x801A69F8 holds one 4-byte target per state; for example, state 2 reads
        // its target from 0x801A6A00.
        c.V0 = c.V1 << 2; // sll        $v0, $v1, 2
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 27128u); // lw         $v0, 0x69F8($at)
        switch (c.V0)
        {
            case 0x801B69C8u: goto L_801B69C8;
            case 0x801B6A08u: goto L_801B6A08;
            case 0x801B6A7Cu: goto L_801B6A7C;
            case 0x801B6AA4u: goto L_801B6AA4;
            case 0x801B6ABCu: goto L_801B6ABC;
            case 0x801B7530u: goto L_801B7530;
            case 0x801B756Cu: goto L_801B756C;
            case 0x801B75DCu: goto L_801B75DC;
            case 0x801B75F8u: goto L_801B75F8;
            case 0x801B763Cu: goto L_801B763C;
            case 0x801B7670u: goto L_801B7670;
            case 0x801B7748u: goto L_801B7748;
            case 0x801B778Cu: goto L_801B6E18;
            case 0x801B7864u: goto L_801B7864;
            // Table targets without a label here are run through the dispatcher by address.
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
        L_801B69C8:
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU8(c.V0 - 16767u); // lbu        $v0, -0x417F($v0)
        // If the byte at 0x8003BE81 is set, or the word at 0x80097914 is nonzero, the state
        // advances without writing 0x80097400 and without resetting the counter at 0x801D11C0.
        if (c.V0 != 0)
        {
            goto L_801B7088;
        }
        c.V0 = 0x80090000u;
        c.V0 = a.ReadU32(c.V0 + 30996u); // lw         $v0, 0x7914($v0)
        if (c.V0 != 0)
        {
            c.V0 = 1u; // addiu      $v0, $zero, 0x1
            goto L_801B7088;
        }
        c.V0 = 1u; // addiu      $v0, $zero, 0x1
        c.At = 0x80090000u;
        a.WriteU32(c.At + 29696u, c.V0); // sw         $v0, 0x7400($at)
        c.At = 0x801D0000u;
        a.WriteU32(c.At + 4544u, 0u); // sw         $zero, 0x11C0($at)
        goto L_801B7088;
        L_801B6A08:
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32(c.V0 + 4544u); // lw         $v0, 0x11C0($v0)
        c.V0 = c.V0 + 1u; // addiu      $v0, $v0, 0x1
        c.At = 0x801D0000u;
        a.WriteU32(c.At + 4544u, c.V0); // sw         $v0, 0x11C0($at)
        // The counter is compared signed. Starting from zero, the first call leaves it at 1 and
        // returns without advancing, and the second reaches 2 and moves on. The previous state
        // zeroes it only when it wrote 0x80097400; otherwise it starts from whatever it held.
        c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0); // slti       $v0, $v0, 0x2
        if (c.V0 != 0)
        {
            goto L_801B6ABC;
        }
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU8(c.V0 - 16767u); // lbu        $v0, -0x417F($v0)
        if (c.V0 == 0)
        {
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU32(c.V0 + 30996u); // lw         $v0, 0x7914($v0)
            if (c.V0 != 0)
            {
                c.V0 = 255u; // addiu      $v0, $zero, 0xFF
            }
            else
            {
                c.V0 = 255u; // addiu      $v0, $zero, 0xFF
                c.At = 0x80090000u;
                a.WriteU32(c.At + 29728u, c.V0); // sw         $v0, 0x7420($at)
            }
        }
        // Common tail of the first two states. It adds one to the state so that the next call runs
        // the following table entry.
        L_801B7088:
        c.V0 = 0x80180000u;
        c.V0 = a.ReadU32(c.V0 + 4728u); // lw         $v0, 0x1278($v0)
        c.V0 = c.V0 + 1u; // addiu      $v0, $v0, 0x1
        c.At = 0x80180000u;
        a.WriteU32(c.At + 4728u, c.V0); // sw         $v0, 0x1278($at)
        return;
        L_801B6A7C:
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32(c.V0 + 4548u); // lw         $v0, 0x11C4($v0)
        c.V0 = c.V0 & 4u; // andi       $v0, $v0, 0x4
        // While bit 4 of 0x801D11C4 is clear, the state is left unchanged, so this entry runs
        // again on every call. Once the bit is set, the state jumps straight to 30.
        if (c.V0 == 0)
        {
            c.V0 = 30u; // addiu      $v0, $zero, 0x1E
            return;
        }
        c.V0 = 30u; // addiu      $v0, $zero, 0x1E
        c.At = 0x80180000u;
        a.WriteU32(c.At + 4728u, c.V0); // sw         $v0, 0x1278($at)
        return;
        L_801B6AA4:
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32(c.V0 + 4548u); // lw         $v0, 0x11C4($v0)
        // Sets bit 8 and returns without changing the state. This entry therefore repeats on every
        // later call for as long as the state stays here.
        c.V0 = c.V0 | 8u; // ori        $v0, $v0, 0x8
        c.At = 0x801D0000u;
        a.WriteU32(c.At + 4548u, c.V0); // sw         $v0, 0x11C4($at)
        L_801B6ABC:
        return;
        L_801B7530:
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
        c.V0 = c.V0 & 0x4000u; // andi       $v0, $v0, 0x4000
        if (c.V0 != 0)
        {
            goto L_801B6E18;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 8296u; // addiu      $a0, $a0, 0x2068
        c.RA = 0x801B7558u;
        BO6_RicSetAnimation(c, m);
        c.V0 = 0x00000002u; // addiu      $v0, $zero, 0x2
        c.At = 0x80070000u;
        a.WriteU16(c.At + 25350u, (ushort)c.V0); // sh         $v0, 0x6306($at)
        goto L_801B6E18;
        L_801B756C:
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
        c.V0 = c.V0 & 0x4000u; // andi       $v0, $v0, 0x4000
        if (c.V0 == 0)
        {
            c.RA = 0x801B758Cu;
            BO6_RicCheckFacing(c, m);
            if (c.V0 != 0)
            {
                goto L_801B6D08;
            }
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 25384u); // lhu        $v1, 0x6328($v1)
            c.V0 = 0x80180000u;
            c.V0 = c.V0 + 8296u; // addiu      $v0, $v0, 0x2068
            c.At = 0x80070000u;
            a.WriteU32(c.At + 25380u, c.V0); // sw         $v0, 0x6324($at)
            c.V0 = 0x00000002u; // addiu      $v0, $zero, 0x2
            c.At = 0x80070000u;
            a.WriteU16(c.At + 25350u, (ushort)c.V0); // sh         $v0, 0x6306($at)
            c.V0 = 0x00000001u; // addiu      $v0, $zero, 0x1
            c.At = 0x80070000u;
            a.WriteU16(c.At + 25386u, (ushort)c.V0); // sh         $v0, 0x632A($at)
            c.V0 = 0x00000002u; // addiu      $v0, $zero, 0x2
            // Stores 2 minus the old 0x80076328 value, so 0 becomes 2, 2 becomes 0 and 1 stays 1.
            // A value of 3 or more wraps once cut to 16 bits; 3 gives 0xFFFF.
            c.V0 = c.V0 - c.V1;
            c.At = 0x80070000u;
            a.WriteU16(c.At + 25384u, (ushort)c.V0); // sh         $v0, 0x6328($at)
            goto L_801B6E18;
        }
        // Also reached by falling through from the entry above when bit 0x4000 is set.
        L_801B75DC:
        c.V1 = 0x80070000u;
        // Read sign-extended, so a stored 0xFFFF matches the -1 in V0.
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 25386u); // lh         $v1, 0x632A($v1)
        c.V0 = 0xFFFFFFFFu; // addiu      $v0, $zero, 0xFFFF
        if (c.V1 != c.V0)
        {
            goto L_801B6E18;
        }
        goto L_801B6CC8;
        L_801B75F8:
        c.RA = 0x801B7600u;
        BO6_RicCheckFacing(c, m);
        if (c.V0 == 0)
        {
            c.V0 = 0xFFFFFFFFu; // addiu      $v0, $zero, 0xFFFF
            goto L_801B6D48;
        }
        c.V0 = 0xFFFFFFFFu; // addiu      $v0, $zero, 0xFFFF
        // Shared with the 0x801B756C entry when BO6_RicCheckFacing returns nonzero there.
        L_801B6D08:
        c.A0 = 0u; // addu       $a0, $zero, $zero
        c.RA = 0x801B7610u;
        func_us_801B9DE4(c, m);
        goto L_801B6E18;
        L_801B6D48:
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 25386u); // lh         $v1, 0x632A($v1)
        if (c.V1 != c.V0)
        {
            goto L_801B6E18;
        }
        c.A0 = 0u; // addu       $a0, $zero, $zero
        c.RA = 0x801B7634u;
        BO6_RicSetStand(c, m);
        goto L_801B6E18;
        L_801B763C:
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 25386u); // lh         $v0, 0x632A($v0)
        // Only a negative 0x8007632A value falls through to L_801B6CC8.
        if ((int)c.V0 >= 0)
        {
            goto L_801B6E18;
        }
        // Reached from 0x801B75DC when 0x8007632A is -1 and from 0x801B763C when it is negative.
        // It sets animation 0x80182048 and clears 0x80076306.
        L_801B6CC8:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 8264u; // addiu      $a0, $a0, 0x2048
        c.RA = 0x801B7660u;
        BO6_RicSetAnimation(c, m);
        c.At = 0x80070000u;
        a.WriteU16(c.At + 25350u, (ushort)0); // sh         $zero, 0x6306($at)
        goto L_801B6E18;
        L_801B7670:
        c.A0 = 1u; // addiu      $a0, $zero, 0x1
        c.A1 = 1u; // addiu      $a1, $zero, 0x1
        c.RA = 0x801B767Cu;
        BO6_DisableAfterImage(c, m);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU16(c.V0 + 25384u); // lhu        $v0, 0x6328($v0)
        // Unsigned test, so only the values 0, 1 and 2 take this branch.
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0); // sltiu      $v0, $v0, 0x3
        if (c.V0 != 0)
        {
            // The result of BO6_RicCheckFacing is not tested here. The branch depends only on bit
            // 0x4000, which is read after the call.
            c.RA = 0x801B769Cu;
            BO6_RicCheckFacing(c, m);
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
            c.V0 = c.V0 & 0x4000u; // andi       $v0, $v0, 0x4000
            // When bit 0x4000 is set, the 0x80076304 and 0x80076324 writes are skipped and control
            // falls on to the 0x8007632A check. BO6_RicStepStand makes these writes on the
            // opposite sense of this bit.
            if (c.V0 != 0)
            {
                c.V0 = 1u; // addiu      $v0, $zero, 0x1
            }
            else
            {
                c.V0 = 1u; // addiu      $v0, $zero, 0x1
                c.At = 0x80070000u;
                a.WriteU16(c.At + 25348u, (ushort)c.V0); // sh         $v0, 0x6304($at)
                c.V0 = 0x80180000u;
                c.V0 = c.V0 + 8464u; // addiu      $v0, $v0, 0x2110
                c.At = 0x80070000u;
                a.WriteU32(c.At + 25380u, c.V0); // sw         $v0, 0x6324($at)
                goto L_801B6E18;
            }
        }
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 25386u); // lh         $v0, 0x632A($v0)
        if ((int)c.V0 >= 0)
        {
            goto L_801B6E18;
        }
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
        c.V0 = c.V0 & 0x80u; // andi       $v0, $v0, 0x80
        if (c.V0 == 0)
        {
            c.V1 = 0x00000002u; // addiu      $v1, $zero, 0x2
            goto L_801B6E48;
        }
        c.V1 = 0x00000002u; // addiu      $v1, $zero, 0x2
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 8896u; // addiu      $a0, $a0, 0x22C0
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU16(c.V0 + 25350u); // lhu        $v0, 0x6306($v0)
        c.At = 0x801D0000u;
        a.WriteU16(c.At + 5726u, (ushort)c.V1); // sh         $v1, 0x165E($at)
        c.V0 = c.V0 + 1u; // addiu      $v0, $v0, 0x1
        c.At = 0x80070000u;
        a.WriteU16(c.At + 25350u, (ushort)c.V0); // sh         $v0, 0x6306($at)
        c.RA = 0x801B772Cu;
        BO6_RicSetAnimation(c, m);
        c.A1 = 17u; // addiu      $a1, $zero, 0x11
        c.A0 = 0x80070000u;
        c.A0 = a.ReadU32(c.A0 - 15432u); // lw         $a0, -0x3C48($a0)
        c.A2 = 0u; // addu       $a2, $zero, $zero
        c.RA = 0x801B7740u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0u); // jal        0x801BBDC0
        goto L_801B6E18;
        L_801B7748:
        c.A0 = 1u; // addiu      $a0, $zero, 0x1
        c.A1 = 1u; // addiu      $a1, $zero, 0x1
        c.RA = 0x801B7754u;
        BO6_DisableAfterImage(c, m);
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
        c.V0 = c.V0 & 0x80u; // andi       $v0, $v0, 0x80
        if (c.V0 != 0)
        {
            goto L_801B6E18;
        }
        // Also reached from the 0x801B7670 entry when bit 0x80 is clear. It clears 0x801D165E and
        // 0x80076306 before setting animation 0x80182048.
        L_801B6E48:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 8264u; // addiu      $a0, $a0, 0x2048
        c.At = 0x801D0000u;
        a.WriteU16(c.At + 5726u, (ushort)0); // sh         $zero, 0x165E($at)
        c.At = 0x80070000u;
        a.WriteU16(c.At + 25350u, (ushort)0); // sh         $zero, 0x6306($at)
        c.RA = 0x801B778Cu;
        BO6_RicSetAnimation(c, m);
        L_801B6E18:
        c.RA = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
        return;
        L_801B7864:
        c.RA = 0x801B786Cu;
        BO6_RicResetPose(c, m);
        // S0 and S1 are used as they stand in the registers on entry. When S0 is below 16
        // (unsigned), func_us_801B77D8 is called; otherwise the halfword at 0x800762EC is copied
        // to 0x8007630A.
        c.V0 = (uint)(c.S0 < 16 ? 1 : 0); // sltiu      $v0, $s0, 0x10
        if (c.V0 != 0)
        {
            c.RA = 0x801B7880u;
            func_us_801B77D8(c, m);
            c.V0 = c.S1 & 0x4000u; // andi       $v0, $s1, 0x4000
        }
        else
        {
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16(c.V0 + 25324u); // lhu        $v0, 0x62EC($v0)
            c.At = 0x80070000u;
            a.WriteU16(c.At + 25354u, (ushort)c.V0); // sh         $v0, 0x630A($at)
            c.V0 = c.S1 & 0x4000u; // andi       $v0, $s1, 0x4000
        }
        if (c.V0 == 0)
        {
            c.A1 = 48u; // addiu      $a1, $zero, 0x30
        }
        else
        {
            c.A1 = 48u; // addiu      $a1, $zero, 0x30
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 15432u); // lw         $a0, -0x3C48($a0)
            c.A2 = 0u; // addu       $a2, $zero, $zero
            c.RA = 0x801B78B4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0u); // jal        0x801BBDC0
            // A0 becomes 0xFFFEC000 once the ori below runs, which is -0x14000 as a signed 32-bit
            // value. The word stored to 0x800762E4 is 0xFFFC0000, which is -0x40000.
            c.A0 = 0xFFFE0000u; // lui        $a0, 0xFFFE
            c.V0 = 0xFFFC0000u; // lui        $v0, 0xFFFC
            c.At = 0x80070000u;
            a.WriteU32(c.At + 25316u, c.V0); // sw         $v0, 0x62E4($at)
            c.A0 = c.A0 | 0xC000u; // ori        $a0, $a0, 0xC000
            c.RA = 0x801B78CCu;
            func_us_801B9ACC(c, m);
            c.A1 = 48u; // addiu      $a1, $zero, 0x30
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 15432u); // lw         $a0, -0x3C48($a0)
            c.V0 = 0x00000001u; // addiu      $v0, $zero, 0x1
            c.At = 0x80070000u;
            a.WriteU16(c.At + 25350u, (ushort)c.V0); // sh         $v0, 0x6306($at)
            c.V0 = 0x80180000u;
            c.V0 = c.V0 + 8780u; // addiu      $v0, $v0, 0x224C
            c.At = 0x80070000u;
            a.WriteU32(c.At + 25380u, c.V0); // sw         $v0, 0x6324($at)
            c.V0 = 0x00008220u; // addiu      $v0, $zero, 0x8220
            c.At = 0x801D0000u;
            a.WriteU16(c.At + 5720u, (ushort)c.V0); // sh         $v0, 0x1658($at)
            c.A2 = 0u; // addu       $a2, $zero, $zero
            c.RA = 0x801B7908u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0u); // jal        0x801BBDC0
            c.A1 = 0x00460000u; // lui        $a1, 0x46
            c.A1 = c.A1 | 0x21u; // ori        $a1, $a1, 0x21
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 15432u); // lw         $a0, -0x3C48($a0)
            c.A2 = 0u; // addu       $a2, $zero, $zero
            c.RA = 0x801B7920u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0u); // jal        0x801BBDC0
            c.V1 = 0x80040000u;
            // The word at 0x8003C7DC is called as a function pointer with A0 = 0x83B, after 6 is
            // stored to 0x801D15FC.
            c.V1 = a.ReadU32(c.V1 - 14372u); // lw         $v1, -0x3824($v1)
            c.V0 = 0x00000006u; // addiu      $v0, $zero, 0x6
            c.At = 0x801D0000u;
            a.WriteU16(c.At + 5628u, (ushort)c.V0); // sh         $v0, 0x15FC($at)
            c.A0 = 0x83Bu; // addiu      $a0, $zero, 0x83B
            c.RA = 0x801B793Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            // Control continues in func_801B7E64, and this path returns without passing the shared
            // exit.
            func_801B7E64(c, m);
            return;
        }
        c.V0 = c.S1 & 0x2000u; // andi       $v0, $s1, 0x2000
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.S0 < 5 ? 1 : 0); // sltiu      $v0, $s0, 0x5
        }
        else
        {
            c.V0 = (uint)(c.S0 < 5 ? 1 : 0); // sltiu      $v0, $s0, 0x5
            // When bit 0x2000 of S1 is set, S0 is forced to 3, so the second table below is used
            // whatever S0 held.
            c.S0 = 3u; // addiu      $s0, $zero, 0x3
            c.V0 = (uint)(c.S0 < 5 ? 1 : 0); // sltiu      $v0, $s0, 0x5
        }
        // Only S0 == 2 reaches the first table at 0x801A6BEC. S0 of 0, 1, or 3 and above all reach
        // the second table at 0x801A6C04 through L_801B73D0.
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.S0 < 3 ? 1 : 0); // sltiu      $v0, $s0, 0x3
        }
        else
        {
            c.V0 = (uint)(c.S0 < 3 ? 1 : 0); // sltiu      $v0, $s0, 0x3
            if (c.V0 == 0)
            {
                c.V0 = 2u; // addiu      $v0, $zero, 0x2
            }
            else
            {
                c.V0 = 2u; // addiu      $v0, $zero, 0x2
                if (c.S0 != c.V0)
                {
                    c.V0 = c.S2 - 1u; // addiu      $v0, $s2, -0x1
                    goto L_801B73D0;
                }
                c.V0 = c.S2 - 1u; // addiu      $v0, $s2, -0x1
                c.V0 = c.V0 << 16; // sll        $v0, $v0, 16
                c.V1 = (uint)((int)c.V0 >> 16); // sra        $v1, $v0, 16
                c.V0 = (uint)(c.V1 < 5 ? 1 : 0); // sltiu      $v0, $v1, 0x5
                // An index out of range in this table leaves through the handler at 0x801B7B98.
                // The second table falls through instead.
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2; // sll        $v0, $v1, 2
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7B98u); // jump       0x801B7B98
                    return;
                }
                c.V0 = c.V1 << 2; // sll        $v0, $v1, 2
                c.At = 0x801A0000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 27628u); // lw         $v0, 0x6BEC($at)
                switch (c.V0)
                {
                    case 0x801B799Cu: goto L_801B799C;
                    case 0x801B79F8u: goto L_801B79F8;
                    case 0x801B7A4Cu: goto L_801B7A4C;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
                // Each table branch stores its own value to 0x800762E4 before calling
                // func_us_801B9ACC with 0xFFFEC000. This branch and 0x801B79F8 store 0, 0x801B7A4C
                // stores 0xFFFD0000, and the fallback stores 0xFFFC0000.
                L_801B799C:
                c.A0 = 0xFFFE0000u; // lui        $a0, 0xFFFE
                c.At = 0x80070000u;
                a.WriteU32(c.At + 25316u, 0u); // sw         $zero, 0x62E4($at)
                c.A0 = c.A0 | 0xC000u; // ori        $a0, $a0, 0xC000
                c.RA = 0x801B79B0u;
                func_us_801B9ACC(c, m);
                c.V1 = 0x80040000u;
                c.V1 = a.ReadU32(c.V1 - 14372u); // lw         $v1, -0x3824($v1)
                c.V0 = 0x00000006u; // addiu      $v0, $zero, 0x6
                c.At = 0x80070000u;
                a.WriteU16(c.At + 25350u, (ushort)c.V0); // sh         $v0, 0x6306($at)
                c.V0 = 0x80180000u;
                c.V0 = c.V0 + 8740u; // addiu      $v0, $v0, 0x2224
                c.At = 0x80070000u;
                a.WriteU32(c.At + 25380u, c.V0); // sw         $v0, 0x6324($at)
                c.A0 = 0x837u; // addiu      $a0, $zero, 0x837
                c.RA = 0x801B79DCu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                c.A1 = 0u; // addu       $a1, $zero, $zero
                c.A0 = 0x80070000u;
                c.A0 = a.ReadU32(c.A0 - 15432u); // lw         $a0, -0x3C48($a0)
                c.A2 = 0u; // addu       $a2, $zero, $zero
                c.RA = 0x801B79F0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0u); // jal        0x801BBDC0
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7B98u); // jump       0x801B7B98
                return;
                L_801B79F8:
                c.A0 = 0xFFFE0000u; // lui        $a0, 0xFFFE
                c.At = 0x80070000u;
                a.WriteU32(c.At + 25316u, 0u); // sw         $zero, 0x62E4($at)
                c.A0 = c.A0 | 0xC000u; // ori        $a0, $a0, 0xC000
                c.RA = 0x801B7A0Cu;
                func_us_801B9ACC(c, m);
                c.A1 = 0u; // addu       $a1, $zero, $zero
                c.A0 = 0x80070000u;
                c.A0 = a.ReadU32(c.A0 - 15432u); // lw         $a0, -0x3C48($a0)
                c.V0 = 0x00000007u; // addiu      $v0, $zero, 0x7
                c.At = 0x80070000u;
                a.WriteU16(c.At + 25350u, (ushort)c.V0); // sh         $v0, 0x6306($at)
                c.V0 = 0x80180000u;
                c.V0 = c.V0 + 8844u; // addiu      $v0, $v0, 0x228C
                c.At = 0x80070000u;
                a.WriteU32(c.At + 25380u, c.V0); // sw         $v0, 0x6324($at)
                c.A2 = 0u; // addu       $a2, $zero, $zero
                c.RA = 0x801B7A3Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0u); // jal        0x801BBDC0
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 14372u); // lw         $v0, -0x3824($v0)
                c.A0 = 0x836u; // addiu      $a0, $zero, 0x836
                func_801B7B90(c, m);
                return;
                L_801B7A4C:
                c.A0 = 0xFFFE0000u; // lui        $a0, 0xFFFE
                c.V0 = 0xFFFD0000u; // lui        $v0, 0xFFFD
                c.At = 0x80070000u;
                a.WriteU32(c.At + 25316u, c.V0); // sw         $v0, 0x62E4($at)
                c.A0 = c.A0 | 0xC000u; // ori        $a0, $a0, 0xC000
                c.RA = 0x801B7A64u;
                func_us_801B9ACC(c, m);
                c.A0 = 0x838u; // addiu      $a0, $zero, 0x838
                goto L_801B74A8;
            }
        }
        c.V0 = c.S2 - 1u; // addiu      $v0, $s2, -0x1
        L_801B73D0:
        c.V0 = c.V0 << 16; // sll        $v0, $v0, 16
        c.V1 = (uint)((int)c.V0 >> 16); // sra        $v1, $v0, 16
        // The index is S2 - 1, cut to a signed 16-bit value and then compared unsigned. S2 == 0
        // gives 0xFFFFFFFF and fails the range test, as does any index of 5 or more.
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0); // sltiu      $v0, $v1, 0x5
        // An index out of range runs the same code as the 0x801B7A9C table entry below; it does
        // not leave.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2; // sll        $v0, $v1, 2
        }
        else
        {
            c.V0 = c.V1 << 2; // sll        $v0, $v1, 2
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 27652u); // lw         $v0, 0x6C04($at)
            // Only the 0x801B7A9C entry is handled inline. Every other target goes through the
            // dispatcher by address.
            if (c.V0 != 0x801B7A9Cu)
            {
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
        }
        c.A0 = 0xFFFE0000u; // lui        $a0, 0xFFFE
        c.V0 = 0xFFFC0000u; // lui        $v0, 0xFFFC
        c.At = 0x80070000u;
        a.WriteU32(c.At + 25316u, c.V0); // sw         $v0, 0x62E4($at)
        c.A0 = c.A0 | 0xC000u; // ori        $a0, $a0, 0xC000
        c.RA = 0x801B7AB4u;
        func_us_801B9ACC(c, m);
        c.A0 = 0x839u; // addiu      $a0, $zero, 0x839
        // Shared tail. V1 gets the function pointer at 0x8003C7DC, V0 is set to 1 and A0 keeps
        // 0x838 or 0x839 from the path taken, then control goes to 0x801B7AC4.
        L_801B74A8:
        c.V1 = 0x80040000u;
        c.V1 = a.ReadU32(c.V1 - 14372u); // lw         $v1, -0x3824($v1)
        c.V0 = 0x00000001u; // addiu      $v0, $zero, 0x1
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7AC4u); // jump       0x801B7AC4
    }

#if false // Left out of the build (see README): needs func_us_801BBBD0, which nothing defines
    // EntityRichter
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRichter(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 0x80070000u;
        c.S0 = c.S0 + 25366u;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        c.V0 = a.ReadU16(c.S0);
        c.At = 0x801D0000u;
        // 0x801D1682 is refreshed from 0x80076316 at the start of every call, before either path
        // runs.
        a.WriteU16(c.At + 5762u, (ushort)c.V0); // sh         $v0, 0x1682($at)
        // A zero halfword at offset 44 of the entity in A0 selects the set-up path. Any other
        // value runs the four per-frame routines in order.
        c.V0 = a.ReadU16(c.A0 + 44u);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1024u; // addiu      $a0, $a0, 0x400
            // S1 is set before the calls because it keeps its value across them. It starts at
            // 0x800765C8.
            c.S1 = c.S0 + 690u;
            c.RA = 0x801B6B08u;
            InitializeEntity_bo6(c, m);
            c.S0 = 68u; // addiu      $s0, $zero, 0x44
            c.RA = 0x801B6B10u;
            func_us_801B4BD0(c, m);
            // Runs for S0 = 68 through 143, which is 76 calls on 188-byte blocks. The first block
            // is at 0x800765C8 and the last at 0x800765C8 + 75 * 188 = 0x80079CDC.
            while (true)
            {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 0x801B6B18u;
                DestroyEntity_bo6(c, m);
                c.S0 = c.S0 + 1u; // addiu      $s0, $s0, 0x1
                c.V0 = (uint)((int)c.S0 < 144 ? 1 : 0); // slti       $v0, $s0, 0x90
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 188u; // addiu      $s1, $s1, 0xBC
            }
            c.S1 = c.S1 + 188u; // addiu      $s1, $s1, 0xBC
            c.V1 = 0x80070000u;
            // The halfword at 0x80076316 goes to 0x801D1682, 0x801D1684 and 0x801D1686, and the
            // halfword at 0x80076314 goes to 0x801D1688.
            c.V1 = a.ReadU16(c.V1 + 25366u); // lhu        $v1, 0x6316($v1)
            c.V0 = 0x801D0000u;
            c.V0 = c.V0 + 5766u; // addiu      $v0, $v0, 0x1686
            a.WriteU16(c.V0, (ushort)c.V1); // sh         $v1, 0x0($v0)
            c.V0 = a.ReadU16(c.V0); // lhu        $v0, 0x0($v0)
            c.A1 = 0x80070000u;
            c.A1 = a.ReadU16(c.A1 + 25364u); // lhu        $a1, 0x6314($a1)
            c.At = 0x801D0000u;
            a.WriteU32(c.At - 3104u, 0u); // sw         $zero, -0xC20($at)
            c.At = 0x801D0000u;
            a.WriteU16(c.At + 5764u, (ushort)c.V1); // sh         $v1, 0x1684($at)
            c.At = 0x801D0000u;
            a.WriteU16(c.At + 5762u, (ushort)c.V1); // sh         $v1, 0x1682($at)
            // Half of the zero-extended halfword is stored at 0x801CF3E4; for example, 300 stores
            // 150. Because the value is zero-extended, the logical shift gives the same result as
            // sra.
            c.V0 = c.V0 >> 1; // sra        $v0, $v0, 1
            c.At = 0x801D0000u;
            a.WriteU16(c.At + 5768u, (ushort)c.A1); // sh         $a1, 0x1688($at)
            c.At = 0x801D0000u;
            a.WriteU32(c.At - 3100u, c.V0); // sw         $v0, -0xC1C($at)
            c.A0 = 18u; // addiu      $a0, $zero, 0x12
            c.RA = 0x801B6B7Cu;
            func_us_801B5A14(c, m);
            c.A0 = 1u; // addiu      $a0, $zero, 0x1
            c.A1 = 48u; // addiu      $a1, $zero, 0x30
            c.RA = 0x801B6B88u;
            BO6_DisableAfterImage(c, m);
        }
        else
        {
            c.RA = 0x801B6B98u;
            RichterThinking(c, m);
            c.RA = 0x801B6BA0u;
            BO6_RicMain(c, m);
            c.RA = 0x801B6BA8u;
            func_us_801BBBD0(c, m);
            c.RA = 0x801B6BB0u;
            func_us_801B6998(c, m);
        }
        // 0x801D1684 ends each call holding 0x801D1682 as it stands after the calls above. On the
        // set-up path both already hold the 0x80076316 value.
        c.V0 = 0x801D0000u;
        c.V0 = a.ReadU16(c.V0 + 5762u); // lhu        $v0, 0x1682($v0)
        c.At = 0x801D0000u;
        a.WriteU16(c.At + 5764u, (ushort)c.V0); // sh         $v0, 0x1684($at)
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
#endif

    // BO6_RicStepStand
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepStand(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        // Input mask 0x4305C is the walking step's 0x305C plus bit 0x40000.
        c.A0 = 0x00040000u; // lui        $a0, 0x4
        c.A0 = c.A0 | 0x305Cu; // ori        $a0, $a0, 0x305C
        a.WriteU32(c.SP + 20u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.RA = 0x801B6BF0u;
        BO6_RicCheckInput(c, m);
        // A nonzero result from BO6_RicCheckInput ends the step with no deceleration and no
        // substate work.
        if (c.V0 == 0)
        {
            c.A0 = 8192u;
            c.RA = 0x801B6C00u;
            DecelerateX_bo6(c, m);
            // S0 keeps the address of 0x80076306 across the calls, so that the 0 case can store 1
            // through it.
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 25350u;
            c.V1 = a.ReadU16(c.S0);
            c.V0 = 64u; // addiu      $v0, $zero, 0x40
            // Dispatch on 0x80076306. A value of 64 goes to the code after this block, 0 and 1 go
            // to the facing checks, and 65 and 66 go to their labels. Any other value does nothing
            // more this call.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 65 ? 1 : 0); // slti       $v0, $v1, 0x41
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 65 ? 1 : 0); // slti       $v0, $v1, 0x41
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 1u; // addiu      $v0, $zero, 0x1
                        goto L_801B4B0C;
                    }
                    c.V0 = 1u; // addiu      $v0, $zero, 0x1
                    if (c.V1 != c.V0)
                    {
                        goto L_801B4BA0;
                    }
                    goto L_801B4A1C;
                }
                c.V0 = 65u; // addiu      $v0, $zero, 0x41
                if (c.V1 == c.V0)
                {
                    c.V0 = 66u; // addiu      $v0, $zero, 0x42
                    goto L_801B4A7C;
                }
                c.V0 = 66u; // addiu      $v0, $zero, 0x42
                if (c.V1 == c.V0)
                {
                    c.A0 = 1u; // addiu      $a0, $zero, 0x1
                    goto L_801B4AA0;
                }
                c.A0 = 1u; // addiu      $a0, $zero, 0x1
                goto L_801B4BA0;
                L_801B4B0C:
                c.RA = 0x801B6C5Cu;
                BO6_RicCheckFacing(c, m);
                if (c.V0 != 0)
                {
                    goto L_801B4B38;
                }
                c.V0 = 0x801D0000u;
                c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
                c.V0 = c.V0 & 0x1000u; // andi       $v0, $v0, 0x1000
                // In the 0 case, bit 0x1000 set starts animation 0x80181F1C and moves the value to
                // 1; bit clear leaves it at 0.
                if (c.V0 == 0)
                {
                    goto L_801B4BA0;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 7964u; // addiu      $a0, $a0, 0x1F1C
                c.RA = 0x801B6C8Cu;
                BO6_RicSetAnimation(c, m);
                c.V0 = 1u; // addiu      $v0, $zero, 0x1
                a.WriteU16(c.S0, (ushort)c.V0); // sh         $v0, 0x0($s0)
                goto L_801B4BA0;
                L_801B4A1C:
                c.RA = 0x801B6CA0u;
                BO6_RicCheckFacing(c, m);
                if (c.V0 == 0)
                {
                    goto L_801B4A58;
                }
                L_801B4B38:
                c.A0 = 0u; // addu       $a0, $zero, $zero
                c.RA = 0x801B6CB0u;
                func_us_801B9DE4(c, m);
                goto L_801B4BA0;
                L_801B4A58:
                c.V0 = 0x801D0000u;
                c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
                c.V0 = c.V0 & 0x1000u; // andi       $v0, $v0, 0x1000
                // In the 1 case the sense is reversed: bit 0x1000 clear calls BO6_RicSetStand with
                // 0, and bit set leaves things as they are.
                if (c.V0 != 0)
                {
                    goto L_801B4BA0;
                }
                goto L_801B4B90;
            }
            c.A0 = 1u; // addiu      $a0, $zero, 0x1
            c.A1 = 1u; // addiu      $a1, $zero, 0x1
            c.RA = 0x801B6CE4u;
            BO6_DisableAfterImage(c, m);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16(c.V0 + 25384u); // lhu        $v0, 0x6328($v0)
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0); // sltiu      $v0, $v0, 0x3
            if (c.V0 != 0)
            {
                c.RA = 0x801B6D04u;
                BO6_RicCheckFacing(c, m);
                c.V0 = 0x801D0000u;
                c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
                c.V0 = c.V0 & 0x4000u; // andi       $v0, $v0, 0x4000
                if (c.V0 == 0)
                {
                    c.V0 = 3u; // addiu      $v0, $zero, 0x3
                }
                else
                {
                    c.V0 = 3u; // addiu      $v0, $zero, 0x3
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 25348u, (ushort)c.V0); // sh         $v0, 0x6304($at)
                    c.V0 = 0x80180000u;
                    c.V0 = c.V0 + 8496u; // addiu      $v0, $v0, 0x2130
                    c.At = 0x80070000u;
                    a.WriteU32(c.At + 25380u, c.V0); // sw         $v0, 0x6324($at)
                    goto L_801B4BA0;
                }
            }
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 25386u); // lh         $v0, 0x632A($v0)
            if ((int)c.V0 >= 0)
            {
                goto L_801B4BA0;
            }
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
            c.V0 = c.V0 & 0x80u; // andi       $v0, $v0, 0x80
            if (c.V0 == 0)
            {
                c.V1 = 0x00000002u; // addiu      $v1, $zero, 0x2
                goto L_801B4B88;
            }
            c.V1 = 0x00000002u; // addiu      $v1, $zero, 0x2
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 8888u; // addiu      $a0, $a0, 0x22B8
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16(c.V0 + 25350u); // lhu        $v0, 0x6306($v0)
            c.At = 0x801D0000u;
            a.WriteU16(c.At + 5726u, (ushort)c.V1); // sh         $v1, 0x165E($at)
            // Only reached with 0x80076306 equal to 64, so this stores 65 and the next call runs
            // the 65 case.
            c.V0 = c.V0 + 1u; // addiu      $v0, $v0, 0x1
            c.At = 0x80070000u;
            a.WriteU16(c.At + 25350u, (ushort)c.V0); // sh         $v0, 0x6306($at)
            c.RA = 0x801B6D94u;
            BO6_RicSetAnimation(c, m);
            c.A1 = 17u; // addiu      $a1, $zero, 0x11
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 15432u); // lw         $a0, -0x3C48($a0)
            c.A2 = 0u; // addu       $a2, $zero, $zero
            c.RA = 0x801B6DA8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBDC0u); // jal        0x801BBDC0
            goto L_801B4BA0;
            L_801B4A7C:
            c.A0 = 1u; // addiu      $a0, $zero, 0x1
            c.A1 = 1u; // addiu      $a1, $zero, 0x1
            c.RA = 0x801B6DBCu;
            BO6_DisableAfterImage(c, m);
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32(c.V0 + 5600u); // lw         $v0, 0x15E0($v0)
            c.V0 = c.V0 & 0x80u; // andi       $v0, $v0, 0x80
            if (c.V0 != 0)
            {
                goto L_801B4BA0;
            }
            goto L_801B4B88;
            L_801B4AA0:
            c.A1 = 1u; // addiu      $a1, $zero, 0x1
            c.RA = 0x801B6DE4u;
            BO6_DisableAfterImage(c, m);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16(c.V0 + 25384u); // lhu        $v0, 0x6328($v0)
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0); // sltiu      $v0, $v0, 0x3
            if (c.V0 != 0)
            {
                c.RA = 0x801B6E04u;
                BO6_RicCheckFacing(c, m);
            }
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 25386u); // lh         $v0, 0x632A($v0)
            if ((int)c.V0 >= 0)
            {
                goto L_801B4BA0;
            }
            // Shared end of the 64, 65 and 66 cases, which clears 0x801D165E before calling
            // BO6_RicSetStand(0). The 1 case enters below this store.
            L_801B4B88:
            c.At = 0x801D0000u;
            a.WriteU16(c.At + 5726u, (ushort)0); // sh         $zero, 0x165E($at)
            L_801B4B90:
            c.A0 = 0u; // addu       $a0, $zero, $zero
            c.RA = 0x801B6E28u;
            BO6_RicSetStand(c, m);
        }
        L_801B4BA0:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    // BO6_RicStepWalk
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepWalk(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        // Mask 0x305C, without the 0x40000 bit that the standing step adds.
        c.A0 = 12380u; // addiu      $a0, $zero, 0x305C
        c.RA = 0x801B6E4Cu;
        BO6_RicCheckInput(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 8192u;
            c.RA = 0x801B6E5Cu;
            // Speed is decayed on every call first. Only while 0x80076306 is zero is 0x14000
            // (81920) then passed to BO6_RicSetSpeedX, so other values keep the decayed speed.
            DecelerateX_bo6(c, m);
            c.RA = 0x801B6E64u;
            BO6_RicCheckFacing(c, m);
            // When BO6_RicCheckFacing returns zero, BO6_RicSetStand is called with 0 and no speed
            // is set.
            if (c.V0 == 0)
            {
                c.A0 = 0u; // addu       $a0, $zero, $zero
                c.RA = 0x801B6E74u;
                BO6_RicSetStand(c, m);
            }
            else
            {
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU16(c.V0 + 25350u); // lhu        $v0, 0x6306($v0)
                if (c.V0 != 0)
                {
                    c.A0 = 0x00010000u; // lui        $a0, 0x1
                }
                else
                {
                    c.A0 = 0x00010000u; // lui        $a0, 0x1
                    c.A0 = c.A0 | 0x4000u; // ori        $a0, $a0, 0x4000
                    c.RA = 0x801B6E98u;
                    BO6_RicSetSpeedX(c, m);
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
