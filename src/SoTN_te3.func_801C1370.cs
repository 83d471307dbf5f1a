using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_te3 {
        /// <summary>
        /// Handles one node of a list linked through the word at offset 0 of A2, then passes
        /// control to the continuation, which moves to the next node. A node whose u16 at 0x32
        /// equals A3 is skipped. A3 is also the value written there when a node finishes, so
        /// finished nodes are passed over on later visits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1370(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* lhu $v0, 0x32($a2) */
            c.V0 = r.ReadU16(c.A2 + 50u);
            /* beq $v0, $a3, 0x801C144C */
            if (c.V0 == c.A3) {
                func_801C144C(c, m);
                return;
            }
            /* lbu $v0, 0x13($a2) */
            c.V0 = r.ReadU8(c.A2 + 19u);
            /* andi $v0, $v0, 0x3 */
            c.V0 = c.V0 & 3u;
            // The low two bits of the counter at 0x13 are tested before it is incremented. A
            // node's first visit (counter 0) therefore takes the second arm. After that the arms
            // run three visits to one: counts 1, 2 and 3 take this arm, and 4 takes the other.
            if (c.V0 != 0u) {
                /* lhu $v1, 0x16($a2) */
                c.V1 = r.ReadU16(c.A2 + 22u);
                /* lhu $a0, 0x2e($a2) */
                c.A0 = r.ReadU16(c.A2 + 46u);
                /* addiu $v0, $v1, -0x1 */
                c.V0 = c.V1 - 1u;
                /* sh $v0, 0x16($a2) */
                r.WriteU16(c.A2 + 22u, (ushort)c.V0);
                /* addiu $v0, $a0, -0x1 */
                c.V0 = c.A0 - 1u;
                /* sh $v1, 0xa($a2) */
                r.WriteU16(c.A2 + 10u, (ushort)c.V1);
                /* sh $v0, 0x2e($a2) */
                r.WriteU16(c.A2 + 46u, (ushort)c.V0);
                /* sh $a0, 0x22($a2) */
                r.WriteU16(c.A2 + 34u, (ushort)c.A0);
            } else {
                /* lhu $v0, 0x2e($a2) */
                c.V0 = r.ReadU16(c.A2 + 46u);
                /* lhu $v1, 0x20($a2) */
                c.V1 = r.ReadU16(c.A2 + 32u);
                /* lhu $a0, 0x2c($a2) */
                c.A0 = r.ReadU16(c.A2 + 44u);
                /* addiu $v0, $v0, -0x2 */
                c.V0 = c.V0 - 2u;
                /* sh $v0, 0x2e($a2) */
                r.WriteU16(c.A2 + 46u, (ushort)c.V0);
                /* sh $v0, 0x22($a2) */
                r.WriteU16(c.A2 + 34u, (ushort)c.V0);
                /* addiu $v0, $v1, 0x1 */
                c.V0 = c.V1 + 1u;
                /* sh $v0, 0x20($a2) */
                r.WriteU16(c.A2 + 32u, (ushort)c.V0);
                /* addiu $v0, $a0, -0x1 */
                c.V0 = c.A0 - 1u;
                /* sh $v1, 0x8($a2) */
                r.WriteU16(c.A2 + 8u, (ushort)c.V1);
                /* sh $v0, 0x2c($a2) */
                r.WriteU16(c.A2 + 44u, (ushort)c.V0);
                /* sh $a0, 0x14($a2) */
                r.WriteU16(c.A2 + 20u, (ushort)c.A0);
            }
            /* lbu $v1, 0x28($a2) */
            c.V1 = r.ReadU8(c.A2 + 40u);
            /* lbu $a0, 0x29($a2) */
            c.A0 = r.ReadU8(c.A2 + 41u);
            /* lbu $v0, 0x13($a2) */
            c.V0 = r.ReadU8(c.A2 + 19u);
            /* addiu $v1, $v1, -0x6 */
            c.V1 = c.V1 - 6u;
            /* addiu $v0, $v0, 0x1 */
            c.V0 = c.V0 + 1u;
            /* sb $v0, 0x13($a2) */
            r.WriteU8(c.A2 + 19u, (byte)c.V0);
            /* lbu $v0, 0x2a($a2) */
            c.V0 = r.ReadU8(c.A2 + 42u);
            /* lbu $a1, 0x13($a2) */
            c.A1 = r.ReadU8(c.A2 + 19u);
            // The continuation at this address reads V1 (byte 0x28 minus 6), A0 (byte 0x29, not
            // yet reduced), V0 (byte 0x2A) and A1 (the counter just stored). None of these may be
            // reused before the call.
            Dispatcher.Call(c, m, 0x801C1408);
            return;
        }
        /// <summary>
        /// Continuation of func_801C1370. Once the incremented counter reaches 17, the node gets A3
        /// at 0x32 and is skipped from then on. Starting from 0, that happens on the 17th visit, by
        /// which point each byte has dropped by 6 × 17 = 102.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_te3(CpuContext c, IMemory m) {
            // Writes the three bytes, each reduced by 6, into four slots 12 bytes apart: offsets
            // 4, 16, 28 and 40, plus the two bytes after each. The subtraction wraps within a
            // byte, so 3 minus 6 stores 253.
            var r = (PSMemory)m;
            /* addiu $a0, $a0, -0x6 */
            c.A0 = c.A0 - 6u;
            /* sb $v1, 0x28($a2) */
            r.WriteU8(c.A2 + 40u, (byte)c.V1);
            /* sb $v1, 0x1c($a2) */
            r.WriteU8(c.A2 + 28u, (byte)c.V1);
            /* sb $v1, 0x10($a2) */
            r.WriteU8(c.A2 + 16u, (byte)c.V1);
            /* sb $v1, 0x4($a2) */
            r.WriteU8(c.A2 + 4u, (byte)c.V1);
            /* sb $a0, 0x29($a2) */
            r.WriteU8(c.A2 + 41u, (byte)c.A0);
            /* sb $a0, 0x1d($a2) */
            r.WriteU8(c.A2 + 29u, (byte)c.A0);
            /* sb $a0, 0x11($a2) */
            r.WriteU8(c.A2 + 17u, (byte)c.A0);
            /* sb $a0, 0x5($a2) */
            r.WriteU8(c.A2 + 5u, (byte)c.A0);
            /* addiu $v0, $v0, -0x6 */
            c.V0 = c.V0 - 6u;
            /* sltiu $a1, $a1, 0x11 */
            c.A1 = (uint)(c.A1 < 17u ? 1 : 0);
            /* sb $v0, 0x2a($a2) */
            r.WriteU8(c.A2 + 42u, (byte)c.V0);
            /* sb $v0, 0x1e($a2) */
            r.WriteU8(c.A2 + 30u, (byte)c.V0);
            /* sb $v0, 0x12($a2) */
            r.WriteU8(c.A2 + 18u, (byte)c.V0);
            /* beqz $a1, .L801C144C */
            if (c.A1 != 0u) {
                /* sb $v0, 0x6($a2) */
                r.WriteU8(c.A2 + 6u, (byte)c.V0);
            } else {
                /* sb $v0, 0x6($a2) */
                r.WriteU8(c.A2 + 6u, (byte)c.V0);
                /* sh $a3, 0x32($a2) */
                r.WriteU16(c.A2 + 50u, (ushort)c.A3);
            }
            /* lw $a2, 0x0($a2) */
            c.A2 = r.ReadU32(c.A2);
            /* bnez $a2, 0x801C1370 */
            if (c.A2 != 0u) {
                // Each further node adds nested calls instead of looping, so stack depth grows
                // with the length of the list.
                func_801C1370(c, m);
                return;
            }
            /* lw $ra, 0x44($sp) */
            c.RA = r.ReadU32(c.SP + 68u);
            /* lw $s6, 0x40($sp) */
            c.S6 = r.ReadU32(c.SP + 64u);
            /* lw $s5, 0x3c($sp) */
            c.S5 = r.ReadU32(c.SP + 60u);
            /* lw $s4, 0x38($sp) */
            c.S4 = r.ReadU32(c.SP + 56u);
            /* lw $s3, 0x34($sp) */
            c.S3 = r.ReadU32(c.SP + 52u);
            /* lw $s2, 0x30($sp) */
            c.S2 = r.ReadU32(c.SP + 48u);
            /* lw $s1, 0x2c($sp) */
            c.S1 = r.ReadU32(c.SP + 44u);
            /* lw $s0, 0x28($sp) */
            c.S0 = r.ReadU32(c.SP + 40u);
            /* addiu $sp, $sp, 0x48 */
            c.SP = c.SP + 72u;
            // Unwinds the frame of the routine that started the walk: it reloads ra and s0–s6 from
            // SP+40..68, then releases 72 bytes. The copy in func_801C144C must stay identical,
            // because either path can end the walk.
            return;
        }
        /// <summary>
        /// Skip path for a node already marked with A3. It advances to the next node without
        /// touching this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C144C(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* lw $a2, 0x0($a2) */
            c.A2 = r.ReadU32(c.A2);
            /* bnez $a2, 0x801C1370 */
            if (c.A2 != 0u) {
                func_801C1370(c, m);
                return;
            }
            /* lw $ra, 0x44($sp) */
            c.RA = r.ReadU32(c.SP + 68u);
            /* lw $s6, 0x40($sp) */
            c.S6 = r.ReadU32(c.SP + 64u);
            /* lw $s5, 0x3c($sp) */
            c.S5 = r.ReadU32(c.SP + 60u);
            /* lw $s4, 0x38($sp) */
            c.S4 = r.ReadU32(c.SP + 56u);
            /* lw $s3, 0x34($sp) */
            c.S3 = r.ReadU32(c.SP + 52u);
            /* lw $s2, 0x30($sp) */
            c.S2 = r.ReadU32(c.SP + 48u);
            /* lw $s1, 0x2c($sp) */
            c.S1 = r.ReadU32(c.SP + 44u);
            /* lw $s0, 0x28($sp) */
            c.S0 = r.ReadU32(c.SP + 40u);
            /* addiu $sp, $sp, 0x48 */
            c.SP = c.SP + 72u;
            return;
        }
        /// <summary>
        /// Per-frame update. Step 0 checks a bit array of ids already taken. Steps 1–4 may record
        /// this id in that array. Every frame that does not destroy the entity then calls the
        /// handler stored at 0xB8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityHeartDrop(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* addiu $sp, $sp, -0x18 */
            c.SP = c.SP - 24u;
            /* move $a2, $a0 */
            c.A2 = c.A0;
            /* sw $ra, 0x10($sp) */
            r.WriteU32(c.SP + 16u, c.RA);
            /* lhu $v0, 0x2c($a2) */
            c.V0 = r.ReadU16(c.A2 + 44u);
            // Steps 1 to 4 record the pickup only when byte 0x48 is nonzero, then jump to step 5
            // so it is recorded once. Step 5 and above only run the handler.
            if (c.V0 != 0u) {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                /* lhu $v1, 0xb4($a2) */
                c.V1 = r.ReadU16(c.A2 + 180u);
                if (c.V0 != 0u) {
                    /* lbu $v0, 0x48($a2) */
                    c.V0 = r.ReadU8(c.A2 + 72u);
                    if (c.V0 == 0u) {
                        /* srl $a1, $v1, 3 */
                        c.A1 = c.V1 >> 3;
                    } else {
                        /* srl $a1, $v1, 3 */
                        c.A1 = c.V1 >> 3;
                        /* andi $a0, $v1, 0x7 */
                        c.A0 = c.V1 & 7u;
                        /* addiu $v0, $zero, 0x1 */
                        c.V0 = 1u;
                        // The id comes from 0xB4, not 0x30, because step 0 overwrites 0x30. The
                        // byte is id >> 3 and the bit is id & 7, so id 13 sets bit 5 of byte 1.
                        // This is the same bit that step 0 tests.
                        c.At = 2147745792u;
                        /* addu $at, $at, $a1 */
                        c.At = c.At + c.A1;
                        c.V1 = r.ReadU8(c.At - 16664u);
                        /* sllv $v0, $v0, $a0 */
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.At = 2147745792u;
                        /* or $v1, $v1, $v0 */
                        c.V1 = c.V1 | c.V0;
                        /* addiu $v0, $zero, 0x5 */
                        c.V0 = 5u;
                        /* addu $at, $at, $a1 */
                        c.At = c.At + c.A1;
                        r.WriteU8(c.At - 16664u, (byte)c.V1);
                        /* sh $v0, 0x2c($a2) */
                        r.WriteU16(c.A2 + 44u, (ushort)c.V0);
                    }
                }
            } else {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                /* lhu $v0, 0x30($a2) */
                c.V0 = r.ReadU16(c.A2 + 48u);
                /* move $v1, $v0 */
                c.V1 = c.V0;
                /* andi $a0, $v1, 0xffff */
                c.A0 = c.V1 & 65535u;
                /* srl $v0, $a0, 3 */
                c.V0 = c.A0 >> 3;
                /* sh $v1, 0xb4($a2) */
                r.WriteU16(c.A2 + 180u, (ushort)c.V1);
                // An id whose bit is already set destroys the entity on its first frame, so a
                // recorded pickup does not come back.
                c.At = 2147745792u;
                /* addu $at, $at, $v0 */
                c.At = c.At + c.V0;
                c.V0 = r.ReadU8(c.At - 16664u);
                /* andi $v1, $v1, 0x7 */
                c.V1 = c.V1 & 7u;
                /* srav $v0, $v0, $v1 */
                c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
                /* andi $v0, $v0, 0x1 */
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.A2;
                    c.RA = 0x801C14E4u;
                    TE3_DestroyEntity(c, m);
                    // The entity was destroyed without running the handler. RA and SP are restored
                    // inline because the shared epilogue is skipped.
                    c.RA = r.ReadU32(c.SP + 16u);
                    c.SP = c.SP + 24u;
                    return;
                }
                // The id, scaled by 2, indexes a u16 table. Values below 128 select the first
                // handler and are kept as they are. Values of 128 and above select the second
                // handler and lose 128. The result plus 0x8000 replaces 0x30: 40 gives 0x8028, and
                // 130 gives 0x8002.
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = r.ReadU16(c.At + 5704u);
                c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 1720u;
                    r.WriteU32(c.A2 + 184u, c.V0);
                } else {
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 + 852u;
                    r.WriteU32(c.A2 + 184u, c.V0);
                    c.V1 = c.V1 - 128u;
                }
                c.V0 = 32768u;
                c.V0 = c.V1 + c.V0;
                r.WriteU16(c.A2 + 48u, (ushort)c.V0);
            }
            // Runs on every frame that keeps the entity, including the step-0 frame right after
            // the handler was chosen.
            c.V0 = r.ReadU32(c.A2 + 184u);
            /* move $a0, $a2 */
            c.A0 = c.A2;
            /* jalr $v0 */
            c.RA = 0x801C1594u;
            Dispatcher.Call(c, m, c.V0);
            /* lw $ra, 0x10($sp) */
            c.RA = r.ReadU32(c.SP + 16u);
            /* addiu $sp, $sp, 0x18 */
            c.SP = c.SP + 24u;
            return;
        }
        /// <summary>
        /// A0 walks pairs of 16-bit (x, y) offsets, ended by a halfword equal to 0x00FF. 0xFFFF
        /// does not end the list, because it sign-extends to −1. Each probe's result bit is shifted
        /// into S1, so the first pair ends up in the highest bit: results 1, 0, 1 return 5. Only
        /// the low 8 bits are returned in V0, so with more than eight pairs the earliest ones drop
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_CheckColliderOffsets(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* addiu $sp, $sp, -0x58 */
            c.SP = c.SP - 88u;
            /* sw $s0, 0x48($sp) */
            r.WriteU32(c.SP + 72u, c.S0);
            /* move $s0, $a0 */
            c.S0 = c.A0;
            /* sw $s1, 0x4c($sp) */
            r.WriteU32(c.SP + 76u, c.S1);
            /* move $s1, $zero */
            c.S1 = 0u;
            /* sw $s2, 0x50($sp) */
            r.WriteU32(c.SP + 80u, c.S2);
            // A1 is rebuilt as the y coordinate for each call, so the mode byte is kept in S2.
            c.S2 = c.A1;
            /* addiu $v0, $zero, 0xff */
            c.V0 = 255u;
            /* sw $ra, 0x54($sp) */
            r.WriteU32(c.SP + 84u, c.RA);
            while (true) {
                /* lh $v1, 0x0($s0) */
                c.V1 = (uint)(short)r.ReadU16(c.S0);
                /* lhu $a0, 0x0($s0) */
                c.A0 = r.ReadU16(c.S0);
                if (c.V1 == c.V0) {
                    break;
                }
                /* andi $v0, $s2, 0xff */
                c.V0 = c.S2 & 255u;
                Interrupts.Poll(c, m);
                // A zero low byte of the mode subtracts the x offset from the base x. Any other
                // value adds it, mirroring the probe pattern.
                if (c.V0 == 0u) {
                    /* sll $s1, $s1, 1 */
                    c.S1 = c.S1 << 1;
                    // The base entity pointer is read again for every pair, so a change made
                    // during one probe is seen by the next pair.
                    c.V0 = 2147942400u;
                    /* lw $v0, -0x3d94($v0) */
                    c.V0 = r.ReadU32(c.V0 - 15764u);
                    /* lhu $v1, 0x0($s0) */
                    c.V1 = r.ReadU16(c.S0);
                    /* lhu $v0, 0x2($v0) */
                    c.V0 = r.ReadU16(c.V0 + 2u);
                    /* addiu $s0, $s0, 0x2 */
                    c.S0 = c.S0 + 2u;
                    /* subu $v0, $v0, $v1 */
                    c.V0 = (uint)((int)c.V0 - (int)c.V1);
                } else {
                    /* sll $s1, $s1, 1 */
                    c.S1 = c.S1 << 1;
                    c.V0 = 2147942400u;
                    /* lw $v0, -0x3d94($v0) */
                    c.V0 = r.ReadU32(c.V0 - 15764u);
                    /* lhu $v0, 0x2($v0) */
                    c.V0 = r.ReadU16(c.V0 + 2u);
                    /* addiu $s0, $s0, 0x2 */
                    c.S0 = c.S0 + 2u;
                    /* addu $v0, $v0, $a0 */
                    c.V0 = c.V0 + c.A0;
                }
                /* sll $a0, $v0, 16 */
                c.A0 = c.V0 << 16;
                /* sra $a0, $a0, 16 */
                c.A0 = (uint)((int)c.A0 >> 16);
                // Both coordinates are truncated to signed 16 bits before the call: a base y of
                // 0xFFF0 plus 0x20 becomes 0x0010.
                c.V0 = 2147942400u;
                /* lw $v0, -0x3d94($v0) */
                c.V0 = r.ReadU32(c.V0 - 15764u);
                /* addiu $a2, $sp, 0x10 */
                c.A2 = c.SP + 16u;
                /* lhu $a1, 0x6($v0) */
                c.A1 = r.ReadU16(c.V0 + 6u);
                /* lhu $v0, 0x0($s0) */
                c.V0 = r.ReadU16(c.S0);
                /* move $a3, $zero */
                c.A3 = 0u;
                /* addu $a1, $a1, $v0 */
                c.A1 = c.A1 + c.V0;
                /* sll $a1, $a1, 16 */
                c.A1 = c.A1 << 16;
                // The probe routine is called through a pointer read from memory on each pass. It
                // gets the point in A0/A1, a result buffer at SP+16 inside this frame, and A3 = 0.
                // Only bit 0 of the buffer's first word is used.
                c.V0 = 2147745792u;
                c.V0 = r.ReadU32(c.V0 - 14664u);
                /* sra $a1, $a1, 16 */
                c.A1 = (uint)((int)c.A1 >> 16);
                /* jalr $v0 */
                c.RA = 0x801C1648u;
                Dispatcher.Call(c, m, c.V0);
                /* lw $v0, 0x10($sp) */
                c.V0 = r.ReadU32(c.SP + 16u);
                /* andi $v0, $v0, 0x1 */
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    /* addiu $s0, $s0, 0x2 */
                    c.S0 = c.S0 + 2u;
                } else {
                    /* addiu $s0, $s0, 0x2 */
                    c.S0 = c.S0 + 2u;
                    /* ori $s1, $s1, 0x1 */
                    c.S1 = c.S1 | 1u;
                }
                /* addiu $v0, $zero, 0xff */
                c.V0 = 255u;
            }
            /* andi $v0, $s2, 0xff */
            c.V0 = c.S2 & 255u;
            /* andi $v0, $s1, 0xff */
            c.V0 = c.S1 & 255u;
            /* lw $ra, 0x54($sp) */
            c.RA = r.ReadU32(c.SP + 84u);
            /* lw $s2, 0x50($sp) */
            c.S2 = r.ReadU32(c.SP + 80u);
            /* lw $s1, 0x4c($sp) */
            c.S1 = r.ReadU32(c.SP + 76u);
            /* lw $s0, 0x48($sp) */
            c.S0 = r.ReadU32(c.SP + 72u);
            /* addiu $sp, $sp, 0x58 */
            c.SP = c.SP + 88u;
            return;
        }
        /// <summary>
        /// Copies its position each frame from the entity whose pointer is at 0x80, and tries to
        /// spawn a child every sixth frame. Steps above 1 return at once. The entity destroys
        /// itself once the leader's u16 at 0x26 no longer matches the copy saved at 0x8C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityUnkId13(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* addiu $sp, $sp, -0x20 */
            c.SP = c.SP - 32u;
            /* sw $s0, 0x10($sp) */
            r.WriteU32(c.SP + 16u, c.S0);
            /* move $s0, $a0 */
            c.S0 = c.A0;
            /* sw $ra, 0x18($sp) */
            r.WriteU32(c.SP + 24u, c.RA);
            /* sw $s1, 0x14($sp) */
            r.WriteU32(c.SP + 20u, c.S1);
            /* lhu $v1, 0x2c($s0) */
            c.V1 = r.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                /* addiu $v0, $zero, 0x1 */
                c.V0 = 1u;
                c.A0 = 2149056512u;
                /* addiu $a0, $a0, 0x890 */
                c.A0 = c.A0 + 2192u;
                c.RA = 0x801C16D8u;
                // Step 0 initialises from the data at 0x80180000 + 0x890, then saves the leader's
                // 0x26 so a later change can be detected.
                TE3_InitializeEntity(c, m);
                /* lw $v0, 0x80($s0) */
                c.V0 = r.ReadU32(c.S0 + 128u);
                /* lhu $v0, 0x26($v0) */
                c.V0 = r.ReadU16(c.V0 + 38u);
                /* sh $v0, 0x8c($s0) */
                r.WriteU16(c.S0 + 140u, (ushort)c.V0);
            } else {
                /* addiu $v0, $zero, 0x1 */
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    c.RA = r.ReadU32(c.SP + 24u);
                    c.S1 = r.ReadU32(c.SP + 20u);
                    c.S0 = r.ReadU32(c.SP + 16u);
                    c.SP = c.SP + 32u;
                    return;
                }
            }
            /* lbu $v0, 0x7c($s0) */
            c.V0 = r.ReadU8(c.S0 + 124u);
            /* addiu $v1, $v0, 0x1 */
            c.V1 = c.V0 + 1u;
            /* sltiu $v0, $v0, 0x5 */
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            // The counter at 0x7C runs from 0 to 5. Old values 0–4 just advance it. At 5 a spawn
            // is tried and the counter returns to 0, giving one attempt every six frames. The
            // reset happens even when the spawn is skipped.
            if (c.V0 != 0u) {
                /* sb $v1, 0x7c($s0) */
                r.WriteU8(c.S0 + 124u, (byte)c.V1);
            } else {
                /* sb $v1, 0x7c($s0) */
                r.WriteU8(c.S0 + 124u, (byte)c.V1);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                /* addiu $a1, $a0, 0x1780 */
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801C1714u;
                // A zero result skips the spawn. A nonzero result is filled in as the child.
                Dispatcher.Call(c, m, 0x801BE768u);
                /* move $s1, $v0 */
                c.S1 = c.V0;
                if (c.S1 == 0u) {
                    /* addiu $a0, $zero, 0x2 */
                    c.A0 = 2u;
                } else {
                    /* addiu $a0, $zero, 0x2 */
                    c.A0 = 2u;
                    /* move $a1, $s0 */
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801C172Cu;
                    // The child gets 2 at 0x26, the handler at 0x801C0000 + 0x180, and this
                    // entity's 0x30.
                    TE3_CreateEntityFromEntity(c, m);
                    /* addiu $v0, $zero, 0x2 */
                    c.V0 = 2u;
                    /* sh $v0, 0x26($s1) */
                    r.WriteU16(c.S1 + 38u, (ushort)c.V0);
                    c.V0 = 2149318656u;
                    /* addiu $v0, $v0, 0x180 */
                    c.V0 = c.V0 + 384u;
                    /* sw $v0, 0x28($s1) */
                    r.WriteU32(c.S1 + 40u, c.V0);
                    /* lhu $v0, 0x30($s0) */
                    c.V0 = r.ReadU16(c.S0 + 48u);
                    /* sh $v0, 0x30($s1) */
                    r.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }
                /* sb $zero, 0x7c($s0) */
                r.WriteU8(c.S0 + 124u, (byte)0);
            }
            /* lw $v0, 0x80($s0) */
            c.V0 = r.ReadU32(c.S0 + 128u);
            /* lw $v1, 0x80($s0) */
            c.V1 = r.ReadU32(c.S0 + 128u);
            /* lhu $v0, 0x2($v0) */
            c.V0 = r.ReadU16(c.V0 + 2u);
            /* sh $v0, 0x2($s0) */
            r.WriteU16(c.S0 + 2u, (ushort)c.V0);
            /* lhu $v0, 0x6($v1) */
            c.V0 = r.ReadU16(c.V1 + 6u);
            /* lw $v1, 0x80($s0) */
            c.V1 = r.ReadU32(c.S0 + 128u);
            /* sh $v0, 0x6($s0) */
            r.WriteU16(c.S0 + 6u, (ushort)c.V0);
            /* lhu $v1, 0x26($v1) */
            c.V1 = r.ReadU16(c.V1 + 38u);
            /* lhu $v0, 0x8c($s0) */
            c.V0 = r.ReadU16(c.S0 + 140u);
            // The leader's 0x26 is compared with the copy taken at step 0. Any change destroys
            // this entity, after its position has already been copied this frame.
            if (c.V1 != c.V0) {
                /* move $a0, $s0 */
                c.A0 = c.S0;
                c.RA = 0x801C178Cu;
                TE3_DestroyEntity(c, m);
            }
            /* lw $ra, 0x18($sp) */
            c.RA = r.ReadU32(c.SP + 24u);
            /* lw $s1, 0x14($sp) */
            c.S1 = r.ReadU32(c.SP + 20u);
            /* lw $s0, 0x10($sp) */
            c.S0 = r.ReadU32(c.SP + 16u);
            /* addiu $sp, $sp, 0x20 */
            c.SP = c.SP + 32u;
            return;
        }
        /// <summary>
        /// Spawns as many explosions as the low byte of A1, along a row. A3 offsets x. The caller's
        /// stack words at SP+16, SP+20 and SP+24 give the y offset, the starting variant (a byte)
        /// and the signed 16-bit x step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityExplosionVariantsSpawner(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* addiu $sp, $sp, -0x40 */
            c.SP = c.SP - 64u;
            /* lw $v1, 0x50($sp) */
            c.V1 = r.ReadU32(c.SP + 80u);
            /* sw $s3, 0x24($sp) */
            r.WriteU32(c.SP + 36u, c.S3);
            /* move $s3, $a0 */
            c.S3 = c.A0;
            /* sw $s0, 0x18($sp) */
            r.WriteU32(c.SP + 24u, c.S0);
            /* move $s0, $zero */
            c.S0 = 0u;
            /* sw $s4, 0x28($sp) */
            r.WriteU32(c.SP + 40u, c.S4);
            c.S4 = c.A1;
            /* sw $s7, 0x34($sp) */
            r.WriteU32(c.SP + 52u, c.S7);
            /* sw $ra, 0x3c($sp) */
            r.WriteU32(c.SP + 60u, c.RA);
            /* sw $fp, 0x38($sp) */
            r.WriteU32(c.SP + 56u, c.FP);
            /* sw $s6, 0x30($sp) */
            r.WriteU32(c.SP + 48u, c.S6);
            /* sw $s5, 0x2c($sp) */
            r.WriteU32(c.SP + 44u, c.S5);
            /* sw $s2, 0x20($sp) */
            r.WriteU32(c.SP + 32u, c.S2);
            /* sw $s1, 0x1c($sp) */
            r.WriteU32(c.SP + 28u, c.S1);
            /* lhu $v0, 0x6($s3) */
            c.V0 = r.ReadU16(c.S3 + 6u);
            /* lbu $s2, 0x54($sp) */
            c.S2 = r.ReadU8(c.SP + 84u);
            /* addu $fp, $v0, $v1 */
            c.FP = c.V0 + c.V1;
            /* lhu $v0, 0x2($s3) */
            c.V0 = r.ReadU16(c.S3 + 2u);
            /* lw $v1, 0x58($sp) */
            c.V1 = r.ReadU32(c.SP + 88u);
            /* addu $a0, $v0, $a3 */
            c.A0 = c.V0 + c.A3;
            /* andi $v0, $s4, 0xff */
            c.V0 = c.S4 & 255u;
            // Only the low byte of the count is tested, so a count of 0 spawns nothing.
            if ((int)c.V0 <= 0) {
                /* move $s7, $a2 */
                c.S7 = c.A2;
            } else {
                /* move $s7, $a2 */
                c.S7 = c.A2;
                c.S5 = 2148007936u;
                c.S5 = c.S5 - 23544u;
                /* sll $v0, $v1, 16 */
                c.V0 = c.V1 << 16;
                /* sra $s6, $v0, 16 */
                c.S6 = (uint)((int)c.V0 >> 16);
                /* move $s1, $a0 */
                c.S1 = c.A0;
                // X advances by the step on every pass, even when no entity is obtained, so each
                // index keeps its position. With x 100, A3 8, step −16 and count 3, the x values
                // are 108, 92 and 76.
                while (true) {
                    Interrupts.Poll(c, m);
                    /* move $a0, $s5 */
                    c.A0 = c.S5;
                    /* addiu $a1, $s5, 0x1780 */
                    c.A1 = c.S5 + 6016u;
                    c.RA = 0x801C1824u;
                    Dispatcher.Call(c, m, 0x801BE768u);
                    /* move $a0, $v0 */
                    c.A0 = c.V0;
                    if (c.A0 == 0u) {
                        /* addiu $v0, $zero, 0x14 */
                        c.V0 = 20u;
                    } else {
                        /* addiu $v0, $zero, 0x14 */
                        c.V0 = 20u;
                        /* sh $v0, 0x26($a0) */
                        r.WriteU16(c.A0 + 38u, (ushort)c.V0);
                        // Each child gets 20 at 0x26, the handler at 0x801C0000 + 6588, the low
                        // byte of A2 at 0x30, and the starting variant plus its index at 0x94. It
                        // also gets 3 at 0x19, the variant's u16 table entry in both 0x1A and
                        // 0x1C, and 0x24 one above the spawner's.
                        c.V0 = 2149318656u;
                        c.V0 = c.V0 + 6588u;
                        /* sw $v0, 0x28($a0) */
                        r.WriteU32(c.A0 + 40u, c.V0);
                        /* andi $v0, $s7, 0xff */
                        c.V0 = c.S7 & 255u;
                        /* sh $v0, 0x30($a0) */
                        r.WriteU16(c.A0 + 48u, (ushort)c.V0);
                        /* addu $v0, $s2, $s0 */
                        c.V0 = c.S2 + c.S0;
                        /* sb $v0, 0x94($a0) */
                        r.WriteU8(c.A0 + 148u, (byte)c.V0);
                        /* addu $v0, $s2, $s0 */
                        c.V0 = c.S2 + c.S0;
                        /* sll $v0, $v0, 1 */
                        c.V0 = c.V0 << 1;
                        /* sh $s1, 0x2($a0) */
                        r.WriteU16(c.A0 + 2u, (ushort)c.S1);
                        /* sh $fp, 0x6($a0) */
                        r.WriteU16(c.A0 + 6u, (ushort)c.FP);
                        c.At = 2149056512u;
                        /* addu $at, $at, $v0 */
                        c.At = c.At + c.V0;
                        c.V1 = r.ReadU16(c.At + 5784u);
                        /* addiu $v0, $zero, 0x3 */
                        c.V0 = 3u;
                        /* sb $v0, 0x19($a0) */
                        r.WriteU8(c.A0 + 25u, (byte)c.V0);
                        /* sh $v1, 0x1a($a0) */
                        r.WriteU16(c.A0 + 26u, (ushort)c.V1);
                        /* sh $v1, 0x1c($a0) */
                        r.WriteU16(c.A0 + 28u, (ushort)c.V1);
                        /* lhu $v0, 0x24($s3) */
                        c.V0 = r.ReadU16(c.S3 + 36u);
                        /* addiu $v0, $v0, 0x1 */
                        c.V0 = c.V0 + 1u;
                        /* sh $v0, 0x24($a0) */
                        r.WriteU16(c.A0 + 36u, (ushort)c.V0);
                    }
                    /* addiu $s0, $s0, 0x1 */
                    c.S0 = c.S0 + 1u;
                    /* andi $v0, $s4, 0xff */
                    c.V0 = c.S4 & 255u;
                    /* slt $v0, $s0, $v0 */
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    /* addu $s1, $s1, $s6 */
                    c.S1 = c.S1 + c.S6;
                }
                /* addu $s1, $s1, $s6 */
                c.S1 = c.S1 + c.S6;
            }
            /* lw $ra, 0x3c($sp) */
            c.RA = r.ReadU32(c.SP + 60u);
            /* lw $fp, 0x38($sp) */
            c.FP = r.ReadU32(c.SP + 56u);
            /* lw $s7, 0x34($sp) */
            c.S7 = r.ReadU32(c.SP + 52u);
            /* lw $s6, 0x30($sp) */
            c.S6 = r.ReadU32(c.SP + 48u);
            /* lw $s5, 0x2c($sp) */
            c.S5 = r.ReadU32(c.SP + 44u);
            /* lw $s4, 0x28($sp) */
            c.S4 = r.ReadU32(c.SP + 40u);
            /* lw $s3, 0x24($sp) */
            c.S3 = r.ReadU32(c.SP + 36u);
            /* lw $s2, 0x20($sp) */
            c.S2 = r.ReadU32(c.SP + 32u);
            /* lw $s1, 0x1c($sp) */
            c.S1 = r.ReadU32(c.SP + 28u);
            /* lw $s0, 0x18($sp) */
            c.S0 = r.ReadU32(c.SP + 24u);
            /* addiu $sp, $sp, 0x40 */
            c.SP = c.SP + 64u;
            return;
        }
        /// <summary>
        /// Uses the same stack layout as TE3_EntityExplosionVariantsSpawner, except that SP+20 is
        /// not read: the y offset comes from SP+16 and the signed x step from SP+24. Each puff's
        /// 0x30 is its index, 0 to count − 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityGreyPuffSpawner(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* addiu $sp, $sp, -0x38 */
            c.SP = c.SP - 56u;
            /* lw $v1, 0x48($sp) */
            c.V1 = r.ReadU32(c.SP + 72u);
            /* sw $s2, 0x20($sp) */
            r.WriteU32(c.SP + 32u, c.S2);
            /* move $s2, $a0 */
            c.S2 = c.A0;
            /* sw $s0, 0x18($sp) */
            r.WriteU32(c.SP + 24u, c.S0);
            /* sw $ra, 0x34($sp) */
            r.WriteU32(c.SP + 52u, c.RA);
            /* sw $s6, 0x30($sp) */
            r.WriteU32(c.SP + 48u, c.S6);
            /* sw $s5, 0x2c($sp) */
            r.WriteU32(c.SP + 44u, c.S5);
            /* sw $s4, 0x28($sp) */
            r.WriteU32(c.SP + 40u, c.S4);
            /* sw $s3, 0x24($sp) */
            r.WriteU32(c.SP + 36u, c.S3);
            /* sw $s1, 0x1c($sp) */
            r.WriteU32(c.SP + 28u, c.S1);
            /* lhu $v0, 0x6($s2) */
            c.V0 = r.ReadU16(c.S2 + 6u);
            /* move $s3, $a1 */
            c.S3 = c.A1;
            /* addu $s6, $v0, $v1 */
            c.S6 = c.V0 + c.V1;
            /* lhu $v0, 0x2($s2) */
            c.V0 = r.ReadU16(c.S2 + 2u);
            /* lw $v1, 0x50($sp) */
            c.V1 = r.ReadU32(c.SP + 80u);
            /* addu $a0, $v0, $a3 */
            c.A0 = c.V0 + c.A3;
            /* andi $v0, $s3, 0xff */
            c.V0 = c.S3 & 255u;
            if ((int)c.V0 <= 0) {
                /* move $s0, $zero */
                c.S0 = 0u;
            } else {
                /* move $s0, $zero */
                c.S0 = 0u;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 23544u;
                /* sll $v0, $v1, 16 */
                c.V0 = c.V1 << 16;
                /* sra $s5, $v0, 16 */
                c.S5 = (uint)((int)c.V0 >> 16);
                /* move $s1, $a0 */
                c.S1 = c.A0;
                // As in the explosion spawner, x steps on every pass whether or not an entity was
                // obtained.
                while (true) {
                    Interrupts.Poll(c, m);
                    /* move $a0, $s4 */
                    c.A0 = c.S4;
                    /* addiu $a1, $s4, 0x1780 */
                    c.A1 = c.S4 + 6016u;
                    c.RA = 0x801C1944u;
                    Dispatcher.Call(c, m, 0x801BE768u);
                    /* move $v1, $v0 */
                    c.V1 = c.V0;
                    if (c.V1 == 0u) {
                        /* addiu $v0, $zero, 0x15 */
                        c.V0 = 21u;
                    } else {
                        /* addiu $v0, $zero, 0x15 */
                        c.V0 = 21u;
                        /* sh $v0, 0x26($v1) */
                        r.WriteU16(c.V1 + 38u, (ushort)c.V0);
                        // Children get 21 at 0x26, the handler at 0x801C0000 + 6828, and 0x24 one
                        // above the spawner's.
                        c.V0 = 2149318656u;
                        c.V0 = c.V0 + 6828u;
                        /* sw $v0, 0x28($v1) */
                        r.WriteU32(c.V1 + 40u, c.V0);
                        /* sh $s1, 0x2($v1) */
                        r.WriteU16(c.V1 + 2u, (ushort)c.S1);
                        /* sh $s6, 0x6($v1) */
                        r.WriteU16(c.V1 + 6u, (ushort)c.S6);
                        /* sh $s0, 0x30($v1) */
                        r.WriteU16(c.V1 + 48u, (ushort)c.S0);
                        /* lhu $v0, 0x24($s2) */
                        c.V0 = r.ReadU16(c.S2 + 36u);
                        /* addiu $v0, $v0, 0x1 */
                        c.V0 = c.V0 + 1u;
                        /* sh $v0, 0x24($v1) */
                        r.WriteU16(c.V1 + 36u, (ushort)c.V0);
                    }
                    /* addiu $s0, $s0, 0x1 */
                    c.S0 = c.S0 + 1u;
                    /* andi $v0, $s3, 0xff */
                    c.V0 = c.S3 & 255u;
                    /* slt $v0, $s0, $v0 */
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    /* addu $s1, $s1, $s5 */
                    c.S1 = c.S1 + c.S5;
                }
                /* addu $s1, $s1, $s5 */
                c.S1 = c.S1 + c.S5;
            }
            /* lw $ra, 0x34($sp) */
            c.RA = r.ReadU32(c.SP + 52u);
            /* lw $s6, 0x30($sp) */
            c.S6 = r.ReadU32(c.SP + 48u);
            /* lw $s5, 0x2c($sp) */
            c.S5 = r.ReadU32(c.SP + 44u);
            /* lw $s4, 0x28($sp) */
            c.S4 = r.ReadU32(c.SP + 40u);
            /* lw $s3, 0x24($sp) */
            c.S3 = r.ReadU32(c.SP + 36u);
            /* lw $s2, 0x20($sp) */
            c.S2 = r.ReadU32(c.SP + 32u);
            /* lw $s1, 0x1c($sp) */
            c.S1 = r.ReadU32(c.SP + 28u);
            /* lw $s0, 0x18($sp) */
            c.S0 = r.ReadU32(c.SP + 24u);
            /* addiu $sp, $sp, 0x38 */
            c.SP = c.SP + 56u;
            return;
        }
        /// <summary>
        /// Step 0 sets up fields from tables chosen by 0x94 and 0x30. On later frames it increments
        /// the counter at 0x52 and subtracts the 32-bit word at 0x0C from the word at 0x04.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityExplosionVariants(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* addiu $sp, $sp, -0x18 */
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            /* sw $ra, 0x10($sp) */
            r.WriteU32(c.SP + 16u, c.RA);
            c.V0 = r.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u) {
                /* lui $a0, 0xc00 */
                c.A0 = 201326592u;
                c.V0 = r.ReadU16(c.A2 + 82u);
                c.A0 = r.ReadU32(c.A2 + 12u);
                c.V0 = c.V0 + 1u;
                r.WriteU16(c.A2 + 82u, (ushort)c.V0);
                c.V0 = r.ReadU32(c.A2 + 4u);
                c.V1 = r.ReadU16(c.A2 + 82u);
                c.V0 = (uint)((int)c.V0 - (int)c.A0);
                c.V1 = c.V1 & 1u;
                // 0x56 advances only on even counts, so once every two frames.
                if (c.V1 != 0u) {
                    r.WriteU32(c.A2 + 4u, c.V0);
                } else {
                    r.WriteU32(c.A2 + 4u, c.V0);
                    c.V0 = r.ReadU16(c.A2 + 86u);
                    c.V0 = c.V0 + 1u;
                    r.WriteU16(c.A2 + 86u, (ushort)c.V0);
                }
                // The entity is destroyed once the count at 0x52 exceeds the u16 limit for its
                // 0x30 entry. With a limit of 20, it ends on the frame the count becomes 21, by
                // which point 0x56 has risen by 10.
                c.V0 = r.ReadU16(c.A2 + 48u);
                c.V1 = (uint)(short)r.ReadU16(c.A2 + 82u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = r.ReadU16(c.At + 5868u);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = c.A2;
                    c.RA = 0x801C1A9Cu;
                    TE3_DestroyEntity(c, m);
                }
            } else {
                /* lui $a0, 0xc00 */
                c.A0 = 201326592u;
                /* ori $a0, $a0, 0x2000 */
                c.A0 = c.A0 | 8192u;
                // 0x94 scaled by 4 selects the u32 stored at 0x0C. 0x30 unscaled selects a byte
                // table for the starting 0x56. Both indexes must stay inside their tables.
                c.V0 = r.ReadU8(c.A2 + 148u);
                c.V1 = r.ReadU16(c.A2 + 44u);
                /* sll $v0, $v0, 2 */
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                /* addu $at, $at, $v0 */
                c.At = c.At + c.V0;
                /* lw $a1, 0x16d0($at) */
                c.A1 = r.ReadU32(c.At + 5840u);
                /* addiu $v1, $v1, 0x1 */
                c.V1 = c.V1 + 1u;
                r.WriteU32(c.A2 + 52u, c.A0);
                c.A0 = r.ReadU16(c.A2 + 48u);
                c.V0 = 33173u;
                r.WriteU16(c.A2 + 22u, (ushort)c.V0);
                /* addiu $v0, $zero, 0x2 */
                c.V0 = 2u;
                r.WriteU16(c.A2 + 84u, (ushort)c.V0);
                r.WriteU32(c.A2 + 12u, c.A1);
                c.At = 2149056512u;
                /* addu $at, $at, $a0 */
                c.At = c.At + c.A0;
                c.A0 = r.ReadU8(c.At + 5864u);
                /* addiu $v0, $zero, 0x10 */
                c.V0 = 16u;
                r.WriteU8(c.A2 + 24u, (byte)c.V0);
                r.WriteU16(c.A2 + 44u, (ushort)c.V1);
                r.WriteU16(c.A2 + 86u, (ushort)c.A0);
            }
            /* lw $ra, 0x10($sp) */
            c.RA = r.ReadU32(c.SP + 16u);
            /* addiu $sp, $sp, 0x18 */
            c.SP = c.SP + 24u;
            return;
        }
        /// <summary>
        /// Same per-frame motion as TE3_EntityExplosionVariants, but with a fixed lifetime: the
        /// puff is destroyed on the frame the count at 0x52 reaches 37. Starting from 1, 0x56 has
        /// risen by 18 to 19 by count 36.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntityGreyPuff(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            /* addiu $sp, $sp, -0x18 */
            c.SP = c.SP - 24u;
            /* move $a1, $a0 */
            c.A1 = c.A0;
            /* sw $ra, 0x10($sp) */
            r.WriteU32(c.SP + 16u, c.RA);
            /* lhu $v0, 0x2c($a1) */
            c.V0 = r.ReadU16(c.A1 + 44u);
            if (c.V0 != 0u) {
                c.V0 = 201326592u;
                /* lhu $v0, 0x52($a1) */
                c.V0 = r.ReadU16(c.A1 + 82u);
                /* lw $a0, 0xc($a1) */
                c.A0 = r.ReadU32(c.A1 + 12u);
                /* addiu $v0, $v0, 0x1 */
                c.V0 = c.V0 + 1u;
                /* sh $v0, 0x52($a1) */
                r.WriteU16(c.A1 + 82u, (ushort)c.V0);
                /* lw $v0, 0x4($a1) */
                c.V0 = r.ReadU32(c.A1 + 4u);
                /* lhu $v1, 0x52($a1) */
                c.V1 = r.ReadU16(c.A1 + 82u);
                /* subu $v0, $v0, $a0 */
                c.V0 = (uint)((int)c.V0 - (int)c.A0);
                /* andi $v1, $v1, 0x1 */
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u) {
                    /* sw $v0, 0x4($a1) */
                    r.WriteU32(c.A1 + 4u, c.V0);
                } else {
                    /* sw $v0, 0x4($a1) */
                    r.WriteU32(c.A1 + 4u, c.V0);
                    /* lhu $v0, 0x56($a1) */
                    c.V0 = r.ReadU16(c.A1 + 86u);
                    /* addiu $v0, $v0, 0x1 */
                    c.V0 = c.V0 + 1u;
                    /* sh $v0, 0x56($a1) */
                    r.WriteU16(c.A1 + 86u, (ushort)c.V0);
                }
                /* lh $v0, 0x52($a1) */
                c.V0 = (uint)(short)r.ReadU16(c.A1 + 82u);
                /* slti $v0, $v0, 0x25 */
                c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
                if (c.V0 == 0u) {
                    /* move $a0, $a1 */
                    c.A0 = c.A1;
                    c.RA = 0x801C1B90u;
                    TE3_DestroyEntity(c, m);
                }
            } else {
                c.V0 = 201326592u;
                c.V0 = c.V0 | 8192u;
                r.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = 33173u;
                r.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                r.WriteU16(c.A1 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                r.WriteU16(c.A1 + 86u, (ushort)c.V0);
                c.V0 = 16u;
                r.WriteU8(c.A1 + 24u, (byte)c.V0);
                /* lhu $v0, 0x30($a1) */
                c.V0 = r.ReadU16(c.A1 + 48u);
                /* addiu $v1, $zero, 0x3 */
                c.V1 = 3u;
                /* sb $v1, 0x19($a1) */
                r.WriteU8(c.A1 + 25u, (byte)c.V1);
                // 0x30 selects both a u16 (scaled by 2, copied to 0x1A and 0x1C) and a u32 (scaled
                // by 4, stored at 0x0C). Because the spawner writes each puff's index there, puff
                // i reads entry i of both tables.
                c.V1 = r.ReadU16(c.A1 + 48u);
                /* sll $v0, $v0, 1 */
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                /* addu $at, $at, $v0 */
                c.At = c.At + c.V0;
                c.V0 = r.ReadU16(c.At + 5800u);
                c.V1 = c.V1 << 2;
                /* sh $v0, 0x1a($a1) */
                r.WriteU16(c.A1 + 26u, (ushort)c.V0);
                /* sh $v0, 0x1c($a1) */
                r.WriteU16(c.A1 + 28u, (ushort)c.V0);
                /* lhu $v0, 0x2c($a1) */
                c.V0 = r.ReadU16(c.A1 + 44u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = r.ReadU32(c.At + 5816u);
                /* addiu $v0, $v0, 0x1 */
                c.V0 = c.V0 + 1u;
                /* sh $v0, 0x2c($a1) */
                r.WriteU16(c.A1 + 44u, (ushort)c.V0);
                /* sw $v1, 0xc($a1) */
                r.WriteU32(c.A1 + 12u, c.V1);
            }
            /* lw $ra, 0x10($sp) */
            c.RA = r.ReadU32(c.SP + 16u);
            /* addiu $sp, $sp, 0x18 */
            c.SP = c.SP + 24u;
            return;
        }
    }
}
