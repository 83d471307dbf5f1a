using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo6
{
    /// <summary>
    /// Step routine for one scripted actor passed in A0, with its step as the halfword at +0x2C.
    /// S0, S1, S2 and RA are saved in a 32-byte frame, so every handled step must leave through
    /// L_801A9928 to get them back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801A95F4(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is not a PSMemory.
        PSMemory mem = (PSMemory)m;
        // addiu         $sp, $sp, -0x20             |  $sp = $sp + 0xFFFFFFE0
        c.SP = c.SP - 32u;
        // sw            $s1, 0x14($sp)              |  dmem[$sp + 0x14] = $s1
        mem.WriteU32(c.SP + 20u, (uint)(c.S1));
        // daddu         $s1, $a0, $zero             |  $s1 = $a0 + $zero
        c.S1 = c.A0;
        // sw            $ra, 0x1C($sp)              |  dmem[$sp + 0x1C] = $ra
        mem.WriteU32(c.SP + 28u, (uint)(c.RA));
        // sw            $s2, 0x18($sp)              |  dmem[$sp + 0x18] = $s2
        mem.WriteU32(c.SP + 24u, (uint)(c.S2));
        // sw            $s0, 0x10($sp)              |  dmem[$sp + 0x10] = $s0
        mem.WriteU32(c.SP + 16u, (uint)(c.S0));
        // lhu           $v1, 0x2C($s1)              |  $v1 = MEM_H[$s1 + 0x2C]
        c.V1 = mem.ReadU16(c.S1 + 44u);
        // S2 is the same address Update_bo6_Impl starts its slot walk from, so S2+0x2 is the first
        // slot's halfword.
        c.S2 = 2147942400u;
        c.S2 = c.S2 + 25304u;
        // sltiu         $v0, $v1, 0x5                |  $v0 = ($v1 < 5) ? 1 : 0
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        // The compare is unsigned, so a step of 5 or more skips the table and changes nothing.
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            // sll           $v0, $v1, 2                 |  $v0 = $v1 << 2
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            // addu          $at, $at, $v0               |  $at = $at + $v0
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 25532u);
            switch (c.V0) {
            case 0x801A963C: goto L_801A963C;
            case 0x801A9734: goto L_801A9734;
            case 0x801A97CC: goto L_801A97CC;
            case 0x801A9864: goto L_801A9864;
            case 0x801A9928: goto L_801A9928;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
          L_801A963C:
            // addiu         $a0, $zero, 0x3              |  $a0 = 0 + 3
            c.A0 = 3u;
            // Calls the function pointer stored here with A0 = 3 and A1 = 1. The low 16 bits of
            // the result, sign-extended, become the record index in S0.
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149226068u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // sll           $v0, $v0, 16                |  $v0 = $v0 << 16
            c.V0 = c.V0 << 16;
            // sra           $s0, $v0, 16                |  $s0 = $v0 >> 16
            c.S0 = (uint)((int)c.V0 >> 16);
            // addiu         $v0, $zero, -0x1             |  $v0 = 0 + 0xFFFFFFFF
            c.V0 = 4294967295u;
            // On -1 the step stays 0, so the next call runs this branch again.
            if (c.S0 == c.V0) {
                goto L_801A9928;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 964u;
            c.RA = 2149226104u;
            InitializeEntity_bo6(c, m);
            // sll           $v0, $s0, 1                 |  $v0 = $s0 << 1
            c.V0 = c.S0 << 1;
            // addu          $v0, $v0, $s0               |  $v0 = $v0 + $s0
            c.V0 = c.V0 + c.S0;
            // sll           $v0, $v0, 2                 |  $v0 = $v0 << 2
            c.V0 = c.V0 << 2;
            // addu          $v0, $v0, $s0               |  $v0 = $v0 + $s0
            c.V0 = c.V0 + c.S0;
            // sll           $v0, $v0, 2                 |  $v0 = $v0 << 2
            c.V0 = c.V0 << 2;
            // The shifts and adds above give index × 52 (((i×3)×4+i)×4), so index 2 lands 104
            // bytes past this base. Steps 2 and 3 rebuild the same address from the index kept at
            // +0x64.
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            // addu          $a0, $v0, $v1               |  $a0 = $v0 + $v1
            c.A0 = c.V0 + c.V1;
            // addiu         $v0, $zero, 0x1              |  $v0 = 0 + 1
            c.V0 = 1u;
            // Set to 1 here and cleared only when step 3 finishes.
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29696u, (uint)(c.V0));
            // lw            $v0, 0x34($s1)              |  $v0 = MEM_W[$s1 + 0x34]
            c.V0 = mem.ReadU32(c.S1 + 52u);
            // lui           $v1, 0x80                   |  $v1 = 8388608
            c.V1 = 8388608u;
            // Cleared here and set back to 1 when step 3 finishes.
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14152u, (uint)(0u));
            // sw            $s0, 0x64($s1)              |  dmem[$s1 + 0x64] = $s0
            mem.WriteU32(c.S1 + 100u, (uint)(c.S0));
            // sh            $zero, 0x54($s1)            |  dmem[$s1 + 0x54] = $zero
            mem.WriteU16(c.S1 + 84u, (ushort)(c.Zero));
            // or            $v0, $v0, $v1               |  $v0 = $v0 | $v1
            c.V0 = c.V0 | c.V1;
            // sw            $v0, 0x34($s1)              |  dmem[$s1 + 0x34] = $v0
            mem.WriteU32(c.S1 + 52u, (uint)(c.V0));
            // addiu         $v0, $zero, 0x100           |  $v0 = 0 + 256
            c.V0 = 256u;
            // sh            $v0, 0x2C($a0)              |  dmem[$a0 + 0x2C] = $v0
            mem.WriteU16(c.A0 + 44u, (ushort)(c.V0));
            // sh            $v0, 0x14($a0)              |  dmem[$a0 + 0x14] = $v0
            mem.WriteU16(c.A0 + 20u, (ushort)(c.V0));
            // addiu         $v0, $zero, 0x4             |  $v0 = 0 + 4
            c.V0 = 4u;
            // sh            $v0, 0x16($a0)              |  dmem[$a0 + 0x16] = $v0
            mem.WriteU16(c.A0 + 22u, (ushort)(c.V0));
            // sh            $v0, 0xA($a0)               |  dmem[$a0 + 0xA] = $v0
            mem.WriteU16(c.A0 + 10u, (ushort)(c.V0));
            // addiu         $v0, $zero, 0xE8            |  $v0 = 0 + 232
            c.V0 = 232u;
            // sh            $v0, 0x2E($a0)              |  dmem[$a0 + 0x2E] = $v0
            mem.WriteU16(c.A0 + 46u, (ushort)(c.V0));
            // sh            $v0, 0x22($a0)              |  dmem[$a0 + 0x22] = $v0
            mem.WriteU16(c.A0 + 34u, (ushort)(c.V0));
            // addiu         $v0, $zero, 0x1F8            |  $v0 = 0 + 504
            c.V0 = 504u;
            // sh            $v0, 0x26($a0)              |  dmem[$a0 + 0x26] = $v0
            mem.WriteU16(c.A0 + 38u, (ushort)(c.V0));
            // addiu         $v0, $zero, 0x35            |  $v0 = 0 + 53
            c.V0 = 53u;
            // sh            $zero, 0x20($a0)            |  dmem[$a0 + 0x20] = $zero
            mem.WriteU16(c.A0 + 32u, (ushort)(c.Zero));
            // sh            $zero, 0x8($a0)             |  dmem[$a0 + 0x8] = $zero
            mem.WriteU16(c.A0 + 8u, (ushort)(c.Zero));
            // sb            $zero, 0x2A($a0)            |  dmem[$a0 + 0x2A] = $zero
            mem.WriteU8(c.A0 + 42u, (byte)(c.Zero));
            // sb            $zero, 0x1E($a0)            |  dmem[$a0 + 0x1E] = $zero
            mem.WriteU8(c.A0 + 30u, (byte)(c.Zero));
            // sb            $zero, 0x12($a0)            |  dmem[$a0 + 0x12] = $zero
            mem.WriteU8(c.A0 + 18u, (byte)(c.Zero));
            // sb            $zero, 0x6($a0)             |  dmem[$a0 + 0x6] = $zero
            mem.WriteU8(c.A0 + 6u, (byte)(c.Zero));
            // sb            $zero, 0x29($a0)            |  dmem[$a0 + 0x29] = $zero
            mem.WriteU8(c.A0 + 41u, (byte)(c.Zero));
            // sb            $zero, 0x1D($a0)            |  dmem[$a0 + 0x1D] = $zero
            mem.WriteU8(c.A0 + 29u, (byte)(c.Zero));
            // sb            $zero, 0x11($a0)            |  dmem[$a0 + 0x11] = $zero
            mem.WriteU8(c.A0 + 17u, (byte)(c.Zero));
            // sb            $zero, 0x5($a0)             |  dmem[$a0 + 0x5] = $zero
            mem.WriteU8(c.A0 + 5u, (byte)(c.Zero));
            // sb            $zero, 0x28($a0)            |  dmem[$a0 + 0x28] = $zero
            mem.WriteU8(c.A0 + 40u, (byte)(c.Zero));
            // sb            $zero, 0x1C($a0)            |  dmem[$a0 + 0x1C] = $zero
            mem.WriteU8(c.A0 + 28u, (byte)(c.Zero));
            // sb            $zero, 0x10($a0)            |  dmem[$a0 + 0x10] = $zero
            mem.WriteU8(c.A0 + 16u, (byte)(c.Zero));
            // sb            $zero, 0x4($a0)             |  dmem[$a0 + 0x4] = $zero
            mem.WriteU8(c.A0 + 4u, (byte)(c.Zero));
            // sh            $v0, 0x32($a0)              |  dmem[$a0 + 0x32] = $v0
            mem.WriteU16(c.A0 + 50u, (ushort)(c.V0));
            // The twelve bytes at +4..+6, +0x10..+0x12, +0x1C..+0x1E and +0x28..+0x2A start at 0.
            // Steps 2 and 3 keep all of them equal to +0x2A. This branch does not advance the
            // step.
            goto L_801A9928;
          L_801A9734:
            c.S0 = 2147942400u;
            // The word is zeroed on every pass before it may be set, so any value written here
            // lasts one pass.
            c.S0 = c.S0 + 12020u;
            // sw            $zero, 0x0($s0)             |  dmem[$s0 + 0x0] = $zero
            mem.WriteU32(c.S0, (uint)(c.Zero));
            c.RA = 2149226308u;
            func_us_801A8FC0(c, m);
            // A value is chosen only when func_us_801A8FC0 returns 0, +0x2E is 0 and bit 0 of the
            // word at +12064 is set. Since +0x2E is then incremented, this happens at most once
            // while it stays nonzero.
            if (c.V0 == 0u) {
                // lhu           $v0, 0x2E($s1)              |  $v0 = MEM_H[$s1 + 0x2E]
                c.V0 = mem.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU32(c.V0 + 12064u);
                    // andi          $v0, $v0, 0x1               |  $v0 = $v0 & 0x1
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        // lh            $v0, 0x2($s1)               |  $v0 = MEM_H[$s1 + 0x2]
                        c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 2u);
                        // lh            $v1, 0x2($s2)               |  $v1 = MEM_H[$s2 + 0x2]
                        c.V1 = (uint)(int)(short)mem.ReadU16(c.S2 + 2u);
                        // slt           $v0, $v0, $v1               |  $v0 = ($v0 < $v1) ? 1 : 0
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        // Signed compare: 0x2000 when this actor's +0x2 is below the first slot's,
                        // otherwise 0x8000.
                        if (c.V0 != 0u) {
                            c.V0 = 8192u;
                        } else {
                            c.V0 = 8192u;
                            c.V0 = 32768u;
                        }
                        // sw            $v0, 0x0($s0)               |  dmem[$s0 + 0x0] = $v0
                        mem.WriteU32(c.S0, (uint)(c.V0));
                        // lhu           $v0, 0x2E($s1)              |  $v0 = MEM_H[$s1 + 0x2E]
                        c.V0 = mem.ReadU16(c.S1 + 46u);
                        // addiu         $v0, $v0, 0x1               |  $v0 = $v0 + 1
                        c.V0 = c.V0 + 1u;
                        // sh            $v0, 0x2E($s1)              |  dmem[$s1 + 0x2E] = $v0
                        mem.WriteU16(c.S1 + 46u, (ushort)(c.V0));
                    }
                }
            }
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 4548u);
            c.V1 = 1u;
            c.At = 2147942400u;
            // Steps 1 to 3 store 1 here on every pass.
            mem.WriteU32(c.At + 12028u, (uint)(c.V1));
            // Only bit 0x40 of this word moves on to step 2; otherwise the step repeats.
            c.V0 = c.V0 & 64u;
            if (c.V0 != 0u) {
                goto L_AdvanceStep;
            }
            goto L_801A9928;
          L_801A97CC:
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, (uint)(c.V0));
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            // lbu           $v0, 0x2A($a0)              |  $v0 = MEM_BU[$a0 + 0x2A]
            c.V0 = (uint)mem.ReadU8(c.A0 + 42u);
            // addiu         $v0, $v0, 0x1               |  $v0 = $v0 + 1
            c.V0 = c.V0 + 1u;
            // sb            $v0, 0x4($a0)               |  dmem[$a0 + 0x4] = $v0
            mem.WriteU8(c.A0 + 4u, (byte)(c.V0));
            // lbu           $v1, 0x4($a0)               |  $v1 = MEM_BU[$a0 + 0x4]
            c.V1 = (uint)mem.ReadU8(c.A0 + 4u);
            // sb            $v0, 0x2A($a0)              |  dmem[$a0 + 0x2A] = $v0
            mem.WriteU8(c.A0 + 42u, (byte)(c.V0));
            // sb            $v0, 0x1E($a0)              |  dmem[$a0 + 0x1E] = $v0
            mem.WriteU8(c.A0 + 30u, (byte)(c.V0));
            // sb            $v0, 0x12($a0)              |  dmem[$a0 + 0x12] = $v0
            mem.WriteU8(c.A0 + 18u, (byte)(c.V0));
            // sb            $v0, 0x6($a0)               |  dmem[$a0 + 0x6] = $v0
            mem.WriteU8(c.A0 + 6u, (byte)(c.V0));
            // sb            $v0, 0x29($a0)              |  dmem[$a0 + 0x29] = $v0
            mem.WriteU8(c.A0 + 41u, (byte)(c.V0));
            // sb            $v0, 0x1D($a0)              |  dmem[$a0 + 0x1D] = $v0
            mem.WriteU8(c.A0 + 29u, (byte)(c.V0));
            // sb            $v0, 0x11($a0)              |  dmem[$a0 + 0x11] = $v0
            mem.WriteU8(c.A0 + 17u, (byte)(c.V0));
            // sb            $v0, 0x5($a0)               |  dmem[$a0 + 0x5] = $v0
            mem.WriteU8(c.A0 + 5u, (byte)(c.V0));
            // sb            $v0, 0x28($a0)              |  dmem[$a0 + 0x28] = $v0
            mem.WriteU8(c.A0 + 40u, (byte)(c.V0));
            // sb            $v0, 0x1C($a0)              |  dmem[$a0 + 0x1C] = $v0
            mem.WriteU8(c.A0 + 28u, (byte)(c.V0));
            // sb            $v0, 0x10($a0)              |  dmem[$a0 + 0x10] = $v0
            mem.WriteU8(c.A0 + 16u, (byte)(c.V0));
            // addiu         $v0, $zero, 0xFF            |  $v0 = 0 + 255
            c.V0 = 255u;
            // V1 is read back as a byte, so 255 + 1 wraps to 0. The step ends only on exactly 255,
            // which is 255 passes when starting from 0. Then +0x32 becomes 4.
            if (c.V1 != c.V0) {
                c.V0 = 4u;
                goto L_801A9928;
            }
            // addiu         $v0, $zero, 0x4             |  $v0 = 0 + 4
            c.V0 = 4u;
            // sh            $v0, 0x32($a0)              |  dmem[$a0 + 0x32] = $v0
            mem.WriteU16(c.A0 + 50u, (ushort)(c.V0));
          L_AdvanceStep:
            // lhu           $v0, 0x2C($s1)              |  $v0 = MEM_H[$s1 + 0x2C]
            c.V0 = mem.ReadU16(c.S1 + 44u);
            // addiu         $v0, $v0, 0x1               |  $v0 = $v0 + 1
            c.V0 = c.V0 + 1u;
            // sh            $v0, 0x2C($s1)              |  dmem[$s1 + 0x2C] = $v0
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            goto L_801A9928;
          L_801A9864:
            c.A1 = 1u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028u, (uint)(c.A1));
            // lw            $v1, 0x64($s1)              |  $v1 = MEM_W[$s1 + 0x64]
            c.V1 = mem.ReadU32(c.S1 + 100u);
            // sll           $v0, $v1, 1                 |  $v0 = $v1 << 1
            c.V0 = c.V1 << 1;
            // addu          $v0, $v0, $v1               |  $v0 = $v0 + $v1
            c.V0 = c.V0 + c.V1;
            // sll           $v0, $v0, 2                 |  $v0 = $v0 << 2
            c.V0 = c.V0 << 2;
            // addu          $v0, $v0, $v1               |  $v0 = $v0 + $v1
            c.V0 = c.V0 + c.V1;
            // sll           $v0, $v0, 2                 |  $v0 = $v0 << 2
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            // addu          $a0, $v0, $v1               |  $a0 = $v0 + $v1
            c.A0 = c.V0 + c.V1;
            c.V0 = (uint)mem.ReadU8(c.A0 + 42u);
            // The byte wraps modulo 256. From 255 it runs 251, 247, and so on down to 7 and then
            // 3, so the 63rd pass ends the step. A start below 4 wraps to 252 or more and keeps
            // falling.
            c.V0 = c.V0 - 4u;
            mem.WriteU8(c.A0 + 4u, (byte)(c.V0));
            c.V1 = (uint)mem.ReadU8(c.A0 + 4u);
            mem.WriteU8(c.A0 + 42u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 30u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 18u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 6u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 41u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 29u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 17u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 5u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 40u, (byte)(c.V0));
            mem.WriteU8(c.A0 + 28u, (byte)(c.V0));
            // Only a stored result of 0 to 4 finishes step 3.
            c.V1 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V1 == 0u) {
                mem.WriteU8(c.A0 + 16u, (byte)(c.V0));
            } else {
                mem.WriteU8(c.A0 + 16u, (byte)(c.V0));
                c.V1 = 2148073472u;
                c.V1 = c.V1 + 29696u;
                c.V0 = mem.ReadU32(c.V1);
                c.At = 2147745792u;
                // Puts back the 1 that step 0 cleared.
                mem.WriteU32(c.At - 14152u, (uint)(c.A1));
                if (c.V0 != 0u) {
                    mem.WriteU32(c.V1, (uint)(c.Zero));
                }
                // lhu           $v1, 0x2C($s1)              |  $v1 = MEM_H[$s1 + 0x2C]
                c.V1 = mem.ReadU16(c.S1 + 44u);
                // addiu         $v0, $zero, 0x9              |  $v0 = 0 + 9
                c.V0 = 9u;
                // These three stores run once, on the same pass that advances past step 3.
                c.At = 2148073472u;
                mem.WriteU32(c.At + 30900u, (uint)(c.Zero));
                c.At = 2147745792u;
                mem.WriteU32(c.At - 14540u, (uint)(c.V0));
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12384u, (uint)(c.Zero));
                // addiu         $v1, $v1, 0x1               |  $v1 = $v1 + 1
                c.V1 = c.V1 + 1u;
                // sh            $v1, 0x2C($s1)              |  dmem[$s1 + 0x2C] = $v1
                mem.WriteU16(c.S1 + 44u, (ushort)(c.V1));
            }
        }
      // Shared epilogue that restores S0 to S2 and RA and releases the 32-byte frame.
      L_801A9928:
        // lw            $ra, 0x1C($sp)              |  $ra = MEM_W[$sp + 0x1C]
        c.RA = mem.ReadU32(c.SP + 28u);
        // lw            $s2, 0x18($sp)              |  $s2 = MEM_W[$sp + 0x18]
        c.S2 = mem.ReadU32(c.SP + 24u);
        // lw            $s1, 0x14($sp)              |  $s1 = MEM_W[$sp + 0x14]
        c.S1 = mem.ReadU32(c.SP + 20u);
        // lw            $s0, 0x10($sp)              |  $s0 = MEM_W[$sp + 0x10]
        c.S0 = mem.ReadU32(c.SP + 16u);
        // addiu         $sp, $sp, 0x20              |  $sp = $sp + 0x20
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// Step routine for a second scripted actor, with the step at +0x2C. Step 0 sets a direction
    /// word, step 1 waits on func_us_801A8FC0 and the position checks, and step 2 waits for bit 8
    /// and then destroys the actor. Other steps return unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801A9944(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // addiu         $sp, $sp, -0x20             |  $sp = $sp + 0xFFFFFFE0
        c.SP = c.SP - 32u;
        // sw            $s0, 0x10($sp)              |  dmem[$sp + 0x10] = $s0
        mem.WriteU32(c.SP + 16u, (uint)(c.S0));
        // daddu         $s0, $a0, $zero             |  $s0 = $a0 + $zero
        c.S0 = c.A0;
        // sw            $ra, 0x18($sp)              |  dmem[$sp + 0x18] = $ra
        mem.WriteU32(c.SP + 24u, (uint)(c.RA));
        // sw            $s1, 0x14($sp)              |  dmem[$sp + 0x14] = $s1
        mem.WriteU32(c.SP + 20u, (uint)(c.S1));
        // lhu           $v1, 0x2C($s0)              |  $v1 = MEM_H[$s0 + 0x2C]
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // addiu         $s1, $zero, 0x1              |  $s1 = 0 + 1
        c.S1 = 1u;
        // S1 holds 1 and is stored as a flag until step 1 reloads it with an address.
        if (c.V1 == c.S1) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L_Exit;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L_Exit;
                }
                goto L_Step2;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 964u;
            c.RA = 2149226916u;
            InitializeEntity_bo6(c, m);
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29696u, (uint)(c.S1));
            mem.WriteU16(c.S0 + 84u, (ushort)(c.Zero));
            // +25306 is +0x2 of the first actor slot.
            c.V0 = 2147942400u;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 25306u);
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14152u, (uint)(0u));
            // Signed thresholds: below 128 there selects a limit of 192 for the halfword at
            // +13274, otherwise 65. Below the limit writes 0x2000 and at or above writes 0x8000.
            // Step 0 leaves the step unchanged.
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13274u);
                c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 8192u;
                    goto L_SetDirection;
                }
                c.V0 = 8192u;
                c.V0 = 32768u;
            } else {
                c.V0 = 2147942400u;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13274u);
                c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 8192u;
                    goto L_SetDirection;
                }
                c.V0 = 8192u;
                c.V0 = 32768u;
            }
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, (uint)(c.V0));
            goto L_Exit;
          L_SetDirection:
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020u, (uint)(c.V0));
            goto L_Exit;
        }
        // The direction word is zeroed first, so it holds a value only on passes that write it
        // below.
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12020u;
        // sw            $zero, 0x0($s1)             |  dmem[$s1 + 0x0] = $zero
        mem.WriteU32(c.S1, (uint)(c.Zero));
        c.RA = 2149227064u;
        func_us_801A8FC0(c, m);
        // A nonzero result only stores 1 at +12028 and keeps the step.
        if (c.V0 != 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            c.V0 = 2147942400u;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 25306u);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            // In these cases the word is written and the step stays: below 192 in the first
            // branch, or 65 or more in the second. Otherwise the step advances. The first branch
            // then writes 0x8000 only when the halfword at +13292 is 0, and the second writes
            // 0x2000 only when it is nonzero.
            if (c.V0 != 0u) {
                c.V0 = 2147942400u;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13274u);
                c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 8192u;
                } else {
                    c.V0 = 8192u;
                    mem.WriteU32(c.S1, (uint)(c.V0));
                    goto L_StepDone;
                }
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13292u);
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    mem.WriteU32(c.S1, (uint)(c.V0));
                }
            } else {
                c.V0 = 2147942400u;
                c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13274u);
                c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 32768u;
                } else {
                    c.V0 = 32768u;
                    mem.WriteU32(c.S1, (uint)(c.V0));
                    goto L_StepDone;
                }
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13292u);
                if (c.V0 == 0u) {
                    c.V0 = 8192u;
                } else {
                    c.V0 = 8192u;
                    mem.WriteU32(c.S1, (uint)(c.V0));
                }
            }
            // lhu           $v0, 0x2C($s0)              |  $v0 = MEM_H[$s0 + 0x2C]
            c.V0 = mem.ReadU16(c.S0 + 44u);
            // addiu         $v0, $v0, 0x1               |  $v0 = $v0 + 1
            c.V0 = c.V0 + 1u;
            // sh            $v0, 0x2C($s0)              |  dmem[$s0 + 0x2C] = $v0
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
          L_StepDone:
            // addiu         $v0, $zero, 0x1              |  $v0 = 0 + 1
            c.V0 = 1u;
        }
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, (uint)(c.V0));
        goto L_Exit;
      L_Step2:
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU32(c.V0 + 4548u);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12020u, (uint)(c.Zero));
        c.At = 2147942400u;
        mem.WriteU32(c.At + 12028u, (uint)(c.S1));
        // andi          $v0, $v0, 0x8               |  $v0 = $v0 & 0x8
        c.V0 = c.V0 & 8u;
        // Bit 8 ends this actor: the word step 0 cleared returns to 1, the +29696 flag is cleared,
        // and the actor destroys itself.
        if (c.V0 != 0u) {
            c.V1 = 2148073472u;
            c.V1 = c.V1 + 29696u;
            c.V0 = mem.ReadU32(c.V1);
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14152u, (uint)(c.S1));
            if (c.V0 != 0u) {
                mem.WriteU32(c.V1, (uint)(c.Zero));
            }
            // daddu         $a0, $s0, $zero             |  $a0 = $s0 + $zero
            c.A0 = c.S0;
            c.RA = 2149227324u;
            DestroyEntity_bo6(c, m);
        }
      L_Exit:
        // lw            $ra, 0x18($sp)              |  $ra = MEM_W[$sp + 0x18]
        c.RA = mem.ReadU32(c.SP + 24u);
        // lw            $s1, 0x14($sp)              |  $s1 = MEM_W[$sp + 0x14]
        c.S1 = mem.ReadU32(c.SP + 20u);
        // lw            $s0, 0x10($sp)              |  $s0 = MEM_W[$sp + 0x10]
        c.S0 = mem.ReadU32(c.SP + 16u);
        // addiu         $sp, $sp, 0x20              |  $sp = $sp + 0x20
        c.SP = c.SP + 32u;
        return;
    }

    /// <summary>
    /// Linear congruential generator on the word at +30904. The shifts give ×257 and then ×65537,
    /// so the new seed is seed × 0x01010101 + 1, wrapping at 32 bits. V0 returns the top 8 bits, 0
    /// to 255. With seed 1 the new seed is 0x01010102 and the result is 1; with seed 0 it is 1 and
    /// the result is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_bo6(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 30904u);
        // sll           $v0, $v1, 8                 |  $v0 = $v1 << 8
        c.V0 = c.V1 << 8;
        // addu          $v0, $v0, $v1               |  $v0 = $v0 + $v1
        c.V0 = c.V0 + c.V1;
        // sll           $v1, $v0, 16                |  $v1 = $v0 << 16
        c.V1 = c.V0 << 16;
        // addu          $v0, $v0, $v1               |  $v0 = $v0 + $v1
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 2148073472u;
        // The full 32-bit value is stored before the shift, so the next call continues from it and
        // not from the returned byte.
        mem.WriteU32(c.At + 30904u, (uint)(c.V0));
        // srl           $v0, $v0, 24                |  $v0 = $v0 >> 24
        c.V0 = c.V0 >> 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_bo6(CpuContext c, IMemory m) {
        // When the widescreen pre-hook returns false, this frame's update is skipped entirely.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_bo6_Impl(c, m);
    }

    /// <summary>
    /// Frame update: counts down the timers, fires the delayed callback, then visits every 188-byte
    /// actor slot. Each slot is culled, counted down, checked for delay and pause, and updated
    /// through its pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_bo6_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // addiu         $sp, $sp, -0x28             |  $sp = $sp + 0xFFFFFFD8
        c.SP = c.SP - 40u;
        // addiu         $a0, $zero, 0x0              |  $a0 = 0 + 0
        c.A0 = 0u;
        c.A2 = 2149384192u;
        c.A2 = c.A2 + 5800u;
        c.A1 = 65535u;
        // sw            $ra, 0x20($sp)              |  dmem[$sp + 0x20] = $ra
        mem.WriteU32(c.SP + 32u, (uint)(c.RA));
        mem.WriteU32(c.SP + 28u, (uint)(c.S1));
        mem.WriteU32(c.SP + 24u, (uint)(c.S0));
        c.V0 = c.A0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            // Shifting i left 16 and then arithmetically right 15 sign-extends i and doubles it,
            // giving the halfword offset.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = mem.ReadU16(c.V1);
            // Zero timers stay at zero. Others drop by one, because adding 0xFFFF to a halfword
            // subtracts one.
            if (c.V0 == 0u) {
                c.V0 = c.A0 + 1u;
            } else {
                c.V0 = c.A0 + 1u;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                mem.WriteU16(c.V1, (ushort)(c.V0));
                c.V0 = c.A0 + 1u;
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The loop covers timer indices 0 to 31.
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        // This countdown word drops by one per frame while it is nonzero. On reaching 0 it calls
        // the function pointer at -14412 with A0 set to the word at +29716. A word already at 0
        // stays 0 and nothing is called.
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 29712u;
        c.V0 = mem.ReadU32(c.V1);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0u) {
                mem.WriteU32(c.V1, (uint)(c.V0));
            } else {
                mem.WriteU32(c.V1, (uint)(c.V0));
                c.A0 = 2148073472u;
                c.A0 = mem.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 2149227560u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
        }
        // S1 walks slot bases and S0 runs 72 bytes ahead. So S0-32 is +0x28 (update pointer),
        // S0-28 is +0x2C (step) and S0-20 is +0x34 (flags). Both move 188 bytes per slot. If the
        // start is already at or past the end, no slot is visited.
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
            c.S0 = c.S1 + 72u;
        } else {
            c.S0 = c.S1 + 72u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.S0 - 32u);
                if (c.V0 != 0u) {
                    c.V0 = (uint)mem.ReadU16(c.S0 - 28u);
                    // A step of 0 skips culling, the countdown, the delay and the pause checks and
                    // goes straight to the update call.
                    if (c.V0 != 0u) {
                        c.A1 = mem.ReadU32(c.S0 - 20u);
                        // Flag bit 31 turns on culling by the halfwords at +0x2 and +0x6. With it
                        // clear, only the bit 25 test below can destroy the actor.
                        if ((int)c.A1 >= 0) {
                            c.V0 = 33554432u;
                        } else {
                            c.V0 = 33554432u;
                            c.V0 = 1073741824u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = (uint)mem.ReadU16(c.S0 - 70u);
                            c.V1 = (uint)mem.ReadU16(c.S0 - 66u);
                            // Bit 30 picks the tight box, otherwise the wide one. Adding the
                            // margin and masking to 16 bits lets one unsigned compare test both
                            // sides. Tight keeps -64..320 on +0x2 and -64..288 on +0x6; wide keeps
                            // -128..384 and -128..352. For example, 0xFFC0 (-64) + 64 gives 0 and
                            // passes, while 0xFFBF gives 0xFFFF and fails.
                            if (c.V0 == 0u) {
                                c.V0 = c.A0 + 64u;
                            } else {
                                c.V0 = c.A0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 64u;
                                    goto L_Destroy;
                                }
                                c.V0 = c.V1 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = 33554432u;
                                    goto L_CheckBelow;
                                }
                                c.V0 = 33554432u;
                                goto L_Destroy;
                            }
                            c.V0 = c.A0 + 128u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 513u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 + 128u;
                                goto L_Destroy;
                            }
                            c.V0 = c.V1 + 128u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 481u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 33554432u;
                                goto L_Destroy;
                            }
                            c.V0 = 33554432u;
                        }
                      // With flag bit 25 set, the actor is destroyed when +0x6 plus the halfword
                      // at +12434 is greater than (halfword at +12456 × 256) + 128, both compared
                      // as signed 16-bit values.
                      L_CheckBelow:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L_Animate;
                        }
                        c.V0 = c.A1 & 15u;
                        c.V0 = (uint)mem.ReadU16(c.S0 - 66u);
                        c.A0 = 2147942400u;
                        c.A0 = (uint)mem.ReadU16(c.A0 + 12434u);
                        c.V1 = 2147942400u;
                        c.V1 = (uint)mem.ReadU16(c.V1 + 12456u);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128u;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L_Animate;
                        }
                        c.V0 = c.A1 & 15u;
                      // A destroyed slot gets no update. S1 advances here and S0 advances after
                      // L_CheckEnd, so the two stay 72 bytes apart.
                      L_Destroy:
                        c.A0 = c.S1;
                        c.RA = 2149227816u;
                        DestroyEntity_bo6(c, m);
                        c.S1 = c.S1 + 188u;
                        goto L_CheckEnd;
                      // The low 4 flag bits count down once per frame. While they are nonzero,
                      // +0x16 gets a halfword from the table indexed by (byte at +0x49) × 2 + flag
                      // bit 0, taken before the decrement, so two entries alternate. Low bits 5
                      // use entry 2n+1 and 4 use 2n. Decrementing the whole word cannot borrow
                      // past the nibble because the nibble is nonzero here.
                      L_Animate:
                        if (c.V0 == 0u) {
                            c.V1 = c.A1 & 1u;
                        } else {
                            c.V1 = c.A1 & 1u;
                            c.V0 = (uint)mem.ReadU8(c.S0 + 1u);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = mem.ReadU32(c.S0 - 20u);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = (uint)mem.ReadU16(c.At + 1768u);
                            c.V1 = c.V1 - 1u;
                            mem.WriteU32(c.S0 - 20u, (uint)(c.V1));
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0u) {
                                mem.WriteU16(c.S0 - 50u, (ushort)(c.V0));
                            } else {
                                // When the count reaches 0, the halfword saved at +0x6A replaces
                                // the table value in +0x16, and +0x6A is cleared.
                                mem.WriteU16(c.S0 - 50u, (ushort)(c.V0));
                                c.V0 = (uint)mem.ReadU16(c.S0 + 34u);
                                mem.WriteU16(c.S0 + 34u, (ushort)(c.Zero));
                                mem.WriteU16(c.S0 - 50u, (ushort)(c.V0));
                            }
                        }
                        // Bit 29 without bit 28 skips the update for any frame the actor is
                        // outside the tight box, but keeps the actor.
                        c.V0 = 536870912u;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = 268435456u;
                        } else {
                            c.V0 = 268435456u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = (uint)mem.ReadU16(c.S0 - 70u);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    goto L_Next;
                                }
                                c.V0 = (uint)mem.ReadU16(c.S0 - 66u);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    goto L_Next;
                                }
                            }
                        }
                        // A nonzero halfword at +0x58 works as a delay. It drops by one, and
                        // unless flag bit 20 is set the update is skipped this frame.
                        c.V0 = (uint)(int)(short)mem.ReadU16(c.S0 + 16u);
                        if (c.V0 == 0u) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1u;
                            mem.WriteU16(c.S0 + 16u, (ushort)(c.V0));
                            c.V0 = 1048576u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                goto L_Next;
                            }
                        }
                        // While the word at +29692 is nonzero, actors with flag 0x2000 or 0x100
                        // still update every frame. Those with only 0x200 update when the low two
                        // bits of the word at -14140 are 0, and all others wait.
                        c.V0 = 2148073472u;
                        c.V0 = mem.ReadU32(c.V0 + 29692u);
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 8448u;
                        } else {
                            c.V0 = c.A1 & 8448u;
                            if (c.V0 != 0u) {
                                c.V0 = c.A1 & 512u;
                            } else {
                                c.V0 = c.A1 & 512u;
                                if (c.V0 == 0u) {
                                    goto L_Next;
                                }
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(c.V0 - 14140u);
                                c.V0 = c.V0 & 3u;
                                if (c.V0 != 0u) {
                                    goto L_Next;
                                }
                            }
                        }
                    }
                    // V0 was overwritten by the checks, so the update pointer is reloaded. The
                    // current slot address is stored at -15432 before the call.
                    c.V0 = mem.ReadU32(c.S0 - 32u);
                    c.At = 2147942400u;
                    mem.WriteU32(c.At - 15432u, (uint)(c.S1));
                    c.A0 = c.S1;
                    c.RA = 2149228104u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // After the update returns, halfword +0x44 and byte +0x48 are cleared.
                    mem.WriteU16(c.S0 - 4u, (ushort)(c.Zero));
                    mem.WriteU8(c.S0, (byte)(c.Zero));
                }
              L_Next:
                c.S1 = c.S1 + 188u;
              L_CheckEnd:
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        // lw            $ra, 0x20($sp)              |  $ra = MEM_W[$sp + 0x20]
        c.RA = mem.ReadU32(c.SP + 32u);
        // lw            $s1, 0x1C($sp)              |  $s1 = MEM_W[$sp + 0x1C]
        c.S1 = mem.ReadU32(c.SP + 28u);
        // lw            $s0, 0x18($sp)              |  $s0 = MEM_W[$sp + 0x18]
        c.S0 = mem.ReadU32(c.SP + 24u);
        // addiu         $sp, $sp, 0x28              |  $sp = $sp + 0x28
        c.SP = c.SP + 40u;
        return;
    }

}
