using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

using static ZalriVel.Runtime.Dispatch.Dispatcher;
using Memory = ZalriVel.Runtime.Memory.PSMemory;

/// <summary>
/// Each method follows the MIPS calling convention: arguments arrive in A0–A2, the result leaves in
/// V0, and S0–S2 and RA are saved in a 32-byte stack frame before a call.
/// </summary>
public static partial class SoTN_rbo2 {
    /// <summary>
    /// <code>
    /// jal           func_801A4E98
    /// </code>
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CreateEntityFromCurrentEntity(CpuContext c, IMemory m) {
        // This cast throws InvalidCastException unless the IMemory passed in is a PSMemory.
        Memory mem = (Memory)m;
        // addiu         $sp, $sp, -0x20
        c.SP = unchecked(c.SP - 32u);
        // sw            $s1, 0x14($sp)
        mem.WriteU32(unchecked(c.SP + 20u), c.S1);
        // addu          $s1, $a1, $zero
        c.S1 = c.A1;
        // sw            $s0, 0x10($sp)
        mem.WriteU32(unchecked(c.SP + 16u), c.S0);
        // addu          $s0, $a0, $zero
        c.S0 = c.A0;
        // sw            $ra, 0x18($sp)
        mem.WriteU32(unchecked(c.SP + 24u), c.RA);
        // addu          $a0, $s1, $zero
        c.A0 = c.S1;
        // jal           func_801A4E98
        c.RA = 2149204248u;
        // A0 and A1 were copied into S0 and S1 because the callee may change argument registers
        // but must preserve S registers. RA holds the console address after the delay slot, so the
        // callee's jr returns here.
        Call(c, m, 2149207704u);

        // sh            $s0, 0x26($s1)
        mem.WriteU16(unchecked(c.S1 + 38u), (ushort)(c.S0));
        // andi          $s0, $s0, 0xFFFF
        c.S0 = c.S0 & 65535u;
        // sll           $s0, $s0, 2
        c.S0 = c.S0 << 2;
        // lui           $at, 0x8018
        c.At = 2149056512u;
        // addu          $at, $at, $s0
        c.At = unchecked(c.At + c.S0);
        // lw            $v0, 0x394($at)
        c.V0 = mem.ReadU32(unchecked(c.At + 916u));
        // lui           $v1, 0x8007
        c.V1 = 2147942400u;
        // lw            $v1, -0x3C48($v1)
        c.V1 = mem.ReadU32(unchecked(c.V1 - 15432u));
        // sw            $v0, 0x28($s1)
        mem.WriteU32(unchecked(c.S1 + 40u), c.V0);
        // lhu           $v0, 0x2($v1)
        c.V0 = mem.ReadU16(unchecked(c.V1 + 2u));
        // sh            $v0, 0x2($s1)
        mem.WriteU16(unchecked(c.S1 + 2u), (ushort)(c.V0));
        // lhu           $v0, 0x6($v1)
        c.V0 = mem.ReadU16(unchecked(c.V1 + 6u));
        // sh            $v0, 0x6($s1)
        mem.WriteU16(unchecked(c.S1 + 6u), (ushort)(c.V0));
        // lw            $ra, 0x18($sp)
        c.RA = mem.ReadU32(unchecked(c.SP + 24u));
        // lw            $s1, 0x14($sp)
        c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
        // lw            $s0, 0x10($sp)
        c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
        // jr            $ra
        // addiu         $sp, $sp, 0x20
        c.SP = unchecked(c.SP + 32u);
        return;
    }

    /// <summary>
    /// <code>
    /// jal           func_801A4E98
    /// </code>
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CreateEntityFromEntity(CpuContext c, IMemory m) {
        // A0 is the id, A1 is the entity whose position is copied, and A2 is the new entity. The
        // frame is still 32 bytes, with RA at offset 28 above the saved S2.
        Memory mem = (Memory)m;
        // addiu         $sp, $sp, -0x20
        c.SP = unchecked(c.SP - 32u);
        // sw            $s2, 0x18($sp)
        mem.WriteU32(unchecked(c.SP + 24u), c.S2);
        // addu          $s2, $a1, $zero
        c.S2 = c.A1;
        // sw            $s1, 0x14($sp)
        mem.WriteU32(unchecked(c.SP + 20u), c.S1);
        // addu          $s1, $a2, $zero
        c.S1 = c.A2;
        // sw            $s0, 0x10($sp)
        mem.WriteU32(unchecked(c.SP + 16u), c.S0);
        // addu          $s0, $a0, $zero
        c.S0 = c.A0;
        // sw            $ra, 0x1C($sp)
        mem.WriteU32(unchecked(c.SP + 28u), c.RA);
        // addu          $a0, $s1, $zero
        c.A0 = c.S1;
        // jal           func_801A4E98
        c.RA = 2149204372u;
        // Target 0x801A4E98 is the same callee as in RBO2_CreateEntityFromCurrentEntity. Only the
        // position source differs.
        Call(c, m, 2149207704u);

        // sh            $s0, 0x26($s1)
        mem.WriteU16(unchecked(c.S1 + 38u), (ushort)(c.S0));
        // andi          $s0, $s0, 0xFFFF
        c.S0 = c.S0 & 65535u;
        // sll           $s0, $s0, 2
        c.S0 = c.S0 << 2;
        // lui           $at, 0x8018
        c.At = 2149056512u;
        // addu          $at, $at, $s0
        c.At = unchecked(c.At + c.S0);
        // lw            $v0, 0x394($at)
        c.V0 = mem.ReadU32(unchecked(c.At + 916u));
        // sw            $v0, 0x28($s1)
        mem.WriteU32(unchecked(c.S1 + 40u), c.V0);
        // lhu           $v0, 0x2($s2)
        c.V0 = mem.ReadU16(unchecked(c.S2 + 2u));
        // sh            $v0, 0x2($s1)
        mem.WriteU16(unchecked(c.S1 + 2u), (ushort)(c.V0));
        // lhu           $v0, 0x6($s2)
        c.V0 = mem.ReadU16(unchecked(c.S2 + 6u));
        // sh            $v0, 0x6($s1)
        mem.WriteU16(unchecked(c.S1 + 6u), (ushort)(c.V0));
        // lw            $ra, 0x1C($sp)
        c.RA = mem.ReadU32(unchecked(c.SP + 28u));
        // lw            $s2, 0x18($sp)
        c.S2 = mem.ReadU32(unchecked(c.SP + 24u));
        // lw            $s1, 0x14($sp)
        c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
        // lw            $s0, 0x10($sp)
        c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
        // jr            $ra
        // addiu         $sp, $sp, 0x20
        c.SP = unchecked(c.SP + 32u);
        // The SP restore comes from jr's delay slot, so it runs after the register reloads.
        return;
    }

    /// <summary>
    /// A0 points to an entity. V0 is set to 1 only if the X difference at +2 is 16 or less and the
    /// Y difference at +6 is 32 or less. Otherwise V0 is 0. The differences wrap at 16 bits, so
    /// 0x0005 - 0xFFFE gives 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A41E8(CpuContext c, IMemory m) {
        Memory mem = (Memory)m;
        // lui           $v0, 0x8007
        c.V0 = 2147942400u;
        // lhu           $v0, 0x33DA($v0)
        c.V0 = mem.ReadU16(unchecked(c.V0 + 13274u));
        // lhu           $v1, 0x2($a0)
        c.V1 = mem.ReadU16(unchecked(c.A0 + 2u));
        // subu          $v0, $v0, $v1
        c.V0 = unchecked(c.V0 - c.V1);
        // sll           $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra           $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) >> 16);
        // bgez          $v0, .L801A4228
        if (unchecked((int)(c.V0) < 0)) {
            // subu          $v0, $zero, $v0
            c.V0 = unchecked(0u - c.V0);
        }
        // sll           $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra           $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) >> 16);
        // slti          $v0, $v0, 0x11
        c.V0 = (uint)((int)(c.V0) < 17 ? 1 : 0);
        // beql          $v0, $zero, .L801A429C
        if (c.V0 == 0u) {
            // A branch-likely delay slot runs only on the taken path, so the zero result is set
            // here.
            c.V0 = 0u;
            // When X fails, Y is never read.
            return;
        }
        // addu          $v0, $zero, $zero
        c.V0 = 0u;
        // lui           $v0, 0x8007
        c.V0 = 2147942400u;
        // lhu           $v0, 0x33DE($v0)
        c.V0 = mem.ReadU16(unchecked(c.V0 + 13278u));
        // lhu           $v1, 0x6($a0)
        c.V1 = mem.ReadU16(unchecked(c.A0 + 6u));
        // subu          $v0, $v0, $v1
        c.V0 = unchecked(c.V0 - c.V1);
        // sll           $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra           $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) >> 16);
        // bgez          $v0, .L801A426C
        if (unchecked((int)(c.V0) < 0)) {
            // subu          $v0, $zero, $v0
            c.V0 = unchecked(0u - c.V0);
        }
        // sll           $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra           $v0, $v0, 16
        c.V0 = (uint)((int)(c.V0) >> 16);
        // slti          $v0, $v0, 0x21
        c.V0 = (uint)((int)(c.V0) < 33 ? 1 : 0);
    }
}
