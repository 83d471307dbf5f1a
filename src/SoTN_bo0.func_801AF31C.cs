using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_bo0 {
        /// <summary>
        /// Steps an entity through two states. Step 0 places it, takes a 52-byte record by index
        /// and starts it moving. Step 1 accelerates it, lengthens +170 and stretches the record.
        /// The entity is removed when no record is free or when |+2| exceeds 640.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AF31C(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is not a PSMemory.
            PSMemory memory = (PSMemory)m;
            var destroy = false;
            // 24-byte frame: S0 at +16 and RA at +20, restored in reverse at the end. S0 carries
            // the entity across every call.
            c.SP = c.SP - 24u;
            // sw         $s0, $0010($sp)
            memory.WriteU32(c.SP + 16u, c.S0);
            // or         $s0, $a0, $zero
            c.S0 = c.A0;
            // sw         $ra, $0014($sp)
            memory.WriteU32(c.SP + 20u, c.RA);
            // lhu        $v1, $002c($s0)
            c.V1 = memory.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                // addiu      $v0, $zero, $0001
                c.V0 = 1u; // 1
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1788u;
                // RA is set to the value a jal from here would leave, so callees that save and
                // restore RA see the expected return address.
                c.RA = 2149249884u;
                BO0_InitializeEntity(c, m);
                // lhu        $v0, $0014($s0)
                c.V0 = memory.ReadU16(c.S0 + 20u);
                // The start is offset 28 to one side, chosen by +20, and 12 up on +6.
                if (c.V0 != 0u) {
                    // lhu        $v0, $0002($s0)
                    c.V0 = memory.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 28u;
                } else {
                    // lhu        $v0, $0002($s0)
                    c.V0 = memory.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 28u;
                }
                // sh         $v0, $0002($s0)
                memory.WriteU16(c.S0 + 2u, (ushort)c.V0);
                // lhu        $v0, $0006($s0)
                c.V0 = memory.ReadU16(c.S0 + 6u);
                // addiu      $a0, $zero, $0004
                c.A0 = 4u; // 4
                // addiu      $v0, $v0, $fff4
                c.V0 = c.V0 - 12u;
                // sh         $v0, $0006($s0)
                memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
                // Calls through a function pointer held in a global word, with A0 = 4 and A1 = 1.
                // Only the low 16 bits of the result are used, sign-extended, as an index.
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14408u);
                // addiu      $a1, $zero, $0001
                c.A1 = 1u; // 1
                c.RA = 2149249964u;
                Dispatcher.Call(c, m, c.V0);
                // sll        $v0, $v0, $10
                c.V0 = c.V0 << 16;
                // sra        $a0, $v0, $10
                c.A0 = (uint)((int)c.V0 >> 16);
                // addiu      $v0, $zero, $ffff
                c.V0 = uint.MaxValue; // -1
                // A result of -1 means no record was handed out. The entity is then removed at
                // once, and +100 and +124 are never written.
                if (c.A0 == c.V0) {
                    // sll        $v0, $a0, $1
                    c.V0 = c.A0 << 1;
                    destroy = true;
                } else {
                    // sll        $v0, $a0, $1
                    c.V0 = c.A0 << 1;
                    // addu       $v0, $v0, $a0
                    c.V0 = c.V0 + c.A0;
                    // sll        $v0, $v0, $2
                    c.V0 = c.V0 << 2;
                    // addu       $v0, $v0, $a0
                    c.V0 = c.V0 + c.A0;
                    // sll        $v0, $v0, $2
                    c.V0 = c.V0 << 2;
                    // The record address is base plus 52 times the index. The shifts and adds
                    // build 3, 12, 13 and then 52 times A0, so index 3 lands 156 bytes in. The
                    // index goes to +100 and the address to +124, which step 1 reads back. Every
                    // corner is filled with the entity's own position, so the record starts with
                    // zero width until step 1 stretches it. Bit 0x800000 is also set in +52.
                    c.V1 = 2148007936u;
                    // addiu      $v1, $v1, $6fec
                    c.V1 = c.V1 + 28652u;
                    // addu       $a1, $v0, $v1
                    c.A1 = c.V0 + c.V1;
                    // lw         $v0, $0034($s0)
                    c.V0 = memory.ReadU32(c.S0 + 52u);
                    // lui        $v1, $0080
                    c.V1 = 8388608u;
                    // sw         $a0, $0064($s0)
                    memory.WriteU32(c.S0 + 100u, c.A0);
                    // sw         $a1, $007c($s0)
                    memory.WriteU32(c.S0 + 124u, c.A1);
                    // or         $v0, $v0, $v1
                    c.V0 = c.V0 | c.V1;
                    // sw         $v0, $0034($s0)
                    memory.WriteU32(c.S0 + 52u, c.V0);
                    // addiu      $v0, $zero, $0012
                    c.V0 = 18u; // 18
                    // sh         $v0, $001a($a1)
                    memory.WriteU16(c.A1 + 26u, (ushort)c.V0);
                    // addiu      $v0, $zero, $0212
                    c.V0 = 530u; // 530
                    // addiu      $v1, $zero, $00a0
                    c.V1 = 160u; // 160
                    // sh         $v0, $000e($a1)
                    memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
                    // addiu      $v0, $zero, $00d0
                    c.V0 = 208u; // 208
                    // sb         $v0, $0030($a1)
                    memory.WriteU8(c.A1 + 48u, (byte)c.V0);
                    // sb         $v0, $0018($a1)
                    memory.WriteU8(c.A1 + 24u, (byte)c.V0);
                    // addiu      $v0, $zero, $0010
                    c.V0 = 16u; // 16
                    // sb         $v1, $0024($a1)
                    memory.WriteU8(c.A1 + 36u, (byte)c.V1);
                    // sb         $v1, $000c($a1)
                    memory.WriteU8(c.A1 + 12u, (byte)c.V1);
                    // sb         $zero, $0019($a1)
                    memory.WriteU8(c.A1 + 25u, (byte)0);
                    // sb         $zero, $000d($a1)
                    memory.WriteU8(c.A1 + 13u, (byte)0);
                    // sb         $v0, $0031($a1)
                    memory.WriteU8(c.A1 + 49u, (byte)c.V0);
                    // sb         $v0, $0025($a1)
                    memory.WriteU8(c.A1 + 37u, (byte)c.V0);
                    // lhu        $v0, $0002($s0)
                    c.V0 = memory.ReadU16(c.S0 + 2u);
                    // sh         $v0, $0020($a1)
                    memory.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    // sh         $v0, $0008($a1)
                    memory.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    // sh         $v0, $002c($a1)
                    memory.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    // sh         $v0, $0014($a1)
                    memory.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    // lhu        $v0, $0006($s0)
                    c.V0 = memory.ReadU16(c.S0 + 6u);
                    // sb         $zero, $0006($a1)
                    memory.WriteU8(c.A1 + 6u, (byte)0);
                    // sb         $zero, $0005($a1)
                    memory.WriteU8(c.A1 + 5u, (byte)0);
                    // sb         $zero, $0004($a1)
                    memory.WriteU8(c.A1 + 4u, (byte)0);
                    // sb         $v1, $0012($a1)
                    memory.WriteU8(c.A1 + 18u, (byte)c.V1);
                    // sb         $v1, $0011($a1)
                    memory.WriteU8(c.A1 + 17u, (byte)c.V1);
                    // sb         $v1, $0010($a1)
                    memory.WriteU8(c.A1 + 16u, (byte)c.V1);
                    // lw         $v1, $0004($a1)
                    c.V1 = memory.ReadU32(c.A1 + 4u);
                    // lw         $a0, $0010($a1)
                    c.A0 = memory.ReadU32(c.A1 + 16u);
                    // sh         $v0, $0016($a1)
                    memory.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    // sh         $v0, $000a($a1)
                    memory.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    // sh         $v0, $002e($a1)
                    memory.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    // sh         $v0, $0022($a1)
                    memory.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    // sw         $v1, $001c($a1)
                    memory.WriteU32(c.A1 + 28u, c.V1);
                    // sw         $a0, $0028($a1)
                    memory.WriteU32(c.A1 + 40u, c.A0);
                    // lhu        $v0, $0024($s0)
                    c.V0 = memory.ReadU16(c.S0 + 36u);
                    // addiu      $v1, $zero, $0037
                    c.V1 = 55u; // 55
                    // sh         $v1, $0032($a1)
                    memory.WriteU16(c.A1 + 50u, (ushort)c.V1);
                    // addiu      $v0, $v0, $0004
                    c.V0 = c.V0 + 4u;
                    // sh         $v0, $0026($a1)
                    memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    // lhu        $v0, $0014($s0)
                    c.V0 = memory.ReadU16(c.S0 + 20u);
                    // Facing 0 starts at +32768 on +8 with length +48. The other facing gets
                    // 0xFFFF8000, which is -32768, and length -48. +12 is zeroed either way.
                    if (c.V0 == 0u) {
                        // sw         $zero, $000c($s0)
                        memory.WriteU32(c.S0 + 12u, 0u);
                        c.V0 = 32768u;
                        // sw         $v0, $0008($s0)
                        memory.WriteU32(c.S0 + 8u, c.V0);
                        // addiu      $v0, $zero, $0030
                        c.V0 = 48u; // 48
                    } else {
                        // sw         $zero, $000c($s0)
                        memory.WriteU32(c.S0 + 12u, 0u);
                        c.V0 = 4294934528u;
                        // sw         $v0, $0008($s0)
                        memory.WriteU32(c.S0 + 8u, c.V0);
                        // addiu      $v0, $zero, $ffd0
                        c.V0 = 4294967248u; // -48
                    }
                    // sh         $v0, $00aa($s0)
                    memory.WriteU16(c.S0 + 170u, (ushort)c.V0);
                    // addiu      $a0, $zero, $07d1
                    c.A0 = 2001u; // 2001
                    // addiu      $v0, $zero, $0005
                    c.V0 = 5u; // 5
                    // sb         $zero, $0046($s0)
                    memory.WriteU8(c.S0 + 70u, (byte)0);
                    // sb         $v0, $0047($s0)
                    memory.WriteU8(c.S0 + 71u, (byte)c.V0);
                    // 2001 is passed only at the end of a successful setup.
                    c.RA = 2149250268u;
                    func_801C55AC(c, m);
                }
            } else {
                // addiu      $v0, $zero, $0001
                c.V0 = 1u; // 1
                // Each frame in step 1: move via func_801BF8A8, accelerate by 0x2000 toward the
                // facing, and grow the length. The record is then rewritten: +8/+32 at +2, +20/+44
                // at +2 plus length, with heights of +6 - 8 at +10/+22 and +6 + 8 at +34/+46.
                if (c.V1 == c.V0) {
                    // jal        func_801BF8A8 + 0x0
                    c.RA = 2149250284u;
                    func_801BF8A8(c, m);
                    // lhu        $v0, $0014($s0)
                    c.V0 = memory.ReadU16(c.S0 + 20u);
                    // Adding 0x50000 to the word at +168 adds 5 to its upper halfword, the signed
                    // length at +170, and leaves the low halfword at +168 as it is. Facing 0 grows
                    // the length by 5 per frame from 48 (48, 53, 58...). The other branch adds
                    // 0xFFFB0000, which is -0x50000, so its length moves from -48 by -5 per frame.
                    if (c.V0 == 0u) {
                        c.V1 = 4294639616u;
                        // lw         $v0, $0008($s0)
                        c.V0 = memory.ReadU32(c.S0 + 8u);
                        // addiu      $v0, $v0, $2000
                        c.V0 = c.V0 + 8192u;
                        // sw         $v0, $0008($s0)
                        memory.WriteU32(c.S0 + 8u, c.V0);
                        // lw         $v0, $00a8($s0)
                        c.V0 = memory.ReadU32(c.S0 + 168u);
                        // lui        $v1, $0005
                        c.V1 = 327680u;
                        // addu       $v0, $v0, $v1
                        c.V0 = c.V0 + c.V1;
                    } else {
                        c.V1 = 4294639616u;
                        // lw         $v0, $0008($s0)
                        c.V0 = memory.ReadU32(c.S0 + 8u);
                        // addiu      $v0, $v0, $e000
                        c.V0 = c.V0 - 8192u;
                        // sw         $v0, $0008($s0)
                        memory.WriteU32(c.S0 + 8u, c.V0);
                        // lw         $v0, $00a8($s0)
                        c.V0 = memory.ReadU32(c.S0 + 168u);
                        // addu       $v0, $v0, $v1
                        c.V0 = c.V0 + c.V1;
                    }
                    // sw         $v0, $00a8($s0)
                    memory.WriteU32(c.S0 + 168u, c.V0);
                    // lhu        $v0, $0002($s0)
                    c.V0 = memory.ReadU16(c.S0 + 2u);
                    // lhu        $v1, $00aa($s0)
                    c.V1 = memory.ReadU16(c.S0 + 170u);
                    // lw         $a1, $007c($s0)
                    c.A1 = memory.ReadU32(c.S0 + 124u);
                    // addu       $v0, $v0, $v1
                    c.V0 = c.V0 + c.V1;
                    // sh         $v0, $002c($a1)
                    memory.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    // sh         $v0, $0014($a1)
                    memory.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    // lhu        $v0, $0002($s0)
                    c.V0 = memory.ReadU16(c.S0 + 2u);
                    // sh         $v0, $0020($a1)
                    memory.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    // sh         $v0, $0008($a1)
                    memory.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    // lhu        $v0, $0006($s0)
                    c.V0 = memory.ReadU16(c.S0 + 6u);
                    // addiu      $v1, $v0, $fff8
                    c.V1 = c.V0 - 8u;
                    // addiu      $v0, $v0, $0008
                    c.V0 = c.V0 + 8u;
                    // sh         $v1, $0016($a1)
                    memory.WriteU16(c.A1 + 22u, (ushort)c.V1);
                    // sh         $v1, $000a($a1)
                    memory.WriteU16(c.A1 + 10u, (ushort)c.V1);
                    // sh         $v0, $002e($a1)
                    memory.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    // sh         $v0, $0022($a1)
                    memory.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    // lh         $v0, $00aa($s0)
                    c.V0 = (uint)(short)memory.ReadU16(c.S0 + 170u);
                    // The absolute length is used so both facings give the same quarter.
                    if ((int)c.V0 < 0) {
                        // subu       $v0, $zero, $v0
                        c.V0 = 0u - c.V0;
                    }
                    if ((int)c.V0 < 0) {
                        // addiu      $v0, $v0, $0003
                        c.V0 = c.V0 + 3u;
                    }
                    // sra        $v0, $v0, $2
                    c.V0 = (uint)((int)c.V0 >> 2);
                    // sb         $v0, $0046($s0)
                    memory.WriteU8(c.S0 + 70u, (byte)c.V0);
                    // lh         $v0, $00aa($s0)
                    c.V0 = (uint)(short)memory.ReadU16(c.S0 + 170u);
                    // lbu        $v1, $0046($s0)
                    c.V1 = memory.ReadU8(c.S0 + 70u);
                    // +16 = |length| - |length|/4 - 4, using the quarter just stored as a byte.
                    // Length 53 gives 13 at +70 and 53 - 13 - 4 = 36 at +16. A quarter above 255
                    // would be cut to its low byte when read back.
                    if ((int)c.V0 < 0) {
                        // subu       $v0, $zero, $v0
                        c.V0 = 0u - c.V0;
                    }
                    // subu       $v0, $v0, $v1
                    c.V0 = c.V0 - c.V1;
                    // addiu      $v0, $v0, $fffc
                    c.V0 = c.V0 - 4u;
                    // sh         $v0, $0010($s0)
                    memory.WriteU16(c.S0 + 16u, (ushort)c.V0);
                }
            }
            // Skipped when record allocation failed, so the entity is not destroyed twice.
            if (!destroy) {
                // lh         $v0, $0002($s0)
                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                if ((int)c.V0 < 0) {
                    // subu       $v0, $zero, $v0
                    c.V0 = 0u - c.V0;
                }
                // slti       $v0, $v0, $0281
                c.V0 = (uint)((int)c.V0 < 641 ? 1u : 0u);
                // The position is read signed, so only |+2| of 640 or less keeps the entity: 641
                // and -641 both remove it.
                destroy = c.V0 == 0u;
            }
            if (destroy) {
                // A0 is set again because the calls above have overwritten it.
                c.A0 = c.S0;
                // jal        DestroyEntity_bo0
                c.RA = 2149250544u;
                DestroyEntity_bo0(c, m);
            }
            // lw         $ra, $0014($sp)
            c.RA = memory.ReadU32(c.SP + 20u);
            // lw         $s0, $0010($sp)
            c.S0 = memory.ReadU32(c.SP + 16u);
            // addiu      $sp, $sp, $0018
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Drives an entity that ramps +108, steers toward a global target point and spawns one
        /// companion. The companion follows its owner and goes away when the owner's +38 is 0. A
        /// nonzero global word or bit 0x100 makes either kind spawn one entity and remove itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AF604(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            var destroy = false;
            c.V0 = 2149056512u;
            c.V0 = memory.ReadU32(c.V0 + 2984u);
            c.SP = c.SP - 32u;
            // sw         $s2, $0018($sp)
            memory.WriteU32(c.SP + 24u, c.S2);
            // or         $s2, $a0, $zero
            c.S2 = c.A0;
            // sw         $ra, $001c($sp)
            memory.WriteU32(c.SP + 28u, c.RA);
            // sw         $s1, $0014($sp)
            memory.WriteU32(c.SP + 20u, c.S1);
            // A nonzero global word forces bit 0x100 into +52. Nothing here clears that bit, so
            // once set, the entity takes the removal path every time it gets this far.
            if (c.V0 == 0u) {
                // sw         $s0, $0010($sp)
                memory.WriteU32(c.SP + 16u, c.S0);
            } else {
                // sw         $s0, $0010($sp)
                memory.WriteU32(c.SP + 16u, c.S0);
                // lw         $v0, $0034($s2)
                c.V0 = memory.ReadU32(c.S2 + 52u);
                // ori        $v0, $v0, $0100
                c.V0 = c.V0 | 256u;
                // sw         $v0, $0034($s2)
                memory.WriteU32(c.S2 + 52u, c.V0);
            }
            // lw         $v0, $0034($s2)
            c.V0 = memory.ReadU32(c.S2 + 52u);
            // andi       $v0, $v0, $0100
            c.V0 = c.V0 & 256u;
            // With bit 0x100 set, whatever the step, the entity passes 1621 to func_801C55AC,
            // spawns one entity set up with 71 and +48 = 2, and removes itself in the same frame.
            if (c.V0 == 0u) {
                c.V0 = 1u;
                // lhu        $v1, $002c($s2)
                c.V1 = memory.ReadU16(c.S2 + 44u);
                if (c.V1 == c.V0) {
                    // slti       $v0, $v1, $0002
                    c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                    // lbu        $v0, $006c($s2)
                    c.V0 = memory.ReadU8(c.S2 + 108u);
                    // sltiu      $v0, $v0, $0080
                    c.V0 = (uint)(c.V0 < 128u ? 1u : 0u);
                    // +108 rises by 4 per frame while below 128, with +60 held at 0. Starting from
                    // 0 it reaches 128 after 32 frames, and from then on +60 is 3 every frame. The
                    // largest sum, 127 + 4 = 131, fits in a byte, so it never wraps.
                    if (c.V0 == 0u) {
                        // addiu      $v0, $zero, $0003
                        c.V0 = 3u; // 3
                        // sh         $v0, $003c($s2)
                        memory.WriteU16(c.S2 + 60u, (ushort)c.V0);
                    } else {
                        // addiu      $v0, $zero, $0003
                        c.V0 = 3u; // 3
                        // lbu        $v0, $006c($s2)
                        c.V0 = memory.ReadU8(c.S2 + 108u);
                        // sh         $zero, $003c($s2)
                        memory.WriteU16(c.S2 + 60u, (ushort)0);
                        // addiu      $v0, $v0, $0004
                        c.V0 = c.V0 + 4u;
                        // sb         $v0, $006c($s2)
                        memory.WriteU8(c.S2 + 108u, (byte)c.V0);
                    }
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 3444u;
                    // or         $a1, $s2, $zero
                    c.A1 = c.S2;
                    // jal        BO0_AnimateEntity
                    c.RA = 2149250980u;
                    BO0_AnimateEntity(c, m);
                    // jal        func_801BF8A8 + 0x0
                    c.RA = 2149250988u;
                    func_801BF8A8(c, m);
                    // lw         $v0, $0008($s2)
                    c.V0 = memory.ReadU32(c.S2 + 8u);
                    // +20 becomes 1 when the horizontal velocity at +8 is positive, and 0 when it
                    // is zero or negative (signed test).
                    if ((int)c.V0 <= 0) {
                        // addiu      $v0, $zero, $0001
                        c.V0 = 1u; // 1
                        // sh         $zero, $0014($s2)
                        memory.WriteU16(c.S2 + 20u, (ushort)0);
                    } else {
                        // addiu      $v0, $zero, $0001
                        c.V0 = 1u; // 1
                        // sh         $v0, $0014($s2)
                        memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    }
                    // Two global halfwords act as the target. A0 = +6 + 32 - target, A1 = target -
                    // +2, and both are cut to signed 16 bits before ratan2.
                    c.A0 = 2147942400u;
                    c.A0 = memory.ReadU16(c.A0 + 13278u);
                    // lhu        $v0, $0006($s2)
                    c.V0 = memory.ReadU16(c.S2 + 6u);
                    c.A1 = 2147942400u;
                    c.A1 = memory.ReadU16(c.A1 + 13274u);
                    // subu       $a0, $a0, $v0
                    c.A0 = c.A0 - c.V0;
                    // addiu      $a0, $a0, $ffe0
                    c.A0 = c.A0 - 32u;
                    // sll        $a0, $a0, $10
                    c.A0 = c.A0 << 16;
                    // sra        $a0, $a0, $10
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // lhu        $v0, $0002($s2)
                    c.V0 = memory.ReadU16(c.S2 + 2u);
                    // subu       $a0, $zero, $a0
                    c.A0 = 0u - c.A0;
                    // subu       $a1, $a1, $v0
                    c.A1 = c.A1 - c.V0;
                    // sll        $a1, $a1, $10
                    c.A1 = c.A1 << 16;
                    // jal        ratan2
                    c.RA = 2149251076u;
                    // [DELAY SLOT] sra        $a1, $a1, $10
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // The vertical difference is negated before ratan2 and the sine is negated
                    // after it. The two sign flips cancel, so +12 points the same way as the
                    // difference.
                    SoTN_main.ratan2(c, m);
                    // addiu      $a0, $zero, $0008
                    c.A0 = 8u; // 8
                    // sll        $v0, $v0, $10
                    c.V0 = c.V0 << 16;
                    // lh         $a1, $00aa($s2)
                    c.A1 = (uint)(short)memory.ReadU16(c.S2 + 170u);
                    // sra        $a2, $v0, $10
                    c.A2 = (uint)((int)c.V0 >> 16);
                    c.RA = 2149251096u;
                    // Called with 8, the current heading at +170 and the angle just computed. Its
                    // result becomes the new heading, which is stored at +170 only after both
                    // velocity words are set.
                    Dispatcher.Call(c, m, 2149241452u);
                    // or         $s1, $v0, $zero
                    c.S1 = c.V0;
                    // sll        $s0, $s1, $10
                    c.S0 = c.S1 << 16;
                    // [DELAY SLOT] sra        $s0, $s0, $10
                    c.S0 = (uint)((int)c.S0 >> 16);
                    // S0 holds the sign-extended heading in a saved register because rcos
                    // overwrites A0, and the same value is reused for rsin.
                    c.A0 = c.S0;
                    // jal        rcos
                    c.RA = 2149251116u;
                    SoTN_main.rcos(c, m);
                    // or         $a0, $s0, $zero
                    c.A0 = c.S0;
                    // sll        $v0, $v0, $4
                    c.V0 = c.V0 << 4;
                    // sw         $v0, $0008($s2)
                    memory.WriteU32(c.S2 + 8u, c.V0);
                    // jal        rsin
                    c.RA = 2149251132u;
                    SoTN_main.rsin(c, m);
                    // Shifting by 4 scales the sine and cosine by 16 into the velocity words; a
                    // cosine of 4096 becomes 65536.
                    c.V0 = c.V0 << 4;
                    // subu       $v0, $zero, $v0
                    c.V0 = 0u - c.V0;
                    // sw         $v0, $000c($s2)
                    memory.WriteU32(c.S2 + 12u, c.V0);
                    // sh         $s1, $00aa($s2)
                    memory.WriteU16(c.S2 + 170u, (ushort)c.S1);
                } else {
                    // slti       $v0, $v1, $0002
                    c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 1764u;
                            c.RA = 2149250772u;
                            BO0_InitializeEntity(c, m);
                            // These writes come after BO0_InitializeEntity, so they override
                            // whatever the init table put in +60, +18 and +25. +18 becomes 0xFFFF
                            // and bit 8 is added to byte +25.
                            c.V0 = memory.ReadU8(c.S2 + 25u);
                            c.V1 = uint.MaxValue; // -1
                            // sh         $zero, $003c($s2)
                            memory.WriteU16(c.S2 + 60u, (ushort)0);
                            memory.WriteU16(c.S2 + 18u, (ushort)c.V1);
                            c.V0 = c.V0 | 8u;
                            // sb         $v0, $0019($s2)
                            memory.WriteU8(c.S2 + 25u, (byte)c.V0);
                            c.RA = 2149250800u;
                            // The random value is masked to 0..63, times 16, plus 512, which puts
                            // +170 in 512..1520 in steps of 16. Random 5 gives 592.
                            Random_bo0(c, m);
                            // andi       $v0, $v0, $003f
                            c.V0 = c.V0 & 63u;
                            // sll        $v0, $v0, $4
                            c.V0 = c.V0 << 4;
                            // lhu        $v1, $0030($s2)
                            c.V1 = memory.ReadU16(c.S2 + 48u);
                            // addiu      $v0, $v0, $0200
                            c.V0 = c.V0 + 512u;
                            // +48 of 0 marks an entity that spawns one companion. That companion
                            // is created with +48 = 1, so on its own step 0 it takes the else
                            // branch: it goes straight to step 2 and never spawns in turn.
                            if (c.V1 == 0u) {
                                // sh         $v0, $00aa($s2)
                                memory.WriteU16(c.S2 + 170u, (ushort)c.V0);
                                // The allocator takes a start in A0 and an end 6016 bytes later in
                                // A1. A zero result means nothing was spawned, and the setup below
                                // is skipped.
                                c.A0 = 2148007936u;
                                // addiu      $a0, $a0, $d858
                                c.A0 = c.A0 - 10152u;
                                // addiu      $a1, $a0, $1780
                                c.A1 = c.A0 + 6016u;
                                c.RA = 2149250880u;
                                Dispatcher.Call(c, m, 2149317988u);
                                // or         $s0, $v0, $zero
                                c.S0 = c.V0;
                                if (c.S0 == 0u) {
                                    // addiu      $a0, $zero, $002f
                                    c.A0 = 47u; // 47
                                } else {
                                    // addiu      $a0, $zero, $002f
                                    c.A0 = 47u; // 47
                                    // or         $a1, $s2, $zero
                                    c.A1 = c.S2;
                                    // [DELAY SLOT] or $a2, $s0, $zero
                                    c.A2 = c.S0;
                                    c.RA = 2149250904u;
                                    // Called with 47, this entity and the new one. +48 and +164
                                    // are written after the call, so the call cannot leave other
                                    // values there.
                                    Dispatcher.Call(c, m, 2149312456u);
                                    // addiu      $v0, $zero, $0001
                                    c.V0 = 1u; // 1
                                    // sh         $v0, $0030($s0)
                                    memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                    // sw         $s2, $00a4($s0)
                                    memory.WriteU32(c.S0 + 164u, c.S2);
                                }
                            } else {
                                // sh         $v0, $00aa($s2)
                                memory.WriteU16(c.S2 + 170u, (ushort)c.V0);
                                // addiu      $v0, $zero, $0002
                                c.V0 = 2u; // 2
                                // sh         $v0, $002c($s2)
                                memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
                                // lhu        $v0, $0024($s2)
                                c.V0 = memory.ReadU16(c.S2 + 36u);
                                // lbu        $v1, $0018($s2)
                                c.V1 = memory.ReadU8(c.S2 + 24u);
                                // sh         $zero, $003c($s2)
                                memory.WriteU16(c.S2 + 60u, (ushort)0);
                                // addiu      $v0, $v0, $ffff
                                c.V0 = c.V0 - 1u;
                                // ori        $v1, $v1, $0030
                                c.V1 = c.V1 | 48u;
                                // sh         $v0, $0024($s2)
                                memory.WriteU16(c.S2 + 36u, (ushort)c.V0);
                                // sb         $v1, $0018($s2)
                                memory.WriteU8(c.S2 + 24u, (byte)c.V1);
                            }
                        }
                    } else {
                        // addiu      $v0, $zero, $0002
                        c.V0 = 2u; // 2
                        // Step 2 is the companion. Each frame it copies +2, +6 and byte +108 from
                        // the entity at +164.
                        if (c.V1 == c.V0) {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 3432u;
                            c.A1 = c.S2;
                            // jal        BO0_AnimateEntity
                            c.RA = 2149251168u;
                            BO0_AnimateEntity(c, m);
                            // lw         $s0, $00a4($s2)
                            c.S0 = memory.ReadU32(c.S2 + 164u);
                            // lhu        $v0, $0002($s0)
                            c.V0 = memory.ReadU16(c.S0 + 2u);
                            // sh         $v0, $0002($s2)
                            memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
                            // lhu        $v0, $0006($s0)
                            c.V0 = memory.ReadU16(c.S0 + 6u);
                            // sh         $v0, $0006($s2)
                            memory.WriteU16(c.S2 + 6u, (ushort)c.V0);
                            // lbu        $v0, $006c($s0)
                            c.V0 = memory.ReadU8(c.S0 + 108u);
                            // sb         $v0, $006c($s2)
                            memory.WriteU8(c.S2 + 108u, (byte)c.V0);
                            // lhu        $v0, $0026($s0)
                            c.V0 = memory.ReadU16(c.S0 + 38u);
                            // The companion removes itself once the owner's halfword at +38 reads
                            // 0.
                            destroy = c.V0 == 0u;
                        }
                    }
                }
            } else {
                c.V0 = 1u;
                c.A0 = 1621u; // 1621
                c.RA = 2149250644u;
                func_801C55AC(c, m);
                c.A0 = 2148007936u;
                // addiu      $a0, $a0, $d858
                c.A0 = c.A0 - 10152u;
                // addiu      $a1, $a0, $1780
                c.A1 = c.A0 + 6016u;
                c.RA = 2149250660u;
                Dispatcher.Call(c, m, 2149317988u);
                // or         $s0, $v0, $zero
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    // addiu      $a0, $zero, $0047
                    c.A0 = 71u; // 71
                } else {
                    // addiu      $a0, $zero, $0047
                    c.A0 = 71u; // 71
                    // or         $a1, $s2, $zero
                    c.A1 = c.S2;
                    // [DELAY SLOT] or $a2, $s0, $zero
                    c.A2 = c.S0;
                    c.RA = 2149250684u;
                    // +48 = 2 is written on the new entity after its setup call.
                    Dispatcher.Call(c, m, 2149312456u);
                    // addiu      $v0, $zero, $0002
                    c.V0 = 2u; // 2
                    // sh         $v0, $0030($s0)
                    memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // Removal happens whether or not the spawn succeeded.
                destroy = true;
            }
            if (destroy) {
                c.A0 = c.S2;
                // jal        DestroyEntity_bo0
                c.RA = 2149251236u;
                DestroyEntity_bo0(c, m);
            }
            // lw         $ra, $001c($sp)
            c.RA = memory.ReadU32(c.SP + 28u);
            // lw         $s2, $0018($sp)
            c.S2 = memory.ReadU32(c.SP + 24u);
            // lw         $s1, $0014($sp)
            c.S1 = memory.ReadU32(c.SP + 20u);
            // lw         $s0, $0010($sp)
            c.S0 = memory.ReadU32(c.SP + 16u);
            // addiu      $sp, $sp, $0020
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Drives an entity bound to the owner at +164. Its size at +26/+28 grows from 0 to 256,
        /// holds while spawning on every twelfth counter value, then shrinks by 8 until it goes
        /// negative and the entity is removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AF8C0(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // 32-byte frame: S0 at +16, S1 at +20, RA at +24. S1 holds this entity across every
            // call.
            c.SP = c.SP - 32u;
            // sw         $s1, $0014($sp)
            memory.WriteU32(c.SP + 20u, c.S1);
            // or         $s1, $a0, $zero
            c.S1 = c.A0;
            // sw         $ra, $0018($sp)
            memory.WriteU32(c.SP + 24u, c.RA);
            // sw         $s0, $0010($sp)
            memory.WriteU32(c.SP + 16u, c.S0);
            // lw         $s0, $00a4($s1)
            c.S0 = memory.ReadU32(c.S1 + 164u);
            // lw         $v0, $0034($s0)
            c.V0 = memory.ReadU32(c.S0 + 52u);
            // andi       $v0, $v0, $0100
            c.V0 = c.V0 & 256u;
            // This runs before the step dispatch. When the owner at +164 has bit 0x100 in +52,
            // this entity jumps to step 3 from any step and takes the same bit itself. The owner
            // pointer is read every frame, even at step 0, so the spawner must set +164 before the
            // first update.
            if (c.V0 == 0u) {
                // addiu      $v1, $zero, $0003
                c.V1 = 3u; // 3
            } else {
                // addiu      $v1, $zero, $0003
                c.V1 = 3u; // 3
                // lw         $v0, $0034($s1)
                c.V0 = memory.ReadU32(c.S1 + 52u);
                // sh         $v1, $002c($s1)
                memory.WriteU16(c.S1 + 44u, (ushort)c.V1);
                // ori        $v0, $v0, $0100
                c.V0 = c.V0 | 256u;
                // sw         $v0, $0034($s1)
                memory.WriteU32(c.S1 + 52u, c.V0);
            }
            // lhu        $v1, $002c($s1)
            c.V1 = memory.ReadU16(c.S1 + 44u);
            // addiu      $v0, $zero, $0001
            c.V0 = 1u; // 1
            if (c.V1 == c.V0) {
                // slti       $v0, $v1, $0002
                c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3452u;
                c.A1 = c.S1;
                // jal        BO0_AnimateEntity
                c.RA = 2149251476u;
                BO0_AnimateEntity(c, m);
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 26u);
                // slti       $v0, $v0, $0100
                c.V0 = (uint)((int)c.V0 < 256 ? 1u : 0u);
                // +26 is read as signed. Below 256, +28 grows by 8 and is copied to +26, so
                // starting from 0 it takes 32 increments. Once it reaches 256, both are clamped to
                // 256 and the step advances.
                if (c.V0 == 0u) {
                    // addiu      $v1, $zero, $0100
                    c.V1 = 256u; // 256
                    // lhu        $v0, $002c($s1)
                    c.V0 = memory.ReadU16(c.S1 + 44u);
                    // sh         $v1, $001c($s1)
                    memory.WriteU16(c.S1 + 28u, (ushort)c.V1);
                    // sh         $v1, $001a($s1)
                    memory.WriteU16(c.S1 + 26u, (ushort)c.V1);
                    // The step advances from 1 to 2 only on the frame that clamps the size.
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
                } else {
                    // addiu      $v1, $zero, $0100
                    c.V1 = 256u; // 256
                    // lhu        $v0, $001c($s1)
                    c.V0 = memory.ReadU16(c.S1 + 28u);
                    // addiu      $v0, $v0, $0008
                    c.V0 = c.V0 + 8u;
                    // sh         $v0, $001c($s1)
                    memory.WriteU16(c.S1 + 28u, (ushort)c.V0);
                    // sh         $v0, $001a($s1)
                    memory.WriteU16(c.S1 + 26u, (ushort)c.V0);
                }
            } else {
                // slti       $v0, $v1, $0002
                c.V0 = (uint)((int)c.V1 < 2 ? 1u : 0u);
                if (c.V0 != 0u) {
                    // Step 0 starts the size at 0 as the growth base, sets +86 to 84, adds bits 3
                    // to +25 and lowers +36 by 1.
                    if (c.V1 == 0u) {
                        c.A0 = 2149056512u;
                        // [DELAY SLOT] addiu      $a0, $a0, $06cc
                        c.A0 = c.A0 + 1740u;
                        c.RA = 2149251412u;
                        BO0_InitializeEntity(c, m);
                        // addiu      $v0, $zero, $0054
                        c.V0 = 84u; // 84
                        // sh         $v0, $0056($s1)
                        memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
                        // lbu        $v0, $0019($s1)
                        c.V0 = memory.ReadU8(c.S1 + 25u);
                        // lhu        $v1, $0024($s1)
                        c.V1 = memory.ReadU16(c.S1 + 36u);
                        // sh         $zero, $001c($s1)
                        memory.WriteU16(c.S1 + 28u, (ushort)0);
                        // sh         $zero, $001a($s1)
                        memory.WriteU16(c.S1 + 26u, (ushort)0);
                        // sh         $zero, $003c($s1)
                        memory.WriteU16(c.S1 + 60u, (ushort)0);
                        // ori        $v0, $v0, $0003
                        c.V0 = c.V0 | 3u;
                        // addiu      $v1, $v1, $ffff
                        c.V1 = c.V1 - 1u;
                        // sb         $v0, $0019($s1)
                        memory.WriteU8(c.S1 + 25u, (byte)c.V0);
                        // sh         $v1, $0024($s1)
                        memory.WriteU16(c.S1 + 36u, (ushort)c.V1);
                    }
                } else {
                    // addiu      $v0, $zero, $0002
                    c.V0 = 2u; // 2
                    if (c.V1 == c.V0) {
                        // addiu      $v0, $zero, $0003
                        c.V0 = 3u; // 3
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 3452u;
                        c.A1 = c.S1;
                        // jal        BO0_AnimateEntity
                        c.RA = 2149251552u;
                        BO0_AnimateEntity(c, m);
                        // The high word of the counter times 0xAAAAAAAB, shifted right by 3,
                        // equals the counter divided by 12 for every 32-bit value. Multiplying it
                        // back by 12 tests for an exact multiple: 60 gives quotient 5 and 60
                        // again, a match; 61 does not.
                        c.V0 = 2863267840u;
                        c.A0 = 2147745792u;
                        c.A0 = memory.ReadU32(c.A0 - 13928u);
                        c.V0 = c.V0 | 43691u;
                        ulong mres00 = (ulong)c.A0 * (ulong)c.V0;
                        c.LO = (uint)mres00;
                        c.HI = (uint)(mres00 >> 32);
                        // mfhi       $v1
                        c.V1 = c.HI;
                        c.V1 = c.V1 >> 3;
                        // sll        $v0, $v1, $1
                        c.V0 = c.V1 << 1;
                        // addu       $v0, $v0, $v1
                        c.V0 = c.V0 + c.V1;
                        // sll        $v0, $v0, $2
                        c.V0 = c.V0 << 2;
                        // A new entity is spawned only on frames where the global counter is a
                        // multiple of 12. Its +164 is pointed back at this one and 1681 is passed
                        // to func_801C55AC.
                        if (c.A0 != c.V0) {
                            c.V0 = 3435921408u;
                        } else {
                            c.V0 = 3435921408u;
                            c.A0 = 2148007936u;
                            c.A0 = c.A0 - 22184u;
                            // addiu      $a1, $a0, $05e0
                            c.A1 = c.A0 + 1504u;
                            c.RA = 2149251616u;
                            Dispatcher.Call(c, m, 2149317988u);
                            // or         $s0, $v0, $zero
                            c.S0 = c.V0;
                            if (c.S0 == 0u) {
                                // addiu      $a0, $zero, $002f
                                c.A0 = 47u; // 47
                            } else {
                                // addiu      $a0, $zero, $002f
                                c.A0 = 47u; // 47
                                // or         $a1, $s1, $zero
                                c.A1 = c.S1;
                                // [DELAY SLOT] or $a2, $s0, $zero
                                c.A2 = c.S0;
                                c.RA = 2149251640u;
                                Dispatcher.Call(c, m, 2149312456u);
                                // sw         $s1, $00a4($s0)
                                memory.WriteU32(c.S0 + 164u, c.S1);
                                // addiu      $a0, $zero, $0691
                                c.A0 = 1681u; // 1681
                                c.RA = 2149251652u;
                                func_801C55AC(c, m);
                            }
                            // The calls above overwrite both A0 and V0, so the counter and the
                            // upper half of the divisor constant are loaded again before the test
                            // for 5.
                            c.V0 = 3435921408u;
                            c.A0 = 2147745792u;
                            c.A0 = memory.ReadU32(c.A0 - 13928u);
                        }
                        // Same trick as above: the high word of the counter times 0xCCCCCCCD,
                        // shifted right by 2, is the counter divided by 5.
                        c.V0 = c.V0 | 52429u;
                        ulong mres01 = (ulong)c.A0 * (ulong)c.V0;
                        c.LO = (uint)mres01;
                        c.HI = (uint)(mres01 >> 32);
                        // mfhi       $v1
                        c.V1 = c.HI;
                        c.V1 = c.V1 >> 2;
                        // sll        $v0, $v1, $2
                        c.V0 = c.V1 << 2;
                        // addu       $v0, $v0, $v1
                        c.V0 = c.V0 + c.V1;
                        // +22 gets 33301 on multiples of 5 and 33299 otherwise. Counter 25 gives
                        // 33301; counter 24 gives 33299 and also spawns.
                        if (c.A0 != c.V0) {
                            // addiu      $v0, $zero, $8213
                            c.V0 = 33299u;
                        } else {
                            // addiu      $v0, $zero, $8213
                            c.V0 = 33299u;
                            c.V0 = 33301u;
                        }
                        // sh         $v0, $0016($s1)
                        memory.WriteU16(c.S1 + 22u, (ushort)c.V0);
                        // lw         $s0, $00a4($s1)
                        c.S0 = memory.ReadU32(c.S1 + 164u);
                        // A nonzero byte at +133 of the owner ends step 2; shrinking starts on the
                        // next frame.
                        c.V0 = memory.ReadU8(c.S0 + 133u);
                        if (c.V0 != 0u) {
                            // lhu        $v0, $002c($s1)
                            c.V0 = memory.ReadU16(c.S1 + 44u);
                            // addiu      $v0, $v0, $0001
                            c.V0 = c.V0 + 1u;
                            // sh         $v0, $002c($s1)
                            memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        }
                    } else {
                        // addiu      $v0, $zero, $0003
                        c.V0 = 3u; // 3
                        if (c.V1 == c.V0) {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 3452u;
                            c.A1 = c.S1;
                            // jal        BO0_AnimateEntity
                            c.RA = 2149251764u;
                            BO0_AnimateEntity(c, m);
                            // lhu        $v0, $001c($s1)
                            c.V0 = memory.ReadU16(c.S1 + 28u);
                            // addiu      $v0, $v0, $fff8
                            c.V0 = c.V0 - 8u;
                            // V1 keeps the new size. The shift puts the halfword's sign bit into
                            // the int sign for the test below.
                            c.V1 = c.V0;
                            // sll        $v0, $v0, $10
                            c.V0 = c.V0 << 16;
                            // sh         $v1, $001c($s1)
                            memory.WriteU16(c.S1 + 28u, (ushort)c.V1);
                            // Shrinking by 8 from 256 gives 248 ... 0 and then -8. The -8 is
                            // written to +26 before removal, 33 frames after entering step 3 at
                            // full size. Entered mid-growth at 40, it takes 6 frames.
                            if ((int)c.V0 >= 0) {
                                // sh         $v1, $001a($s1)
                                memory.WriteU16(c.S1 + 26u, (ushort)c.V1);
                            } else {
                                // sh         $v1, $001a($s1)
                                memory.WriteU16(c.S1 + 26u, (ushort)c.V1);
                                c.A0 = c.S1;
                                // jal        DestroyEntity_bo0
                                c.RA = 2149251804u;
                                DestroyEntity_bo0(c, m);
                            }
                        }
                    }
                }
            }
            // lw         $ra, $0018($sp)
            c.RA = memory.ReadU32(c.SP + 24u);
            // lw         $s1, $0014($sp)
            c.S1 = memory.ReadU32(c.SP + 20u);
            // lw         $s0, $0010($sp)
            c.S0 = memory.ReadU32(c.SP + 16u);
            // addiu      $sp, $sp, $0020
            c.SP = c.SP + 32u;
        }
    }
}
