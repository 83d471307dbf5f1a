/*
 * Each call advances one servant entity (pointer in A0, kept in S0) by one frame. It picks a
 * target point, bends it along a moving curve, turns and moves the entity toward it, then runs a
 * state step chosen by the halfword at +0x2c. The first block rebuilds the entity's reference
 * position at +0x98/+0x9c, which later steps subtract from or add to. The state steps share the
 * scratch words at 0x80180000 minus 0x6cc4..0x6cdc. StateApproach reads the target point left
 * there in the same call, so the movement code must run before the state dispatch.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_tt_002 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateServantOfferHint(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Opens a 0x28-byte frame and saves S0 and RA there; they are restored at the end of
        // UpdateAnim.
        c.SP -= 0x28;
        mem.WriteU32(c.SP + 0x20, c.S0);
        c.S0 = c.A0;
        // Each reference coordinate is a global word shifted left 8 plus a sign-extended halfword.
        // For example, word 5 and halfword 0x40 give 5*256+64 = 0x540.
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 0x30b0);
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x308e);
        c.A0 = 0x80180000;
        c.A0 = mem.ReadU32(c.A0 - 0x6ce0);
        mem.WriteU32(c.SP + 0x24, c.RA);
        c.V0 = c.V0 << 0x8;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 0x98, c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 0x30b4);
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x3092);
        c.V0 = c.V0 << 0x8;
        c.V0 = c.V0 + c.V1;
        // Both paths store +0x9c. Only a nonzero word at -0x6ce0 also copies the halfword at
        // 0x800733fc minus 2 into +0x24, then into the word at -0x6d20.
        if (c.A0 == 0) {
            mem.WriteU32(c.S0 + 0x9c, c.V0);
        } else {
            mem.WriteU32(c.S0 + 0x9c, c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33fc);
            c.V0 = c.V0 - 0x2;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x24);
            c.At = 0x80180000;
            mem.WriteU32(c.At - 0x6d20, c.V0);
        }
        // Multiplies +0x30 by 12 as (v*2+v)*4, so entries are 12 bytes starting at 0x80172cb0. For
        // example, index 2 reads the entry at 0x80172cc8.
        c.V1 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80170000;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU32(c.At + 0x2cb0);
        c.V0 = 0xffffffff;
        // The target comes from the entity only when the entry's first word is not -1 and the
        // state at +0x2c is nonzero. Otherwise it is a fixed offset from two global halfwords.
        if (c.V1 != c.V0) {
            c.V0 = mem.ReadU16(c.S0 + 0x2c);
            if (c.V0 != 0) {
                goto TargetFromEntity;
            }
        }
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x33ec);
        // The side offset is -24 when the halfword at 0x800733ec is nonzero and +24 when it is
        // zero. The second write overrides the first.
        c.V0 = 0xffffffe8;
        c.At = 0x80180000;
        mem.WriteU16(c.At - 0x6cc0, (ushort)c.V0);
        if (c.V1 != 0) {
            c.V0 = 0x18;
        } else {
            c.V0 = 0x18;
            c.At = 0x80180000;
            mem.WriteU16(c.At - 0x6cc0, (ushort)c.V0);
        }
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33da);
        c.A0 = 0x80180000;
        c.A0 = (uint)(short)mem.ReadU16(c.A0 - 0x6cc0);
        c.V1 = 0x80070000;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x33de);
        c.V0 = c.V0 + c.A0;
        // The vertical target sits 0x20 above the halfword at 0x800733de.
        c.V1 = c.V1 - 0x20;
        goto StoreTargetOffset;
    // The target is the anchor in the words at -0x6d2c/-0x6d28 minus the reference position, which
    // reverses the addition StateInit makes when it stores them.
    TargetFromEntity:
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 0x6d2c);
        c.A0 = mem.ReadU32(c.S0 + 0x98);
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 0x6d28);
        c.A1 = mem.ReadU32(c.S0 + 0x9c);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 - c.A1;
    StoreTargetOffset:
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6cd4, c.V0);
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6cd0, c.V1);
        // The phase at +0x84 advances 0x10 per call and wraps inside 0..0xfff. For example, 0xff8
        // becomes 0x008. Its old value drives this frame's curve.
        c.A0 = mem.ReadU16(c.S0 + 0x84);
        c.V0 = mem.ReadU16(c.S0 + 0x84);
        c.A0 = c.A0 << 16;
        c.V1 = (uint)((int)c.A0 >> 16);
        c.A0 = c.A0 >> 31;
        // Adding the sign bit before the shift at 107 halves the phase rounding toward zero. For
        // example, -3 gives (-3+1)>>1 = -1.
        c.A0 = c.V1 + c.A0;
        c.V0 = c.V0 + 0x10;
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6ccc, c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x88);
        c.V0 = c.V0 & 0xfff;
        mem.WriteU16(c.S0 + 0x84, (ushort)c.V0);
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6cc4, c.V1);
        c.A0 = (uint)((int)c.A0 >> 1);
        c.RA = 0x801774E8;
        SoTN_main.rcos(c, m);
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 0x6cc4);
        // Radius (+0x88) times the rcos result, arithmetic-shifted right 12, is added to the
        // target X. A result of 0x1000 adds the whole radius.
        long LLR = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)LLR;c.HI = (uint)(LLR >> 32);
        c.A0 = 0x80180000;
        c.A0 = mem.ReadU32(c.A0 - 0x6ccc);
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 0x6cd4);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + c.V1;
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6cdc, c.V0);
        c.RA = 0x80177524;
        // rsin gets the full phase while rcos got the half phase. X therefore completes one swing
        // for every two in Y, tracing a figure-eight around the target.
        SoTN_main.rsin(c, m);
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 0x6cc4);
        // Halves the radius toward zero, so the vertical swing is half as wide as the horizontal
        // one.
        c.A0 = c.V1 >> 31;
        c.V1 = c.V1 + c.A0;
        c.V1 = (uint)((int)c.V1 >> 1);
        long LLR_2 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)LLR_2;c.HI = (uint)(LLR_2 >> 32);
        c.A1 = 0x80180000;
        c.A1 = (uint)(short)mem.ReadU16(c.A1 - 0x6cdc);
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 0x6cd0);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6cd8, c.V1);
        c.A2 = 0x80180000;
        c.A2 = (uint)(short)mem.ReadU16(c.A2 - 0x6cd8);
        c.A0 = c.S0;
        c.RA = 0x80177574;
        // The low halfwords of the curved target (-0x6cdc/-0x6cd8) are passed sign-extended.
        CalculateAngleToEntity_tt_002(c, m);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6ccc, c.V0);
        c.A0 = 0x80180000;
        c.A0 = (uint)(short)mem.ReadU16(c.A0 - 0x6ccc);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x86);
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 0x8a);
        c.RA = 0x8017759C;
        // The desired angle, the current heading (+0x86) and the turn step (+0x8a) go in. The
        // result becomes the new heading, stored both in -0x6cc8 and +0x86.
        StepAngleTowards_tt_002(c, m);
        c.V0 = c.V0 << 16;
        c.A1 = 0x80180000;
        c.A1 = mem.ReadU32(c.A1 - 0x6cdc);
        c.A2 = 0x80180000;
        c.A2 = mem.ReadU32(c.A2 - 0x6cd8);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6cc8, c.V0);
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU16(c.V0 - 0x6cc8);
        c.A0 = c.S0;
        mem.WriteU16(c.S0 + 0x86, (ushort)c.V0);
        c.RA = 0x801775D0;
        CalculateDistance_tt_002(c, m);
        c.V1 = c.V0;
        c.V0 = ((int)c.V1 < 60) ? 1u : 0;
        c.At = 0x80180000;
        mem.WriteU32(c.At - 0x6cc4, c.V1);
        // The distance tier sets the speed shift and the next turn step. Under 60 gives shift 3
        // and step 0x40, under 100 gives shift 4 and step 0x60, and otherwise shift 5 and step
        // 0x80. For example, distance 70 scales rsin/rcos of the heading by 16. Y velocity is the
        // negated sine.
        if (c.V0 != 0) {
            c.A0 = 0x80180000;
            c.A0 = mem.ReadU32(c.A0 - 0x6cc8);
            c.RA = 0x801775F8;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 3;
            c.A0 = 0x80180000;
            c.A0 = mem.ReadU32(c.A0 - 0x6cc8);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S0 + 0xc, c.V0);
            c.RA = 0x80177610;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 3;
            mem.WriteU32(c.S0 + 0x8, c.V0);
            c.V0 = 0x40;
        } else {
            c.V0 = ((int)c.V1 < 100) ? 1u : 0;
            if (c.V0 != 0) {
                c.A0 = 0x80180000;
                c.A0 = mem.ReadU32(c.A0 - 0x6cc8);
                c.RA = 0x8017763C;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                c.A0 = 0x80180000;
                c.A0 = mem.ReadU32(c.A0 - 0x6cc8);
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S0 + 0xc, c.V0);
                c.RA = 0x80177654;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                mem.WriteU32(c.S0 + 0x8, c.V0);
                c.V0 = 0x60;
            } else {
                c.A0 = 0x80180000;
                c.A0 = mem.ReadU32(c.A0 - 0x6cc8);
                c.RA = 0x80177674;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 5;
                c.A0 = 0x80180000;
                c.A0 = mem.ReadU32(c.A0 - 0x6cc8);
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S0 + 0xc, c.V0);
                c.RA = 0x8017768C;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 5;
                mem.WriteU32(c.S0 + 0x8, c.V0);
                c.V0 = 0x80;
            }
        }
        // This step is read by StepAngleTowards on the next call, not on this one.
        mem.WriteU16(c.S0 + 0x8a, (ushort)c.V0);
        // Position words at +0/+4 add the velocity words at +8/+0xc.
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU32(c.S0 + 0x8);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0x4);
        c.V1 = mem.ReadU32(c.S0 + 0xc);
        c.A0 = mem.ReadU16(c.S0 + 0x2c);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 0x4, c.V0);
        // Only states 0..4 index the jump table at 0x80173900 (4 bytes each). Larger states skip
        // straight to UpdateAnim.
        c.V0 = (c.A0 < 0x5) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.A0 << 2;
        } else {
            c.V0 = c.A0 << 2;
            c.At = 0x80170000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x3900);
            uint nextAddr = c.V0;
            if (nextAddr <= 0x80177758) {
                if (nextAddr == 0x801776E8) {
                    goto StateInit;
                }
                if (nextAddr == 0x80177758) {
                    goto StateApproach;
                }
            } else {
                if (nextAddr == 0x801777A8) {
                    goto StateLoadScript;
                }
                if (nextAddr == 0x801777EC) {
                    goto StateRunScript;
                }
                if (nextAddr == 0x80177904) {
                    goto StateFinish;
                }
            }
            // For a table address that matches no label, Dispatcher.Call runs it and the method
            // returns at once, without the UpdateAnim step or the frame restore.
            Dispatcher.Call(c, m, c.V0);
            return;
        // After initialization, the anchor is the table entry's first two words plus the reference
        // position. StateInit does not change +0x2c itself.
        StateInit:
            c.A0 = c.S0;
            c.RA = 0x801776F0;
            ExecuteAbilityInitialize_tt_002(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.A0 = mem.ReadU16(c.S0 + 0x30);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.At = 0x80170000;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU32(c.At + 0x2cb0);
            c.At = 0x80170000;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 0x2cb4);
            c.V0 = 0xffffffff;
            mem.WriteU16(c.S0 + 0x96, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x98);
            c.A1 = mem.ReadU32(c.S0 + 0x9c);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 + c.A1;
            c.At = 0x80180000;
            mem.WriteU32(c.At - 0x6d2c, c.V1);
            c.At = 0x80180000;
            mem.WriteU32(c.At - 0x6d28, c.A0);
            goto UpdateAnim;
        // The state advances once the curved target is closer than 32. At that point the halfword
        // at 0x800733ec is copied to +0x14.
        StateApproach:
            c.A0 = c.S0;
            c.RA = 0x80177760;
            SelectAnimationFrame(c, m);
            c.A1 = 0x80180000;
            c.A1 = mem.ReadU32(c.A1 - 0x6cdc);
            c.A2 = 0x80180000;
            c.A2 = mem.ReadU32(c.A2 - 0x6cd8);
            c.A0 = c.S0;
            c.RA = 0x80177778;
            CalculateDistance_tt_002(c, m);
            c.At = 0x80180000;
            mem.WriteU32(c.At - 0x6cc4, c.V0);
            c.V0 = ((int)c.V0 < 32) ? 1u : 0;
            if (c.V0 == 0) {
                goto UpdateAnim;
            }
            c.V0 = mem.ReadU16(c.S0 + 0x2c);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x33ec);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            goto UpdateAnim;
        // The entry's third word is a script pointer, kept at +0xa4. Its first halfword is loaded
        // as the countdown at +0xa8. The word at 0x80040000-0x3748 is cleared here and set to 1
        // only in StateFinish.
        StateLoadScript:
            c.V1 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80170000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU32(c.At + 0x2cb8);
            c.V0 = mem.ReadU16(c.S0 + 0x2c);
            mem.WriteU32(c.S0 + 0xa4, c.V1);
            c.V1 = mem.ReadU16(c.V1);
            c.V0 = c.V0 + 1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x3748, 0);
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0xa8, (ushort)c.V1);
            goto UpdateAnim;
        StateRunScript:
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33da);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0x2);
            // +0x14 becomes 1 when the halfword at 0x800733da is at least the entity's signed
            // +0x2, and 0 otherwise.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                goto ScriptStep;
            }
            mem.WriteU16(c.S0 + 0x14, (ushort)0);
        ScriptStep:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0xa8);
            if ((int)c.V0 >= 0) {
                c.A0 = c.V0;
            } else {
                c.A0 = c.V0;
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU32(c.V0 + 0x365c);
                c.V0 = ((int)c.V0 < 5) ? 1u : 0;
                if (c.V0 != 0) {
                    goto UpdateAnim;
                }
                c.V0 = mem.ReadU32(c.S0 + 0xa4);
                c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
                c.A0 = c.S0;
                c.RA = 0x80177850;
                SetAnimationFrame_tt_002(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0x2c);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                goto UpdateAnim;
            }
            c.V1 = 0x80170000;
            c.V1 = mem.ReadU32(c.V1 + 0x365c);
            c.V0 = 0x4;
            // The countdown drops only when that word equals 4 or is 99 or more. Otherwise it
            // holds this frame.
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 99) ? 1u : 0;
            } else {
                c.V0 = ((int)c.V1 < 99) ? 1u : 0;
                if (c.V0 != 0) {
                    goto ScriptCheckTimer;
                }
            }
            c.V0 = c.A0 - 1;
            mem.WriteU16(c.S0 + 0xa8, (ushort)c.V0);
        // The current 6-byte record fires only once the countdown goes negative.
        ScriptCheckTimer:
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0xa8);
            if ((int)c.V0 >= 0) {
                goto UpdateAnim;
            }
            c.V0 = mem.ReadU32(c.S0 + 0xa4);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
            c.A0 = c.S0;
            c.RA = 0x801778AC;
            SetAnimationFrame_tt_002(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0xa4);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x4);
            // A nonzero halfword at +4 spawns an event entity of type 0xde with that parameter,
            // and only if SearchForEntityInRange returns zero.
            if (c.V0 == 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.A1 = 0xde;
                c.RA = 0x801778CC;
                SearchForEntityInRange_tt_002(c, m);
                if (c.V0 != 0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.V0 = mem.ReadU32(c.S0 + 0xa4);
                    c.A2 = (uint)(short)mem.ReadU16(c.V0 + 0x4);
                    c.A1 = 0xde;
                    c.RA = 0x801778E8;
                    CreateEventEntity_Local(c, m);
                }
            }
            // Steps to the next 6-byte record and loads its first halfword as the countdown. A
            // negative value there ends the script on the next call.
            c.V0 = mem.ReadU32(c.S0 + 0xa4);
            c.V1 = c.V0 + 6;
            mem.WriteU32(c.S0 + 0xa4, c.V1);
            c.V0 = mem.ReadU16(c.V0 + 0x6);
            mem.WriteU16(c.S0 + 0xa8, (ushort)c.V0);
            goto UpdateAnim;
        // Sets frame 0xe, sets the global flag to 1, writes 0xd1 to +0x26, and resets the state to
        // 0.
        StateFinish:
            c.A0 = c.S0;
            c.A1 = 0xe;
            c.RA = 0x80177910;
            SetAnimationFrame_tt_002(c, m);
            c.V0 = 0x1;
            c.At = 0x80040000;
            mem.WriteU32(c.At - 0x3748, c.V0);
            c.V0 = 0xd1;
            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x2c, 0);
        }
    // Every path except the Dispatcher.Call fallback ends here. These calls update the animation
    // with table 0x80172b14, then the saved registers and stack are restored.
    UpdateAnim:
        c.A0 = c.S0;
        c.RA = 0x80177930;
        unused_39C8(c, m);
        c.A0 = c.S0;
        c.A2 = 0x80170000;
        c.A2 = c.A2 + 0x2b14;
        c.A1 = 0;
        c.RA = 0x80177944;
        ServantUpdateAnim_tt_002(c, m);
        c.RA = mem.ReadU32(c.SP + 0x24);
        c.S0 = mem.ReadU32(c.SP + 0x20);
        c.SP = c.SP + 0x28;
    }
}
