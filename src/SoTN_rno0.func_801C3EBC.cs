using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno0
{
    /// <summary>
    /// Per-frame routine for one entity whose base address arrives in A0 and is kept in S1
    /// throughout. It saves S0, S1 and RA in a 0x20-byte frame and restores them only on the paths
    /// that reach the end. It runs in three parts. First a one-time reaction to flag 0x100 in the
    /// word at 0x34. Then a step chosen from the halfword at 0x2C. Then a tail that sets the fields
    /// at 0x10, 0x12 and 0x47 from the halfword at 0x56.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3EBC(CpuContext c, IMemory m)
    {
        // Every field access below is relative to S1, so S1 must not be overwritten before the
        // epilogue reloads it.
        var mem = (PSMemory)m;

        /* addiu      $sp $sp -0x20 */
        c.SP = (uint)((int)c.SP - 0x20);
        /* sw         $s1 0x14($sp) */
        mem.WriteU32((uint)((int)c.SP + 0x14), c.S1);
        /* move       $s1 $a0 */
        c.S1 = c.A0;
        /* sw         $ra 0x18($sp) */
        mem.WriteU32((uint)((int)c.SP + 0x18), c.RA);
        /* sw         $s0 0x10($sp) */
        mem.WriteU32((uint)((int)c.SP + 0x10), c.S0);
        /* lw         $v0 0x34($s1) */
        c.V0 = mem.ReadU32((uint)((int)c.S1 + 0x34));
        /* andi       $v0 $v0 0x100 */
        c.V0 = (uint)(c.V0) & 0x100;
        // Bit 0x100 of the word at 0x34 gates the reaction. The nested check on 0x2C < 8 means
        // nothing happens while 0x2C is 8 or 9, or higher.
        if (c.V0 != 0)
        {
            /* lhu        $v0 0x2C($s1) */
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x2C));
            /* sltiu      $v0 $v0 0x8 */
            c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
            // While 0x2C is below 8, this block runs on every frame that bit 0x100 is set. The
            // value 8 passed to func_801BB37C at the end is outside this range.
            if (c.V0 != 0)
            {
                /* addiu      $a0 $s1 0xBC */
                c.A0 = (uint)((int)c.S1 + 0xBC);
                // The entity in the slot at S1+0xBC is the one made there by
                // RNO0_CreateEntityFromEntity in the first step. It is released before anything
                // else happens.
                c.RA = 0x801C3F00;
                DestroyEntity_rno0(c, m);
                /* addiu      $a0 $r0 0x753 */
                c.A0 = 0x753;
                c.RA = 0x801C3F08;
                RNO0_PlaySfxPositional(c, m);
                /* lw         $v0 0x34($s1) */
                c.V0 = mem.ReadU32((uint)((int)c.S1 + 0x34));
                /* lui        $v1 0x80 */
                c.V1 = 0x800000;
                /* and        $v0 $v0 $v1 */
                c.V0 = (uint)(c.V0) & (uint)(c.V1);
                // Both arms load 0xDFFF0000, so the mask after the join is always 0xDFFFFFFF. That
                // clears bit 0x20000000 of the word at 0x34 whichever arm ran.
                if (c.V0 == 0)
                {
                    /* lui        $v0 0xDFFF */
                    c.V0 = 0xDFFF0000;
                }
                else
                {
                    /* lui        $v0 0xDFFF */
                    c.V0 = 0xDFFF0000;
                    /* lw         $a0 0x64($s1) */
                    c.A0 = mem.ReadU32((uint)((int)c.S1 + 0x64));
                    /* lui        $v0 0x8004 */
                    c.V0 = 0x80040000;
                    /* lw         $v0 -0x384C($v0) */
                    c.V0 = mem.ReadU32((uint)((int)c.V0 - 0x384C));
                    /* jalr       $v0 */
                    c.RA = 0x801C3F34;
                    // Only when bit 0x800000 is set: calls the function pointer stored at
                    // 0x8003C7B4 (0x80040000 - 0x384C) with the word at 0x64 in A0. The bit is
                    // then cleared with mask 0xFF7FFFFF, so that call happens once per set bit.
                    Dispatcher.Call(c, m, c.V0);
                    /* lui        $v1 0xFF7F */
                    c.V1 = 0xFF7F0000;
                    /* lw         $v0 0x34($s1) */
                    c.V0 = mem.ReadU32((uint)((int)c.S1 + 0x34));
                    /* ori        $v1 $v1 0xFFFF */
                    c.V1 = (uint)(c.V1) | 0xFFFF;
                    /* and        $v0 $v0 $v1 */
                    c.V0 = (uint)(c.V0) & (uint)(c.V1);
                    /* sw         $v0 0x34($s1) */
                    mem.WriteU32((uint)((int)c.S1 + 0x34), c.V0);
                    /* lui        $v0 0xDFFF */
                    c.V0 = 0xDFFF0000;
                }
                /* ori        $v0 $v0 0xFFFF */
                c.V0 = (uint)(c.V0) | 0xFFFF;
                /* lw         $v1 0x34($s1) */
                c.V1 = mem.ReadU32((uint)((int)c.S1 + 0x34));
                /* lhu        $a1 0x24($s1) */
                c.A1 = mem.ReadU16((uint)((int)c.S1 + 0x24));
                /* addiu      $a0 $r0 0x8 */
                c.A0 = 0x8;
                /* sh         $r0 0x3C($s1) */
                mem.WriteU16((uint)((int)c.S1 + 0x3C), (ushort)0);
                /* and        $v1 $v1 $v0 */
                c.V1 = (uint)(c.V1) & (uint)(c.V0);
                /* addiu      $a1 $a1 -0x4 */
                c.A1 = (uint)((int)c.A1 - 0x4);
                /* sw         $v1 0x34($s1) */
                mem.WriteU32((uint)((int)c.S1 + 0x34), c.V1);
                /* sh         $a1 0x24($s1) */
                mem.WriteU16((uint)((int)c.S1 + 0x24), (ushort)c.A1);
                // Before this call the halfword at 0x3C is zeroed and the halfword at 0x24 is
                // lowered by 4, for example 100 to 96. The halfword store wraps, so 2 becomes
                // 0xFFFE.
                c.RA = 0x801C3F74;
                func_801BB37C(c, m);
            }
        }
        /* lhu        $v1 0x2C($s1) */
        c.V1 = mem.ReadU16((uint)((int)c.S1 + 0x2C));
        /* sltiu      $v0 $v1 0xA */
        c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
        // runTail selects whether the shared tail writes the default frame fields. stepTarget
        // names the tail handler to run after it. Steps that jump straight into a handler set
        // runTail to false and skip the defaults.
        bool runTail = true;
        uint stepTarget = 0;
        // Values of 0x2C from 10 up have no table entry. They skip the step switch and go straight
        // to the tail with runTail still true.
        if (c.V0 == 0)
        {
            /* sll        $v0 $v1 2 */
            c.V0 = (uint)((int)c.V1 << 2);
        }
        else
        {
            /* sll        $v0 $v1 2 */
            c.V0 = (uint)((int)c.V1 << 2);
            /* lui        $at 0x801B */
            c.At = 0x801B0000;
            /* addu       $at $at $v0 */
            c.At = (uint)((int)c.At + (int)c.V0);
            /* lw         $v0 0x5C54($at) */
            c.V0 = mem.ReadU32((uint)((int)c.At + 0x5C54));

            // The word read from 0x801B5C54 + 4 * 0x2C is a code address, not a step number. For
            // example, 0x2C = 3 reads 0x801B5C60. Each case label must match an address stored in
            // that table.
            switch (c.V0)
            {
                // Step 0. Calls RNO0_InitializeEntity with the data at 0x80180AC8 and creates
                // object 0x22 into the slot at S1+0xBC, which the hit reaction later destroys. It
                // then sets 0x14 to the player side with bit 0 flipped.
                case 0x801C3FA0:
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0xAC8 */
                    c.A0 = (uint)((int)c.A0 + 0xAC8);
                    c.RA = 0x801C3FB0;
                    RNO0_InitializeEntity(c, m);
                    /* addiu      $a0 $r0 0x22 */
                    c.A0 = 0x22;
                    /* move       $a1 $s1 */
                    c.A1 = c.S1;
                    /* addiu      $a2 $s1 0xBC */
                    c.A2 = (uint)((int)c.S1 + 0xBC);
                    c.RA = 0x801C3FC0;
                    RNO0_CreateEntityFromEntity(c, m);
                    c.RA = 0x801C3FC8;
                    // The pattern (side & 1) ^ 1 stored at 0x14 recurs throughout. It maps side 0
                    // to 1 and side 1 to 0, and it is the value the facing comparison near the end
                    // of step 3 tests against.
                    RNO0_GetSideToPlayer(c, m);
                    /* andi       $v0 $v0 0x1 */
                    c.V0 = (uint)(c.V0) & 0x1;
                    /* xori       $v0 $v0 0x1 */
                    c.V0 = (uint)(c.V0) ^ 0x1;
                    /* sh         $v0 0x14($s1) */
                    mem.WriteU16((uint)((int)c.S1 + 0x14), (ushort)c.V0);
                    break;

                // Step 1. Only bit 0 of the RNO0_UnkCollisionFunc3 result counts. When it is set,
                // 2 is handed to func_801BB37C. Otherwise the step repeats next frame.
                case 0x801C3FD8:
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0x1B08 */
                    c.A0 = (uint)((int)c.A0 + 0x1B08);
                    c.RA = 0x801C3FE8;
                    RNO0_UnkCollisionFunc3(c, m);
                    /* andi       $v0 $v0 0x1 */
                    c.V0 = (uint)(c.V0) & 0x1;
                    if (c.V0 != 0)
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                        /* addiu      $a0 $r0 0x2 */
                        c.A0 = 0x2;
                        c.RA = 0x801C3FFC;
                        func_801BB37C(c, m);
                    }
                    /* addiu      $v0 $r0 0x1C */
                    c.V0 = 0x1C;
                    break;

                // Step 2. This comparison is signed and uses the full 32-bit distance without
                // truncating it to 16 bits. Below 192 pixels, 3 goes to func_801BB37C.
                case 0x801C4004:
                    c.RA = 0x801C400C;
                    RNO0_GetDistanceToPlayerX(c, m);
                    /* slti       $v0 $v0 0xC0 */
                    c.V0 = (uint)((int)c.V0 < 192 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                        /* addiu      $a0 $r0 0x3 */
                        c.A0 = 0x3;
                        c.RA = 0x801C4538;
                        func_801BB37C(c, m);
                    }
                    /* addiu      $v0 $r0 0x1C */
                    c.V0 = 0x1C;
                    break;

                // Step 3. The sub-step at 0x2E is 0 only on the first frame. That frame sets the
                // facing, copies it to the byte at 0x84 and draws a timer. It then advances 0x2E,
                // so this setup never repeats while the step lasts.
                case 0x801C4020:
                    /* lhu        $v0 0x2E($s1) */
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                    if (c.V0 == 0)
                    {
                        c.RA = 0x801C4038;
                        RNO0_GetSideToPlayer(c, m);
                        /* andi       $v0 $v0 0x1 */
                        c.V0 = (uint)(c.V0) & 0x1;
                        /* xori       $v0 $v0 0x1 */
                        c.V0 = (uint)(c.V0) ^ 0x1;
                        /* sh         $v0 0x14($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x14), (ushort)c.V0);
                        /* lbu        $v0 0x14($s1) */
                        c.V0 = mem.ReadU8((uint)((int)c.S1 + 0x14));
                        /* sb         $v0 0x84($s1) */
                        mem.WriteU8((uint)((int)c.S1 + 0x84), (byte)c.V0);
                        c.RA = 0x801C4050;
                        // Random & 3, doubled, picks one of four halfwords at 0x80181B20. For
                        // example, a roll of 6 gives 6 & 3 = 2, which gives offset 4. The value
                        // read becomes the countdown at 0x80.
                        Random_rno0(c, m);
                        /* andi       $v0 $v0 0x3 */
                        c.V0 = (uint)(c.V0) & 0x3;
                        /* sll        $v0 $v0 1 */
                        c.V0 = (uint)((int)c.V0 << 1);
                        /* lhu        $v1 0x2E($s1) */
                        c.V1 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                        /* lui        $at 0x8018 */
                        c.At = 0x80180000;
                        /* addu       $at $at $v0 */
                        c.At = (uint)((int)c.At + (int)c.V0);
                        /* lhu        $v0 0x1B20($at) */
                        c.V0 = mem.ReadU16((uint)((int)c.At + 0x1B20));
                        /* addiu      $v1 $v1 0x1 */
                        c.V1 = (uint)((int)c.V1 + 0x1);
                        /* sh         $v0 0x80($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x80), (ushort)c.V0);
                        /* sh         $v1 0x2E($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x2E), (ushort)c.V1);
                    }
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0x1B28 */
                    c.A0 = (uint)((int)c.A0 + 0x1B28);
                    /* move       $a1 $s1 */
                    c.A1 = c.S1;
                    c.RA = 0x801C4084;
                    // Calls 0x801BA86C with the table 0x80181B28 in A0 and the entity in A1. A
                    // zero result re-aims the facing at the player on that frame.
                    Dispatcher.Call(c, m, 0x801BA86C);
                    if (c.V0 == 0)
                    {
                        c.RA = 0x801C4094;
                        RNO0_GetSideToPlayer(c, m);
                        /* andi       $v0 $v0 0x1 */
                        c.V0 = (uint)(c.V0) & 0x1;
                        /* xori       $v0 $v0 0x1 */
                        c.V0 = (uint)(c.V0) ^ 0x1;
                        /* sh         $v0 0x14($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x14), (ushort)c.V0);
                    }
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0x1B18 */
                    c.A0 = (uint)((int)c.A0 + 0x1B18);
                    c.RA = 0x801C40B0;
                    // This runs before the byte at 0x84 is turned into velocity below. The call
                    // therefore sees the word at 0x8 as written on the previous frame.
                    RNO0_UnkCollisionFunc2(c, m);
                    /* lbu        $v0 0x84($s1) */
                    c.V0 = mem.ReadU8((uint)((int)c.S1 + 0x84));
                    // The byte at 0x84 picks the sign of the word at 0x8. Nonzero gives +0x4000.
                    // Zero gives 0xFFFFC000, which is -0x4000.
                    if (c.V0 != 0)
                    {
                        /* ori        $v0 $r0 0x4000 */
                        c.V0 = 0x4000;
                    }
                    else
                    {
                        /* ori        $v0 $r0 0x4000 */
                        c.V0 = 0x4000;
                        /* addiu      $v0 $r0 -0x4000 */
                        c.V0 = 0xFFFFC000;
                    }
                    /* sw         $v0 0x8($s1) */
                    mem.WriteU32((uint)((int)c.S1 + 0x8), c.V0);
                    c.RA = 0x801C40CC;
                    // The distance is cut to a signed 16-bit value before the band tests. Only its
                    // low halfword matters here.
                    RNO0_GetDistanceToPlayerX(c, m);
                    /* sll        $v0 $v0 16 */
                    c.V0 = (uint)((int)c.V0 << 16);
                    /* sra        $v1 $v0 16 */
                    c.V1 = (uint)((int)c.V0 >> 16);
                    /* slti       $v0 $v1 0x40 */
                    c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
                    // Below 64, the byte at 0x84 becomes the facing flipped, so the next frame
                    // moves away from the player. From 113 up, the block below sets 0x84 to the
                    // facing itself. From 64 to 112, 0x84 keeps its value.
                    if (c.V0 == 0)
                    {
                        /* slti       $v0 $v1 0x71 */
                        c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
                    }
                    else
                    {
                        /* slti       $v0 $v1 0x71 */
                        c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
                        /* lbu        $v0 0x14($s1) */
                        c.V0 = mem.ReadU8((uint)((int)c.S1 + 0x14));
                        /* xori       $v0 $v0 0x1 */
                        c.V0 = (uint)(c.V0) ^ 0x1;
                        /* sb         $v0 0x84($s1) */
                        mem.WriteU8((uint)((int)c.S1 + 0x84), (byte)c.V0);
                        /* slti       $v0 $v1 0x71 */
                        c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
                    }
                    if (c.V0 == 0)
                    {
                        /* lbu        $v0 0x14($s1) */
                        c.V0 = mem.ReadU8((uint)((int)c.S1 + 0x14));
                        /* sb         $v0 0x84($s1) */
                        mem.WriteU8((uint)((int)c.S1 + 0x84), (byte)c.V0);
                    }
                    c.RA = 0x801C4110;
                    RNO0_GetSideToPlayer(c, m);
                    /* andi       $v0 $v0 0x1 */
                    c.V0 = (uint)(c.V0) & 0x1;
                    /* lhu        $v1 0x14($s1) */
                    c.V1 = mem.ReadU16((uint)((int)c.S1 + 0x14));
                    /* xori       $v0 $v0 0x1 */
                    c.V0 = (uint)(c.V0) ^ 0x1;
                    // The byte at 0x85 changes only when 0x14 already equals the value (side & 1)
                    // ^ 1. Any other frame resets it to 0.
                    if (c.V1 == c.V0)
                    {
                        /* lui        $v0 0x8007 */
                        c.V0 = 0x80070000;
                        /* lw         $v0 0x2F2C($v0) */
                        c.V0 = mem.ReadU32((uint)((int)c.V0 + 0x2F2C));
                        /* andi       $v0 $v0 0x1C00 */
                        c.V0 = (uint)(c.V0) & 0x1C00;
                        // While any of bits 0x1C00 are set in the global word at 0x80072F2C, the
                        // latch at 0x85 holds at 1. So 7 is handed to func_801BB37C once per
                        // unbroken run of those bits, not on every frame.
                        if (c.V0 != 0)
                        {
                            /* lbu        $v0 0x85($s1) */
                            c.V0 = mem.ReadU8((uint)((int)c.S1 + 0x85));
                            if (c.V0 != 0)
                            {
                                /* addiu      $v0 $r0 0x1 */
                                c.V0 = 0x1;
                            }
                            else
                            {
                                /* addiu      $v0 $r0 0x1 */
                                c.V0 = 0x1;
                                c.RA = 0x801C4154;
                                RNO0_GetSideToPlayer(c, m);
                                /* andi       $v0 $v0 0x1 */
                                c.V0 = (uint)(c.V0) & 0x1;
                                /* xori       $v0 $v0 0x1 */
                                c.V0 = (uint)(c.V0) ^ 0x1;
                                /* sh         $v0 0x14($s1) */
                                mem.WriteU16((uint)((int)c.S1 + 0x14), (ushort)c.V0);
                                /* addiu      $a0 $r0 0x7 */
                                c.A0 = 0x7;
                                c.RA = 0x801C4168;
                                func_801BB37C(c, m);
                                /* addiu      $v0 $r0 0x1 */
                                c.V0 = 0x1;
                            }
                            /* sb         $v0 0x85($s1) */
                            mem.WriteU8((uint)((int)c.S1 + 0x85), (byte)c.V0);
                        }
                        else
                        {
                            /* sb         $r0 0x85($s1) */
                            mem.WriteU8((uint)((int)c.S1 + 0x85), (byte)0);
                        }
                    }
                    else
                    {
                        /* sb         $r0 0x85($s1) */
                        mem.WriteU8((uint)((int)c.S1 + 0x85), (byte)0);
                    }
                    /* lhu        $v0 0x80($s1) */
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x80));
                    /* addiu      $v0 $v0 -0x1 */
                    c.V0 = (uint)((int)c.V0 - 0x1);
                    /* sh         $v0 0x80($s1) */
                    mem.WriteU16((uint)((int)c.S1 + 0x80), (ushort)c.V0);
                    /* sll        $v0 $v0 16 */
                    c.V0 = (uint)((int)c.V0 << 16);
                    // The countdown at 0x80 is tested after decrementing, as a 16-bit value. A
                    // start of 1 expires on the first frame. A start of 0 wraps to 0xFFFF and runs
                    // 65535 more frames.
                    if (c.V0 != 0)
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                    }
                    else
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                        c.RA = 0x801C419C;
                        RNO0_GetSideToPlayer(c, m);
                        /* andi       $v0 $v0 0x1 */
                        c.V0 = (uint)(c.V0) & 0x1;
                        /* xori       $v0 $v0 0x1 */
                        c.V0 = (uint)(c.V0) ^ 0x1;
                        /* sh         $v0 0x14($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x14), (ushort)c.V0);
                        c.RA = 0x801C41AC;
                        // Random & 7 indexes eight bytes at 0x80181B00, which hold the default
                        // next value for func_801BB37C. The bit tests below on the word at
                        // 0x80072F2C can call it again.
                        Random_rno0(c, m);
                        /* andi       $v0 $v0 0x7 */
                        c.V0 = (uint)(c.V0) & 0x7;
                        /* lui        $at 0x8018 */
                        c.At = 0x80180000;
                        /* addu       $at $at $v0 */
                        c.At = (uint)((int)c.At + (int)c.V0);
                        /* lbu        $a0 0x1B00($at) */
                        c.A0 = mem.ReadU8((uint)((int)c.At + 0x1B00));
                        c.RA = 0x801C41C4;
                        func_801BB37C(c, m);
                        /* lui        $s0 0x8007 */
                        c.S0 = 0x80070000;
                        /* addiu      $s0 $s0 0x2F2C */
                        c.S0 = (uint)((int)c.S0 + 0x2F2C);
                        /* lw         $v0 0x0($s0) */
                        c.V0 = mem.ReadU32((uint)((int)c.S0 + 0x0));
                        /* andi       $v0 $v0 0x1 */
                        c.V0 = (uint)(c.V0) & 0x1;
                        // These four checks run in order and each may call func_801BB37C again.
                        // When several bits are set, the last one wins: 0x400 (4) over 0x20 (6)
                        // over 0x2000 (6) over 0x1 (5).
                        if (c.V0 != 0)
                        {
                            /* addiu      $a0 $r0 0x5 */
                            c.A0 = 0x5;
                            c.RA = 0x801C41E8;
                            func_801BB37C(c, m);
                        }
                        /* lw         $v0 0x0($s0) */
                        c.V0 = mem.ReadU32((uint)((int)c.S0 + 0x0));
                        /* andi       $v0 $v0 0x2000 */
                        c.V0 = (uint)(c.V0) & 0x2000;
                        if (c.V0 != 0)
                        {
                            /* addiu      $a0 $r0 0x6 */
                            c.A0 = 0x6;
                            c.RA = 0x801C4204;
                            func_801BB37C(c, m);
                        }
                        /* lw         $v0 0x0($s0) */
                        c.V0 = mem.ReadU32((uint)((int)c.S0 + 0x0));
                        /* andi       $v0 $v0 0x20 */
                        c.V0 = (uint)(c.V0) & 0x20;
                        if (c.V0 != 0)
                        {
                            /* addiu      $a0 $r0 0x6 */
                            c.A0 = 0x6;
                            c.RA = 0x801C4220;
                            func_801BB37C(c, m);
                        }
                        /* lw         $v0 0x0($s0) */
                        c.V0 = mem.ReadU32((uint)((int)c.S0 + 0x0));
                        /* andi       $v0 $v0 0x400 */
                        c.V0 = (uint)(c.V0) & 0x400;
                        if (c.V0 != 0)
                        {
                            /* addiu      $v0 $r0 0x1C */
                            c.V0 = 0x1C;
                            /* addiu      $a0 $r0 0x4 */
                            c.A0 = 0x4;
                            c.RA = 0x801C423C;
                            func_801BB37C(c, m);
                        }
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                    }
                    break;

                // Step 4. The sub-step at 0x2E runs 0, 1, 2 in turn, and each stage plays its own
                // table through 0x801BA86C. Values from 3 up do nothing here but still get the
                // tail.
                case 0x801C4244:
                    /* lhu        $v1 0x2E($s1) */
                    c.V1 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                    /* addiu      $v0 $r0 0x1 */
                    c.V0 = 0x1;
                    // Stage 1 counts 0x80 down from the 128 set when stage 0 ended. When it
                    // reaches 0, it zeroes the halfwords at 0x50 and 0x52 and moves to stage 2.
                    if (c.V1 == c.V0)
                    {
                        /* slti       $v0 $v1 0x2 */
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        /* lui        $a0 0x8018 */
                        c.A0 = 0x80180000;
                        /* addiu      $a0 $a0 0x1B4C */
                        c.A0 = (uint)((int)c.A0 + 0x1B4C);
                        /* move       $a1 $s1 */
                        c.A1 = c.S1;
                        c.RA = 0x801C42C8;
                        Dispatcher.Call(c, m, 0x801BA86C);
                        /* lhu        $v0 0x80($s1) */
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x80));
                        /* addiu      $v0 $v0 -0x1 */
                        c.V0 = (uint)((int)c.V0 - 0x1);
                        /* sh         $v0 0x80($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x80), (ushort)c.V0);
                        /* sll        $v0 $v0 16 */
                        c.V0 = (uint)((int)c.V0 << 16);
                        if (c.V0 != 0)
                        {
                            /* lui        $v0 0x9249 */
                            c.V0 = 0x92490000;
                        }
                        else
                        {
                            /* lui        $v0 0x9249 */
                            c.V0 = 0x92490000;
                            /* lhu        $v0 0x2E($s1) */
                            c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                            /* sh         $r0 0x50($s1) */
                            mem.WriteU16((uint)((int)c.S1 + 0x50), (ushort)0);
                            /* sh         $r0 0x52($s1) */
                            mem.WriteU16((uint)((int)c.S1 + 0x52), (ushort)0);
                            /* addiu      $v0 $v0 0x1 */
                            c.V0 = (uint)((int)c.V0 + 0x1);
                            /* sh         $v0 0x2E($s1) */
                            mem.WriteU16((uint)((int)c.S1 + 0x2E), (ushort)c.V0);
                            /* lui        $v0 0x9249 */
                            c.V0 = 0x92490000;
                        }
                        /* lhu        $v1 0x80($s1) */
                        c.V1 = mem.ReadU16((uint)((int)c.S1 + 0x80));
                        /* ori        $v0 $v0 0x2493 */
                        c.V0 = (uint)(c.V0) | 0x2493;
                        /* sll        $v1 $v1 16 */
                        c.V1 = (uint)((int)c.V1 << 16);
                        /* sra        $a0 $v1 16 */
                        c.A0 = (uint)((int)c.V1 >> 16);
                        /* mult       $a0 $v0 */
                        long product = (long)(int)c.A0 * (int)c.V0;
                        // The 64-bit product is split into LO and HI so that the following lines
                        // can read the high word, as MIPS mult does.
                        c.LO = (uint)(product >> 0);
                        c.HI = (uint)(product >> 32);
                        /* sra        $v1 $v1 31 */
                        c.V1 = unchecked((uint)((int)c.V1 >> 31));
                        /* mfhi       $v0 */
                        c.V0 = c.HI;
                        /* addu       $v0 $v0 $a0 */
                        c.V0 = (uint)(c.V0) + (uint)(c.A0);
                        /* sra        $v0 $v0 2 */
                        c.V0 = (uint)((int)c.V0 >> 2);
                        /* subu       $v0 $v0 $v1 */
                        c.V0 = (uint)(c.V0) - (uint)(c.V1);
                        /* sll        $v1 $v0 3 */
                        c.V1 = (uint)((int)c.V0 << 3);
                        /* subu       $v1 $v1 $v0 */
                        c.V1 = (uint)(c.V1) - (uint)(c.V0);
                        /* subu       $a0 $a0 $v1 */
                        c.A0 = (uint)(c.A0) - (uint)(c.V1);
                        /* sll        $a0 $a0 16 */
                        c.A0 = (uint)((int)c.A0 << 16);
                        // The multiply by 0x92492493, the add, the shift and the sign fix give the
                        // signed quotient of the timer by 7. Timer minus 7 times that quotient
                        // leaves the remainder. For example, 14 gives HI -6, then (-6 + 14) >> 2 =
                        // 2 and 14 - 14 = 0, so sound 0x60A plays. Over the 128 frames that is
                        // timer values 126, 119, ... 0, which is 19 plays.
                        if (c.A0 != 0)
                        {
                            /* addiu      $v0 $r0 0x1C */
                            c.V0 = 0x1C;
                        }
                        else
                        {
                            /* addiu      $v0 $r0 0x1C */
                            c.V0 = 0x1C;
                            /* addiu      $a0 $r0 0x60A */
                            c.A0 = 0x60A;
                            c.RA = 0x801C4344;
                            RNO0_PlaySfxPositional(c, m);
                            /* addiu      $v0 $r0 0x1C */
                            c.V0 = 0x1C;
                        }
                    }
                    else
                    {
                        /* slti       $v0 $v1 0x2 */
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            // Stage 0. When 0x801BA86C returns 0 for the table 0x80181B34, it
                            // zeroes 0x50 and 0x52, loads 128 into 0x80 and advances 0x2E to 1.
                            if (c.V1 == 0)
                            {
                                /* addiu      $v0 $r0 0x1C */
                                c.V0 = 0x1C;
                                /* lui        $a0 0x8018 */
                                c.A0 = 0x80180000;
                                /* addiu      $a0 $a0 0x1B34 */
                                c.A0 = (uint)((int)c.A0 + 0x1B34);
                                /* move       $a1 $s1 */
                                c.A1 = c.S1;
                                c.RA = 0x801C4290;
                                Dispatcher.Call(c, m, 0x801BA86C);
                                if (c.V0 != 0)
                                {
                                    /* addiu      $v0 $r0 0x1C */
                                    c.V0 = 0x1C;
                                }
                                else
                                {
                                    /* addiu      $v0 $r0 0x1C */
                                    c.V0 = 0x1C;
                                    /* lhu        $v0 0x2E($s1) */
                                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                                    /* addiu      $v1 $r0 0x80 */
                                    c.V1 = 0x80;
                                    /* sh         $r0 0x50($s1) */
                                    mem.WriteU16((uint)((int)c.S1 + 0x50), (ushort)0);
                                    /* sh         $r0 0x52($s1) */
                                    mem.WriteU16((uint)((int)c.S1 + 0x52), (ushort)0);
                                    /* sh         $v1 0x80($s1) */
                                    mem.WriteU16((uint)((int)c.S1 + 0x80), (ushort)c.V1);
                                    /* addiu      $v0 $v0 0x1 */
                                    c.V0 = (uint)((int)c.V0 + 0x1);
                                    /* sh         $v0 0x2E($s1) */
                                    mem.WriteU16((uint)((int)c.S1 + 0x2E), (ushort)c.V0);
                                }
                            }
                            /* addiu      $v0 $r0 0x1C */
                            c.V0 = 0x1C;
                        }
                        else
                        {
                            /* addiu      $v0 $r0 0x2 */
                            c.V0 = 0x2;
                            // Stage 2. When 0x801BA86C returns 0 for the table 0x80181B54, 3 goes
                            // to func_801BB37C.
                            if (c.V1 == c.V0)
                            {
                                /* addiu      $v0 $r0 0x1C */
                                c.V0 = 0x1C;
                                /* lui        $a0 0x8018 */
                                c.A0 = 0x80180000;
                                /* addiu      $a0 $a0 0x1B54 */
                                c.A0 = (uint)((int)c.A0 + 0x1B54);
                                /* move       $a1 $s1 */
                                c.A1 = c.S1;
                                c.RA = 0x801C435C;
                                Dispatcher.Call(c, m, 0x801BA86C);
                                if (c.V0 == 0)
                                {
                                    /* addiu      $v0 $r0 0x1C */
                                    c.V0 = 0x1C;
                                    /* addiu      $a0 $r0 0x3 */
                                    c.A0 = 0x3;
                                    c.RA = 0x801C4538;
                                    func_801BB37C(c, m);
                                }
                            }
                            /* addiu      $v0 $r0 0x1C */
                            c.V0 = 0x1C;
                        }
                    }
                    break;

                // Step 5. On its first frame (0x2E = 0), both words at 0x8 and 0xC are zeroed. The
                // first frame therefore starts from rest even if the previous step left a
                // velocity.
                case 0x801C4364:
                    /* lhu        $v0 0x2E($s1) */
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                    if (c.V0 == 0)
                    {
                        /* lhu        $v0 0x2E($s1) */
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                        /* sw         $r0 0x8($s1) */
                        mem.WriteU32((uint)((int)c.S1 + 0x8), 0u);
                        /* sw         $r0 0xC($s1) */
                        mem.WriteU32((uint)((int)c.S1 + 0xC), 0u);
                        /* addiu      $v0 $v0 0x1 */
                        c.V0 = (uint)((int)c.V0 + 0x1);
                        /* sh         $v0 0x2E($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x2E), (ushort)c.V0);
                    }
                    /* lh         $v0 0x52($s1) */
                    c.V0 = (uint)((short)mem.ReadU16((uint)((int)c.S1 + 0x52)));
                    // The halfword at 0x52 is read sign-extended and must be exactly 0. The
                    // halfword at 0x56 must be exactly 20. Only then do sounds 0x6C7 and 0x751
                    // play and the pointer at 0x8003C7C0 run with A0 = 4.
                    if (c.V0 != 0)
                    {
                        /* addiu      $v0 $r0 0x14 */
                        c.V0 = 0x14;
                    }
                    else
                    {
                        /* addiu      $v0 $r0 0x14 */
                        c.V0 = 0x14;
                        /* lh         $v1 0x56($s1) */
                        c.V1 = (uint)((short)mem.ReadU16((uint)((int)c.S1 + 0x56)));
                        if (c.V1 == c.V0)
                        {
                            /* addiu      $a0 $r0 0x6C7 */
                            c.A0 = 0x6C7;
                            c.RA = 0x801C43B0;
                            RNO0_PlaySfxPositional(c, m);
                            /* addiu      $a0 $r0 0x751 */
                            c.A0 = 0x751;
                            c.RA = 0x801C43B8;
                            RNO0_PlaySfxPositional(c, m);
                            /* lui        $v0 0x8004 */
                            c.V0 = 0x80040000;
                            /* lw         $v0 -0x3840($v0) */
                            c.V0 = mem.ReadU32((uint)((int)c.V0 - 0x3840));
                            /* addiu      $a0 $r0 0x4 */
                            c.A0 = 0x4;
                            /* jalr       $v0 */
                            c.RA = 0x801C43CC;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    /* lw         $v1 0x50($s1) */
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 0x50));
                    /* addiu      $v0 $r0 0x5 */
                    c.V0 = 0x5;
                    // This reads 0x50 as a 32-bit word. In the little-endian memory it equals 5
                    // only when the halfword at 0x50 is 5 and the one at 0x52 is 0. On that frame
                    // the word at 0x8 is set to +0x40000 when 0x14 is nonzero, and to -0x40000
                    // when it is zero.
                    if (c.V1 == c.V0)
                    {
                        /* lhu        $v0 0x14($s1) */
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x14));
                        if (c.V0 != 0)
                        {
                            /* lui        $v0 0x4 */
                            c.V0 = 0x40000;
                        }
                        else
                        {
                            /* lui        $v0 0xFFFC */
                            c.V0 = 0xFFFC0000;
                        }
                        /* sw         $v0 0x8($s1) */
                        mem.WriteU32((uint)((int)c.S1 + 0x8), c.V0);
                    }
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0x1B18 */
                    c.A0 = (uint)((int)c.A0 + 0x1B18);
                    c.RA = 0x801C440C;
                    RNO0_UnkCollisionFunc2(c, m);
                    /* lw         $v1 0x8($s1) */
                    c.V1 = mem.ReadU32((uint)((int)c.S1 + 0x8));
                    // Adding 7 before the shift makes the divide by 8 round toward zero for
                    // negative values. The velocity then loses one eighth each frame in either
                    // direction. For example, 0x40000 becomes 0x38000, and -0x40000 becomes
                    // -0x38000 rather than a value one step further from zero.
                    if ((int)c.V1 >= 0)
                    {
                        /* move       $v0 $v1 */
                        c.V0 = (uint)(c.V1);
                    }
                    else
                    {
                        /* move       $v0 $v1 */
                        c.V0 = (uint)(c.V1);
                        /* addiu      $v0 $v0 0x7 */
                        c.V0 = (uint)((int)c.V0 + 0x7);
                    }
                    /* sra        $v0 $v0 3 */
                    c.V0 = (uint)((int)c.V0 >> 3);
                    /* subu       $v0 $v1 $v0 */
                    c.V0 = (uint)(c.V1) - (uint)(c.V0);
                    /* sw         $v0 0x8($s1) */
                    mem.WriteU32((uint)((int)c.S1 + 0x8), c.V0);
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0x1B5C */
                    c.A0 = (uint)((int)c.A0 + 0x1B5C);
                    /* move       $a1 $s1 */
                    c.A1 = c.S1;
                    c.RA = 0x801C443C;
                    Dispatcher.Call(c, m, 0x801BA86C);
                    // When 0x801BA86C returns 0 for the table 0x80181B5C, 3 goes to func_801BB37C.
                    if (c.V0 == 0)
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                        /* addiu      $a0 $r0 0x3 */
                        c.A0 = 0x3;
                        c.RA = 0x801C4538;
                        func_801BB37C(c, m);
                    }
                    /* addiu      $v0 $r0 0x1C */
                    c.V0 = 0x1C;
                    break;

                // Step 6. The spawn is tried once, on the first frame where the halfword at 0x50
                // is 6 or more while 0x2E is still 0.
                case 0x801C4444:
                    /* lhu        $v0 0x50($s1) */
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x50));
                    /* sltiu      $v0 $v0 0x6 */
                    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        /* lhu        $v0 0x2E($s1) */
                        c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                        if (c.V0 == 0)
                        {
                            /* addiu      $a0 $r0 0x660 */
                            c.A0 = 0x660;
                            c.RA = 0x801C4470;
                            RNO0_PlaySfxPositional(c, m);
                            /* addiu      $a0 $r0 0x752 */
                            c.A0 = 0x752;
                            c.RA = 0x801C4478;
                            RNO0_PlaySfxPositional(c, m);
                            /* lui        $a0 0x8008 */
                            c.A0 = 0x80080000;
                            /* addiu      $a0 $a0 -0x27A8 */
                            c.A0 = (uint)((int)c.A0 - 0x27A8);
                            /* addiu      $a1 $a0 0x1780 */
                            c.A1 = (uint)((int)c.A0 + 0x1780);
                            c.RA = 0x801C4488;
                            // The free slot is searched in the range 0x8007D858 to 0x8007EFD8,
                            // that is 0x80080000 - 0x27A8 with 0x1780 added for the end. A zero
                            // result means no slot was found. The child is then skipped, but 0x2E
                            // is still advanced, so no retry happens on later frames.
                            RNO0_AllocEntity(c, m);
                            /* move       $s0 $v0 */
                            c.S0 = c.V0;
                            if (c.S0 == 0)
                            {
                                /* addiu      $a0 $r0 0x23 */
                                c.A0 = 0x23;
                            }
                            else
                            {
                                /* addiu      $a0 $r0 0x23 */
                                c.A0 = 0x23;
                                /* move       $a1 $s1 */
                                c.A1 = c.S1;
                                /* move       $a2 $s0 */
                                c.A2 = c.S0;
                                c.RA = 0x801C44A0;
                                // The new entity of type 0x23 gets 0x801C2A78 as the word at its
                                // 0x28, 0 in its 0x2C and this entity's facing in its 0x14. Its
                                // fields are written only after RNO0_CreateEntityFromEntity has
                                // filled it.
                                RNO0_CreateEntityFromEntity(c, m);
                                /* lhu        $v1 0x14($s1) */
                                c.V1 = mem.ReadU16((uint)((int)c.S1 + 0x14));
                                /* lui        $v0 0x801C */
                                c.V0 = 0x801C0000;
                                /* addiu      $v0 $v0 0x2A78 */
                                c.V0 = (uint)((int)c.V0 + 0x2A78);
                                /* sw         $v0 0x28($s0) */
                                mem.WriteU32((uint)((int)c.S0 + 0x28), c.V0);
                                /* sh         $r0 0x2C($s0) */
                                mem.WriteU16((uint)((int)c.S0 + 0x2C), (ushort)0);
                                /* sh         $v1 0x14($s0) */
                                mem.WriteU16((uint)((int)c.S0 + 0x14), (ushort)c.V1);
                            }
                            /* lhu        $v0 0x2E($s1) */
                            c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x2E));
                            /* addiu      $v0 $v0 0x1 */
                            c.V0 = (uint)((int)c.V0 + 0x1);
                            /* sh         $v0 0x2E($s1) */
                            mem.WriteU16((uint)((int)c.S1 + 0x2E), (ushort)c.V0);
                        }
                    }
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0x1B74 */
                    c.A0 = (uint)((int)c.A0 + 0x1B74);
                    /* move       $a1 $s1 */
                    c.A1 = c.S1;
                    c.RA = 0x801C44D8;
                    Dispatcher.Call(c, m, 0x801BA86C);
                    if (c.V0 == 0)
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                        /* addiu      $a0 $r0 0x3 */
                        c.A0 = 0x3;
                        c.RA = 0x801C4538;
                        func_801BB37C(c, m);
                    }
                    /* addiu      $v0 $r0 0x1C */
                    c.V0 = 0x1C;
                    break;

                // Step 7. When 0x801BA86C returns 0 for the table 0x80181B90, both 0x3C and 0x2E
                // are set to 3.
                case 0x801C44E0:
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0x1B90 */
                    c.A0 = (uint)((int)c.A0 + 0x1B90);
                    /* move       $a1 $s1 */
                    c.A1 = c.S1;
                    c.RA = 0x801C44F0;
                    Dispatcher.Call(c, m, 0x801BA86C);
                    if (c.V0 != 0)
                    {
                        /* addiu      $v0 $r0 0x3 */
                        c.V0 = 0x3;
                    }
                    else
                    {
                        /* addiu      $v0 $r0 0x3 */
                        c.V0 = 0x3;
                        /* sh         $v0 0x3C($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x3C), (ushort)c.V0);
                        /* sh         $v0 0x2E($s1) */
                        mem.WriteU16((uint)((int)c.S1 + 0x2E), (ushort)c.V0);
                    }
                    /* lhu        $v0 0x50($s1) */
                    c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x50));
                    /* sltiu      $v0 $v0 0x2 */
                    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                    // From 0x50 = 2 up, 0x801C2C58 is called each frame. Step 3 is then requested
                    // only while bit 0x800000 of the word at 0x34 is clear, so this check must
                    // come after that call.
                    if (c.V0 == 0)
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                        c.RA = 0x801C451C;
                        Dispatcher.Call(c, m, 0x801C2C58);
                        /* lw         $v0 0x34($s1) */
                        c.V0 = mem.ReadU32((uint)((int)c.S1 + 0x34));
                        /* lui        $v1 0x80 */
                        c.V1 = 0x800000;
                        /* and        $v0 $v0 $v1 */
                        c.V0 = (uint)(c.V0) & (uint)(c.V1);
                        if (c.V0 == 0)
                        {
                            /* addiu      $v0 $r0 0x1C */
                            c.V0 = 0x1C;
                            /* addiu      $a0 $r0 0x3 */
                            c.A0 = 0x3;
                            c.RA = 0x801C4538;
                            func_801BB37C(c, m);
                        }
                    }
                    /* addiu      $v0 $r0 0x1C */
                    c.V0 = 0x1C;
                    break;

                // Step 8. When 0x801BA86C returns 0 for the table 0x80181B9C, 9 goes to
                // func_801BB37C. The effect below still runs on that frame.
                case 0x801C4540:
                    /* lui        $a0 0x8018 */
                    c.A0 = 0x80180000;
                    /* addiu      $a0 $a0 0x1B9C */
                    c.A0 = (uint)((int)c.A0 + 0x1B9C);
                    /* move       $a1 $s1 */
                    c.A1 = c.S1;
                    c.RA = 0x801C4550;
                    Dispatcher.Call(c, m, 0x801BA86C);
                    if (c.V0 == 0)
                    {
                        /* addiu      $a0 $r0 0x9 */
                        c.A0 = 0x9;
                        c.RA = 0x801C4560;
                        func_801BB37C(c, m);
                    }
                    /* lui        $v0 0x8004 */
                    c.V0 = 0x80040000;
                    /* lw         $v0 -0x3668($v0) */
                    c.V0 = mem.ReadU32((uint)((int)c.V0 - 0x3668));
                    /* andi       $v0 $v0 0x7 */
                    c.V0 = (uint)(c.V0) & 0x7;
                    // The low three bits of the global word at 0x8003C998 (0x80040000 - 0x3668)
                    // must be zero. That makes the sound and spawn happen only on one value in
                    // eight.
                    if (c.V0 == 0)
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                        /* addiu      $a0 $r0 0x653 */
                        c.A0 = 0x653;
                        c.RA = 0x801C4580;
                        RNO0_PlaySfxPositional(c, m);
                        /* lui        $a0 0x8008 */
                        c.A0 = 0x80080000;
                        /* addiu      $a0 $a0 -0x27A8 */
                        c.A0 = (uint)((int)c.A0 - 0x27A8);
                        /* addiu      $a1 $a0 0x1780 */
                        c.A1 = (uint)((int)c.A0 + 0x1780);
                        c.RA = 0x801C4590;
                        RNO0_AllocEntity(c, m);
                        /* move       $s0 $v0 */
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            /* addiu      $a0 $r0 0x6 */
                            c.A0 = 0x6;
                        }
                        else
                        {
                            /* addiu      $a0 $r0 0x6 */
                            c.A0 = 0x6;
                            /* move       $a1 $s1 */
                            c.A1 = c.S1;
                            /* move       $a2 $s0 */
                            c.A2 = c.S0;
                            c.RA = 0x801C45A8;
                            RNO0_CreateEntityFromEntity(c, m);
                            c.RA = 0x801C45B0;
                            // The spawned type-6 entity is moved from this entity's position. The
                            // halfword at 0x2 gets an offset from -16 to +15 (random & 0x1F, minus
                            // 16). The halfword at 0x6 gets an offset from -16 to +47 (random &
                            // 0x3F, minus 16).
                            Random_rno0(c, m);
                            /* lhu        $v1 0x2($s0) */
                            c.V1 = mem.ReadU16((uint)((int)c.S0 + 0x2));
                            /* andi       $v0 $v0 0x1F */
                            c.V0 = (uint)(c.V0) & 0x1F;
                            /* addiu      $v1 $v1 -0x10 */
                            c.V1 = (uint)((int)c.V1 - 0x10);
                            /* addu       $v1 $v1 $v0 */
                            c.V1 = (uint)(c.V1) + (uint)(c.V0);
                            /* sh         $v1 0x2($s0) */
                            mem.WriteU16((uint)((int)c.S0 + 0x2), (ushort)c.V1);
                            c.RA = 0x801C45C8;
                            Random_rno0(c, m);
                            /* lhu        $v1 0x6($s0) */
                            c.V1 = mem.ReadU16((uint)((int)c.S0 + 0x6));
                            /* andi       $v0 $v0 0x3F */
                            c.V0 = (uint)(c.V0) & 0x3F;
                            /* addiu      $v1 $v1 -0x10 */
                            c.V1 = (uint)((int)c.V1 - 0x10);
                            /* addu       $v1 $v1 $v0 */
                            c.V1 = (uint)(c.V1) + (uint)(c.V0);
                            /* sh         $v1 0x6($s0) */
                            mem.WriteU16((uint)((int)c.S0 + 0x6), (ushort)c.V1);
                        }
                    }
                    /* addiu      $v0 $r0 0x1C */
                    c.V0 = 0x1C;
                    break;

                // Step 9. When func_801C2F68 returns nonzero, this entity is destroyed. The tail
                // is then skipped, so no frame field is written into the freed entity.
                case 0x801C45E0:
                    c.RA = 0x801C45E8;
                    func_801C2F68(c, m);
                    if (c.V0 == 0)
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                    }
                    else
                    {
                        /* addiu      $v0 $r0 0x1C */
                        c.V0 = 0x1C;
                        /* move       $a0 $s1 */
                        c.A0 = c.S1;
                        c.RA = 0x801C45F8;
                        DestroyEntity_rno0(c, m);
                        runTail = false;
                        stepTarget = 0x801C466C;
                    }
                    break;

                // These table entries point straight into the frame handlers below. The defaults
                // for 0x10, 0x12 and 0x47 are not written first, so whatever those fields already
                // hold is kept.
                case 0x801C4648:
                case 0x801C4650:
                case 0x801C4664:
                case 0x801C466C:
                    runTail = false;
                    stepTarget = c.V0;
                    break;

                default:
                    // A table entry not listed above is run through the dispatcher. The routine
                    // then returns at once, without the epilogue below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // The defaults are 0x1C in the byte at 0x47, 0 in the halfword at 0x10 and 12 in the
        // halfword at 0x12. The frame handlers then override only what differs.
        if (runTail)
        {
            /* addiu      $v0 $r0 0x1C */
            c.V0 = 0x1C;
            /* sb         $v0 0x47($s1) */
            mem.WriteU8((uint)((int)c.S1 + 0x47), (byte)c.V0);
            /* lhu        $v0 0x56($s1) */
            c.V0 = mem.ReadU16((uint)((int)c.S1 + 0x56));
            /* addiu      $v1 $r0 0xC */
            c.V1 = 0xC;
            /* sh         $r0 0x10($s1) */
            mem.WriteU16((uint)((int)c.S1 + 0x10), (ushort)0);
            /* sh         $v1 0x12($s1) */
            mem.WriteU16((uint)((int)c.S1 + 0x12), (ushort)c.V1);
            /* addiu      $v0 $v0 -0x4 */
            c.V0 = (uint)((int)c.V0 - 0x4);
            /* sll        $v0 $v0 16 */
            c.V0 = (uint)((int)c.V0 << 16);
            /* sra        $v1 $v0 16 */
            c.V1 = (uint)((int)c.V0 >> 16);
            /* sltiu      $v0 $v1 0x1B */
            c.V0 = (uint)(c.V1 < 27 ? 1 : 0);
            // The halfword at 0x56 minus 4 is sign-extended, then compared unsigned. Only values 4
            // to 30 index the table at 0x801B5C7C. For example, 10 reads entry 6. Values below 4
            // become negative, pass as large unsigned numbers and, like values above 30, keep the
            // defaults.
            if (c.V0 == 0)
            {
                /* sll        $v0 $v1 2 */
                c.V0 = (uint)((int)c.V1 << 2);
                stepTarget = 0x801C466C;
            }
            else
            {
                /* sll        $v0 $v1 2 */
                c.V0 = (uint)((int)c.V1 << 2);
                /* lui        $at 0x801B */
                c.At = 0x801B0000;
                /* addu       $at $at $v0 */
                c.At = (uint)((int)c.At + (int)c.V0);
                /* lw         $v0 0x5C7C($at) */
                c.V0 = mem.ReadU32((uint)((int)c.At + 0x5C7C));
                stepTarget = c.V0;
            }
        }

        // The handlers change only 0x10, and in one case 0x47. 0x801C4648 sets 0x10 to 16.
        // 0x801C4650 sets 0x10 to -2 (stored as 0xFFFE) and 0x47 to 0x1A. 0x801C4664 sets 0x10 to
        // 7. 0x801C466C changes nothing.
        switch (stepTarget)
        {
            case 0x801C4648:
                /* addiu      $v0 $r0 0x10 */
                c.V0 = 0x10;
                /* sh         $v0 0x10($s1) */
                mem.WriteU16((uint)((int)c.S1 + 0x10), (ushort)c.V0);
                break;

            case 0x801C4650:
                /* addiu      $v0 $r0 -0x2 */
                c.V0 = 0xFFFFFFFE;
                /* sh         $v0 0x10($s1) */
                mem.WriteU16((uint)((int)c.S1 + 0x10), (ushort)c.V0);
                /* addiu      $v0 $r0 0x1A */
                c.V0 = 0x1A;
                /* sb         $v0 0x47($s1) */
                mem.WriteU8((uint)((int)c.S1 + 0x47), (byte)c.V0);
                break;

            case 0x801C4664:
                /* addiu      $v0 $r0 0x7 */
                c.V0 = 0x7;
                /* sh         $v0 0x10($s1) */
                mem.WriteU16((uint)((int)c.S1 + 0x10), (ushort)c.V0);
                break;

            case 0x801C466C:
                break;

            default:
                // As in the step switch, an unlisted frame-table entry is run through the
                // dispatcher, and the routine returns without running the epilogue.
                Dispatcher.Call(c, m, c.V0);
                return;
        }
        /* lw         $ra 0x18($sp) */
        c.RA = mem.ReadU32((uint)((int)c.SP + 0x18));
        /* lw         $s1 0x14($sp) */
        c.S1 = mem.ReadU32((uint)((int)c.SP + 0x14));
        /* lw         $s0 0x10($sp) */
        c.S0 = mem.ReadU32((uint)((int)c.SP + 0x10));
        /* addiu      $sp $sp 0x20 */
        c.SP = (uint)((int)c.SP + 0x20);
    }
}
