using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te5 {
#if false // Left out of the build (see README): needs func_801C6064, which nothing defines
        /// <summary>
        /// Per-frame routine for one entity, which A0 points to and S1 holds throughout. It saves
        /// S0-S3 and RA in a 0x28-byte frame that label_21 restores, so every handled path must
        /// leave through label_21.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D0B28(CpuContext c, IMemory m) {
            PSMemory psMem = (PSMemory)m;
            c.SP = c.SP - 0x28;
            psMem.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            psMem.WriteU32(c.SP + 0x20, c.RA);
            psMem.WriteU32(c.SP + 0x1C, c.S3);
            psMem.WriteU32(c.SP + 0x18, c.S2);
            psMem.WriteU32(c.SP + 0x10, c.S0);
            // Bit 0x100 of +0x34 is handled before the state switch. With +0x81 clear, it sets
            // +0x3E to 4, clears +0x3C and the bit itself, calls func_801C2584 with 3 and plays
            // sound 0x78C.
            c.V0 = psMem.ReadU32(c.S1 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = psMem.ReadU8(c.S1 + 0x81);
                if (c.V0 != 0) {
                    c.V0 = 0x7;
                } else {
                    c.V0 = 0x7;
                    c.A0 = 0x3;
                    c.V0 = 0x4;
                    psMem.WriteU16(c.S1 + 0x3E, (ushort)c.V0);
                    c.V0 = psMem.ReadU32(c.S1 + 0x34);
                    c.V1 = 0xFFFFFEFF;
                    psMem.WriteU16(c.S1 + 0x3C, (ushort)0);
                    c.V0 = c.V0 & c.V1;
                    psMem.WriteU32(c.S1 + 0x34, c.V0);
                    c.RA = 0x801D0B8C;
                    func_801C2584(c, m);
                    c.A0 = 0x78C;
                    c.RA = 0x801D0B94;
                    TE5_PlaySfxPositional(c, m);
                    goto label_0;
                }
                // With +0x81 set the bit is left on, so this runs every tick. Comparing the state
                // with 7 keeps func_801C2584(7) from being called again once +0x2C already holds
                // 7.
                c.V1 = psMem.ReadU16(c.S1 + 0x2C);
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((c.V1 < 0x21) ? 1 : 0);
                    goto label_1;
                }
                c.V0 = (uint)((c.V1 < 0x21) ? 1 : 0);
                psMem.WriteU16(c.S1 + 0x3C, (ushort)0);
                c.A0 = 0x7;
                c.RA = 0x801D0BB8;
                func_801C2584(c, m);
            }
        label_0:;
            // The state is read again so the switch uses +0x2C as it stands after the calls above.
            c.V1 = psMem.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)((c.V1 < 0x21) ? 1 : 0);
        label_1:;
            // States 0x21 and above skip the jump table and go straight to the register restore,
            // so a valid state is 0 to 0x20. The table starts at 0x801BCA80 (0x801C0000 - 0x3580)
            // with one word per state, e.g. state 5 reads 0x801BCA94.
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = psMem.ReadU32(c.At - 0x3580);
                var _sw0 = c.V0;

                // Only these table entries are handled inline. Any other entry is run through
                // Dispatcher.Call and the routine returns right after it.
                if (_sw0 == 0x801D0BE4) goto case_2;
                if (_sw0 == 0x801D0C40) goto case_3;
                if (_sw0 == 0x801D0C58) goto case_4;
                if (_sw0 == 0x801D0C80) goto case_5;
                if (_sw0 == 0x801D0DC4) goto case_7;
                if (_sw0 == 0x801D0EC4) goto case_8;
                if (_sw0 == 0x801D1028) goto case_11;
                if (_sw0 == 0x801D1058) goto case_13;
                if (_sw0 == 0x801D11FC) goto case_18;
                if (_sw0 == 0x801D123C) goto case_19;
                if (_sw0 == 0x801D12E0) goto label_21;
                Dispatcher.Call(c, m, c.V0);
                return;

            case_2:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x890;
                c.S0 = 0x1;
                c.RA = 0x801D0BF4;
                TE5_InitializeEntity(c, m);
                c.A0 = 0x2C;
                c.A1 = c.S1;
                c.A2 = c.S1 + 0xBC;
                c.V0 = psMem.ReadU16(c.S1 + 0x24);
                c.V1 = 0xA;
                // Writes 1 to +0x10 and 0xA to +0x12, lowers +0x24 by 2, then spawns type 0x2C
                // into the entity at +0xBC.
                psMem.WriteU16(c.S1 + 0x10, (ushort)c.S0);
                psMem.WriteU16(c.S1 + 0x12, (ushort)c.V1);
                c.V0 = c.V0 - 0x2;
                psMem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.RA = 0x801D0C1C;
                TE5_CreateEntityFromEntity(c, m);
                // If bit 0x10 of +0x30 is set, frame +0x56 ends at 0 and the state jumps to 0x20.
                // Otherwise +0x56 is left at 1.
                c.V0 = psMem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x10;
                if (c.V0 == 0) {
                    psMem.WriteU16(c.S1 + 0x56, (ushort)c.S0);
                    goto label_21;
                }
                psMem.WriteU16(c.S1 + 0x56, (ushort)c.S0);
                c.V0 = 0x20;
                psMem.WriteU16(c.S1 + 0x56, (ushort)0);
                psMem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto label_21;
            case_3:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1AE0;
                c.RA = 0x801D0C50;
                func_801C6064(c, m);
                goto label_21;
            case_4:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1AE0;
                c.RA = 0x801D0C68;
                // When bit 0 of the collision result is set, the substep is cleared and the state
                // advances by one.
                TE5_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0) goto label_21;
                c.V0 = psMem.ReadU16(c.S1 + 0x2C);
                psMem.WriteU16(c.S1 + 0x2E, (ushort)0);
                goto label_10;
            case_5:;
                // Substep +0x2E: 0 aims at the player and 1 walks. Any other value does nothing
                // this tick.
                c.V1 = psMem.ReadU16(c.S1 + 0x2E);
                if (c.V1 == 0) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    if (c.V1 != c.V0) goto label_21;
                    goto label_25;
                }
                c.RA = 0x801D0CA8;
                TE5_GetSideToPlayer(c, m);
                // Facing +0x14 is the inverse of bit 0 of the side result, and the speed is 0x2000
                // when facing is nonzero, else -0x2000.
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                psMem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = psMem.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0) {
                    c.V0 = 0x2000;
                } else {
                    c.V0 = 0x2000;
                    c.V0 = 0xFFFFE000;
                }
                psMem.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = psMem.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 0x1;
                goto label_12;
            label_25:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B10;
                c.A1 = c.S1;
                c.RA = 0x801D0CE8;
                TE5_AnimateEntity(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B08;
                c.RA = 0x801D0CF8;
                TE5_UnkCollisionFunc2(c, m);
                c.A1 = psMem.ReadU16(c.S1 + 0x14);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B00;
                c.RA = 0x801D0D0C;
                TE5_CheckColliderOffsets(c, m);
                if (c.V0 != 0) {
                    psMem.WriteU32(c.S1 + 0x8, 0);
                }
                // The compare uses the value before the increment. Once +0x7C reaches 0x81 it
                // resets to 0 and the substep drops back to 0, so the enemy re-aims about every
                // 0x82 ticks.
                c.V0 = psMem.ReadU16(c.S1 + 0x7C);
                c.V1 = c.V0 + 0x1;
                c.V0 = (uint)((c.V0 < 0x81) ? 1 : 0);
                if (c.V0 != 0) {
                    psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V1);
                } else {
                    psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V1);
                    c.V0 = psMem.ReadU16(c.S1 + 0x2E);
                    psMem.WriteU16(c.S1 + 0x7C, (ushort)0);
                    c.V0 = c.V0 - 0x1;
                    psMem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                }
                // On frame 7 the speed moves 0x200 toward zero each tick, and on frame 8 it moves
                // 0x200 back. For example, facing with 0x2000 becomes 0x1E00 after one tick on
                // frame 7.
                c.V1 = (uint)(short)psMem.ReadU16(c.S1 + 0x56);
                c.V0 = 0x7;
                if (c.V1 != c.V0) {
                    c.V0 = 0x8;
                } else {
                    c.V0 = 0x8;
                    c.V0 = psMem.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0) {
                        c.V0 = psMem.ReadU32(c.S1 + 0x8);
                        c.V0 = c.V0 - 0x200;
                    } else {
                        c.V0 = psMem.ReadU32(c.S1 + 0x8);
                        c.V0 = c.V0 + 0x200;
                    }
                    psMem.WriteU32(c.S1 + 0x8, c.V0);
                    c.V1 = (uint)(short)psMem.ReadU16(c.S1 + 0x56);
                    c.V0 = 0x8;
                }
                if (c.V1 != c.V0) goto label_21;
                c.V0 = psMem.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0) {
                    c.V0 = psMem.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 + 0x200;
                    psMem.WriteU32(c.S1 + 0x8, c.V0);
                    goto label_21;
                }
                c.V0 = psMem.ReadU32(c.S1 + 0x8);
                c.V0 = c.V0 - 0x200;
                psMem.WriteU32(c.S1 + 0x8, c.V0);
                goto label_21;
            case_7:;
                c.V0 = psMem.ReadU16(c.S1 + 0x2E);
                if (c.V0 == 0) {
                    c.A0 = 0x78E;
                    c.RA = 0x801D0DDC;
                    TE5_PlaySfxPositional(c, m);
                    // +0x81 is set here, so the bit-0x100 check at the top takes its other branch
                    // from now on.
                    c.V0 = 0x1;
                    psMem.WriteU8(c.S1 + 0x81, (byte)c.V0);
                    c.S2 = 0x0;
                    c.S3 = 0x80080000;
                    c.S3 = c.S3 - 0x2CF8;
                    c.A0 = c.S3;
                    // Spawns two children from the pool at 0x8007D308 to 0x8007EA88, each given
                    // its index in +0x14. Index 0 moves +0x2 by +4 and index 1 by -4. A failed
                    // allocation skips that child, but the index still advances.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = c.S3 + 0x1780;
                        c.RA = 0x801D0DFC;
                        TE5_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0) {
                            c.A0 = 0x2E;
                        } else {
                            c.A0 = 0x2E;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801D0E14;
                            TE5_CreateEntityFromEntity(c, m);
                            c.V1 = psMem.ReadU16(c.S0 + 0x2);
                            c.V0 = c.S2 << 3;
                            psMem.WriteU16(c.S0 + 0x14, (ushort)c.S2);
                            c.V1 = c.V1 + 0x4;
                            c.V1 = c.V1 - c.V0;
                            psMem.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                        }
                        c.S2 = c.S2 + 0x1;
                        c.V0 = (uint)(((int)c.S2 < 2) ? 1 : 0);
                        if (c.V0 == 0) break;
                        c.A0 = c.S3;
                    }
                    c.A0 = c.S3;
                    c.V1 = psMem.ReadU16(c.S1 + 0x2E);
                    c.V0 = 0x2;
                    psMem.WriteU16(c.S1 + 0xE8, (ushort)c.V0);
                    psMem.WriteU16(c.S1 + 0xF8, (ushort)0);
                    c.V1 = c.V1 + 0x1;
                    psMem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B48;
                c.A1 = c.S1;
                c.RA = 0x801D0E64;
                TE5_AnimateEntity(c, m);
                // AnimateEntity returns nonzero while the animation is still playing, so the setup
                // below runs only on the tick it reports 0.
                if (c.V0 != 0) {
                    c.A0 = 0x5;
                    goto label_21;
                }
                // +0xBC is the entity that state case_2 passes as the spawn target, so +0xC2,
                // +0xCC, +0xD0, +0xE8, +0xEA, +0xF0 and +0xFA are its +0x6, +0x10, +0x14, +0x2C,
                // +0x2E, +0x34 and +0x3E. Its state becomes 3 and its Y becomes this entity's +0x6
                // minus 0x1A.
                c.A0 = 0x5;
                c.A1 = psMem.ReadU16(c.S1 + 0x14);
                c.V1 = psMem.ReadU16(c.S1 + 0x6);
                c.V0 = 0x4;
                psMem.WriteU16(c.S1 + 0xFA, (ushort)c.V0);
                c.V0 = 0x12;
                psMem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = psMem.ReadU32(c.S1 + 0xF0);
                c.A2 = 0x3;
                psMem.WriteU16(c.S1 + 0xE8, (ushort)c.A2);
                psMem.WriteU16(c.S1 + 0xEA, (ushort)0);
                psMem.WriteU16(c.S1 + 0xCC, (ushort)0);
                psMem.WriteU16(c.S1 + 0xCE, (ushort)0);
                psMem.WriteU16(c.S1 + 0x3C, (ushort)c.A2);
                c.V1 = c.V1 - 0x1A;
                psMem.WriteU16(c.S1 + 0xC2, (ushort)c.V1);
                c.V1 = 0xFFFFFEFF;
                c.V0 = c.V0 & c.V1;
                psMem.WriteU16(c.S1 + 0xD0, (ushort)c.A1);
                psMem.WriteU32(c.S1 + 0xF0, c.V0);
                c.RA = 0x801D0EBC;
                func_801C2584(c, m);
                goto label_21;
            case_8:;
                c.V1 = psMem.ReadU16(c.S1 + 0x2E);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V0 = 0x3;
                            goto label_99;
                        }
                        c.V0 = 0x3;
                        goto label_21;
                    }
                    c.V0 = 0x2;
                    if (c.V1 != c.V0) goto label_21;
                    goto label_113;
                // Sets the entity at +0xBC to state 3, frame 0x10 and this entity's facing, with
                // its Y 0xA above this entity's +0x6 and its +0x24 lowered by 8. It also starts
                // the 8-tick wait.
                label_99:;
                    c.A0 = psMem.ReadU16(c.S1 + 0x2E);
                    psMem.WriteU16(c.S1 + 0xE8, (ushort)c.V0);
                    c.V0 = 0x10;
                    psMem.WriteU16(c.S1 + 0x112, (ushort)c.V0);
                    c.V0 = 0x1;
                    psMem.WriteU8(c.S1 + 0x81, (byte)c.V0);
                    c.V0 = 0x12;
                    psMem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    c.V0 = 0x8;
                    psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                    c.V0 = psMem.ReadU16(c.S1 + 0x14);
                    c.V1 = psMem.ReadU16(c.S1 + 0x6);
                    psMem.WriteU16(c.S1 + 0x10C, (ushort)0);
                    psMem.WriteU16(c.S1 + 0x10E, (ushort)0);
                    psMem.WriteU16(c.S1 + 0x7E, (ushort)0);
                    c.A0 = c.A0 + 0x1;
                    psMem.WriteU16(c.S1 + 0xD0, (ushort)c.V0);
                    c.V0 = psMem.ReadU16(c.S1 + 0xE0);
                    c.V1 = c.V1 - 0xA;
                    psMem.WriteU16(c.S1 + 0xC2, (ushort)c.V1);
                    psMem.WriteU16(c.S1 + 0x2E, (ushort)c.A0);
                    c.V0 = c.V0 - 0x8;
                    psMem.WriteU16(c.S1 + 0xE0, (ushort)c.V0);
                    goto label_21;
                }
                c.V0 = psMem.ReadU16(c.S1 + 0x7C);
                c.V0 = c.V0 - 0x1;
                psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                // The mask makes a counter that was already 0 wrap to 0xFFFF and keep waiting,
                // rather than fire.
                c.V0 = c.V0 & 0xFFFF;
                if (c.V0 != 0) {
                    c.V1 = 0x2;
                    goto label_21;
                }
                c.V1 = 0x2;
                c.V0 = psMem.ReadU16(c.S1 + 0x2E);
                psMem.WriteU16(c.S1 + 0x7E, (ushort)0);
                psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V1);
                // Substep 1 ends by reloading +0x7C with 2 and clearing the spawn count +0x7E, so
                // substep 2 starts with a 2-tick wait.
                goto label_95;
            label_113:;
                c.V0 = psMem.ReadU16(c.S1 + 0x7C);
                c.V0 = c.V0 - 0x1;
                psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFF;
                if (c.V0 != 0) goto label_21;
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x2CF8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801D0FB8;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                // Each type-2 child gets +0x30 = 1 and sits +0x7E * 8 higher, e.g. 0 for the first
                // and 8 for the second. The count +0x7E rises even when allocation fails.
                if (c.S0 == 0) {
                    c.A0 = 0x2;
                } else {
                    c.A0 = 0x2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D0FD0;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = 0x1;
                    psMem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                    c.V0 = psMem.ReadU16(c.S1 + 0x7E);
                    c.V1 = psMem.ReadU16(c.S0 + 0x6);
                    c.V0 = c.V0 << 3;
                    c.V1 = c.V1 - c.V0;
                    psMem.WriteU16(c.S0 + 0x6, (ushort)c.V1);
                }
                c.V0 = psMem.ReadU16(c.S1 + 0x7E);
                c.V0 = c.V0 + 0x1;
                psMem.WriteU16(c.S1 + 0x7E, (ushort)c.V0);
                c.V0 = psMem.ReadU16(c.S1 + 0x7E);
                c.V1 = 0x6;
                // After the second spawn the wait is still reloaded with 6. The routine then calls
                // 0x801C16F0 on the entity at +0xBC and func_801C2584 with 5.
                c.V0 = (uint)((c.V0 < 0x2) ? 1 : 0);
                if (c.V0 != 0) {
                    psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V1);
                    goto label_21;
                }
                psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V1);
                c.A0 = c.S1 + 0xBC;
                c.RA = 0x801D1018;
                Dispatcher.Call(c, m, 0x801C16F0);
                c.A0 = 0x5;
                c.RA = 0x801D1020;
                func_801C2584(c, m);
                goto label_21;
            case_11:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B60;
                c.A1 = c.S1;
                c.RA = 0x801D1038;
                TE5_AnimateEntity(c, m);
                if (c.V0 != 0) goto label_21;
                // Once the animation ends, +0x50 and +0x52 are cleared and the state advances by
                // one.
                c.V0 = psMem.ReadU16(c.S1 + 0x2C);
                psMem.WriteU16(c.S1 + 0x50, (ushort)0);
                psMem.WriteU16(c.S1 + 0x52, (ushort)0);
            label_10:;
                c.V0 = c.V0 + 0x1;
                psMem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto label_21;
            case_13:;
                // S0 holds the substep, so on the walking path the frame test below compares +0x56
                // with 1.
                c.S0 = psMem.ReadU16(c.S1 + 0x2E);
                c.V0 = 0x1;
                if (c.S0 == c.V0) {
                    c.V0 = (uint)(((int)c.S0 < 2) ? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)c.S0 < 2) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.S0 != 0) goto label_21;
                    } else {
                        c.V0 = 0x2;
                        if (c.S0 != c.V0) goto label_21;
                        goto label_117;
                    }
                    c.RA = 0x801D109C;
                    Random_te5(c, m);
                    // A random value 0-3 picks one of four halfword durations at 0x80181B6C. Index
                    // 2 reads 0x80181B70.
                    c.V0 = c.V0 & 0x3;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = psMem.ReadU16(c.At + 0x1B6C);
                    c.V1 = psMem.ReadU16(c.S1 + 0x14);
                    if (c.V1 == 0) {
                        psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                    } else {
                        psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                        // The walk speed is 0x1000 when facing +0x14 is nonzero and -0x1000 when
                        // it is zero. Frames 1 and 2 then slow it by 0xA0 and speed it back up.
                        c.V0 = 0x1000;
                        goto label_126;
                    }
                    c.V0 = 0xFFFFF000;
                label_126:;
                    psMem.WriteU32(c.S1 + 0x8, c.V0);
                    c.V0 = psMem.ReadU16(c.S1 + 0x2E);
                    c.V0 = c.V0 + 0x1;
                    goto label_12;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B28;
                c.A1 = c.S1;
                c.RA = 0x801D10EC;
                TE5_AnimateEntity(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B08;
                c.RA = 0x801D10FC;
                TE5_UnkCollisionFunc2(c, m);
                c.A1 = psMem.ReadU16(c.S1 + 0x14);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B00;
                c.RA = 0x801D1110;
                TE5_CheckColliderOffsets(c, m);
                if (c.V0 != 0) {
                    psMem.WriteU32(c.S1 + 0x8, 0);
                }
                c.V0 = (uint)(short)psMem.ReadU16(c.S1 + 0x56);
                if (c.V0 == c.S0) {
                    c.V0 = psMem.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0) {
                        c.V0 = psMem.ReadU32(c.S1 + 0x8);
                        c.V0 = c.V0 - 0xA0;
                    } else {
                        c.V0 = psMem.ReadU32(c.S1 + 0x8);
                        c.V0 = c.V0 + 0xA0;
                    }
                    psMem.WriteU32(c.S1 + 0x8, c.V0);
                }
                c.V1 = (uint)(short)psMem.ReadU16(c.S1 + 0x56);
                c.V0 = 0x2;
                if (c.V1 == c.V0) {
                    c.V0 = psMem.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0) {
                        c.V0 = psMem.ReadU32(c.S1 + 0x8);
                        c.V0 = c.V0 + 0xA0;
                    } else {
                        c.V0 = psMem.ReadU32(c.S1 + 0x8);
                        c.V0 = c.V0 - 0xA0;
                    }
                    psMem.WriteU32(c.S1 + 0x8, c.V0);
                }
                c.V0 = psMem.ReadU16(c.S1 + 0x7C);
                c.V0 = c.V0 - 0x1;
                psMem.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFF;
                if (c.V0 != 0) goto label_21;
                c.V0 = psMem.ReadU16(c.S1 + 0x2E);
                psMem.WriteU16(c.S1 + 0x50, (ushort)0);
                psMem.WriteU16(c.S1 + 0x52, (ushort)0);
            label_95:;
                c.V0 = c.V0 + 0x1;
            label_12:;
                psMem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                goto label_21;
            label_117:;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1B3C;
                c.A1 = c.S1;
                c.RA = 0x801D11D8;
                TE5_AnimateEntity(c, m);
                if (c.V0 != 0) goto label_21;
                // Once the animation ends, facing is set from a random bit, and the substep
                // returns to 0 so a new walk length is picked.
                c.RA = 0x801D11E8;
                Random_te5(c, m);
                c.V0 = c.V0 & 0x1;
                psMem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                psMem.WriteU16(c.S1 + 0x50, (ushort)0);
                psMem.WriteU16(c.S1 + 0x52, (ushort)0);
                goto label_20;
            case_18:;
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x2CF8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801D120C;
                // Spawns a type-2 child with +0x30 = 2, then calls 0x801C16F0 on this entity
                // whether or not the allocation succeeded.
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x2;
                } else {
                    c.A0 = 0x2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D1224;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = 0x2;
                    psMem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                }
                c.A0 = c.S1;
                c.RA = 0x801D1234;
                Dispatcher.Call(c, m, 0x801C16F0);
                goto label_21;
            case_19:;
                c.A1 = (uint)(short)psMem.ReadU16(c.S1 + 0x56);
                c.A0 = 0x801C0000;
                c.A0 = c.A0 - 0x3590;
                c.RA = 0x801D1250;
                // Prints frame +0x56 using the format at 0x801BCA70. The pad word at 0x80096F48
                // steps the frame: bit 0x80 steps it up and bit 0x20 steps it down.
                SoTN_main.FntPrint(c, m);
                c.V0 = 0x80090000;
                c.V0 = psMem.ReadU16(c.V0 + 0x6F48);
                c.V0 = c.V0 & 0x80;
                if (c.V0 != 0) {
                    // +0x30 latches the up step, so holding the button moves one frame. While the
                    // latch is set, the down check is skipped for that tick.
                    c.V0 = psMem.ReadU16(c.S1 + 0x30);
                    if (c.V0 != 0) goto label_21;
                    c.V0 = psMem.ReadU16(c.S1 + 0x56);
                    c.V1 = psMem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 + 0x1;
                    c.V1 = c.V1 | 0x1;
                    psMem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    psMem.WriteU16(c.S1 + 0x30, (ushort)c.V1);
                } else {
                    psMem.WriteU16(c.S1 + 0x30, (ushort)0);
                }
                c.V0 = 0x80090000;
                c.V0 = psMem.ReadU16(c.V0 + 0x6F48);
                c.V0 = c.V0 & 0x20;
                if (c.V0 != 0) {
                    // +0x2E latches the down step the same way. Label_20 clears it on any tick the
                    // button is up.
                    c.V0 = psMem.ReadU16(c.S1 + 0x2E);
                    if (c.V0 != 0) goto label_21;
                    c.V0 = psMem.ReadU16(c.S1 + 0x56);
                    c.V1 = psMem.ReadU16(c.S1 + 0x2E);
                    c.V0 = c.V0 - 0x1;
                    c.V1 = c.V1 | 0x1;
                    psMem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    psMem.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                    goto label_21;
                }
            label_20:;
                psMem.WriteU16(c.S1 + 0x2E, (ushort)0);
            }
        label_21:;
            // Restores the registers saved on entry. Every handled case joins here.
            c.RA = psMem.ReadU32(c.SP + 0x20);
            c.S3 = psMem.ReadU32(c.SP + 0x1C);
            c.S2 = psMem.ReadU32(c.SP + 0x18);
            c.S1 = psMem.ReadU32(c.SP + 0x14);
            c.S0 = psMem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }
#endif
    }
}
