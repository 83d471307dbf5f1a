/*
 * Runs one update of the entity whose address arrives in A0 and stays in S1 for the whole call. It
 * reads the step halfword at +0x2C, which is forced to 7 when bit 0x100 of the +0x34 word is set,
 * fetches a handler address for that step from a table at 0x801B0814 and jumps to the matching
 * label. The handlers before L_Return set the entity up, move it back and forth within a band
 * around a base stored at +0x9C, run the sub-stepped sequence that ends at L_JumpLanding, check
 * range, or spawn up to seven children from tables and then destroy this entity. The handlers
 * after L_Return move toward or away from the player, spawn children on chosen animation values,
 * or spawn them on a countdown; every one of them ends in the hitbox refresh except the countdown
 * handler's destroy branch. Step changes mostly go through SetStep_nz0 so the next call runs the
 * new handler, the +0x2E halfword serves as a sub-step inside handlers, and RA and S0–S4 live in a
 * 0x28-byte frame that both exit labels pop.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_nz0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneScimitar_nz0(CpuContext c, IMemory m) {
            // All memory access goes through PSMemory, so the IMemory passed in must be that type
            // or the cast throws.
            var p = (PSMemory)m;
            // Opens a 0x28-byte frame; the saved registers sit at +0x10 through +0x24 and L_Return
            // reads them back from the same slots.
            c.SP = c.SP - 0x28;
            // The caller's S1 is saved before it is overwritten, so S1 can hold the entity pointer
            // for every handler below.
            p.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 0x24, c.RA);
            p.WriteU32(c.SP + 0x20, c.S4);
            p.WriteU32(c.SP + 0x1C, c.S3);
            p.WriteU32(c.SP + 0x18, c.S2);
            p.WriteU32(c.SP + 0x10, c.S0);
            // When bit 0x100 of the +0x34 word is set, the step at +0x2C is forced to 7 before
            // dispatch, whatever step the entity was in.
            c.V0 = p.ReadU32(c.S1 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0U) {
                c.V0 = 0x7;
            } else {
                c.V0 = 0x7;
                p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
            c.V1 = p.ReadU16(c.S1 + 0x2C);
            // Steps 0–7 index the handler table; a step of 8 or more skips dispatch and falls
            // through to L_Return with no update at all.
            c.V0 = (uint)(c.V1 < 0x8 ? 1 : 0);
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Each entry is four bytes at 0x801B0814 + step*4; for step 3 the handler address
                // is read from 0x801B0820.
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU32(c.At + 0x814);
                // Known handler addresses become local jumps; the last case goes straight to the
                // hitbox refresh.
                switch (c.V0) {
                    case 0x801C3848: goto L_801C3848;
                    case 0x801C38C4: goto L_801C38C4;
                    case 0x801C38F0: goto L_801C38F0;
                    case 0x801C3958: goto L_801C3958;
                    case 0x801C39D0: goto L_801C39D0;
                    case 0x801C3AAC: goto L_801C3AAC;
                    case 0x801C3BBC: goto L_801C3BBC;
                    case 0x801C3D08: goto L_801C3D08;
                    case 0x801C4654: goto L_801C4654;
                    case 0x801C468C: goto L_801C468C;
                    case 0x801C46CC: goto L_801C46CC;
                    case 0x801C47D8: goto L_801C47D8;
                    case 0x801C4920: goto L_801C4920;
                    case 0x801C49C8: goto L_801C49C8;
                    case 0x801C4A78: goto L_801C4A78;
                    case 0x801C4B60: goto L_801C4B60;
                    case 0x801C4C44: goto L_UpdateHitbox;
                }
                // A table value that matches no case is called through the dispatcher by address,
                // and this method returns right after.
                Dispatcher.Call(c, m, c.V0);
                return;

                L_801C3848:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xC4C;
                c.RA = 0x801C3858;
                InitializeEntity_nz0(c, m);
                c.V0 = p.ReadU16(c.S1 + 0x30);
                if (c.V0 == 0U) {
                    c.A1 = 0x3FFF0000;
                } else {
                    // With a nonzero +0x30, that value is added to the +0x16 halfword, and the
                    // +0x34 word loses bits 10, 11, 30 and 31 through the mask 0x3FFFF3FF.
                    c.A1 = 0x3FFF0000;
                    c.A1 = c.A1 | 0xF3FF;
                    c.V0 = p.ReadU16(c.S1 + 0x16);
                    c.A0 = p.ReadU16(c.S1 + 0x30);
                    c.V1 = p.ReadU32(c.S1 + 0x34);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 & c.A1;
                    p.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                    p.WriteU32(c.S1 + 0x34, c.V1);
                    // +0x9C records the signed halfword at 0x8007308E plus the signed +0x2
                    // halfword; the back-and-forth handler later measures against this base.
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x308E);
                    c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x2);
                    c.V1 = p.ReadU16(c.S1 + 0x30);
                    // The word at 0x8018208C is a shared mask that L_801C3D08 ORs +0x30 values
                    // into; an overlap makes this entity destroy itself at once. Example: a prior
                    // entity with +0x30 = 2 left bit 1 set, so a new one with +0x30 = 2 is removed
                    // here.
                    c.A1 = 0x80180000;
                    c.A1 = p.ReadU32(c.A1 + 0x208C);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 & c.A1;
                    if (c.V1 != 0U) {
                        p.WriteU32(c.S1 + 0x9C, c.V0);
                        goto L_Destroy;
                    }
                    p.WriteU32(c.S1 + 0x9C, c.V0);
                }
                // Counters start fresh: +0x7C = 0x50 gives 80 passes through L_CheckCooldown
                // before range is checked, and the bytes +0x80 and +0x84 are cleared.
                c.V0 = 0x50;
                p.WriteU8(c.S1 + 0x7C, (byte)c.V0);
                p.WriteU8(c.S1 + 0x80, (byte)0);
                p.WriteU8(c.S1 + 0x84, (byte)0);
                goto L_Return;

                L_801C38C4:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x215C;
                c.RA = 0x801C38D4;
                UnkCollisionFunc3_nz0(c, m);
                if (c.V0 == 0U) {
                    goto L_Return;
                }
                c.V0 = p.ReadU16(c.S1 + 0x2C);
                c.V1 = p.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto L_CheckParams;

                L_801C38F0:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2090;
                c.A1 = c.S1;
                c.RA = 0x801C3900;
                AnimateEntity_nz0(c, m);
                if (c.V0 == 0U) {
                    c.RA = 0x801C3910;
                    GetSideToPlayer_nz0(c, m);
                    // The low bit of GetSideToPlayer_nz0 is inverted before storing, so a result
                    // of 0 gives facing 1 and a result of 1 gives facing 0.
                    c.V0 = c.V0 & 0x1;
                    c.V0 = c.V0 ^ 0x1;
                    p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                // The facing is copied to +0x80, and +0x8 becomes 0x8000 when it is nonzero or
                // 0xFFFF8000 when it is zero.
                c.V0 = p.ReadU8(c.S1 + 0x14);
                p.WriteU8(c.S1 + 0x80, (byte)c.V0);
                c.V0 = p.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0U) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C3944;
                GetDistanceToPlayerX_nz0(c, m);
                // Within 76 (0x4C) on X the step becomes 3 through a direct write to +0x2C; the
                // attack check runs on both paths.
                c.V0 = (uint)((int)c.V0 < 0x4C ? 1 : 0);
                if (c.V0 == 0U) {
                    c.V0 = 0x3;
                    goto L_AttackCheck;
                }
                c.V0 = 0x3;
                p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto L_AttackCheck;

                L_801C3958:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x20A0;
                c.A1 = c.S1;
                c.RA = 0x801C3968;
                AnimateEntity_nz0(c, m);
                if (c.V0 == 0U) {
                    c.RA = 0x801C3978;
                    GetSideToPlayer_nz0(c, m);
                    c.V0 = c.V0 & 0x1;
                    c.V0 = c.V0 ^ 0x1;
                    p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                c.V0 = p.ReadU8(c.S1 + 0x14);
                c.V0 = c.V0 ^ 0x1;
                p.WriteU8(c.S1 + 0x80, (byte)c.V0);
                c.V0 = p.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0U) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C39B0;
                GetDistanceToPlayerX_nz0(c, m);
                c.V0 = (uint)((int)c.V0 < 0x5D ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = 0x2;
                } else {
                    c.V0 = 0x2;
                    p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                }
                // Both of the handlers above reach BoneScimitarAttackCheck_nz0 on every call,
                // after any step change they made.
                L_AttackCheck:
                c.RA = 0x801C39C8;
                BoneScimitarAttackCheck_nz0(c, m);
                goto L_Return;

                L_801C39D0:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x20B0;
                c.A1 = c.S1;
                c.RA = 0x801C39E0;
                AnimateEntity_nz0(c, m);
                c.S0 = c.V0;
                // A signed +0x56 of 12 sets +0x46/+0x47 to 0x14 and 0x11 with offsets -11 and -14
                // in +0x10/+0x12; any other value sets 8 and 0x12 with offsets -1 and 0.
                c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                c.V0 = 0xC;
                if (c.V1 != c.V0) {
                    c.V0 = 0x8;
                } else {
                    c.V0 = 0x8;
                    c.V0 = 0x14;
                    p.WriteU8(c.S1 + 0x46, (byte)c.V0);
                    c.V0 = 0x11;
                    p.WriteU8(c.S1 + 0x47, (byte)c.V0);
                    c.V0 = 0xFFFFFFF5;
                    p.WriteU16(c.S1 + 0x10, (ushort)c.V0);
                    c.V0 = 0xFFFFFFF2;
                    p.WriteU16(c.S1 + 0x12, (ushort)c.V0);
                    goto L_HitboxSet;
                }
                p.WriteU8(c.S1 + 0x46, (byte)c.V0);
                c.V0 = 0x12;
                p.WriteU8(c.S1 + 0x47, (byte)c.V0);
                c.V0 = 0xFFFFFFFF;
                p.WriteU16(c.S1 + 0x10, (ushort)c.V0);
                p.WriteU16(c.S1 + 0x12, (ushort)0);
                L_HitboxSet:
                c.V1 = p.ReadU32(c.S1 + 0x50);
                c.V0 = 0x7;
                if (c.V1 != c.V0) {
                    c.V0 = c.S0 & 0xFF;
                } else {
                    c.V0 = c.S0 & 0xFF;
                    c.A0 = 0x66D;
                    c.RA = 0x801C3A48;
                    PlaySfxPositional_nz0(c, m);
                    c.V0 = c.S0 & 0xFF;
                }
                // A nonzero low byte of the animation result ends the call here; only a zero byte
                // goes on to step 3.
                if (c.V0 != 0U) {
                    goto L_Return;
                }
                c.A0 = 0x3;
                c.RA = 0x801C3A5C;
                SetStep_nz0(c, m);
                // After SetStep_nz0(3), +0x84 is incremented, and its low two bits plus bit 0 of
                // +0x30 pick a byte from 0x80182154 as the new +0x7C countdown. Example: +0x84 = 5
                // and +0x30 = 1 give 6 & 3 = 2 and row offset 4, so 0x8018215A is read.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2154;
                c.V1 = p.ReadU8(c.S1 + 0x84);
                c.V0 = p.ReadU16(c.S1 + 0x30);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                p.WriteU8(c.S1 + 0x84, (byte)c.V1);
                c.V1 = c.V1 & 0x3;
                c.V0 = c.V0 + c.V1;
                c.V0 = p.ReadU8(c.V0);
                c.V1 = p.ReadU16(c.S1 + 0x30);
                p.WriteU8(c.S1 + 0x7C, (byte)c.V0);
                // Both this handler and the collision wait arrive with +0x30 in V1, and a nonzero
                // value overrides the step with 6.
                L_CheckParams:
                if (c.V1 == 0U) {
                    goto L_Return;
                }
                c.A0 = 0x6;
                c.RA = 0x801C3AA4;
                SetStep_nz0(c, m);
                goto L_Return;

                L_801C3AAC:
                c.V1 = p.ReadU16(c.S1 + 0x2E);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                    if (c.V0 != 0U) {
                        if (c.V1 != 0U) {
                            goto L_Return;
                        }
                    } else {
                        c.V0 = 0x2;
                        if (c.V1 != c.V0) {
                            goto L_Return;
                        }
                        goto L_JumpLanding;
                    }
                    // Sub-step 0 waits until animation 0x801820CC returns a clear low bit before
                    // it sets anything.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x20CC;
                    c.A1 = c.S1;
                    c.RA = 0x801C3AF8;
                    AnimateEntity_nz0(c, m);
                    c.V0 = c.V0 & 0x1;
                    if (c.V0 != 0U) {
                        goto L_Return;
                    }
                    // The direction comes from +0x80 and is flipped when the low two bits of
                    // Random_nz0 are both zero; it picks +0x8 = 0x20000 or 0xFFFE0000, and +0xC is
                    // set to 0xFFFD0000.
                    c.S0 = p.ReadU8(c.S1 + 0x80);
                    c.RA = 0x801C3B10;
                    Random_nz0(c, m);
                    c.V0 = c.V0 & 0x3;
                    if (c.V0 != 0U) {
                        c.V0 = c.S0 & 0xFF;
                    } else {
                        c.V0 = c.S0 & 0xFF;
                        c.S0 = c.S0 ^ 0x1;
                        c.V0 = c.S0 & 0xFF;
                    }
                    if (c.V0 != 0U) {
                        c.V0 = 0x20000;
                    } else {
                        c.V0 = 0x20000;
                        c.V0 = 0xFFFE0000;
                    }
                    p.WriteU32(c.S1 + 0x8, c.V0);
                    c.V1 = p.ReadU16(c.S1 + 0x2E);
                    c.V0 = 0xFFFD0000;
                    p.WriteU32(c.S1 + 0xC, c.V0);
                    // The +0x50 and +0x52 halfwords are cleared before the sub-step moves to 1.
                    p.WriteU16(c.S1 + 0x50, (ushort)0);
                    p.WriteU16(c.S1 + 0x52, (ushort)0);
                    c.V1 = c.V1 + 1;
                    p.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                    goto L_Return;
                }
                // Sub-step 1 moves to 2 when UnkCollisionFunc3_nz0 with 0x8018215C returns
                // nonzero; CheckFieldCollision_nz0 with 0x80182174 and 2 runs on every call of
                // this sub-step either way.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x215C;
                c.RA = 0x801C3B64;
                UnkCollisionFunc3_nz0(c, m);
                if (c.V0 != 0U) {
                    c.V0 = p.ReadU16(c.S1 + 0x2E);
                    c.V0 = c.V0 + 1;
                    p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2174;
                c.A1 = 0x2;
                c.RA = 0x801C3B8C;
                CheckFieldCollision_nz0(c, m);
                goto L_Return;

                L_JumpLanding:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x20D8;
                c.A1 = c.S1;
                c.RA = 0x801C3BA4;
                AnimateEntity_nz0(c, m);
                if (c.V0 != 0U) {
                    goto L_Return;
                }
                c.A0 = 0x3;
                c.RA = 0x801C3BB4;
                SetStep_nz0(c, m);
                goto L_Return;

                L_801C3BBC:
                c.RA = 0x801C3BC4;
                GetSideToPlayer_nz0(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x216C;
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.RA = 0x801C3BDC;
                UnkCollisionFunc2_nz0(c, m);
                c.V0 = p.ReadU32(c.S1 + 0x8);
                c.V1 = p.ReadU16(c.S1 + 0x14);
                // The shift leaves 1 when +0x8 is negative; XOR with the facing picks 0x80182090
                // when they differ and 0x801820A0 when they match. Example: +0x8 = 0xFFFF8000 with
                // facing 0 gives 1, so 0x80182090 is used.
                c.V0 = c.V0 >> 31;
                c.V0 = c.V0 ^ c.V1;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x20A0;
                if (c.V0 != 0U) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x2090;
                }
                c.A1 = c.S1;
                c.RA = 0x801C3C0C;
                AnimateEntity_nz0(c, m);
                // Sub-step 0 moves with +0x8 = 0x8000 and sub-step 1 with 0xFFFF8000; any other
                // sub-step goes straight to the countdown and leaves +0x8 alone.
                c.V1 = p.ReadU16(c.S1 + 0x2E);
                if (c.V1 == 0U) {
                    c.V0 = 0x1;
                } else {
                    c.V0 = 0x1;
                    if (c.V1 == c.V0) {
                        c.V0 = 0xFFFF8000;
                        goto L_WalkBack;
                    }
                    c.V0 = 0xFFFF8000;
                    goto L_CheckCooldown;
                }
                c.V0 = 0x8000;
                p.WriteU32(c.S1 + 0x8, c.V0);
                // The offset is the halfword at 0x8007308E plus +0x2 minus the base in +0x9C,
                // sign-extended from 16 bits; 33 or more switches to sub-step 1. Example: a sum of
                // 0x150 against a base of 0x120 gives 48, which switches.
                c.V0 = 0x80070000;
                c.V0 = p.ReadU16(c.V0 + 0x308E);
                c.V1 = p.ReadU16(c.S1 + 0x2);
                c.A0 = p.ReadU16(c.S1 + 0x9C);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - c.A0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x21 ? 1 : 0);
                if (c.V0 != 0U) {
                    goto L_CheckCooldown;
                }
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 1;
                goto L_StoreSubStep;

                L_WalkBack:
                p.WriteU32(c.S1 + 0x8, c.V0);
                // Sub-step 1 computes the same offset and returns to sub-step 0 once it drops
                // below -32, which keeps the movement between the two limits around the base.
                c.V0 = 0x80070000;
                c.V0 = p.ReadU16(c.V0 + 0x308E);
                c.V1 = p.ReadU16(c.S1 + 0x2);
                c.A0 = p.ReadU16(c.S1 + 0x9C);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - c.A0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < -32 ? 1 : 0);
                if (c.V0 == 0U) {
                    goto L_CheckCooldown;
                }
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 - 1;
                L_StoreSubStep:
                p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                L_CheckCooldown:
                c.V0 = p.ReadU8(c.S1 + 0x7C);
                if (c.V0 != 0U) {
                    c.V0 = p.ReadU8(c.S1 + 0x7C);
                    c.V0 = c.V0 - 1;
                    p.WriteU8(c.S1 + 0x7C, (byte)c.V0);
                    goto L_Return;
                }
                c.RA = 0x801C3CD8;
                GetDistanceToPlayerX_nz0(c, m);
                c.V0 = (uint)((int)c.V0 < 0x30 ? 1 : 0);
                if (c.V0 == 0U) {
                    goto L_Return;
                }
                c.RA = 0x801C3CEC;
                GetDistanceToPlayerY_nz0(c, m);
                c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
                if (c.V0 == 0U) {
                    goto L_Return;
                }
                c.A0 = 0x4;
                c.RA = 0x801C3D00;
                SetStep_nz0(c, m);
                goto L_Return;

                L_801C3D08:
                c.A0 = 0x62B;
                // S2 is the child index, S3 walks halfwords from 0x80182134 and S4 walks halfwords
                // from 0x80182144, all advancing together once per child.
                c.S2 = 0x00000000u;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x3824);
                c.S3 = 0x80180000;
                c.S3 = c.S3 + 0x2134;
                c.S4 = 0x00000000u;
                c.RA = 0x801C3D28;
                Dispatcher.Call(c, m, c.V0);
                // The loop spawns children for indexes 0 to 6 and stops early when AllocEntity_nz0
                // returns 0.
                while (true) {
                    Interrupts.Poll(c, m);
                    // AllocEntity_nz0 gets the bounds 0x8007D858 and 0x8007EFD8, a span of 0x1780
                    // bytes.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801C3D38;
                    AllocEntity_nz0(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U) {
                        c.A0 = 0x28;
                        goto L_PiecesDone;
                    }
                    c.A0 = 0x28;
                    c.A1 = c.S0;
                    c.RA = 0x801C3D4C;
                    CreateEntityFromCurrentEntity_nz0(c, m);
                    // Each child copies the facing and takes byte 0x801820F4 + i as +0x88; its
                    // +0x2 has the S3 halfword subtracted when the facing is nonzero and added
                    // when it is zero.
                    c.V0 = p.ReadU16(c.S1 + 0x14);
                    p.WriteU16(c.S0 + 0x30, (ushort)c.S2);
                    p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V0 = p.ReadU8(c.At + 0x20F4);
                    p.WriteU8(c.S0 + 0x88, (byte)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0U) {
                        c.V0 = p.ReadU16(c.S0 + 0x2);
                        c.V1 = p.ReadU16(c.S3 + 0x0);
                        c.V0 = c.V0 - c.V1;
                    } else {
                        c.V0 = p.ReadU16(c.S0 + 0x2);
                        c.V1 = p.ReadU16(c.S3 + 0x0);
                        c.V0 = c.V0 + c.V1;
                    }
                    p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                    // +0x6 gets the S4 halfword added, and +0x8 and +0xC take words from
                    // 0x801820FC + 4i and 0x80182118 + 4i.
                    c.V0 = p.ReadU16(c.S0 + 0x6);
                    c.At = 0x80180000;
                    c.At = c.At + c.S4;
                    c.V1 = p.ReadU16(c.At + 0x2144);
                    c.S4 = c.S4 + 0x2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = c.S2 << 2;
                    p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = p.ReadU32(c.At + 0x20FC);
                    c.S3 = c.S3 + 0x2;
                    p.WriteU32(c.S0 + 0x8, c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = p.ReadU32(c.At + 0x2118);
                    c.S2 = c.S2 + 1;
                    p.WriteU32(c.S0 + 0xC, c.V0);
                    // The child's +0x30 ends with its index in the low byte and the parent's +0x30
                    // shifted into the high byte; parent 1 and index 3 give 0x103. The write after
                    // the loop covers the seventh child, which leaves by the break.
                    c.V0 = p.ReadU16(c.S1 + 0x30);
                    c.V1 = p.ReadU16(c.S0 + 0x30);
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 | c.V0;
                    c.V0 = (uint)((int)c.S2 < 0x7 ? 1 : 0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    p.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                }
                p.WriteU16(c.S0 + 0x30, (ushort)c.V1);

                L_PiecesDone:
                c.V0 = p.ReadU16(c.S1 + 0x30);
                if (c.V0 == 0U) {
                    c.S0 = c.S1 + 0xBC;
                } else {
                    c.S0 = c.S1 + 0xBC;
                    c.A0 = 0xA;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C3E24;
                    Dispatcher.Call(c, m, 0x801BBBC0);
                    c.V0 = p.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x1;
                    if (c.V0 != 0U) {
                        c.V0 = 0x13;
                    } else {
                        c.V0 = 0x13;
                        c.V0 = 0x1A;
                    }
                    // S1 + 0xEC is the same halfword as S0 + 0x30, so the 0x8000 ORed in next
                    // lands on 0x13 or 0x1A, giving 0x8013 for an odd +0x30 and 0x801A for an even
                    // one.
                    p.WriteU16(c.S1 + 0xEC, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S0 + 0x30);
                    // This entity's +0x30 is ORed into the shared mask at 0x8018208C, so the setup
                    // handler destroys any later entity whose +0x30 shares a bit with it.
                    c.V1 = 0x80180000;
                    c.V1 = p.ReadU32(c.V1 + 0x208C);
                    c.V0 = c.V0 | 0x8000;
                    p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 | c.V1;
                    c.At = 0x80180000;
                    p.WriteU32(c.At + 0x208C, c.V0);
                }
                L_Destroy:
                c.A0 = c.S1;
                c.RA = 0x801C3E70;
                DestroyEntity_nz0(c, m);
            }
            // Exit for the handlers before this label; it restores what the prologue saved and
            // pops the 0x28-byte frame.
            L_Return:
            c.RA = p.ReadU32(c.SP + 0x24);
            c.S4 = p.ReadU32(c.SP + 0x20);
            c.S3 = p.ReadU32(c.SP + 0x1C);
            c.S2 = p.ReadU32(c.SP + 0x18);
            c.S1 = p.ReadU32(c.SP + 0x14);
            c.S0 = p.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
            return;

            L_801C4654:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xC64;
            c.RA = 0x801C4664;
            InitializeEntity_nz0(c, m);
            c.RA = 0x801C466C;
            GetSideToPlayer_nz0(c, m);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.V0 = 0xA;
            p.WriteU16(c.S1 + 0x12, (ushort)c.V0);
            c.V0 = 0x200;
            p.WriteU8(c.S1 + 0x7D, (byte)0);
            p.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            L_801C468C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2188;
            c.RA = 0x801C469C;
            UnkCollisionFunc3_nz0(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0U) {
                goto L_UpdateHitbox;
            }
            c.RA = 0x801C46B0;
            GetSideToPlayer_nz0(c, m);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.A0 = 0x2;
            c.RA = 0x801C46C4;
            SetStep_nz0(c, m);
            goto L_UpdateHitbox;

            L_801C46CC:
            c.V0 = p.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0U) {
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0U) {
                    c.V0 = 0x3000;
                } else {
                    c.V0 = 0x3000;
                    c.V0 = 0xFFFFD000;
                }
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2210;
            c.A1 = c.S1;
            c.RA = 0x801C4714;
            AnimateEntity_nz0(c, m);
            // The facing follows the player only while the signed +0x52 halfword is zero; S0 keeps
            // the result of animation 0x80182210 for the check below.
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x52);
            if (c.V1 != 0U) {
                c.S0 = c.V0;
            } else {
                c.S0 = c.V0;
                c.RA = 0x801C472C;
                GetSideToPlayer_nz0(c, m);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            }
            // When the animation's low byte is zero, +0x8 is reset to the base value, and with the
            // X distance under 96 (0x60) the step becomes 3 with +0x7C = 1.
            c.V0 = c.S0 & 0xFF;
            if (c.V0 == 0U) {
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0U) {
                    c.V0 = 0x3000;
                } else {
                    c.V0 = 0x3000;
                    c.V0 = 0xFFFFD000;
                }
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C4760;
                GetDistanceToPlayerX_nz0(c, m);
                c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.A0 = 0x3;
                    c.RA = 0x801C4774;
                    SetStep_nz0(c, m);
                    c.V0 = 0x1;
                    p.WriteU8(c.S1 + 0x7C, (byte)c.V0);
                }
            }
            // The 0x300 nudge to +0x8 depends on +0x50 and the facing: for +0x50 of 1 or 4 it is
            // added when the facing is nonzero and subtracted when it is zero, and any other value
            // swaps the signs. Example: +0x50 = 2 with facing 1 goes to L_ForwardFacing and
            // subtracts 0x300.
            c.V1 = p.ReadU16(c.S1 + 0x50);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = 0x4;
            } else {
                c.V0 = 0x4;
                if (c.V1 != c.V0) {
                    goto L_ForwardFacing;
                }
            }
            c.V0 = p.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0U) {
                goto L_ForwardAdd;
            }
            c.V0 = p.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 - 0x300;
            goto L_StoreVelocity;
            L_ForwardFacing:
            c.V0 = p.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0U) {
                c.V0 = p.ReadU32(c.S1 + 0x8);
                c.V0 = c.V0 - 0x300;
                goto L_StoreVelocity;
            }
            L_ForwardAdd:
            c.V0 = p.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 + 0x300;
            goto L_StoreVelocity;

            L_801C47D8:
            c.V0 = p.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0U) {
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0U) {
                    c.V0 = 0xFFFFD000;
                } else {
                    c.V0 = 0xFFFFD000;
                    c.V0 = 0x3000;
                }
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2210;
            c.A1 = c.S1;
            c.RA = 0x801C4820;
            AnimateEntity_nz0(c, m);
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x52);
            if (c.V1 != 0U) {
                c.S0 = c.V0;
            } else {
                c.S0 = c.V0;
                c.RA = 0x801C4838;
                GetSideToPlayer_nz0(c, m);
                c.V0 = c.V0 & 0x1;
                c.V0 = c.V0 ^ 0x1;
                p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            }
            c.V0 = c.S0 & 0xFF;
            if (c.V0 == 0U) {
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0U) {
                    c.V0 = 0xFFFFD000;
                } else {
                    c.V0 = 0xFFFFD000;
                    c.V0 = 0x3000;
                }
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C486C;
                GetDistanceToPlayerX_nz0(c, m);
                c.V0 = (uint)((int)c.V0 < 0x51 ? 1 : 0);
                if (c.V0 == 0U) {
                    c.A0 = 0x2;
                    c.RA = 0x801C4880;
                    SetStep_nz0(c, m);
                    p.WriteU8(c.S1 + 0x7C, (byte)0);
                }
            }
            // Same pattern with 0x200: for +0x50 of 1 or 4 it is subtracted when the facing is
            // nonzero and added when it is zero, and other values swap the signs.
            c.V1 = p.ReadU16(c.S1 + 0x50);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = 0x4;
            } else {
                c.V0 = 0x4;
                if (c.V1 != c.V0) {
                    goto L_BackFacing;
                }
            }
            c.V0 = p.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0U) {
                goto L_BackSubtract;
            }
            c.V0 = p.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 + 0x200;
            goto L_StoreVelocity;
            L_BackFacing:
            c.V0 = p.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0U) {
                c.V0 = p.ReadU32(c.S1 + 0x8);
                c.V0 = c.V0 + 0x200;
                goto L_StoreVelocity;
            }
            L_BackSubtract:
            c.V0 = p.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 - 0x200;
            L_StoreVelocity:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2180;
            p.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801C48F0;
            UnkCollisionFunc2_nz0(c, m);
            // If bit 0x20 or bit 0x40 of the result is set, this pass's +0x8 is subtracted from
            // the word at +0x0 and +0x8 is zeroed.
            c.V0 = c.V0 & 0x60;
            if (c.V0 != 0U) {
                c.V0 = p.ReadU32(c.S1);
                c.V1 = p.ReadU32(c.S1 + 0x8);
                p.WriteU32(c.S1 + 0x8, 0U);
                c.V0 = c.V0 - c.V1;
                p.WriteU32(c.S1, c.V0);
            }
            // func_801C4550_nz0 runs on every pass through this tail, whichever branch was taken
            // above.
            c.RA = 0x801C4918;
            func_801C4550_nz0(c, m);
            goto L_UpdateHitbox;

            L_801C4920:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2244;
            c.A1 = c.S1;
            c.RA = 0x801C4930;
            AnimateEntity_nz0(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 != 0U) {
                c.V0 = c.V1 & 0x80;
                goto L_AttackFrameA;
            }
            c.V0 = c.V1 & 0x80;
            // Shared range check: an X distance under 89 (0x59) gives step 3 with +0x7C = 1,
            // otherwise step 2 with +0x7C = 0.
            L_AttackDistance:
            Interrupts.Poll(c, m);
            c.RA = 0x801C4948;
            GetDistanceToPlayerX_nz0(c, m);
            c.V0 = (uint)((int)c.V0 < 0x59 ? 1 : 0);
            if (c.V0 != 0U) {
                goto L_StepBack;
            }
            goto L_StepForward;
            L_AttackFrameA:
            if (c.V0 == 0U) {
                c.V0 = 0x7;
                goto L_UpdateHitbox;
            }
            c.V0 = 0x7;
            c.V1 = p.ReadU16(c.S1 + 0x50);
            if (c.V1 != c.V0) {
                goto L_UpdateHitbox;
            }
            c.A0 = 0x766;
            c.RA = 0x801C497C;
            PlaySfxPositional_nz0(c, m);
            // Children here come from the span 0x8007A958 to 0x8007C0D8; if AllocEntity_nz0
            // returns 0, only the hitbox refresh runs.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C498C;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0U) {
                c.A0 = 0x2A;
                goto L_UpdateHitbox;
            }
            c.A0 = 0x2A;
            c.A1 = c.S0;
            c.RA = 0x801C49A0;
            CreateEntityFromCurrentEntity_nz0(c, m);
            // The child copies the facing, has +0x6 lowered by 12, and has +0x2 moved 8 (added
            // when the facing is nonzero, subtracted when zero); its +0x30 keeps whatever
            // CreateEntityFromCurrentEntity_nz0 gave it.
            c.V0 = p.ReadU16(c.S1 + 0x14);
            p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 0x6);
            c.V1 = p.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0xC;
            if (c.V1 != 0U) {
                p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                goto L_OffsetRight;
            }
            p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            goto L_OffsetLeft;

            L_801C49C8:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2220;
            c.A1 = c.S1;
            c.RA = 0x801C49D8;
            AnimateEntity_nz0(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 == 0U) {
                c.V0 = c.V1 & 0x80;
                goto L_AttackDistance;
            }
            c.V0 = c.V1 & 0x80;
            if (c.V0 == 0U) {
                c.V0 = 0x6;
                goto L_UpdateHitbox;
            }
            c.V0 = 0x6;
            c.V1 = p.ReadU16(c.S1 + 0x50);
            if (c.V1 != c.V0) {
                goto L_UpdateHitbox;
            }
            c.A0 = 0x766;
            c.RA = 0x801C4A08;
            PlaySfxPositional_nz0(c, m);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C4A18;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0U) {
                c.A0 = 0x2A;
                goto L_UpdateHitbox;
            }
            c.A0 = 0x2A;
            c.A1 = c.S0;
            c.RA = 0x801C4A2C;
            CreateEntityFromCurrentEntity_nz0(c, m);
            c.V1 = p.ReadU16(c.S1 + 0x14);
            c.V0 = 0x1;
            p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 0x6);
            p.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            c.V1 = p.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 + 0xC;
            if (c.V1 == 0U) {
                p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                goto L_OffsetLeft;
            }
            p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            // Side offsets shared by the two variants above, chosen by the facing the child just
            // copied.
            L_OffsetRight:
            c.V0 = p.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 + 0x8;
            p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            goto L_UpdateHitbox;
            L_OffsetLeft:
            c.V0 = p.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 - 0x8;
            p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            goto L_UpdateHitbox;

            L_801C4A78:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2244;
            c.A1 = c.S1;
            c.RA = 0x801C4A88;
            AnimateEntity_nz0(c, m);
            c.V1 = c.V0;
            c.V0 = c.V1 & 0xFF;
            if (c.V0 != 0U) {
                c.V0 = c.V1 & 0x80;
                goto L_AttackFrameB;
            }
            c.V0 = c.V1 & 0x80;
            c.RA = 0x801C4AA0;
            GetDistanceToPlayerX_nz0(c, m);
            c.V0 = (uint)((int)c.V0 < 0x59 ? 1 : 0);
            if (c.V0 != 0U) {
                goto L_StepBack;
            }
            L_StepForward:
            c.A0 = 0x2;
            c.RA = 0x801C4AB4;
            SetStep_nz0(c, m);
            p.WriteU8(c.S1 + 0x7C, (byte)0);
            goto L_UpdateHitbox;
            L_StepBack:
            c.A0 = 0x3;
            c.RA = 0x801C4AC4;
            SetStep_nz0(c, m);
            c.V0 = 0x1;
            p.WriteU8(c.S1 + 0x7C, (byte)c.V0);
            goto L_UpdateHitbox;
            L_AttackFrameB:
            if (c.V0 == 0U) {
                c.V0 = 0x7;
                goto L_UpdateHitbox;
            }
            c.V0 = 0x7;
            c.V1 = p.ReadU16(c.S1 + 0x50);
            if (c.V1 != c.V0) {
                goto L_UpdateHitbox;
            }
            c.A0 = 0x766;
            c.RA = 0x801C4AF0;
            PlaySfxPositional_nz0(c, m);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C4B00;
            AllocEntity_nz0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0U) {
                c.A0 = 0x2A;
                goto L_UpdateHitbox;
            }
            c.A0 = 0x2A;
            c.A1 = c.S0;
            c.RA = 0x801C4B14;
            CreateEntityFromCurrentEntity_nz0(c, m);
            c.V1 = p.ReadU16(c.S1 + 0x14);
            c.V0 = 0x2;
            p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 0x6);
            p.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            c.V1 = p.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 - 0x28;
            if (c.V1 == 0U) {
                p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            } else {
                p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S0 + 0x2);
                c.V0 = c.V0 + 0x10;
                p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                goto L_UpdateHitbox;
            }
            c.V0 = p.ReadU16(c.S0 + 0x2);
            c.V0 = c.V0 - 0x10;
            p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
            goto L_UpdateHitbox;

            L_801C4B60:
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x80);
            if (c.V0 == 0U) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.S2 = c.A0 - 1;
                c.V0 = c.S2 & 0x7;
                if (c.V0 != 0U) {
                    p.WriteU16(c.S1 + 0x80, (ushort)c.S2);
                } else {
                    p.WriteU16(c.S1 + 0x80, (ushort)c.S2);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801C4B90;
                    AllocEntity_nz0(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0U) {
                        c.A0 = 0x2;
                    } else {
                        c.A0 = 0x2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801C4BA8;
                        Dispatcher.Call(c, m, 0x801BBBC0);
                        c.V0 = 0x2;
                        // The count divided by 8 picks a 4-byte row of halfword offsets: the one
                        // at 0x80182198 adds to +0x2 and the one at 0x8018219A adds to +0x6.
                        // Example: a count of 0x18 gives row 3, reading 0x801821A4 and 0x801821A6.
                        c.A0 = c.S2 << 16;
                        c.A0 = (uint)((int)c.A0 >> 19);
                        c.A0 = c.A0 << 2;
                        p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 0x2);
                        c.At = 0x80180000;
                        c.At = c.At + c.A0;
                        c.V1 = p.ReadU16(c.At + 0x2198);
                        c.V0 = c.V0 + c.V1;
                        p.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S0 + 0x6);
                        c.At = 0x80180000;
                        c.At = c.At + c.A0;
                        c.V1 = p.ReadU16(c.At + 0x219A);
                        c.V0 = c.V0 + c.V1;
                        p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    }
                }
            }
            // Animation 0x80182268 runs on every call; when it returns 0, a nonzero
            // func_801C4198_nz0 result destroys the entity, and otherwise a sub-step below 16
            // resets +0x56 to 0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2268;
            c.A1 = c.S1;
            c.RA = 0x801C4C04;
            AnimateEntity_nz0(c, m);
            if (c.V0 == 0U) {
                c.A0 = c.S1;
                c.RA = 0x801C4C14;
                func_801C4198_nz0(c, m);
                if (c.V0 != 0U) {
                    c.A0 = c.S1;
                    c.RA = 0x801C4C24;
                    DestroyEntity_nz0(c, m);
                    goto L_ReturnShort;
                }
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
                if (c.V0 != 0U) {
                    p.WriteU16(c.S1 + 0x56, (ushort)0);
                }
            }
            L_UpdateHitbox:
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU8(c.At + 0x2284);
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x2274;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = p.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16(c.S1 + 0x10, (ushort)c.V0);
            c.V0 = p.ReadU8(c.V1);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            p.WriteU16(c.S1 + 0x12, (ushort)c.V0);
            c.V0 = p.ReadU8(c.V1);
            p.WriteU8(c.S1 + 0x46, (byte)c.V0);
            c.V0 = p.ReadU8(c.V1 + 1);
            p.WriteU8(c.S1 + 0x47, (byte)c.V0);
            // Exit for the handlers after L_Return, including the countdown handler's destroy
            // branch; it pops the same 0x28-byte frame.
            L_ReturnShort:
            c.RA = p.ReadU32(c.SP + 0x24);
            c.S2 = p.ReadU32(c.SP + 0x20);
            c.S1 = p.ReadU32(c.SP + 0x1C);
            c.S0 = p.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x28;
        }
    }
}
