namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo7 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CollectSubweapon(CpuContext cpu, IMemory memory) {
        // 24-byte frame. S0 is callee-saved and keeps the argument across the calls, and RA is
        // stacked because every call overwrites it.
        cpu.SP = cpu.SP - 24;
        memory.WriteU32(cpu.SP + 16, cpu.S0); // sw            $s0, 0x10($sp)
        cpu.S0 = cpu.A0; // or            $s0, $a0, $zero
        cpu.V0 = 2147745792; // lui           $v0, 0x8004
        cpu.V0 = memory.ReadU32(cpu.V0 - 14372); // lw            $v0, -0x3824($v0)
        memory.WriteU32(cpu.SP + 20, cpu.RA); // sw            $ra, 0x14($sp)
        cpu.A0 = 1660; // addiu         $a0, $zero, 0x67c
        cpu.RA = 2149165816;
        Dispatcher.Call(cpu, memory, cpu.V0);
        cpu.V1 = 2148073472; // lui           $v1, 0x8009
        cpu.V1 = cpu.V1 + 31740; // addiu         $v1, $v1, 0x7bfc
        // Only the low 16 bits of the argument index the table, doubled because entries are
        // halfwords; e.g. argument 3 reads 0x80180EDC + 6.
        cpu.S0 = cpu.S0 & 65535; // andi          $s0, $s0, 0xffff
        cpu.S0 = cpu.S0 << 1; // sll           $s0, $s0, 1
        // Read the previous value here, before the store below replaces it; the branch compares
        // the previous value against the new one.
        cpu.A0 = memory.ReadU16(cpu.V1); // lhu           $a0, 0x0($v1)
        cpu.At = 2149056512; // lui           $at, 0x8018
        cpu.At = cpu.At + cpu.S0; // addu          $at, $at, $s0
        cpu.V0 = memory.ReadU16(cpu.At + 3804); // lhu           $v0, 0xedc($at)
        cpu.S0 = 2147942400; // lui           $s0, 0x8007
        cpu.S0 = cpu.S0 + 13272; // addiu         $s0, $s0, 0x33d8
        // The value is a zero-extended halfword stored as a word, so the two bytes after it are
        // zeroed too.
        memory.WriteU32(cpu.V1, cpu.V0); // sw            $v0, 0x0($v1)
        cpu.V1 = cpu.A0 & 65535; // andi          $v1, $a0, 0xffff
        // Equal values set A0 to 1. A different previous value takes its own entry from the table
        // at 0x80180F0C.
        if (cpu.V1 != cpu.V0) {
            cpu.V0 = cpu.V1 << 1; // sll           $v0, $v1, 1
            cpu.At = 2149056512; // lui           $at, 0x8018
            cpu.At = cpu.At + cpu.V0; // addu          $at, $at, $v0
            cpu.A0 = memory.ReadU16(cpu.At + 3852); // lhu           $a0, 0xf0c($at)
            cpu.V1 = 2147942400; // lui           $v1, 0x8007
            cpu.V1 = memory.ReadU32(cpu.V1 - 15432); // lw            $v1, -0x3c48($v1)
            cpu.V0 = 96; // addiu         $v0, $zero, 0x60
        } else {
            cpu.V0 = cpu.V1 << 1; // sll           $v0, $v1, 1
            cpu.A0 = 1; // addiu         $a0, $zero, 0x1
            cpu.V1 = 2147942400; // lui           $v1, 0x8007
            cpu.V1 = memory.ReadU32(cpu.V1 - 15432); // lw            $v1, -0x3c48($v1)
            cpu.V0 = 16; // addiu         $v0, $zero, 0x10
        }
        // A0 is zero only when that entry is zero. This path ends with the call to 0x801992EC on
        // the pointer at 0x8006C3B8; the other path sets up that entity and skips the call.
        if (cpu.A0 == 0) {
            memory.WriteU8(cpu.V1 + 109, (byte)cpu.V0); // sb            $v0, 0x6d($v1)
            cpu.A0 = 2147942400; // lui           $a0, 0x8007
            cpu.A0 = memory.ReadU32(cpu.A0 - 15432); // lw            $a0, -0x3c48($a0)
            cpu.RA = 2149166044;
            Dispatcher.Call(cpu, memory, 2149159660);
        } else {
            memory.WriteU8(cpu.V1 + 109, (byte)cpu.V0); // sb            $v0, 0x6d($v1)
            cpu.V1 = 2147942400; // lui           $v1, 0x8007
            cpu.V1 = memory.ReadU32(cpu.V1 - 15432); // lw            $v1, -0x3c48($v1)
            memory.WriteU16(cpu.V1 + 48, (ushort)cpu.A0); // sh            $a0, 0x30($v1)
            cpu.V0 = memory.ReadU16(cpu.S0 + 6); // lhu           $v0, 0x6($s0)
            cpu.A0 = 7; // addiu         $a0, $zero, 0x7
            // Copies the halfword at 0x800733DE plus 12 into the entity; e.g. 100 becomes 112.
            cpu.V0 = cpu.V0 + 12; // addiu         $v0, $v0, 0xc
            memory.WriteU16(cpu.V1 + 6, (ushort)cpu.V0); // sh            $v0, 0x6($v1)
            cpu.RA = 2149165960;
            func_80199F2C(cpu, memory);
            cpu.V0 = 4294770688; // lui           $v0, 0xfffd
            cpu.A0 = 2147942400; // lui           $a0, 0x8007
            cpu.A0 = memory.ReadU32(cpu.A0 - 15432); // lw            $a0, -0x3c48($a0)
            cpu.V0 = cpu.V0 | 32768; // ori           $v0, $v0, 0x8000
            // 0xFFFD8000 is -163840 as a signed word.
            memory.WriteU32(cpu.A0 + 12, cpu.V0); // sw            $v0, 0xc($a0)
            cpu.V0 = 5; // addiu         $v0, $zero, 0x5
            memory.WriteU16(cpu.A0 + 86, (ushort)0); // sh            $zero, 0x56($a0)
            memory.WriteU16(cpu.A0 + 138, (ushort)cpu.V0); // sh            $v0, 0x8a($a0)
            cpu.V1 = memory.ReadU16(cpu.S0 + 20); // lhu           $v1, 0x14($s0)
            cpu.V0 = 1; // addiu         $v0, $zero, 0x1
            // The halfword at 0x800733EC picks the sign of the word at entity+8: 1 gives +131072
            // (0x20000), anything else gives -131072 (0xFFFE0000).
            if (cpu.V1 == cpu.V0) {
                cpu.V0 = 4294836224; // lui           $v0, 0xfffe
                cpu.V0 = 131072; // lui           $v0, 0x2
                memory.WriteU32(cpu.A0 + 8, cpu.V0); // sw            $v0, 0x8($a0)
            } else {
                cpu.V0 = 4294836224; // lui           $v0, 0xfffe
                memory.WriteU32(cpu.A0 + 8, cpu.V0); // sw            $v0, 0x8($a0)
            }
        }
        cpu.RA = memory.ReadU32(cpu.SP + 20); // lw            $ra, 0x14($sp)
        cpu.S0 = memory.ReadU32(cpu.SP + 16); // lw            $s0, 0x10($sp)
        cpu.SP = cpu.SP + 24; // addiu         $sp, $sp, 0x18
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CollectHeartVessel(CpuContext cpu, IMemory memory) {
        cpu.V0 = 2147745792; // lui           $v0, 0x8004
        cpu.V0 = memory.ReadU32(cpu.V0 - 13920); // lw            $v0, -0x3660($v0)
        // The frame is opened before the branch and both branches save RA in the same slot, so the
        // shared tail can restore it.
        cpu.SP = cpu.SP - 24; // addiu         $sp, $sp, 0xffe8
        // The word at 0x8003C9A0 picks the path: zero calls the pointer at 0x8003C848 with 5 and
        // 0x4000, nonzero adds to the count at 0x80097BA8.
        if (cpu.V0 == 0) {
            memory.WriteU32(cpu.SP + 16, cpu.RA); // sw            $ra, 0x10($sp)
            cpu.V0 = 2147745792; // lui           $v0, 0x8004
            cpu.V0 = memory.ReadU32(cpu.V0 - 14372); // lw            $v0, -0x3824($v0)
            cpu.A0 = 1658; // addiu         $a0, $zero, 0x67a
            cpu.RA = 2149166172;
            Dispatcher.Call(cpu, memory, cpu.V0);
            cpu.A0 = 5; // addiu         $a0, $zero, 0x5
            cpu.V0 = 2147745792; // lui           $v0, 0x8004
            cpu.V0 = memory.ReadU32(cpu.V0 - 14264); // lw            $v0, -0x37b8($v0)
            cpu.A1 = 16384;
            cpu.RA = 2149166196;
            Dispatcher.Call(cpu, memory, cpu.V0);
        } else {
            memory.WriteU32(cpu.SP + 16, cpu.RA); // sw            $ra, 0x10($sp)
            cpu.V0 = 2147745792; // lui           $v0, 0x8004
            cpu.V0 = memory.ReadU32(cpu.V0 - 14372); // lw            $v0, -0x3824($v0)
            cpu.A0 = 1658; // addiu         $a0, $zero, 0x67a
            cpu.RA = 2149166104;
            Dispatcher.Call(cpu, memory, cpu.V0);
            cpu.V1 = 2148073472; // lui           $v1, 0x8009
            cpu.V1 = cpu.V1 + 31656; // addiu         $v1, $v1, 0x7ba8
            cpu.V0 = memory.ReadU32(cpu.V1); // lw            $v0, 0x0($v1)
            cpu.A0 = 2148073472; // lui           $a0, 0x8009
            cpu.A0 = memory.ReadU32(cpu.A0 + 31660); // lw            $a0, 0x7bac($a0)
            // Adds 30, then clamps to the word at 0x80097BAC with a signed compare; e.g. 80 with
            // maximum 100 stores 110, then 100. A count already above the maximum is also brought
            // down to it.
            cpu.V0 = cpu.V0 + 30; // addiu         $v0, $v0, 0x1e
            memory.WriteU32(cpu.V1, cpu.V0); // sw            $v0, 0x0($v1)
            cpu.V0 = (uint)((int)cpu.A0 < (int)cpu.V0 ? 1 : 0); // slt           $v0, $a0, $v0
            if (cpu.V0 != 0) {
                memory.WriteU32(cpu.V1, cpu.A0); // sw            $a0, 0x0($v1)
            }
        }
        cpu.A0 = 2147942400; // lui           $a0, 0x8007
        cpu.A0 = memory.ReadU32(cpu.A0 - 15432); // lw            $a0, -0x3c48($a0)
        cpu.RA = 2149166212;
        Dispatcher.Call(cpu, memory, 2149159660);
        cpu.RA = memory.ReadU32(cpu.SP + 16); // lw            $ra, 0x10($sp)
        cpu.SP = cpu.SP + 24; // addiu         $sp, $sp, 0x18
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_CollectLifeVessel(CpuContext cpu, IMemory memory) {
        cpu.SP = cpu.SP - 24; // addiu         $sp, $sp, 0xffe8
        cpu.V0 = 2147745792; // lui           $v0, 0x8004
        cpu.V0 = memory.ReadU32(cpu.V0 - 14372); // lw            $v0, -0x3824($v0)
        memory.WriteU32(cpu.SP + 16, cpu.RA); // sw            $ra, 0x10($sp)
        cpu.A0 = 1658; // addiu         $a0, $zero, 0x67a
        cpu.RA = 2149166252;
        Dispatcher.Call(cpu, memory, cpu.V0);
        cpu.A0 = 5; // addiu         $a0, $zero, 0x5
        cpu.V0 = 2147745792; // lui           $v0, 0x8004
        cpu.V0 = memory.ReadU32(cpu.V0 - 14264); // lw            $v0, -0x37b8($v0)
        // Same as the zero path of the heart vessel routine, but with 0x8000 instead of 0x4000 as
        // the second argument.
        cpu.A1 = 32768;
        cpu.RA = 2149166276;
        Dispatcher.Call(cpu, memory, cpu.V0);
        cpu.A0 = 2147942400; // lui           $a0, 0x8007
        cpu.A0 = memory.ReadU32(cpu.A0 - 15432); // lw            $a0, -0x3c48($a0)
        cpu.RA = 2149166292;
        Dispatcher.Call(cpu, memory, 2149159660);
        cpu.RA = memory.ReadU32(cpu.SP + 16); // lw            $ra, 0x10($sp)
        cpu.SP = cpu.SP + 24; // addiu         $sp, $sp, 0x18
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019ACE4(CpuContext cpu, IMemory memory) {
        cpu.A0 = 2147942400; // lui           $a0, 0x8007
        cpu.A0 = memory.ReadU32(cpu.A0 - 15432); // lw            $a0, -0x3c48($a0)
        cpu.SP = cpu.SP - 24; // addiu         $sp, $sp, 0xffe8
        // RA is stacked because the call to 0x801992EC overwrites it.
        memory.WriteU32(cpu.SP + 16, cpu.RA); // sw            $ra, 0x10($sp)
        cpu.RA = 2149166332;
        Dispatcher.Call(cpu, memory, 2149159660);
        cpu.RA = memory.ReadU32(cpu.SP + 16); // lw            $ra, 0x10($sp)
        cpu.SP = cpu.SP + 24; // addiu         $sp, $sp, 0x18
    }
}
