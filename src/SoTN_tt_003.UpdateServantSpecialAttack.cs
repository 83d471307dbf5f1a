/*
 * Runs one frame of a step-driven behavior for the entity whose address arrives in A0. The step is
 * the halfword at entity offset 44, and it selects the work for this frame: chasing a target
 * entity, rolling a weighted random pattern and playing it, rising away, or, in the later steps,
 * checking distance to a point and playing a timed frame sequence. Values that must last between
 * frames are kept in globals near 2149056512: target position, pattern index, sequence pointer and
 * timer, and the last animation result. The early steps exit through UpdateAnim and the later ones
 * through Finish; both end with a ServantUpdateAnim_tt_003 call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
    public static partial class SoTN_tt_003 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateServantSpecialAttack(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory) m;
    uint jumpTarget;
    long product;
    // When the global word at 2149056512 - 31020 is nonzero, the halfword at +36 is set to the
    // global halfword at 2147942400 + 13308 minus 2.
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31020u);
    // Opens a 24-byte frame and saves S0, plus RA in either branch. S0 then holds the entity
    // address for the rest of the method.
    c.SP = c.SP - 24u;
    mem.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    if (c.V0 == 0u) {
        mem.WriteU32(c.SP + 20u, c.RA);
    } else {
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 13308u);
        c.V0 = c.V0 - 2u;
        mem.WriteU16(c.S0 + 36u, unchecked((ushort) c.V0));
    }
    // Steps 0 to 5 read a code address from a word table at 2148990976 + 10748, four bytes per
    // step, so step 2 reads offset 8. Step 6 or higher skips every case and goes straight to
    // UpdateAnim.
    c.V1 = mem.ReadU16(c.S0 + 44u);
    c.V0 = c.V1 < 6u ? 1u : 0u;
    if (c.V0 == 0u) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 10748u);
        jumpTarget = c.V0;
        // These nested comparisons binary-search the known table addresses, and each match jumps
        // to its label below.
        if (jumpTarget <= 2149013308u) {
            if (jumpTarget <= 2149012600u) {
                if (jumpTarget == 2149012584u) goto InitAbility;
                if (jumpTarget == 2149012600u) goto StoreTargetTimer;
            } else {
                if (jumpTarget == 2149012628u) goto SeekTarget;
                if (jumpTarget == 2149012940u) goto ChoosePattern;
                if (jumpTarget == 2149013308u) goto WaitForAnim;
            }
        } else if (jumpTarget <= 2149013788u) {
            if (jumpTarget == 2149013348u) goto Ascend;
            if (jumpTarget == 2149013772u) goto InitAbilityAgain;
            if (jumpTarget == 2149013788u) goto CheckPlayerDistance;
        } else {
            if (jumpTarget == 2149013972u) goto StartSequence;
            if (jumpTarget == 2149014012u) goto RunSequence;
            if (jumpTarget == 2149014304u) goto WaitTimeout;
        }
        // An address not in the list is called through the dispatcher, and the method returns at
        // once without running the animation update.
        Dispatcher.Call(c, m, c.V0);
        return;
    InitAbility:
        c.A0 = c.S0;
        c.RA = 2149012592u;
        ExecuteAbilityInitialize_tt_003(c, m);
        goto UpdateAnim;
    // Copies halfword +20 of the target entity (its address is at +164) into global 2149056512 -
    // 31200 and advances the step. It then falls into SeekTarget in the same frame.
    StoreTargetTimer:
        c.V0 = mem.ReadU32(c.S0 + 164u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = mem.ReadU16(c.V0 + 20u);
        c.V1 = c.V1 + 1u;
        mem.WriteU16(c.S0 + 44u, unchecked((ushort) c.V1));
        c.At = 2149056512u;
        mem.WriteU32(c.At - 31200u, c.V0);
    SeekTarget:
        c.A0 = mem.ReadU32(c.S0 + 164u);
        c.RA = 2149012640u;
        // If the current target fails the validity check, a new one is searched for. When none is
        // found, +164 is cleared and the entity resets.
        CheckEntityValid_tt_003(c, m);
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = 2149012656u;
            FindValidTarget_tt_003(c, m);
            if (c.V0 == 0u) {
                mem.WriteU32(c.S0 + 164u, c.V0);
                goto ResetState;
            }
            mem.WriteU32(c.S0 + 164u, c.V0);
        }
        c.V0 = mem.ReadU32(c.S0 + 164u);
        c.V1 = mem.ReadU32(c.V0);
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32(c.V0 - 31200u);
        c.At = 2149056512u;
        mem.WriteU32(c.At - 31220u, c.V1);
        // A nonzero stored value places the goal 2097152 to the right of the target's X. Zero adds
        // 4292870144, which wraps to 2097152 to the left.
        if (c.V0 != 0u) {
            c.V0 = 2097152u;
        } else {
            c.V0 = 2097152u;
            c.V0 = 4292870144u;
        }
        c.A3 = c.V1 + c.V0;
        c.A2 = 458752u;
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU32(c.S0 + 164u);
        c.V0 = c.A3 - c.V0;
        c.A1 = mem.ReadU32(c.V1 + 4u);
        c.V1 = mem.ReadU32(c.S0 + 4u);
        // Each axis velocity is one eighth of the remaining gap, and the arithmetic shift keeps
        // its sign. Example: goal X 0x1200000 and own X 0x1000000 give a velocity of 0x40000
        // (stored at +8), leaving 0x1C0000 after the move.
        c.V0 = (uint) ((int)c.V0 >> 3);
        mem.WriteU32(c.S0 + 8u, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 8u);
        c.A0 = mem.ReadU32(c.S0 + 8u);
        c.V1 = c.A1 - c.V1;
        c.V1 = (uint) ((int)c.V1 >> 3);
        mem.WriteU32(c.S0 + 12u, c.V1);
        c.V1 = mem.ReadU32(c.S0);
        // +20 becomes 1 when the X velocity is zero or negative, and 0 when it moves right.
        c.V0 = ((int) c.V0 < 1) ? 1u : 0u;
        mem.WriteU16(c.S0 + 20u, unchecked((ushort) c.V0));
        c.V0 = mem.ReadU32(c.S0 + 4u);
        c.V1 = c.V1 + c.A0;
        c.A0 = mem.ReadU32(c.S0 + 12u);
        c.A2 = c.A2 | 65535u;
        c.At = 2149056512u;
        mem.WriteU32(c.At - 31220u, c.A3);
        c.At = 2149056512u;
        mem.WriteU32(c.At - 31216u, c.A1);
        mem.WriteU32(c.S0, c.V1);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = c.V0 + c.A0;
        // After the move, the absolute remaining X and Y gaps are stored in the globals at -31212
        // and -31208.
        c.V1 = c.A3 - c.V1;
        if (((int) c.V1 < 0)) {
            c.V1 = 0u - c.V1;
        }
        mem.WriteU32(c.S0 + 4u, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 4u);
        c.A2 = ((int) c.A2 < (int) c.V1) ? 1u : 0u;
        c.At = 2149056512u;
        mem.WriteU32(c.At - 31212u, c.V1);
        c.A1 = c.A1 - c.V0;
        if (((int) c.A1 < 0)) {
            c.A1 = 0u - c.A1;
        }
        c.At = 2149056512u;
        mem.WriteU32(c.At - 31208u, c.A1);
        // The goal counts as reached only when the X gap is at most 524287 and the Y gap at most
        // 65535. Until then the step stays the same and only the animation updates.
        if (c.A2 != 0u) {
            c.V0 = 65535u;
            goto UpdateAnim;
        }
        c.V0 = 65535u;
        c.V0 = ((int) c.V0 < (int) c.A1) ? 1u : 0u;
        if (c.V0 != 0u) {
            goto UpdateAnim;
        }
        // On arrival, +20 takes the halfword saved at -31200 and the step advances.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU16(c.V1 - 31200u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 20u, unchecked((ushort) c.V1));
        mem.WriteU16(c.S0 + 44u, unchecked((ushort) c.V0));
        goto UpdateAnim;
    // Reached from the threshold scan with V0 = A1 - 1, which stores the chosen pattern index (0
    // to 4).
    RetryPattern:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.At = 2149056512u;
        mem.WriteU32(c.At - 31196u, c.V0);
        goto ApplyPattern;
    ChoosePattern:
        c.RA = 2149012948u;
        // The random value is reduced modulo 256, truncating. Negative values get 255 added before
        // the shift so the quotient rounds toward zero. Example: 300 gives 300 >> 8 = 1, so the
        // roll is 300 - 256 = 44.
        SoTN_main.rand(c, m);
        c.V1 = c.V0;
        if (((int) c.V1 >= 0)) {
            c.A2 = c.V1;
        } else {
            c.A2 = c.V1;
            c.A2 = c.V1 + 255u;
        }
        // Multiplying by 0x66666667, taking HI >> 2 and subtracting the sign bit divides the
        // global at -31084 by 10. That quotient times 12 picks a 12-byte threshold row at
        // 2148990976 + 6642, so a value of 25 gives row 2, offset 24.
        c.V0 = 1717960704u;
        c.A0 = 2149056512u;
        c.A0 = mem.ReadU32(c.A0 - 31084u);
        c.V0 = c.V0 | 26215u;
        product = ((long)(int) c.A0 * (long)(int) c.V0);
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A1 = 1u;
        c.V0 = (uint) ((int)c.A2 >> 8);
        c.V0 = c.V0 << 8;
        c.V0 = c.V1 - c.V0;
        c.A0 = (uint) ((int)c.A0 >> 31);
        c.At = 2149056512u;
        mem.WriteU32(c.At - 31196u, c.V0);
        c.V1 = c.HI;
        c.V1 = (uint) ((int)c.V1 >> 2);
        c.V1 = c.V1 - c.A0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148990976u;
        c.V1 = c.V1 + 6642u;
        c.A0 = c.V0 + c.V1;
        // Scans up to five signed halfword thresholds, and the first one not below the roll
        // selects the index. Example: with thresholds 50 and 120 and a roll of 100, 50 is passed
        // over and 120 gives index 1.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = unchecked((uint)(short) mem.ReadU16(c.A0));
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 - 31196u);
            c.V0 = ((int) c.V0 < (int) c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.A1 - 1u;
                goto RetryPattern;
            }
            c.V0 = c.A1 - 1u;
            c.A1 = c.A1 + 1u;
            c.V0 = ((int) c.A1 < 6) ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.A0 + 2u;
        }
        c.A0 = c.A0 + 2u;
    // The index times 12 selects a record at 2148990976 + 6920. Word 0 is the animation argument.
    // Word 4 indexes a word table at +7468, and that value is passed to the routine whose address
    // is in global 2147745792 - 14372. Word 8 goes, with S0, 1 and the address of global -31084,
    // to the routine addressed at -14220.
    ApplyPattern:
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1 - 31196u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32(c.At + 6920u);
        c.A0 = c.S0;
        c.RA = 2149013136u;
        SetAnimationFrame_tt_003(c, m);
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1 - 31196u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 6924u);
        c.V0 = c.V0 << 2;
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU32(c.At + 7468u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.RA = 2149013212u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S0;
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1 - 31196u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32(c.At + 6928u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14220u);
        c.A3 = 2149056512u;
        c.A3 = c.A3 - 31084u;
        c.A2 = 1u;
        c.RA = 2149013276u;
        Dispatcher.Call(c, m, c.V0);
        // Spawns an event entity with type 218 and the pattern index, then advances the step.
        c.A0 = c.S0;
        c.A2 = 2149056512u;
        c.A2 = mem.ReadU32(c.A2 - 31196u);
        c.A1 = 218u;
        c.RA = 2149013296u;
        CreateEventEntity_tt_003(c, m);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        goto StoreStep;
    // Waits until the previous frame's ServantUpdateAnim_tt_003 result, saved at -31204 by
    // UpdateAnim, equals -2. Then it clears the counter at +140 and advances.
    WaitForAnim:
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1 - 31204u);
        c.V0 = 4294967294u;
        if (c.V1 != c.V0) goto UpdateAnim;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 140u, (ushort)(0));
        c.V0 = c.V0 + 1u;
    StoreStep:
        mem.WriteU16(c.S0 + 44u, unchecked((ushort) c.V0));
        goto UpdateAnim;
    // Moves diagonally upward each frame. X velocity is -8192 when +20 is 0 and 8192 otherwise,
    // and Y velocity is -16384.
    Ascend:
        c.V0 = mem.ReadU16(c.S0 + 20u);
        if (c.V0 == 0u) {
            c.V1 = 4294959104u;
        } else {
            c.V1 = 4294959104u;
            c.V1 = 8192u;
        }
        mem.WriteU32(c.S0 + 8u, c.V1);
        c.V1 = mem.ReadU32(c.S0);
        c.A0 = mem.ReadU32(c.S0 + 8u);
        c.V0 = 4294950912u;
        mem.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 140u);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 140u, unchecked((ushort) c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = (uint) ((int)c.V0 >> 16);
        mem.WriteU32(c.S0, c.V1);
        c.V1 = mem.ReadU32(c.S0 + 4u);
        c.A0 = mem.ReadU32(c.S0 + 12u);
        // The counter is compared as a signed 16-bit value. Starting from 0, frames 1 to 30
        // continue, and on frame 31 the entity moves once more and falls into ResetState.
        c.V0 = ((int) c.V0 < 31) ? 1u : 0u;
        c.V1 = c.V1 + c.A0;
        if (c.V0 != 0u) {
            mem.WriteU32(c.S0 + 4u, c.V1);
            goto UpdateAnim;
        }
        mem.WriteU32(c.S0 + 4u, c.V1);
    // Writes 209 to +38 and returns the step to 0. This runs when no target can be found or when
    // the ascent ends.
    ResetState:
        c.V0 = 209u;
        mem.WriteU16(c.S0 + 38u, unchecked((ushort) c.V0));
        mem.WriteU16(c.S0 + 44u, (ushort)(0));
    }
// The animation result is kept at -31204 so WaitForAnim can test it next frame. The 24-byte frame
// is then released.
UpdateAnim:
    c.A1 = 2148990976u;
    c.A1 = c.A1 + 8168u;
    c.A2 = 2148990976u;
    c.A2 = c.A2 + 8208u;
    c.A0 = c.S0;
    c.RA = 2149013476u;
    ServantUpdateAnim_tt_003(c, m);
    c.At = 2149056512u;
    mem.WriteU32(c.At - 31204u, c.V0);
    c.RA = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
    return;
// Steps handled from here on leave through Finish instead of UpdateAnim.
InitAbilityAgain:
    c.A0 = c.S0;
    c.RA = 2149013780u;
    ExecuteAbilityInitialize_tt_003(c, m);
    goto Finish;
// Measures distance to the point in the globals at -31192 and -31188. It keeps only the integer
// parts (>> 16) of each difference, then squares and adds them, so dx 3 and dy 4 give 25.
CheckPlayerDistance:
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31192u);
    c.V1 = mem.ReadU32(c.S0);
    c.V0 = c.V0 - c.V1;
    c.V0 = (uint) ((int)c.V0 >> 16);
    product = ((long)(int) c.V0 * (long)(int) c.V0);
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31188u);
    c.V1 = mem.ReadU32(c.S0 + 4u);
    c.A0 = c.LO;
    c.V0 = c.V0 - c.V1;
    c.V0 = (uint) ((int)c.V0 >> 16);
    product = ((long)(int) c.V0 * (long)(int) c.V0);
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    // +20 is set from the X velocity sign, the same way as in SeekTarget.
    c.V0 = mem.ReadU32(c.S0 + 8u);
    c.V0 = ((int) c.V0 < 1) ? 1u : 0u;
    mem.WriteU16(c.S0 + 20u, unchecked((ushort) c.V0));
    c.V0 = c.LO;
    c.A0 = c.A0 + c.V0;
    // The squared sum is shifted left 12 before the square-root call, and the result is shifted
    // right 12. When that is 16 or more the step stays and the frame goes to Finish.
    c.A0 = c.A0 << 12;
    c.RA = 2149013876u;
    SoTN_main.SquareRoot12(c, m);
    c.V0 = (uint) ((int)c.V0 >> 12);
    c.V0 = ((int) c.V0 < 16) ? 1u : 0u;
    if (c.V0 == 0u) goto Finish;
    // An unsigned subtract followed by < 21 tests for the range 32 to 52 in one compare, because
    // values below 32 wrap to large numbers. In range gives flag 1 with the sequence at the word
    // +8332. Otherwise the flag is 0 and the word at +8324 is used.
    c.V0 = 2148073472u;
    c.V0 = mem.ReadU32(c.V0 + 29856u);
    c.V0 = c.V0 - 32u;
    c.V0 = (c.V0 < 21u) ? 1u : 0u;
    if (c.V0 != 0u) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        mem.WriteU16(c.S0 + 20u, (ushort)(0));
        c.V0 = 2148990976u;
        c.V0 = mem.ReadU32(c.V0 + 8324u);
        goto StoreSequence;
    }
    mem.WriteU16(c.S0 + 20u, unchecked((ushort) c.V0));
    c.V0 = 2148990976u;
    c.V0 = mem.ReadU32(c.V0 + 8332u);
StoreSequence:
    c.At = 2149056512u;
    mem.WriteU32(c.At - 31180u, c.V0);
    c.V0 = mem.ReadU16(c.S0 + 44u);
    c.V0 = c.V0 + 1u;
    goto StoreSequenceStep;
// Sequence entries are three halfwords: timer, frame argument and spawn parameter. This loads the
// first timer, clears global 2147745792 - 14152 and advances the step, then runs RunSequence in
// the same frame.
StartSequence:
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31180u);
    c.V1 = mem.ReadU16(c.S0 + 44u);
    c.V0 = mem.ReadU16(c.V0);
    c.V1 = c.V1 + 1u;
    c.At = 2147745792u;
    mem.WriteU32(c.At - 14152u, 0u);
    mem.WriteU16(c.S0 + 44u, unchecked((ushort) c.V1));
    c.At = 2149056512u;
    mem.WriteU16(c.At - 31176u, unchecked((ushort) c.V0));
// A negative timer marks the end of the sequence. While the word at 2148990976 + 10688 is below 5
// it waits. After that it applies the entry's frame, sets -14152 to 1 and advances.
RunSequence:
    c.V0 = 2149056512u;
    c.V0 = unchecked((uint)(short) mem.ReadU16(c.V0 - 31176u));
    if (((int) c.V0 >= 0)) {
        c.A0 = c.V0;
        goto CountDown;
    }
    c.A0 = c.V0;
    c.V0 = 2148990976u;
    c.V0 = mem.ReadU32(c.V0 + 10688u);
    c.V0 = ((int) c.V0 < 5) ? 1u : 0u;
    if (c.V0 != 0u) goto Finish;
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31180u);
    c.A1 = unchecked((uint)(short) mem.ReadU16(c.V0 + 2u));
    c.A0 = c.S0;
    c.RA = 2149014080u;
    SetAnimationFrame_tt_003(c, m);
    c.V0 = mem.ReadU16(c.S0 + 44u);
    c.V1 = 1u;
    c.At = 2147745792u;
    mem.WriteU32(c.At - 14152u, c.V1);
    c.V0 = c.V0 + 1u;
StoreSequenceStep:
    mem.WriteU16(c.S0 + 44u, unchecked((ushort) c.V0));
    goto Finish;
// The timer counts down only when the word at +10688 equals 4 or is at least 99 as a signed value.
// Otherwise it stays frozen for this frame.
CountDown:
    c.V1 = 2148990976u;
    c.V1 = mem.ReadU32(c.V1 + 10688u);
    c.V0 = 4u;
    if (c.V1 == c.V0) {
        c.V0 = ((int) c.V1 < 99) ? 1u : 0u;
    } else {
        c.V0 = ((int) c.V1 < 99) ? 1u : 0u;
        if (c.V0 != 0u) goto CheckSequenceTimer;
    }
    c.V0 = c.A0 - 1u;
    c.At = 2149056512u;
    mem.WriteU16(c.At - 31176u, unchecked((ushort) c.V0));
// An entry fires once its timer drops below zero. A timer of 2 fires on the third counting frame,
// going 2, 1, 0, -1.
CheckSequenceTimer:
    c.V0 = 2149056512u;
    c.V0 = unchecked((uint)(short) mem.ReadU16(c.V0 - 31176u));
    if (((int) c.V0 >= 0)) goto Finish;
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31180u);
    c.A1 = unchecked((uint)(short) mem.ReadU16(c.V0 + 2u));
    c.A0 = c.S0;
    c.RA = 2149014192u;
    SetAnimationFrame_tt_003(c, m);
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31180u);
    c.V0 = unchecked((uint)(short) mem.ReadU16(c.V0 + 4u));
    // A nonzero spawn parameter creates an event entity of type 217, unless
    // SearchForEntityInRange_tt_003 already finds one.
    if (c.V0 == 0u) {
        c.A0 = 0u;
    } else {
        c.A0 = 0u;
        c.A1 = 217u;
        c.RA = 2149014228u;
        SearchForEntityInRange_tt_003(c, m);
        if (c.V0 != 0u) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 - 31180u);
            c.A2 = unchecked((uint)(short) mem.ReadU16(c.V0 + 4u));
            c.A1 = 217u;
            c.RA = 2149014260u;
            CreateEventEntity_tt_003(c, m);
        }
    }
    // Moves the pointer forward 6 bytes and loads the next entry's timer. If that timer is
    // negative, the end handling in RunSequence runs next frame.
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31180u);
    c.V1 = c.V0 + 6u;
    c.At = 2149056512u;
    mem.WriteU32(c.At - 31180u, c.V1);
    c.V0 = mem.ReadU16(c.V0 + 6u);
    c.At = 2149056512u;
    mem.WriteU16(c.At - 31176u, unchecked((ushort) c.V0));
    goto Finish;
// The counter at +146 counts frames in this step. When it reaches 121 the entity writes 209 to +38
// and returns to step 0.
WaitTimeout:
    c.V0 = mem.ReadU16(c.S0 + 146u);
    c.V0 = c.V0 + 1u;
    mem.WriteU16(c.S0 + 146u, unchecked((ushort) c.V0));
    c.V0 = c.V0 << 16;
    c.V0 = (uint) ((int)c.V0 >> 16);
    c.V0 = ((int) c.V0 < 121) ? 1u : 0u;
    if (c.V0 != 0u) {
        c.V0 = 209u;
    } else {
        c.V0 = 209u;
        mem.WriteU16(c.S0 + 38u, unchecked((ushort) c.V0));
        mem.WriteU16(c.S0 + 44u, (ushort)(0));
    }
// If the global pointer at -31016 is set and the halfword at +38 of the entity it points to is 0,
// this entity aborts. It sets -14152 to 1 and resets itself, and any type-217 entity found that is
// still below step 5 is pushed to step 7.
Finish:
    c.V0 = 2149056512u;
    c.V0 = mem.ReadU32(c.V0 - 31016u);
    if (c.V0 != 0u) {
        c.V0 = mem.ReadU16(c.V0 + 38u);
        if (c.V0 != 0u) {
            c.A0 = 0u;
        } else {
            c.A0 = 0u;
            c.A1 = 217u;
            c.V0 = 1u;
            c.At = 2147745792u;
            mem.WriteU32(c.At - 14152u, c.V0);
            c.V0 = 209u;
            mem.WriteU16(c.S0 + 38u, unchecked((ushort) c.V0));
            mem.WriteU16(c.S0 + 44u, (ushort)(0));
            c.RA = 2149014416u;
            SearchForEntityInRange_tt_003(c, m);
            c.V1 = c.V0;
            if (c.V1 != 0u) {
                c.V0 = mem.ReadU16(c.V1 + 44u);
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 7u;
                } else {
                    c.V0 = 7u;
                    mem.WriteU16(c.V1 + 44u, unchecked((ushort) c.V0));
                }
            }
        }
    }
    // When word +76 matches the word at 2148990976 + 8236 and halfword +80 is 8, global -31012 is
    // set to 1.
    c.V1 = mem.ReadU32(c.S0 + 76u);
    c.V0 = 2148990976u;
    c.V0 = mem.ReadU32(c.V0 + 8236u);
    if (c.V1 != c.V0) {
        c.A0 = c.S0;
    } else {
        c.A0 = c.S0;
        c.V1 = mem.ReadU16(c.S0 + 80u);
        c.V0 = 8u;
        if (c.V1 != c.V0) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            c.At = 2149056512u;
            mem.WriteU32(c.At - 31012u, c.V0);
        }
    }
    // Unlike UpdateAnim, this animation update passes 0 as the second argument instead of the
    // table address.
    c.A2 = 2148990976u;
    c.A2 = c.A2 + 8208u;
    c.A1 = 0u;
    c.RA = 2149014516u;
    ServantUpdateAnim_tt_003(c, m);
    c.RA = mem.ReadU32(c.SP + 28u);
    c.S0 = mem.ReadU32(c.SP + 24u);
    c.SP = c.SP + 32u;
}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void unused_5800(CpuContext c, IMemory m) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void unused_5808(CpuContext c, IMemory m) {
        }
    }
