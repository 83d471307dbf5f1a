/*
 * Runs one update of an entity whose behaviour is a step machine kept in the halfword at entity
 * offset 44. func_us_80174B6C saves a 32-byte stack frame and may hand the entity off when a
 * global halfword is set. Otherwise it converts the entity's halfword coordinates into fixed-point
 * words in a shared block at 2148990976 + 128, runs the current step through RunStep, and converts
 * the block back into the entity. The step helpers share scratch words below 2149056512: target,
 * origin, delta, velocity, distance and a frame counter. They expect S0 to hold the entity
 * pointer, and the steering paths also expect S1 to point at the coordinate block.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_tt_004 {
    /// <summary>
    /// Expects A0 to be the entity pointer; it is copied into S0 and used by every helper below. On
    /// its normal exits RestoreFrame undoes the prologue.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_80174B6C(CpuContext c, IMemory m)
    {
        var md = (PSMemory)m;
        // S0, S1 and RA go to SP+16, +20 and +24; RestoreFrame reads the same offsets back, so
        // both layouts must change together.
        c.SP = c.SP - 32u;
        md.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        md.WriteU32(c.SP + 24u, c.RA);
        md.WriteU32(c.SP + 20u, c.S1);
        c.RA = 2149010308u;
        CheckSwordLevel(c, m);
        // A nonzero halfword here sets entity field 38 to 212 and resets the step to 0, skipping
        // all movement for this frame.
        c.V0 = 2147942400u;
        c.V0 = md.ReadU16(c.V0 + 12176u);
        if (c.V0 != 0u) {
            SwitchEntity(c, md, 212u);
            RestoreFrame(c, md);
            return;
        }
        // Converts signed halfword coordinates to fixed point as (v - 128) << 5. For example 130
        // becomes 64 and 120 becomes -256.
        c.V0 = (uint)(short)md.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 128u;
        c.V0 = c.V0 << 5;
        c.At = 2148990976u;
        md.WriteU32(c.At + 128u, c.V0);
        c.V0 = (uint)(short)md.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 - 128u;
        c.V0 = c.V0 << 5;
        c.At = 2148990976u;
        md.WriteU32(c.At + 132u, c.V0);
        // Builds entity field 144 as (word << 8) + signed halfword. For example, word 3 and
        // halfword 10 give 778. Field 148 is built the same way from the next pair.
        c.V0 = 2147942400u;
        c.V0 = md.ReadU32(c.V0 + 12464u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)md.ReadU16(c.V1 + 12430u);
        c.V0 = c.V0 << 8;
        c.V0 = c.V0 + c.V1;
        md.WriteU32(c.S0 + 144u, c.V0);
        c.V0 = 2147942400u;
        c.V0 = md.ReadU32(c.V0 + 12468u);
        c.A0 = 2147942400u;
        c.A0 = (uint)(short)md.ReadU16(c.A0 + 12434u);
        // Fields 144 and 148 go through the same (v - 128) << 5 conversion into words -31320 and
        // -31316. Those words act as the origin that targets are offset from and deltas are
        // measured against.
        c.V1 = md.ReadU32(c.S0 + 144u);
        c.V0 = c.V0 << 8;
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - 128u;
        md.WriteU32(c.S0 + 148u, c.V0);
        c.V0 = md.ReadU32(c.S0 + 148u);
        c.V1 = c.V1 << 5;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31320u, c.V1);
        c.V1 = md.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 - 128u;
        c.V0 = c.V0 << 5;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31316u, c.V0);
        // Only steps 0 to 10 dispatch. The handler is the word at table offset 9072 + step * 4, so
        // step 3 reads offset 9084. A step of 11 or more skips straight to the write-back.
        c.V0 = (uint)(c.V1 < 11u ? 1 : 0);
        bool knownStep = c.V0 != 0u;
        c.V0 = c.V1 << 2;
        if (knownStep) {
            c.At = 2148990976u;
            c.At = c.At + c.V0;
            c.V0 = md.ReadU32(c.At + 9072u);
            // When the handler is not one RunStep recognises, it is called through Dispatcher and
            // this method returns at once, without the write-back below.
            if (!RunStep(c, m, md, c.V0)) {
                return;
            }
        }
        c.A0 = c.S0;
        c.A1 = 0u;
        c.RA = 2149013408u;
        ProcessEvent_tt_004(c, m);
        // Converts back by signed division by 32, rounding toward zero, then adding 128. Adding 31
        // before the arithmetic shift makes negatives round up. For example -33 gives (-33 + 31)
        // >> 5 = -1, then 127; 64 gives 2, then 130.
        c.V0 = 2148990976u;
        c.V0 = md.ReadU32(c.V0 + 128u);
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 31u;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V0 = c.V0 + 128u;
        md.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = 2148990976u;
        c.V0 = md.ReadU32(c.V0 + 132u);
        c.A0 = c.S0;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 31u;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        // Passes the signed halfword at entity offset 128 as A1, after both coordinates have been
        // written back.
        c.A1 = (uint)(short)md.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 + 128u;
        md.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.RA = 2149013488u;
        func_us_80172E84(c, m);
        // The tail runs only for steps 5 and up, and only when the word at block+136 lies in
        // -512..512. Adding 512 and comparing unsigned below 1025 tests both bounds at once: 300
        // gives 812 and passes, while -600 wraps to a huge value and fails.
        c.V0 = md.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 2148990976u;
            c.V0 = md.ReadU32(c.V0 + 136u);
            c.V0 = c.V0 + 512u;
            c.V0 = (uint)(c.V0 < 1025u ? 1 : 0);
            if (c.V0 != 0u) {
                // Halfword 152 is the flag LockOnEnemy sets. While it is zero the random roll is
                // skipped, but both func_us_801724E8 calls still run.
                c.V0 = (uint)(short)md.ReadU16(c.S0 + 152u);
                c.A0 = c.S0;
                if (c.V0 != 0u) {
                    c.RA = 2149013560u;
                    SoTN_main.rand(c, m);
                    c.V1 = c.V0;
                    // Computes rand mod 16 with a truncating sign. The +15 adjustment applies only
                    // to negative values; otherwise V0 still equals the rand result. For 35: 35 >>
                    // 4 = 2, 2 << 4 = 32, and 35 - 32 = 3.
                    if ((int)c.V1 < 0) {
                        c.V0 = c.V1 + 15u;
                    }
                    c.A0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.A0 << 4;
                    c.A0 = c.V1 - c.V0;
                    // A remainder of 0 reads the halfword at block+146 and a remainder of 1 reads
                    // block+144. That value becomes A0 for the function pointer at 2147745792 -
                    // 14372, which BeginAttack also calls.
                    c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 2148990976u;
                        c.V0 = c.V0 + 144u;
                        if (c.A0 == 0u) {
                            c.V0 = c.V0 + 2u;
                        }
                        c.A0 = (uint)(short)md.ReadU16(c.V0);
                        c.V0 = 2147745792u;
                        c.V0 = md.ReadU32(c.V0 - 14372u);
                        c.RA = 2149013644u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    // The flag is cleared whether or not the roll succeeded, so each lock-on gets
                    // one roll.
                    md.WriteU16(c.S0 + 152u, (ushort)0);
                    c.A0 = c.S0;
                }
                // Called twice, with A2 = 0 and then A2 = 1. A0 is reloaded from S0 before each
                // call because a call may change it.
                c.A1 = 0u;
                c.A2 = 0u;
                c.RA = 2149013664u;
                func_us_801724E8(c, m);
                c.A0 = c.S0;
                c.A1 = 0u;
                c.A2 = 1u;
                c.RA = 2149013680u;
                func_us_801724E8(c, m);
            }
        }
        RestoreFrame(c, md);
    }

    /// <summary>
    /// Mirrors the prologue offsets and releases the 32 bytes; it must run exactly once for each
    /// frame the prologue made.
    /// </summary>
    private static void RestoreFrame(CpuContext c, PSMemory md)
    {
        c.RA = md.ReadU32(c.SP + 24u);
        c.S1 = md.ReadU32(c.SP + 20u);
        c.S0 = md.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Maps a handler address read from the step table to a helper. Some cases run two phases in
    /// one frame: placing the target then approaching, a successful BeginAttack then flying, and a
    /// successful LockOnEnemy then chasing. It returns false only for the default case, which
    /// passes V0 (the handler just loaded) to Dispatcher.
    /// </summary>
    private static bool RunStep(CpuContext c, IMemory m, PSMemory md, uint handler)
    {
        switch (handler) {
            case 2149010524u:
                BeginScatter(c, m, md);
                return true;
            case 2149010580u:
                SetTargetBesidePlayer(c, md);
                ApproachTarget(c, m, md);
                return true;
            case 2149010684u:
                ApproachTarget(c, m, md);
                return true;
            case 2149011160u:
                SettleOnPlayer(c, m, md);
                return true;
            case 2149011444u:
                WaitIdle(c, md);
                return true;
            case 2149011492u:
                if (BeginAttack(c, m, md)) {
                    FlyToAttackPoint(c, m, md);
                }
                return true;
            case 2149011692u:
                FlyToAttackPoint(c, m, md);
                return true;
            case 2149012300u:
                Circle(c, m, md);
                return true;
            case 2149012648u:
                if (LockOnEnemy(c, m, md)) {
                    ChaseEnemy(c, m, md);
                }
                return true;
            case 2149012736u:
                ChaseEnemy(c, m, md);
                return true;
            default:
                Dispatcher.Call(c, m, c.V0);
                return false;
        }
    }

    /// <summary>
    /// Sets field 38 to the new id and zeroes the step, so the next update starts from step 0.
    /// </summary>
    private static void SwitchEntity(CpuContext c, PSMemory md, uint entityId)
    {
        c.V0 = entityId;
        md.WriteU16(c.S0 + 38u, (ushort)c.V0);
        md.WriteU16(c.S0 + 44u, (ushort)0);
    }

    /// <summary>
    /// Increments the step halfword; the ushort store wraps 65535 to 0.
    /// </summary>
    private static void AdvanceStep(CpuContext c, PSMemory md)
    {
        c.V0 = md.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        md.WriteU16(c.S0 + 44u, (ushort)c.V0);
    }

    /// <summary>
    /// Also zeroes the frame counter at -31308 that WaitIdle and Circle count up, so the next
    /// counting step starts fresh.
    /// </summary>
    private static void AdvanceStepResettingTimer(CpuContext c, PSMemory md)
    {
        c.V0 = md.ReadU16(c.S0 + 44u);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31308u, 0u);
        c.V0 = c.V0 + 1u;
        md.WriteU16(c.S0 + 44u, (ushort)c.V0);
    }

    /// <summary>
    /// Sets random x and z velocities as rand - 16384; rand 20000 gives 3616. It does not change
    /// the step itself.
    /// </summary>
    private static void BeginScatter(CpuContext c, IMemory m, PSMemory md)
    {
        c.A0 = c.S0;
        c.RA = 2149010532u;
        func_us_80172940(c, m);
        c.RA = 2149010540u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 - 16384u;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31332u, c.V0);
        c.RA = 2149010560u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 - 16384u;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31324u, c.V0);
        c.A0 = c.S0;
    }

    /// <summary>
    /// The x offset is -2048 when the halfword at 13292 is zero and +2048 otherwise. The target
    /// becomes x = origin x + offset, y = origin y - 1024 and z = -1024. The first writes to -31360
    /// and -31356 are overwritten below. Advancing the step makes the following frames use plain
    /// ApproachTarget.
    /// </summary>
    private static void SetTargetBesidePlayer(CpuContext c, PSMemory md)
    {
        c.V0 = 2147942400u;
        c.V0 = md.ReadU16(c.V0 + 13292u);
        c.A1 = c.V0 == 0u ? 4294965248u : 2048u;
        c.A0 = md.ReadU16(c.S0 + 44u);
        c.V0 = 4294966272u;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31356u, c.V0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31352u, c.V0);
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31320u);
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31316u);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31360u, c.A1);
        c.A0 = c.A0 + 1u;
        c.V0 = c.A1 + c.V0;
        c.V1 = c.V1 - 1024u;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31360u, c.V0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31356u, c.V1);
        md.WriteU16(c.S0 + 44u, (ushort)c.A0);
    }

    /// <summary>
    /// Moves at speed 160 with a pitch turn limit of 64, and advances once the remaining distance
    /// is under 512.
    /// </summary>
    private static void ApproachTarget(CpuContext c, IMemory m, PSMemory md)
    {
        ComputeTargetDelta(c, md);
        bool close = SteerToTarget(c, m, md, 160u, 64u, 2149010796u, 2149013360u);
        c.A0 = c.S0;
        if (close) {
            AdvanceStep(c, md);
        }
    }

    /// <summary>
    /// Sets S1 to the coordinate block; SteerToTarget depends on that. The x and y deltas are
    /// target - origin - current: target 2048, origin 640 and current 1000 give 408 to -31348. The
    /// z delta is target z - current z, with no origin, stored to -31340. A0 and A1 are left as the
    /// y and x deltas for the next ratan2.
    /// </summary>
    private static void ComputeTargetDelta(CpuContext c, PSMemory md)
    {
        c.S1 = 2148990976u;
        c.S1 = c.S1 + 128u;
        c.A0 = 2149056512u;
        c.A0 = md.ReadU32(c.A0 - 31356u);
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31316u);
        c.V1 = md.ReadU32(c.S1 + 4u);
        c.A1 = 2149056512u;
        c.A1 = md.ReadU32(c.A1 - 31360u);
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 - c.V1;
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31320u);
        c.V1 = md.ReadU32(c.S1);
        c.A1 = c.A1 - c.V0;
        c.A1 = c.A1 - c.V1;
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31352u);
        c.V1 = md.ReadU32(c.S1 + 8u);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31344u, c.A0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31348u, c.A1);
        c.V0 = c.V0 - c.V1;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31340u, c.V0);
    }

    /// <summary>
    /// Turns heading and pitch toward the delta left by the caller, moves by speed along them, and
    /// returns true when the new straight-line distance is under 512. RA is set from returnAddress
    /// plus fixed offsets before each call, so every caller supplies its own base.
    /// </summary>
    private static bool SteerToTarget(CpuContext c, IMemory m, PSMemory md, uint speed, uint pitchStep, uint returnAddress, uint sqrtReturnAddress)
    {
        c.RA = returnAddress;
        SoTN_main.ratan2(c, m);
        // The heading is masked to 0..4095 and stored at entity offset 132 as the goal.
        // StepAngleTowards_tt_004 moves the current heading at offset 136 by at most 128, and the
        // result goes to offsets 134 and 136.
        c.A0 = c.V0 & 4095u;
        c.A1 = (uint)(short)md.ReadU16(c.S0 + 136u);
        c.A2 = 128u;
        md.WriteU16(c.S0 + 132u, (ushort)c.A0);
        c.RA = returnAddress + 20u;
        StepAngleTowards_tt_004(c, m);
        md.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.A0 = (uint)(short)md.ReadU16(c.S0 + 134u);
        md.WriteU16(c.S0 + 136u, (ushort)c.V0);
        c.RA = returnAddress + 36u;
        SoTN_main.rcos(c, m);
        // Velocity is (trig result * speed) >> 12; a trig value of 4096 at speed 160 gives 160
        // units per frame.
        c.V1 = c.V0 * speed;
        c.A0 = (uint)(short)md.ReadU16(c.S0 + 134u);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31332u, c.V1);
        c.RA = returnAddress + 72u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 * speed;
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31348u);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31328u, c.V1);
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31344u);
        // The horizontal distance is approximated as max(|dx|, |dy|) and stored at -31336. With
        // the z delta it feeds the second ratan2, which gives the pitch.
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.A1 = c.V0;
        c.V0 = md.ReadU16(c.S0 + 134u);
        if ((int)c.V1 < 0) {
            c.V1 = 0u - c.V1;
        }
        c.At = 2149056512u;
        md.WriteU32(c.At - 31348u, c.A1);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31344u, c.V1);
        // Heading minus 1024 goes to the block halfword at +124, and the pitch to +120.
        c.V0 = c.V0 - 1024u;
        c.At = 2148990976u;
        md.WriteU16(c.At + 124u, (ushort)c.V0);
        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A1 = c.V1;
        }
        c.A0 = 2149056512u;
        c.A0 = md.ReadU32(c.A0 - 31340u);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31336u, c.A1);
        c.RA = returnAddress + 212u;
        SoTN_main.ratan2(c, m);
        c.A0 = c.V0 & 4095u;
        // Pitch turns from offset 142 by at most pitchStep; the goal goes to offset 138 and the
        // result to offsets 140 and 142.
        c.A1 = (uint)(short)md.ReadU16(c.S0 + 142u);
        c.A2 = pitchStep;
        md.WriteU16(c.S0 + 138u, (ushort)c.A0);
        c.RA = returnAddress + 232u;
        StepAngleTowards_tt_004(c, m);
        md.WriteU16(c.S0 + 140u, (ushort)c.V0);
        c.A0 = (uint)(short)md.ReadU16(c.S0 + 140u);
        md.WriteU16(c.S0 + 142u, (ushort)c.V0);
        c.RA = returnAddress + 248u;
        SoTN_main.rsin(c, m);
        c.T1 = md.ReadU32(c.S1);
        c.A0 = 2149056512u;
        c.A0 = md.ReadU32(c.A0 - 31332u);
        c.A3 = 2149056512u;
        c.A3 = md.ReadU32(c.A3 - 31360u);
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31320u);
        // Moves x and y by their velocities, then measures what is left as target - origin - new
        // position. Each square is a 64-bit product whose low word (LO) is kept.
        c.T1 = c.T1 + c.A0;
        c.A3 = c.A3 - c.V1;
        c.A3 = c.A3 - c.T1;
        long product = (long)(int)c.A3 * (long)(int)c.A3;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.T0 = md.ReadU32(c.S1 + 4u);
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31328u);
        c.A0 = 2149056512u;
        c.A0 = md.ReadU32(c.A0 - 31356u);
        c.T0 = c.T0 + c.V1;
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31316u);
        c.T2 = c.LO;
        c.A0 = c.A0 - c.V1;
        c.A0 = c.A0 - c.T0;
        product = (long)(int)c.A0 * (long)(int)c.A0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A1 = 2149056512u;
        c.A1 = md.ReadU32(c.A1 - 31352u);
        // The z velocity uses rsin of the stepped pitch. Z moves by it, and the remaining z delta
        // is target z - new z.
        c.V1 = c.V0 * speed;
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = md.ReadU32(c.S1 + 8u);
        c.T3 = c.LO;
        c.V0 = c.V0 + c.V1;
        c.A1 = c.A1 - c.V0;
        product = (long)(int)c.A1 * (long)(int)c.A1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A2 = md.ReadU16(c.S0 + 140u);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31348u, c.A3);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31324u, c.V1);
        c.At = 2148990976u;
        md.WriteU16(c.At + 120u, (ushort)c.A2);
        md.WriteU32(c.S1, c.T1);
        md.WriteU32(c.S1 + 4u, c.T0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31344u, c.A0);
        md.WriteU32(c.S1 + 8u, c.V0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31340u, c.A1);
        // The sum of the three squared deltas goes to SquareRoot0; the root is stored at -31312
        // and compared signed against 512.
        c.T2 = c.T2 + c.T3;
        c.A0 = c.LO;
        c.A0 = c.T2 + c.A0;
        c.RA = sqrtReturnAddress;
        SoTN_main.SquareRoot0(c, m);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31312u, c.V0);
        c.V0 = (uint)((int)c.V0 < 512 ? 1 : 0);
        return c.V0 != 0u;
    }

    /// <summary>
    /// Moves each coordinate 1/16 of the way to its target per frame, with an arithmetic shift. A
    /// remaining 100 gives 6 and -100 gives -7. These steps are also stored as the velocities.
    /// </summary>
    private static void SettleOnPlayer(CpuContext c, IMemory m, PSMemory md)
    {
        c.A0 = 1024u;
        c.A1 = 2148990976u;
        c.A1 = c.A1 + 128u;
        c.T0 = 2149056512u;
        c.T0 = md.ReadU32(c.T0 - 31360u);
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31320u);
        c.V0 = md.ReadU32(c.A1);
        c.A3 = 2149056512u;
        c.A3 = md.ReadU32(c.A3 - 31352u);
        c.T0 = c.T0 - c.V1;
        c.T0 = c.T0 - c.V0;
        c.T0 = (uint)((int)c.T0 >> 4);
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31356u);
        c.V0 = c.V0 + c.T0;
        md.WriteU32(c.A1, c.V0);
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31316u);
        c.A1 = 2148990976u;
        c.A1 = md.ReadU32(c.A1 + 132u);
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 - c.A1;
        c.V1 = (uint)((int)c.V1 >> 4);
        c.V0 = 2148990976u;
        c.V0 = md.ReadU32(c.V0 + 136u);
        c.A1 = c.A1 + c.V1;
        c.At = 2148990976u;
        md.WriteU32(c.At + 132u, c.A1);
        c.A3 = c.A3 - c.V0;
        c.A3 = (uint)((int)c.A3 >> 4);
        c.V0 = c.V0 + c.A3;
        c.At = 2148990976u;
        md.WriteU32(c.At + 136u, c.V0);
        c.A1 = (uint)(short)md.ReadU16(c.S0 + 136u);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31332u, c.T0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31328u, c.V1);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31324u, c.A3);
        // Turns the heading toward 1024 and the pitch toward 0 by at most 32 each.
        c.A2 = 32u;
        c.RA = 2149011332u;
        StepAngleTowards_tt_004(c, m);
        md.WriteU16(c.S0 + 134u, (ushort)c.V0);
        c.V1 = md.ReadU16(c.S0 + 134u);
        c.A0 = 0u;
        md.WriteU16(c.S0 + 136u, (ushort)c.V0);
        c.V1 = c.V1 - 1024u;
        c.At = 2148990976u;
        md.WriteU16(c.At + 124u, (ushort)c.V1);
        c.A1 = (uint)(short)md.ReadU16(c.S0 + 142u);
        c.A2 = 32u;
        c.RA = 2149011372u;
        StepAngleTowards_tt_004(c, m);
        md.WriteU16(c.S0 + 140u, (ushort)c.V0);
        c.V1 = md.ReadU16(c.S0 + 140u);
        md.WriteU16(c.S0 + 142u, (ushort)c.V0);
        c.At = 2148990976u;
        md.WriteU16(c.At + 120u, (ushort)c.V1);
        // Advances, with the counter reset, only when the heading is exactly 1024 and the pitch
        // exactly 0; position alone never ends this step.
        c.V1 = (uint)(short)md.ReadU16(c.S0 + 134u);
        c.V0 = 1024u;
        c.A0 = c.S0;
        if (c.V1 != c.V0) {
            return;
        }
        c.V0 = (uint)(short)md.ReadU16(c.S0 + 140u);
        if (c.V0 != 0u) {
            return;
        }
        AdvanceStepResettingTimer(c, md);
    }

    /// <summary>
    /// Advances once the incremented counter is above the signed limit at block+540. With a limit
    /// of 30, it advances on the frame the counter reaches 31.
    /// </summary>
    private static void WaitIdle(CpuContext c, PSMemory md)
    {
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31308u);
        c.V1 = 2148990976u;
        c.V1 = md.ReadU32(c.V1 + 540u);
        c.V0 = c.V0 + 1u;
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31308u, c.V0);
        c.A0 = c.S0;
        if (c.V1 != 0u) {
            AdvanceStep(c, md);
        }
    }

    /// <summary>
    /// Keeps the target pointer at entity offset 180 if CheckEntityValid_tt_004 accepts it;
    /// otherwise searches with func_us_80173AA0 and stores the result even when zero. A zero result
    /// switches the entity to 209 and returns false.
    /// </summary>
    private static bool RefreshTarget(CpuContext c, IMemory m, PSMemory md, uint checkReturnAddress, uint findReturnAddress)
    {
        c.A0 = md.ReadU32(c.S0 + 180u);
        c.RA = checkReturnAddress;
        CheckEntityValid_tt_004(c, m);
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = findReturnAddress;
            func_us_80173AA0(c, m);
            md.WriteU32(c.S0 + 180u, c.V0);
            if (c.V0 == 0u) {
                SwitchEntity(c, md, 209u);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Fails and switches to 209 either when no target can be found or when the word at 2147745792
    /// - 14588 is nonzero.
    /// </summary>
    private static bool BeginAttack(CpuContext c, IMemory m, PSMemory md)
    {
        if (!RefreshTarget(c, m, md, 2149011504u, 2149011520u)) {
            return false;
        }
        c.V0 = 2147745792u;
        c.V0 = md.ReadU32(c.V0 - 14588u);
        if (c.V0 != 0u) {
            SwitchEntity(c, md, 209u);
            return false;
        }
        // The target x sits 2048 from the origin on the side given by the sign of the x velocity:
        // negative gives -2048. Target z is -2048 or +2048 by the sign of the z velocity, with no
        // origin. Target y is origin y - 2048; the earlier -2048 written to -31356 is overwritten.
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31332u);
        c.A1 = (int)c.V0 < 0 ? 4294965248u : 2048u;
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31324u);
        c.V0 = 4294965248u;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31360u, c.A1);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31356u, c.V0);
        c.A2 = (int)c.V1 < 0 ? 4294965248u : 2048u;
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31320u);
        c.V1 = 2147745792u;
        c.V1 = md.ReadU32(c.V1 - 14372u);
        c.V0 = c.A1 + c.V0;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31360u, c.V0);
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31316u);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31352u, c.A2);
        c.V0 = c.V0 - 2048u;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31356u, c.V0);
        // Calls the function pointer at 2147745792 - 14372 with A0 = 1734, then advances.
        // Returning true lets RunStep start FlyToAttackPoint in the same frame.
        c.A0 = 1734u;
        c.RA = 2149011676u;
        Dispatcher.Call(c, m, c.V1);
        AdvanceStep(c, md);
        return true;
    }

    /// <summary>
    /// Faster than ApproachTarget: speed 192 and pitch step 128. On arrival it resets the counter
    /// for the next timed step.
    /// </summary>
    private static void FlyToAttackPoint(CpuContext c, IMemory m, PSMemory md)
    {
        ComputeTargetDelta(c, md);
        bool close = SteerToTarget(c, m, md, 192u, 128u, 2149011804u, 2149012260u);
        c.A0 = c.S0;
        if (close) {
            AdvanceStepResettingTimer(c, md);
        }
    }

    /// <summary>
    /// Keeps the current velocities: each one is added to its coordinate, and the heading and pitch
    /// are re-aimed along them. The heading comes from ratan2 of the y and x velocities left in A0
    /// and A1.
    /// </summary>
    private static void Circle(CpuContext c, IMemory m, PSMemory md)
    {
        c.V1 = 2148990976u;
        c.V1 = c.V1 + 128u;
        c.A0 = 2149056512u;
        c.A0 = md.ReadU32(c.A0 - 31328u);
        c.A1 = 2149056512u;
        c.A1 = md.ReadU32(c.A1 - 31332u);
        c.V0 = md.ReadU32(c.V1);
        c.A2 = 2149056512u;
        c.A2 = md.ReadU32(c.A2 - 31324u);
        c.V0 = c.V0 + c.A1;
        md.WriteU32(c.V1, c.V0);
        c.V0 = 2148990976u;
        c.V0 = md.ReadU32(c.V0 + 132u);
        c.V1 = 2148990976u;
        c.V1 = md.ReadU32(c.V1 + 136u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 + c.A2;
        c.At = 2148990976u;
        md.WriteU32(c.At + 132u, c.V0);
        c.At = 2148990976u;
        md.WriteU32(c.At + 136u, c.V1);
        c.RA = 2149012392u;
        SoTN_main.ratan2(c, m);
        c.A0 = c.V0 & 4095u;
        c.A1 = (uint)(short)md.ReadU16(c.S0 + 136u);
        c.A2 = 128u;
        md.WriteU16(c.S0 + 132u, (ushort)c.A0);
        c.RA = 2149012412u;
        StepAngleTowards_tt_004(c, m);
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31332u);
        md.WriteU16(c.S0 + 134u, (ushort)c.V0);
        md.WriteU16(c.S0 + 136u, (ushort)c.V0);
        c.V0 = md.ReadU16(c.S0 + 134u);
        c.A0 = 2149056512u;
        c.A0 = md.ReadU32(c.A0 - 31324u);
        // Stores |vx| and |vy| in the delta slots and vz in the z slot. The pitch comes from
        // ratan2(vz, max(|vx|, |vy|)) with a turn limit of 128.
        if ((int)c.V1 < 0) {
            c.V1 = 0u - c.V1;
        }
        c.A1 = c.V1;
        c.V1 = 2149056512u;
        c.V1 = md.ReadU32(c.V1 - 31328u);
        c.V0 = c.V0 - 1024u;
        c.At = 2148990976u;
        md.WriteU16(c.At + 124u, (ushort)c.V0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31340u, c.A0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31348u, c.A1);
        if ((int)c.V1 < 0) {
            c.V1 = 0u - c.V1;
        }
        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31344u, c.V1);
        if (c.V0 != 0u) {
            c.A1 = c.V1;
        }
        c.At = 2149056512u;
        md.WriteU32(c.At - 31336u, c.A1);
        c.RA = 2149012544u;
        SoTN_main.ratan2(c, m);
        c.A0 = c.V0 & 4095u;
        c.A1 = (uint)(short)md.ReadU16(c.S0 + 142u);
        c.A2 = 128u;
        md.WriteU16(c.S0 + 138u, (ushort)c.A0);
        c.RA = 2149012564u;
        StepAngleTowards_tt_004(c, m);
        md.WriteU16(c.S0 + 140u, (ushort)c.V0);
        c.V1 = md.ReadU16(c.S0 + 140u);
        md.WriteU16(c.S0 + 142u, (ushort)c.V0);
        c.V0 = 2149056512u;
        c.V0 = md.ReadU32(c.V0 - 31308u);
        c.At = 2148990976u;
        md.WriteU16(c.At + 120u, (ushort)c.V1);
        c.V1 = 2148990976u;
        c.V1 = md.ReadU32(c.V1 + 544u);
        // Counts frames against the signed limit at block+544. When the limit is passed, step 10
        // wraps back to step 1 and any other step advances by one; for example step 7 becomes 8.
        c.V0 = c.V0 + 1u;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31308u, c.V0);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0u) {
            c.V0 = 10u;
            return;
        }
        c.V0 = 10u;
        c.V1 = md.ReadU16(c.S0 + 44u);
        if (c.V1 != c.V0) {
            c.V0 = 1u;
            AdvanceStep(c, md);
            return;
        }
        c.V0 = 1u;
        md.WriteU16(c.S0 + 44u, (ushort)c.V0);
    }

    /// <summary>
    /// After the same target and global checks as BeginAttack, sets the flag at offset 152 that the
    /// main update's random roll consumes. It then advances and returns true so ChaseEnemy runs
    /// this frame.
    /// </summary>
    private static bool LockOnEnemy(CpuContext c, IMemory m, PSMemory md)
    {
        if (!RefreshTarget(c, m, md, 2149012660u, 2149012676u)) {
            return false;
        }
        c.V0 = 2147745792u;
        c.V0 = md.ReadU32(c.V0 - 14588u);
        c.V1 = 1u;
        if (c.V0 != 0u) {
            SwitchEntity(c, md, 209u);
            return false;
        }
        c.V0 = md.ReadU16(c.S0 + 44u);
        md.WriteU16(c.S0 + 152u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        md.WriteU16(c.S0 + 44u, (ushort)c.V0);
        return true;
    }

    /// <summary>
    /// Aims at the entity stored at offset 180, converting its halfwords at +2 and +6 with (v -
    /// 128) &lt;&lt; 5. The target is that value plus the origin, so the delta reduces to converted
    /// value - current. The z target is 0, making the z delta -z. The first writes to -31356 and
    /// -31360 are overwritten.
    /// </summary>
    private static void ChaseEnemy(CpuContext c, IMemory m, PSMemory md)
    {
        c.S1 = 2148990976u;
        c.S1 = c.S1 + 128u;
        c.V1 = md.ReadU32(c.S0 + 180u);
        c.V0 = md.ReadU32(c.S1 + 8u);
        c.A0 = 2149056512u;
        c.A0 = md.ReadU32(c.A0 - 31316u);
        c.A1 = 2149056512u;
        c.A1 = md.ReadU32(c.A1 - 31320u);
        c.A2 = (uint)(short)md.ReadU16(c.V1 + 6u);
        c.V0 = 0u - c.V0;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31340u, c.V0);
        c.V0 = md.ReadU32(c.S1 + 4u);
        c.V1 = md.ReadU32(c.S0 + 180u);
        c.A2 = c.A2 - 128u;
        c.A2 = c.A2 << 5;
        c.T0 = c.A2 + c.A0;
        c.A0 = c.T0 - c.A0;
        c.A0 = c.A0 - c.V0;
        c.V0 = (uint)(short)md.ReadU16(c.V1 + 2u);
        c.V1 = md.ReadU32(c.S1);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31352u, 0u);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31356u, c.A2);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31356u, c.T0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31344u, c.A0);
        c.V0 = c.V0 - 128u;
        c.V0 = c.V0 << 5;
        c.A3 = c.V0 + c.A1;
        c.A1 = c.A3 - c.A1;
        c.A1 = c.A1 - c.V1;
        c.At = 2149056512u;
        md.WriteU32(c.At - 31360u, c.V0);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31360u, c.A3);
        c.At = 2149056512u;
        md.WriteU32(c.At - 31348u, c.A1);
        // Speed 192 and pitch step 128; advances once within 512 of the enemy.
        bool close = SteerToTarget(c, m, md, 192u, 128u, 2149012904u, 2149013360u);
        c.A0 = c.S0;
        if (close) {
            AdvanceStep(c, md);
        }
    }
}
