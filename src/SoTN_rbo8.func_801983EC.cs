using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using IM = ZalriVel.Runtime.Memory.PSMemory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
    public static partial class SoTN_rbo8 {
        /// <summary>
        /// Per-call update for the entity passed in A0, kept in S4. The 0x40-byte frame saves RA
        /// and S0..S7 and restores them all before return. The state is the u16 at 0x2C: 0 sets up
        /// the chain, 1 anchors it, 2 steers it, and 3 marks the segments and counts toward
        /// destruction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801983EC(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException when m is not a PSMemory.
            PSMemory mem = (PSMemory)m;
            bool destroy = false;
            int step = -1;
            // The word at 0x80180C0C is read before the frame is set up. When it is nonzero, the
            // entity is destroyed at once, with A0 still holding the entity passed in.
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 + 0x0C0Cu);
            // addiu       $sp, $sp, -0x40
            c.SP = c.SP - 0x40u;
            // sw          $s4, 0x28($sp)
            mem.WriteU32(c.SP + 0x28u, c.S4);
            // or          $s4, $a0, $zero
            c.S4 = c.A0;
            // sw          $ra, 0x38($sp)
            mem.WriteU32(c.SP + 0x38u, c.RA);
            // sw          $s7, 0x34($sp)
            mem.WriteU32(c.SP + 0x34u, c.S7);
            // sw          $s6, 0x30($sp)
            mem.WriteU32(c.SP + 0x30u, c.S6);
            // sw          $s5, 0x2C($sp)
            mem.WriteU32(c.SP + 0x2Cu, c.S5);
            // sw          $s3, 0x24($sp)
            mem.WriteU32(c.SP + 0x24u, c.S3);
            // sw          $s2, 0x20($sp)
            mem.WriteU32(c.SP + 0x20u, c.S2);
            // sw          $s1, 0x1C($sp)
            mem.WriteU32(c.SP + 0x1Cu, c.S1);
            // S0 is saved on both paths, so the restore at the end always reads a stored value.
            if (c.V0 != 0x0u) {
                // sw          $s0, 0x18($sp)
                mem.WriteU32(c.SP + 0x18u, c.S0);
                destroy = true;
            } else {
                // sw          $s0, 0x18($sp)
                mem.WriteU32(c.SP + 0x18u, c.S0);
                // lhu         $v1, 0x2C($s4)
                c.V1 = mem.ReadU16(c.S4 + 0x2Cu);
                // addiu       $v0, $zero, 0x1
                c.V0 = 1u;
                // Only states 0..3 do work. Any other value leaves step at -1, so the call just
                // saves and restores registers and the entity stays.
                if (c.V1 == c.V0) {
                    // slti        $v0, $v1, 0x2
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    step = 1;
                } else {
                    // slti        $v0, $v1, 0x2
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0x0u) {
                        if (c.V1 == 0x0u) {
                            step = 0;
                        }
                    } else {
                        // addiu       $v0, $zero, 0x2
                        c.V0 = 2u;
                        if (c.V1 == c.V0) {
                            // addiu       $v0, $zero, 0x3
                            c.V0 = 3u;
                            step = 2;
                        } else {
                            // addiu       $v0, $zero, 0x3
                            c.V0 = 3u;
                            if (c.V1 == c.V0) {
                                step = 3;
                            }
                        }
                    }
                }
                // State 0 runs RBO8_InitializeEntity with A0 = 0x80180A2C and sets 0x8E to -128,
                // stored as 0xFF80.
                if (step == 0) {
                    // lui         $a0, 0x8018
                    c.A0 = 2149056512u;
                    // addiu       $a0, $a0, 0xA2C
                    c.A0 = c.A0 + 2604u;
                    // jal         RBO8_InitializeEntity
                    c.RA = 2149155960u;
                    RBO8_InitializeEntity(c, m);
                    // addiu       $a0, $zero, 0x4
                    c.A0 = 4u;
                    // addiu       $v0, $zero, -0x80
                    c.V0 = 4294967168u;
                    // sh          $v0, 0x8E($s4)
                    mem.WriteU16(c.S4 + 0x8Eu, (ushort)c.V0);
                    // lui         $v0, 0x8004
                    c.V0 = 2147745792u;
                    // lw          $v0, -0x3848($v0)
                    c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                    // addiu       $a1, $zero, 0x28
                    c.A1 = 40u;
                    // jalr        $v0
                    c.RA = 2149155992u;
                    // The function pointer stored at 0x8003C7B8 is called with A0 = 4 and A1 = 40.
                    // Its result is cut to a signed 16-bit value before the -1 test, so 0xFFFF in
                    // the low half also counts as -1.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // sll         $v0, $v0, 16
                    c.V0 = c.V0 << 16;
                    // sra         $a0, $v0, 16
                    c.A0 = (uint)((int)c.V0 >> 16);
                    // addiu       $v0, $zero, -0x1
                    c.V0 = 0xFFFFFFFFu;
                    // A result of -1 ends setup and destroys the entity. Otherwise index i selects
                    // a record at 0x80086FEC + 52*i, because the shifts and adds compute ((3i)*4 +
                    // i)*4; i = 2 gives 0x80087054. The index goes to 0x64 and the record to both
                    // 0x7C (head) and 0x80 (walk cursor), and bit 0x00800000 is set in the word at
                    // 0x34.
                    if (c.A0 == c.V0) {
                        // sll         $v0, $a0, 1
                        c.V0 = c.A0 << 1;
                        // or          $a0, $s4, $zero
                        c.A0 = c.S4;
                        destroy = true;
                        step = -1;
                    } else {
                        // sll         $v0, $a0, 1
                        c.V0 = c.A0 << 1;
                        // addu        $v0, $v0, $a0
                        c.V0 = c.V0 + c.A0;
                        // sll         $v0, $v0, 2
                        c.V0 = c.V0 << 2;
                        // addu        $v0, $v0, $a0
                        c.V0 = c.V0 + c.A0;
                        // sll         $v0, $v0, 2
                        c.V0 = c.V0 << 2;
                        // lui         $v1, 0x8008
                        c.V1 = 2148007936u;
                        // addiu       $v1, $v1, 0x6FEC
                        c.V1 = c.V1 + 28652u;
                        // addu        $s1, $v0, $v1
                        c.S1 = c.V0 + c.V1;
                        // addu        $s6, $zero, $zero
                        c.S6 = 0u;
                        // lw          $v0, 0x34($s4)
                        c.V0 = mem.ReadU32(c.S4 + 0x34u);
                        // lui         $v1, 0x80
                        c.V1 = 8388608u;
                        // sw          $a0, 0x64($s4)
                        mem.WriteU32(c.S4 + 0x64u, c.A0);
                        // sw          $s1, 0x7C($s4)
                        mem.WriteU32(c.S4 + 0x7Cu, c.S1);
                        // sw          $s1, 0x80($s4)
                        mem.WriteU32(c.S4 + 0x80u, c.S1);
                        // or          $v0, $v0, $v1
                        c.V0 = c.V0 | c.V1;
                        // A zero record address skips the setup walk. The 0x34 flag is written on
                        // both paths.
                        if (c.S1 == 0x0u) {
                            // sw          $v0, 0x34($s4)
                            mem.WriteU32(c.S4 + 0x34u, c.V0);
                        } else {
                            // sw          $v0, 0x34($s4)
                            mem.WriteU32(c.S4 + 0x34u, c.V0);
                            // addiu       $t3, $zero, 0x1A
                            c.T3 = 26u;
                            // addiu       $t2, $zero, 0x194
                            c.T2 = 404u;
                            // addiu       $t1, $zero, 0xD0
                            c.T1 = 208u;
                            // addiu       $t0, $zero, 0xC0
                            c.T0 = 192u;
                            // addiu       $a3, $zero, 0x50
                            c.A3 = 80u;
                            // sll         $v0, $s6, 4
                            c.V0 = c.S6 << 4;
                            // The setup walk follows the word at offset 0 until it is zero. S6
                            // counts 0..5 and then repeats, so the values cycle every six records.
                            // Bytes 0x0C and 0x18 get S6*16-112 (144, 160 .. 224), and bytes 0x24
                            // and 0x30 get S6*16-96 (160 .. 240).
                            while (true) {
                                // The three 0x50 bytes go to offsets 4..6 before the word at 4 is
                                // read back. The copies into 0x10, 0x1C and 0x28 therefore carry
                                // them together with byte 7 as it stands, and moving the reads
                                // earlier would copy the previous contents. 0x26 gets the entity's
                                // 0x24 minus one and 0x32 gets 8.
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // addiu       $v1, $v0, -0x70
                                c.V1 = c.V0 - 112u;
                                // addiu       $v0, $v0, -0x60
                                c.V0 = c.V0 - 96u;
                                // sb          $a3, 0x6($s1)
                                mem.WriteU8(c.S1 + 6u, (byte)c.A3);
                                // sb          $a3, 0x5($s1)
                                mem.WriteU8(c.S1 + 5u, (byte)c.A3);
                                // sb          $a3, 0x4($s1)
                                mem.WriteU8(c.S1 + 4u, (byte)c.A3);
                                // lw          $a0, 0x4($s1)
                                c.A0 = mem.ReadU32(c.S1 + 4u);
                                // lw          $a1, 0x4($s1)
                                c.A1 = mem.ReadU32(c.S1 + 4u);
                                // lw          $a2, 0x4($s1)
                                c.A2 = mem.ReadU32(c.S1 + 4u);
                                // addiu       $s6, $s6, 0x1
                                c.S6 = c.S6 + 1u;
                                // sh          $t3, 0x1A($s1)
                                mem.WriteU16(c.S1 + 26u, (ushort)c.T3);
                                // sh          $t2, 0xE($s1)
                                mem.WriteU16(c.S1 + 14u, (ushort)c.T2);
                                // sb          $v1, 0x18($s1)
                                mem.WriteU8(c.S1 + 24u, (byte)c.V1);
                                // sb          $v1, 0xC($s1)
                                mem.WriteU8(c.S1 + 12u, (byte)c.V1);
                                // sb          $v0, 0x30($s1)
                                mem.WriteU8(c.S1 + 48u, (byte)c.V0);
                                // sb          $v0, 0x24($s1)
                                mem.WriteU8(c.S1 + 36u, (byte)c.V0);
                                // sb          $t1, 0x25($s1)
                                mem.WriteU8(c.S1 + 37u, (byte)c.T1);
                                // sb          $t1, 0xD($s1)
                                mem.WriteU8(c.S1 + 13u, (byte)c.T1);
                                // sb          $t0, 0x31($s1)
                                mem.WriteU8(c.S1 + 49u, (byte)c.T0);
                                // sb          $t0, 0x19($s1)
                                mem.WriteU8(c.S1 + 25u, (byte)c.T0);
                                // sw          $a0, 0x10($s1)
                                mem.WriteU32(c.S1 + 16u, c.A0);
                                // sw          $a1, 0x1C($s1)
                                mem.WriteU32(c.S1 + 28u, c.A1);
                                // sw          $a2, 0x28($s1)
                                mem.WriteU32(c.S1 + 40u, c.A2);
                                // lhu         $v1, 0x24($s4)
                                c.V1 = mem.ReadU16(c.S4 + 0x24u);
                                // addiu       $v0, $zero, 0x8
                                c.V0 = 8u;
                                // sh          $v0, 0x32($s1)
                                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                                // slti        $v0, $s6, 0x6
                                c.V0 = (uint)((int)c.S6 < 6 ? 1 : 0);
                                // addiu       $v1, $v1, -0x1
                                c.V1 = c.V1 - 1u;
                                // sh          $v1, 0x26($s1)
                                mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
                                // lw          $s1, 0x0($s1)
                                c.S1 = mem.ReadU32(c.S1 + 0u);
                                // The next-record pointer was already read, so the reset of S6
                                // applies from the following record onward.
                                if (c.V0 == 0x0u) {
                                    // addu        $s6, $zero, $zero
                                    c.S6 = 0u;
                                }
                                if (c.S1 == 0x0u) {
                                    break;
                                }
                                // sll         $v0, $s6, 4
                                c.V0 = c.S6 << 4;
                            }
                            // sll         $v0, $s6, 4
                            c.V0 = c.S6 << 4;
                        }
                        step = 1;
                    }
                }
                // State 1 re-anchors the head record to the entity. Entity 0x2/0x6 go to the
                // head's 0x8/0xA and 0x20/0x22, and 0x2 also goes to 0x14 and 0x2C. 0x2E becomes
                // the head's 0x22 minus 16, and the head's own 0x16 is lowered by 16. The cursor
                // 0x80 returns to the head, the heading 0x84 is set to 0xC00, and the countdown
                // 0x8C to 0.
                if (step == 1) {
                    // lw          $s1, 0x7C($s4)
                    c.S1 = mem.ReadU32(c.S4 + 0x7Cu);
                    // lhu         $v0, 0x2($s4)
                    c.V0 = mem.ReadU16(c.S4 + 0x2u);
                    // sh          $v0, 0x8($s1)
                    mem.WriteU16(c.S1 + 0x8u, (ushort)c.V0);
                    // lhu         $v1, 0x6($s4)
                    c.V1 = mem.ReadU16(c.S4 + 0x6u);
                    // lhu         $v0, 0x16($s1)
                    c.V0 = mem.ReadU16(c.S1 + 0x16u);
                    // lhu         $a0, 0x8($s1)
                    c.A0 = mem.ReadU16(c.S1 + 0x8u);
                    // addiu       $v0, $v0, -0x10
                    c.V0 = c.V0 - 16u;
                    // sh          $v1, 0xA($s1)
                    mem.WriteU16(c.S1 + 0xAu, (ushort)c.V1);
                    // sh          $a0, 0x14($s1)
                    mem.WriteU16(c.S1 + 0x14u, (ushort)c.A0);
                    // sh          $v0, 0x16($s1)
                    mem.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                    // lhu         $v0, 0x2($s4)
                    c.V0 = mem.ReadU16(c.S4 + 0x2u);
                    // sh          $v0, 0x20($s1)
                    mem.WriteU16(c.S1 + 0x20u, (ushort)c.V0);
                    // lhu         $v0, 0x6($s4)
                    c.V0 = mem.ReadU16(c.S4 + 0x6u);
                    // lhu         $v1, 0x20($s1)
                    c.V1 = mem.ReadU16(c.S1 + 0x20u);
                    // sh          $v0, 0x22($s1)
                    mem.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                    // lhu         $v0, 0x22($s1)
                    c.V0 = mem.ReadU16(c.S1 + 0x22u);
                    // sh          $v1, 0x2C($s1)
                    mem.WriteU16(c.S1 + 0x2Cu, (ushort)c.V1);
                    // addiu       $v0, $v0, -0x10
                    c.V0 = c.V0 - 16u;
                    // sh          $v0, 0x2E($s1)
                    mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                    // lhu         $v1, 0x2C($s4)
                    c.V1 = mem.ReadU16(c.S4 + 0x2Cu);
                    // addiu       $v0, $zero, 0xC00
                    c.V0 = 3072u;
                    // sw          $s1, 0x80($s4)
                    mem.WriteU32(c.S4 + 0x80u, c.S1);
                    // sh          $v0, 0x84($s4)
                    mem.WriteU16(c.S4 + 0x84u, (ushort)c.V0);
                    // sh          $zero, 0x8C($s4)
                    mem.WriteU16(c.S4 + 0x8Cu, (ushort)0);
                    // addiu       $v1, $v1, 0x1
                    c.V1 = c.V1 + 1u;
                    // sh          $v1, 0x2C($s4)
                    mem.WriteU16(c.S4 + 0x2Cu, (ushort)c.V1);
                    // 0x2C was incremented, not set to 2, so after setup it holds 1 and state 1
                    // runs again on the next call. State 2 still runs in this call.
                    step = 2;
                }
                // State 2 visits at most six segments per call, starting from the cursor in 0x80.
                // S3 starts as entity 0x2 plus the signed 0x8E when 0x14 is nonzero, minus it
                // otherwise. A1 is 448 minus the short at 0x80073092 minus the segment's 0x22.
                if (step == 2) {
                    bool hitFloor = false;
                    bool chainEnd = false;
                    // addu        $s6, $zero, $zero
                    c.S6 = 0u;
                    // addiu       $s7, $zero, 0x1C0
                    c.S7 = 448u;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // lw          $s1, 0x80($s4)
                        c.S1 = mem.ReadU32(c.S4 + 0x80u);
                        // lhu         $v0, 0x14($s4)
                        c.V0 = mem.ReadU16(c.S4 + 0x14u);
                        // lhu         $s5, 0x84($s4)
                        c.S5 = mem.ReadU16(c.S4 + 0x84u);
                        if (c.V0 != 0x0u) {
                            // lh          $v1, 0x2($s4)
                            c.V1 = (uint)(short)mem.ReadU16(c.S4 + 0x2u);
                            // lh          $v0, 0x8E($s4)
                            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0x8Eu);
                            // addu        $s3, $v1, $v0
                            c.S3 = c.V1 + c.V0;
                        } else {
                            // lh          $v1, 0x2($s4)
                            c.V1 = (uint)(short)mem.ReadU16(c.S4 + 0x2u);
                            // lh          $v0, 0x8E($s4)
                            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0x8Eu);
                            // subu        $s3, $v1, $v0
                            c.S3 = c.V1 - c.V0;
                        }
                        // lui         $v0, 0x8007
                        c.V0 = 2147942400u;
                        // lh          $v0, 0x3092($v0)
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12434u);
                        // lh          $v1, 0x20($s1)
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 32u);
                        // lh          $a0, 0x22($s1)
                        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 34u);
                        // subu        $a1, $s7, $v0
                        c.A1 = c.S7 - c.V0;
                        // subu        $a1, $a1, $a0
                        c.A1 = c.A1 - c.A0;
                        // A negative A1 means this segment's 0x22 lies past 448 minus the short at
                        // 0x80073092. The walk stops without steering, and the segment is clamped
                        // after the loop.
                        if ((int)c.A1 < 0) {
                            // subu        $s3, $s3, $v1
                            c.S3 = c.S3 - c.V1;
                            hitFloor = true;
                            break;
                        }
                        // subu        $s3, $s3, $v1
                        c.S3 = c.S3 - c.V1;
                        if ((int)c.S3 >= 0) {
                            // or          $v0, $s3, $zero
                            c.V0 = c.S3;
                        } else {
                            // or          $v0, $s3, $zero
                            c.V0 = c.S3;
                            // subu        $v0, $zero, $v0
                            c.V0 = 0u - c.V0;
                        }
                        // slti        $v0, $v0, 0x40
                        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                        // S2 is 1 only when both |S3| and |A1| are below 64. It selects the halved
                        // turn and the shorter countdown, and it turns off the random jitter.
                        if (c.V0 == 0x0u) {
                            // or          $s2, $zero, $zero
                            c.S2 = 0u;
                        } else {
                            // or          $s2, $zero, $zero
                            c.S2 = 0u;
                            if ((int)c.A1 >= 0) {
                                // or          $v0, $a1, $zero
                                c.V0 = c.A1;
                            } else {
                                // or          $v0, $a1, $zero
                                c.V0 = c.A1;
                                // subu        $v0, $zero, $v0
                                c.V0 = 0u - c.V0;
                            }
                            // slti        $v0, $v0, 0x40
                            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                            // or          $s2, $v0, $zero
                            c.S2 = c.V0;
                        }
                        // lh          $v0, 0x8C($s4)
                        c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0x8Cu);
                        // 0x8C is a countdown. The turn step in 0x86 is recomputed only when it is
                        // zero, and then it is reloaded with 4, or with 2 when S2 says the target
                        // is close. It drops by one per segment visited, not per call.
                        if (c.V0 != 0x0u) {
                            // addiu       $v0, $zero, 0x4
                            c.V0 = 4u;
                        } else {
                            // addiu       $v0, $zero, 0x4
                            c.V0 = 4u;
                            // andi        $s0, $s2, 0xFF
                            c.S0 = c.S2 & 0xFFu;
                            if (c.S0 == 0x0u) {
                                // sh          $v0, 0x8C($s4)
                                mem.WriteU16(c.S4 + 0x8Cu, (ushort)c.V0);
                            } else {
                                // sh          $v0, 0x8C($s4)
                                mem.WriteU16(c.S4 + 0x8Cu, (ushort)c.V0);
                                // addiu       $v0, $zero, 0x2
                                c.V0 = 2u;
                                // sh          $v0, 0x8C($s4)
                                mem.WriteU16(c.S4 + 0x8Cu, (ushort)c.V0);
                            }
                            // subu        $a0, $zero, $a1
                            c.A0 = 0u - c.A1;
                            // jal         ratan2
                            // or          $a1, $s3, $zero
                            c.A1 = c.S3;
                            c.RA = 2149156532u;
                            SoTN_main.ratan2(c, m);
                            // subu        $a0, $v0, $s5
                            c.A0 = c.V0 - c.S5;
                            // sll         $v0, $a0, 16
                            c.V0 = c.A0 << 16;
                            // sra         $v0, $v0, 16
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // slti        $v0, $v0, 0x801
                            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                            // The difference between the ratan2 result and the heading in S5 is
                            // wrapped into -2048..2048 of the 4096-unit circle, so the turn takes
                            // the short way round. Example: target 3900 and heading 100 give 3800,
                            // which becomes -296.
                            if (c.V0 != 0x0u) {
                                // or          $v1, $a0, $zero
                                c.V1 = c.A0;
                            } else {
                                // or          $v1, $a0, $zero
                                c.V1 = c.A0;
                                c.V1 = c.A0 - 4096u;
                            }
                            // sll         $v0, $v1, 16
                            c.V0 = c.V1 << 16;
                            // sra         $v0, $v0, 16
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // slti        $v0, $v0, -0x800
                            c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
                            if (c.V0 != 0x0u) {
                                c.V1 = c.V1 + 4096u;
                            }
                            if (c.S0 != 0x0u) {
                                // sll         $v0, $v1, 16
                                c.V0 = c.V1 << 16;
                                // Halving for a close target: adding the sign bit (V0 >> 31)
                                // before the shift makes the divide round toward zero, so -5 gives
                                // -2, not -3. The shift is logical on a uint, but only the low 16
                                // bits reach 0x86, and those match the signed result.
                                c.V1 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.V0 >> 31;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = c.V1 >> 1;
                            } else {
                                // sll         $v0, $v1, 16
                                c.V0 = c.V1 << 16;
                                // sra         $v0, $v0, 16
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // Quartering for a far target also rounds toward zero: a negative
                                // delta gets 3 added first, so -5 gives -1 and 5 gives 1. Only the
                                // low 16 bits are stored, so the logical shift on the uint does
                                // not change what lands in 0x86.
                                if ((int)c.V0 >= 0) {
                                    c.V1 = c.V0 >> 2;
                                } else {
                                    c.V1 = c.V0 >> 2;
                                    c.V0 = c.V0 + 3u;
                                    c.V1 = c.V0 >> 2;
                                }
                            }
                            // sh          $v1, 0x86($s4)
                            mem.WriteU16(c.S4 + 0x86u, (ushort)c.V1);
                        }
                        // lhu         $v0, 0x86($s4)
                        c.V0 = mem.ReadU16(c.S4 + 0x86u);
                        // addu        $s0, $s5, $v0
                        c.S0 = c.S5 + c.V0;
                        // andi        $v0, $s2, 0xFF
                        c.V0 = c.S2 & 0xFFu;
                        // Without a close target, the new heading gets one of four offsets from
                        // Random_rbo8: +192, +64, -64 or -192, that is 192 minus 0..3 times 128. A
                        // close target gets no jitter. The sum is then masked to 0..4095.
                        if (c.V0 != 0x0u) {
                            // or          $s5, $s0, $zero
                            c.S5 = c.S0;
                        } else {
                            // or          $s5, $s0, $zero
                            c.S5 = c.S0;
                            // jal         Random_rbo8
                            c.RA = 2149156668u;
                            Random_rbo8(c, m);
                            // addiu       $v1, $s0, 0xC0
                            c.V1 = c.S0 + 192u;
                            // andi        $v0, $v0, 0x3
                            c.V0 = c.V0 & 0x3u;
                            // sll         $v0, $v0, 7
                            c.V0 = c.V0 << 7;
                            // subu        $s5, $v1, $v0
                            c.S5 = c.V1 - c.V0;
                        }
                        // andi        $s0, $s5, 0xFFF
                        c.S0 = c.S5 & 0xFFFu;
                        // lw          $s2, 0x0($s1)
                        c.S2 = mem.ReadU32(c.S1 + 0u);
                        // A segment with no successor ends the walk before the heading is stored.
                        // 0x84 keeps its old value and the cursor in 0x80 stays on this segment.
                        if (c.S2 == 0x0u) {
                            // or          $s5, $s0, $zero
                            c.S5 = c.S0;
                            chainEnd = true;
                            break;
                        }
                        // or          $s5, $s0, $zero
                        c.S5 = c.S0;
                        // lw          $v0, 0x20($s1)
                        c.V0 = mem.ReadU32(c.S1 + 0x20u);
                        // or          $a0, $s0, $zero
                        c.A0 = c.S0;
                        // sw          $v0, 0x8($s2)
                        mem.WriteU32(c.S2 + 0x8u, c.V0);
                        // lw          $v0, 0x2C($s1)
                        c.V0 = mem.ReadU32(c.S1 + 0x2Cu);
                        // lui         $s1, 0x8007
                        c.S1 = 2147942400u;
                        // addiu       $s1, $s1, 0x33D8
                        c.S1 = c.S1 + 13272u;
                        // sw          $v0, 0x14($s2)
                        mem.WriteU32(c.S2 + 0x14u, c.V0);
                        // sh          $s5, 0x84($s4)
                        mem.WriteU16(c.S4 + 0x84u, (ushort)c.S5);
                        // sw          $s2, 0x80($s4)
                        mem.WriteU32(c.S4 + 0x80u, c.S2);
                        // jal         rcos
                        c.RA = 2149156744u;
                        // The successor starts from this segment's 0x20/0x22 pair, copied as one
                        // word into its 0x8/0xA, and 0x2C/0x2E goes to its 0x14 the same way. It
                        // is then placed 12 units along the new heading. rcos and rsin return 4096
                        // for one, so heading 0 adds 12 to 0x20 and nothing to 0x22. The sine term
                        // is subtracted from 0x22.
                        SoTN_main.rcos(c, m);
                        // sll         $v1, $v0, 1
                        c.V1 = c.V0 << 1;
                        // addu        $v1, $v1, $v0
                        c.V1 = c.V1 + c.V0;
                        // sll         $v1, $v1, 2
                        c.V1 = c.V1 << 2;
                        // sra         $s3, $v1, 12
                        c.S3 = (uint)((int)c.V1 >> 12);
                        // or          $a0, $s0, $zero
                        c.A0 = c.S0;
                        // jal         rsin
                        c.RA = 2149156768u;
                        SoTN_main.rsin(c, m);
                        // addiu       $s0, $s0, -0x400
                        c.S0 = c.S0 - 1024u;
                        // sll         $s0, $s0, 16
                        c.S0 = c.S0 << 16;
                        // sra         $s0, $s0, 16
                        c.S0 = (uint)((int)c.S0 >> 16);
                        // lhu         $v1, 0x8($s2)
                        c.V1 = mem.ReadU16(c.S2 + 0x8u);
                        // or          $a0, $s0, $zero
                        c.A0 = c.S0;
                        // addu        $v1, $v1, $s3
                        c.V1 = c.V1 + c.S3;
                        // sh          $v1, 0x20($s2)
                        mem.WriteU16(c.S2 + 0x20u, (ushort)c.V1);
                        // sll         $v1, $v0, 1
                        c.V1 = c.V0 << 1;
                        // addu        $v1, $v1, $v0
                        c.V1 = c.V1 + c.V0;
                        // sll         $v1, $v1, 2
                        c.V1 = c.V1 << 2;
                        // lhu         $v0, 0xA($s2)
                        c.V0 = mem.ReadU16(c.S2 + 0xAu);
                        // sra         $v1, $v1, 12
                        c.V1 = (uint)((int)c.V1 >> 12);
                        // subu        $v0, $v0, $v1
                        c.V0 = c.V0 - c.V1;
                        // sh          $v0, 0x22($s2)
                        mem.WriteU16(c.S2 + 0x22u, (ushort)c.V0);
                        // jal         rcos
                        c.RA = 2149156828u;
                        // A second point, 16 units from the new 0x20/0x22 along the heading minus
                        // 0x400 (a quarter of the circle), goes into 0x2C/0x2E. Example: heading
                        // 0x400 gives angle 0, so 0x2C = 0x20 + 16 and 0x2E = 0x22.
                        SoTN_main.rcos(c, m);
                        // sll         $v0, $v0, 4
                        c.V0 = c.V0 << 4;
                        // sra         $s3, $v0, 12
                        c.S3 = (uint)((int)c.V0 >> 12);
                        // or          $a0, $s0, $zero
                        c.A0 = c.S0;
                        // jal         rsin
                        c.RA = 2149156844u;
                        SoTN_main.rsin(c, m);
                        // addiu       $v1, $zero, 0x37
                        c.V1 = 55u;
                        // lhu         $a0, 0x20($s2)
                        c.A0 = mem.ReadU16(c.S2 + 0x20u);
                        // sll         $v0, $v0, 4
                        c.V0 = c.V0 << 4;
                        // sh          $v1, 0x32($s2)
                        mem.WriteU16(c.S2 + 0x32u, (ushort)c.V1);
                        // addu        $a0, $a0, $s3
                        c.A0 = c.A0 + c.S3;
                        // sll         $v1, $a0, 16
                        c.V1 = c.A0 << 16;
                        // sra         $s3, $v1, 16
                        c.S3 = (uint)((int)c.V1 >> 16);
                        // lhu         $v1, 0x22($s2)
                        c.V1 = mem.ReadU16(c.S2 + 0x22u);
                        // sra         $v0, $v0, 12
                        c.V0 = (uint)((int)c.V0 >> 12);
                        // sh          $a0, 0x2C($s2)
                        mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.A0);
                        // subu        $v1, $v1, $v0
                        c.V1 = c.V1 - c.V0;
                        // sll         $v0, $v1, 16
                        c.V0 = c.V1 << 16;
                        // sra         $a1, $v0, 16
                        c.A1 = (uint)((int)c.V0 >> 16);
                        // sh          $v1, 0x2E($s2)
                        mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V1);
                        // lui         $v0, 0x8007
                        c.V0 = 2147942400u;
                        // lh          $v0, 0x33DA($v0)
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
                        // lui         $v1, 0x8007
                        c.V1 = 2147942400u;
                        // lh          $v1, 0x33DE($v1)
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13278u);
                        // subu        $s3, $s3, $v0
                        c.S3 = c.S3 - c.V0;
                        // A spawn is tried only when 0x2C/0x2E lies within 11 units on both axes
                        // of the shorts at 0x800733DA and 0x800733DE.
                        if ((int)c.S3 >= 0) {
                            // or          $v0, $s3, $zero
                            c.V0 = c.S3;
                        } else {
                            // or          $v0, $s3, $zero
                            c.V0 = c.S3;
                            // subu        $v0, $zero, $v0
                            c.V0 = 0u - c.V0;
                        }
                        // slti        $v0, $v0, 0xC
                        c.V0 = (uint)((int)c.V0 < 12 ? 1 : 0);
                        if (c.V0 == 0x0u) {
                            // subu        $a1, $a1, $v1
                            c.A1 = c.A1 - c.V1;
                        } else {
                            // subu        $a1, $a1, $v1
                            c.A1 = c.A1 - c.V1;
                            if ((int)c.A1 >= 0) {
                                // or          $v0, $a1, $zero
                                c.V0 = c.A1;
                            } else {
                                // or          $v0, $a1, $zero
                                c.V0 = c.A1;
                                // subu        $v0, $zero, $v0
                                c.V0 = 0u - c.V0;
                            }
                            // slti        $v0, $v0, 0xC
                            c.V0 = (uint)((int)c.V0 < 12 ? 1 : 0);
                            if (c.V0 != 0x0u) {
                                // lui         $a1, 0x8008
                                c.A1 = 2148007936u;
                                // addiu       $a1, $a1, -0x3F28
                                c.A1 = c.A1 - 16168u;
                                // addiu       $a0, $s1, 0x7580
                                c.A0 = c.S1 + 30080u;
                                // jal         RBO8_AllocEntity
                                c.RA = 2149156984u;
                                RBO8_AllocEntity(c, m);
                                // or          $s1, $v0, $zero
                                c.S1 = c.V0;
                                // A failed allocation skips only this spawn, and the walk goes on.
                                if (c.S1 == 0x0u) {
                                    // addiu       $a0, $zero, 0x1D
                                    c.A0 = 29u;
                                } else {
                                    // addiu       $a0, $zero, 0x1D
                                    c.A0 = 29u;
                                    // jal         RBO8_CreateEntityFromCurrentEntity
                                    // or          $a1, $s1, $zero
                                    c.A1 = c.S1;
                                    c.RA = 2149157004u;
                                    // The new entity is made with A0 = 29 from the current one and
                                    // then moved to the segment's 0x2C/0x2E point.
                                    RBO8_CreateEntityFromCurrentEntity(c, m);
                                    // lhu         $v0, 0x2C($s2)
                                    c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                                    // sh          $v0, 0x2($s1)
                                    mem.WriteU16(c.S1 + 0x2u, (ushort)c.V0);
                                    // lhu         $v0, 0x2E($s2)
                                    c.V0 = mem.ReadU16(c.S2 + 0x2Eu);
                                    // sh          $v0, 0x6($s1)
                                    mem.WriteU16(c.S1 + 0x6u, (ushort)c.V0);
                                }
                            }
                        }
                        // lhu         $v0, 0x8C($s4)
                        c.V0 = mem.ReadU16(c.S4 + 0x8Cu);
                        // addiu       $s6, $s6, 0x1
                        c.S6 = c.S6 + 1u;
                        // addiu       $v0, $v0, -0x1
                        c.V0 = c.V0 - 1u;
                        // sh          $v0, 0x8C($s4)
                        mem.WriteU16(c.S4 + 0x8Cu, (ushort)c.V0);
                        // slti        $v0, $s6, 0x6
                        c.V0 = (uint)((int)c.S6 < 6 ? 1 : 0);
                    } while (c.V0 != 0x0u);
                    // V0 still holds the short read from 0x80073092 when the walk broke. Both 0x22
                    // and 0x2E of the segment that crossed are pinned to 448 minus that value.
                    // Example: 32 read there gives 416.
                    if (hitFloor) {
                        // subu        $v0, $s7, $v0
                        c.V0 = c.S7 - c.V0;
                        // sh          $v0, 0x2E($s1)
                        mem.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                        // sh          $v0, 0x22($s1)
                        mem.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                    }
                    // Leaving the walk early, by either flag, moves the state to 3. A walk that
                    // visits all six segments leaves the state at 2, and the next call resumes
                    // from the cursor in 0x80.
                    if (hitFloor || chainEnd) {
                        // addiu       $v0, $zero, 0x3
                        c.V0 = 3u;
                        // sh          $v0, 0x2C($s4)
                        mem.WriteU16(c.S4 + 0x2Cu, (ushort)c.V0);
                    }
                } else if (step == 3) {
                    // lw          $s1, 0x7C($s4)
                    c.S1 = mem.ReadU32(c.S4 + 0x7Cu);
                    if (c.S1 == 0x0u) {
                        // addiu       $v0, $zero, 0x8
                        c.V0 = 8u;
                    } else {
                        // addiu       $v0, $zero, 0x8
                        c.V0 = 8u;
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // sh          $v0, 0x32($s1)
                            mem.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                            // lw          $s1, 0x0($s1)
                            c.S1 = mem.ReadU32(c.S1 + 0u);
                        } while (c.S1 != 0x0u);
                    }
                    // lhu         $v0, 0x8E($s4)
                    c.V0 = mem.ReadU16(c.S4 + 0x8Eu);
                    // addiu       $v0, $v0, 0x8
                    c.V0 = c.V0 + 8u;
                    // sh          $v0, 0x8E($s4)
                    mem.WriteU16(c.S4 + 0x8Eu, (ushort)c.V0);
                    // lh          $v0, 0x8E($s4)
                    c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0x8Eu);
                    // addiu       $v1, $zero, 0x1
                    c.V1 = 1u;
                    // slti        $v0, $v0, 0x81
                    c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
                    // 0x8E rises by 8 per pass through state 3. Starting from the -128 written in
                    // state 0, it reaches 136 on the 33rd pass, and only then (a signed value
                    // above 128) is the entity destroyed. Earlier passes send it back to state 1,
                    // which re-anchors the chain.
                    if (c.V0 != 0x0u) {
                        // sh          $v1, 0x2C($s4)
                        mem.WriteU16(c.S4 + 0x2Cu, (ushort)c.V1);
                    } else {
                        // sh          $v1, 0x2C($s4)
                        mem.WriteU16(c.S4 + 0x2Cu, (ushort)c.V1);
                        // or          $a0, $s4, $zero
                        c.A0 = c.S4;
                        destroy = true;
                    }
                }
            }
            // Every path that sets destroy leaves the entity in A0. At the first check it is still
            // the value from entry; elsewhere it is copied from S4.
            if (destroy) {
                // jal         DestroyEntity_rbo8
                c.RA = 2149157172u;
                DestroyEntity_rbo8(c, m);
            }
            // lw          $ra, 0x38($sp)
            c.RA = mem.ReadU32(c.SP + 0x38u);
            // lw          $s7, 0x34($sp)
            c.S7 = mem.ReadU32(c.SP + 0x34u);
            // lw          $s6, 0x30($sp)
            c.S6 = mem.ReadU32(c.SP + 0x30u);
            // lw          $s5, 0x2C($sp)
            c.S5 = mem.ReadU32(c.SP + 0x2Cu);
            // lw          $s4, 0x28($sp)
            c.S4 = mem.ReadU32(c.SP + 0x28u);
            // lw          $s3, 0x24($sp)
            c.S3 = mem.ReadU32(c.SP + 0x24u);
            // lw          $s2, 0x20($sp)
            c.S2 = mem.ReadU32(c.SP + 0x20u);
            // lw          $s1, 0x1C($sp)
            c.S1 = mem.ReadU32(c.SP + 0x1Cu);
            // lw          $s0, 0x18($sp)
            c.S0 = mem.ReadU32(c.SP + 0x18u);
            // jr          $ra
            // addiu       $sp, $sp, 0x40
            c.SP = c.SP + 0x40u;
        }

        /// <summary>
        /// Per-call update for the entity passed in A0, kept in S2, whose parent pointer is at
        /// 0xA0. The 0x28-byte frame saves RA and S0..S3. The state at 0x2C means: 0 spawns pieces,
        /// 1 follows the parent, 2 sets the drift, and 3 drifts until out of range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80198964(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // destroy starts true, so both early exits destroy without further assignment. Each
            // state that keeps the entity clears it.
            bool destroy = true;
            // addiu       $sp, $sp, -0x28
            c.SP = c.SP - 0x28u;
            // sw          $s2, 0x18($sp)
            mem.WriteU32(c.SP + 0x18u, c.S2);
            // or          $s2, $a0, $zero
            c.S2 = c.A0;
            // sw          $ra, 0x20($sp)
            mem.WriteU32(c.SP + 0x20u, c.RA);
            // sw          $s3, 0x1C($sp)
            mem.WriteU32(c.SP + 0x1Cu, c.S3);
            // sw          $s1, 0x14($sp)
            mem.WriteU32(c.SP + 0x14u, c.S1);
            // sw          $s0, 0x10($sp)
            mem.WriteU32(c.SP + 0x10u, c.S0);
            // lw          $s0, 0xA0($s2)
            c.S0 = mem.ReadU32(c.S2 + 0xA0u);
            // lhu         $v1, 0x26($s0)
            c.V1 = mem.ReadU16(c.S0 + 0x26u);
            // addiu       $v0, $zero, 0x17
            c.V0 = 23u;
            // The parent's 0x26 must be 23. Any other value destroys this entity before its state
            // is looked at.
            if (c.V1 == c.V0) {
                // lui         $v0, %hi(gGameState)
                c.V0 = 2149056512u;
                // lw          $v0, %lo(gGameState)($v0)
                c.V0 = mem.ReadU32(c.V0 + 0x0C0Cu);
                if (c.V0 != 0x0u) {
                    // addiu       $v0, $zero, 0x1
                    c.V0 = 1u;
                } else {
                    // addiu       $v0, $zero, 0x1
                    c.V0 = 1u;
                    // lhu         $v1, 0x2C($s2)
                    c.V1 = mem.ReadU16(c.S2 + 0x2Cu);
                    // A state above 3 reaches the final else, which clears destroy, so the entity
                    // is left as it is.
                    int step = -1;
                    if (c.V1 == c.V0) {
                        // slti        $v0, $v1, 0x2
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        step = 1;
                    } else {
                        // slti        $v0, $v1, 0x2
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V0 != 0x0u) {
                            if (c.V1 == 0x0u) {
                                step = 0;
                            }
                        } else {
                            // addiu       $v0, $zero, 0x2
                            c.V0 = 2u;
                            if (c.V1 == c.V0) {
                                // addiu       $v0, $zero, 0x3
                                c.V0 = 3u;
                                step = 2;
                            } else {
                                // addiu       $v0, $zero, 0x3
                                c.V0 = 3u;
                                if (c.V1 == c.V0) {
                                    step = 3;
                                }
                            }
                        }
                    }
                    if (step == 0) {
                        // lui         $a0, 0x8018
                        c.A0 = 2149056512u;
                        // addiu       $a0, $a0, 0xA2C
                        c.A0 = c.A0 + 2604u;
                        // jal         RBO8_InitializeEntity
                        c.RA = 2149157376u;
                        RBO8_InitializeEntity(c, m);
                        // lhu         $v0, 0x30($s2)
                        c.V0 = mem.ReadU16(c.S2 + 0x30u);
                        // Only an entity whose 0x30 is zero spawns pieces. It makes six with A0 =
                        // 27, and each piece gets this entity at 0xA0, its loop index 0..5 in
                        // 0x30, and a copy of 0x14. A failed allocation skips that piece but the
                        // count still advances, so fewer than six may exist.
                        if (c.V0 == 0x0u) {
                            // or          $s1, $zero, $zero
                            c.S1 = 0u;
                            // lui         $s3, 0x8008
                            c.S3 = 2148007936u;
                            // addiu       $s3, $s3, -0x27A8
                            c.S3 = c.S3 - 10152u;
                            // or          $a0, $s3, $zero
                            c.A0 = c.S3;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // addiu       $a1, $s3, 0x1780
                                c.A1 = c.S3 + 6016u;
                                // jal         RBO8_AllocEntity
                                c.RA = 2149157416u;
                                RBO8_AllocEntity(c, m);
                                // or          $s0, $v0, $zero
                                c.S0 = c.V0;
                                if (c.S0 == 0x0u) {
                                    // addiu       $a0, $zero, 0x1B
                                    c.A0 = 27u;
                                } else {
                                    // addiu       $a0, $zero, 0x1B
                                    c.A0 = 27u;
                                    // jal         RBO8_CreateEntityFromCurrentEntity
                                    // or          $a1, $s0, $zero
                                    c.A1 = c.S0;
                                    c.RA = 2149157436u;
                                    RBO8_CreateEntityFromCurrentEntity(c, m);
                                    // sw          $s2, 0xA0($s0)
                                    mem.WriteU32(c.S0 + 160u, c.S2);
                                    // lhu         $v0, 0x14($s2)
                                    c.V0 = mem.ReadU16(c.S2 + 0x14u);
                                    // sh          $s1, 0x30($s0)
                                    mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                                    // sh          $v0, 0x14($s0)
                                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                }
                                // addiu       $s1, $s1, 0x1
                                c.S1 = c.S1 + 1u;
                                // slti        $v0, $s1, 0x6
                                c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                                if (c.V0 == 0x0u) {
                                    break;
                                }
                                // or          $a0, $s3, $zero
                                c.A0 = c.S3;
                            }
                            // or          $a0, $s3, $zero
                            c.A0 = c.S3;
                        }
                        // lw          $s0, 0xA0($s2)
                        c.S0 = mem.ReadU32(c.S2 + 0xA0u);
                        // S0 held each new piece during the loop, so it is reloaded from 0xA0
                        // before state 1 reads the parent through it.
                        step = 1;
                    }
                    // State 1 copies the parent's 0x2 and 0x6 on every call. A nonzero byte at
                    // 0x88 moves the state on to 2 after the copy.
                    if (step == 1) {
                        // lbu         $v1, 0x88($s2)
                        c.V1 = mem.ReadU8(c.S2 + 0x88u);
                        // lhu         $v0, 0x2($s0)
                        c.V0 = mem.ReadU16(c.S0 + 0x2u);
                        // sh          $v0, 0x2($s2)
                        mem.WriteU16(c.S2 + 0x2u, (ushort)c.V0);
                        // lhu         $v0, 0x6($s0)
                        c.V0 = mem.ReadU16(c.S0 + 0x6u);
                        if (c.V1 == 0x0u) {
                            // sh          $v0, 0x6($s2)
                            mem.WriteU16(c.S2 + 0x6u, (ushort)c.V0);
                        } else {
                            // sh          $v0, 0x6($s2)
                            mem.WriteU16(c.S2 + 0x6u, (ushort)c.V0);
                            // lhu         $v0, 0x2C($s2)
                            c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                            // addiu       $v0, $v0, 0x1
                            c.V0 = c.V0 + 1u;
                            // sh          $v0, 0x2C($s2)
                            mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                        }
                        destroy = false;
                    } else if (step == 2 || step == 3) {
                        if (step == 2) {
                            // lhu         $v0, 0x14($s2)
                            c.V0 = mem.ReadU16(c.S2 + 0x14u);
                            // 0x8 is set to 0x60000 when 0x14 is nonzero and to -0x60000
                            // otherwise. 0xC is cleared and the state advances, so this setup
                            // happens once.
                            if (c.V0 != 0x0u) {
                                // lui         $v0, 0x6
                                c.V0 = 393216u;
                            } else {
                                // lui         $v0, 0xFFFA
                                c.V0 = 4294574080u;
                            }
                            // sw          $v0, 0x8($s2)
                            mem.WriteU32(c.S2 + 0x8u, c.V0);
                            // lhu         $v0, 0x2C($s2)
                            c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                            // sw          $zero, 0xC($s2)
                            mem.WriteU32(c.S2 + 0xCu, 0u);
                            // addiu       $v0, $v0, 0x1
                            c.V0 = c.V0 + 1u;
                            // sh          $v0, 0x2C($s2)
                            mem.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
                        }
                        c.RA = 2149157576u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149176676u);
                        // lw          $v1, 0x8($s2)
                        c.V1 = mem.ReadU32(c.S2 + 0x8u);
                        // The word at 0x8 grows by itself divided by 128, rounded toward zero
                        // because 127 is added to negatives before the shift. Example: 0x60000
                        // gains 0xC00 to become 0x60C00, and -0x60000 becomes -0x60C00. The
                        // magnitude grows on every call.
                        if ((int)c.V1 >= 0) {
                            // or          $v0, $v1, $zero
                            c.V0 = c.V1;
                        } else {
                            // or          $v0, $v1, $zero
                            c.V0 = c.V1;
                            // addiu       $v0, $v0, 0x7F
                            c.V0 = c.V1 + 127u;
                        }
                        // sra         $v0, $v0, 7
                        c.V0 = (uint)((int)c.V0 >> 7);
                        // addu        $v0, $v0, $v1
                        c.V0 = c.V0 + c.V1;
                        // sw          $v0, 0x8($s2)
                        mem.WriteU32(c.S2 + 0x8u, c.V0);
                        // lh          $v0, 0x2($s2)
                        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x2u);
                        // lui         $v1, 0x8007
                        c.V1 = 2147942400u;
                        // lh          $v1, 0x308E($v1)
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430u);
                        // addu        $v0, $v0, $v1
                        c.V0 = c.V0 + c.V1;
                        // addiu       $v0, $v0, 0x40
                        c.V0 = c.V0 + 64u;
                        // sltiu       $v0, $v0, 0x281
                        c.V0 = (uint)(c.V0 < 641u ? 1 : 0);
                        // The entity is kept while its 0x2 plus the short at 0x8007308E plus 64
                        // lies in 0..640. The unsigned compare also rejects negative sums, so the
                        // accepted range before the +64 is -64..576. Outside that range the entity
                        // is destroyed.
                        if (c.V0 != 0x0u) {
                            destroy = false;
                        }
                    } else {
                        destroy = false;
                    }
                }
                if (destroy) {
                    // or          $a0, $s2, $zero
                    c.A0 = c.S2;
                }
            }
            if (destroy) {
                // jal         DestroyEntity_rbo8
                c.RA = 2149157656u;
                DestroyEntity_rbo8(c, m);
            }
            // lw          $ra, 0x20($sp)
            c.RA = mem.ReadU32(c.SP + 0x20u);
            // lw          $s3, 0x1C($sp)
            c.S3 = mem.ReadU32(c.SP + 0x1Cu);
            // lw          $s2, 0x18($sp)
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            // lw          $s1, 0x14($sp)
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            // lw          $s0, 0x10($sp)
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            // jr          $ra
            // addiu       $sp, $sp, 0x28
            c.SP = c.SP + 0x28u;
        }
    }
}
