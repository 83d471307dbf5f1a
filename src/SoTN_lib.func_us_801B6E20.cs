using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib {

    /// <summary>
    /// Walks 14 entries starting at twice the halfword at A1+0x82 and calls func_us_801B1064 for
    /// each filled one. S0 to S2 and RA are saved and restored around the 0x28-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B6E20(CpuContext c, IMemory m) {
        // Throws InvalidCastException unless m is a PSMemory.
        var ram = (PSMemory)m;
        // addiu $sp, $sp, -0x28
        c.SP = unchecked(c.SP + 0xFFFFFFD8u);
        // sw          $s2, 0x20($sp)
        ram.WriteU32((uint)unchecked(c.SP + 32u), c.S2);
        // addiu       $s2, $zero, 0x4
        c.S2 = 4u;
        // sw          $ra, 0x24($sp)
        ram.WriteU32((uint)unchecked(c.SP + 36u), c.RA);
        // sw          $s1, 0x1C($sp)
        ram.WriteU32((uint)unchecked(c.SP + 28u), c.S1);
        // sw          $s0, 0x18($sp)
        ram.WriteU32((uint)unchecked(c.SP + 24u), c.S0);
        // lhu         $v0, 0x82($a1)
        c.V0 = ram.ReadU16((uint)unchecked(c.A1 + 130u));
        // addu        $s1, $zero, $zero
        c.S1 = 0u;
        // sll         $s0, $v0, 0x1
        c.S0 = unchecked(c.V0 << 1);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A1 is set to 120 on both paths, and even slots then override it to 0 and add 12 to
            // S2. Slots therefore pair up: slots 0 and 1 get S2 = 16, slots 2 and 3 get 28, and
            // slots 12 and 13 get 88.
            c.V0 = unchecked(c.S1 & 1u);
            if (c.V0 != 0u) {
                // addiu       $a1, $zero, 0x78
                c.A1 = 120u;
            } else {
                // addiu       $a1, $zero, 0x78
                c.A1 = 120u;
                // addu        $a1, $zero, $zero
                c.A1 = 0u;
                // addiu       $s2, $s2, 0xC
                c.S2 = unchecked(c.S2 + 12u);
            }
            // andi        $v1, $s0, 0xFFFF
            c.V1 = unchecked(c.S0 & 65535u);
            // sll         $v0, $v1, 1
            c.V0 = unchecked(c.V1 << 1);
            // lui         $at, 0x8018
            c.At = 2149056512u;
            // addu        $at, $at, $v0
            c.At = unchecked(c.At + c.V0);
            // Entries are halfwords, so index 5 reads 0x80180000 + 3728 + 10. 0xFFFF marks an
            // empty slot and skips the call, but S2 has already advanced by then.
            c.A2 = ram.ReadU16((uint)unchecked(c.At + 3728u));
            c.V0 = 65535u;
            if (c.A2 == c.V0) {
                // srl         $v0, $v1, 3
                c.V0 = c.V1 >> 3;
            } else {
                // srl         $v0, $v1, 3
                c.V0 = c.V1 >> 3;
                // lui         $at, 0x8004
                c.At = 2147745792u;
                // addu        $at, $at, $v0
                c.At = unchecked(c.At + c.V0);
                // lbu         $v0, -0x4084($at)
                c.V0 = ram.ReadU8((uint)unchecked(c.At + 0xFFFFBF7Cu));
                // andi        $v1, $s0, 0x7
                c.V1 = unchecked(c.S0 & 7u);
                // This tests bit (index & 7) of byte (index >> 3); for index 11 that is bit 3 of
                // byte 1. The byte is 0 to 255, so the signed shift gives the same result as an
                // unsigned one.
                c.V0 = unchecked((uint)((int)c.V0 >> ((int)c.V1 & 31)));
                c.V0 = unchecked(c.V0 & 1u);
                if (c.V0 == 0u) {
                    // 406 is overwritten at once; only 401 is stored at SP+16 on this path.
                    c.V0 = 406u;
                    // addiu       $v0, $zero, 0x191
                    c.V0 = 401u;
                    // sw          $v0, 0x10($sp)
                    ram.WriteU32((uint)unchecked(c.SP + 16u), c.V0);
                    // sll         $a2, $s2, 16
                    c.A2 = unchecked(c.S2 << 16);
                    // sra         $a2, $a2, 16
                    c.A2 = unchecked((uint)((int)c.A2 >> 16));
                    // lui         $a3, 0x8018
                    c.A3 = 2149056512u;
                    // addiu       $a3, $a3, 0x180C
                    c.A3 = unchecked(c.A3 + 0x180Cu);
                } else {
                    // addiu       $v0, $zero, 0x196
                    c.V0 = 406u;
                    // sw          $v0, 0x10($sp)
                    ram.WriteU32((uint)unchecked(c.SP + 16u), c.V0);
                    // sll         $v0, $a2, 0x2
                    c.V0 = unchecked(c.A2 << 2);
                    // A2*5 shifted left by 3 gives A2*40, a 40-byte stride; entry 3 starts 120
                    // bytes past the pointer read from 0x8003C808.
                    c.V0 = unchecked(c.V0 + c.A2);
                    // sll         $v0, $v0, 0x3
                    c.V0 = unchecked(c.V0 << 3);
                    // lui         $v1, 0x8004
                    c.V1 = 2147745792u;
                    // lw          $v1, -0x37F8($v1)
                    c.V1 = ram.ReadU32((uint)unchecked(c.V1 + 0xFFFFC808u));
                    // sll         $a2, $s2, 16
                    c.A2 = unchecked(c.S2 << 16);
                    // addu        $v0, $v0, $v1
                    c.V0 = unchecked(c.V0 + c.V1);
                    // lw          $a3, 0x0($v0)
                    c.A3 = ram.ReadU32((uint)unchecked(c.V0 + 0u));
                    // sra         $a2, $a2, 16
                    c.A2 = unchecked((uint)((int)c.A2 >> 16));
                }
                // jal         func_us_801B1064
                c.RA = 2149281508u;
                func_us_801B1064(c, m);
                // addu        $a0, $zero, $v0
                c.A0 = c.V0;
            }
            // addiu       $s1, $s1, 0x1
            c.S1 = unchecked(c.S1 + 1u);
            // slti        $v0, $s1, 0xE
            c.V0 = unchecked((uint)((int)c.S1 < (int)(14) ? 1 : 0));
            if (c.V0 == 0u) {
                break;
            }
            // addiu       $s0, $s0, 0x1
            c.S0 = unchecked(c.S0 + 1u);
        }
        // addiu       $s0, $s0, 0x1
        c.S0 = unchecked(c.S0 + 1u);
        // A0 holds only the last call's result. If no entry was filled, A0 still has its value
        // from entry. A zero result skips the walk.
        if (c.A0 == 0u) {
            // addiu       $v0, $zero, 0x8
            c.V0 = 8u;
        } else {
            // addiu       $v0, $zero, 0x8
            c.V0 = 8u;
            // Follows the link word at offset 0 and stops only at a zero link.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // sh          $v0, 0x32($a0)
                ram.WriteU16((uint)unchecked(c.A0 + 50u), (ushort)c.V0);
                // lw          $a0, 0x0($a0)
                c.A0 = ram.ReadU32((uint)unchecked(c.A0 + 0u));
            } while (c.A0 != 0u);
        }
        // lw          $ra, 0x24($sp)
        c.RA = ram.ReadU32((uint)unchecked(c.SP + 36u));
        // lw          $s2, 0x20($sp)
        c.S2 = ram.ReadU32((uint)unchecked(c.SP + 32u));
        // lw          $s1, 0x1C($sp)
        c.S1 = ram.ReadU32((uint)unchecked(c.SP + 28u));
        // lw          $s0, 0x18($sp)
        c.S0 = ram.ReadU32((uint)unchecked(c.SP + 24u));
        // addiu       $sp, $sp, 0x28
        c.SP = unchecked(c.SP + 40u);
    }
}
