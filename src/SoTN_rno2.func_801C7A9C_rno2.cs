using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_rno2 {
        /// <summary>
        /// Per-frame update for one entity whose base address comes in A0. The halfword at +0x2c
        /// selects the step and +0x2e the substep within it. The entity at +0xbc is a companion
        /// that the first step creates, so offsets 0xbc and above address its fields: 188+44=232 is
        /// its step and 188+6=194 its +6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C7A9C_rno2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // 40-byte frame holding S0–S3 and RA. Every path that reaches L_801C82A8 restores them
            // there.
            c.SP    = c.SP - 40;  // ADDIU $sp, $sp, -0x28
            a.WriteU32(c.SP + 20, c.S1);  // SW $s1, 0x14($sp)
            // S1 keeps the entity base for the whole routine, across all the calls below.
            c.S1    = c.A0;  // OR $s1, $a0, $zero
            a.WriteU32(c.SP + 32, c.RA);  // SW $ra, 0x20($sp)
            a.WriteU32(c.SP + 28, c.S3);  // SW $s3, 0x1c($sp)
            a.WriteU32(c.SP + 24, c.S2);  // SW $s2, 0x18($sp)
            a.WriteU32(c.SP + 16, c.S0);  // SW $s0, 0x10($sp)
            // Byte +0x81 still 0 means the entity has not been set going. Any of the low two bits
            // of +0x48 then forces step 3, unless it is already in step 3.
            c.V0    = a.ReadU8(c.S1 + 129);  // LBU $v0, 0x81($s1)
            if (c.V0 == 0u) {
                c.V0    = a.ReadU8(c.S1 + 72);  // LBU $v0, 0x48($s1)
                c.V0    = c.V0 & 3u;  // ANDI $v0, $v0, 0x3
                if (c.V0 == 0u) {
                    c.V0    = 3u;  // ADDIU $v0, $zero, 0x3
                } else {
                    c.V0    = 3u;  // ADDIU $v0, $zero, 0x3
                    c.V1    = a.ReadU16(c.S1 + 44);  // LHU $v1, 0x2c($s1)
                    if (c.V1 != c.V0) {
                        a.WriteU16(c.S1 + 60, 0);  // SH $zero, 0x3c($s1)
                        // 0x80040000-14328 = 0x8003C808. A pointer is read from there, and its
                        // halfword at +0x25c is copied into +0x3e.
                        c.V0    = 0x80040000u;  // LUI $v0, 0x8004
                        c.V0    = a.ReadU32(c.V0 - 14328);  // LW $v0, -0x37f8($v0)
                        c.V0    = a.ReadU16(c.V0 + 604);  // LHU $v0, 0x25c($v0)
                        c.A0    = 3u;  // ADDIU $a0, $zero, 0x3
                        a.WriteU16(c.S1 + 62, (ushort)c.V0);  // SH $v0, 0x3e($s1)
                        c.RA    = 0x801C7B0Cu;
                        func_801BAD48(c, m);
                        c.A0    = 0x714u;  // ADDIU $a0, $zero, 0x714
                        c.RA    = 0x801C7B14u;
                        RNO2_PlaySfxPositional(c, m);
                    }
                }
            }
            // Bit 0x100 of +0x34 also sends the entity to step 3 while +0x81 is 0. If +0x81 is
            // set, it sends it to step 7 instead.
            c.V0    = a.ReadU32(c.S1 + 52);  // LW $v0, 0x34($s1)
            c.V0    = c.V0 & 256u;  // ANDI $v0, $v0, 0x100
            if (c.V0 != 0u) {
                c.V0    = a.ReadU8(c.S1 + 129);  // LBU $v0, 0x81($s1)
                if (c.V0 != 0u) {
                    c.V0    = 7u;  // ADDIU $v0, $zero, 0x7
                } else {
                    c.V0    = 7u;  // ADDIU $v0, $zero, 0x7
                    c.V0    = a.ReadU32(c.S1 + 52);  // LW $v0, 0x34($s1)
                    // -0x101 is 0xFFFFFEFF, so only bit 0x100 is cleared and the trigger is used
                    // once.
                    c.V1    = 4294967039u;  // ADDIU $v1, $zero, -0x101
                    a.WriteU16(c.S1 + 60, 0);  // SH $zero, 0x3c($s1)
                    c.V0    = c.V0 & c.V1;
                    a.WriteU32(c.S1 + 52, c.V0);  // SW $v0, 0x34($s1)
                    c.V0    = 0x80040000u;  // LUI $v0, 0x8004
                    c.V0    = a.ReadU32(c.V0 - 14328);  // LW $v0, -0x37f8($v0)
                    c.V0    = a.ReadU16(c.V0 + 604);  // LHU $v0, 0x25c($v0)
                    c.A0    = 3u;  // ADDIU $a0, $zero, 0x3
                    a.WriteU16(c.S1 + 62, (ushort)c.V0);  // SH $v0, 0x3e($s1)
                    c.RA    = 0x801C7B68u;
                    func_801BAD48(c, m);
                    c.A0    = 0x714u;  // ADDIU $a0, $zero, 0x714
                    c.RA    = 0x801C7B70u;
                    RNO2_PlaySfxPositional(c, m);
                    // The step is read again after the call rather than reused from before, so the
                    // dispatch below sees what the call left in +0x2c.
                    goto L_801C7B94;
                }
                c.V1    = a.ReadU16(c.S1 + 44);  // LHU $v1, 0x2c($s1)
                // Already in step 7: the call is not repeated.
                if (c.V1 == c.V0) {
                    c.V0    = (uint)((int)c.V1 < 17 ? 1 : 0);  // SLTI $v0, $v1, 0x11
                    goto L_801C7B9C;
                }
                c.V0    = (uint)((int)c.V1 < 17 ? 1 : 0);  // SLTI $v0, $v1, 0x11
                a.WriteU16(c.S1 + 60, 0);  // SH $zero, 0x3c($s1)
                c.A0    = 7u;  // ADDIU $a0, $zero, 0x7
                c.RA    = 0x801C7B94u;
                func_801BAD48(c, m);
            }
            L_801C7B94:
            c.V1    = a.ReadU16(c.S1 + 44);  // LHU $v1, 0x2c($s1)
            // Only steps 0–16 are handled. A step of 17 or more does nothing further this frame.
            c.V0    = (uint)((int)c.V1 < 17 ? 1 : 0);  // SLTI $v0, $v1, 0x11
            L_801C7B9C:
            if (c.V0 == 0u) {
                c.V0    = c.V1 << 2;  // SLL $v0, $v1, 2
            } else {
                c.V0    = c.V1 << 2;  // SLL $v0, $v1, 2
                // Jump table at 0x801B1F3C with one word per step. For example, step 5 reads
                // 0x801B1F3C+20 = 0x801B1F50.
                c.At    = 0x801B0000u;  // LUI $at, 0x801b
                c.At    = c.At + c.V0;
                c.V0    = a.ReadU32(c.At + 7996);  // LW $v0, 0x1f3c($at)
                uint __target = c.V0;
                if (__target <= 0x801C7E7Cu) {
                    if (__target <= 0x801C7C08u) {
                        if (__target == 0x801C7BC0u) {
                            goto L_801C7BC0;
                        } else if (__target == 0x801C7C08u) {
                            goto L_801C7C08;
                        }
                    } else {
                        if (__target == 0x801C7C30u) {
                            goto L_801C7C30;
                        } else if (__target == 0x801C7D74u) {
                            goto L_801C7D74;
                        } else if (__target == 0x801C7E7Cu) {
                            goto L_801C7E7C;
                        }
                    }
                } else if (__target <= 0x801C8018u) {
                    if (__target == 0x801C7FE8u) {
                        goto L_801C7FE8;
                    } else if (__target == 0x801C8018u) {
                        goto L_801C8018;
                    }
                } else {
                    if (__target == 0x801C81BCu) {
                        goto L_801C81BC;
                    } else if (__target == 0x801C8204u) {
                        goto L_801C8204;
                    } else if (__target == 0x801C82A8u) {
                        goto L_801C82A8;
                    }
                }
                // A table entry matching none of the labels is passed to the runtime dispatcher by
                // address, and this method returns at once.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Setup step. It falls through into the next label in the same frame.
                L_801C7BC0:
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 2392;  // ADDIU $a0, $a0, 0x958
                c.S0    = 1u;  // ADDIU $s0, $zero, 0x1
                c.RA    = 0x801C7BD0u;
                RNO2_InitializeEntity(c, m);
                c.A0    = 0x36u;  // ADDIU $a0, $zero, 0x36
                c.A1    = c.S1;  // OR $a1, $s1, $zero
                c.A2    = c.S1 + 188;  // ADDIU $a2, $s1, 0xbc
                c.V0    = a.ReadU16(c.S1 + 36);  // LHU $v0, 0x24($s1)
                c.V1    = 10u;  // ADDIU $v1, $zero, 0xa
                a.WriteU16(c.S1 + 16, (ushort)c.S0);  // SH $s0, 0x10($s1)
                a.WriteU16(c.S1 + 18, (ushort)c.V1);  // SH $v1, 0x12($s1)
                // +0x24 is lowered by 2 only while the companion is made at +0xbc from this
                // entity. It is restored right after, so this entity ends unchanged.
                c.V0    = c.V0 - 2;  // ADDIU $v0, $v0, -0x2
                a.WriteU16(c.S1 + 36, (ushort)c.V0);  // SH $v0, 0x24($s1)
                c.RA    = 0x801C7BF8u;
                RNO2_CreateEntityFromEntity(c, m);
                c.V0    = a.ReadU16(c.S1 + 36);  // LHU $v0, 0x24($s1)
                // S0 is still 1 here, so +0x56 becomes 1.
                a.WriteU16(c.S1 + 86, (ushort)c.S0);  // SH $s0, 0x56($s1)
                c.V0    = c.V0 + 2;  // ADDIU $v0, $v0, 0x2
                a.WriteU16(c.S1 + 36, (ushort)c.V0);  // SH $v0, 0x24($s1)
                L_801C7C08:
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 7976;  // ADDIU $a0, $a0, 0x1f28
                c.RA    = 0x801C7C18u;
                RNO2_UnkCollisionFunc3(c, m);
                // Only bit 0 of the result counts. While it is 0, the step waits.
                c.V0    = c.V0 & 1u;  // ANDI $v0, $v0, 0x1
                if (c.V0 == 0u) {
                    goto L_801C82A8;
                }
                c.V0    = a.ReadU16(c.S1 + 44);  // LHU $v0, 0x2c($s1)
                a.WriteU16(c.S1 + 46, 0);  // SH $zero, 0x2e($s1)
                // V0 holds the step read above. L_801C800C adds 1, and the substep starts from 0.
                goto L_801C800C;
                // Walk step. Substep 0 turns toward the player, and substep 1 walks.
                L_801C7C30:
                c.V1    = a.ReadU16(c.S1 + 46);  // LHU $v1, 0x2e($s1)
                if (c.V1 == 0u) {
                    c.V0    = 1u;  // ADDIU $v0, $zero, 0x1
                } else {
                    c.V0    = 1u;  // ADDIU $v0, $zero, 0x1
                    if (c.V1 != c.V0) {
                        goto L_801C82A8;
                    }
                    goto L_801C7C84;
                }
                c.RA    = 0x801C7C58u;
                RNO2_GetSideToPlayer(c, m);
                // Bit 0 of the side result is inverted into +0x14. A nonzero +0x14 gives velocity
                // +0x2000 at +8, and zero gives −0x2000.
                c.V0    = c.V0 & 1u;  // ANDI $v0, $v0, 0x1
                c.V0    = c.V0 ^ 1u;  // XORI $v0, $v0, 0x1
                a.WriteU16(c.S1 + 20, (ushort)c.V0);  // SH $v0, 0x14($s1)
                c.V0    = a.ReadU16(c.S1 + 20);  // LHU $v0, 0x14($s1)
                if (c.V0 != 0u) {
                    c.V0    = 8192u;  // ADDIU $v0, $zero, 0x2000
                } else {
                    c.V0    = 8192u;  // ADDIU $v0, $zero, 0x2000
                    c.V0    = 4294959104u;  // ADDIU $v0, $zero, -0x2000
                }
                a.WriteU32(c.S1 + 8, c.V0);  // SW $v0, 0x8($s1)
                c.V0    = a.ReadU16(c.S1 + 46);  // LHU $v0, 0x2e($s1)
                c.V0    = c.V0 + 1;  // ADDIU $v0, $v0, 0x1
                goto L_801C8178;
                L_801C7C84:
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8024;  // ADDIU $a0, $a0, 0x1f58
                c.A1    = c.S1;  // OR $a1, $s1, $zero
                c.RA    = 0x801C7C98u;
                RNO2_AnimateEntity(c, m);
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8016;  // ADDIU $a0, $a0, 0x1f50
                c.RA    = 0x801C7CA8u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA790u);
                c.A1    = a.ReadU16(c.S1 + 20);  // LHU $a1, 0x14($s1)
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8008;  // ADDIU $a0, $a0, 0x1f48
                c.RA    = 0x801C7CBCu;
                RNO2_CheckColliderOffsets(c, m);
                // A nonzero result from the collider check stops horizontal motion for this frame.
                if (c.V0 != 0u) {
                    a.WriteU32(c.S1 + 8, 0u);  // SW $zero, 0x8($s1)
                }
                // The counter counts up from 0 to 129. On the frame it reads 129, it resets to 0
                // and the substep drops back to 0. Starting from 0, that re-checks the player's
                // side once every 130 frames.
                c.V0    = a.ReadU16(c.S1 + 124);  // LHU $v0, 0x7c($s1)
                c.V1    = c.V0 + 1;  // ADDIU $v1, $v0, 0x1
                c.V0    = (uint)((int)c.V0 < 129 ? 1 : 0);  // SLTI $v0, $v0, 0x81
                if (c.V0 != 0u) {
                    a.WriteU16(c.S1 + 124, (ushort)c.V1);  // SH $v1, 0x7c($s1)
                } else {
                    a.WriteU16(c.S1 + 124, (ushort)c.V1);  // SH $v1, 0x7c($s1)
                    c.V0    = a.ReadU16(c.S1 + 46);  // LHU $v0, 0x2e($s1)
                    a.WriteU16(c.S1 + 124, 0);  // SH $zero, 0x7c($s1)
                    c.V0    = c.V0 - 1;  // ADDIU $v0, $v0, -0x1
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);  // SH $v0, 0x2e($s1)
                }
                // While +0x56 is 7, speed in the facing direction drops by 0x200, and while it is
                // 8 it rises by 0x200. One frame at each takes 0x2000 to 0x1E00 and back to
                // 0x2000.
                c.V1    = (uint)(short)a.ReadU16(c.S1 + 86);  // LH $v1, 0x56($s1)
                c.V0    = 7u;  // ADDIU $v0, $zero, 0x7
                if (c.V1 != c.V0) {
                    c.V0    = 8u;  // ADDIU $v0, $zero, 0x8
                } else {
                    c.V0    = 8u;  // ADDIU $v0, $zero, 0x8
                    c.V0    = a.ReadU16(c.S1 + 20);  // LHU $v0, 0x14($s1)
                    if (c.V0 != 0u) {
                        c.V0    = a.ReadU32(c.S1 + 8);  // LW $v0, 0x8($s1)
                        c.V0    = c.V0 - 512;  // ADDIU $v0, $v0, -0x200
                    } else {
                        c.V0    = a.ReadU32(c.S1 + 8);  // LW $v0, 0x8($s1)
                        c.V0    = c.V0 + 512;  // ADDIU $v0, $v0, 0x200
                    }
                    a.WriteU32(c.S1 + 8, c.V0);  // SW $v0, 0x8($s1)
                    // On the 7 path, +0x56 reads 7 again, so the test below leaves without the
                    // frame-8 change.
                    c.V1    = (uint)(short)a.ReadU16(c.S1 + 86);  // LH $v1, 0x56($s1)
                    c.V0    = 8u;  // ADDIU $v0, $zero, 0x8
                }
                if (c.V1 != c.V0) {
                    goto L_801C82A8;
                }
                c.V0    = a.ReadU16(c.S1 + 20);  // LHU $v0, 0x14($s1)
                if (c.V0 != 0u) {
                    c.V0    = a.ReadU32(c.S1 + 8);  // LW $v0, 0x8($s1)
                    c.V0    = c.V0 + 512;  // ADDIU $v0, $v0, 0x200
                    a.WriteU32(c.S1 + 8, c.V0);  // SW $v0, 0x8($s1)
                    goto L_801C82A8;
                }
                c.V0    = a.ReadU32(c.S1 + 8);  // LW $v0, 0x8($s1)
                c.V0    = c.V0 - 512;  // ADDIU $v0, $v0, -0x200
                a.WriteU32(c.S1 + 8, c.V0);  // SW $v0, 0x8($s1)
                goto L_801C82A8;
                // Spawn step. Substep 0 runs once: it plays a sound, marks +0x81 and makes two
                // children.
                L_801C7D74:
                c.V0    = a.ReadU16(c.S1 + 46);  // LHU $v0, 0x2e($s1)
                if (c.V0 == 0u) {
                    c.A0    = 0x716u;  // ADDIU $a0, $zero, 0x716
                    c.RA    = 0x801C7D8Cu;
                    RNO2_PlaySfxPositional(c, m);
                    c.V0    = 1u;  // ADDIU $v0, $zero, 0x1
                    // With +0x81 set, the checks at the top no longer force step 3.
                    a.WriteU8(c.S1 + 129, (byte)c.V0);  // SB $v0, 0x81($s1)
                    c.S2    = 0u;  // OR $s2, $zero, $zero
                    c.S3    = 0x80080000u;  // LUI $s3, 0x8008
                    c.S3    = c.S3 - 10152;  // ADDIU $s3, $s3, -0x27a8
                    c.A0    = c.S3;  // OR $a0, $s3, $zero
                    // Two passes, i = 0 and 1. Each asks for a slot in the range 0x8007D858 to
                    // 0x8007D858+0x1780.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1    = c.S3 + 6016;  // ADDIU $a1, $s3, 0x1780
                        c.RA    = 0x801C7DACu;
                        RNO2_AllocEntity(c, m);
                        c.S0    = c.V0;  // OR $s0, $v0, $zero
                        if (c.S0 == 0u) {
                            c.A0    = 0x38u;  // ADDIU $a0, $zero, 0x38
                        } else {
                            c.A0    = 0x38u;  // ADDIU $a0, $zero, 0x38
                            c.A1    = c.S1;  // OR $a1, $s1, $zero
                            c.A2    = c.S0;  // OR $a2, $s0, $zero
                            c.RA    = 0x801C7DC4u;
                            RNO2_CreateEntityFromEntity(c, m);
                            c.V1    = a.ReadU16(c.S0 + 2);  // LHU $v1, 0x2($s0)
                            // The child's +2 is moved by 4 − 8·i, so child 0 is at +4 and child 1
                            // at −4. +0x14 tells them apart.
                            c.V0    = c.S2 << 3;  // SLL $v0, $s2, 3
                            a.WriteU16(c.S0 + 20, (ushort)c.S2);  // SH $s2, 0x14($s0)
                            c.V1    = c.V1 + 4;  // ADDIU $v1, $v1, 0x4
                            c.V1    = c.V1 - c.V0;
                            a.WriteU16(c.S0 + 2, (ushort)c.V1);  // SH $v1, 0x2($s0)
                        }
                        // i advances even when no slot was found, so the loop never runs more than
                        // twice.
                        c.S2    = c.S2 + 1;  // ADDIU $s2, $s2, 0x1
                        c.V0    = (uint)((int)c.S2 < 2 ? 1 : 0);  // SLTI $v0, $s2, 0x2
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.A0    = c.S3;  // OR $a0, $s3, $zero
                    }
                    c.A0    = c.S3;  // OR $a0, $s3, $zero
                    c.V1    = a.ReadU16(c.S1 + 46);  // LHU $v1, 0x2e($s1)
                    c.V0    = 2u;  // ADDIU $v0, $zero, 0x2
                    // Companion step set to 2 (0xbc+0x2c) and its +0x3c cleared (0xbc+0x3c).
                    a.WriteU16(c.S1 + 232, (ushort)c.V0);  // SH $v0, 0xe8($s1)
                    a.WriteU16(c.S1 + 248, 0);  // SH $zero, 0xf8($s1)
                    c.V1    = c.V1 + 1;  // ADDIU $v1, $v1, 0x1
                    a.WriteU16(c.S1 + 46, (ushort)c.V1);  // SH $v1, 0x2e($s1)
                }
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8080;  // ADDIU $a0, $a0, 0x1f90
                c.A1    = c.S1;  // OR $a1, $s1, $zero
                c.RA    = 0x801C7E14u;
                RNO2_AnimateEntity(c, m);
                // The step waits while the animation call returns nonzero.
                if (c.V0 != 0u) {
                    c.A1    = 3u;  // ADDIU $a1, $zero, 0x3
                    goto L_801C82A8;
                }
                c.A1    = 3u;  // ADDIU $a1, $zero, 0x3
                c.V0    = a.ReadU16(c.S1 + 6);  // LHU $v0, 0x6($s1)
                c.V1    = a.ReadU16(c.S1 + 20);  // LHU $v1, 0x14($s1)
                c.V0    = c.V0 - 26;  // ADDIU $v0, $v0, -0x1a
                // The companion's +6 is set to this entity's +6 minus 26. It also gets step 3,
                // substep 0 and this entity's facing.
                a.WriteU16(c.S1 + 194, (ushort)c.V0);  // SH $v0, 0xc2($s1)
                c.V0    = a.ReadU32(c.S1 + 240);  // LW $v0, 0xf0($s1)
                a.WriteU16(c.S1 + 232, (ushort)c.A1);  // SH $a1, 0xe8($s1)
                a.WriteU16(c.S1 + 234, 0);  // SH $zero, 0xea($s1)
                a.WriteU16(c.S1 + 204, 0);  // SH $zero, 0xcc($s1)
                a.WriteU16(c.S1 + 206, 0);  // SH $zero, 0xce($s1)
                a.WriteU16(c.S1 + 208, (ushort)c.V1);  // SH $v1, 0xd0($s1)
                // 240 = 0xbc+0x34. Bit 0x100 is cleared in the companion's flags.
                c.V1    = 4294967039u;  // ADDIU $v1, $zero, -0x101
                c.V0    = c.V0 & c.V1;
                a.WriteU32(c.S1 + 240, c.V0);  // SW $v0, 0xf0($s1)
                c.V0    = 0x80040000u;  // LUI $v0, 0x8004
                c.V0    = a.ReadU32(c.V0 - 14328);  // LW $v0, -0x37f8($v0)
                c.A0    = 5u;  // ADDIU $a0, $zero, 0x5
                c.V1    = a.ReadU16(c.V0 + 564);  // LHU $v1, 0x234($v0)
                c.V0    = 18u;  // ADDIU $v0, $zero, 0x12
                a.WriteU16(c.S1 + 86, (ushort)c.V0);  // SH $v0, 0x56($s1)
                a.WriteU16(c.S1 + 60, (ushort)c.A1);  // SH $a1, 0x3c($s1)
                a.WriteU16(c.S1 + 62, (ushort)c.V1);  // SH $v1, 0x3e($s1)
                c.RA    = 0x801C7E74u;
                func_801BAD48(c, m);
                goto L_801C82A8;
                // Substep 0 sets up the companion, substep 1 waits 8 frames, and substep 2 spawns
                // two children 6 frames apart. Any other substep does nothing.
                L_801C7E7C:
                c.V1    = a.ReadU16(c.S1 + 46);  // LHU $v1, 0x2e($s1)
                c.V0    = 1u;  // ADDIU $v0, $zero, 0x1
                if (c.V1 == c.V0) {
                    c.V0    = (uint)((int)c.V1 < 2 ? 1 : 0);  // SLTI $v0, $v1, 0x2
                } else {
                    c.V0    = (uint)((int)c.V1 < 2 ? 1 : 0);  // SLTI $v0, $v1, 0x2
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.V0    = 3u;  // ADDIU $v0, $zero, 0x3
                            goto L_801C7EB4;
                        }
                        c.V0    = 3u;  // ADDIU $v0, $zero, 0x3
                        goto L_801C82A8;
                    }
                    c.V0    = 2u;  // ADDIU $v0, $zero, 0x2
                    if (c.V1 != c.V0) {
                        goto L_801C82A8;
                    }
                    goto L_801C7F48;
                    // V0 is 3 here and becomes the companion's step.
                    L_801C7EB4:
                    c.A0    = a.ReadU16(c.S1 + 46);  // LHU $a0, 0x2e($s1)
                    a.WriteU16(c.S1 + 232, (ushort)c.V0);  // SH $v0, 0xe8($s1)
                    c.V0    = 16u;  // ADDIU $v0, $zero, 0x10
                    a.WriteU16(c.S1 + 274, (ushort)c.V0);  // SH $v0, 0x112($s1)
                    c.V0    = 1u;  // ADDIU $v0, $zero, 0x1
                    a.WriteU8(c.S1 + 129, (byte)c.V0);  // SB $v0, 0x81($s1)
                    c.V0    = 18u;  // ADDIU $v0, $zero, 0x12
                    a.WriteU16(c.S1 + 86, (ushort)c.V0);  // SH $v0, 0x56($s1)
                    c.V0    = 8u;  // ADDIU $v0, $zero, 0x8
                    a.WriteU16(c.S1 + 124, (ushort)c.V0);  // SH $v0, 0x7c($s1)
                    c.V0    = a.ReadU16(c.S1 + 20);  // LHU $v0, 0x14($s1)
                    c.V1    = a.ReadU16(c.S1 + 6);  // LHU $v1, 0x6($s1)
                    a.WriteU16(c.S1 + 268, 0);  // SH $zero, 0x10c($s1)
                    a.WriteU16(c.S1 + 270, 0);  // SH $zero, 0x10e($s1)
                    a.WriteU16(c.S1 + 126, 0);  // SH $zero, 0x7e($s1)
                    c.A0    = c.A0 + 1;  // ADDIU $a0, $a0, 0x1
                    a.WriteU16(c.S1 + 208, (ushort)c.V0);  // SH $v0, 0xd0($s1)
                    c.V0    = a.ReadU16(c.S1 + 224);  // LHU $v0, 0xe0($s1)
                    // The companion's +6 becomes this entity's +6 minus 10, and its +0x24 is
                    // lowered by 8.
                    c.V1    = c.V1 - 10;  // ADDIU $v1, $v1, -0xa
                    a.WriteU16(c.S1 + 194, (ushort)c.V1);  // SH $v1, 0xc2($s1)
                    a.WriteU16(c.S1 + 46, (ushort)c.A0);  // SH $a0, 0x2e($s1)
                    c.V0    = c.V0 - 8;  // ADDIU $v0, $v0, -0x8
                    a.WriteU16(c.S1 + 224, (ushort)c.V0);  // SH $v0, 0xe0($s1)
                    goto L_801C82A8;
                }
                // The timer is masked to 16 bits to match the halfword store. When it reaches 0,
                // +0x7e is cleared and 2 frames are set for the first spawn.
                c.V0    = a.ReadU16(c.S1 + 124);  // LHU $v0, 0x7c($s1)
                c.V0    = c.V0 - 1;  // ADDIU $v0, $v0, -0x1
                a.WriteU16(c.S1 + 124, (ushort)c.V0);  // SH $v0, 0x7c($s1)
                c.V0    = c.V0 & 65535u;
                if (c.V0 != 0u) {
                    c.V1    = 2u;  // ADDIU $v1, $zero, 0x2
                    goto L_801C82A8;
                }
                c.V1    = 2u;  // ADDIU $v1, $zero, 0x2
                c.V0    = a.ReadU16(c.S1 + 46);  // LHU $v0, 0x2e($s1)
                a.WriteU16(c.S1 + 126, 0);  // SH $zero, 0x7e($s1)
                a.WriteU16(c.S1 + 124, (ushort)c.V1);  // SH $v1, 0x7c($s1)
                goto L_801C8174;
                // Spawns happen each time the timer runs out. +0x7e counts them.
                L_801C7F48:
                c.V0    = a.ReadU16(c.S1 + 124);  // LHU $v0, 0x7c($s1)
                c.V0    = c.V0 - 1;  // ADDIU $v0, $v0, -0x1
                a.WriteU16(c.S1 + 124, (ushort)c.V0);  // SH $v0, 0x7c($s1)
                c.V0    = c.V0 & 65535u;
                if (c.V0 != 0u) {
                    goto L_801C82A8;
                }
                c.A0    = 0x80080000u;  // LUI $a0, 0x8008
                c.A0    = c.A0 - 10152;  // ADDIU $a0, $a0, -0x27a8
                c.A1    = c.A0 + 6016;  // ADDIU $a1, $a0, 0x1780
                c.RA    = 0x801C7F70u;
                RNO2_AllocEntity(c, m);
                c.S0    = c.V0;  // OR $s0, $v0, $zero
                if (c.S0 == 0u) {
                    c.A0    = 2u;  // ADDIU $a0, $zero, 0x2
                } else {
                    c.A0    = 2u;  // ADDIU $a0, $zero, 0x2
                    c.A1    = c.S1;  // OR $a1, $s1, $zero
                    c.A2    = c.S0;  // OR $a2, $s0, $zero
                    c.RA    = 0x801C7F88u;
                    RNO2_CreateEntityFromEntity(c, m);
                    c.V0    = 1u;  // ADDIU $v0, $zero, 0x1
                    a.WriteU16(c.S0 + 48, (ushort)c.V0);  // SH $v0, 0x30($s0)
                    c.V0    = a.ReadU16(c.S1 + 126);  // LHU $v0, 0x7e($s1)
                    c.V1    = a.ReadU16(c.S0 + 6);  // LHU $v1, 0x6($s0)
                    // Child n is raised by 8·n on +6: 0 for the first, 8 for the second.
                    c.V0    = c.V0 << 3;  // SLL $v0, $v0, 3
                    c.V1    = c.V1 - c.V0;
                    a.WriteU16(c.S0 + 6, (ushort)c.V1);  // SH $v1, 0x6($s0)
                }
                c.V0    = a.ReadU16(c.S1 + 126);  // LHU $v0, 0x7e($s1)
                c.V0    = c.V0 + 1;  // ADDIU $v0, $v0, 0x1
                a.WriteU16(c.S1 + 126, (ushort)c.V0);  // SH $v0, 0x7e($s1)
                c.V0    = a.ReadU16(c.S1 + 126);  // LHU $v0, 0x7e($s1)
                c.V1    = 6u;  // ADDIU $v1, $zero, 0x6
                // The timer is reloaded with 6 either way. After the second spawn the companion is
                // destroyed and func_801BAD48 is called with 5.
                c.V0    = (uint)((int)c.V0 < 2 ? 1 : 0);  // SLTI $v0, $v0, 0x2
                if (c.V0 != 0u) {
                    a.WriteU16(c.S1 + 124, (ushort)c.V1);  // SH $v1, 0x7c($s1)
                    goto L_801C82A8;
                }
                a.WriteU16(c.S1 + 124, (ushort)c.V1);  // SH $v1, 0x7c($s1)
                c.A0    = 0x694u;  // ADDIU $a0, $zero, 0x694
                c.RA    = 0x801C7FD0u;
                RNO2_PlaySfxPositional(c, m);
                c.A0    = c.S1 + 188;  // ADDIU $a0, $s1, 0xbc
                c.RA    = 0x801C7FD8u;
                DestroyEntity_rno2(c, m);
                c.A0    = 5u;  // ADDIU $a0, $zero, 0x5
                c.RA    = 0x801C7FE0u;
                func_801BAD48(c, m);
                goto L_801C82A8;
                // The step advances once the animation call returns 0, with +0x50 and +0x52
                // cleared.
                L_801C7FE8:
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8104;  // ADDIU $a0, $a0, 0x1fa8
                c.A1    = c.S1;  // OR $a1, $s1, $zero
                c.RA    = 0x801C7FF8u;
                RNO2_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L_801C82A8;
                }
                c.V0    = a.ReadU16(c.S1 + 44);  // LHU $v0, 0x2c($s1)
                a.WriteU16(c.S1 + 80, 0);  // SH $zero, 0x50($s1)
                a.WriteU16(c.S1 + 82, 0);  // SH $zero, 0x52($s1)
                L_801C800C:
                c.V0    = c.V0 + 1;  // ADDIU $v0, $v0, 0x1
                a.WriteU16(c.S1 + 44, (ushort)c.V0);  // SH $v0, 0x2c($s1)
                goto L_801C82A8;
                // Roam step. Substep 0 picks a duration, 1 walks, and 2 turns at random, then the
                // cycle starts again from 0.
                L_801C8018:
                c.S0    = a.ReadU16(c.S1 + 46);  // LHU $s0, 0x2e($s1)
                c.V0    = 1u;  // ADDIU $v0, $zero, 0x1
                if (c.S0 == c.V0) {
                    c.V0    = (uint)((int)c.S0 < 2 ? 1 : 0);  // SLTI $v0, $s0, 0x2
                } else {
                    c.V0    = (uint)((int)c.S0 < 2 ? 1 : 0);  // SLTI $v0, $s0, 0x2
                    if (c.V0 != 0u) {
                        if (c.S0 != 0u) {
                            goto L_801C82A8;
                        }
                    } else {
                        c.V0    = 2u;  // ADDIU $v0, $zero, 0x2
                        if (c.S0 != c.V0) {
                            goto L_801C82A8;
                        }
                        goto L_801C8184;
                    }
                    c.RA    = 0x801C805Cu;
                    Random_rno2(c, m);
                    // Random value & 3, times 2, gives a byte offset 0, 2, 4 or 6 into a
                    // four-halfword table at 0x80181FB4.
                    c.V0    = c.V0 & 3u;  // ANDI $v0, $v0, 0x3
                    c.V0    = c.V0 << 1;  // SLL $v0, $v0, 1
                    c.At    = 0x80180000u;  // LUI $at, 0x8018
                    c.At    = c.At + c.V0;
                    c.V0    = a.ReadU16(c.At + 8116);  // LHU $v0, 0x1fb4($at)
                    c.V1    = a.ReadU16(c.S1 + 20);  // LHU $v1, 0x14($s1)
                    // Velocity is +0x1000 when +0x14 is nonzero and −0x1000 otherwise.
                    if (c.V1 == 0u) {
                        a.WriteU16(c.S1 + 124, (ushort)c.V0);  // SH $v0, 0x7c($s1)
                    } else {
                        a.WriteU16(c.S1 + 124, (ushort)c.V0);  // SH $v0, 0x7c($s1)
                        c.V0    = 4096u;  // ADDIU $v0, $zero, 0x1000
                        goto L_801C808C;
                    }
                    c.V0    = 4294963200u;  // ADDIU $v0, $zero, -0x1000
                    L_801C808C:
                    a.WriteU32(c.S1 + 8, c.V0);  // SW $v0, 0x8($s1)
                    c.V0    = a.ReadU16(c.S1 + 46);  // LHU $v0, 0x2e($s1)
                    c.V0    = c.V0 + 1;  // ADDIU $v0, $v0, 0x1
                    goto L_801C8178;
                }
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8048;  // ADDIU $a0, $a0, 0x1f70
                c.A1    = c.S1;  // OR $a1, $s1, $zero
                c.RA    = 0x801C80ACu;
                RNO2_AnimateEntity(c, m);
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8016;  // ADDIU $a0, $a0, 0x1f50
                c.RA    = 0x801C80BCu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA790u);
                c.A1    = a.ReadU16(c.S1 + 20);  // LHU $a1, 0x14($s1)
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8008;  // ADDIU $a0, $a0, 0x1f48
                c.RA    = 0x801C80D0u;
                RNO2_CheckColliderOffsets(c, m);
                if (c.V0 != 0u) {
                    a.WriteU32(c.S1 + 8, 0u);  // SW $zero, 0x8($s1)
                }
                c.V0    = (uint)(short)a.ReadU16(c.S1 + 86);  // LH $v0, 0x56($s1)
                // S0 still holds the substep, which is 1 on this path. So this tests +0x56 == 1,
                // which takes 160 off the speed in the facing direction.
                if (c.V0 == c.S0) {
                    c.V0    = a.ReadU16(c.S1 + 20);  // LHU $v0, 0x14($s1)
                    if (c.V0 != 0u) {
                        c.V0    = a.ReadU32(c.S1 + 8);  // LW $v0, 0x8($s1)
                        c.V0    = c.V0 - 160;  // ADDIU $v0, $v0, -0xa0
                    } else {
                        c.V0    = a.ReadU32(c.S1 + 8);  // LW $v0, 0x8($s1)
                        c.V0    = c.V0 + 160;  // ADDIU $v0, $v0, 0xa0
                    }
                    a.WriteU32(c.S1 + 8, c.V0);  // SW $v0, 0x8($s1)
                }
                // +0x56 == 2 adds the 160 back. That nets to zero over one frame at each value.
                c.V1    = (uint)(short)a.ReadU16(c.S1 + 86);  // LH $v1, 0x56($s1)
                c.V0    = 2u;  // ADDIU $v0, $zero, 0x2
                if (c.V1 == c.V0) {
                    c.V0    = a.ReadU16(c.S1 + 20);  // LHU $v0, 0x14($s1)
                    if (c.V0 != 0u) {
                        c.V0    = a.ReadU32(c.S1 + 8);  // LW $v0, 0x8($s1)
                        c.V0    = c.V0 + 160;  // ADDIU $v0, $v0, 0xa0
                    } else {
                        c.V0    = a.ReadU32(c.S1 + 8);  // LW $v0, 0x8($s1)
                        c.V0    = c.V0 - 160;  // ADDIU $v0, $v0, -0xa0
                    }
                    a.WriteU32(c.S1 + 8, c.V0);  // SW $v0, 0x8($s1)
                }
                c.V0    = a.ReadU16(c.S1 + 124);  // LHU $v0, 0x7c($s1)
                c.V0    = c.V0 - 1;  // ADDIU $v0, $v0, -0x1
                a.WriteU16(c.S1 + 124, (ushort)c.V0);  // SH $v0, 0x7c($s1)
                c.V0    = c.V0 & 65535u;
                if (c.V0 != 0u) {
                    goto L_801C82A8;
                }
                c.V0    = a.ReadU16(c.S1 + 46);  // LHU $v0, 0x2e($s1)
                a.WriteU16(c.S1 + 80, 0);  // SH $zero, 0x50($s1)
                a.WriteU16(c.S1 + 82, 0);  // SH $zero, 0x52($s1)
                // Shared tail. V0 holds the substep, which is incremented here and stored by
                // L_801C8178.
                L_801C8174:
                c.V0    = c.V0 + 1;  // ADDIU $v0, $v0, 0x1
                L_801C8178:
                a.WriteU16(c.S1 + 46, (ushort)c.V0);  // SH $v0, 0x2e($s1)
                goto L_801C82A8;
                // Once the animation call returns 0, +0x14 gets a random bit and the substep wraps
                // to 0.
                L_801C8184:
                c.A0    = 0x80180000u;  // LUI $a0, 0x8018
                c.A0    = c.A0 + 8068;  // ADDIU $a0, $a0, 0x1f84
                c.A1    = c.S1;  // OR $a1, $s1, $zero
                c.RA    = 0x801C8198u;
                RNO2_AnimateEntity(c, m);
                if (c.V0 != 0u) {
                    goto L_801C82A8;
                }
                c.RA    = 0x801C81A8u;
                Random_rno2(c, m);
                c.V0    = c.V0 & 1u;  // ANDI $v0, $v0, 0x1
                a.WriteU16(c.S1 + 20, (ushort)c.V0);  // SH $v0, 0x14($s1)
                a.WriteU16(c.S1 + 80, 0);  // SH $zero, 0x50($s1)
                a.WriteU16(c.S1 + 82, 0);  // SH $zero, 0x52($s1)
                goto L_801C82A4;
                // Death step. It spawns one child marked 2 at +0x30 if a slot is free, then plays
                // a sound and destroys this entity whether or not a slot was found.
                L_801C81BC:
                c.A0    = 0x80080000u;  // LUI $a0, 0x8008
                c.A0    = c.A0 - 10152;  // ADDIU $a0, $a0, -0x27a8
                c.A1    = c.A0 + 6016;  // ADDIU $a1, $a0, 0x1780
                c.RA    = 0x801C81CCu;
                RNO2_AllocEntity(c, m);
                c.S0    = c.V0;  // OR $s0, $v0, $zero
                if (c.S0 == 0u) {
                    c.A0    = 2u;  // ADDIU $a0, $zero, 0x2
                } else {
                    c.A0    = 2u;  // ADDIU $a0, $zero, 0x2
                    c.A1    = c.S1;  // OR $a1, $s1, $zero
                    c.A2    = c.S0;  // OR $a2, $s0, $zero
                    c.RA    = 0x801C81E4u;
                    RNO2_CreateEntityFromEntity(c, m);
                    c.V0    = 2u;  // ADDIU $v0, $zero, 0x2
                    a.WriteU16(c.S0 + 48, (ushort)c.V0);  // SH $v0, 0x30($s0)
                }
                c.A0    = 0x694u;  // ADDIU $a0, $zero, 0x694
                c.RA    = 0x801C81F4u;
                RNO2_PlaySfxPositional(c, m);
                c.A0    = c.S1;  // OR $a0, $s1, $zero
                c.RA    = 0x801C81FCu;
                DestroyEntity_rno2(c, m);
                goto L_801C82A8;
                // Debug step. It prints +0x56 and steps it with bits of the halfword at
                // 0x80097498.
                L_801C8204:
                c.A1    = (uint)(short)a.ReadU16(c.S1 + 86);  // LH $a1, 0x56($s1)
                c.A0    = 0x801B0000u;  // LUI $a0, 0x801b
                c.A0    = c.A0 + 7980;  // ADDIU $a0, $a0, 0x1f2c
                c.RA    = 0x801C8218u;
                SoTN_main.FntPrint(c, m);
                // Bit 0x80 raises +0x56 by one per press. Bit 0 of +0x30 latches it until the bit
                // clears, and while the latch holds the frame ends before the 0x20 check.
                c.V0    = 0x80090000u;  // LUI $v0, 0x8009
                c.V0    = a.ReadU16(c.V0 + 29848);  // LHU $v0, 0x7498($v0)
                c.V0    = c.V0 & 128u;  // ANDI $v0, $v0, 0x80
                if (c.V0 != 0u) {
                    c.V0    = a.ReadU16(c.S1 + 48);  // LHU $v0, 0x30($s1)
                    if (c.V0 != 0u) {
                        goto L_801C82A8;
                    }
                    c.V0    = a.ReadU16(c.S1 + 86);  // LHU $v0, 0x56($s1)
                    c.V1    = a.ReadU16(c.S1 + 48);  // LHU $v1, 0x30($s1)
                    c.V0    = c.V0 + 1;  // ADDIU $v0, $v0, 0x1
                    c.V1    = c.V1 | 1u;  // ORI $v1, $v1, 0x1
                    a.WriteU16(c.S1 + 86, (ushort)c.V0);  // SH $v0, 0x56($s1)
                    a.WriteU16(c.S1 + 48, (ushort)c.V1);  // SH $v1, 0x30($s1)
                } else {
                    a.WriteU16(c.S1 + 48, 0);  // SH $zero, 0x30($s1)
                }
                c.V0    = 0x80090000u;  // LUI $v0, 0x8009
                c.V0    = a.ReadU16(c.V0 + 29848);  // LHU $v0, 0x7498($v0)
                c.V0    = c.V0 & 32u;  // ANDI $v0, $v0, 0x20
                // Bit 0x20 lowers +0x56 by one per press, latched in +0x2e, which is cleared at
                // L_801C82A4 once the bit is released.
                if (c.V0 != 0u) {
                    c.V0    = a.ReadU16(c.S1 + 46);  // LHU $v0, 0x2e($s1)
                    if (c.V0 != 0u) {
                        goto L_801C82A8;
                    }
                    c.V0    = a.ReadU16(c.S1 + 86);  // LHU $v0, 0x56($s1)
                    c.V1    = a.ReadU16(c.S1 + 46);  // LHU $v1, 0x2e($s1)
                    c.V0    = c.V0 - 1;  // ADDIU $v0, $v0, -0x1
                    c.V1    = c.V1 | 1u;  // ORI $v1, $v1, 0x1
                    a.WriteU16(c.S1 + 86, (ushort)c.V0);  // SH $v0, 0x56($s1)
                    a.WriteU16(c.S1 + 46, (ushort)c.V1);  // SH $v1, 0x2e($s1)
                    goto L_801C82A8;
                }
                L_801C82A4:
                a.WriteU16(c.S1 + 46, 0);  // SH $zero, 0x2e($s1)
            }
            // Common exit that restores the saved registers and the stack pointer.
            L_801C82A8:
            c.RA    = a.ReadU32(c.SP + 32);  // LW $ra, 0x20($sp)
            c.S3    = a.ReadU32(c.SP + 28);  // LW $s3, 0x1c($sp)
            c.S2    = a.ReadU32(c.SP + 24);  // LW $s2, 0x18($sp)
            c.S1    = a.ReadU32(c.SP + 20);  // LW $s1, 0x14($sp)
            c.S0    = a.ReadU32(c.SP + 16);  // LW $s0, 0x10($sp)
            c.SP    = c.SP + 40;  // ADDIU $sp, $sp, 0x28
        }
    }
}
