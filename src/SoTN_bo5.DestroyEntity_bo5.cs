using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Runs an optional callback and then zeroes the whole 188-byte slot at A0. The callback
        /// runs only when bit 23 (0x800000) of the word at +0x34 is set, and it receives the word
        /// at +0x64. Both reads must come before the clear below, because the clear wipes +0x34 and
        /// +0x64.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_bo5(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // addiu $sp, $sp, -0x18
            c.SP -= 24;

            // sw $s0, 0x10($sp)
            mem.WriteU32(c.SP + 16, c.S0);

            // or $s0, $a0, $zero
            c.S0 = c.A0;

            // sw $ra, 0x14($sp)
            mem.WriteU32(c.SP + 20, c.RA);

            // lw $v0, 0x34($s0)
            c.V0 = mem.ReadU32(c.S0 + 52);

            // lui $v1, 0x80
            c.V1 = 8388608;

            // and $v0, $v0, $v1
            c.V0 = c.V0 & c.V1;

            // beqz $v0 -> skip the callback
            if (c.V0 != 0)
            {
                // lui $v0, 0x8004
                c.V0 = 2147745792;

                // lw $v0, -0x384C($v0)
                c.V0 = mem.ReadU32((uint)(c.V0 - 14412));

                // lw $a0, 0x64($s0)
                c.A0 = mem.ReadU32(c.S0 + 100);

                // The callback pointer is read fresh from 0x8003C7B4 on every destroy. RA is set
                // so that code reached through Dispatcher sees the same return address as the jal.
                c.RA = 0x801AA004;
                Dispatcher.Call(c, m, c.V0);
            }

            // or $a0, $s0, $zero
            c.A0 = c.S0;

            // addiu $a1, $zero, 0x2f
            c.A1 = 47;

            // or $v1, $zero, $zero
            c.V1 = 0;

            // Writes 47 zero words, or 188 bytes, which is the slot stride
            // BO5_DestroyEntitiesFromIndex steps by. The final increment after the break leaves A0
            // one slot past the cleared one.
            while (true)
            {
                Interrupts.Poll(c, m);

                // sw $zero, 0x0($a0)
                mem.WriteU32(c.A0, 0);

                // addiu $v1, $v1, 0x1
                c.V1 += 1;

                // slt $v0, $v1, $a1
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;

                // bnez $v0 -> loop
                if (c.V0 == 0) break;
                // addiu $a0, $a0, 0x4  -- delay slot executes on branch taken
                c.A0 += 4;
            }
            // addiu $a0, $a0, 0x4  -- executes on break exit
            c.A0 += 4;
            // lw $ra, 0x14($sp)
            c.RA = mem.ReadU32(c.SP + 20);

            // lw $s0, 0x10($sp)
            c.S0 = mem.ReadU32(c.SP + 16);

            // addiu $sp, $sp, 0x18
            c.SP += 24;
        }

        // Calls DestroyEntity_bo5 for every 188-byte entity from index $a0
        // up to the end of the entity table.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // addiu $sp, $sp, -0x20
            c.SP -= 32;

            // $a0 = (int)$a0 (sign-extend from 16-bit via shift pair)
            c.A0 = (uint)((int)c.A0 << 16 >> 16);

            // sw $s0, 0x10($sp)
            mem.WriteU32(c.SP + 16, c.S0);

            // compute address of first entity: table start + index * 188
            c.V0 = c.A0 << 1;           // v0 = index * 2
            // Together with the doubling above, these steps build index * 188 without a multiply.
            // For index 2 the steps give 4, 6, 96, 94 and 376.
            c.V0 = c.V0 + c.A0;         // v0 = index * 3
            c.V0 = c.V0 << 4;           // v0 = index * 48
            c.V0 = c.V0 - c.A0;         // v0 = index * 47
            c.V0 = c.V0 << 2;           // v0 = index * 188
            // The table starts at 0x800733D8 and the loop stops below 0x8007EF1C, a span of 47940
            // bytes or 255 slots. Any index of 255 or more starts at or past the end, so nothing
            // is cleared.
            c.V1 = 2147942400u + 13272; // 0x8007_0000 + 0x33D8

            // sw $ra, 0x18($sp)
            mem.WriteU32(c.SP + 24, c.RA);
            // addu $s0, $v0, $v1
            c.S0 = c.V0 + c.V1;  // first entity address
            // sw $s1, 0x14($sp)
            mem.WriteU32(c.SP + 20, c.S1);

            // lui $v1, 0x8008
            c.V1 = 2148007936u;
            // addiu $v1, $v1, -0x10E4
            c.V1 -= 4324;

            // sltu $v0, $s0, $v1
            c.V0 = (c.S0 < c.V1) ? 1u : 0u;
            // beqz $v0 -> skip the loop
            if (c.V0 != 0)
            {
                // or $s1, $v1, $zero
                c.S1 = c.V1;
                // The bound is checked once before entry, so the body runs only when at least one
                // slot remains. Every slot in range is cleared, and any slot with bit 23 set gets
                // its callback.
                do
                {
                    Interrupts.Poll(c, m);

                    // or $a0, $s0, $zero — pass this entity to DestroyEntity_bo5
                    c.A0 = c.S0;

                    // jal DestroyEntity_bo5
                    c.RA = 0x801AA08C;
                    // S0 and S1 carry the cursor and the end across this call, because
                    // DestroyEntity_bo5 leaves A0, A1, V0 and V1 changed and restores S0 itself.
                    DestroyEntity_bo5(c, m);

                    // addiu $s0, $s0, 188
                    c.S0 += 188u;

                    // sltu $v0, $s0, $s1
                    c.V0 = (c.S0 < c.S1) ? 1u : 0u;
                } while (c.V0 != 0);
            }

            // lw $ra, 0x18($sp)
            c.RA = mem.ReadU32(c.SP + 24);
            // lw $s1, 0x14($sp)
            c.S1 = mem.ReadU32(c.SP + 20);
            // lw $s0, 0x10($sp)
            c.S0 = mem.ReadU32(c.SP + 16);
            // addiu $sp, $sp, 0x20
            c.SP += 32;
        }

        /// <summary>
        /// Sets one bit in the bit array at 0x80097428 for the 1-based id at +0x32. Id 0 means no
        /// entry, and nothing is written for it. For example, id 40 becomes 39, which is word 1
        /// (0x8009742C), bit 7. Because the bit is ORed in, repeated calls have the same effect as
        /// one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_PreventEntityFromRespawning(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // lhu $a0, 0x32($a0)
            c.A0 = mem.ReadU16(c.A0 + 50u);

            // beqz $a0 -> return
            if (c.A0 == 0)
            {
                // addiu $a0, $a0, -0x1 — delay slot
                c.A0 = c.A0 - 1u;
                // jr $ra
                return;
            }

            // addiu $a0, $a0, -0x1
            c.A0 = c.A0 - 1u;

            // srl $v1, $a0, 5
            c.V1 = c.A0 >> 5;
            // andi $v1, $v1, 0xFFFF
            c.V1 = c.V1 & 65535u;

            // lui $v0, 0x8009
            c.V0 = 2148073472u;

            // sll $v1, $v1, 2
            c.V1 = c.V1 << 2;
            // addiu $v0, $v0, 0x7428
            c.V0 = c.V0 + 29736u;

            // andi $a0, $a0, 0x1F
            c.A0 = c.A0 & 31u;

            // addu $v1, $v1, $v0
            c.V1 = c.V1 + c.V0;

            // addiu $v0, $zero, 0x1
            c.V0 = 1u;

            // lw $a1, 0x0($v1)
            c.A1 = mem.ReadU32(c.V1);

            // sllv $v0, $v0, $a0
            c.V0 = c.V0 << (int)(c.A0 & 31);

            // or $v0, $v0, $a1
            c.V0 = c.V0 | c.A1;

            // sw $v0, 0x0($v1)
            mem.WriteU32(c.V1, c.V0);
        }

        /// <summary>
        /// A0 is a script of 2-byte entries, a duration byte then a frame byte. A1 is the entity:
        /// +0x50 is the entry index, +0x52 the ticks left, and +0x56 the frame shown. V0 returns 1
        /// while the current frame is held and 0x81 when a new entry loads. It returns 0 when the
        /// script restarts on a duration of 0, or when it stops on 0xFF; a 0xFF leaves every field
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_AnimateEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // addu $a3, $zero, $zero
            c.A3 = 0;

            // lhu $v0, 0x50($a1)
            c.V0 = mem.ReadU16(c.A1 + 80u);
            // lh $v1, 0x52($a1)
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82u);

            // sll $v0, $v0, 1
            c.V0 = c.V0 << 1;
            // andi $v0, $v0, 0xFFFF
            c.V0 = c.V0 & 65535u;

            // bnez $v1
            if (c.V1 != 0)
            {
                // addu $a2, $a0, $v0 — delay slot
                c.A2 = c.A0 + c.V0;
            }
            else
            {
                // addu $a2, $a0, $v0 — delay slot
                c.A2 = c.A0 + c.V0;

                // lbu $v1, 0x0($a2)
                c.V1 = mem.ReadU8(c.A2);

                // beqz $v1
                if (c.V1 == 0)
                {
                    // addiu $v0, $zero, 0xFF — delay slot
                    c.V0 = 255u;
                }
                else
                {
                    // addiu $v0, $zero, 0xFF — delay slot
                    c.V0 = 255u;

                    // bne $v1, $v0
                    if (c.V1 != c.V0)
                    {
                        // addiu $a3, $zero, 0x80 — delay slot
                        c.A3 = 128u;
                    }
                    else
                    {
                        // delay slot still executes before jr
                        c.A3 = 128u;
                        // or $v0, $zero, $zero
                        c.V0 = 0;
                        // jr $ra
                        return;
                    }

                    // lbu $v0, 0x0($a2)
                    c.V0 = mem.ReadU8(c.A2);

                    // addiu $a2, $a2, 0x1
                    c.A2 = c.A2 + 1u;

                    // sh $v0, 0x52($a1)
                    mem.WriteU16(c.A1 + 82u, (ushort)c.V0);

                    // lbu $v1, 0x0($a2)
                    c.V1 = mem.ReadU8(c.A2);

                    // lhu $v0, 0x50($a1)
                    c.V0 = mem.ReadU16(c.A1 + 80u);

                    // addiu $a2, $a2, 0x1
                    c.A2 = c.A2 + 1u;

                    // addiu $v0, $v0, 0x1
                    c.V0 = c.V0 + 1u;

                    // sh $v0, 0x50($a1)
                    mem.WriteU16(c.A1 + 80u, (ushort)c.V0);

                    // sh $v1, 0x56($a1)
                    mem.WriteU16(c.A1 + 86u, (ushort)c.V1);

                    // A new entry is counted down on the same call, so a duration of 3 shows its
                    // frame for three calls: 3→2 now, then 2→1, then 1→0. The fourth call loads
                    // the next entry.
                    goto L0;
                }

                // A duration of 0 restarts at entry 0. Entry 0's duration goes into +0x52 without
                // the same-call countdown, and the index becomes 1. The zero first written to
                // +0x52 is overwritten at once.
                c.A2 = c.A0;
                mem.WriteU16(c.A1 + 80u, (ushort)0);
                mem.WriteU16(c.A1 + 82u, (ushort)0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = 0u;
                mem.WriteU16(c.A1 + 82u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.A1 + 80u);
                c.A0 = mem.ReadU8(c.A2 + 1u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.A1 + 80u, (ushort)c.V1);
                mem.WriteU16(c.A1 + 86u, (ushort)c.A0);
                return;
            }

        // The index was bumped when the entry loaded, so A2 points just past that entry and A2 - 1
        // is its frame byte. +0x56 is rewritten with that byte on every tick.
        L0:
            // lhu $v1, 0x52($a1)
            c.V1 = mem.ReadU16(c.A1 + 82u);

            // ori $v0, $a3, 1
            c.V0 = c.A3 | 1u;

            // addiu $v1, $v1, -0x1
            c.V1 = c.V1 - 1u;

            // sh $v1, 0x52($a1)
            mem.WriteU16(c.A1 + 82u, (ushort)c.V1);

            // lbu $v1, -0x1($a2)
            c.V1 = mem.ReadU8(c.A2 - 1u);

            // andi $v0, $v0, 0xFF
            c.V0 = c.V0 & 255u;

            // sh $v1, 0x56($a1) — delay slot
            mem.WriteU16(c.A1 + 86u, (ushort)c.V1);
        }

        /// <summary>
        /// Uses the same script format and return values as BO5_AnimateEntity. A2 is a random
        /// range, and every loaded duration has the byte at +0xBB added to it. That byte is
        /// rerolled only when the script restarts, so one random extra applies to every frame of a
        /// cycle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_UnkAnimFunc(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // addiu $sp, $sp, -0x20
            c.SP -= 32;

            // sw $s0, 0x10($sp)
            mem.WriteU32(c.SP + 16, c.S0);

            // or $s0, $a1, $zero ($a1 = entity struct pointer)
            c.S0 = c.A1;

            // sw $ra, 0x1c($sp)
            mem.WriteU32(c.SP + 28, c.RA);

            // sw $s2, 0x18($sp)
            mem.WriteU32(c.SP + 24, c.S2);

            // sw $s1, 0x14($sp)
            mem.WriteU32(c.SP + 20, c.S1);

            // lhu $v0, 0x50($s0)
            c.V0 = mem.ReadU16(c.S0 + 80u);

            // addiu $a1, $zero, 0x0
            c.A1 = 0u;

            // sll $v0, $v0, 0x1
            c.V0 = c.V0 << 1;

            // andi $v0, $v0, 0xFFFF
            c.V0 = c.V0 & 65535u;

            // addu $s1, $a0, $v0
            c.S1 = c.A0 + c.V0;

            // lh $v0, 0x52($s0)
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);

            // bnez $v0
            if (c.V0 != 0)
            {
                // or $s2, $a2, $zero — delay slot
                c.S2 = c.A2;
            }
            else
            {
                // or $s2, $a2, $zero — delay slot
                c.S2 = c.A2;

                // lbu $v1, 0x0($s1)  -- command byte
                c.V1 = mem.ReadU8(c.S1);

                // beqz $v1
                if (c.V1 == 0)
                {
                    // addiu $v0, $zero, 0xFF — delay slot
                    c.V0 = 255u;
                }
                else
                {
                    // addiu $v0, $zero, 0xFF — delay slot
                    c.V0 = 255u;

                    // bne $v1, $v0
                    if (c.V1 != c.V0)
                    {
                        // addiu $a1, $zero, 0x80 — delay slot
                        c.A1 = 128u;
                    }
                    else
                    {
                        // delay slot still executes before jr
                        c.A1 = 128u;
                        // or $v0, $zero, $zero
                        c.V0 = 0u;

                        // On 0xFF nothing is written and V0 is 0, so the entity stays on its last
                        // frame.
                        goto L1;
                    }

                    // lbu $v0, 0x0($s1)
                    c.V0 = mem.ReadU8(c.S1);

                    // addiu $s1, $s1, 0x1
                    c.S1 += 1u;

                    // lbu $v1, 0xBB($s0)
                    c.V1 = mem.ReadU8((uint)(c.S0 + 187));

                    // addu $v0, $v0, $v1
                    c.V0 = c.V0 + c.V1;

                    // sh $v0, 0x52($s0)  -- reset timer count
                    mem.WriteU16(c.S0 + 82u, (ushort)c.V0);

                    // lbu $v1, 0x0($s1)
                    c.V1 = mem.ReadU8(c.S1);

                    // lhu $v0, 0x50($s0)
                    c.V0 = mem.ReadU16(c.S0 + 80u);

                    // addiu $s1, $s1, 0x1
                    c.S1 += 1u;

                    // addiu $v0, $v0, 0x1
                    c.V0 = c.V0 + 1u;

                    // sh $v0, 0x50($s0)
                    mem.WriteU16(c.S0 + 80u, (ushort)c.V0);

                    // sh $v1, 0x56($s0)
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V1);

                    // The timer here is duration plus the extra, then decremented once below. For
                    // example, duration 4 with extra 10 leaves 13 after this call.
                    goto L0;
                }

                c.S1 = c.A0;
                mem.WriteU16(c.S0 + 80u, (ushort)0);
                mem.WriteU16(c.S0 + 82u, (ushort)0);
                // jal Random
                c.RA = 0x801AA254;
                // S0, S1 and S2 keep the entity, the script cursor and the range across this call.
                // The A and V registers may be changed by the callee.
                Random_bo5(c, m);
                // v0 = result of Random_bo5 call
                c.V1 = c.S2 & 255u;
                // This is a signed 64-bit multiply as MIPS mult does it, and only LO is used. The
                // extra is (range & 0xFF) * random >> 8; for example, range 64 with random 128
                // gives 8192 >> 8 = 32. It is stored as a byte, so only its low 8 bits survive.
                long product = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU8(c.S0 + 187u, (byte)c.V0);
                // S1 is back at entry 0, so the first entry's duration gets the newly rolled extra
                // and the index becomes 1.
                c.V1 = mem.ReadU8(c.S1);
                c.A0 = mem.ReadU8(c.S0 + 187u);
                c.V0 = 0u;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S0 + 82u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S0 + 80u);
                c.A0 = mem.ReadU8(c.S1 + 1u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 80u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 86u, (ushort)c.A0);
                goto L1;
            }

        L0:
            // lhu $v1, 0x52($s0)
            c.V1 = mem.ReadU16(c.S0 + 82u);

            // ori $v0, $a1, 0x1
            c.V0 = c.A1 | 1u;

            // addiu $v1, $v1, -0x1
            c.V1 = c.V1 - 1u;

            // sh $v1, 0x52($s0)
            mem.WriteU16(c.S0 + 82u, (ushort)c.V1);

            // lbu $v1, -0x1($s1)
            c.V1 = mem.ReadU8(c.S1 - 1u);

            // andi $v0, $v0, 0xFF
            c.V0 = c.V0 & 255u;

            // sh $v1, 0x56($s0)
            mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
        L1:
            // lw $ra, 0x1c($sp)
            c.RA = mem.ReadU32(c.SP + 28);

            // lw $s2, 0x18($sp)
            c.S2 = mem.ReadU32(c.SP + 24);

            // lw $s1, 0x14($sp)
            c.S1 = mem.ReadU32(c.SP + 20);

            // lw $s0, 0x10($sp)
            c.S0 = mem.ReadU32(c.SP + 16);
            // addiu $sp, $sp, 0x20
            c.SP += 32;
        }

        /// <summary>
        /// Returns in V0 the 16-bit distance between the +2 halfword of the entity whose pointer is
        /// stored at 0x8006C3B8 and the same field of the first table slot at 0x800733D8. The sign
        /// is judged from bit 15 of the difference. For example, 100 against 300 gives -200, which
        /// becomes 200.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AA2CC_bo5(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // lui $v0, 0x8007
            // lw $v0, -0x3C48($v0)
            c.V0 = 2147942400u;
            // 0x80070000 - 0x3C48 = 0x8006C3B8.
            c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
            // lhu $v1, 0x2($v0)
            c.V1 = mem.ReadU16(c.V0 + 2u);
            // lui $v0, 0x8007
            // lhu $v0, 0x33DA($v0)
            c.V0 = 2147942400u;
            // 0x800733DA is +2 of the first slot at 0x800733D8.
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            // subu $v1, $v1, $v0
            c.V1 = c.V1 - c.V0;
            // sll $v0, $v1, 16
            c.V0 = c.V1 << 16;
            // bgez $v0
            if ((int)c.V0 >= 0)
            {
                // or $a0, $v1, $zero — delay slot
                c.A0 = c.V1;
            }
            else
            {
                // or $a0, $v1, $zero — delay slot
                c.A0 = c.V1;
                // subu $a0, $zero, $v1
                c.A0 = 0u - c.V1;
            }
            // sll $v0, $a0, 16
            c.V0 = c.A0 << 16;
            // sra $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Works like func_801AA2CC_bo5 but uses +6 with signed loads and a full 32-bit difference.
        /// For example, 40 against -20 gives 60.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AA308(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // lui $v0, 0x8007
            c.V0 = 2147942400u;
            // lw $v0, -0x3C48($v0)
            c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
            // lh $v1, 0x6($v0)
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            // lui $v0, 0x8007
            c.V0 = 2147942400u;
            // lh $v0, 0x33DE($v0)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);
            // subu $v0, $v1, $v0
            c.V0 = c.V1 - c.V0;
            // bgez $v0 -> return
            if ((int)c.V0 < 0)
            {
                // subu $v0, $zero, $v0
                c.V0 = 0u - c.V0;
            }
        }

        /// <summary>
        /// Bit 0 is set when the pointed entity's +2 exceeds the first slot's +2, and bit 1 when
        /// its +6 exceeds the first slot's +6. Equal values give 0. For example, entity (200, 50)
        /// against slot (100, 80) gives 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_GetSideToPlayer(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // lui $a0, 0x8007
            c.A0 = 2147942400u;

            // lw $a0, -0x3C48($a0)
            c.A0 = mem.ReadU32((uint)(c.A0 - 15432));

            // lui $v0, 0x8007
            c.V0 = 2147942400u;

            // lh $v0, 0x33DA($v0)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);

            // lh $v1, 0x2($a0)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2u);

            // slt $a1, $v0, $v1
            c.A1 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);

            // lh $v1, 0x6($a0)
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6u);

            // lui $v0, 0x8007
            c.V0 = 2147942400u;

            // lh $v0, 0x33DE($v0)
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278u);

            // slt $v0, $v0, $v1
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);

            // beqz $v0
            if (c.V0 == 0)
            {
                // addu $a0, $a1, $zero
                c.A0 = c.A1;
            }
            else
            {
                // addu $a0, $a1, $zero
                c.A0 = c.A1;
                // ori $a0, $a1, 0x2
                c.A0 = c.A1 | 2u;
            }

            // addu $v0, $a0, $zero
            c.V0 = c.A0;
        }

        /// <summary>
        /// Adds whole words, so the low halves carry into the +2/+6 halfwords read elsewhere. For
        /// example, 0x00648000 + 0x00008000 gives 0x00650000, and +2 goes from 100 to 101. Sums
        /// wrap on overflow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AA380(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // lui $v0, 0x8007
            c.V0 = 2147942400u;
            // lw $v0, -0x3C48($v0)
            c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
            // lw $v1, 0x0($v0)
            c.V1 = mem.ReadU32(c.V0);
            // lw $a1, 0x8($v0)
            c.A1 = mem.ReadU32(c.V0 + 8u);
            // lw $a0, 0x4($v0)
            c.A0 = mem.ReadU32(c.V0 + 4u);
            // lw $a2, 0xC($v0)
            c.A2 = mem.ReadU32(c.V0 + 12u);
            // addu $v1, $v1, $a1
            c.V1 = c.V1 + c.A1;
            // addu $a0, $a0, $a2
            c.A0 = c.A0 + c.A2;
            // sw $v1, 0x0($v0)
            mem.WriteU32(c.V0, c.V1);
            // sw $a0, 0x4($v0)
            mem.WriteU32(c.V0 + 4u, c.A0);
        }

        /// <summary>
        /// Adds 0x4000 to +12 while it is not above 0x5FFFF by signed compare, so negative values
        /// keep rising. The last step can overshoot up to 0x63FFF; for example, 0x5C000 becomes
        /// 0x60000, and the next call leaves it as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801AA3B0_bo5(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // lui $a0, 0x8007
            c.A0 = 2147942400u;
            // lw $a0, -0x3C48($a0)
            c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
            // lui $v0, 0x5
            c.V0 = 327680u;
            // lw $v1, 0xC($a0)
            c.V1 = mem.ReadU32(c.A0 + 12u);
            // ori $v0, $v0, 0xFFFF
            c.V0 = c.V0 | 65535u;

            // slt $v0, $v0, $v1
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);

            // bnez $v0
            if (c.V0 != 0)
            {
                // addiu $v0, $v1, 0x4000
                c.V0 = c.V1 + 16384u;

                // jr $ra
            }
            else
            {
                // addiu $v0, $v1, 0x4000
                c.V0 = c.V1 + 16384u;

                // sw $v0, 0xC($a0)
                mem.WriteU32(c.A0 + 12u, c.V0);

                // jr $ra
            }
        }

        /// <summary>
        /// A0 points to up to four (dx, dy) halfword pairs. The entity is moved first, so every
        /// probe uses the new position. Probing happens only when +12 is zero or positive. V0
        /// returns 1 on landing, with both velocity words zeroed, +6 snapped and bit 28 of +0x34
        /// cleared. It returns 4 when a probe reports bit 2, which clears bit 28 and changes
        /// nothing else. It returns 0 otherwise, with bit 28 set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_UnkCollisionFunc3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // addiu $sp, $sp, -0x88
            c.SP -= 136u;

            // sw $s2, 0x68($sp)
            mem.WriteU32(c.SP + 104u, c.S2);

            // or $s2, $a0, $zero
            c.S2 = c.A0;

            // sw $ra, 0x80($sp)
            mem.WriteU32(c.SP + 128u, c.RA);

            // sw $s7, 0x7C($sp)
            mem.WriteU32(c.SP + 124u, c.S7);

            // sw $s6, 0x78($sp)
            mem.WriteU32(c.SP + 120u, c.S6);

            // sw $s5, 0x74($sp)
            mem.WriteU32(c.SP + 116u, c.S5);

            // sw $s4, 0x70($sp)
            mem.WriteU32(c.SP + 112u, c.S4);

            // sw $s3, 0x6C($sp)
            mem.WriteU32(c.SP + 108u, c.S3);

            // sw $s1, 0x64($sp)
            mem.WriteU32(c.SP + 100u, c.S1);

            // sw $s0, 0x60($sp)
            mem.WriteU32(c.SP + 96u, c.S0);

            // jal func_801AA380
            c.RA = 0x801AA40C;
            func_801AA380(c, m);

            // jal 0x801AA3B0
            c.RA = 0x801AA414;
            Dispatcher.Call(c, m, 0x801AA3B0u);

            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32((uint)(c.A1 - 15432));
            c.V0 = mem.ReadU32((uint)(c.A1 + 12));
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0;  // s3 = 0
                c.S7 = 2147745792u;
                c.S7 = c.S7 - 14404;  // s7 = 0x8003C7BC
                c.S6 = 4026466304u | 65535u;  // s6 = mask 0xEFFFFFFF
                // The probe point starts at the entity's +2/+6 halfwords, and each pair is added
                // to the previous point rather than to the origin. For example, entity (100, 50)
                // with pairs (0, 10) and (4, 0) probes (100, 60) and then (104, 60).
                c.S4 = mem.ReadU16((uint)(c.A1 + 2));  // s4
                c.S5 = mem.ReadU16((uint)(c.A1 + 6));  // s5
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2);
                    c.S2 += 2;
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = mem.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 <<= 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 <<= 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    // The collision routine pointer comes from 0x8003C7BC and is called with A0 =
                    // x, A1 = y and A2 = the result buffer at SP+16. The buffer's first word holds
                    // the flags, and the halfword at SP+40 (buffer +24) is the vertical adjustment
                    // used on landing.
                    c.V0 = mem.ReadU32(c.S7);  // lw $v0, 0x0($s7)
                    c.A1 = c.S0;
                    c.RA = 0x801AA494;
                    Dispatcher.Call(c, m, c.V0);  // jalr $v0
                    c.A0 = mem.ReadU32(c.SP + 16);  // lw $a0, 0x10($sp)
                    c.V0 = c.A0 & 32768;  // andi 0x8000
                    if (c.V0 == 0)
                        c.S2 += 2;
                    else
                    {
                        c.S2 += 2;
                        // S3 counts probed points in 16 bits. Only the second point (S3 == 1) is
                        // handled by the bit-15 branch.
                        c.V0 = (uint)(c.S3 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = c.A0 & 5;
                            goto L0;
                        }
                        c.V0 = c.A0 & 5;
                        c.V0 = c.A0 & 1;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 + 1;
                            goto L1;
                        }
                        c.V0 = c.S3 + 1;
                        // This probe looks 8 above the point. A solid result (bit 0) there means
                        // the point is under cover, so the next point is tried instead.
                        c.A0 = c.S1;
                        c.A1 = c.S0 - 8;
                        c.A2 = c.SP + 56u;
                        c.V0 = mem.ReadU32(c.S7);
                        c.A3 = 0;
                        c.RA = 0x801AA4E4;
                        Dispatcher.Call(c, m, c.V0);  // jalr $v0
                        c.V0 = mem.ReadU32(c.SP + 56);  // lw $v0, 0x38($sp)
                        c.V0 = c.V0 & 1;  // andi 0x1
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S3 + 1;
                            goto L1;
                        }
                        c.V0 = c.S3 + 1;
                        c.A1 = 2147942400u;
                        c.A1 = mem.ReadU32((uint)(c.A1 - 15432));
                        // The adjustment comes from the first probe's buffer at SP+40. The upper
                        // probe at SP+56 contributes only its flags.
                        c.A2 = mem.ReadU16(c.SP + 16 + 24);
                        c.A0 = mem.ReadU16((uint)(c.A1 + 6));
                        c.V1 = mem.ReadU32(c.A1 + 52);
                        c.V0 = 1;
                        mem.WriteU32(c.A1 + 8, 0);
                        mem.WriteU32(c.A1 + 12, 0);
                        // Only this landing adds 4 beyond the adjustment. For example, y 120 with
                        // adjustment -3 gives 121.
                        c.A0 = c.A0 + 4;
                        c.A0 = c.A0 + c.A2;
                        c.V1 = c.V1 & c.S6;
                        mem.WriteU16(c.A1 + 6, (ushort)c.A0);
                        mem.WriteU32(c.A1 + 52, c.V1);  // clear bit 28
                        goto L2;
                    }
                    c.V0 = c.A0 & 5;
                    L0: ;
                    if (c.V0 == 0)
                        c.V0 = c.S3 + 1;
                    else
                    {
                        c.V0 = c.S3 + 1;
                        c.V0 = (uint)(c.S3 << 16);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        // The second point never lands through this branch; it lands only through
                        // the bit-15 branch above.
                        if (c.V0 == c.V1)
                            c.V0 = c.S3 + 1;
                        else
                        {
                            c.V0 = c.S3 + 1;
                            c.V0 = c.A0 & 4;
                            if (c.V0 == 0)
                                c.V0 = 4;
                            else
                            {
                                // Bit 2 clears bit 28 and leaves with 4, touching neither position
                                // nor velocity.
                                c.V0 = 4;
                                c.A0 = 2147942400u;
                                c.A0 = mem.ReadU32((uint)(c.A0 - 15432));
                                c.V1 = mem.ReadU32(c.A0 + 52);
                                c.V1 = c.V1 & c.S6;
                                mem.WriteU32(c.A0 + 52, c.V1);  // clear bit 28
                                goto L2;
                            }
                            // This is the same upper test as above, taken from the running point
                            // with its sign re-extended.
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - 8;
                            c.A2 = c.SP + 56u;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32((uint)(c.V0 - 14404));
                            c.A3 = 0;
                            c.RA = 0x801AA5A8;
                            Dispatcher.Call(c, m, c.V0);  // jalr $v0
                            c.V0 = mem.ReadU32(c.SP + 56);
                            c.V0 = c.V0 & 1;
                            if (c.V0 != 0)
                                c.V0 = c.S3 + 1;
                            else
                            {
                                c.V0 = c.S3 + 1;
                                c.A1 = 2147942400u;
                                c.A1 = mem.ReadU32((uint)(c.A1 - 15432));
                                c.A2 = mem.ReadU16(c.SP + 16 + 24);
                                c.V1 = mem.ReadU16((uint)(c.A1 + 6));
                                c.A0 = mem.ReadU32(c.A1 + 52);
                                c.V0 = 1;
                                mem.WriteU32(c.A1 + 8, 0);
                                mem.WriteU32(c.A1 + 12, 0);
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                mem.WriteU16(c.A1 + 6, (ushort)c.V1);
                                mem.WriteU32(c.A1 + 52, c.A0);  // clear bit 28
                                goto L2;
                            }
                        }
                    }
                    L1: ;
                    // The loop ends after four points, or earlier through L2 on a landing or a
                    // bit-2 result.
                    c.S3 = c.V0;
                    c.V0 = (uint)(c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
                } while (c.V0 != 0u);
            }

            // Reached when +12 is negative or no point landed.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
            c.V0 = 0;
            c.A0 = mem.ReadU32(c.V1 + 52);
            c.A1 = 268435456u;  // 1<<28
            c.A0 = c.A0 | c.A1;
            mem.WriteU32(c.V1 + 52, c.A0);  // set bit 28

        L2:
            // lw $ra, $s7..$s0
            c.RA = mem.ReadU32(c.SP + 128u);
            c.S7 = mem.ReadU32(c.SP + 124u);
            c.S6 = mem.ReadU32(c.SP + 120u);
            c.S5 = mem.ReadU32(c.SP + 116u);
            c.S4 = mem.ReadU32(c.SP + 112u);
            c.S3 = mem.ReadU32(c.SP + 108u);
            c.S2 = mem.ReadU32(c.SP + 104u);
            c.S1 = mem.ReadU32(c.SP + 100u);
            c.S0 = mem.ReadU32(c.SP + 96u);

            // addiu $sp, $sp, 0x88
            c.SP += 136u;
        }

        /// <summary>
        /// A0 points to four halfwords: (dx0, dy0) for the floor probe and (dx1, dy1) for the
        /// probes ahead. The +8 move and the +3 on +6 are applied first and stay even when no floor
        /// is found. V0 returns 0 when there is no floor. It returns 1 when on the floor and either
        /// +8 is 0 or the lower ahead probe is solid without bit 15. It returns 0x61 when the upper
        /// ahead probe is solid with (flags &amp; 0x8002) != 2, or the lower one is solid with bit
        /// 15. It returns 0xFF when the upper probe is solid with (flags &amp; 0x8002) == 2, and
        /// 0x80 when neither ahead probe is solid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_UnkCollisionFunc2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // addiu $sp, $sp, -0x48
            c.SP -= 72u;

            // sw $s0, 0x38($sp)
            mem.WriteU32(c.SP + 56u, c.S0);

            // or $s0, $a0, $zero
            c.S0 = c.A0;

            // addiu $a2, $sp, 0x10  ($a2 = out param for collision result)
            c.A2 = c.SP + 16u;

            // lui $v1, 0x8007
            c.V1 = 2147942400u;

            // lw $v1, -0x3C48($v1)
            c.V1 = mem.ReadU32((uint)(c.V1 - 15432));

            // addu $a3, $zero, $zero
            c.A3 = 0u;

            // sw $ra, 0x44($sp)
            mem.WriteU32(c.SP + 68u, c.RA);

            // sw $s2, 0x40($sp)
            mem.WriteU32(c.SP + 64u, c.S2);

            // sw $s1, 0x3C($sp)
            mem.WriteU32(c.SP + 60u, c.S1);

            // lw $v0, 0x0($v1)
            c.V0 = mem.ReadU32(c.V1);

            // lw $a0, 0x8($v1)
            c.A0 = mem.ReadU32(c.V1 + 8u);

            // lhu $t0, 0x6($v1)
            c.T0 = mem.ReadU16(c.V1 + 6u);

            // addu $v0, $v0, $a0
            c.V0 = c.V0 + c.A0;

            // addiu $t0, $t0, 0x3
            c.T0 = c.T0 + 3u;

            // sw $v0, 0x0($v1)
            mem.WriteU32(c.V1, c.V0);

            // sh $t0, 0x6($v1)
            mem.WriteU16(c.V1 + 6u, (ushort)c.T0);

            // lhu $v1, 0x2($v1)
            c.V1 = mem.ReadU16(c.V1 + 2u);

            // lhu $v0, 0x0($s0)
            c.V0 = mem.ReadU16(c.S0);

            // addiu $s0, $s0, 0x2
            c.S0 = c.S0 + 2u;

            // addu $s1, $v1, $v0
            c.S1 = c.V1 + c.V0;

            // sll $a0, $s1, 16
            c.A0 = c.S1 << 16;

            // lhu $v0, 0x0($s0)
            c.V0 = mem.ReadU16(c.S0);

            // sra $a0, $a0, 16
            c.A0 = (uint)((int)c.A0 >> 16);

            // addu $t0, $t0, $v0
            c.T0 = c.T0 + c.V0;

            // sll $a1, $t0, 16
            c.A1 = c.T0 << 16;

            // sra $a1, $a1, 16
            c.A1 = (uint)((int)c.A1 >> 16);

            // lui $v0, 0x8004
            c.V0 = 2147745792u;

            // lw $v0, -0x3844($v0)
            c.V0 = mem.ReadU32((uint)(c.V0 - 14404));

            // addu $s2, $t0, $zero
            c.S2 = c.T0;

            // jalr $v0
            c.RA = 0x801AA6D4;
            // The floor probe sits at (x + dx0, y + 3 + dy0), where x is the +2 halfword after the
            // move.
            Dispatcher.Call(c, m, c.V0);

            // lw $v0, 0x10($sp)
            c.V0 = mem.ReadU32(c.SP + 16u);

            // andi $v0, $v0, 0x1
            c.V0 = c.V0 & 1u;

            // bnez $v0
            if (c.V0 != 0)
            {
                // addiu $s0, $s0, 0x2 — delay slot
                c.S0 = c.S0 + 2u;
            }
            else
            {
                // addiu $s0, $s0, 0x2 — delay slot
                c.S0 = c.S0 + 2u;
                // or $v0, $zero, $zero
                c.V0 = 0u;
                // With no floor, the moves already made to +0 and +6 are kept.
                goto L1;
            }

            // lui $v0, 0x8007
            c.V0 = 2147942400u;

            // lw $v0, -0x3C48($v0)
            c.V0 = mem.ReadU32((uint)(c.V0 - 15432));

            // lhu $a0, 0x28($sp)
            c.A0 = mem.ReadU16(c.SP + 40u);

            // lhu $v1, 0x6($v0)
            c.V1 = mem.ReadU16(c.V0 + 6u);

            // lw $a1, 0x8($v0)
            c.A1 = mem.ReadU32(c.V0 + 8u);

            // addu $v1, $v1, $a0
            c.V1 = c.V1 + c.A0;

            // beqz $a1
            if (c.A1 == 0)
            {
                // sh $v1, 0x6($v0) — delay slot
                mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
            }
            else
            {
                // sh $v1, 0x6($v0) — delay slot
                mem.WriteU16(c.V0 + 6u, (ushort)c.V1);

                // bltz $a1
                if ((int)c.A1 < 0)
                {
                    // lhu $v0, 0x0($s0)
                    c.V0 = mem.ReadU16(c.S0);

                    // addiu $s0, $s0, 0x2
                    c.S0 = c.S0 + 2u;

                    // subu $v0, $s1, $v0
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    // lhu $v0, 0x0($s0)
                    c.V0 = mem.ReadU16(c.S0);

                    // addiu $s0, $s0, 0x2
                    c.S0 = c.S0 + 2u;

                    // addu $v0, $v0, $s1
                    c.V0 = c.V0 + c.S1;
                }

                // sll $v0, $v0, 16
                c.V0 = c.V0 << 16;

                // sra $s1, $v0, 16
                c.S1 = (uint)((int)c.V0 >> 16);

                // or $a0, $s1, $zero
                c.A0 = c.S1;

                // addiu $a2, $sp, 0x10
                c.A2 = c.SP + 16u;

                // lhu $v0, 0x0($s0)
                c.V0 = mem.ReadU16(c.S0);

                // addu $a3, $zero, $zero
                c.A3 = 0u;

                // addu $s0, $s2, $v0
                c.S0 = c.S2 + c.V0;

                // addiu $a1, $s0, -0x7
                c.A1 = c.S0 - 7u;

                // lui $s2, 0x8004
                c.S2 = 2147745792u;

                // addiu $s2, $s2, -0x3844
                c.S2 = c.S2 - 14404u;

                // sll $a1, $a1, 16
                c.A1 = c.A1 << 16;

                // lw $v0, 0x0($s2)
                c.V0 = mem.ReadU32(c.S2);

                // sra $a1, $a1, 16
                c.A1 = (uint)((int)c.A1 >> 16);

                // jalr $v0
                c.RA = 0x801AA770;
                // The ahead probe's dx1 is subtracted when +8 is negative, mirroring the probe.
                // Its y is the floor-probe y before adjustment, plus dy1, minus 7. For example,
                // floor-probe x 100 with dx1 8 while moving negative gives 92.
                Dispatcher.Call(c, m, c.V0);

                // lw $v1, 0x10($sp)
                c.V1 = mem.ReadU32(c.SP + 16u);

                // andi $v0, $v1, 0x1
                c.V0 = c.V1 & 1u;

                // beqz $v0
                if (c.V0 == 0)
                {
                    // andi $v1, $v1, 0x8002 — delay slot
                    c.V1 = c.V1 & 32770u;
                }
                else
                {
                    // andi $v1, $v1, 0x8002 — delay slot
                    c.V1 = c.V1 & 32770u;

                    // addiu $v0, $zero, 0x2
                    c.V0 = 2u;

                    // bne $v1, $v0
                    if (c.V1 != c.V0)
                    {
                        // addiu $v0, $zero, 0x61 — delay slot
                        c.V0 = 97u;
                        goto L1;
                    }

                    // addiu $v0, $zero, 0x61 — delay slot
                    c.V0 = 97u;

                    // lui $v1, 0x8007
                    c.V1 = 2147942400u;

                    // lw $v1, -0x3C48($v1)
                    c.V1 = mem.ReadU32((uint)(c.V1 - 15432));

                    // lw $a0, 0x0($v1)
                    c.A0 = mem.ReadU32(c.V1);

                    // lw $a1, 0x8($v1)
                    c.A1 = mem.ReadU32(c.V1 + 8u);

                    // addiu $v0, $zero, 0xFF
                    c.V0 = 255u;
                    // The L0 exit undoes this call's horizontal move.
                    goto L0;
                }

                // or $a0, $s1, $zero
                c.A0 = c.S1;

                // addiu $a1, $s0, 0x8
                c.A1 = c.S0 + 8u;

                // sll $a1, $a1, 16
                c.A1 = c.A1 << 16;

                // sra $a1, $a1, 16
                c.A1 = (uint)((int)c.A1 >> 16);

                // addiu $a2, $sp, 0x10
                c.A2 = c.SP + 16u;

                // lw $v0, 0x0($s2)
                c.V0 = mem.ReadU32(c.S2);

                // addu $a3, $zero, $zero
                c.A3 = 0u;

                // jalr $v0
                c.RA = 0x801AA7D0;
                // This probe is 8 below the probe line, 15 below the upper ahead probe.
                Dispatcher.Call(c, m, c.V0);

                // lw $v1, 0x10($sp)
                c.V1 = mem.ReadU32(c.SP + 16u);

                // andi $v0, $v1, 0x1
                c.V0 = c.V1 & 1u;

                // beqz $v0
                if (c.V0 == 0)
                {
                    // andi $v1, $v1, 0x8000 — delay slot
                    c.V1 = c.V1 & 32768u;
                }
                else
                {
                    // andi $v1, $v1, 0x8000 — delay slot
                    c.V1 = c.V1 & 32768u;

                    // beqz $v1
                    if (c.V1 == 0)
                    {
                        // addiu $v0, $zero, 0x1 — delay slot
                        c.V0 = 1u;
                        goto L1;
                    }

                    // addiu $v0, $zero, 0x1 — delay slot
                    c.V0 = 1u;

                    // addiu $v0, $zero, 0x61
                    c.V0 = 97u;
                    goto L1;
                }

                // lui $v1, 0x8007
                c.V1 = 2147942400u;

                // lw $v1, -0x3C48($v1)
                c.V1 = mem.ReadU32((uint)(c.V1 - 15432));

                // lw $a0, 0x0($v1)
                c.A0 = mem.ReadU32(c.V1);

                // lw $a1, 0x8($v1)
                c.A1 = mem.ReadU32(c.V1 + 8u);

                // addiu $v0, $zero, 0x80
                c.V0 = 128u;

            // +8 has not changed since the add at entry, so subtracting it restores +0 exactly,
            // wraparound included. Zeroing +8 then stops further horizontal motion.
            L0:
                // sw $zero, 0x8($v1)
                mem.WriteU32(c.V1 + 8u, 0u);

                // subu $a0, $a0, $a1
                c.A0 = c.A0 - c.A1;

                // sw $a0, 0x0($v1)
                mem.WriteU32(c.V1, c.A0);
                goto L1;
            }

            // addiu $v0, $zero, 0x1
            c.V0 = 1u;

        L1:
            // lw $ra, 0x44($sp)
            c.RA = mem.ReadU32(c.SP + 68u);

            // lw $s2, 0x40($sp)
            c.S2 = mem.ReadU32(c.SP + 64u);

            // lw $s1, 0x3C($sp)
            c.S1 = mem.ReadU32(c.SP + 60u);

            // lw $s0, 0x38($sp)
            c.S0 = mem.ReadU32(c.SP + 56u);
            // addiu $sp, $sp, 0x48
            c.SP += 72u;
        }
    }
}
