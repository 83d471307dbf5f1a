/*
 * Drives one entity per call through a numbered step machine, and handles the pieces that entity
 * spawns. EntitySkeleton_nz0 takes the entity address in A0, reads its step from the halfword at
 * +0x2C and jumps through a word table to the code for that step. Most steps call helpers such as
 * AnimateEntity_nz0, UnkCollisionFunc3_nz0 and SetStep_nz0, or advance +0x2C themselves. Several
 * steps allocate child entities and fill their fields from tables at 0x80182424 through
 * 0x80182524, and some then destroy the calling entity. EntitySkeletonPieces_nz0 handles a child
 * entity: it initializes it on step 0, then moves it and counts down +0x88 until it resets. Both
 * methods work only through CpuContext registers and PSMemory, save the registers they change on
 * the stack, and set RA before most calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;
public static partial class SoTN_nz0 {
    /// <summary>
    /// The entity address arrives in A0 and stays in S1; V0, V1, A0 to A2 and At are scratch. Steps
    /// 0 to 6 go through the jump table, and the labels from L_11 on are reached only when a table
    /// word matches their address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkeleton_nz0(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        // Reserves 0x28 bytes and saves S0 to S3 and RA, which the shared exit at L_10 restores.
        c.SP -= 0x28;
        psm.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        psm.WriteU32(c.SP + 0x20, c.RA);
        psm.WriteU32(c.SP + 0x1C, c.S3);
        psm.WriteU32(c.SP + 0x18, c.S2);
        psm.WriteU32(c.SP + 0x10, c.S0);
        // When bit 0x100 of the 32-bit flags at +0x34 is set, the step at +0x2C is forced to 6
        // before dispatch.
        c.V0 = psm.ReadU32(c.S1 + 0x34);
        c.V0 &= 0x100;
        if (c.V0 == 0) {
            c.V0 = 6;
        } else {
            c.V0 = 6;
            psm.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        }
        // Steps 0 to 6 index a word table at 0x801B0880, so step 2 reads 0x801B0888. Steps 7 and
        // above skip dispatch and go straight to the restore at L_10.
        c.V1 = psm.ReadU16(c.S1 + 0x2C);
        c.V0 = (c.V1 < 7) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            c.V0 = psm.ReadU32(c.At + 0x880);
            // The loaded word is matched against known code addresses and mapped to the labels
            // below. Any other value goes to Dispatcher.Call, and the method returns at once.
            switch (c.V0) {
                case 0x801C6024: goto L_0;
                case 0x801C6048: goto L_1;
                case 0x801C6074: goto L_2;
                case 0x801C60D0: goto L_3;
                case 0x801C613C: goto L_5;
                case 0x801C625C: goto L_6;
                case 0x801C6374: goto L_8;
                case 0x801C67A8: goto L_11;
                case 0x801C67E0: goto L_12;
                case 0x801C6870: goto L_14;
                case 0x801C695C: goto L_15;
                case 0x801C6AA0: goto L_16;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            L_0: 
            c.A0 = 0x80180000;
            c.A0 += 0xC88;
            c.RA = 0x801C6034;
            InitializeEntity_nz0(c, m);
            c.V0 = 0x50;
            psm.WriteU8(c.S1 + 0x7C, (byte)c.V0);
            psm.WriteU8(c.S1 + 0x80, 0);
            psm.WriteU8(c.S1 + 0x84, 0);
            goto L_10;
            L_1: 
            c.A0 = 0x80180000;
            c.A0 += 0x24A8;
            c.RA = 0x801C6058;
            UnkCollisionFunc3_nz0(c, m);
            if (c.V0 == 0) {
                goto L_10;
            }
            c.V0 = psm.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 1;
            psm.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L_10;
            L_2: 
            c.RA = 0x801C607C;
            GetSideToPlayer_nz0(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x23DC;
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            psm.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V0 = psm.ReadU8(c.S1 + 0x14);
            c.A1 = c.S1;
            psm.WriteU8(c.S1 + 0x80, (byte)c.V0);
            c.RA = 0x801C60A0;
            AnimateEntity_nz0(c, m);
            // +0x08 becomes 0x8000 when +0x80 is nonzero. When +0x80 is zero it becomes
            // 0xFFFF8000, which is -0x8000.
            c.V0 = psm.ReadU8(c.S1 + 0x80);
            if (c.V0 != 0) {
                c.V0 = 32768;
            } else {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            psm.WriteU32(c.S1 + 0x08, c.V0);
            c.RA = 0x801C60BC;
            // A signed distance below 0x4C switches to step 3. Either way this step ends with
            // SkeletonAttackCheck at L_4.
            GetDistanceToPlayerX_nz0(c, m);
            c.V0 = ((int)c.V0 < 0x4C) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 3;
                goto L_4;
            }
            c.V0 = 3;
            psm.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L_4;
            L_3: 
            c.RA = 0x801C60D8;
            GetSideToPlayer_nz0(c, m);
            c.A0 = 0x80180000;
            c.A0 += 0x23EC;
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            psm.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V0 = psm.ReadU8(c.S1 + 0x14);
            c.A1 = c.S1;
            c.V0 = c.V0 ^ 1;
            psm.WriteU8(c.S1 + 0x80, (byte)c.V0);
            c.RA = 0x801C6100;
            AnimateEntity_nz0(c, m);
            c.V0 = psm.ReadU8(c.S1 + 0x80);
            if (c.V0 != 0) {
                c.V0 = 32768;
            } else {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            psm.WriteU32(c.S1 + 0x08, c.V0);
            c.RA = 0x801C611C;
            GetDistanceToPlayerX_nz0(c, m);
            // Here the test is reversed: a distance of 0x5D or more returns to step 2, and a
            // nearer one keeps this step.
            c.V0 = ((int)c.V0 < 0x5D) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                psm.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
            L_4: 
            c.A0 = c.S1;
            c.RA = 0x801C6134;
            SkeletonAttackCheck_nz0(c, m);
            goto L_10;
            L_5: 
            c.A0 = 0x80180000;
            c.A0 += 0x23FC;
            c.A1 = c.S1;
            c.RA = 0x801C614C;
            AnimateEntity_nz0(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 0x80;
            } else {
                c.V0 = c.V1 & 0x80;
                // A zero low byte calls SetStep(3) and then reads the next value for +0x7C from a
                // byte table at 0x80182480.
                c.A0 = 3;
                c.RA = 0x801C6164;
                SetStep_nz0(c, m);
                c.A0 = 0x80180000;
                c.A0 += 0x2480;
                // The table has two rows of four bytes. Bit 0 of +0x30 picks the row, and the
                // incremented counter at +0x84 masked to 0..3 picks the column. For example, +0x30
                // = 1 with the counter going from 2 to 3 reads 0x80182487.
                c.V1 = psm.ReadU8(c.S1 + 0x84);
                c.V0 = psm.ReadU16(c.S1 + 0x30);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                psm.WriteU8(c.S1 + 0x84, (byte)c.V1);
                c.V1 = c.V1 & 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = psm.ReadU8(c.V0);
                psm.WriteU8(c.S1 + 0x7C, (byte)c.V0);
                goto L_10;
            }
            // Otherwise a child is spawned only if bit 0x80 of the result is set, the signed
            // halfword at +0x56 equals 10, and both position tests below pass.
            if (c.V0 == 0) {
                c.V0 = 10;
                goto L_10;
            }
            c.V0 = 10;
            c.V1 = (uint)(int)(short)psm.ReadU16(c.S1 + 0x56);
            if (c.V1 != c.V0) {
                goto L_10;
            }
            // Adding 0x10 and masking to 16 bits turns a two-sided test into one unsigned compare:
            // +0x02 passes from 0xFFF0 through 0x0110, that is -16 to 272.
            c.V0 = psm.ReadU16(c.S1 + 0x02);
            c.V0 = c.V0 + 0x10;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = (c.V0 < 0x121) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_10;
            }
            c.V0 = psm.ReadU16(c.S1 + 0x06);
            // +0x06 passes when it is 0xF0 or less as an unsigned halfword.
            c.V0 = (c.V0 < 0xF1) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_10;
            }
            // A0 and A1 give AllocEntity the span 0x8007A958 to 0x8007C0D8. A zero result means no
            // slot was found, and the step simply ends.
            c.A0 = 0x80080000;
            c.A0 -= 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C61F4;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                goto L_10;
            }
            // After sound 0x6C8, the child is created with id 0x2F. Its +0x02 is moved 8 lower
            // when this entity's +0x14 is nonzero and 8 higher when it is zero, its +0x06 is
            // reduced by 0x10, and it copies +0x14.
            c.A0 = 0x6C8;
            c.RA = 0x801C6208;
            PlaySfxPositional_nz0(c, m);
            c.A0 = 0x2F;
            c.A1 = c.S0;
            c.RA = 0x801C6214;
            CreateEntityFromCurrentEntity_nz0(c, m);
            c.V0 = psm.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0) {
                c.V0 = psm.ReadU16(c.S0 + 0x02);
                c.V0 = c.V0 - 8;
            } else {
                c.V0 = psm.ReadU16(c.S0 + 0x02);
                c.V0 = c.V0 + 8;
            }
            psm.WriteU16(c.S0 + 0x02, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S0 + 0x06);
            c.V0 = c.V0 - 0x10;
            psm.WriteU16(c.S0 + 0x06, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 0x14);
            psm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            goto L_10;
            L_6: 
            c.V1 = psm.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_10;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_10;
                    }
                    goto L_7;
                }
                c.A0 = 0x80180000;
                c.A0 += 0x240C;
                c.A1 = c.S1;
                c.RA = 0x801C62A8;
                AnimateEntity_nz0(c, m);
                // The setup proceeds only on a frame where bit 0 of the AnimateEntity result is
                // clear.
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    goto L_10;
                }
                // The sign comes from byte +0x80 and is flipped when the two low bits of Random
                // are both zero. It then picks +0x08 = 0x20000, or 0xFFFE0000 (-0x20000) when the
                // value is zero.
                c.S0 = psm.ReadU8(c.S1 + 0x80);
                c.RA = 0x801C62C0;
                Random_nz0(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) {
                    c.V0 = c.S0 & 0xFF;
                } else {
                    c.V0 = c.S0 & 0xFF;
                    c.S0 = c.S0 ^ 1;
                    c.V0 = c.S0 & 0xFF;
                }
                if (c.V0 != 0) {
                    c.V0 = 131072;
                } else {
                    c.V0 = 131072;
                    c.V0 = 4294836224;
                }
                psm.WriteU32(c.S1 + 0x08, c.V0);
                c.V1 = psm.ReadU16(c.S1 + 0x2E);
                // Sets +0x0C to 0xFFFD0000 (-0x30000), clears the halfwords +0x50 and +0x52, and
                // moves the substep to 1.
                c.V0 = 4294770688;
                psm.WriteU32(c.S1 + 0x0C, c.V0);
                psm.WriteU16(c.S1 + 0x50, (ushort)0);
                psm.WriteU16(c.S1 + 0x52, (ushort)0);
                c.V1 = c.V1 + 1;
                psm.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                goto L_10;
            }
            // In substep 1, a nonzero UnkCollisionFunc3 result advances the substep.
            // CheckFieldCollision runs with 0x801824C0 and 2 on every call in this substep.
            c.A0 = 0x80180000;
            c.A0 += 0x24A8;
            c.RA = 0x801C6314;
            UnkCollisionFunc3_nz0(c, m);
            if (c.V0 != 0) {
                c.V0 = psm.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 1;
                psm.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 += 0x24C0;
            c.A1 = 0x2;
            c.RA = 0x801C633C;
            CheckFieldCollision_nz0(c, m);
            goto L_10;
            L_7: 
            c.A0 = 0x80180000;
            c.A0 += 0x2418;
            c.A1 = c.S1;
            c.RA = 0x801C6354;
            AnimateEntity_nz0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto L_10;
            }
            psm.WriteU16(c.S1 + 0x2E, (ushort)0);
            c.A0 = 3;
            c.RA = 0x801C636C;
            SetStep_nz0(c, m);
            goto L_10;
            L_8: 
            c.A0 = 0x62B;
            c.RA = 0x801C637C;
            PlaySfxPositional_nz0(c, m);
            c.S2 = 0;
            c.S3 = 0x80180000;
            c.S3 += 0x2468;
            do {
                // Each pass calls Interrupts.Poll before allocating from 0x8007D858 to 0x8007EFD8.
                // A failed allocation ends the loop early, so fewer than six children may exist.
                Interrupts.Poll(c, m);
                c.A0 = 0x80080000;
                c.A0 -= 0x27A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801C6398;
                AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x30;
                    break;
                }
                c.A0 = 0x30;
                c.A1 = c.S0;
                c.RA = 0x801C63AC;
                CreateEntityFromCurrentEntity_nz0(c, m);
                // Each child gets its index in +0x30, this entity's +0x14, and the byte at
                // 0x80182430 + index in +0x88.
                c.V1 = psm.ReadU16(c.S1 + 0x14);
                c.V0 = c.S2 & 0xFF;
                psm.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                psm.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                c.V1 = c.S2 & 0xFF;
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = psm.ReadU8(c.At + 0x2430);
                psm.WriteU8(c.S0 + 0x88, (byte)c.V0);
                // The offset at 0x80182468 + index*2 is subtracted from the child's +0x02 when
                // +0x14 is nonzero, and added when it is zero.
                c.V0 = psm.ReadU16(c.S1 + 0x14);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 1;
                } else {
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V1 = psm.ReadU16(c.S0 + 0x02);
                    c.V0 = psm.ReadU16(c.V0);
                    c.V1 = c.V1 - c.V0;
                    goto L_9;
                }
                c.V0 = c.V0 + c.S3;
                c.V1 = psm.ReadU16(c.S0 + 0x02);
                c.V0 = psm.ReadU16(c.V0);
                c.V1 = c.V1 + c.V0;
                L_9: 
                psm.WriteU16(c.S0 + 0x02, (ushort)c.V1);
                // +0x06 adds a halfword from 0x80182474, and +0x08 and +0x0C come from word tables
                // at 0x80182438 and 0x80182450. For index 3 these reads are 0x8018247A, 0x80182444
                // and 0x8018245C.
                c.A0 = c.S2 & 0xFF;
                c.V1 = c.A0 << 1;
                c.V0 = psm.ReadU16(c.S0 + 0x06);
                c.At = 0x80180000;
                c.At += c.V1;
                c.V1 = psm.ReadU16(c.At + 0x2474);
                c.A0 = c.A0 << 2;
                c.V0 = c.V0 + c.V1;
                psm.WriteU16(c.S0 + 0x06, (ushort)c.V0);
                c.At = 0x80180000;
                c.At += c.A0;
                c.V0 = psm.ReadU32(c.At + 0x2438);
                psm.WriteU32(c.S0 + 0x08, c.V0);
                c.At = 0x80180000;
                c.At += c.A0;
                c.V0 = psm.ReadU32(c.At + 0x2450);
                c.S2 = c.S2 + 1;
                psm.WriteU32(c.S0 + 0x0C, c.V0);
                c.V0 = c.S2 & 0xFF;
                c.V0 = (c.V0 < 6) ? 1u : 0u;
            } while (c.V0 != 0);
            // The entity destroys itself after the loop, whether or not all six children were
            // made.
            c.A0 = c.S1;
            c.RA = 0x801C6474;
            DestroyEntity_nz0(c, m);
        }
        L_10: 
        c.RA = psm.ReadU32(c.SP + 0x20);
        c.S3 = psm.ReadU32(c.SP + 0x1C);
        c.S2 = psm.ReadU32(c.SP + 0x18);
        c.S1 = psm.ReadU32(c.SP + 0x14);
        c.S0 = psm.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
        return;
        L_11: 
        c.A0 = 0x80180000;
        c.A0 += 0xCAC;
        c.RA = 0x801C67B8;
        InitializeEntity_nz0(c, m);
        c.V0 = 4;
        psm.WriteU8(c.S1 + 0x19, (byte)c.V0);
        c.V0 = psm.ReadU32(c.S1 + 0x34);
        c.A0 = psm.ReadU16(c.S1 + 0x30);
        c.V1 = 4294958591;
        psm.WriteU16(c.S1 + 0x1E, (ushort)0);
        c.V0 = c.V0 & c.V1;
        psm.WriteU32(c.S1 + 0x34, c.V0);
        psm.WriteU16(c.S1 + 0x14, (ushort)c.A0);
        goto L_18;
        L_12: 
        c.A0 = 0x80180000;
        // Only bit 0 of the UnkCollisionFunc3 result lets this step continue. S0 points at a
        // record embedded at +0xBC, so that record's +0x02, +0x08, +0x14, +0x1E and +0x7C sit at
        // +0xBE, +0xC4, +0xD0, +0xDA and +0x138 of this entity.
        c.A0 += 0x24CC;
        c.RA = 0x801C67F0;
        UnkCollisionFunc3_nz0(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.S0 = c.S1 + 0xBC;
            goto L_18;
        }
        c.S0 = c.S1 + 0xBC;
        // Calls the code at 0x801BBBC0 with 0x32, this entity and the record. Afterwards +0x14 and
        // byte +0x7C are mirrored into the record.
        c.A0 = 0x32;
        c.A1 = c.S1;
        c.A2 = c.S0;
        psm.WriteU8(c.S1 + 0x7C, (byte)0);
        c.RA = 0x801C6810;
        Dispatcher.Call(c, m, 0x801BBBC0);
        c.V0 = psm.ReadU16(c.S1 + 0x14);
        c.V1 = psm.ReadU8(c.S1 + 0x7C);
        c.A0 = psm.ReadU16(c.S1 + 0x14);
        psm.WriteU16(c.S1 + 0xD0, (ushort)c.V0);
        // With +0x14 nonzero, +0x08 is set to 0x10000 and the record's +0x02 gains 0x10. Otherwise
        // +0x08 is 0xFFFF0000 (-0x10000) and +0x02 loses 0x10. The record then receives the same
        // +0x08, and the step advances.
        if (c.A0 == 0) {
            psm.WriteU8(c.S1 + 0x138, (byte)c.V1);
        } else {
            psm.WriteU8(c.S1 + 0x138, (byte)c.V1);
            c.V0 = psm.ReadU16(c.S1 + 0xBE);
            c.V1 = 65536;
            psm.WriteU32(c.S1 + 0x08, c.V1);
            c.V0 = c.V0 + 0x10;
            goto L_13;
        }
        c.V0 = psm.ReadU16(c.S1 + 0xBE);
        c.V1 = 4294901760;
        psm.WriteU32(c.S1 + 0x08, c.V1);
        c.V0 = c.V0 - 0x10;
        L_13: 
        psm.WriteU16(c.S1 + 0xBE, (ushort)c.V0);
        c.V0 = psm.ReadU32(c.S1 + 0x08);
        psm.WriteU32(c.S0 + 0x08, c.V0);
        c.V0 = psm.ReadU16(c.S1 + 0x2C);
        c.V0 = c.V0 + 1;
        psm.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto L_18;
        L_14: 
        c.A0 = 0x80180000;
        c.A0 += 0x2524;
        c.A1 = c.S1;
        c.RA = 0x801C6880;
        AnimateEntity_nz0(c, m);
        c.A0 = psm.ReadU8(c.S1 + 0x7C);
        c.RA = 0x801C688C;
        UnkCollisionFunc4_nz0(c, m);
        // While the signed counter +0x82 is nonzero, +0x80 is added to the angle at +0x1E and the
        // counter drops by one. On the call where it reaches zero, +0x1E is taken from the
        // record's +0xDA instead.
        c.V1 = (uint)(int)(short)psm.ReadU16(c.S1 + 0x82);
        if (c.V1 == 0) {
            psm.WriteU8(c.S1 + 0x7C, (byte)c.V0);
        } else {
            psm.WriteU8(c.S1 + 0x7C, (byte)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 0x1E);
            c.A0 = psm.ReadU16(c.S1 + 0x80);
            c.V1 = psm.ReadU16(c.S1 + 0x82);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            psm.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                psm.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            } else {
                psm.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.S1 + 0xDA);
                psm.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            }
        }
        // When the low six bits of +0x7C equal 1, a child is made only if the low five bits of
        // Random are zero, one value in 32. The child is built by 0x801BBBC0 with 0x33, stores
        // this entity's address at its +0x84, and has 0x18 added to its +0x06.
        c.V0 = psm.ReadU8(c.S1 + 0x7C);
        c.V1 = 1;
        c.V0 = c.V0 & 0x3F;
        if (c.V0 == c.V1) {
            c.RA = 0x801C68E8;
            Random_nz0(c, m);
            c.V0 = c.V0 & 0x1F;
            if (c.V0 == 0) {
                c.A0 = 0x80080000;
                c.A0 -= 0x56A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801C6904;
                AllocEntity_nz0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x33;
                } else {
                    c.A0 = 0x33;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C691C;
                    Dispatcher.Call(c, m, 0x801BBBC0);
                    c.V0 = psm.ReadU16(c.S0 + 0x06);
                    psm.WriteU32(c.S0 + 0x84, c.S1);
                    c.V0 = c.V0 + 0x18;
                    psm.WriteU16(c.S0 + 0x06, (ushort)c.V0);
                }
            }
        }
        // rsin of the signed angle shifted right by 8 gives +0x10, and -(rcos << 4) >> 12 gives
        // +0x12. If both return 4096, these are 16 and -16. The first shift is logical, but only
        // the low 16 bits are stored, and those match an arithmetic shift.
        c.A0 = (uint)(int)(short)psm.ReadU16(c.S1 + 0x1E);
        c.RA = 0x801C6938;
        SoTN_main.rsin(c, m);
        c.A0 = (uint)(int)(short)psm.ReadU16(c.S1 + 0x1E);
        c.V0 = (uint)(int)c.V0 >> 8;
        psm.WriteU16(c.S1 + 0x10, (ushort)c.V0);
        c.RA = 0x801C6948;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 4;
        c.V0 = 0 - c.V0;
        c.V0 = (uint)((int)c.V0 >> 12);
        psm.WriteU16(c.S1 + 0x12, (ushort)c.V0);
        goto L_18;
        L_15: 
        c.S4 = 0;
        c.S5 = 0x80080000;
        c.S5 -= 0x27A8;
        c.S3 = 0x80180000;
        c.S3 += 0x2504;
        c.S2 = 0x3A;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 0x1780;
            c.RA = 0x801C6980;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.S4 = c.S4 + 1;
            } else {
                c.S4 = c.S4 + 1;
                c.A0 = 0x31;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C699C;
                MakeEntityFromId_nz0(c, m);
                // Each child gets +0x34 = 0xC8002000, +0x16 = 525, bit 4 set in byte +0x19, step 4
                // in +0x2C, and copies of this entity's +0x14 and +0x1E.
                c.V0 = 3355443200;
                c.A0 = psm.ReadU16(c.S1 + 0x14);
                c.V1 = psm.ReadU8(c.S0 + 0x19);
                c.V0 = c.V0 | 8192;
                psm.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = 525;
                psm.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                psm.WriteU16(c.S0 + 0x56, (ushort)c.S2);
                c.V1 = c.V1 | 4;
                psm.WriteU16(c.S0 + 0x14, (ushort)c.A0);
                psm.WriteU8(c.S0 + 0x19, (byte)c.V1);
                c.V1 = psm.ReadU16(c.S1 + 0x1E);
                c.V0 = 4;
                psm.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                psm.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
                c.V0 = psm.ReadU32(c.S3);
                psm.WriteU32(c.S0 + 0x08, c.V0);
                c.RA = 0x801C69E4;
                // +0x0C is 0xFFFD0000 minus (Random & 3) << 15, giving -0x30000, -0x38000,
                // -0x40000 or -0x48000. +0x82 is the byte at 0x80180000 + S2 + 0x24E2, which is
                // 0x8018251C for the first child.
                Random_nz0(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 15;
                c.V1 = 4294770688;
                c.V1 = c.V1 - c.V0;
                psm.WriteU32(c.S0 + 0x0C, c.V1);
                c.At = 0x80180000;
                c.At += c.S2;
                c.V0 = psm.ReadU8(c.At + 0x24E2);
                psm.WriteU16(c.S0 + 0x82, (ushort)c.V0);
            }
            c.S3 = c.S3 + 0x4;
            // S4 reaches 6 after the sixth attempt and ends the loop, so S2 is not advanced on
            // that last pass.
            c.V0 = ((int)c.S4 < 0x6) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.S2 = c.S2 + 1;
        }
        c.S2 = c.S2 + 1;
        // One more entity is built by 0x801BBBC0 with 2 and marked with +0x30 = 1. Its +0x02 and
        // +0x06 are offset by -(rsin << 4) >> 12 and -(rcos << 4) >> 12 of the angle at +0x1E.
        c.A0 = c.S5;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801C6A28;
        AllocEntity_nz0(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 0x2;
        } else {
            c.A0 = 0x2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C6A40;
            Dispatcher.Call(c, m, 0x801BBBC0);
            c.V0 = 0x1;
            psm.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.A0 = (uint)(int)(short)psm.ReadU16(c.S1 + 0x1E);
            c.RA = 0x801C6A54;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0 - c.V0;
            c.V1 = psm.ReadU16(c.S0 + 0x02);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            psm.WriteU16(c.S0 + 0x02, (ushort)c.V1);
            c.A0 = (uint)(int)(short)psm.ReadU16(c.S1 + 0x1E);
            c.RA = 0x801C6A78;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0 - c.V0;
            c.V1 = psm.ReadU16(c.S0 + 0x06);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            psm.WriteU16(c.S0 + 0x06, (ushort)c.V1);
        }
        // Sound 0x62B plays even if no allocation succeeded, and then the entity is destroyed at
        // L_17.
        c.A0 = 0x62B;
        c.RA = 0x801C6A98;
        PlaySfxPositional_nz0(c, m);
        goto L_17;
        L_16: 
        c.RA = 0x801C6AA8;
        // Moves the entity, adds 0x2800 to the 32-bit +0x0C, and counts down +0x82. V1 << 16 tests
        // only the low halfword: a counter of 1 ends the step, while 0 wraps to 0xFFFF and keeps
        // going.
        MoveEntity_nz0(c, m);
        c.V0 = psm.ReadU32(c.S1 + 0x0C);
        c.V1 = psm.ReadU16(c.S1 + 0x82);
        c.V0 = c.V0 + 0x2800;
        c.V1 = c.V1 - 1;
        psm.WriteU16(c.S1 + 0x82, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) {
            psm.WriteU32(c.S1 + 0x0C, c.V0);
            goto L_18;
        }
        psm.WriteU32(c.S1 + 0x0C, c.V0);
        // When the count expires, a last entity is built by 0x801BBBC0 with 2 and given +0x30 = 0,
        // and then this entity is destroyed.
        c.A0 = 0x80080000;
        c.A0 -= 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801C6AD8;
        AllocEntity_nz0(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 0x2;
        } else {
            c.A0 = 0x2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C6AF0;
            Dispatcher.Call(c, m, 0x801BBBC0);
            psm.WriteU16(c.S0 + 0x30, (ushort)0);
        }
        L_17: 
        c.A0 = c.S1;
        c.RA = 0x801C6AFC;
        DestroyEntity_nz0(c, m);
        L_18: 
        c.RA = psm.ReadU32(c.SP + 0x28);
        c.S5 = psm.ReadU32(c.SP + 0x24);
        c.S4 = psm.ReadU32(c.SP + 0x20);
        c.S3 = psm.ReadU32(c.SP + 0x1C);
        c.S2 = psm.ReadU32(c.SP + 0x18);
        c.S1 = psm.ReadU32(c.SP + 0x14);
        c.S0 = psm.ReadU32(c.SP + 0x10);
        c.SP += 0x30;
    }
    /// <summary>
    /// Runs one call for the entity in A0, kept in S0, and saves S0 and RA in a 24-byte frame. It
    /// reads +0x30, +0x88, +0x14 and +0x08, the same offsets the six-entity loop in
    /// EntitySkeleton_nz0 fills in.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkeletonPieces_nz0(CpuContext c, IMemory m) {
        PSMemory psm = (PSMemory)m;
        c.SP -= 24;
        psm.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        psm.WriteU32(c.SP + 0x14, c.RA);
        // On a nonzero step, the byte at +0x88 is counted down once per call; a starting value of
        // 0 wraps to 255 first.
        c.V0 = psm.ReadU16(c.S0 + 0x2C);
        if (c.V0 != 0) {
            c.V0 = psm.ReadU8(c.S0 + 0x88);
            c.V0 = c.V0 - 1;
            psm.WriteU8(c.S0 + 0x88, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                // Until the count reaches zero, +0x1E gains the halfword at 0x80182424 +
                // (+0x30)*2, and then FallEntity and MoveEntity run in that order.
                c.V0 = psm.ReadU16(c.S0 + 0x30);
                c.V1 = psm.ReadU16(c.S0 + 0x1E);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = psm.ReadU16(c.At + 0x2424);
                c.V1 = c.V1 + c.V0;
                psm.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
                c.RA = 0x801C64F8;
                FallEntity_nz0(c, m);
                c.RA = 0x801C6500;
                MoveEntity_nz0(c, m);
                goto L_0;
            }
            // At zero, +0x26 becomes 2 and +0x28 becomes 0x801BEB80. +0x30 and the step are both
            // set to 0, so the next call takes the step-0 branch.
            psm.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x801C0000;
            c.V0 -= 0x1480;
            psm.WriteU32(c.S0 + 0x28, c.V0);
            psm.WriteU16(c.S0 + 0x30, (ushort)0);
            psm.WriteU16(c.S0 + 0x2C, (ushort)0);
        } else {
            // Step 0 initializes from 0x80180C94, sets byte +0x19 to 4, and writes +0x30 + 15 into
            // +0x56. It negates the 32-bit +0x08 when +0x14 is nonzero.
            c.A0 = 0x80180000;
            c.A0 += 0xC94;
            c.RA = 0x801C6534;
            InitializeEntity_nz0(c, m);
            c.V0 = 4;
            psm.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = psm.ReadU16(c.S0 + 0x30);
            c.V1 = psm.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 + 15;
            if (c.V1 == 0) {
                psm.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            } else {
                psm.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.V0 = psm.ReadU32(c.S0 + 0x08);
                c.V0 = 0 - c.V0;
                psm.WriteU32(c.S0 + 0x08, c.V0);
            }
        }
        L_0: 
        c.RA = psm.ReadU32(c.SP + 0x14);
        c.S0 = psm.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
