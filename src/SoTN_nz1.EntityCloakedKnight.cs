/*
 * Runs one update of the entity passed in A0, which is kept in S2 throughout, as a state machine.
 * The step halfword at +0x2C picks a state, the halfword at +0x2E picks a substep within it, and
 * SetStep_nz1 changes the step. Step 0 sets up the entity and two companion entities, step 2 waits
 * on GetDistanceToPlayerX_nz1, step 3 wanders between random targets, and step 4 runs a
 * five-substep attack through a jump table. Step 5 recoils, step 6 spawns entity 2 and destroys
 * itself, and step 0xFF edits +0x56 through a debug printout. Most paths meet at L_Update, which
 * turns the angle at +0x1E and computes a point at radius +0xA2 around the position.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCloakedKnight(CpuContext c, IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory __mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserve a 0x28-byte frame for RA and S0–S4. S2 holds the entity pointer so that it
        // survives the calls below, which overwrite A0.
        c.SP -= 0x28;
        __mem.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A0;
        __mem.WriteU32(c.SP + 0x24u, c.RA);
        __mem.WriteU32(c.SP + 0x20u, c.S4);
        __mem.WriteU32(c.SP + 0x1Cu, c.S3);
        __mem.WriteU32(c.SP + 0x14u, c.S1);
        __mem.WriteU32(c.SP + 0x10u, c.S0);
        // Bit 0x100 of the flags word at +0x34 forces step 6. SetStep_nz1 is only called when the
        // step is not already 6, so later calls with the flag still set don't call it again.
        c.V0 = __mem.ReadU32(c.S2 + 0x34u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0) {
            c.V0 = 6;
        } else {
            c.V0 = 6;
            c.V1 = __mem.ReadU16(c.S2 + 0x2Cu);
            if (c.V1 == c.V0) {
                c.V0 = 4;
                goto L_StepSelect;
            }
            c.V0 = 4;
            c.A0 = 0x6;
            c.RA = 0x801BBC58;
            SetStep_nz1(c, m);
        }
        // Reload the step, because SetStep_nz1 may have just changed it.
        c.V1 = __mem.ReadU16(c.S2 + 0x2Cu);
        c.V0 = 4;
    L_StepSelect:
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                // Below 5 and not 4: 2 waits, 3 (the only value left at 3 or more) wanders, 1 goes
                // straight to L_Update, and 0 initializes.
                if (c.V1 == c.A0) {
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    goto L_WaitForPlayer;
                }
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    goto L_Wander;
                }
                if (c.V1 != 0) {
                    goto L_Update;
                }
                goto L_Init;
            }
            c.V0 = 0x6;
            // Above 4: 6 and 5 have their own steps, 0xFF is the debug step, and every other value
            // only runs L_Update.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x6 ? 1 : 0);
                goto L_Step6;
            }
            c.V0 = (uint)((int)c.V1 < 0x6 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0xFF;
                goto L_Step5;
            }
            c.V0 = 0xFF;
            if (c.V1 != c.V0) {
                goto L_Update;
            }
            goto L_StepDebug;
        L_Init:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xBF4;
            c.RA = 0x801BBCC4;
            InitializeEntity_nz1(c, m);
            c.A0 = 0x1;
            c.V0 = 0x1;
            // +0x56 starts at 1. Step 5 raises it to 2 and restores 1 when its recoil ends, and
            // step 0xFF changes it by one per press.
            __mem.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
            c.V0 = 0xB;
            __mem.WriteU16(c.S2 + 0x12u, (ushort)c.V0);
            // Calls through the function pointer stored at 0x8003C7B8 with A0 = A1 = 1. The low 16
            // bits of the result, sign-extended, form an index; -1 destroys this entity and
            // returns without reaching L_Update.
            c.V0 = 0x80040000;
            c.V0 = __mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1;
            c.RA = 0x801BBCEC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A3 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A3 != c.V0) {
                c.V0 = c.A3 << 1;
            } else {
                c.V0 = c.A3 << 1;
                c.A0 = c.S2;
                c.RA = 0x801BBD08;
                DestroyEntity_nz1(c, m);
                goto L_Return;
            }
            // The shifts and adds form index*0x34 (3, 12, 13, then 52 times A3), so the record
            // address is 0x80086FEC + 0x34*index. For example, index 2 gives 0x80087054.
            c.V0 = c.V0 + c.A3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A2 = c.V0 + c.V1;
            c.A0 = 0x3C;
            c.A1 = c.S2 + 0xBC;
            // The index goes to +0x64 and the record pointer to +0x7C, which step 3 reads back for
            // its target. Flag 0x800000 is also set in +0x34.
            c.V0 = __mem.ReadU32(c.S2 + 0x34u);
            c.V1 = 0x800000;
            __mem.WriteU32(c.S2 + 0x64u, c.A3);
            __mem.WriteU32(c.S2 + 0x7Cu, c.A2);
            c.V0 = c.V0 | c.V1;
            __mem.WriteU32(c.S2 + 0x34u, c.V0);
            // Fill the record: bytes +0xC and +0xD get 2, bytes +0x4 to +0x6 get 0xC0, halfword
            // +0x26 gets 0xC0 and halfword +0x32 gets 0xA.
            c.V0 = 0x2;
            __mem.WriteU8(c.A2 + 0xD, (byte)c.V0);
            __mem.WriteU8(c.A2 + 0xC, (byte)c.V0);
            c.V0 = 0xC0;
            __mem.WriteU8(c.A2 + 0x6, (byte)c.V0);
            __mem.WriteU8(c.A2 + 0x5, (byte)c.V0);
            __mem.WriteU8(c.A2 + 0x4, (byte)c.V0);
            c.V0 = 0xC0;
            __mem.WriteU16(c.A2 + 0x26, (ushort)c.V0);
            c.V0 = 0xA;
            __mem.WriteU16(c.A2 + 0x32, (ushort)c.V0);
            // Creates entity 0x3C in the block at S2+0xBC, then 0x3D at S2+0x178, 0xBC bytes
            // further on. Their +0x24 halfwords (S2+0xE0 and S2+0x19C) are set to this entity's
            // +0x24 minus 1 and plus 1.
            c.RA = 0x801BBD7C;
            CreateEntityFromCurrentEntity_nz1(c, m);
            c.A0 = 0x3D;
            c.V0 = __mem.ReadU16(c.S2 + 0x24u);
            c.A1 = c.S2 + 0x178;
            c.V0 = c.V0 - 1;
            __mem.WriteU16(c.S2 + 0xE0u, (ushort)c.V0);
            c.RA = 0x801BBD94;
            CreateEntityFromCurrentEntity_nz1(c, m);
            c.V0 = __mem.ReadU16(c.S2 + 0x24u);
            c.A0 = 0x2;
            c.V0 = c.V0 + 1;
            __mem.WriteU16(c.S2 + 0x19C, (ushort)c.V0);
            c.RA = 0x801BBDA8;
            SetStep_nz1(c, m);
            goto L_Update;
        L_WaitForPlayer:
            c.RA = 0x801BBDB8;
            // Signed compare: a distance under 0x50 (80) sets radius +0xA2 to 0x20 and enters step
            // 3. Otherwise this call only runs L_Update.
            GetDistanceToPlayerX_nz1(c, m);
            c.V0 = (uint)((int)c.V0 < 0x50 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x20;
                goto L_Update;
            }
            c.V0 = 0x20;
            __mem.WriteU16(c.S2 + 0xA2u, (ushort)c.V0);
            goto L_SetStep3;
        L_Wander:
            c.V1 = __mem.ReadU16(c.S2 + 0x2Eu);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_Update;
                    }
                } else {
                    if (c.V1 == c.A0) {
                        c.V0 = 0x3;
                        goto L_Turn;
                    }
                    c.V0 = 0x3;
                    if (c.V1 != c.V0) {
                        goto L_Update;
                    }
                    goto L_Fly;
                }
                c.RA = 0x801BBE14;
                // Substep 0: the low two bits of the routine's result plus 1 (so 1 to 4) become
                // the count at +0x94 of targets to reach before step 4. +0x84 is then cleared and
                // substep 1 runs in the same call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC6E0);
                c.V0 = c.V0 & 0x3;
                c.V1 = __mem.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 + 1;
                __mem.WriteU16(c.S2 + 0x94u, (ushort)c.V0);
                __mem.WriteU16(c.S2 + 0x84u, (ushort)0);
                c.V1 = c.V1 + 1;
                __mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V1);
            }
            c.RA = 0x801BBE38;
            // Substep 1: the angle is 0x200 plus four times the routine's result. The offsets are
            // cos and sin times 96 (x*3<<5), shifted right by 12, with the Y offset negated.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC6E0);
            c.V0 = c.V0 << 2;
            c.S1 = c.V0 + 0x200;
            c.A0 = c.S1;
            c.RA = 0x801BBE48;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.S4 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S1;
            c.RA = 0x801BBE60;
            SoTN_main.rsin(c, m);
            // Both squares are taken now so that their sum can go to SquareRoot0 once the target
            // is stored.
            long result1 = (long)(int)c.S4 * (long)(int)c.S4;
            c.LO = (uint)result1;
            c.HI = (uint)(result1 >> 32);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.A1 = c.LO;
            c.V1 = 0 - c.V1;
            c.S3 = (uint)((int)c.V1 >> 12);
            long result2 = (long)(int)c.S3 * (long)(int)c.S3;
            c.LO = (uint)result2;
            c.HI = (uint)(result2 >> 32);
            // The target is the halfwords at 0x800733DA and 0x800733DE plus the offsets, written
            // to the record's +0x8 and +0xA.
            c.V0 = 0x80070000;
            c.V0 = __mem.ReadU16(c.V0 + 0x33DA);
            c.A2 = __mem.ReadU32(c.S2 + 0x7Cu);
            c.V0 = c.V0 + c.S4;
            __mem.WriteU16(c.A2 + 0x8u, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = __mem.ReadU16(c.V0 + 0x33DE);
            c.V0 = c.V0 + c.S3;
            __mem.WriteU16(c.A2 + 0xA, (ushort)c.V0);
            c.A0 = c.LO;
            c.A0 = c.A1 + c.A0;
            c.RA = 0x801BBEB4;
            SoTN_main.SquareRoot0(c, m);
            // The offset length takes the sign of the X offset and becomes the turn target +0x9C.
            // +0x80 = 0x80 is the flight timer, and the substep moves on to 2.
            if ((int)c.S4 >= 0) {
                c.S0 = c.V0;
            } else {
                c.S0 = c.V0;
                c.S0 = 0 - c.S0;
            }
            c.V0 = __mem.ReadU16(c.S2 + 0x2Eu);
            c.V1 = 0x80;
            __mem.WriteU16(c.S2 + 0x9C, (ushort)c.S0);
            __mem.WriteU16(c.S2 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            __mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
        L_Turn:
            c.A0 = c.S2 + 0x9E;
            c.A1 = (uint)(short)__mem.ReadU16(c.S2 + 0x9Cu);
            c.A2 = 0x4;
            c.RA = 0x801BBEE8;
            StepTowards_nz1(c, m);
            if (c.V0 == 0) {
                goto L_Update;
            }
            c.V0 = __mem.ReadU16(c.S2 + 0x2Eu);
            c.V0 = c.V0 + 1;
            goto L_SetSubStep;
        L_Fly:
            c.RA = 0x801BBF04;
            // Substep 3: the timer +0x80 counts down, and at zero the substep drops back to 1 to
            // choose a new target.
            MoveEntity_nz1(c, m);
            c.V0 = __mem.ReadU16(c.S2 + 0x80u);
            c.V0 = c.V0 - 1;
            __mem.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                __mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
            }
            c.A2 = __mem.ReadU32(c.S2 + 0x7Cu);
            // dx and dy are the record's +0x8 and +0xA minus this entity's halfwords at +0x2 and
            // +0x6.
            c.V0 = (uint)(short)__mem.ReadU16(c.S2 + 0x2u);
            c.V1 = (uint)(short)__mem.ReadU16(c.A2 + 0x8u);
            c.S4 = c.V1 - c.V0;
            long result3 = (long)(int)c.S4 * (long)(int)c.S4;
            c.LO = (uint)result3;
            c.HI = (uint)(result3 >> 32);
            c.V1 = (uint)(short)__mem.ReadU16(c.A2 + 0xA);
            c.V0 = (uint)(short)__mem.ReadU16(c.S2 + 0x6u);
            c.A1 = c.LO;
            c.S3 = c.V1 - c.V0;
            long result4 = (long)(int)c.S3 * (long)(int)c.S3;
            c.LO = (uint)result4;
            c.HI = (uint)(result4 >> 32);
            c.A0 = c.LO;
            c.A0 = c.A1 + c.A0;
            c.RA = 0x801BBF60;
            SoTN_main.SquareRoot0(c, m);
            // Speed is twice the distance, capped at 0x30. For example, dx=30 and dy=40 give a
            // root of 50, doubled to 100, then capped to 48.
            c.S0 = c.V0 << 1;
            c.V0 = (uint)((int)c.S0 < 0x31 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = c.S3;
            } else {
                c.A0 = c.S3;
                c.S0 = 0x30;
            }
            c.A1 = c.S4;
            c.RA = 0x801BBF7C;
            // ratan2 takes dy in A0 and dx in A1. The velocity words +0x8 and +0xC become speed
            // times rcos and rsin of the result.
            SoTN_main.ratan2(c, m);
            c.S1 = c.V0;
            c.A0 = c.S1;
            c.RA = 0x801BBF88;
            SoTN_main.rcos(c, m);
            long result5 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)result5;
            c.HI = (uint)(result5 >> 32);
            c.A0 = c.S1;
            c.V0 = c.LO;
            __mem.WriteU32(c.S2 + 0x8u, c.V0);
            c.RA = 0x801BBF9C;
            SoTN_main.rsin(c, m);
            long result6 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)result6;
            c.HI = (uint)(result6 >> 32);
            c.V0 = c.LO;
            __mem.WriteU32(c.S2 + 0xC, c.V0);
            // A speed under 6 counts as arrival: the substep returns to 1 and +0x94 drops. When
            // +0x94 hits 0, step 4 is set, but the rest of this block still runs.
            c.V0 = (uint)((int)c.S0 < 0x6 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 0x1;
            } else {
                c.V1 = 0x1;
                c.V0 = __mem.ReadU16(c.S2 + 0x94u);
                __mem.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
                c.V0 = c.V0 - 1;
                __mem.WriteU16(c.S2 + 0x94u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    c.A0 = 0x4;
                    c.RA = 0x801BBFD8;
                    SetStep_nz1(c, m);
                }
            }
            // +0x9E is steered toward the speed, negated when dx is negative.
            if ((int)c.S4 >= 0) {
                c.A0 = c.S2 + 0x9E;
            } else {
                c.A0 = c.S2 + 0x9E;
                c.S0 = 0 - c.S0;
            }
            c.A1 = c.S0;
            c.A2 = 4u;
            c.RA = 0x801BBFF0;
            StepTowards_nz1(c, m);
            // If either low bit of byte +0x48 is set, step 5 is set, even if step 4 was just set
            // above.
            c.V0 = __mem.ReadU8(c.S2 + 0x48u);
            c.V0 = c.V0 & 0x3;
            if (c.V0 == 0) {
                goto L_Update;
            }
            c.A0 = 0x5;
            c.RA = 0x801BC00C;
            SetStep_nz1(c, m);
            goto L_Update;
        }
        // Step 4: substeps 0 to 4 index a five-word table at 0x801A5B70 (substep*4), whose entries
        // map to the labels below. An unsigned substep of 5 or more skips to L_Update.
        c.V1 = __mem.ReadU16(c.S2 + 0x2Eu);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L_Update;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        c.V0 = __mem.ReadU32(c.At + 0x5B70u);
        uint method = c.V0;
        switch (method) {
            case 0x801BC040:
                goto L_Attack0;
            case 0x801BC0A0:
                goto L_Attack1;
            case 0x801BC13C:
                goto L_Attack2;
            case 0x801BC18C:
                goto L_Attack3;
            case 0x801BC1C4:
                goto L_Attack4;
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
    L_Attack0:
        c.A0 = c.S2 + 0x9E;
        c.A1 = 0x80;
        c.A2 = 0x4;
        c.V0 = 0x1;
        __mem.WriteU8(c.S2 + 0x86, (byte)c.V0);
        __mem.WriteU32(c.S2 + 0x8, (uint)0);
        __mem.WriteU32(c.S2 + 0xC, (uint)0);
        c.RA = 0x801BC060;
        StepTowards_nz1(c, m);
        if (c.V0 != 0) {
            c.V0 = __mem.ReadU16(c.S2 + 0x2Eu);
            c.V0 = c.V0 + 1;
            __mem.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        }
        // Sound 0x60A plays only when the low three bits of the word at 0x8003C998 are zero.
        // Substeps 0 and 1 both make this check.
        c.V0 = 0x80040000;
        c.V0 = __mem.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 0x7;
        if (c.V0 != 0) {
            goto L_AttackSpin;
        }
        c.A0 = 0x60A;
        c.RA = 0x801BC098;
        PlaySfxPositional_nz1(c, m);
        goto L_AttackSpin;
    L_Attack1:
        c.A1 = 0x80070000;
        // Substep 1: compares the angle to the entity at 0x800733D8 with this entity's angle
        // +0x1E, both masked to 12 bits. Within 32 either way, +0x9E is zeroed.
        c.A1 = c.A1 + 0x33D8;
        c.A0 = c.S2;
        c.RA = 0x801BC0B0;
        GetAngleBetweenEntities_nz1(c, m);
        c.V1 = __mem.ReadU16(c.S2 + 0x1Eu);
        c.S1 = c.V0 & 0x0FFF;
        c.V1 = c.V1 & 0x0FFF;
        c.S1 = c.S1 - c.V1;
        if ((int)c.S1 >= 0) {
            c.V0 = c.S1;
        } else {
            c.V0 = c.S1;
            c.V0 = 0 - c.V0;
        }
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 != 0) {
            __mem.WriteU16(c.S2 + 0x9E, (ushort)0);
        }
        c.V0 = 0x80040000;
        c.V0 = __mem.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 0x7;
        if (c.V0 != 0) {
            c.A0 = c.S2 + 0x9E;
        } else {
            c.A0 = c.S2 + 0x9E;
            c.A0 = 0x60A;
            c.RA = 0x801BC0FC;
            PlaySfxPositional_nz1(c, m);
            c.A0 = c.S2 + 0x9E;
        }
        // +0x9E eases toward 0 by 1 per call. A nonzero result sets the timer +0x80 to 0x20 and
        // advances the substep.
        c.A1 = 0;
        c.A2 = 0x1;
        c.RA = 0x801BC10C;
        StepTowards_nz1(c, m);
        if (c.V0 == 0) {
            c.V1 = 0x20;
        } else {
            c.V1 = 0x20;
            c.V0 = __mem.ReadU16(c.S2 + 0x2Eu);
            __mem.WriteU16(c.S2 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            __mem.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        }
    L_AttackSpin:
        c.V0 = __mem.ReadU16(c.S2 + 0x196u);
        c.V0 = c.V0 + 0x100;
        c.V0 = c.V0 & 0x0FFF;
        __mem.WriteU16(c.S2 + 0x196, (ushort)c.V0);
        goto L_Update;
    L_Attack2:
        c.A0 = c.S2 + 0x196;
        c.A1 = (uint)(short)__mem.ReadU16(c.S2 + 0x1E);
        c.A2 = 0xC0;
        c.A1 = c.A1 - 0x400;
        c.A1 = c.A1 & 0x0FFF;
        c.RA = 0x801BC154;
        StepTowards_nz1(c, m);
        c.V0 = __mem.ReadU16(c.S2 + 0x80u);
        c.V0 = c.V0 - 1;
        __mem.WriteU16(c.S2 + 0x80, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L_Update;
        }
        c.A0 = 0x689;
        c.RA = 0x801BC178;
        PlaySfxPositional_nz1(c, m);
        c.A0 = 0x71E;
        c.RA = 0x801BC180;
        PlaySfxPositional_nz1(c, m);
        c.V0 = __mem.ReadU16(c.S2 + 0x2Eu);
        c.V0 = c.V0 + 1;
        goto L_SetSubStep;
    L_Attack3:
        c.V0 = __mem.ReadU16(c.S2 + 0xA2u);
        c.V0 = c.V0 + 0x8;
        __mem.WriteU16(c.S2 + 0xA2, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0xA1 ? 1 : 0);
        if (c.V0 != 0) {
            goto L_Update;
        }
        c.V0 = __mem.ReadU16(c.S2 + 0x2Eu);
        __mem.WriteU8(c.S2 + 0x86, (byte)0);
        c.V0 = c.V0 + 1;
    L_SetSubStep:
        __mem.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
        goto L_Update;
    L_Attack4:
        c.A0 = c.S2 + 0xA2;
        c.A1 = 0x20;
        c.A2 = 0x1;
        c.RA = 0x801BC1D4;
        StepTowards_nz1(c, m);
        if (c.V0 != 0) {
            goto L_SetStep3;
        }
        goto L_Update;
    L_Step5:
        c.V1 = __mem.ReadU16(c.S2 + 0x2Eu);
        if (c.V1 == 0) {
            c.V0 = 0x1;
        } else {
            c.V0 = 0x1;
            if (c.V1 != c.V0) {
                goto L_Update;
            }
            goto L_Step5Move;
        }
        c.V0 = __mem.ReadU16(c.S2 + 0x14u);
        if (c.V0 != 0) {
            c.V0 = 0x20000;
        } else {
            c.V0 = 0xFFFE0000;
        }
        __mem.WriteU32(c.S2 + 0x8u, c.V0);
        c.A0 = 0x71F;
        c.V0 = 0x18;
        __mem.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
        c.V0 = 0x2;
        __mem.WriteU32(c.S2 + 0xCu, (uint)0);
        __mem.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
        c.RA = 0x801BC240;
        PlaySfxPositional_nz1(c, m);
        c.V0 = __mem.ReadU16(c.S2 + 0x2Eu);
        c.V0 = c.V0 + 1;
        __mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
    L_Step5Move:
        c.RA = 0x801BC258;
        // Each call removes 1/32 of each velocity. Adding 0x1F before the arithmetic shift rounds
        // negative values toward zero, so 0x20000 becomes 0x1F000 and -0x20000 becomes -0x1F000.
        MoveEntity_nz1(c, m);
        c.V1 = __mem.ReadU32(c.S2 + 0x8u);
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 0x1F;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A0 = __mem.ReadU32(c.S2 + 0xCu);
        c.V0 = c.V1 - c.V0;
        __mem.WriteU32(c.S2 + 0x8u, c.V0);
        if ((int)c.A0 >= 0x0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.V0 = c.A0 + 0x1F;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V1 = __mem.ReadU16(c.S2 + 0x80u);
        c.V0 = c.A0 - c.V0;
        __mem.WriteU32(c.S2 + 0xCu, c.V0);
        // After 24 calls, +0x56 returns to 1 and step 3 resumes.
        c.V1 = c.V1 - 1;
        __mem.WriteU16(c.S2 + 0x80u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) {
            c.V0 = 0x1;
            goto L_Update;
        }
        c.V0 = 0x1;
        __mem.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
    L_SetStep3:
        c.A0 = 0x3;
        c.RA = 0x801BC2B8;
        SetStep_nz1(c, m);
        goto L_Update;
    L_Step6:
        __mem.WriteU16(c.S2 + 0x3Cu, (ushort)0);
        c.A0 = 0x720;
        c.RA = 0x801BC2CC;
        PlaySfxPositional_nz1(c, m);
        c.A0 = 0x684;
        c.RA = 0x801BC2D4;
        PlaySfxPositional_nz1(c, m);
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801BC2E4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
        c.S0 = c.V0;
        // A zero result skips the spawn. Otherwise entity 2 is created from this one at the
        // returned address, and its +0x30 is set to 2.
        if (c.S0 == 0) {
            c.A0 = 0x2;
        } else {
            c.A0 = 0x2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801BC2FC;
            CreateEntityFromEntity_nz1(c, m);
            c.V0 = 0x2;
            __mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        }
        // Flag 0x2000 is set at +0x1AC, which is offset +0x34 within the block at +0x178, before
        // this entity is destroyed. The jump then skips L_Update.
        c.V0 = __mem.ReadU32(c.S2 + 0x1ACu);
        c.A0 = c.S2;
        c.V0 = c.V0 | 0x2000;
        __mem.WriteU32(c.A0 + 0x1AC, c.V0);
        c.RA = 0x801BC318;
        DestroyEntity_nz1(c, m);
        goto L_Return;
    L_StepDebug:
        c.A1 = (uint)(short)__mem.ReadU16(c.S2 + 0x56u);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 0x5B60;
        c.RA = 0x801BC334;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000;
        c.V0 = __mem.ReadU16(c.V0 + 0x7498);
        // Bit 0x80 raises +0x56 once per press, with +0x30 as the latch until the bit clears.
        // While latched, the code jumps to L_Update and skips the 0x20 check.
        c.V0 = c.V0 & 0x80;
        if (c.V0 != 0) {
            c.V0 = __mem.ReadU16(c.S2 + 0x30);
            if (c.V0 != 0) {
                goto L_Update;
            }
            c.V0 = __mem.ReadU16(c.S2 + 0x56u);
            c.V1 = __mem.ReadU16(c.S2 + 0x30);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 0x1;
            __mem.WriteU16(c.S2 + 0x56, (ushort)c.V0);
            __mem.WriteU16(c.S2 + 0x30, (ushort)c.V1);
        } else {
            __mem.WriteU16(c.S2 + 0x30, (ushort)0);
        }
        c.V0 = 0x80090000;
        c.V0 = __mem.ReadU16(c.V0 + 0x7498);
        // Bit 0x20 lowers +0x56 the same way, with +0x2E as its latch.
        c.V0 = c.V0 & 0x20;
        if (c.V0 != 0) {
            c.V0 = __mem.ReadU16(c.S2 + 0x2Eu);
            if (c.V0 == 0) {
                c.V0 = __mem.ReadU16(c.S2 + 0x56u);
                c.V1 = __mem.ReadU16(c.S2 + 0x2Eu);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 0x1;
                __mem.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
                __mem.WriteU16(c.S2 + 0x2Eu, (ushort)c.V1);
            }
        } else {
            __mem.WriteU16(c.S2 + 0x2Eu, (ushort)0);
        }
    L_Update:
        c.V0 = __mem.ReadU32(c.S2 + 0x34u);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) {
            c.S4 = __mem.ReadU32(c.S2);
            c.V1 = __mem.ReadU16(c.S2 + 0x1Eu);
            c.V0 = __mem.ReadU16(c.S2 + 0x9Eu);
            c.S3 = __mem.ReadU32(c.S2 + 0x4);
            c.S0 = (uint)(short)__mem.ReadU16(c.S2 + 0xA2u);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V1 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            __mem.WriteU16(c.S2 + 0x1Eu, (ushort)c.V1);
            c.RA = 0x801BC404;
            SoTN_main.rcos(c, m);
            // radius*rcos, shifted left by 4, is added to the X word. If rcos returns 0x1000, a
            // radius of 0x20 adds 0x200000.
            long result1 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)result1;
            c.HI = (uint)(result1 >> 32);
            c.A0 = c.S1;
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.S4 = c.S4 + c.V0;
            c.RA = 0x801BC41C;
            SoTN_main.rsin(c, m);
            long result2 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)result2;
            c.HI = (uint)(result2 >> 32);
            // +0x196 is steered toward the new angle minus 0x400 by up to 0x10 per call, and the
            // point is stored at +0x200 and +0x204.
            c.A0 = c.S2 + 0x196u;
            c.A1 = c.S1 - 0x400;
            c.A1 = c.A1 & 0x0FFF;
            c.A2 = 0x10;
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.S3 = c.S3 + c.V0;
            c.RA = 0x801BC440;
            StepTowards_nz1(c, m);
            c.V0 = 0x80040000;
            c.V0 = __mem.ReadU32(c.V0 - 0x3668);
            __mem.WriteU32(c.S2 + 0x200u, c.S4);
            // When the low four bits of the word at 0x8003C998 are zero and the step isn't 5,
            // entity 0x3E is spawned at an address from 0x801B038C. The new entity's +0x80 gets
            // this entity's pointer, and its +0x24 gets this entity's +0x24 plus 1.
            c.V0 = c.V0 & 0xF;
            if (c.V0 != 0) {
                __mem.WriteU32(c.S2 + 0x204u, c.S3);
            } else {
                __mem.WriteU32(c.S2 + 0x204u, c.S3);
                c.V1 = __mem.ReadU16(c.S2 + 0x2Cu);
                c.V0 = 0x5;
                if (c.V1 != c.V0) {
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801BC478;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 0x3E;
                    } else {
                        c.A0 = 0x3E;
                        c.A1 = c.S2;
                        c.A2 = c.S0;
                        c.RA = 0x801BC490;
                        CreateEntityFromEntity_nz1(c, m);
                        __mem.WriteU32(c.S0 + 0x80, c.S2);
                        c.V0 = __mem.ReadU16(c.S2 + 0x24u);
                        c.V0 = c.V0 + 1;
                        __mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                    }
                }
            }
        }
    L_Return:
        c.RA = __mem.ReadU32(c.SP + 0x24);
        c.S4 = __mem.ReadU32(c.SP + 0x20);
        c.S3 = __mem.ReadU32(c.SP + 0x1C);
        c.S2 = __mem.ReadU32(c.SP + 0x18);
        c.S1 = __mem.ReadU32(c.SP + 0x14);
        c.S0 = __mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }
}
