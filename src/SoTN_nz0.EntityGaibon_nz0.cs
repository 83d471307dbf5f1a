/*
 * Advances one entity by one frame. The entity record arrives as a pointer in A0 and stays in S1
 * for the whole call, and every field is read and written through the emulated memory at fixed
 * offsets from it. After the callee-saved registers are saved, three checks may force a new step
 * through SetStep_nz0. The halfword at +0x2C then picks a step handler, and the halfword at +0x2E
 * picks a sub-stage inside that handler. Handlers compute the velocity words at +0x8 and +0xC,
 * call MoveEntity_nz0 and AnimateEntity_nz0, spawn child entities and change step. Nearly every
 * path ends at L38, which (unless bit 0x100 of +0x34 is set) clamps the position and reloads four
 * fields from tables indexed by +0x56, before the registers are restored.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_nz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGaibon_nz0(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        // Reserves a 0x60-byte frame. S0–S5 and RA go to SP+0x40..SP+0x58 and are reloaded at L39.
        // SP+0x10 onward serves as the result buffer for the callback in step 5, sub-stage 2.
        c.SP -= 0x60U;
        memory.WriteU32(c.SP + 0x44U, c.S1);
        // Every later field access goes through S1, while A0 is reused for call arguments, so the
        // entity pointer must be parked here before the first call.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 0x58U, c.RA);
        memory.WriteU32(c.SP + 0x54U, c.S5);
        memory.WriteU32(c.SP + 0x50U, c.S4);
        memory.WriteU32(c.SP + 0x4CU, c.S3);
        memory.WriteU32(c.SP + 0x48U, c.S2);
        memory.WriteU32(c.SP + 0x40U, c.S0);
        // First check, which runs only while the step at +0x2C is nonzero and byte +0x86 is still
        // 0. It compares the signed halfword at +0x3E with half of a halfword at offset +0x27B4
        // from the pointer stored at 0x8003C808.
        c.V0 = memory.ReadU16(c.S1 + 0x2CU);
        if (c.V0 != 0U) {
            c.V0 = memory.ReadU8(c.S1 + 0x86U);
            if (c.V0 == 0U) {
                c.V0 = 0x80040000U;
                c.V0 = memory.ReadU32(c.V0 - 0x37F8U);
                c.V0 = memory.ReadU16(c.V0 + 0x27B4U);
                // Sign-extends and halves, rounding toward zero. Adding the sign bit before the
                // arithmetic shift turns 301 into 150 and -301 into -150 rather than -151.
                c.V0 <<= 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x3EU);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                // When +0x3E is below that half, +0x86 becomes 1 and +0x9D is cleared before the
                // switch to step 0xF. The outer test needs +0x86 == 0, so this fires only once
                // while +0x86 stays set. Many handlers below read +0x86 to pick shorter counters
                // or higher speed caps.
                if (c.V0 == 0U) {
                    c.A0 = 0xFU;
                } else {
                    c.A0 = 0xFU;
                    c.V0 = 1U;
                    memory.WriteU8(c.S1 + 0x9DU, 0);
                    memory.WriteU8(c.S1 + 0x86U, (byte)(c.V0 >> 0));
                    c.RA = 0x801B5804U;
                    SetStep_nz0(c, m);
                }
            }
        }
        // Second check. With bit 0x100 of the flags word at +0x34 set and a step below 0xF, +0x9D
        // and the halfword +0x3C are cleared and the step becomes 0xF through L0. Steps 0xF and
        // above are left alone, so step 0xF or 0x10 is not restarted every frame.
        c.V0 = memory.ReadU32(c.S1 + 0x34U);
        c.V0 &= 0x100U;
        if (c.V0 != 0U) {
            c.V0 = memory.ReadU16(c.S1 + 0x2CU);
            c.V0 = c.V0 < 0xFU ? 1U : 0U;
            if (c.V0 == 0U) {
                c.A0 = 0xFU;
            } else {
                c.A0 = 0xFU;
                memory.WriteU8(c.S1 + 0x9DU, 0);
                memory.WriteU16(c.S1 + 0x3CU, 0);
                goto L0;
            }
        }
        // Third check. S1-0x544 equals (S1-0x5E0)+0x9C, so this reads byte +0x9C of the record
        // 0x5E0 bytes below this one, the same byte step 9 tests. If it is nonzero and the step is
        // below 5, step 9 is set.
        c.V0 = memory.ReadU8(c.S1 - 0x0544U);
        if (c.V0 == 0U) goto L1;
        c.V0 = memory.ReadU16(c.S1 + 0x2CU);
        c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
        if (c.V0 == 0U) {
            c.A0 = 9U;
            goto L1;
        }
        c.A0 = 9U;
    // L0 is shared by the second and third checks. A0 already holds the step to set, 0xF or 9.
    L0:
        c.RA = 0x801B5864U;
        SetStep_nz0(c, m);
    // Step dispatch. The nested comparisons send 0 to L2, 2 to L3, 3 to L4, 4 to L6, 5 to L10, 6
    // to the code after this block, 8 to L17, 9 to L21, 0xF to L29, 0x10 to L33 and 0xFF to L37.
    // Any other value, 1 included, goes straight to L38, so only the common tail runs.
    L1:
        c.V1 = memory.ReadU16(c.S1 + 0x2CU);
        // S0 is set to 6 for the step-6 comparison. It keeps that value on the step 0xF path,
        // where L32 compares the counter at +0x85 with it.
        c.S0 = 6U;
        // These locals hold the full 64-bit products of the velocity math. They are split into LO
        // and HI, and only the low 32 bits in LO are used afterwards.
        long approachCos;
        long approachSin;
        long swoopCos;
        long swoopSin;
        if (c.V1 == c.S0) {
            c.V0 = (uint)((int)c.V1 < 7 ? 1U : 0U);
        } else {
            c.V0 = (uint)((int)c.V1 < 7 ? 1U : 0U);
            if (c.V0 == 0U) {
                c.A0 = 3U;
            } else {
                c.A0 = 3U;
                if (c.V1 == c.A0) {
                    c.V0 = (uint)((int)c.V1 < 4 ? 1U : 0U);
                    goto L4;
                } else {
                    c.V0 = (uint)((int)c.V1 < 4 ? 1U : 0U);
                    if (c.V0 != 0U) {
                        if (c.V1 == 0U) {
                            c.V0 = 2U;
                            goto L2;
                        } else {
                            c.V0 = 2U;
                            if (c.V1 != c.V0) {
                                goto L38;
                            } else {
                                goto L3;
                            }
                        }
                    } else {
                        c.V0 = 4U;
                        if (c.V1 == c.V0) {
                            c.V0 = 5U;
                            goto L6;
                        } else {
                            c.V0 = 5U;
                            if (c.V1 == c.V0) {
                                c.V0 = 1U;
                                goto L10;
                            } else {
                                c.V0 = 1U;
                                goto L38;
                            }
                        }
                    }
                }
            }
            c.V0 = 0xFU;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x10 ? 1U : 0U);
                goto L29;
            } else {
                c.V0 = (uint)((int)c.V1 < 0x10 ? 1U : 0U);
                if (c.V0 == 0U) {
                    c.V0 = 8U;
                } else {
                    c.V0 = 8U;
                    if (c.V1 == c.V0) {
                        c.V0 = 9U;
                        goto L17;
                    } else {
                        c.V0 = 9U;
                        if (c.V1 != c.V0) {
                            goto L38;
                        } else {
                            goto L21;
                        }
                    }
                }
                c.V0 = 0x10U;
                if (c.V1 == c.V0) {
                    c.V0 = 0xFFU;
                    goto L33;
                } else {
                    c.V0 = 0xFFU;
                    if (c.V1 != c.V0) {
                        goto L38;
                    } else {
                        goto L37;
                    }
                }
            }
        // Step 0. It initialises from the data at 0x80180D30 and calls
        // CreateEntityFromCurrentEntity_nz0 with A0 = 0x44 and A1 = S1+0xBC. It then stores
        // (+0x24)+4 at +0xE0 and moves to step 2, so it normally runs for one frame.
        L2:
            c.A0 = 0x80180000U;
            c.A0 += 0xD30U;
            c.RA = 0x801B5918U;
            InitializeEntity_nz0(c, m);
            c.A0 = 0x44U;
            c.A1 = c.S1 + 0xBCU;
            c.RA = 0x801B5924U;
            CreateEntityFromCurrentEntity_nz0(c, m);
            c.V0 = memory.ReadU16(c.S1 + 0x24U);
            c.A0 = 2U;
            c.V0 += 4U;
            memory.WriteU16(c.S1 + 0xE0U, (ushort)(c.V0 >> 0));
            c.RA = 0x801B5938U;
            SetStep_nz0(c, m);
            goto L38;
        // Step 2 animates with the table at 0x80181250. Sound 0x68D plays whenever the word at
        // +0x50 reads 1 after animating, and the same test recurs in most handlers below.
        L3:
            c.A0 = 0x80180000U;
            c.A0 += 0x1250U;
            c.A1 = c.S1;
            c.RA = 0x801B5950U;
            AnimateEntity_nz0(c, m);
            c.V1 = memory.ReadU32(c.S1 + 0x50U);
            c.V0 = 1U;
            if (c.V1 == c.V0) {
                c.A0 = 0x68DU;
                c.RA = 0x801B5968U;
                PlaySfxPositional_nz0(c, m);
            }
            // A nonzero byte at +0x48 sets bit 0x4 of the shared word at 0x80181010. The step then
            // moves to 3 whenever that bit is set, whether this entity set it now or it was
            // already set, and nothing here clears it.
            c.V0 = memory.ReadU8(c.S1 + 0x48U);
            if (c.V0 != 0U) {
                c.V0 = 0x80180000U;
                c.V0 = memory.ReadU32(c.V0 + 0x1010U);
                c.V0 |= 0x4U;
                c.At = 0x80180000U;
                memory.WriteU32(c.At + 0x1010U, (uint)(c.V0 >> 0));
            }
            c.V0 = 0x80180000U;
            c.V0 = memory.ReadU32(c.V0 + 0x1010U);
            c.V0 &= 0x4U;
            if (c.V0 != 0U) {
                goto L28;
            } else {
                goto L38;
            }
        // Step 3. S0 = 1 is kept for the +0x50 test in sub-stage 2. Sub-stage 0 sets up, then
        // falls into the sub-stage 1 body in the same frame.
        L4:
            c.V1 = memory.ReadU16(c.S1 + 0x2EU);
            c.S0 = 1U;
            if (c.V1 == c.S0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
                if (c.V0 != 0U) {
                    if (c.V1 != 0U) {
                        goto L38;
                    }
                } else {
                    c.V0 = 2U;
                    if (c.V1 != c.V0) {
                        goto L38;
                    } else {
                        goto L5;
                    }
                }
                // Bit 0 of the GetSideToPlayer_nz0 result is inverted into +0x14, which later
                // decides the X direction of spawned children.
                c.RA = 0x801B59F4U;
                GetSideToPlayer_nz0(c, m);
                c.V0 &= 0x1U;
                c.V0 ^= 0x1U;
                memory.WriteU16(c.S1 + 0x14U, (ushort)(c.V0 >> 0));
                // The target is the record at 0x800733D8: its X at +0x2 (0x800733DA), and its Y at
                // +0x6 (0x800733DE) less 0x20. ratan2 gets dy in A0 and dx in A1, and the angle it
                // returns is kept at +0x8C for the whole approach.
                c.V0 = 0x80070000U;
                c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x33DEU);
                c.S3 = 0x80070000U;
                c.S3 = (uint)(short)memory.ReadU16(c.S3 + 0x33DAU);
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x6U);
                c.A1 = (uint)(short)memory.ReadU16(c.S1 + 0x2U);
                c.S4 = c.V0 - 0x20U;
                c.A0 = c.S4 - c.A0;
                c.A1 = c.S3 - c.A1;
                c.RA = 0x801B5A28U;
                SoTN_main.ratan2(c, m);
                c.V1 = memory.ReadU8(c.S1 + 0x86U);
                memory.WriteU16(c.S1 + 0x8CU, (ushort)(c.V0 >> 0));
                // Speed +0x88 starts at 0 and the counter +0x80 at 0x60, or at 0x30 when +0x86 is
                // set. Since sub-stage 0 also decrements it, the approach lasts 96 or 48 frames.
                c.V0 = 0x60U;
                memory.WriteU32(c.S1 + 0x88U, 0U);
                if (c.V1 == 0U) {
                    memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
                } else {
                    memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
                    c.V0 = 0x30U;
                    memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
                }
                c.V0 = memory.ReadU16(c.S1 + 0x2EU);
                c.V0 += 1U;
                memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V0 >> 0));
            }
            // The speed cap is 0x20000, or 0x40000 with +0x86 set. Speed grows by 0xA00 per frame
            // and is clamped by a signed compare. From 0 it takes 52 frames to reach 0x20000,
            // because 52 times 0xA00 is 0x20800, the first value not below the cap.
            c.V0 = memory.ReadU8(c.S1 + 0x86U);
            if (c.V0 == 0U) {
                c.V1 = 0x20000U;
            } else {
                c.V1 = 0x20000U;
                c.V1 = 0x40000U;
            }
            c.V0 = memory.ReadU32(c.S1 + 0x88U);
            c.V0 += 0xA00U;
            memory.WriteU32(c.S1 + 0x88U, (uint)(c.V0 >> 0));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1U : 0U);
            if (c.V0 == 0U) {
                memory.WriteU32(c.S1 + 0x88U, (uint)(c.V1 >> 0));
            }
            // Velocity is speed times rcos or rsin of the angle, shifted right by 12, so a trig
            // result of 0x1000 counts as 1.0. For example, speed 0x20000 with a cosine of 0x1000
            // puts 0x20000 into +0x8.
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x8CU);
            c.S5 = memory.ReadU32(c.S1 + 0x88U);
            c.RA = 0x801B5A9CU;
            SoTN_main.rcos(c, m);
            approachCos = (long)(int)c.S5 * (long)(int)c.V0;
            c.LO = (uint)approachCos;
            c.HI = (uint)(approachCos >> 32);
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x8CU);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            memory.WriteU32(c.S1 + 0x8U, (uint)(c.V0 >> 0));
            c.RA = 0x801B5AB4U;
            SoTN_main.rsin(c, m);
            approachSin = (long)(int)c.S5 * (long)(int)c.V0;
            c.LO = (uint)approachSin;
            c.HI = (uint)(approachSin >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
            c.RA = 0x801B5AC8U;
            MoveEntity_nz0(c, m);
            c.A0 = 0x80180000U;
            c.A0 += 0x1250U;
            c.A1 = c.S1;
            c.RA = 0x801B5AD8U;
            AnimateEntity_nz0(c, m);
            c.V1 = memory.ReadU32(c.S1 + 0x50U);
            c.V0 = 1U;
            if (c.V1 == c.V0) {
                c.A0 = 0x68DU;
                c.RA = 0x801B5AF0U;
                PlaySfxPositional_nz0(c, m);
            }
            // Facing is refreshed every frame, then the 16-bit counter at +0x80 is decremented.
            // Only its low 16 bits are tested after the shift, and reaching 0 advances the
            // sub-stage through L34.
            c.RA = 0x801B5AF8U;
            GetSideToPlayer_nz0(c, m);
            c.V0 &= 0x1U;
            c.V1 = memory.ReadU16(c.S1 + 0x80U);
            c.V0 ^= 0x1U;
            memory.WriteU16(c.S1 + 0x14U, (ushort)(c.V0 >> 0));
            c.V1 -= 0x1U;
            memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V1 >> 0));
            c.V1 <<= 16;
            if (c.V1 != 0U) {
                goto L38;
            } else {
                goto L34;
            }
        // Sub-stage 2 keeps moving while each velocity loses 1/32 of itself per frame. Adding 31
        // before the shift rounds negative values toward zero, so 0x20000 becomes 0x1F000 and
        // -0x20000 becomes -0x1F000.
        L5:
            c.RA = 0x801B5B2CU;
            MoveEntity_nz0(c, m);
            c.V1 = memory.ReadU32(c.S1 + 0x8U);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 31U;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A0 = memory.ReadU32(c.S1 + 0xCU);
            c.V0 = c.V1 - c.V0;
            memory.WriteU32(c.S1 + 0x8U, (uint)(c.V0 >> 0));
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 31U;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.A0 - c.V0;
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
            c.A0 = 0x80180000U;
            c.A0 += 0x1264U;
            c.A1 = c.S1;
            c.RA = 0x801B5B78U;
            // When the animation with table 0x80181264 returns 0, step 4 begins. The sound test
            // below still runs this frame, comparing +0x50 with S0, which still holds 1 from the
            // dispatch.
            AnimateEntity_nz0(c, m);
            if (c.V0 == 0U) {
                c.A0 = 4U;
                c.RA = 0x801B5B88U;
                SetStep_nz0(c, m);
            }
            c.V0 = memory.ReadU32(c.S1 + 0x50U);
            if (c.V0 != c.S0) {
                goto L38;
            } else {
                goto L9;
            }
        // Step 4 follows step 3's pattern with a different target. X is 0x60 to one side of the
        // record at 0x800733D8, chosen by bit 0 of GetSideToPlayer_nz0, and Y is that record's
        // +0x6 less 0x80.
        L6:
            c.V1 = memory.ReadU16(c.S1 + 0x2EU);
            c.V0 = 1U;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
                if (c.V0 != 0U) {
                    if (c.V1 != 0U) {
                        goto L38;
                    }
                } else {
                    c.V0 = 2U;
                    if (c.V1 != c.V0) {
                        goto L38;
                    } else {
                        goto L8;
                    }
                }
                c.RA = 0x801B5BE4U;
                GetSideToPlayer_nz0(c, m);
                c.S2 = 0x80070000U;
                c.S2 += 0x33D8U;
                c.V0 &= 0x1U;
                c.V0 ^= 0x1U;
                memory.WriteU16(c.S1 + 0x14U, (ushort)(c.V0 >> 0));
                c.S3 = 0x80070000U;
                c.S3 = (uint)(short)memory.ReadU16(c.S3 + 0x33DAU);
                c.RA = 0x801B5C08U;
                GetSideToPlayer_nz0(c, m);
                c.V0 &= 0x1U;
                if (c.V0 != 0U) {
                    c.S3 += 0x60U;
                } else {
                    c.S3 -= 0x60U;
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 0x6U);
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x6U);
                c.A1 = (uint)(short)memory.ReadU16(c.S1 + 0x2U);
                c.S4 = c.V0 - 0x80U;
                c.A0 = c.S4 - c.A0;
                c.A1 = c.S3 - c.A1;
                c.RA = 0x801B5C3CU;
                SoTN_main.ratan2(c, m);
                c.V1 = memory.ReadU8(c.S1 + 0x86U);
                memory.WriteU16(c.S1 + 0x8CU, (ushort)(c.V0 >> 0));
                // The counter is 0x50, or 0x28 with +0x86 set. Speed and its cap work as in step
                // 3.
                c.V0 = 0x50U;
                memory.WriteU32(c.S1 + 0x88U, 0U);
                if (c.V1 == 0U) {
                    memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
                } else {
                    memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
                    c.V0 = 0x28U;
                    memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
                }
                c.V0 = memory.ReadU16(c.S1 + 0x2EU);
                c.V0 += 1U;
                memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V0 >> 0));
            }
            c.V0 = memory.ReadU8(c.S1 + 0x86U);
            if (c.V0 == 0U) {
                c.V1 = 0x20000U;
            } else {
                c.V1 = 0x20000U;
                c.V1 = 0x40000U;
            }
            c.V0 = memory.ReadU32(c.S1 + 0x88U);
            c.V0 += 0xA00U;
            memory.WriteU32(c.S1 + 0x88U, (uint)(c.V0 >> 0));
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1U : 0U);
            if (c.V0 == 0U) {
                memory.WriteU32(c.S1 + 0x88U, (uint)(c.V1 >> 0));
            }
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x8CU);
            c.S5 = memory.ReadU32(c.S1 + 0x88U);
            c.RA = 0x801B5CB0U;
            SoTN_main.rcos(c, m);
            swoopCos = (long)(int)c.S5 * (long)(int)c.V0;
            c.LO = (uint)swoopCos;
            c.HI = (uint)(swoopCos >> 32);
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x8CU);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            memory.WriteU32(c.S1 + 0x8U, (uint)(c.V0 >> 0));
            c.RA = 0x801B5CC8U;
            SoTN_main.rsin(c, m);
            swoopSin = (long)(int)c.S5 * (long)(int)c.V0;
            c.LO = (uint)swoopSin;
            c.HI = (uint)(swoopSin >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
            c.RA = 0x801B5CDCU;
            MoveEntity_nz0(c, m);
            c.A0 = 0x80180000U;
            c.A0 += 0x1298U;
            c.A1 = c.S1;
            c.RA = 0x801B5CECU;
            AnimateEntity_nz0(c, m);
            c.V1 = memory.ReadU32(c.S1 + 0x50U);
            c.V0 = 1U;
            if (c.V1 == c.V0) {
                c.A0 = 0x68DU;
                c.RA = 0x801B5D04U;
                PlaySfxPositional_nz0(c, m);
            }
            // A child spawns when the signed counter ANDed with 0xF (0x7 with +0x86) is 0, tested
            // before the decrement. From 0x50 that gives spawns at 0x50, 0x40, 0x30, 0x20 and
            // 0x10, five in all. From 0x28 with mask 7 the spawns fall at 0x28, 0x20, 0x18, 0x10
            // and 0x08, also five.
            c.V0 = memory.ReadU8(c.S1 + 0x86U);
            if (c.V0 == 0U) {
                c.V1 = 0xFU;
            } else {
                c.V1 = 0xFU;
                c.V1 = 0x7U;
            }
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x80U);
            c.V0 &= c.V1;
            if (c.V0 == 0U) {
                // AllocEntity_nz0 receives a start bound of 0x8007A958 and an end bound 0x1780
                // above it. A zero result skips the spawn for this frame.
                c.A0 = 0x80080000U;
                c.A0 -= 0x56A8U;
                c.A1 = c.A0 + 0x1780U;
                c.RA = 0x801B5D3CU;
                AllocEntity_nz0(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0U) {
                    c.A0 = 0x45U;
                } else {
                    c.A0 = 0x45U;
                    c.A1 = c.S1;
                    c.A2 = c.S2;
                    c.RA = 0x801B5D54U;
                    // The routine at 0x801BBBC0 is called with 0x45, the parent and the new
                    // entity. The child's +0x6 is then lowered by 2, and its +0x2 moves 12 one way
                    // with +0x1E set to 0x220 or 12 the other way with 0x5E0, depending on +0x14.
                    // Its +0x24 becomes the parent's +0x24 plus 1.
                    Dispatcher.Call(c, m, 0x801BBBC0U);
                    c.A0 = 0x652U;
                    c.RA = 0x801B5D5CU;
                    PlaySfxPositional_nz0(c, m);
                    c.V0 = memory.ReadU16(c.S2 + 0x6U);
                    c.V0 -= 0x2U;
                    memory.WriteU16(c.S2 + 0x6U, (ushort)(c.V0 >> 0));
                    c.V0 = memory.ReadU16(c.S1 + 0x14U);
                    if (c.V0 == 0U) {
                        c.V1 = 0x220U;
                    } else {
                        c.V1 = 0x220U;
                        c.V0 = memory.ReadU16(c.S2 + 0x2U);
                        memory.WriteU16(c.S2 + 0x1EU, (ushort)(c.V1 >> 0));
                        c.V0 += 0xCU;
                        goto L7;
                    }
                    c.V0 = memory.ReadU16(c.S2 + 0x2U);
                    c.V1 = 0x5E0U;
                    memory.WriteU16(c.S2 + 0x1EU, (ushort)(c.V1 >> 0));
                    c.V0 -= 0xCU;
                L7:
                    memory.WriteU16(c.S2 + 0x2U, (ushort)(c.V0 >> 0));
                    c.V0 = memory.ReadU16(c.S1 + 0x24U);
                    c.V0 += 0x1U;
                    memory.WriteU16(c.S2 + 0x24U, (ushort)(c.V0 >> 0));
                }
            }
            c.V0 = memory.ReadU16(c.S1 + 0x80U);
            c.V0 -= 0x1U;
            memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
            c.V0 <<= 16;
            if (c.V0 != 0U) {
                goto L38;
            } else {
                goto L34;
            }
        // Sub-stage 2 decays velocity as step 3 does. When the animation ends the step becomes 5,
        // or 8 when +0x86 is set, because the second SetStep_nz0 call overrides the first.
        L8:
            c.RA = 0x801B5DDCU;
            MoveEntity_nz0(c, m);
            c.V1 = memory.ReadU32(c.S1 + 0x8U);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 31U;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A0 = memory.ReadU32(c.S1 + 0xCU);
            c.V0 = c.V1 - c.V0;
            memory.WriteU32(c.S1 + 0x8U, (uint)(c.V0 >> 0));
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0;
                c.V0 = c.A0 + 31U;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.A0 - c.V0;
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
            c.A0 = 0x80180000U;
            c.A0 += 0x1264U;
            c.A1 = c.S1;
            c.RA = 0x801B5E28U;
            AnimateEntity_nz0(c, m);
            if (c.V0 == 0U) {
                c.A0 = 5U;
                c.RA = 0x801B5E38U;
                SetStep_nz0(c, m);
                c.V0 = memory.ReadU8(c.S1 + 0x86U);
                if (c.V0 != 0U) {
                    c.A0 = 8U;
                    c.RA = 0x801B5E50U;
                    SetStep_nz0(c, m);
                }
            }
            c.V1 = memory.ReadU32(c.S1 + 0x50U);
            c.V0 = 1U;
            if (c.V1 != c.V0) {
                goto L38;
            }
        // L9 is also reached from step 3 when +0x50 equals S0, which is 1 there.
        L9:
            c.A0 = 0x68DU;
            c.RA = 0x801B5E68U;
            PlaySfxPositional_nz0(c, m);
            goto L38;
        // Step 5 is entered with V0 = 1 and A0 = 3. Sub-stage 1 takes the common body, 0 goes to
        // L11, 2 to L12 and 3 to L13.
        L10:
            c.V1 = memory.ReadU16(c.S1 + 0x2EU);
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
                if (c.V0 != 0U) {
                    if (c.V1 == 0U) {
                        c.V0 = 9U;
                        goto L11;
                    } else {
                        c.V0 = 9U;
                        goto L38;
                    }
                }
                c.V0 = 2U;
                if (c.V1 == c.V0) {
                    goto L12;
                }
                if (c.V1 != c.A0) {
                    goto L38;
                } else {
                    goto L13;
                }
            // Sub-stage 0 stores 9 at +0x56, the index L38 uses for its table lookup. It then
            // clears both velocities and falls into the sub-stage 1 body.
            L11:
                c.V1 = memory.ReadU16(c.S1 + 0x2EU);
                memory.WriteU16(c.S1 + 0x56U, (ushort)(c.V0 >> 0));
                memory.WriteU32(c.S1 + 0x8U, 0U);
                memory.WriteU32(c.S1 + 0xCU, 0U);
                c.V1 += 0x1U;
                memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V1 >> 0));
            }
            // Sub-stage 1 is a fall: after each move, +0xC grows by 0x1800. The sub-stage advances
            // once the signed difference between the Y at 0x800733DE and this Y is below 0x30.
            // Being below the target gives a negative difference, so that case also advances.
            c.RA = 0x801B5ED4U;
            MoveEntity_nz0(c, m);
            c.V0 = memory.ReadU32(c.S1 + 0xCU);
            c.V0 += 0x1800U;
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
            c.V1 = 0x80070000U;
            c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x33DEU);
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x6U);
            c.S4 = c.V1 - c.V0;
            c.V0 = (uint)((int)c.S4 < 0x30 ? 1U : 0U);
            if (c.V0 != 0U) {
                goto L34;
            } else {
                goto L38;
            }
        // Sub-stage 2 moves, adds 0x1800 to +0xC, then calls the function whose address is stored
        // at 0x8003C7BC. It passes X in A0, Y+0x1C in A1, the stack buffer SP+0x10 in A2 and 0 in
        // A3. If bit 0 of the word at SP+0x10 is set, the halfword at SP+0x28 is added to Y and
        // the sub-stage advances; otherwise the fall goes on next frame.
        L12:
            c.RA = 0x801B5F14U;
            MoveEntity_nz0(c, m);
            c.A2 = c.SP + 0x10U;
            c.A3 = 0U;
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x2U);
            c.V0 = memory.ReadU32(c.S1 + 0xCU);
            c.A1 = (uint)(short)memory.ReadU16(c.S1 + 0x6U);
            c.V0 += 0x1800U;
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
            c.V0 = 0x80040000U;
            c.V0 = memory.ReadU32(c.V0 - 0x3844U);
            c.A1 += 0x1CU;
            c.RA = 0x801B5F44U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 0x10U);
            c.V0 &= 0x1U;
            if (c.V0 == 0U) {
                goto L38;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x6U);
            c.V1 = memory.ReadU16(c.S1 + 0x2EU);
            c.A0 = memory.ReadU16(c.SP + 0x28U);
            c.V1 += 0x1U;
            c.V0 += c.A0;
            memory.WriteU16(c.S1 + 0x6U, (ushort)(c.V0 >> 0));
            memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V1 >> 0));
            goto L38;
        // Sub-stage 3 waits for the animation with table 0x801812C0 to finish, then sets step 6.
        L13:
            c.A0 = 0x80180000U;
            c.A0 += 0x12C0U;
            c.A1 = c.S1;
            c.RA = 0x801B5F88U;
            AnimateEntity_nz0(c, m);
            if (c.V0 != 0U) {
                goto L38;
            }
            c.A0 = 6U;
            c.RA = 0x801B5F98U;
            SetStep_nz0(c, m);
            goto L38;
        }
        // Step 6. Sub-stage 0 only refreshes facing and advances, then shares the sub-stage 1
        // body. That body waits for the animation with table 0x801812CC, then loads counter +0x80
        // with 0x40 (0x80 with +0x86) and advances.
        c.V1 = memory.ReadU16(c.S1 + 0x2EU);
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
            if (c.V0 != 0U) {
                if (c.V1 != 0U) {
                    goto L38;
                }
            } else {
                c.V0 = 2U;
                if (c.V1 != c.V0) {
                    goto L38;
                } else {
                    goto L14;
                }
            }
            c.RA = 0x801B5FE4U;
            GetSideToPlayer_nz0(c, m);
            c.V0 &= 0x1U;
            c.V1 = memory.ReadU16(c.S1 + 0x2EU);
            c.V0 ^= 0x1U;
            memory.WriteU16(c.S1 + 0x14U, (ushort)(c.V0 >> 0));
            c.V1 += 0x1U;
            memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V1 >> 0));
        }
        c.A0 = 0x80180000U;
        c.A0 += 0x12CCU;
        c.A1 = c.S1;
        c.RA = 0x801B600CU;
        AnimateEntity_nz0(c, m);
        if (c.V0 != 0U) {
            c.V0 = 0x40U;
            goto L38;
        }
        c.V0 = 0x40U;
        c.V1 = memory.ReadU8(c.S1 + 0x86U);
        if (c.V1 == 0U) {
            memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
            goto L34;
        }
        memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
        c.V0 = 0x80U;
        memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
        goto L34;
    // Sub-stage 2 spawns on each counter value whose low 4 bits are 0, so four children come from
    // 0x40 and eight from 0x80. Without +0x86 the routine gets 0x45 and sound 0x652 plays; with
    // it, 0x46 and 0x655.
    L14:
        c.V0 = memory.ReadU16(c.S1 + 0x80U);
        c.V0 &= 0xFU;
        if (c.V0 == 0U) {
            c.A0 = 0x80080000U;
            c.A0 -= 0x56A8U;
            c.A1 = c.A0 + 0x1780U;
            c.RA = 0x801B6054U;
            AllocEntity_nz0(c, m);
            c.S2 = c.V0;
            if (c.S2 != 0U) {
                c.V0 = memory.ReadU8(c.S1 + 0x86U);
                if (c.V0 != 0U) {
                    c.A1 = c.S1;
                } else {
                    c.A1 = c.S1;
                    c.A0 = 0x45U;
                    c.A2 = c.S2;
                    c.RA = 0x801B607CU;
                    Dispatcher.Call(c, m, 0x801BBBC0U);
                    c.A0 = 0x652U;
                    goto L15;
                }
                c.A0 = 0x46U;
                c.A2 = c.S2;
                c.RA = 0x801B6090U;
                Dispatcher.Call(c, m, 0x801BBBC0U);
                c.A0 = 0x655U;
            L15:
                c.RA = 0x801B609CU;
                PlaySfxPositional_nz0(c, m);
                // The child's +0x6 drops by 6. When +0x14 is nonzero, its +0x1E is 0 and its X
                // grows by 16. Otherwise +0x1E is 0x800 and its X shrinks by 16.
                c.V0 = memory.ReadU16(c.S2 + 0x6U);
                c.V0 -= 0x6U;
                memory.WriteU16(c.S2 + 0x6U, (ushort)(c.V0 >> 0));
                c.V0 = memory.ReadU16(c.S1 + 0x14U);
                if (c.V0 == 0U) {
                    c.V1 = 0x800U;
                } else {
                    c.V1 = 0x800U;
                    c.V0 = memory.ReadU16(c.S2 + 0x2U);
                    memory.WriteU16(c.S2 + 0x1EU, (ushort)(0U >> 0));
                    c.V0 += 0x10U;
                    goto L16;
                }
                c.V0 = memory.ReadU16(c.S2 + 0x2U);
                memory.WriteU16(c.S2 + 0x1EU, (ushort)(c.V1 >> 0));
                c.V0 -= 0x10U;
            L16:
                memory.WriteU16(c.S2 + 0x2U, (ushort)(c.V0 >> 0));
                c.V0 = memory.ReadU16(c.S1 + 0x24U);
                c.V0 += 0x1U;
                memory.WriteU16(c.S2 + 0x24U, (ushort)(c.V0 >> 0));
            }
        }
        // When the counter reaches 0, the entity returns to step 3 through L28.
        c.V0 = memory.ReadU16(c.S1 + 0x80U);
        c.V0 -= 0x1U;
        memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
        c.V0 <<= 16;
        if (c.V0 != 0U) {
            goto L38;
        }
        goto L28;
    // Step 8. Sub-stage 0 waits for the animation with table 0x801812DC. Sub-stage 1 spawns, sets
    // a diagonal velocity and the counter, then falls into sub-stage 2 at L20.
    L17:
        c.V1 = memory.ReadU16(c.S1 + 0x2EU);
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
            if (c.V0 != 0U) {
                if (c.V1 != 0U) {
                    goto L38;
                }
            } else {
                c.V0 = 2U;
                if (c.V1 != c.V0) {
                    goto L38;
                } else {
                    goto L20;
                }
            }
            c.A0 = 0x80180000U;
            c.A0 += 0x12DCU;
            c.A1 = c.S1;
            c.RA = 0x801B615CU;
            AnimateEntity_nz0(c, m);
            if (c.V0 != 0U) {
                goto L38;
            }
            goto L34;
        }
        // AllocEntity_nz0 is called twice with the same bounds. The spawn goes ahead only if the
        // first result is nonzero, and the child used is the second result, S2; a zero second
        // result also skips it.
        c.S0 = 0x80080000U;
        c.S0 -= 0x56A8U;
        c.A0 = c.S0;
        c.S2 = c.S0 + 0x1780U;
        c.A1 = c.S2;
        c.RA = 0x801B6184U;
        AllocEntity_nz0(c, m);
        if (c.V0 == 0U) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            c.A1 = c.S2;
            c.RA = 0x801B6194U;
            AllocEntity_nz0(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0U) {
                c.A0 = 0x46U;
            } else {
                c.A0 = 0x46U;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 0x801B61ACU;
                Dispatcher.Call(c, m, 0x801BBBC0U);
                c.A0 = 0x655U;
                c.RA = 0x801B61B4U;
                PlaySfxPositional_nz0(c, m);
                c.V0 = memory.ReadU16(c.S2 + 0x6U);
                c.V0 -= 0x2U;
                memory.WriteU16(c.S2 + 0x6U, (ushort)(c.V0 >> 0));
                c.V0 = memory.ReadU16(c.S1 + 0x14U);
                if (c.V0 == 0U) {
                    c.V1 = 0x220U;
                } else {
                    c.V1 = 0x220U;
                    c.V0 = memory.ReadU16(c.S2 + 0x2U);
                    memory.WriteU16(c.S2 + 0x1EU, (ushort)(c.V1 >> 0));
                    c.V0 += 0xCU;
                    goto L18;
                }
                c.V0 = memory.ReadU16(c.S2 + 0x2U);
                c.V1 = 0x5E0U;
                memory.WriteU16(c.S2 + 0x1EU, (ushort)(c.V1 >> 0));
                c.V0 -= 0xCU;
            L18:
                memory.WriteU16(c.S2 + 0x2U, (ushort)(c.V0 >> 0));
                c.V0 = memory.ReadU16(c.S1 + 0x24U);
                c.V0 += 0x1U;
                memory.WriteU16(c.S2 + 0x24U, (ushort)(c.V0 >> 0));
            }
        }
        // +0xC is always set to -0x20000. +0x8 is -0x20000 when +0x14 is nonzero and +0x20000 when
        // it is zero. The counter gets 0x20, so sub-stage 2 lasts 32 frames, counting this one.
        c.V0 = memory.ReadU16(c.S1 + 0x14U);
        c.V1 = 0xFFFE0000U;
        if (c.V0 == 0U) {
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V1 >> 0));
        } else {
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V1 >> 0));
            memory.WriteU32(c.S1 + 0x8U, (uint)(c.V1 >> 0));
            goto L19;
        }
        c.V0 = 0x20000U;
        memory.WriteU32(c.S1 + 0x8U, (uint)(c.V0 >> 0));
    L19:
        c.V0 = memory.ReadU16(c.S1 + 0x2EU);
        c.V1 = 0x20U;
        memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V1 >> 0));
        c.V0 += 0x1U;
        memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V0 >> 0));
    // Each frame the velocities lose 1/16 of themselves. Adding 15 rounds negatives toward zero,
    // so -0x20000 becomes -0x1E000. When the counter hits 0 the step becomes 5.
    L20:
        c.RA = 0x801B6244U;
        MoveEntity_nz0(c, m);
        c.V1 = memory.ReadU32(c.S1 + 0x8U);
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 15U;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.A0 = memory.ReadU32(c.S1 + 0xCU);
        c.V0 = c.V1 - c.V0;
        memory.WriteU32(c.S1 + 0x8U, (uint)(c.V0 >> 0));
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.V0 = c.A0 + 15U;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = memory.ReadU16(c.S1 + 0x80U);
        c.V0 = c.A0 - c.V0;
        memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
        c.V1 -= 0x1U;
        memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V1 >> 0));
        c.V1 <<= 16;
        if (c.V1 != 0U) {
            goto L38;
        }
        c.A0 = 5U;
        c.RA = 0x801B62A0U;
        SetStep_nz0(c, m);
        goto L38;
    // Step 9. A sub-stage below 5 indexes a table of 4-byte words at 0x801B0628, and each word
    // read is matched against the handlers L22, L24, L25, L26 and L27. Sub-stages 5 and above run
    // only the tail.
    L21:
        c.V1 = memory.ReadU16(c.S1 + 0x2EU);
        c.V0 = (uint)(c.V1 < 5 ? 1U : 0U);
        if (c.V0 == 0U) {
            c.V0 = c.V1 << 2;
            goto L38;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000U;
        c.At += c.V0;
        c.V0 = memory.ReadU32(c.At + 0x628U);
        uint jumpTarget = c.V0;
        if (jumpTarget <= 0x801B6308U) {
            if (jumpTarget == 0x801B62D4U) {
                goto L22;
            }
            if (jumpTarget == 0x801B6308U) {
                goto L24;
            }
        } else {
            if (jumpTarget == 0x801B6414U) {
                goto L25;
            }
            if (jumpTarget == 0x801B64A4U) {
                goto L26;
            }
            if (jumpTarget == 0x801B656CU) {
                goto L27;
            }
        }
        // A table value that matches none of the handlers is passed to Dispatcher.Call as an
        // address. This method then returns at once, skipping L38 and L39.
        Dispatcher.Call(c, m, c.V0);
        return;
    // Sets +0x14 to 1 if the X at S1-0x5DE (+0x2 of the record at S1-0x5E0) is greater than this
    // X, otherwise 0. It then zeroes the speed, advances the sub-stage and falls into L24.
    L22:
        c.V1 = (uint)(short)memory.ReadU16(c.S1 - 0x05DEU);
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x2U);
        c.S3 = c.V1 - c.V0;
        if ((int)c.S3 <= 0) {
            c.V0 = 1U;
        } else {
            c.V0 = 1U;
            memory.WriteU16(c.S1 + 0x14U, (ushort)(c.V0 >> 0));
            goto L23;
        }
        memory.WriteU16(c.S1 + 0x14U, 0);
    L23:
        c.V0 = memory.ReadU16(c.S1 + 0x2EU);
        memory.WriteU32(c.S1 + 0x88U, 0U);
        c.V0 += 0x1U;
        memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V0 >> 0));
    // L24 homes on the record at S1-0x5E0. dx runs to its X, and dy to its Y less 0x1C. The angle
    // comes from ratan2 and the speed grows by 0x8000 each frame.
    L24:
        c.V1 = (uint)(short)memory.ReadU16(c.S1 - 0x05DEU);
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x2U);
        c.S2 = c.S1 - 0x5E0U;
        c.S3 = c.V1 - c.V0;
        c.A1 = c.S3;
        c.V0 = (uint)(short)memory.ReadU16(c.S1 - 0x05DAU);
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x6U);
        c.V0 -= 0x1CU;
        c.S4 = c.V0 - c.V1;
        c.A0 = c.S4;
        c.RA = 0x801B6334U;
        SoTN_main.ratan2(c, m);
        // A1 becomes 0x37FFF, so any speed above it is reset to 0x38000. From 0 the speed climbs
        // 0x8000, 0x10000 and so on, reaching 0x38000 on the seventh frame, where it then stays.
        c.A1 = 0x30000U;
        c.A1 |= 0x7FFFU;
        c.A0 = 0x8000U;
        c.V1 = memory.ReadU32(c.S1 + 0x88U);
        c.S0 = c.V0;
        c.V1 += c.A0;
        c.A1 = (uint)((int)c.A1 < (int)c.V1 ? 1U : 0U);
        if (c.A1 == 0U) {
            memory.WriteU32(c.S1 + 0x88U, (uint)(c.V1 >> 0));
        } else {
            memory.WriteU32(c.S1 + 0x88U, (uint)(c.V1 >> 0));
            c.V0 = 0x30000U;
            c.V0 |= 0x8000U;
            memory.WriteU32(c.S1 + 0x88U, (uint)(c.V0 >> 0));
        }
        // The angle from ratan2 is sign-extended from 16 bits before rcos and rsin use it.
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S5 = memory.ReadU32(c.S1 + 0x88U);
        c.A0 = c.S0;
        c.RA = 0x801B6378U;
        SoTN_main.rcos(c, m);
        long chaseCos = (long)(int)c.S5 * (long)(int)c.V0;
        c.LO = (uint)chaseCos;
        c.HI = (uint)(chaseCos >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        memory.WriteU32(c.S1 + 0x8U, (uint)(c.V0 >> 0));
        c.RA = 0x801B6390U;
        SoTN_main.rsin(c, m);
        long chaseSin = (long)(int)c.S5 * (long)(int)c.V0;
        c.LO = (uint)chaseSin;
        c.HI = (uint)(chaseSin >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
        c.RA = 0x801B63A4U;
        MoveEntity_nz0(c, m);
        // Arrival needs both |dx| < 8 and |dy| < 8, as with dx = -5 and dy = 7. Then +0x9D becomes
        // 1, the velocities stop and the sub-stage advances.
        if ((int)c.S3 >= 0) {
            c.V0 = c.S3;
        } else {
            c.V0 = c.S3;
            c.V0 = 0U - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < 0x8 ? 1U : 0U);
        if (c.V0 != 0U) {
            if ((int)c.S4 >= 0) {
                c.V0 = c.S4;
            } else {
                c.V0 = c.S4;
                c.V0 = 0U - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 0x8 ? 1U : 0U);
            if (c.V0 == 0U) {
                c.V0 = 1U;
            } else {
                c.V0 = 1U;
                c.V1 = memory.ReadU16(c.S1 + 0x2EU);
                memory.WriteU8(c.S1 + 0x9DU, (byte)(c.V0 >> 0));
                memory.WriteU32(c.S1 + 0x8U, 0U);
                memory.WriteU32(c.S1 + 0xCU, 0U);
                c.V1 += 0x1U;
                memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V1 >> 0));
                goto L38;
            }
        }
        // If the chase is not over and byte +0x9C of the record at S1-0x5E0 is 0, +0x9D is cleared
        // and step 4 is set. While that byte is nonzero, the chase continues.
        c.V0 = memory.ReadU8(c.S2 + 0x9CU);
        if (c.V0 != 0U) {
            goto L38;
        }
        memory.WriteU8(c.S1 + 0x9DU, 0);
        c.A0 = 4U;
        c.RA = 0x801B640CU;
        SetStep_nz0(c, m);
        goto L38;
    // L25 climbs: after animating and moving, +0xC drops by 0xA00 each frame, down to a floor of
    // -0x20000.
    L25:
        c.A0 = 0x80180000U;
        c.A0 += 0x12ACU;
        c.A1 = c.S1;
        c.RA = 0x801B6424U;
        AnimateEntity_nz0(c, m);
        c.V1 = memory.ReadU32(c.S1 + 0x50U);
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.A0 = 0x68DU;
            c.RA = 0x801B643CU;
            PlaySfxPositional_nz0(c, m);
        }
        c.RA = 0x801B6444U;
        MoveEntity_nz0(c, m);
        c.V0 = memory.ReadU32(c.S1 + 0xCU);
        c.V1 = 0xFFFE0000U;
        c.V0 -= 0xA00U;
        memory.WriteU32(c.S1 + 0xCU, (uint)(c.V0 >> 0));
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1U : 0U);
        if (c.V0 != 0U) {
            memory.WriteU32(c.S1 + 0xCU, (uint)(c.V1 >> 0));
        }
        // +0x9D is set, and the record at S1-0x5E0 is placed at this X and this Y plus 0x1C, so it
        // moves along with this entity.
        c.V1 = memory.ReadU16(c.S1 + 0x2U);
        c.V0 = 1U;
        memory.WriteU8(c.S1 + 0x9DU, (byte)(c.V0 >> 0));
        c.V0 = memory.ReadU16(c.S1 + 0x6U);
        memory.WriteU16(c.S1 - 0x05DEU, (ushort)(c.V1 >> 0));
        c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x6U);
        c.V0 += 0x1CU;
        // Once the signed Y is below 0x10, the velocities stop, the counter gets 0x60 and the
        // sub-stage advances through L35, with V0 holding the old sub-stage.
        c.V1 = (uint)((int)c.V1 < 0x10 ? 1U : 0U);
        if (c.V1 == 0U) {
            memory.WriteU16(c.S1 - 0x05DAU, (ushort)(c.V0 >> 0));
            goto L38;
        } else {
            memory.WriteU16(c.S1 - 0x05DAU, (ushort)(c.V0 >> 0));
            c.V0 = memory.ReadU16(c.S1 + 0x2EU);
            c.V1 = 0x60U;
            memory.WriteU32(c.S1 + 0x8U, 0U);
            memory.WriteU32(c.S1 + 0xCU, 0U);
            memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V1 >> 0));
            goto L35;
        }
    // L26 drifts sideways. +0x8 moves by 0xA00 per frame, down when bit 0 of GetSideToPlayer_nz0
    // is set and up otherwise, then is clamped to the range -0x20000 to 0x20000 with signed
    // compares.
    L26:
        c.A0 = 0x80180000U;
        c.A0 += 0x12ACU;
        c.A1 = c.S1;
        c.RA = 0x801B64B4U;
        AnimateEntity_nz0(c, m);
        c.V1 = memory.ReadU32(c.S1 + 0x50U);
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.A0 = 0x68DU;
            c.RA = 0x801B64CCU;
            PlaySfxPositional_nz0(c, m);
        }
        c.RA = 0x801B64D4U;
        GetSideToPlayer_nz0(c, m);
        c.V0 &= 0x1U;
        if (c.V0 != 0U) {
            c.V0 = memory.ReadU32(c.S1 + 0x8U);
            c.V0 -= 0xA00U;
        } else {
            c.V0 = memory.ReadU32(c.S1 + 0x8U);
            c.V0 += 0xA00U;
        }
        memory.WriteU32(c.S1 + 0x8U, (uint)(c.V0 >> 0));
        c.V0 = memory.ReadU32(c.S1 + 0x8U);
        c.V1 = 0xFFFE0000U;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1U : 0U);
        if (c.V0 != 0U) {
            memory.WriteU32(c.S1 + 0x8U, (uint)(c.V1 >> 0));
        }
        c.V0 = memory.ReadU32(c.S1 + 0x8U);
        c.V1 = 0x20000U;
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1U : 0U);
        if (c.V0 != 0U) {
            memory.WriteU32(c.S1 + 0x8U, (uint)(c.V1 >> 0));
        }
        c.RA = 0x801B6534U;
        MoveEntity_nz0(c, m);
        // The other record's +0xC word (S1-0x5D4) is zeroed, +0x9D is cleared, and that record is
        // again placed at this X and Y+0x1C. The 0x60 counter from L25 runs down here, and at 0
        // the sub-stage advances.
        c.V0 = memory.ReadU16(c.S1 + 0x2U);
        c.V1 = memory.ReadU16(c.S1 + 0x80U);
        memory.WriteU32(c.S1 - 0x05D4U, 0U);
        memory.WriteU8(c.S1 + 0x9DU, 0);
        memory.WriteU16(c.S1 - 0x05DEU, (ushort)(c.V0 >> 0));
        c.V0 = memory.ReadU16(c.S1 + 0x6U);
        c.V1 -= 0x1U;
        memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V1 >> 0));
        c.V1 <<= 16;
        c.V0 += 0x1CU;
        if (c.V1 != 0U) {
            memory.WriteU16(c.S1 - 0x05DAU, (ushort)(c.V0 >> 0));
            goto L38;
        }
        memory.WriteU16(c.S1 - 0x05DAU, (ushort)(c.V0 >> 0));
        goto L34;
    // L27 clears +0x9D and, as steps 2 and 6 do, sends the entity to step 3 through L28.
    L27:
        memory.WriteU8(c.S1 + 0x9DU, 0);
    L28:
        c.A0 = 3U;
        c.RA = 0x801B6578U;
        SetStep_nz0(c, m);
        goto L38;
    // Step 0xF. Sub-stage 0 stores 9 at +0x56, stops movement and falls into sub-stage 1. Nothing
    // on the sub-stage 1 path here changes +0x2E.
    L29:
        c.V1 = memory.ReadU16(c.S1 + 0x2EU);
        c.V0 = 1U;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1U : 0U);
            if (c.V0 != 0U) {
                if (c.V1 == 0U) {
                    c.V0 = 9U;
                    goto L30;
                } else {
                    c.V0 = 9U;
                    goto L38;
                }
            }
            c.V0 = 2U;
            if (c.V1 == c.V0) {
                c.V0 = 3U;
                goto L31;
            }
            c.V0 = 3U;
            if (c.V1 != c.V0) {
                goto L38;
            } else {
                goto L32;
            }
        L30:
            c.V1 = memory.ReadU16(c.S1 + 0x2EU);
            memory.WriteU16(c.S1 + 0x56U, (ushort)(c.V0 >> 0));
            memory.WriteU32(c.S1 + 0x8U, 0U);
            memory.WriteU32(c.S1 + 0xCU, 0U);
            c.V1 += 0x1U;
            memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V1 >> 0));
        }
        // Each frame UnkCollisionFunc3_nz0 is called with 0x80181240. When bit 0 of its result is
        // set, sound 0x70B plays and the routine at 0x801BD54C is called with 2.
        c.A0 = 0x80180000U;
        c.A0 += 0x1240U;
        c.RA = 0x801B65ECU;
        UnkCollisionFunc3_nz0(c, m);
        c.V0 &= 0x1U;
        if (c.V0 == 0U) {
            goto L38;
        }
        c.A0 = 0x70BU;
        c.RA = 0x801B6600U;
        PlaySfxPositional_nz0(c, m);
        c.A0 = 2U;
        c.RA = 0x801B6608U;
        Dispatcher.Call(c, m, 0x801BD54CU);
        goto L38;
    // Sub-stage 2: when the animation with table 0x801812F0 ends, +0x85 is cleared and 0x801BD54C
    // is called with 3. Then, with bit 0x100 of +0x34 set, sound 0x672 plays and step 0x10 begins;
    // otherwise only sound 0x70B plays.
    L31:
        c.A0 = 0x80180000U;
        c.A0 += 0x12F0U;
        c.A1 = c.S1;
        c.RA = 0x801B6620U;
        AnimateEntity_nz0(c, m);
        if (c.V0 != 0U) {
            c.A0 = 3U;
            goto L38;
        } else {
            c.A0 = 3U;
            memory.WriteU8(c.S1 + 0x85U, 0);
            c.RA = 0x801B6630U;
            Dispatcher.Call(c, m, 0x801BD54CU);
            c.V0 = memory.ReadU32(c.S1 + 0x34U);
            c.V0 &= 0x100U;
            if (c.V0 != 0U) {
                c.A0 = 0x672U;
                c.RA = 0x801B664CU;
                PlaySfxPositional_nz0(c, m);
                c.A0 = 0x10U;
                c.RA = 0x801B6654U;
                SetStep_nz0(c, m);
                goto L38;
            } else {
                c.A0 = 0x70BU;
                c.RA = 0x801B6664U;
                PlaySfxPositional_nz0(c, m);
                goto L38;
            }
        }
    // Sub-stage 3 counts finished animations (table 0x801812FC) in byte +0x85. It writes that
    // count plus the halfword at 0x80180D36 to +0x16. S0 is still 6, so the sixth completion
    // clears the low four bits of +0x34 and sets step 4.
    L32:
        c.A0 = 0x80180000U;
        c.A0 += 0x12FCU;
        c.A1 = c.S1;
        c.RA = 0x801B667CU;
        AnimateEntity_nz0(c, m);
        if (c.V0 != 0U) {
            goto L38;
        }
        c.V0 = memory.ReadU8(c.S1 + 0x85U);
        c.V0 += 0x1U;
        memory.WriteU8(c.S1 + 0x85U, (byte)(c.V0 >> 0));
        c.V0 = memory.ReadU8(c.S1 + 0x85U);
        c.V1 = 0x80180000U;
        c.V1 = memory.ReadU16(c.V1 + 0xD36U);
        c.A0 = memory.ReadU8(c.S1 + 0x85U);
        c.V0 += c.V1;
        if (c.A0 != c.S0) {
            memory.WriteU16(c.S1 + 0x16U, (ushort)(c.V0 >> 0));
            goto L38;
        } else {
            memory.WriteU16(c.S1 + 0x16U, (ushort)(c.V0 >> 0));
            c.A0 = 4U;
            c.V0 = memory.ReadU32(c.S1 + 0x34U);
            c.V1 = 0xFFFFFFF0U;
            c.V0 &= c.V1;
            memory.WriteU32(c.S1 + 0x34U, (uint)(c.V0 >> 0));
            c.RA = 0x801B66C8U;
            SetStep_nz0(c, m);
            goto L38;
        }
    // Step 0x10. Sub-stage 0 waits for the animation with table 0x80181304. It then sets counter
    // 0x60 and +0x56 = 0x1F, clears the low four bits of +0x34, copies the halfword at 0x80180D36
    // to +0x16, plays 0x65E and advances.
    L33:
        c.V1 = memory.ReadU16(c.S1 + 0x2EU);
        if (c.V1 == 0U) {
            c.V0 = 1U;
        } else {
            c.V0 = 1U;
            if (c.V1 != c.V0) {
                goto L38;
            } else {
                goto L36;
            }
        }
        c.A0 = 0x80180000U;
        c.A0 += 0x1304U;
        c.A1 = c.S1;
        c.RA = 0x801B6700U;
        AnimateEntity_nz0(c, m);
        if (c.V0 != 0U) {
            c.V0 = 0x60U;
            goto L38;
        }
        c.V0 = 0x60U;
        memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
        c.V0 = 0x1FU;
        memory.WriteU16(c.S1 + 0x56U, (ushort)(c.V0 >> 0));
        c.V0 = memory.ReadU32(c.S1 + 0x34U);
        c.V1 = 0xFFFFFFF0U;
        c.V0 &= c.V1;
        memory.WriteU32(c.S1 + 0x34U, (uint)(c.V0 >> 0));
        c.V0 = 0x80180000U;
        c.V0 = memory.ReadU16(c.V0 + 0xD36U);
        c.A0 = 0x65EU;
        memory.WriteU16(c.S1 + 0x16U, (ushort)(c.V0 >> 0));
        c.RA = 0x801B6738U;
        PlaySfxPositional_nz0(c, m);
    // L34 reloads the sub-stage from +0x2E before advancing it. L35 lets a path that already holds
    // the current value in V0 advance it directly.
    L34:
        c.V0 = memory.ReadU16(c.S1 + 0x2EU);
    L35:
        c.V0 += 0x1U;
        memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V0 >> 0));
        goto L38;
    // Sub-stage 1 spawns whenever the counter's low three bits are 0, twelve times from 0x60.
    // Sound 0x691 plays each time, even when the allocation (bounds 0x8007D858 and 0x1780 above
    // it) returns 0.
    L36:
        c.V0 = memory.ReadU16(c.S1 + 0x80U);
        c.V0 &= 0x7U;
        if (c.V0 == 0U) {
            c.A0 = 0x691U;
            c.RA = 0x801B6768U;
            PlaySfxPositional_nz0(c, m);
            c.A0 = 0x80080000U;
            c.A0 -= 0x27A8U;
            c.A1 = c.A0 + 0x1780U;
            c.RA = 0x801B6778U;
            AllocEntity_nz0(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0U) {
                c.A0 = 0x38U;
            } else {
                c.A0 = 0x38U;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 0x801B6790U;
                Dispatcher.Call(c, m, 0x801BBBC0U);
                c.V0 = memory.ReadU16(c.S2 + 0x6U);
                c.V0 += 0x1CU;
                memory.WriteU16(c.S2 + 0x6U, (ushort)(c.V0 >> 0));
                // The child's X is offset by (Random_nz0 & 0x3F) - 0x20, a spread of -32 to +31: a
                // masked 0 gives -32 and 0x3F gives +31. Its +0x6 rises by 0x1C, +0x30 is cleared,
                // and +0x24 becomes the parent's plus 1.
                c.RA = 0x801B67A4U;
                Random_nz0(c, m);
                c.V1 = memory.ReadU16(c.S2 + 0x2U);
                c.V0 &= 0x3FU;
                c.V1 -= 0x20U;
                c.V1 += c.V0;
                memory.WriteU16(c.S2 + 0x2U, (ushort)(c.V1 >> 0));
                c.V0 = memory.ReadU16(c.S1 + 0x24U);
                memory.WriteU16(c.S2 + 0x30U, 0);
                c.V0 += 0x1U;
                memory.WriteU16(c.S2 + 0x24U, (ushort)(c.V0 >> 0));
            }
        }
        c.V0 = memory.ReadU16(c.S1 + 0x80U);
        c.V0 -= 0x1U;
        memory.WriteU16(c.S1 + 0x80U, (ushort)(c.V0 >> 0));
        c.V0 <<= 16;
        if (c.V0 != 0U) {
            goto L38;
        }
        // When the counter runs out, bit 0x8 of the shared word at 0x80181010 is set and
        // DestroyEntity_nz0 is called on this entity. The jump to L39 skips the L38 tail, so no
        // clamp or table reads touch the record afterwards.
        c.V0 = 0x80180000U;
        c.V0 = memory.ReadU32(c.V0 + 0x1010U);
        c.V0 |= 0x8U;
        c.At = 0x80180000U;
        memory.WriteU32(c.At + 0x1010U, (uint)(c.V0 >> 0));
        c.A0 = c.S1;
        c.RA = 0x801B6804U;
        DestroyEntity_nz0(c, m);
        goto L39;
    // Step 0xFF prints +0x56 with FntPrint, using the format at 0x801B0618. Two bits of the
    // halfword at 0x80097498 then step +0x56: bit 0x80 adds 1 and bit 0x20 subtracts 1.
    L37:
        c.A1 = (uint)(short)memory.ReadU16(c.S1 + 0x56U);
        c.A0 = 0x801B0000U;
        c.A0 += 0x618U;
        c.RA = 0x801B6820U;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000U;
        c.V0 = memory.ReadU16(c.V0 + 0x7498U);
        c.V0 &= 0x80U;
        // Each bit is edge-triggered through a latch, +0x30 for bit 0x80 and +0x2E for bit 0x20.
        // The latch is set on the first frame the bit is seen and cleared when the bit drops, so
        // holding the bit changes +0x56 only once.
        if (c.V0 != 0U) {
            c.V0 = memory.ReadU16(c.S1 + 0x30U);
            if (c.V0 != 0U) {
                goto L38;
            }
            c.V0 = memory.ReadU16(c.S1 + 0x56U);
            c.V1 = memory.ReadU16(c.S1 + 0x30U);
            c.V0 += 0x1U;
            c.V1 |= 0x1U;
            memory.WriteU16(c.S1 + 0x56U, (ushort)(c.V0 >> 0));
            memory.WriteU16(c.S1 + 0x30U, (ushort)(c.V1 >> 0));
        } else {
            memory.WriteU16(c.S1 + 0x30U, 0);
        }
        c.V0 = 0x80090000U;
        c.V0 = memory.ReadU16(c.V0 + 0x7498U);
        c.V0 &= 0x20U;
        if (c.V0 != 0U) {
            c.V0 = memory.ReadU16(c.S1 + 0x2EU);
            if (c.V0 == 0U) {
                c.V0 = memory.ReadU16(c.S1 + 0x56U);
                c.V1 = memory.ReadU16(c.S1 + 0x2EU);
                c.V0 -= 0x1U;
                c.V1 |= 0x1U;
                memory.WriteU16(c.S1 + 0x56U, (ushort)(c.V0 >> 0));
                memory.WriteU16(c.S1 + 0x2EU, (ushort)(c.V1 >> 0));
            }
        } else {
            memory.WriteU16(c.S1 + 0x2EU, 0);
        }
    // Common tail, skipped while bit 0x100 of +0x34 is set. S3 and S4 become X and Y plus the
    // halfwords at 0x8007308E and 0x80073092.
    L38:
        c.V0 = memory.ReadU32(c.S1 + 0x34U);
        c.V0 &= 0x100U;
        if (c.V0 == 0U) {
            c.A0 = (uint)(short)memory.ReadU16(c.S1 + 0x2U);
            c.A1 = 0x80070000U;
            c.A1 = (uint)(short)memory.ReadU16(c.A1 + 0x308EU);
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x6U);
            c.V0 = 0x80070000U;
            c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x3092U);
            c.S4 = c.V1 + c.V0;
            c.V0 = memory.ReadU32(c.S1 + 0x8U);
            // X is clamped only in the direction of motion. Moving right (+0x8 > 0) with S3 at
            // 0x311 or more sets X so that X plus the offset is 0x310; moving left with S3 below
            // 0x60 makes it 0x60. For example, X 0x300 with offset 0x20 gives 0x320, so X becomes
            // 0x2F0. Zero velocity skips both clamps.
            if ((int)c.V0 <= 0) {
                c.S3 = c.A0 + c.A1;
            } else {
                c.S3 = c.A0 + c.A1;
                c.V0 = (uint)((int)c.S3 < 0x311 ? 1U : 0U);
                if (c.V0 != 0U) {
                    c.V0 = 0x310U;
                } else {
                    c.V0 = 0x310U;
                    c.V0 -= c.A1;
                    memory.WriteU16(c.S1 + 0x2U, (ushort)(c.V0 >> 0));
                }
                c.V0 = memory.ReadU32(c.S1 + 0x8U);
            }
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.S3 < 0x60 ? 1U : 0U);
            } else {
                c.V0 = (uint)((int)c.S3 < 0x60 ? 1U : 0U);
                if (c.V0 == 0U) {
                    c.V0 = 0x60U;
                } else {
                    c.V0 = 0x60U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 0x308EU);
                    c.V0 -= c.V1;
                    memory.WriteU16(c.S1 + 0x2U, (ushort)(c.V0 >> 0));
                }
            }
            // Y is clamped only while moving down (+0xC > 0). At S4 of 0x1A5 or more, Y becomes
            // 0x1A4 minus the offset, and there is no upward limit.
            c.V0 = memory.ReadU32(c.S1 + 0xCU);
            if ((int)c.V0 <= 0) {
                c.V0 = (uint)((int)c.S4 < 0x1A5 ? 1U : 0U);
            } else {
                c.V0 = (uint)((int)c.S4 < 0x1A5 ? 1U : 0U);
                if (c.V0 != 0U) {
                    c.V0 = 0x1A4U;
                } else {
                    c.V0 = 0x1A4U;
                    c.V1 = 0x80070000U;
                    c.V1 = memory.ReadU16(c.V1 + 0x3092U);
                    c.V0 -= c.V1;
                    memory.WriteU16(c.S1 + 0x6U, (ushort)(c.V0 >> 0));
                }
            }
            // The signed +0x56 indexes a byte table at 0x80181340, and the byte found selects a
            // 4-byte row at 0x80181310. The row's first two bytes are sign-extended into +0x10 and
            // +0x12, so 0xF8 becomes -8. Its last two bytes are copied unchanged to +0x46 and
            // +0x47.
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x56U);
            c.At = 0x80180000U;
            c.At += c.V0;
            c.V0 = memory.ReadU8(c.At + 0x1340U);
            c.V1 = 0x80180000U;
            c.V1 += 0x1310U;
            c.V0 <<= 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = memory.ReadU8(c.V1);
            c.V1 += 0x1U;
            c.V0 <<= 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            memory.WriteU16(c.S1 + 0x10U, (ushort)(c.V0 >> 0));
            c.V0 = memory.ReadU8(c.V1);
            c.V1 += 0x1U;
            c.V0 <<= 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            memory.WriteU16(c.S1 + 0x12U, (ushort)(c.V0 >> 0));
            c.V0 = memory.ReadU8(c.V1);
            memory.WriteU8(c.S1 + 0x46U, (byte)(c.V0 >> 0));
            c.V0 = memory.ReadU8(c.V1 + 0x1U);
            memory.WriteU8(c.S1 + 0x47U, (byte)(c.V0 >> 0));
        }
    // Reloads the saved registers and releases the 0x60-byte frame, so the caller sees S0–S5, RA
    // and SP as they were on entry.
    L39:
        c.RA = memory.ReadU32(c.SP + 0x58U);
        c.S5 = memory.ReadU32(c.SP + 0x54U);
        c.S4 = memory.ReadU32(c.SP + 0x50U);
        c.S3 = memory.ReadU32(c.SP + 0x4CU);
        c.S2 = memory.ReadU32(c.SP + 0x48U);
        c.S1 = memory.ReadU32(c.SP + 0x44U);
        c.S0 = memory.ReadU32(c.SP + 0x40U);
        c.SP += 0x60U;
    }
}
