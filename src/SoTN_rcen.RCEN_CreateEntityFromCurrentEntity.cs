using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rcen {
    // rcen: create a new entity from the current entity
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCEN_CreateEntityFromCurrentEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // Throws InvalidCastException unless the memory passed in is a PSMemory.
        PSMemory mem = (PSMemory)m;

        // addiu      $sp, $sp, -0x20
        c.SP = c.SP - 32u;
        // sw         $s1, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.S1);
        // move       $s1, $a1
        c.S1 = c.A1;
        // sw         $s0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.S0);
        // move       $s0, $a0
        c.S0 = c.A0;
        // sw         $ra, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.RA);
        // move       $a0, $s1
        c.A0 = c.S1;

        // Loads the link value the original jal would have set, so the callee sees the same return
        // address.
        c.RA = 2149198596u;
        // A0 holds the target slot (A1 on entry). The type and handler writes below come after
        // this call, on the slot it has just reset.
        DestroyEntity_rcen(c, m);
        // sh         $s0, 0x26($s1)
        mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
        // andi       $s0, $s0, 0xFFFF
        c.S0 = c.S0 & 65535u;
        // sll        $s0, $s0, 2
        c.S0 = c.S0 << 2;

        // lui        $at, 0x8018
        // addu       $at, $at, $s0
        c.At = 2149056512u;
        // Index into a table of 32-bit handler addresses. Type 3 gives offset 12, so the read is
        // at 0x8018000C + 0x454 = 0x80180460. The mask keeps only the low 16 bits of A0 in the
        // index.
        c.At = c.At + c.S0;

        // lw         $v0, 0x454($at)
        c.V0 = mem.ReadU32(c.At + 1108u);
        // lui        $v1, 0x8007
        // lw         $v1, -0x3C48($v1)
        c.V1 = 2147942400u;
        // V1 holds the entity pointer stored at 0x8006C3B8 (0x80070000 - 0x3C48).
        c.V1 = mem.ReadU32(c.V1 - 15432u);
        // sw         $v0, 0x28($s1)
        mem.WriteU32(c.S1 + 40u, c.V0);

        // lhu        $v0, 0x2($v1)
        // sh         $v0, 0x2($s1)
        c.V0 = mem.ReadU16(c.V1 + 2u);
        // Only the halfwords at +2 and +6 (the position) are copied from the source entity.
        mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
        // lhu        $v0, 0x6($v1)
        // sh         $v0, 0x6($s1)
        c.V0 = mem.ReadU16(c.V1 + 6u);
        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);

        // lw         $ra, 0x18($sp)
        // lw         $s1, 0x14($sp)
        // lw         $s0, 0x10($sp)
        // addiu      $sp, $sp, 0x20
        c.RA = mem.ReadU32(c.SP + 24u);
        // These restores must mirror the save offsets above, or the caller's S0 and S1 come back
        // swapped.
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        }
        // rcen: create a new entity from an entity
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RCEN_CreateEntityFromEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory mem = (PSMemory)m;

        // addiu      $sp, $sp, -0x20
        c.SP = c.SP - 32u;
        // sw         $s2, 0x18($sp)
        mem.WriteU32(c.SP + 24u, c.S2);
        // move       $s2, $a1
        c.S2 = c.A1;
        // sw         $s1, 0x14($sp)
        mem.WriteU32(c.SP + 20u, c.S1);
        // move       $s1, $a2
        c.S1 = c.A2;
        // sw         $s0, 0x10($sp)
        mem.WriteU32(c.SP + 16u, c.S0);
        // move       $s0, $a0
        c.S0 = c.A0;
        // sw         $ra, 0x1C($sp)
        mem.WriteU32(c.SP + 28u, c.RA);
        // move       $a0, $s1
        c.A0 = c.S1;

        // Same link value as the original jal.
        c.RA = 2149198720u;
        DestroyEntity_rcen(c, m);
        // sh         $s0, 0x26($s1)
        mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
        // andi       $s0, $s0, 0xFFFF
        c.S0 = c.S0 & 65535u;
        // sll        $s0, $s0, 2
        c.S0 = c.S0 << 2;

        // lui        $at, 0x8018
        // addu       $at, $at, $s0
        c.At = 2149056512u;
        c.At = c.At + c.S0;

        // lw         $v0, 0x454($at)
        c.V0 = mem.ReadU32(c.At + 1108u);
        // sw         $v0, 0x28($s1)
        mem.WriteU32(c.S1 + 40u, c.V0);

        // lhu        $v0, 0x2($s2)
        // sh         $v0, 0x2($s1)
        c.V0 = mem.ReadU16(c.S2 + 2u);
        // The source entity here is the pointer passed in A1, not the current entity.
        mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
        // lhu        $v0, 0x6($s2)
        // sh         $v0, 0x6($s1)
        c.V0 = mem.ReadU16(c.S2 + 6u);
        mem.WriteU16(c.S1 + 6u, (ushort)c.V0);

        // lw         $ra, 0x1C($sp)
        // lw         $s2, 0x18($sp)
        // lw         $s1, 0x14($sp)
        // lw         $s0, 0x10($sp)
        // addiu      $sp, $sp, 0x20
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        }
        // rcen: check whether the entity in $a0 lies within 16 horizontally and 32 vertically of the reference position; result in $v0
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A2BD4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        PSMemory mem = (PSMemory)m;

        // lui        $v0, 0x8007
        // lhu        $v0, 0x33DA($v0)
        c.V0 = 2147942400u;
        // The difference is wrapped to signed 16 bits. Reference 5 and entity 0xFFFE give 7, not a
        // large value.
        c.V0 = mem.ReadU16(c.V0 + 13274u);
        // lhu        $v1, 0x2($a0)
        c.V1 = mem.ReadU16(c.A0 + 2u);
        // subu       $v0, $v0, $v1
        c.V0 = c.V0 - c.V1;
        // sll        $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra        $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // bgez       $v0
        // subu       $v0, $zero, $v0
        if ((int)c.V0 < 0) {
            // Negating -32768 leaves it at -32768 after sign extension, and that passes the check
            // below.
            c.V0 = 0u - c.V0;
        }

        // sll        $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra        $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // slti       $v0, $v0, 0x11
        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
        // beqz       $v0
        // move       $v0, $zero
        if (c.V0 == 0u) {
            // Returns 0 as soon as the horizontal distance exceeds 16.
            c.V0 = 0u;
            return;
        }
        // This reflects the branch delay slot, which clears V0 on the path that continues as well.
        c.V0 = 0u;

        // lui        $v0, 0x8007
        // lhu        $v0, 0x33DE($v0)
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 13278u);
        // lhu        $v1, 0x6($a0)
        c.V1 = mem.ReadU16(c.A0 + 6u);
        // subu       $v0, $v0, $v1
        c.V0 = c.V0 - c.V1;
        // sll        $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra        $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // bgez       $v0
        // subu       $v0, $zero, $v0
        if ((int)c.V0 < 0) {
            // V0 ends as 1 only when the vertical distance is at most 32.
            c.V0 = 0u - c.V0;
        }

        // sll        $v0, $v0, 16
        c.V0 = c.V0 << 16;
        // sra        $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 >> 16);
        // slti       $v0, $v0, 0x21
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        }
    }
}
