using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityExplosion(CpuContext ctx, IMemory m)
        {
            ctx.SP = ctx.SP - 24; // addiu   $sp, $sp, -0x18
            m.WriteU32(ctx.SP + 16, ctx.S0); // sw      $s0, 0x10($sp)
            ctx.S0 = ctx.A0; // or      $s0, $a0, $zero
            m.WriteU32(ctx.SP + 20, ctx.RA); // sw      $ra, 0x14($sp)
            // Step 0 at +0x2C sets the entity up. Any other value moves and animates it.
            ctx.V0 = m.ReadU16(ctx.S0 + 44); // lhu     $v0, 0x2C($s0)
            if (ctx.V0 == 0)
            {
                ctx.A0 = 0x80180000;
                ctx.A0 = ctx.A0 + 1024; // addiu   $a0, $a0, 0x400
                ctx.RA = 0x8019BD24;
                BO7_InitializeEntity(ctx, m);
                ctx.V0 = 0x00000002;
                m.WriteU16(ctx.S0 + 84, (ushort)ctx.V0); // sh      $v0, 0x54($s0)
                ctx.V0 = m.ReadU16(ctx.S0 + 48); // lhu     $v0, 0x30($s0)
                ctx.V1 = 0x00000030;
                m.WriteU16(ctx.S0 + 80, (ushort)0); // sh      $zero, 0x50($s0)
                m.WriteU16(ctx.S0 + 82, (ushort)0); // sh      $zero, 0x52($s0)
                // When bits 4-7 of the parameter are set, +0x16 gets 0x8195 and the byte at +0x18
                // ends as 0x10 instead of 0x30.
                ctx.V0 = ctx.V0 & 0x000000F0;
                if (ctx.V0 == 0)
                {
                    m.WriteU8(ctx.S0 + 24, (byte)ctx.V1); // sb      $v1, 0x18($s0)
                }
                else
                {
                    m.WriteU8(ctx.S0 + 24, (byte)ctx.V1); // sb      $v1, 0x18($s0)
                    ctx.V0 = 0x00008195;
                    m.WriteU16(ctx.S0 + 22, (ushort)ctx.V0); // sh      $v0, 0x16($s0)
                    ctx.V0 = 0x00000010;
                    m.WriteU8(ctx.S0 + 24, (byte)ctx.V0); // sb      $v0, 0x18($s0)
                }
                ctx.V0 = m.ReadU16(ctx.S0 + 48); // lhu     $v0, 0x30($s0)
                // Bits 8-15, shifted down, go to +0x24 only when nonzero. The mask keeps the value
                // below 0x10000, so the arithmetic shift matches a logical one.
                ctx.V0 = ctx.V0 & 0x0000FF00;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = (uint)((int)ctx.V0 >> 8); // srl     $v0, $v0, 8
                }
                else
                {
                    ctx.V0 = (uint)((int)ctx.V0 >> 8); // srl     $v0, $v0, 8
                    m.WriteU16(ctx.S0 + 36, (ushort)ctx.V0); // sh      $v0, 0x24($s0)
                }
                // The parameter is cut to its low 4 bits and stored back, so this lookup and every
                // later update index 16-entry tables of words. Value 3 reads 0x8018111C + 12.
                ctx.V0 = m.ReadU16(ctx.S0 + 48); // lhu     $v0, 0x30($s0)
                ctx.V0 = ctx.V0 & 0x0000000F;
                m.WriteU16(ctx.S0 + 48, (ushort)ctx.V0); // sh      $v0, 0x30($s0)
                ctx.V0 = m.ReadU16(ctx.S0 + 48); // lhu     $v0, 0x30($s0)
                ctx.V0 = ctx.V0 << 2;
                ctx.At = 0x80180000;
                ctx.At = ctx.At + ctx.V0;
                ctx.V0 = m.ReadU32(ctx.At + 4380);
                m.WriteU32(ctx.S0 + 12, ctx.V0); // sw      $v0, 0xC($s0)
            }
            else
            {
                // The word at +0xC is added to the word at +4 on every update.
                ctx.V0 = m.ReadU32(ctx.S0 + 4); // lw      $v0, 0x4($s0)
                ctx.A0 = m.ReadU32(ctx.S0 + 12); // lw      $a0, 0xC($s0)
                ctx.V1 = m.ReadU16(ctx.S0 + 48); // lhu     $v1, 0x30($s0)
                ctx.V0 = ctx.V0 + ctx.A0;
                ctx.V1 = ctx.V1 << 2;
                m.WriteU32(ctx.S0 + 4, ctx.V0); // sw      $v0, 0x4($s0)
                ctx.At = 0x80180000;
                ctx.At = ctx.At + ctx.V1;
                // The animation uses the same 4-bit parameter as its index, into the table at
                // 0x801811C8.
                ctx.A0 = m.ReadU32(ctx.At + 4552);
                ctx.A1 = ctx.S0;
                ctx.RA = 0x8019BDCC;
                BO7_AnimateEntity(ctx, m);
                // When BO7_AnimateEntity returns zero, the explosion entity is destroyed.
                if (ctx.V0 == 0)
                {
                    ctx.A0 = ctx.S0;
                    ctx.RA = 0x8019BDDC;
                    DestroyEntity_bo7(ctx, m);
                }
            }
            ctx.RA = m.ReadU32(ctx.SP + 20); // lw      $ra, 0x14($sp)
            ctx.S0 = m.ReadU32(ctx.SP + 16); // lw      $s0, 0x10($sp)
            ctx.SP = ctx.SP + 24; // addiu   $sp, $sp, 0x18
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_BlinkItem(CpuContext ctx, IMemory m)
        {
            // Writes four (x, y) halfword pairs at +8/+0xA, +0x14/+0x16, +0x20/+0x22 and
            // +0x2C/+0x2E, each 7 from the entity position on both axes. For x = 100 they get 93
            // and 107; stores keep only 16 bits.
            ctx.A2 = m.ReadU16(ctx.A0 + 2); // lhu     $a2, 0x2($a0)
            ctx.V1 = m.ReadU32(ctx.A0 + 100); // lw      $v1, 0x64($a0)
            ctx.A3 = ctx.A2 - 7; // addiu   $a3, $a2, -0x7
            ctx.A2 = ctx.A2 + 7; // addiu   $a2, $a2, 0x7
            // Multiplies the index at +0x64 by 52 with shifts and adds: v*3, then *4, then +v,
            // then *4 gives 52v. Index 3 gives 156, so the record starts at 0x80086FEC + 0x9C =
            // 0x80087088.
            ctx.V0 = ctx.V1 << 1; // sll     $v0, $v1, 1
            ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
            ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
            ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
            ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
            ctx.V1 = 0x80080000;
            ctx.V1 = ctx.V1 + 0x6FEC; // addiu   $v1, $v1, 0x6FEC
            ctx.T0 = ctx.V0 + ctx.V1; // addu    $t0, $v0, $v1
            m.WriteU16(ctx.T0 + 32, (ushort)ctx.A3); // sh      $a3, 0x20($t0)
            m.WriteU16(ctx.T0 + 8, (ushort)ctx.A3); // sh      $a3, 0x8($t0)
            m.WriteU16(ctx.T0 + 44, (ushort)ctx.A2); // sh      $a2, 0x2C($t0)
            m.WriteU16(ctx.T0 + 20, (ushort)ctx.A2); // sh      $a2, 0x14($t0)
            ctx.V0 = m.ReadU16(ctx.A0 + 6); // lhu     $v0, 0x6($a0)
            // Bit 1 of a1 picks 0xFF, otherwise 0x80, for the three bytes just before each pair.
            // For a countdown in a1, values 3 and 2 give 0xFF, and 1 and 0 give 0x80.
            ctx.A1 = ctx.A1 & 0x00000002;
            ctx.V1 = ctx.V0 - 7; // addiu   $v1, $v0, -0x7
            ctx.V0 = ctx.V0 + 7; // addiu   $v0, $v0, 0x7
            m.WriteU16(ctx.T0 + 22, (ushort)ctx.V1); // sh      $v1, 0x16($t0)
            m.WriteU16(ctx.T0 + 10, (ushort)ctx.V1); // sh      $v1, 0xA($t0)
            m.WriteU16(ctx.T0 + 46, (ushort)ctx.V0); // sh      $v0, 0x2E($t0)
            if (ctx.A1 == 0)
            {
                m.WriteU16(ctx.T0 + 34, (ushort)ctx.V0); // sh      $v0, 0x22($t0)
            }
            else
            {
                m.WriteU16(ctx.T0 + 34, (ushort)ctx.V0); // sh      $v0, 0x22($t0)
                ctx.V0 = 0x000000FF;
                goto L_80179DD4;
            }
            ctx.V0 = 0x00000080;
            L_80179DD4:
            m.WriteU8(ctx.T0 + 42, (byte)ctx.V0); // sb      $v0, 0x2A($t0)
            m.WriteU8(ctx.T0 + 30, (byte)ctx.V0); // sb      $v0, 0x1E($t0)
            m.WriteU8(ctx.T0 + 18, (byte)ctx.V0); // sb      $v0, 0x12($t0)
            m.WriteU8(ctx.T0 + 6, (byte)ctx.V0); // sb      $v0, 0x6($t0)
            m.WriteU8(ctx.T0 + 41, (byte)ctx.V0); // sb      $v0, 0x29($t0)
            m.WriteU8(ctx.T0 + 29, (byte)ctx.V0); // sb      $v0, 0x1D($t0)
            m.WriteU8(ctx.T0 + 17, (byte)ctx.V0); // sb      $v0, 0x11($t0)
            m.WriteU8(ctx.T0 + 5, (byte)ctx.V0); // sb      $v0, 0x5($t0)
            m.WriteU8(ctx.T0 + 40, (byte)ctx.V0); // sb      $v0, 0x28($t0)
            m.WriteU8(ctx.T0 + 28, (byte)ctx.V0); // sb      $v0, 0x1C($t0)
            m.WriteU8(ctx.T0 + 16, (byte)ctx.V0); // sb      $v0, 0x10($t0)
            m.WriteU8(ctx.T0 + 4, (byte)ctx.V0); // sb      $v0, 0x4($t0)
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_EntityEquipItemDrop(CpuContext ctx, IMemory m)
        {
            // 96-byte frame: the buffer filled by the probe calls starts at sp+16, and sp+64 to
            // sp+88 hold s0-s5 and ra until the end.
            ctx.SP = ctx.SP - 96; // addiu   $sp, $sp, -0x60
            m.WriteU32(ctx.SP + 64, ctx.S0); // sw      $s0, 0x40($sp)
            ctx.S0 = ctx.A0; // or      $s0, $a0, $zero
            m.WriteU32(ctx.SP + 88, ctx.RA); // sw      $ra, 0x58($sp)
            m.WriteU32(ctx.SP + 84, ctx.S5); // sw      $s5, 0x54($sp)
            m.WriteU32(ctx.SP + 80, ctx.S4); // sw      $s4, 0x50($sp)
            m.WriteU32(ctx.SP + 76, ctx.S3); // sw      $s3, 0x4C($sp)
            m.WriteU32(ctx.SP + 72, ctx.S2); // sw      $s2, 0x48($sp)
            m.WriteU32(ctx.SP + 68, ctx.S1); // sw      $s1, 0x44($sp)
            // s2 keeps bits 0-14 of the parameter at +0x30 for the whole call. Bit 15 is read
            // separately in step 3.
            ctx.V1 = m.ReadU16(ctx.S0 + 48); // lhu     $v1, 0x30($s0)
            ctx.V0 = m.ReadU16(ctx.S0 + 44); // lhu     $v0, 0x2C($s0)
            // Unsigned compare: step - 2 < 3 holds only for steps 2, 3 and 4, because steps 0 and
            // 1 wrap to large values. In those steps a nonzero byte at +0x48 forces step 5 before
            // dispatch.
            ctx.V0 = ctx.V0 - 2; // addiu   $v0, $v0, -0x2
            ctx.V0 = (uint)(ctx.V0 < 3 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.S2 = ctx.V1 & 0x00007FFF;
            }
            else
            {
                ctx.S2 = ctx.V1 & 0x00007FFF;
                ctx.V0 = m.ReadU8(ctx.S0 + 72); // lbu     $v0, 0x48($s0)
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 0x00000005;
                }
                else
                {
                    ctx.V0 = 0x00000005;
                    m.WriteU16(ctx.S0 + 44, (ushort)ctx.V0); // sh      $v0, 0x2C($s0)
                }
            }
            ctx.V1 = m.ReadU16(ctx.S0 + 44); // lhu     $v1, 0x2C($s0)
            // Steps 0 to 5 go through the 4-byte-per-step table at 0x80192F00. Step 6 and above go
            // straight to the blink tail.
            ctx.V0 = (uint)(ctx.V1 < 6 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.V1 << 2; // sll     $v0, $v1, 2
            }
            else
            {
                ctx.V0 = ctx.V1 << 2; // sll     $v0, $v1, 2
                ctx.At = 0x80190000;
                ctx.At = ctx.At + ctx.V0;
                ctx.V0 = m.ReadU32(ctx.At + 12032);
                switch (ctx.V0)
                {
                    case 0x8019BF14: goto L_8019BF14;
                    case 0x8019BF6C: goto L_8019BF6C;
                    case 0x8019C194: goto L_8019C194;
                    case 0x8019C278: goto L_8019C278;
                    case 0x8019C2E4: goto L_8019C2E4;
                    case 0x8019C354: goto L_8019C354;
                }
                Dispatcher.Call(ctx, m, ctx.V0); // jr $v0
                return;
                L_8019BF14:
                ctx.V0 = 0x80040000;
                ctx.V0 = m.ReadU32(ctx.V0 - 13920); // lw      $v0, -0x3660($v0)
                // When the word at 0x8003C9A0 is nonzero, the entity is handed over: +0x28 gets
                // 0x8019B480, the parameter is cleared, +0x26 gets 3, and BO7_EntityPrizeDrop runs
                // on it now. The blink tail is skipped.
                if (ctx.V0 == 0)
                {
                    ctx.A0 = 0;
                }
                else
                {
                    ctx.A0 = 0;
                    ctx.V0 = 0x801A0000;
                    ctx.V0 = ctx.V0 - 19328; // addiu   $v0, $v0, -0x4B80
                    m.WriteU32(ctx.S0 + 40, ctx.V0); // sw      $v0, 0x28($s0)
                    ctx.V0 = 0x00000003;
                    m.WriteU16(ctx.S0 + 48, (ushort)0); // sh      $zero, 0x30($s0)
                    m.WriteU16(ctx.S0 + 38, (ushort)ctx.V0); // sh      $v0, 0x26($s0)
                    ctx.RA = 0x8019BF44;
                    func_8019A6A0(ctx, m);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 0x8019BF4C;
                    BO7_EntityPrizeDrop(ctx, m);
                    goto L_8019B24C;
                }
                // Otherwise the entity is set up from 0x801803F4 with the countdown at zero. This
                // path does not advance the step.
                ctx.A0 = 0x80180000;
                ctx.A0 = ctx.A0 + 1012; // addiu   $a0, $a0, 0x3F4
                ctx.RA = 0x8019BF64;
                BO7_InitializeEntity(ctx, m);
                m.WriteU16(ctx.S0 + 124, (ushort)0); // sh      $zero, 0x7C($s0)
                goto L_8019AF30;
                L_8019BF6C:
                ctx.A2 = ctx.SP + 16; // addiu   $a2, $sp, 0x10
                ctx.A0 = (uint)(short)m.ReadU16(ctx.S0 + 2); // lh      $a0, 0x2($s0)
                ctx.A1 = (uint)(short)m.ReadU16(ctx.S0 + 6); // lh      $a1, 0x6($s0)
                ctx.V0 = 0x80040000;
                ctx.V0 = m.ReadU32(ctx.V0 - 14404); // lw      $v0, -0x3844($v0)
                ctx.A3 = 0;
                ctx.RA = 0x8019BF8C;
                // jalr    $v0
                Dispatcher.Call(ctx, m, ctx.V0);
                ctx.V0 = m.ReadU32(ctx.SP + 16); // lw      $v0, 0x10($sp)
                ctx.V0 = ctx.V0 & 0x00000007;
                if (ctx.V0 != 0)
                {
                    ctx.S1 = 0;
                    goto L_8019AF10;
                }
                ctx.S1 = 0;
                ctx.S5 = 0x801A0000;
                ctx.S5 = ctx.S5 + 13344; // addiu   $s5, $s5, 0x3420
                // The slot index lives in the low 16 bits. Shifting left 16 and then arithmetic
                // right 15 sign-extends it and doubles it in one step, giving the halfword offset.
                // Slot 5 reads 0x801A3420 + 10.
                ctx.V0 = ctx.S1 << 16; // sll     $v0, $s1, 16
                // Finds the first zero halfword among 32 at 0x801A3420. On a hit s1 holds that
                // index. Otherwise the loop leaves s1 at 32, which the test below treats as no
                // free slot.
                while (true)
                {
                    Interrupts.Poll(ctx, m);
                    ctx.V0 = (uint)((int)ctx.V0 >> 15); // sra     $v0, $v0, 15
                    ctx.V0 = ctx.V0 + ctx.S5; // addu    $v0, $v0, $s5
                    ctx.V0 = m.ReadU16(ctx.V0); // lhu     $v0, 0x0($v0)
                    if (ctx.V0 == 0)
                    {
                        ctx.V0 = ctx.S1 + 1; // addiu   $v0, $s1, 0x1
                        goto L_8019AE7C;
                    }
                    ctx.V0 = ctx.S1 + 1; // addiu   $v0, $s1, 0x1
                    ctx.S1 = ctx.V0;
                    ctx.V0 = ctx.V0 << 16; // sll     $v0, $v0, 16
                    ctx.V0 = (uint)((int)ctx.V0 >> 16); // sra     $v0, $v0, 16
                    ctx.V0 = (uint)((int)ctx.V0 < 32 ? 1 : 0);
                    if (ctx.V0 == 0)
                    {
                        break;
                    }
                    ctx.V0 = ctx.S1 << 16; // sll     $v0, $s1, 16
                }
                ctx.V0 = ctx.S1 << 16; // sll     $v0, $s1, 16
                L_8019AE7C:
                ctx.V0 = ctx.S1 << 16; // sll     $v0, $s1, 16
                ctx.S4 = (uint)((int)ctx.V0 >> 16); // sra     $s4, $v0, 16
                ctx.V0 = (uint)((int)ctx.S4 < 32 ? 1 : 0);
                if (ctx.V0 != 0)
                {
                    ctx.V0 = (uint)(short)m.ReadU16(ctx.S0 + 148); // lh      $v0, 0x94($s0)
                    // Sets a flag bit numbered by the halfword at +0x94, counting from 1; zero
                    // sets nothing. Value 10 gives bit 9: byte 9>>3 = 1 and mask 1<<(9&7) = 0x02,
                    // so 0x8003BF9D gets 0x02 ORed in.
                    if (ctx.V0 == 0)
                    {
                        ctx.A0 = ctx.V0;
                    }
                    else
                    {
                        ctx.A0 = ctx.V0;
                        ctx.A0 = ctx.A0 - 1; // addiu   $a0, $a0, -0x1
                        ctx.A1 = ctx.A0 << 16; // sll     $a1, $a0, 16
                        ctx.A1 = (uint)((int)ctx.A1 >> 19); // sra     $a1, $a1, 19
                        ctx.A0 = ctx.A0 & 0x00000007;
                        ctx.V0 = 0x00000001;
                        ctx.At = 0x80040000;
                        ctx.At = ctx.At + ctx.A1;
                        ctx.V1 = m.ReadU8(ctx.At - 16484); // lbu     $v1, -0x4064($at)
                        ctx.V0 = ctx.V0 << (int)(ctx.A0 & 0x1F); // sllv    $v0, $v0, $a0
                        ctx.V1 = ctx.V1 | ctx.V0; // or      $v1, $v1, $v0
                        ctx.At = 0x80040000;
                        ctx.At = ctx.At + ctx.A1;
                        m.WriteU8(ctx.At - 16484, (byte)ctx.V1); // sb      $v1, -0x4064($at)
                    }
                    // The flag bit above is already set at this point, so it stays set even when
                    // this call returns -1 and the entity is destroyed.
                    ctx.A0 = 0x00000004;
                    ctx.V0 = 0x80040000;
                    ctx.V0 = m.ReadU32(ctx.V0 - 14408); // lw      $v0, -0x3848($v0)
                    ctx.A1 = 0x00000001;
                    ctx.RA = 0x8019C04C;
                    // jalr    $v0
                    Dispatcher.Call(ctx, m, ctx.V0);
                    ctx.V0 = ctx.V0 << 16; // sll     $v0, $v0, 16
                    ctx.S3 = (uint)((int)ctx.V0 >> 16); // sra     $s3, $v0, 16
                    ctx.V0 = 0xFFFFFFFF;
                    // If the low 16 bits of the result, sign-extended, equal -1, the entity is
                    // destroyed. Any other value becomes the record index stored at +0x64.
                    if (ctx.S3 != ctx.V0)
                    {
                        ctx.V1 = 0x00800000;
                        goto L_8019AEC4;
                    }
                    ctx.V1 = 0x00800000;
                }
                ctx.A0 = ctx.S0;
                ctx.RA = 0x8019C068;
                DestroyEntity_bo7(ctx, m);
                goto L_8019B24C;
                L_8019AEC4:
                ctx.V0 = m.ReadU32(ctx.S0 + 52); // lw      $v0, 0x34($s0)
                m.WriteU32(ctx.S0 + 100, ctx.S3); // sw      $s3, 0x64($s0)
                ctx.V0 = ctx.V0 | ctx.V1;
                m.WriteU32(ctx.S0 + 52, ctx.V0); // sw      $v0, 0x34($s0)
                ctx.V0 = ctx.S4 << 1; // sll     $v0, $s4, 1
                ctx.V0 = ctx.V0 + ctx.S5; // addu    $v0, $v0, $s5
                ctx.V1 = 0x000001E0;
                // Stores a nonzero value in the slot, so the scan in a later drop skips it.
                m.WriteU16(ctx.V0, (ushort)ctx.V1); // sh      $v1, 0x0($v0)
                ctx.V1 = ctx.S2 & 0x0000FFFF;
                // Ids below 169 index a 52-byte table through the pointer at 0x8003C830. Higher
                // ids subtract 169 and index a 32-byte table through 0x8003C834, so id 170 reads
                // entry 1 at offset 32.
                ctx.V0 = (uint)(ctx.V1 < 169 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    // The slot is kept at +0x8C on both paths so that step 3 can rewrite this
                    // slot's entry.
                    m.WriteU16(ctx.S0 + 140, (ushort)ctx.S1); // sh      $s1, 0x8C($s0)
                }
                else
                {
                    m.WriteU16(ctx.S0 + 140, (ushort)ctx.S1); // sh      $s1, 0x8C($s0)
                    ctx.V0 = ctx.V1 << 1; // sll     $v0, $v1, 1
                    ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
                    ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
                    ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
                    ctx.V1 = 0x80040000;
                    ctx.V1 = m.ReadU32(ctx.V1 - 14288); // lw      $v1, -0x37D0($v1)
                    ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
                    ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
                    ctx.A0 = m.ReadU16(ctx.V0 + 44); // lhu     $a0, 0x2C($v0)
                    ctx.A1 = m.ReadU16(ctx.V0 + 46); // lhu     $a1, 0x2E($v0)
                    goto L_8019AF14;
                }
                ctx.S2 = ctx.S2 - 169; // addiu   $s2, $s2, -0xA9
                ctx.V0 = ctx.S2 & 0x0000FFFF;
                ctx.V1 = 0x80040000;
                ctx.V1 = m.ReadU32(ctx.V1 - 14284); // lw      $v1, -0x37CC($v1)
                ctx.V0 = ctx.V0 << 5; // sll     $v0, $v0, 5
                ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
                ctx.A0 = m.ReadU16(ctx.V0 + 24); // lhu     $a0, 0x18($v0)
                ctx.A1 = m.ReadU16(ctx.V0 + 26); // lhu     $a1, 0x1A($v0)
                L_8019AF14:
                ctx.V0 = 0x80040000;
                ctx.V0 = m.ReadU32(ctx.V0 - 14292); // lw      $v0, -0x37D4($v0)
                ctx.A2 = ctx.S4;
                ctx.RA = 0x8019C104;
                // jalr    $v0
                Dispatcher.Call(ctx, m, ctx.V0);
                // Same 52-byte stride and base as BO7_BlinkItem, so this is the record that
                // BO7_BlinkItem later rewrites through the index stored at +0x64.
                ctx.V0 = ctx.S3 << 1; // sll     $v0, $s3, 1
                ctx.V0 = ctx.V0 + ctx.S3; // addu    $v0, $v0, $s3
                ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
                ctx.V0 = ctx.V0 + ctx.S3; // addu    $v0, $v0, $s3
                ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
                ctx.V1 = 0x80080000;
                ctx.V1 = ctx.V1 + 0x6FEC; // addiu   $v1, $v1, 0x6FEC
                ctx.A3 = ctx.V0 + ctx.V1; // addu    $a3, $v0, $v1
                ctx.V1 = ctx.S1;
                // Bits 0-2 of the slot, times 16, give the base of one byte pair (+1 and +0xF).
                // Bits 3-4, times 16 plus 0x80, give the other pair. Slot 10 gives 0x21/0x2F and
                // 0x91/0x9F.
                ctx.A0 = ctx.V1 & 0x00000007;
                ctx.A0 = ctx.A0 << 4; // sll     $a0, $a0, 4
                ctx.A1 = ctx.A0 | 0x00000001;
                ctx.A0 = ctx.A0 | 0x0000000F;
                ctx.V1 = ctx.V1 & 0x00000018;
                ctx.V1 = ctx.V1 << 1; // sll     $v1, $v1, 1
                ctx.A2 = ctx.V1 | 0x00000081;
                ctx.V1 = ctx.V1 | 0x0000008F;
                ctx.V0 = 0x0000001A;
                m.WriteU16(ctx.A3 + 26, (ushort)ctx.V0); // sh      $v0, 0x1A($a3)
                ctx.V0 = ctx.S1 + 464; // addiu   $v0, $s1, 0x1D0
                m.WriteU8(ctx.A3 + 49, (byte)ctx.V1); // sb      $v1, 0x31($a3)
                m.WriteU8(ctx.A3 + 37, (byte)ctx.V1); // sb      $v1, 0x25($a3)
                ctx.V1 = 0x00000080;
                m.WriteU16(ctx.A3 + 14, (ushort)ctx.V0); // sh      $v0, 0xE($a3)
                ctx.V0 = 0x00000006;
                m.WriteU8(ctx.A3 + 36, (byte)ctx.A1); // sb      $a1, 0x24($a3)
                m.WriteU8(ctx.A3 + 12, (byte)ctx.A1); // sb      $a1, 0xC($a3)
                m.WriteU8(ctx.A3 + 48, (byte)ctx.A0); // sb      $a0, 0x30($a3)
                m.WriteU8(ctx.A3 + 24, (byte)ctx.A0); // sb      $a0, 0x18($a3)
                m.WriteU8(ctx.A3 + 25, (byte)ctx.A2); // sb      $a2, 0x19($a3)
                m.WriteU8(ctx.A3 + 13, (byte)ctx.A2); // sb      $a2, 0xD($a3)
                m.WriteU16(ctx.A3 + 38, (ushort)ctx.V1); // sh      $v1, 0x26($a3)
                m.WriteU16(ctx.A3 + 50, (ushort)ctx.V0); // sh      $v0, 0x32($a3)
                ctx.V0 = m.ReadU16(ctx.S0 + 44); // lhu     $v0, 0x2C($s0)
                // The countdown at +0x7C starts at 128. The tail lowers it once per call, and
                // BO7_BlinkItem alternates while bit 1 changes, then stays at 0x80 once it reaches
                // zero.
                m.WriteU16(ctx.S0 + 124, (ushort)ctx.V1); // sh      $v1, 0x7C($s0)
                goto L_NextState;
                L_8019C194:
                ctx.V0 = m.ReadU32(ctx.S0 + 12); // lw      $v0, 0xC($s0)
                // A point 7 above is probed only while +0xC is negative. A hit in bit 0 or bit 2
                // (mask 5) clears +0xC.
                if ((int)ctx.V0 >= 0)
                {
                    ctx.A2 = ctx.SP + 16; // addiu   $a2, $sp, 0x10
                }
                else
                {
                    ctx.A2 = ctx.SP + 16; // addiu   $a2, $sp, 0x10
                    ctx.A3 = 0;
                    ctx.A0 = (uint)(short)m.ReadU16(ctx.S0 + 2); // lh      $a0, 0x2($s0)
                    ctx.A1 = (uint)(short)m.ReadU16(ctx.S0 + 6); // lh      $a1, 0x6($s0)
                    ctx.V0 = 0x80040000;
                    ctx.V0 = m.ReadU32(ctx.V0 - 14404); // lw      $v0, -0x3844($v0)
                    ctx.A1 = ctx.A1 - 7; // addiu   $a1, $a1, -0x7
                    ctx.RA = 0x8019C1C4;
                    // jalr    $v0
                    Dispatcher.Call(ctx, m, ctx.V0);
                    ctx.V0 = m.ReadU32(ctx.SP + 16); // lw      $v0, 0x10($sp)
                    ctx.V0 = ctx.V0 & 0x00000005;
                    if (ctx.V0 != 0)
                    {
                        m.WriteU32(ctx.S0 + 12, 0); // sw      $zero, 0xC($s0)
                    }
                }
                ctx.RA = 0x8019C1E4;
                func_80199E14(ctx, m);
                // Probes 7 below. Landing needs a hit and +0xC above zero; with +0xC at zero or
                // below, the item keeps falling through BO7_FallEntity.
                ctx.A2 = ctx.SP + 16; // addiu   $a2, $sp, 0x10
                ctx.A3 = 0;
                ctx.A0 = (uint)(short)m.ReadU16(ctx.S0 + 2); // lh      $a0, 0x2($s0)
                ctx.A1 = (uint)(short)m.ReadU16(ctx.S0 + 6); // lh      $a1, 0x6($s0)
                ctx.V0 = 0x80040000;
                ctx.V0 = m.ReadU32(ctx.V0 - 14404); // lw      $v0, -0x3844($v0)
                ctx.A1 = ctx.A1 + 7; // addiu   $a1, $a1, 0x7
                ctx.RA = 0x8019C208;
                // jalr    $v0
                Dispatcher.Call(ctx, m, ctx.V0);
                ctx.V0 = m.ReadU32(ctx.SP + 16); // lw      $v0, 0x10($sp)
                ctx.V0 = ctx.V0 & 0x00000005;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = m.ReadU32(ctx.S0 + 12); // lw      $v0, 0xC($s0)
                    if ((int)ctx.V0 <= 0)
                    {
                        ctx.V0 = 0x000000F0;
                    }
                    else
                    {
                        // On landing, +8 and +0xC are cleared and y gets the halfword 0x18 bytes
                        // into the probe buffer. +0x80 gets 240 and the step advances without
                        // calling BO7_FallEntity.
                        ctx.V0 = 0x000000F0;
                        m.WriteU32(ctx.S0 + 8, 0); // sw      $zero, 0x8($s0)
                        m.WriteU32(ctx.S0 + 12, 0); // sw      $zero, 0xC($s0)
                        ctx.A0 = m.ReadU16(ctx.SP + 40); // lhu     $a0, 0x28($sp)
                        ctx.V1 = m.ReadU16(ctx.S0 + 44); // lhu     $v1, 0x2C($s0)
                        m.WriteU8(ctx.S0 + 128, (byte)ctx.V0); // sb      $v0, 0x80($s0)
                        ctx.V0 = m.ReadU16(ctx.S0 + 6); // lhu     $v0, 0x6($s0)
                        ctx.V1 = ctx.V1 + 1; // addiu   $v1, $v1, 0x1
                        ctx.V0 = ctx.V0 + ctx.A0; // addu    $v0, $v0, $a0
                        m.WriteU16(ctx.S0 + 6, (ushort)ctx.V0); // sh      $v0, 0x6($s0)
                        m.WriteU16(ctx.S0 + 44, (ushort)ctx.V1); // sh      $v1, 0x2C($s0)
                        goto L_8019B02C;
                    }
                }
                ctx.RA = 0x8019C260;
                BO7_FallEntity(ctx, m);
                L_8019B02C:
                ctx.A0 = 0x80180000;
                ctx.A0 = ctx.A0 + 4368; // addiu   $a0, $a0, 0x1110
                ctx.A1 = 0x00000002;
                ctx.RA = 0x8019C270;
                BO7_CheckFieldCollision(ctx, m);
                goto L_8019AF30;
                L_8019C278:
                ctx.A0 = 0x00000001;
                ctx.RA = 0x8019C280;
                BO7_PrizeDropFall2(ctx, m);
                ctx.V0 = m.ReadU16(ctx.S0 + 48); // lhu     $v0, 0x30($s0)
                // Bit 15 of the parameter holds the item in step 3. Its slot entry is set to 0x10
                // on each call, and neither the countdown nor the step changes.
                ctx.V0 = ctx.V0 & 0x00008000;
                if (ctx.V0 != 0)
                {
                    ctx.V1 = 0x00000010;
                    goto L_8019B1D0;
                }
                ctx.V1 = 0x00000010;
                // Counts +0x80 down from 240. At zero it is reloaded with 80 for step 4 and the
                // step advances.
                ctx.V0 = m.ReadU8(ctx.S0 + 128); // lbu     $v0, 0x80($s0)
                ctx.V0 = ctx.V0 - 1; // addiu   $v0, $v0, -0x1
                m.WriteU8(ctx.S0 + 128, (byte)ctx.V0); // sb      $v0, 0x80($s0)
                ctx.V0 = ctx.V0 & 0x000000FF;
                if (ctx.V0 != 0)
                {
                    ctx.V1 = 0x00000050;
                    goto L_8019AF30;
                }
                ctx.V1 = 0x00000050;
                ctx.V0 = m.ReadU16(ctx.S0 + 44); // lhu     $v0, 0x2C($s0)
                m.WriteU8(ctx.S0 + 128, (byte)ctx.V1); // sb      $v1, 0x80($s0)
                L_NextState:
                ctx.V0 = ctx.V0 + 1; // addiu   $v0, $v0, 0x1
                m.WriteU16(ctx.S0 + 44, (ushort)ctx.V0); // sh      $v0, 0x2C($s0)
                goto L_8019AF30;
                L_8019B1D0:
                ctx.V0 = (uint)(short)m.ReadU16(ctx.S0 + 140); // lh      $v0, 0x8C($s0)
                ctx.V0 = ctx.V0 << 1; // sll     $v0, $v0, 1
                ctx.At = 0x801A0000;
                ctx.At = ctx.At + ctx.V0;
                m.WriteU16(ctx.At + 13344, (ushort)ctx.V1); // sh      $v1, 0x3420($at)
                goto L_8019AF30;
                L_8019C2E4:
                ctx.A0 = 0x00000001;
                ctx.RA = 0x8019C2EC;
                BO7_PrizeDropFall2(ctx, m);
                ctx.V0 = m.ReadU8(ctx.S0 + 128); // lbu     $v0, 0x80($s0)
                // Adding 255 and keeping the low byte decrements by one, and a0 still carries bit
                // 1 of the new count. From 80: 79 = 0x4F has bit 1 set, so +0x32 gets 8; 76 = 0x4C
                // gives 2. The value changes every two calls until the count reaches zero and the
                // entity is destroyed.
                ctx.A0 = ctx.V0 + 255; // addiu   $a0, $v0, 0xFF
                ctx.V0 = ctx.A0;
                m.WriteU8(ctx.S0 + 128, (byte)ctx.V0); // sb      $v0, 0x80($s0)
                ctx.V0 = ctx.V0 & 0x000000FF;
                if (ctx.V0 == 0)
                {
                    goto L_8019AF10;
                }
                ctx.V1 = m.ReadU32(ctx.S0 + 100); // lw      $v1, 0x64($s0)
                ctx.V0 = ctx.V1 << 1; // sll     $v0, $v1, 1
                ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
                ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
                ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
                ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
                ctx.V1 = 0x80080000;
                ctx.V1 = ctx.V1 + 0x6FEC; // addiu   $v1, $v1, 0x6FEC
                ctx.A3 = ctx.V0 + ctx.V1; // addu    $a3, $v0, $v1
                ctx.V0 = ctx.A0 & 0x00000002;
                if (ctx.V0 == 0)
                {
                    ctx.V0 = 0x00000008;
                }
                else
                {
                    ctx.V0 = 0x00000008;
                    m.WriteU16(ctx.A3 + 50, (ushort)ctx.V0); // sh      $v0, 0x32($a3)
                    goto L_8019AF30;
                }
                ctx.V0 = 0x00000002;
                m.WriteU16(ctx.A3 + 50, (ushort)ctx.V0); // sh      $v0, 0x32($a3)
                goto L_8019AF30;
                L_8019C354:
                ctx.S1 = 0x80090000;
                ctx.S1 = ctx.S1 + 29712; // addiu   $s1, $s1, 0x7410
                ctx.V0 = m.ReadU32(ctx.S1); // lw      $v0, 0x0($s1)
                if (ctx.V0 != 0)
                {
                    ctx.A0 = 0x80090000;
                    ctx.A0 = m.ReadU32(ctx.A0 + 29716); // lw      $a0, 0x7414($a0)
                    ctx.V0 = 0x80040000;
                    ctx.V0 = m.ReadU32(ctx.V0 - 14412); // lw      $v0, -0x384C($v0)
                    ctx.RA = 0x8019C388;
                    // jalr    $v0
                    Dispatcher.Call(ctx, m, ctx.V0);
                    m.WriteU32(ctx.S1, 0); // sw      $zero, 0x0($s1)
                }
                ctx.V0 = 0x80040000;
                ctx.V0 = m.ReadU32(ctx.V0 - 14372); // lw      $v0, -0x3824($v0)
                ctx.A0 = 0x0000067C;
                ctx.RA = 0x8019C3A0;
                // jalr    $v0
                Dispatcher.Call(ctx, m, ctx.V0);
                // Same id split as in step 1. Here a1 is 0 for the first table and 2 for the
                // second, and a0 is the id within that table.
                ctx.A0 = ctx.S2 & 0x0000FFFF;
                ctx.V0 = (uint)(ctx.A0 < 169 ? 1 : 0);
                if (ctx.V0 == 0)
                {
                    ctx.V0 = ctx.A0 << 1; // sll     $v0, $a0, 1
                }
                else
                {
                    ctx.V0 = ctx.A0 << 1; // sll     $v0, $a0, 1
                    ctx.A1 = 0;
                    ctx.V0 = ctx.V0 + ctx.A0; // addu    $v0, $v0, $a0
                    ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
                    ctx.V0 = ctx.V0 + ctx.A0; // addu    $v0, $v0, $a0
                    ctx.V1 = 0x80040000;
                    ctx.V1 = m.ReadU32(ctx.V1 - 14288); // lw      $v1, -0x37D0($v1)
                    ctx.V0 = ctx.V0 << 2; // sll     $v0, $v0, 2
                    goto L_8019B284;
                }
                ctx.S2 = ctx.S2 - 169; // addiu   $s2, $s2, -0xA9
                ctx.A0 = ctx.S2 & 0x0000FFFF;
                ctx.A1 = 0x00000002;
                ctx.V1 = 0x80040000;
                ctx.V1 = m.ReadU32(ctx.V1 - 14284); // lw      $v1, -0x37CC($v1)
                ctx.V0 = ctx.A0 << 5; // sll     $v0, $a0, 5
                L_8019B284:
                ctx.V0 = ctx.V0 + ctx.V1; // addu    $v0, $v0, $v1
                ctx.V1 = 0x80040000;
                ctx.V1 = m.ReadU32(ctx.V1 - 14260); // lw      $v1, -0x37B4($v1)
                // The entry's first word is kept in s1 across the call below and then passed to
                // BO7_BottomCornerText.
                ctx.S1 = m.ReadU32(ctx.V0); // lw      $s1, 0x0($v0)
                ctx.RA = 0x8019C400;
                // jalr    $v1
                Dispatcher.Call(ctx, m, ctx.V1);
                ctx.A0 = ctx.S1;
                ctx.A1 = 0x00000001;
                ctx.RA = 0x8019C40C;
                BO7_BottomCornerText(ctx, m);
                L_8019AF10:
                ctx.A0 = ctx.S0;
                ctx.RA = 0x8019C414;
                DestroyEntity_bo7(ctx, m);
            }
            L_8019AF30:
            ctx.V0 = m.ReadU16(ctx.S0 + 44); // lhu     $v0, 0x2C($s0)
            ctx.V0 = (uint)(ctx.V0 < 2 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                ctx.V0 = m.ReadU16(ctx.S0 + 124); // lhu     $v0, 0x7C($s0)
                if (ctx.V0 != 0)
                {
                    ctx.V0 = m.ReadU16(ctx.S0 + 124); // lhu     $v0, 0x7C($s0)
                    ctx.V0 = ctx.V0 - 1; // addiu   $v0, $v0, -0x1
                    m.WriteU16(ctx.S0 + 124, (ushort)ctx.V0); // sh      $v0, 0x7C($s0)
                }
                ctx.A1 = m.ReadU16(ctx.S0 + 124); // lhu     $a1, 0x7C($s0)
                ctx.A0 = ctx.S0;
                ctx.RA = 0x8019C454;
                BO7_BlinkItem(ctx, m);
            }
            L_8019B24C:
            ctx.RA = m.ReadU32(ctx.SP + 88); // lw      $ra, 0x58($sp)
            ctx.S5 = m.ReadU32(ctx.SP + 84); // lw      $s5, 0x54($sp)
            ctx.S4 = m.ReadU32(ctx.SP + 80); // lw      $s4, 0x50($sp)
            ctx.S3 = m.ReadU32(ctx.SP + 76); // lw      $s3, 0x4C($sp)
            ctx.S2 = m.ReadU32(ctx.SP + 72); // lw      $s2, 0x48($sp)
            ctx.S1 = m.ReadU32(ctx.SP + 68); // lw      $s1, 0x44($sp)
            ctx.S0 = m.ReadU32(ctx.SP + 64); // lw      $s0, 0x40($sp)
            ctx.SP = ctx.SP + 96; // addiu   $sp, $sp, 0x60
        }
    }
}
