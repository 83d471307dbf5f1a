using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cat {
        /// <summary>
        /// Aims two linked parts from the pivot whose pointer sits at +0xA0 of A0 toward the
        /// position of A1. It writes a 16-bit heading to +0xA4 of both parts. The lengths at +0x9E
        /// of A0 and of A1 set how the reach is split between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDAC8_cat(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.SP -= 56; /* addiu   $sp, $sp, -0x38 */
                a.WriteU32(c.SP + 40, c.S4); /* sw      $s4, 0x28($sp) */
                c.S4 = c.A0; /* or      $s4, $a0, $zero */
                a.WriteU32(c.SP + 36, c.S3); /* sw      $s3, 0x24($sp) */
                c.S3 = c.A1; /* or      $s3, $a1, $zero */
                a.WriteU32(c.SP + 52, c.RA); /* sw      $ra, 0x34($sp) */
                a.WriteU32(c.SP + 48, c.S6); /* sw      $s6, 0x30($sp) */
                a.WriteU32(c.SP + 44, c.S5); /* sw      $s5, 0x2C($sp) */
                a.WriteU32(c.SP + 32, c.S2); /* sw      $s2, 0x20($sp) */
                a.WriteU32(c.SP + 28, c.S1); /* sw      $s1, 0x1C($sp) */
                a.WriteU32(c.SP + 24, c.S0); /* sw      $s0, 0x18($sp) */
                c.S5 = a.ReadU32(c.S4 + 160); /* lw      $s5, 0xA0($s4) */
                c.A0 = a.ReadU32(c.S3); /* lw      $a0, 0x0($s3) */
                // A nonzero halfword at +0x14 of the shared global object negates the x
                // difference. The same flag is read again before the second heading, so both
                // headings are mirrored together.
                c.V0 = 0x80070000; /* lui     $v0, 0x8007 */
                c.V0 = a.ReadU32(c.V0 - 15432); /* lw      $v0, -0x3c48($v0) */
                c.V1 = a.ReadU32(c.S5); /* lw      $v1, 0x0($s5) */
                c.V0 = a.ReadU16(c.V0 + 20); /* lhu     $v0, 0x14($v0) */
                if (c.V0 == 0) // beqz    $v0
                {
                    c.S1 = c.A0 - c.V1; /* subu    $s1, $a0, $v1 */
                }
                else
                {
                    c.S1 = (uint)(c.A0 - c.V1); /* subu    $s1, $a0, $v1 */
                    c.S1 = (c.S1 == 0) ? c.S1 : (uint)-(int)c.S1; /* subu    $s1, $zero, $s1 */
                }
                // ratan2 gets the full-precision differences, taken before the shifts below. Only
                // the distance works on the reduced values.
                c.A0 = (uint)(0 - c.S1); /* subu    $a0, $zero, $s1 */
                c.V1 = a.ReadU32(c.S3 + 4); /* lw      $v1, 0x4($s3) */
                c.V0 = a.ReadU32(c.S5 + 4); /* lw      $v0, 0x4($s5) */
                // Shifting by 8 keeps the squares inside LO's 32 bits. A difference of 0x100000
                // becomes 0x1000, whose square 0x1000000 fits. Unshifted, the square would
                // overflow.
                c.S1 = (uint)((int)c.S1 >> 8); /* sra     $s1, $s1, 8 */
                c.S0 = c.V1 - c.V0; /* subu    $s0, $v1, $v0 */
                c.A1 = c.S0; /* or      $a1, $s0, $zero */
                c.RA = 0x801CF368; /* jal     ratan2 */
                SoTN_main.ratan2(c, m);
                // Only LO of each square is used. HI is dropped, so each square must fit in 32
                // bits.
                var _t0_mult = (long)(int)c.S1 * (long)(int)c.S1;
                c.LO = (uint)_t0_mult;
                c.HI = (uint)(_t0_mult >> 32); /* mult    $s1, $s1 */
                c.V1 = c.LO; /* mflo    $v1 */
                // S0 still held the unshifted y difference when it was passed in A1. The shift has
                // to come after the call.
                c.S0 = (uint)((int)c.S0 >> 8); /* sra     $s0, $s0, 8 */
                var _t1_mult = (long)(int)c.S0 * (long)(int)c.S0;
                c.LO = (uint)_t1_mult;
                c.HI = (uint)(_t1_mult >> 32); /* mult    $s0, $s0 */
                // The first heading is parked in S6 because V0 is reused by SquareRoot0.
                c.S6 = c.V0; /* or      $s6, $v0, $zero */
                c.V0 = (uint)(short)a.ReadU16(c.S4 + 158); /* lh      $v0, 0x9E($s4) */
                c.A0 = c.LO; /* mflo    $a0 */
                c.A0 = c.V1 + c.A0; /* addu    $a0, $v1, $a0 */
                c.V1 = (uint)(short)a.ReadU16(c.S3 + 158); /* lh      $v1, 0x9E($s3) */
                // Both segment lengths are scaled by 256. Their sum in V1 is the divisor below,
                // and V1 << 8 is the cap on the measured distance.
                c.S2 = c.V0 << 8; /* sll     $s2, $v0, 8 */
                c.S0 = c.V1 << 8; /* sll     $s0, $v1, 8 */
                c.RA = 0x801CF39C; /* jal     SquareRoot0 */
                SoTN_main.SquareRoot0(c, m);
                c.S1 = c.V0; /* or      $s1, $v0, $zero */
                c.V1 = c.S2 + c.S0; /* addu    $v1, $s2, $s0 */
                c.A0 = c.V1 << 8; /* sll     $a0, $v1, 8 */
                // A distance beyond the combined reach is capped at (S2 + S0) << 8. Without the
                // cap, the split below could ask a segment to cover more than the total.
                c.V0 = ((int)c.A0 < (int)c.S1) ? 1u : 0u; /* slt     $v0, $a0, $s1 */
                if (c.V0 == 0) // beqz    $v0
                {
                    var _t2_mult = (long)(int)c.S1 * (long)(int)c.S2;
                    c.LO = (uint)_t2_mult;
                    c.HI = (uint)(_t2_mult >> 32); /* mult    $s1, $s2 */
                }
                else
                {
                    // On the capped path the first product is superseded. LO ends as cap * S2.
                    var _t3_mult = (long)(int)c.S1 * (long)(int)c.S2;
                    c.LO = (uint)_t3_mult;
                    c.HI = (uint)(_t3_mult >> 32); /* mult    $s1, $s2 */
                    c.S1 = c.A0; /* or      $s1, $a0, $zero */
                    var _t4_mult = (long)(int)c.S1 * (long)(int)c.S2;
                    c.LO = (uint)_t4_mult;
                    c.HI = (uint)(_t4_mult >> 32); /* mult    $s1, $s2 */
                }
                c.V0 = c.LO; /* mflo    $v0 */
                // The quotient is S1 = distance * S2 / (S2 + S0), the share of the distance owed
                // to A0's segment. With equal lengths, S1 is half the capped distance.
                if (c.V1 != 0) // bnez    $v1
                {
                    // This matches the CPU's INT_MIN / -1 result: LO becomes 0x80000000 and HI
                    // becomes 0, with no exception.
                    if ((int)c.V0 == -2147483648 && (int)c.V1 == -1)
                    {
                        c.LO = 2147483648u;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                    }
                }
                // Both lengths being zero makes the divisor zero. LO and HI are then left
                // unchanged and break 7 is raised.
                if (c.V1 == 0)
                {
                    Bios.Break(c, m); /* break 7 */
                }
                c.At = 0xFFFFFFFF; /* addiu   $at, $zero, -0x1 */
                // A divisor of -1 with a dividend of 0x80000000 raises break 6 after the result is
                // already set.
                if (c.V1 != c.At) // bne     $v1, $at
                {
                    c.At = 0x80000000; /* lui     $at, 0x8000 */
                }
                else
                {
                    c.At = 0x80000000; /* lui     $at, 0x8000 */
                    if (c.V0 == c.At) // bne     $v0, $at
                    {
                        Bios.Break(c, m); /* break 6 */
                    }
                }
                c.S1 = c.LO; /* mflo    $s1 */
                var _t5_mult = (long)(int)c.S2 * (long)(int)c.S2;
                c.LO = (uint)_t5_mult;
                c.HI = (uint)(_t5_mult >> 32); /* mult    $s2, $s2 */
                c.V0 = c.LO; /* mflo    $v0 */
                var _t6_mult = (long)(int)c.S1 * (long)(int)c.S1;
                c.LO = (uint)_t6_mult;
                c.HI = (uint)(_t6_mult >> 32); /* mult    $s1, $s1 */
                c.A0 = c.LO; /* mflo    $a0 */
                // The other side of a right triangle whose hypotenuse is S2 and whose known side
                // is S1. The second ratan2 turns this into the angle that bends the joint.
                c.A0 = c.V0 - c.A0; /* subu    $a0, $v0, $a0 */
                c.RA = 0x801CF41C; /* jal     SquareRoot0 */
                SoTN_main.SquareRoot0(c, m);
                c.A0 = c.V0; /* or      $a0, $v0, $zero */
                c.A1 = c.S1; /* or      $a1, $s1, $zero */
                c.RA = 0x801CF428; /* jal     ratan2 */
                SoTN_main.ratan2(c, m);
                c.A0 = c.S5; /* or      $a0, $s5, $zero */
                // The joint heading is the pivot-to-target angle plus the bend. It is stored as 16
                // bits at +0xA4 of A0.
                c.V0 = c.S6 + c.V0; /* addu    $v0, $s6, $v0 */
                a.WriteU16(c.S4 + 164, (ushort)c.V0); /* sh      $v0, 0xA4($s4) */
                // The sum is sign-extended to 16 bits before func_801CD78C_cat receives it in A2.
                c.V0 = c.V0 << 16; /* sll     $v0, $v0, 16 */
                c.A2 = (uint)((int)c.V0 >> 16); /* sra     $a2, $v0, 16 */
                c.A1 = (uint)(short)a.ReadU16(c.S4 + 158); /* lh      $a1, 0x9E($s4) */
                // func_801CD78C_cat fills the words at SP+16 and SP+20. They are compared with the
                // words at +0 and +4 of A1, just as the pivot's were.
                c.A3 = c.SP + 16; /* addiu   $a3, $sp, 0x10 */
                c.RA = 0x801CF448; /* jal     func_801CD78C_cat */
                func_801CD78C_cat(c, m);
                c.A0 = a.ReadU32(c.S3); /* lw      $a0, 0x0($s3) */
                c.V0 = 0x80070000; /* lui     $v0, 0x8007 */
                c.V0 = a.ReadU32(c.V0 - 15432); /* lw      $v0, -0x3c48($v0) */
                c.V1 = a.ReadU32(c.SP + 16); /* lw      $v1, 0x10($sp) */
                c.V0 = a.ReadU16(c.V0 + 20); /* lhu     $v0, 0x14($v0) */
                if (c.V0 == 0) // beqz    $v0
                {
                    c.S1 = c.A0 - c.V1; /* subu    $s1, $a0, $v1 */
                }
                else
                {
                    c.S1 = (uint)(c.A0 - c.V1); /* subu    $s1, $a0, $v1 */
                    c.S1 = (c.S1 == 0) ? c.S1 : (uint)-(int)c.S1; /* subu    $s1, $zero, $s1 */
                }
                c.V0 = a.ReadU32(c.S3 + 4); /* lw      $v0, 0x4($s3) */
                c.A1 = a.ReadU32(c.SP + 20); /* lw      $a1, 0x14($sp) */
                c.A0 = (uint)(0 - c.S1); /* subu    $a0, $zero, $s1 */
                c.A1 = c.V0 - c.A1; /* subu    $a1, $v0, $a1 */
                c.RA = 0x801CF480; /* jal     ratan2 */
                SoTN_main.ratan2(c, m);
                // A1's heading is the angle from the computed joint point to A1's own position.
                a.WriteU16(c.S3 + 164, (ushort)c.V0); /* sh      $v0, 0xA4($s3) */
                c.RA = a.ReadU32(c.SP + 52); /* lw      $ra, 0x34($sp) */
                c.S6 = a.ReadU32(c.SP + 48); /* lw      $s6, 0x30($sp) */
                c.S5 = a.ReadU32(c.SP + 44); /* lw      $s5, 0x2C($sp) */
                c.S4 = a.ReadU32(c.SP + 40); /* lw      $s4, 0x28($sp) */
                c.S3 = a.ReadU32(c.SP + 36); /* lw      $s3, 0x24($sp) */
                c.S2 = a.ReadU32(c.SP + 32); /* lw      $s2, 0x20($sp) */
                c.S1 = a.ReadU32(c.SP + 28); /* lw      $s1, 0x1C($sp) */
                c.S0 = a.ReadU32(c.SP + 24); /* lw      $s0, 0x18($sp) */
                c.SP = c.SP + 56; /* addiu   $sp, $sp, 0x38 */
                return;
        }
        
        /// <summary>
        /// Moves the signed halfword at A0 one step of A2 toward the target in A1. It returns 1 in
        /// V0 when it snaps to the target, otherwise 0. Example: 100 toward 130 with step 8 gives
        /// 108 and 0; 125 snaps to 130 and gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDC80_cat(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.SP = c.SP - 16; /* addiu   $sp, $sp, -0x10 */
                c.A3 = (uint)(short)a.ReadU16(c.A0); /* lh      $a3, 0x0($a0) */
                c.T1 = c.A1; /* or      $t1, $a1, $zero */
                c.A1 = c.A1 << 16; /* sll     $a1, $a1, 16 */
                c.A1 = (uint)((int)c.A1 >> 16); /* sra     $a1, $a1, 16 */
                c.V0 = c.A2 << 16; /* sll     $v0, $a2, 16 */
                c.V0 = (uint)((int)c.V0 >> 16); /* sra     $v0, $v0, 16 */
                // The absolute difference is taken so that one strict test covers both directions.
                c.V1 = c.A3 - c.A1; /* subu    $v1, $a3, $a1 */
                if ((int)c.V1 < 0) // bgez    $v1
                {
                    c.V1 = 0 - c.V1; /* subu    $v1, $zero, $v1 */
                }
                // The test is strict. A difference equal to the step moves by a full step and
                // returns 0, and the snap is reported on the next call. With a step of 0 or less,
                // it never snaps.
                c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u; /* slt     $v1, $v1, $v0 */
                if (c.V1 == 0) // beqz    $v1
                {
                    c.T0 = c.A3; /* or      $t0, $a3, $zero */
                }
                else
                {
                    c.T0 = c.A3; /* or      $t0, $a3, $zero */
                    // The full A1 is kept in T1, so the stored target is its low 16 bits.
                    a.WriteU16(c.A0, (ushort)c.T1); /* sh      $t1, 0x0($a0) */
                    c.V0 = 1; /* addiu   $v0, $zero, 0x1 */
                    c.SP = c.SP + 16; /* addiu   $sp, $sp, 0x10 */
                    return;
                }
                c.V0 = ((int)c.A1 < (int)c.A3) ? 1u : 0u; /* slt     $v0, $a1, $a3 */
                if (c.V0 == 0) // beqz    $v0
                {
                    c.V0 = c.T0 - c.A2; /* subu    $v0, $t0, $a2 */
                }
                else
                {
                    c.V0 = c.T0 - c.A2; /* subu    $v0, $t0, $a2 */
                    a.WriteU16(c.A0, (ushort)c.V0); /* sh      $v0, 0x0($a0) */
                }
                // The value is re-read after a possible decrease. Since the difference was at
                // least the step, a decreased value never falls below the target, so it is never
                // also increased.
                c.V0 = (uint)(short)a.ReadU16(c.A0); /* lh      $v0, 0x0($a0) */
                c.V1 = c.V0; /* or      $v1, $v0, $zero */
                c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u; /* slt     $v0, $v0, $a1 */
                if (c.V0 == 0) // beqz    $v0
                {
                    c.V0 = c.A2 + c.V1; /* addu    $v0, $a2, $v1 */
                }
                else
                {
                    c.V0 = c.A2 + c.V1; /* addu    $v0, $a2, $v1 */
                    a.WriteU16(c.A0, (ushort)c.V0); /* sh      $v0, 0x0($a0) */
                }
                c.V0 = 0; /* addu    $v0, $zero, $zero */
                c.SP = c.SP + 16; /* addiu   $sp, $sp, 0x10 */
                return;
        }
        
        /// <summary>
        /// Sets a turn for the part at A0: target A1 goes to +0xA4, and the per-call angle change
        /// goes to +0xA6. The turn is spread over A2 calls from the current angle at +0x9C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDD00_cat(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.V0 = (ushort)a.ReadU16(c.A0 + 156); /* lhu     $v0, 0x9C($a0) */
                c.T0 = c.A1 - c.V0; /* subu    $t0, $a1, $v0 */
                c.V0 = c.T0 << 16; /* sll     $v0, $t0, 16 */
                c.V0 = (uint)((int)c.V0 >> 16); /* sra     $v0, $v0, 16 */
                // The difference is wrapped by 0x1000 into -2048..2048 so the part turns the short
                // way. Example: angle 4000 toward target 100 gives -3900, which wraps to 196.
                c.V0 = ((int)c.V0 < 2049) ? 1u : 0u; /* slti    $v0, $v0, 0x801 */
                if (c.V0 != 0) // bnez    $v0
                {
                    c.A3 = c.T0; /* or      $a3, $t0, $zero */
                }
                else
                {
                    c.A3 = c.T0; /* or      $a3, $t0, $zero */
                    c.A3 = c.T0 - 0x1000; /* addiu   $a3, $t0, -0x1000 */
                }
                c.V0 = c.A3 << 16; /* sll     $v0, $a3, 16 */
                c.V0 = (uint)((int)c.V0 >> 16); /* sra     $v0, $v0, 16 */
                // The second test sees the value after the first wrap. Only a difference still
                // below -2048 gains 0x1000.
                c.V0 = ((int)c.V0 < -2048) ? 1u : 0u; /* slti    $v0, $v0, -0x800 */
                if (c.V0 == 0) // beqz    $v0
                {
                    c.V1 = c.A2 << 16; /* sll     $v1, $a2, 16 */
                }
                else
                {
                    c.V1 = c.A2 << 16; /* sll     $v1, $a2, 16 */
                    c.A3 = c.A3 + 0x1000; /* addiu   $a3, $a3, 0x1000 */
                }
                c.V0 = c.A3 << 16; /* sll     $v0, $a3, 16 */
                c.V0 = (uint)((int)c.V0 >> 16); /* sra     $v0, $v0, 16 */
                c.V1 = (uint)((int)c.V1 >> 16); /* sra     $v1, $v1, 16 */
                // The divide truncates toward zero. Example: 198 over 4 calls gives 49 per call
                // and leaves 2 short of the target.
                if (c.V1 != 0) // bnez    $v1
                {
                    if ((int)c.V0 == -2147483648 && (int)c.V1 == -1)
                    {
                        c.LO = 2147483648u;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                    }
                }
                // A2 of zero raises break 7. The target is still written below with a stale LO.
                if (c.V1 == 0)
                {
                    Bios.Break(c, m); /* break 7 */
                }
                c.At = 0xFFFFFFFF; /* addiu   $at, $zero, -0x1 */
                if (c.V1 != c.At) // bne     $v1, $at
                {
                    c.At = 0x80000000; /* lui     $at, 0x8000 */
                }
                else
                {
                    c.At = 0x80000000; /* lui     $at, 0x8000 */
                    if (c.V0 == c.At) // bne     $v0, $at
                    {
                        Bios.Break(c, m); /* break 6 */
                    }
                }
                c.V0 = c.LO; /* mflo    $v0 */
                a.WriteU16(c.A0 + 164, (ushort)c.A1); /* sh      $a1, 0xA4($a0) */
                a.WriteU16(c.A0 + 166, (ushort)c.V0); /* sh      $v0, 0xA6($a0) */
        }
        
        /// <summary>
        /// Starts a turn for every part in the index list at A0. The list is a run of halfwords
        /// ending at 0, with 0xFF entries skipped. Targets come from the halfword array whose
        /// pointer is at +4 of A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDD80_cat(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.SP = c.SP - 48; /* addiu   $sp, $sp, -0x30 */
                a.WriteU32(c.SP + 32, c.S0); /* sw      $s0, 0x20($sp) */
                a.WriteU32(c.SP + 40, c.S2); /* sw      $s2, 0x28($sp) */
                c.S2 = c.A1; /* or      $s2, $a1, $zero */
                a.WriteU32(c.SP + 44, c.RA); /* sw      $ra, 0x2C($sp) */
                a.WriteU32(c.SP + 36, c.S1); /* sw      $s1, 0x24($sp) */
                // S1 walks the target array in step with the index list.
                c.S1 = a.ReadU32(c.S2 + 4); /* lw      $s1, 0x4($s2) */
                c.S0 = c.A0; /* or      $s0, $a0, $zero */
                while (true)
                {
                    c.V0 = (uint)(short)a.ReadU16(c.S0); /* lh      $v0, 0x0($s0) */
                    c.V1 = (ushort)a.ReadU16(c.S0); /* lhu     $v1, 0x0($s0) */
                    // A zero entry ends the list. An empty list touches nothing.
                    if (c.V0 == 0) // bnez    $v0
                    {
                        break;
                    }
                    c.V0 = c.V1 << 16; /* sll     $v0, $v1, 16 */
                    ZalriVel.Runtime.Interrupts.Poll(c, m); /* Poll */
                    c.V1 = (uint)((int)c.V0 >> 16); /* sra     $v1, $v0, 16 */
                    c.V0 = 0xFF; /* addiu   $v0, $zero, 0xff */
                    if (c.V1 == c.V0) // beq     $v1, $v0
                    {
                        c.S0 = c.S0 + 2; /* addiu   $s0, $s0, 0x2 */
                    }
                    else
                    {
                        c.S0 = c.S0 + 2; /* addiu   $s0, $s0, 0x2 */
                        // The index is multiplied by 188 using shifts and adds ((3i * 16 - i) *
                        // 4). Index 3 lands 564 bytes past the base the global pointer gives.
                        c.A0 = c.V1 << 1; /* sll     $a0, $v1, 1 */
                        c.A0 = c.A0 + c.V1; /* addu    $a0, $a0, $v1 */
                        c.A0 = c.A0 << 4; /* sll     $a0, $a0, 4 */
                        c.A0 = c.A0 - c.V1; /* subu    $a0, $a0, $v1 */
                        c.A0 = c.A0 << 2; /* sll     $a0, $a0, 2 */
                        c.V0 = 0x80070000; /* lui     $v0, 0x8007 */
                        c.V0 = a.ReadU32(c.V0 - 15432); /* lw      $v0, -0x3c48($v0) */
                        c.A1 = (uint)(short)a.ReadU16(c.S1); /* lh      $a1, 0x0($s1) */
                        // Every part gets the same divisor: the halfword at +0 of A1.
                        c.A2 = (uint)(short)a.ReadU16(c.S2); /* lh      $a2, 0x0($s2) */
                        c.A0 = c.A0 + c.V0; /* addu    $a0, $a0, $v0 */
                        c.RA = 0x801CF610; /* jal     func_801CDD00_cat */
                        func_801CDD00_cat(c, m);
                    }
                    // The target pointer advances for skipped 0xFF entries too. This keeps each
                    // target aligned with its list position.
                    c.S1 = c.S1 + 2; /* addiu   $s1, $s1, 0x2 */
                }
                c.V0 = c.V1 << 16; /* sll     $v0, $v1, 16 */
                c.RA = a.ReadU32(c.SP + 44); /* lw      $ra, 0x2C($sp) */
                c.S2 = a.ReadU32(c.SP + 40); /* lw      $s2, 0x28($sp) */
                c.S1 = a.ReadU32(c.SP + 36); /* lw      $s1, 0x24($sp) */
                c.S0 = a.ReadU32(c.SP + 32); /* lw      $s0, 0x20($sp) */
                c.SP = c.SP + 48; /* addiu   $sp, $sp, 0x30 */
        }
        
        /// <summary>
        /// Adds each listed part's angle change (+0xA6) to its angle (+0x9C), without placing it.
        /// The list follows the same 0-terminated, 0xFF-skipping rule as above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDE10_cat(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.A1 = c.A0; /* or      $a1, $a0, $zero */
                c.V0 = (uint)(short)a.ReadU16(c.A1); /* lh      $v0, 0x0($a1) */
                c.V1 = (ushort)a.ReadU16(c.A1); /* lhu     $v1, 0x0($a1) */
                if (c.V0 == 0) // beqz    $v0
                {
                    c.SP = c.SP - 16; /* addiu   $sp, $sp, -0x10 */
                }
                else
                {
                    c.SP = c.SP - 16; /* addiu   $sp, $sp, -0x10 */
                    c.A3 = 0xFF; /* addiu   $a3, $zero, 0xff */
                    c.A2 = 0x80070000; /* lui     $a2, 0x8007 */
                    c.A2 = a.ReadU32(c.A2 - 15432); /* lw      $a2, -0x3c48($a2) */
                    c.V0 = c.V1 << 16; /* sll     $v0, $v1, 16 */
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m); /* Poll */
                        c.V1 = (uint)((int)c.V0 >> 16); /* sra     $v1, $v0, 16 */
                        if (c.V1 == c.A3) // beq     $v1, $a3
                        {
                            c.A1 = c.A1 + 2; /* addiu   $a1, $a1, 0x2 */
                        }
                        else
                        {
                            c.A1 = c.A1 + 2; /* addiu   $a1, $a1, 0x2 */
                            c.V0 = c.V1 << 1; /* sll     $v0, $v1, 1 */
                            c.V0 = c.V0 + c.V1; /* addu    $v0, $v0, $v1 */
                            c.V0 = c.V0 << 4; /* sll     $v0, $v0, 4 */
                            c.V0 = c.V0 - c.V1; /* subu    $v0, $v0, $v1 */
                            c.V0 = c.V0 << 2; /* sll     $v0, $v0, 2 */
                            c.V0 = c.V0 + c.A2; /* addu    $v0, $v0, $a2 */
                            c.V1 = (ushort)a.ReadU16(c.V0 + 156); /* lhu     $v1, 0x9C($v0) */
                            c.A0 = (ushort)a.ReadU16(c.V0 + 166); /* lhu     $a0, 0xA6($v0) */
                            // The angle wraps at 16 bits, so headings past 0xFFFF roll over.
                            c.V1 = c.V1 + c.A0; /* addu    $v1, $v1, $a0 */
                            a.WriteU16(c.V0 + 156, (ushort)c.V1); /* sh      $v1, 0x9C($v0) */
                        }
                        c.V0 = (uint)(short)a.ReadU16(c.A1); /* lh      $v0, 0x0($a1) */
                        c.V1 = (ushort)a.ReadU16(c.A1); /* lhu     $v1, 0x0($a1) */
                        if (c.V0 == 0) // beqz    $v0
                        {
                            break;
                        }
                        c.V0 = c.V1 << 16; /* sll     $v0, $v1, 16 */
                    }
                    c.V0 = c.V1 << 16; /* sll     $v0, $v1, 16 */
                }
                c.SP = c.SP + 16; /* addiu   $sp, $sp, 0x10 */
        }
        
        /// <summary>
        /// Applies each listed part's angle change and then places it through polarPlacePart_cat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void polarPlacePartsWithAngvel_cat(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.SP -= 48; /* addiu   $sp, $sp, -0x30 */
                a.WriteU32(c.SP + 32, c.S0); /* sw      $s0, 0x20($sp) */
                c.S0 = c.A0; /* or      $s0, $a0, $zero */
                a.WriteU32(c.SP + 40, c.RA); /* sw      $ra, 0x28($sp) */
                a.WriteU32(c.SP + 36, c.S1); /* sw      $s1, 0x24($sp) */
                c.V0 = (uint)(short)a.ReadU16(c.S0); /* lh      $v0, 0x0($s0) */
                c.V1 = (ushort)a.ReadU16(c.S0); /* lhu     $v1, 0x0($s0) */
                if (c.V0 == 0) // beqz    $v0
                {
                    // 0xFF is held in S1 and the list cursor in S0, which are both saved
                    // registers. They must survive the call to polarPlacePart_cat.
                    c.S1 = 0xFF; /* addiu   $s1, $zero, 0xff */
                }
                else
                {
                    c.S1 = 0xFF; /* addiu   $s1, $zero, 0xff */
                    c.V0 = c.V1 << 16; /* sll     $v0, $v1, 16 */
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m); /* Poll */
                        c.V0 = (uint)((int)c.V0 >> 16); /* sra     $v0, $v0, 16 */
                        if (c.V0 == c.S1) // beq     $v0, $s1
                        {
                            c.S0 = c.S0 + 2; /* addiu   $s0, $s0, 0x2 */
                        }
                        else
                        {
                            c.S0 = c.S0 + 2; /* addiu   $s0, $s0, 0x2 */
                            c.A0 = c.V0 << 1; /* sll     $a0, $v0, 1 */
                            c.A0 = c.A0 + c.V0; /* addu    $a0, $a0, $v0 */
                            c.A0 = c.A0 << 4; /* sll     $a0, $a0, 4 */
                            c.A0 = c.A0 - c.V0; /* subu    $a0, $a0, $v0 */
                            c.V0 = 0x80070000; /* lui     $v0, 0x8007 */
                            c.V0 = a.ReadU32(c.V0 - 15432); /* lw      $v0, -0x3c48($v0) */
                            c.A0 = c.A0 << 2; /* sll     $a0, $a0, 2 */
                            c.A0 = c.A0 + c.V0; /* addu    $a0, $a0, $v0 */
                            c.V0 = (ushort)a.ReadU16(c.A0 + 156); /* lhu     $v0, 0x9C($a0) */
                            c.V1 = (ushort)a.ReadU16(c.A0 + 166); /* lhu     $v1, 0xA6($a0) */
                            c.V0 = c.V0 + c.V1; /* addu    $v0, $v0, $v1 */
                            a.WriteU16(c.A0 + 156, (ushort)c.V0); /* sh      $v0, 0x9C($a0) */
                            c.RA = 0x801CF724; /* jal     polarPlacePart_cat */
                            polarPlacePart_cat(c, m);
                        }
                        c.V0 = (uint)(short)a.ReadU16(c.S0); /* lh      $v0, 0x0($s0) */
                        c.V1 = (ushort)a.ReadU16(c.S0); /* lhu     $v1, 0x0($s0) */
                        if (c.V0 == 0) // beqz    $v0
                        {
                            break;
                        }
                        c.V0 = c.V1 << 16; /* sll     $v0, $v1, 16 */
                    }
                    c.V0 = c.V1 << 16; /* sll     $v0, $v1, 16 */
                }
                c.RA = a.ReadU32(c.SP + 40); /* lw      $ra, 0x28($sp) */
                c.S1 = a.ReadU32(c.SP + 36); /* lw      $s1, 0x24($sp) */
                c.S0 = a.ReadU32(c.SP + 32); /* lw      $s0, 0x20($sp) */
                c.SP = c.SP + 48; /* addiu   $sp, $sp, 0x30 */
        }
        
        /// <summary>
        /// Steps through a table of 8-byte records at A1 for slot A2. Halfwords at +0xB0 + 2*A2
        /// (step) and +0xB4 + 2*A2 (countdown) of the global object track progress. Each record's
        /// first halfword is its call count. The pointer at +4 is its target list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDF1C_cat(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.V0 = 0x80070000; /* lui     $v0, 0x8007 */
                c.V0 = a.ReadU32(c.V0 - 15432); /* lw      $v0, -0x3c48($v0) */
                c.SP = c.SP - 32; /* addiu   $sp, $sp, -0x20 */
                a.WriteU32(c.SP + 20, c.S1); /* sw      $s1, 0x14($sp) */
                // The slot index is doubled because the step and countdown arrays hold halfwords.
                c.S1 = c.A2 << 1; /* sll     $s1, $a2, 1 */
                a.WriteU32(c.SP + 24, c.RA); /* sw      $ra, 0x18($sp) */
                a.WriteU32(c.SP + 16, c.S0); /* sw      $s0, 0x10($sp) */
                c.V0 = c.S1 + c.V0; /* addu    $v0, $s1, $v0 */
                c.V1 = (ushort)a.ReadU16(c.V0 + 176); /* lhu     $v1, 0xB0($v0) */
                c.V0 = (ushort)a.ReadU16(c.V0 + 180); /* lhu     $v0, 0xB4($v0) */
                c.V1 = c.V1 << 3; /* sll     $v1, $v1, 3 */
                // When the countdown is at zero, the current record's turn starts through
                // func_801CDD80_cat. A0 passes through unchanged as the part list.
                if (c.V0 != 0) // bnez    $v0
                {
                    c.S0 = c.A1 + c.V1; /* addu    $s0, $a1, $v1 */
                }
                else
                {
                    c.S0 = c.A1 + c.V1; /* addu    $s0, $a1, $v1 */
                    c.A1 = c.S0; /* or      $a1, $s0, $zero */
                    c.RA = 0x801CF788; /* jal     func_801CDD80_cat */
                    func_801CDD80_cat(c, m);
                    c.V0 = 0x80070000; /* lui     $v0, 0x8007 */
                    c.V0 = a.ReadU32(c.V0 - 15432); /* lw      $v0, -0x3c48($v0) */
                    c.V1 = (ushort)a.ReadU16(c.S0); /* lhu     $v1, 0x0($s0) */
                    c.V0 = c.S1 + c.V0; /* addu    $v0, $s1, $v0 */
                    // The countdown is loaded before the decrement below. A record with count 3
                    // therefore stays current for exactly 3 calls.
                    a.WriteU16(c.V0 + 180, (ushort)c.V1); /* sh      $v1, 0xB4($v0) */
                }
                c.V0 = 0x80070000; /* lui     $v0, 0x8007 */
                c.V0 = a.ReadU32(c.V0 - 15432); /* lw      $v0, -0x3c48($v0) */
                c.A2 = c.S1 + c.V0; /* addu    $a2, $s1, $v0 */
                c.V0 = (ushort)a.ReadU16(c.A2 + 180); /* lhu     $v0, 0xB4($a2) */
                c.V0 = c.V0 - 1; /* addiu   $v0, $v0, -0x1 */
                a.WriteU16(c.A2 + 180, (ushort)c.V0); /* sh      $v0, 0xB4($a2) */
                c.V0 = c.V0 & 0xFFFF; /* andi    $v0, $v0, 65535 */
                if (c.V0 == 0) // bnez    $v0
                {
                    // Reaching zero looks at the next record's count. A zero count marks the end,
                    // so the step returns to the first record. Otherwise it moves to the next one.
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 8); /* lh      $v0, 0x8($s0) */
                    if (c.V0 == 0) // beqz    $v0
                    {
                        a.WriteU16(c.A2 + 176, (ushort)0); /* sh      $zero, 0xB0($a2) */
                    }
                    else
                    {
                        c.V0 = a.ReadU16(c.A2 + 176); /* lhu     $v0, 0xB0($a2) */
                        c.V0 = c.V0 + 1; /* addiu   $v0, $v0, 0x1 */
                        a.WriteU16(c.A2 + 176, (ushort)c.V0); /* sh      $v0, 0xB0($a2) */
                    }
                }
                c.RA = a.ReadU32(c.SP + 24); /* lw      $ra, 0x18($sp) */
                c.S1 = a.ReadU32(c.SP + 20); /* lw      $s1, 0x14($sp) */
                c.S0 = a.ReadU32(c.SP + 16); /* lw      $s0, 0x10($sp) */
                c.SP = c.SP + 32; /* addiu   $sp, $sp, 0x20 */
        }
        
        /// <summary>
        /// Keeps the part at A0 turning toward the target already stored at +0xA4. The turn is
        /// recomputed every A1 calls, with the part placed each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDFD8_cat(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.SP = c.SP - 32; /* addiu   $sp, $sp, -0x20 */
                a.WriteU32(c.SP + 20, c.S1); /* sw      $s1, 0x14($sp) */
                c.S1 = c.A0; /* or      $s1, $a0, $zero */
                a.WriteU32(c.SP + 24, c.RA); /* sw      $ra, 0x18($sp) */
                a.WriteU32(c.SP + 16, c.S0); /* sw      $s0, 0x10($sp) */
                c.V0 = (ushort)a.ReadU16(c.S1 + 180); /* lhu     $v0, 0xB4($s1) */
                // The countdown at +0xB4 of the part gates the recompute. A1 of zero would reach
                // the divide in func_801CDD00_cat and raise break 7.
                if (c.V0 != 0) // bnez    $v0
                {
                    c.S0 = c.A1; /* or      $s0, $a1, $zero */
                }
                else
                {
                    c.S0 = c.A1; /* or      $s0, $a1, $zero */
                    // The stored target is passed back in, so +0xA4 keeps its value. Only the
                    // angle change at +0xA6 is refreshed from the current angle.
                    c.A2 = c.A1 << 16; /* sll     $a2, $a1, 16 */
                    c.A1 = (uint)(short)a.ReadU16(c.S1 + 164); /* lh      $a1, 0xA4($s1) */
                    c.A2 = (uint)((int)c.A2 >> 16); /* sra     $a2, $a2, 16 */
                    c.RA = 0x801CF83C; /* jal     func_801CDD00_cat */
                    func_801CDD00_cat(c, m);
                    a.WriteU16(c.S1 + 180, (ushort)c.S0); /* sh      $s0, 0xB4($s1) */
                }
                c.A0 = c.S1; /* or      $a0, $s1, $zero */
                c.V0 = a.ReadU16(c.S1 + 180); /* lhu     $v0, 0xB4($s1) */
                c.V1 = (ushort)a.ReadU16(c.A0 + 156); /* lhu     $v1, 0x9C($a0) */
                c.A1 = (ushort)a.ReadU16(c.A0 + 166); /* lhu     $a1, 0xA6($a0) */
                // The decrement and the angle step happen on every call, including the one that
                // recomputed. With A1 = 4, every fourth call recomputes.
                c.V0 = c.V0 - 1; /* addiu   $v0, $v0, -0x1 */
                c.V1 = c.V1 + c.A1; /* addu    $v1, $v1, $a1 */
                a.WriteU16(c.A0 + 180, (ushort)c.V0); /* sh      $v0, 0xB4($a0) */
                a.WriteU16(c.A0 + 156, (ushort)c.V1); /* sh      $v1, 0x9C($a0) */
                c.RA = 0x801CF864; /* jal     polarPlacePart_cat */
                polarPlacePart_cat(c, m);
                c.RA = a.ReadU32(c.SP + 24); /* lw      $ra, 0x18($sp) */
                c.S1 = a.ReadU32(c.SP + 20); /* lw      $s1, 0x14($sp) */
                c.S0 = a.ReadU32(c.SP + 16); /* lw      $s0, 0x10($sp) */
                c.SP = c.SP + 32; /* addiu   $sp, $sp, 0x20 */
        }

        /// <summary>
        /// Advances the burst at A0 by one frame. The byte at +0x2B is the state: 0 idle, 1 set up,
        /// 2 grow, 3 rise, 4 fade. Any value above 4 does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawNapalmEffect(CpuContext c, IMemory m)
        {
                var a = (PSMemory)m;
                c.SP = c.SP - 24; /* addiu   $sp, $sp, -0x18 */
                a.WriteU32(c.SP + 16, c.S0); /* sw      $s0, 0x10($sp) */
                c.S0 = c.A0; /* or      $s0, $a0, $zero */
                a.WriteU32(c.SP + 20, c.RA); /* sw      $ra, 0x14($sp) */
                c.V1 = (byte)a.ReadU8(c.S0 + 43); /* lbu     $v1, 0x2B($s0) */
                c.V0 = 2; /* addiu   $v0, $zero, 0x2 */
                // State 2 goes straight to the growth step at the end.
                if (c.V1 == c.V0) // beq     $v1, $v0
                {
                    c.V0 = ((int)c.V1 < 3) ? 1u : 0u; /* slti    $v0, $v1, 0x3 */
                }
                else
                {
                    c.V0 = ((int)c.V1 < 3) ? 1u : 0u; /* slti    $v0, $v1, 0x3 */
                    if (c.V0 == 0) // beqz    $v0
                    {
                        c.V0 = 1; /* addiu   $v0, $zero, 0x1 */
                        c.V0 = 3; /* addiu   $v0, $zero, 0x3 */
                        // State 3 raises +0x16 (copied to +0xA) by one per call. It moves to state
                        // 4 once that value comes within 16 of +0x22.
                        if (c.V1 == c.V0) // beq     $v1, $v0
                        {
                            c.V0 = 4; /* addiu   $v0, $zero, 0x4 */
                            c.V0 = (ushort)a.ReadU16(c.S0 + 22); /* lhu     $v0, 0x16($s0) */
                            c.A0 = (uint)(short)a.ReadU16(c.S0 + 34); /* lh      $a0, 0x22($s0) */
                            c.V0 = c.V0 + 1; /* addiu   $v0, $v0, 0x1 */
                            c.V1 = c.V0 << 16; /* sll     $v1, $v0, 16 */
                            c.V1 = (uint)((int)c.V1 >> 16); /* sra     $v1, $v1, 16 */
                            c.V1 = c.A0 - c.V1; /* subu    $v1, $a0, $v1 */
                            a.WriteU16(c.S0 + 22, (ushort)c.V0); /* sh      $v0, 0x16($s0) */
                            a.WriteU16(c.S0 + 10, (ushort)c.V0); /* sh      $v0, 0xA($s0) */
                            c.V0 = ((int)c.V1 < 16) ? 1u : 0u; /* slti    $v0, $v1, 0x10 */
                            if (c.V0 == 0) // beqz    $v0
                            {
                                c.V0 = 4; /* addiu   $v0, $zero, 0x4 */
                            }
                            else
                            {
                                c.V0 = 4; /* addiu   $v0, $zero, 0x4 */
                                a.WriteU8(c.S0 + 43, (byte)c.V0); /* sb      $v0, 0x2B($s0) */
                            }
                        }
                        else
                        {
                            c.V0 = 4; /* addiu   $v0, $zero, 0x4 */
                            // State 4 drifts +0x14 and +0x2C by one per call, in the direction set
                            // by the global flag. It dims with a step of 7.
                            if (c.V1 == c.V0) // bne     $v1, $v0
                            {
                                c.V0 = 0x80070000; /* lui     $v0, 0x8007 */
                                c.V0 = a.ReadU32(c.V0 - 15432); /* lw      $v0, -0x3c48($v0) */
                                c.V0 = a.ReadU16(c.V0 + 20); /* lhu     $v0, 0x14($v0) */
                                if (c.V0 != 0)
                                {
                                    c.V0 = (ushort)a.ReadU16(c.S0 + 20); /* lhu     $v0, 0x14($s0) */
                                    c.V1 = (ushort)a.ReadU16(c.S0 + 44); /* lhu     $v1, 0x2C($s0) */
                                    c.V0 = c.V0 - 1; /* addiu   $v0, $v0, -0x1 */
                                    c.V1 = c.V1 - 1; /* addiu   $v1, $v1, -0x1 */
                                }
                                else
                                {
                                    c.V0 = (ushort)a.ReadU16(c.S0 + 20); /* lhu     $v0, 0x14($s0) */
                                    c.V1 = (ushort)a.ReadU16(c.S0 + 44); /* lhu     $v1, 0x2C($s0) */
                                    c.V0 = c.V0 + 1; /* addiu   $v0, $v0, 0x1 */
                                    c.V1 = c.V1 + 1; /* addiu   $v1, $v1, 0x1 */
                                }
                                a.WriteU16(c.S0 + 20, (ushort)c.V0); /* sh      $v0, 0x14($s0) */
                                a.WriteU16(c.S0 + 44, (ushort)c.V1); /* sh      $v1, 0x2C($s0) */
                                c.A0 = c.S0; /* or      $a0, $s0, $zero */
                                c.A1 = 7; /* addiu   $a1, $zero, 0x7 */
                                c.RA = 0x801CFAC4; /* jal     PrimDecreaseBrightness_cat */
                                PrimDecreaseBrightness_cat(c, m);
                                // A zero result from PrimDecreaseBrightness_cat ends the effect.
                                // The state returns to 0 and +0x32 is set to 10.
                                if (c.V0 != 0) // bnez    $v0
                                {
                                    c.V0 = 10; /* addiu   $v0, $zero, 0xa */
                                }
                                else
                                {
                                    c.V0 = 10; /* addiu   $v0, $zero, 0xa */
                                    a.WriteU8(c.S0 + 43, (byte)0); /* sb      $zero, 0x2B($s0) */
                                    a.WriteU16(c.S0 + 50, (ushort)c.V0); /* sh      $v0, 0x32($s0) */
                                }
                            }
                        }
                        c.RA = a.ReadU32(c.SP + 20); /* lw      $ra, 0x14($sp) */
                        c.S0 = a.ReadU32(c.SP + 16); /* lw      $s0, 0x10($sp) */
                        c.SP = c.SP + 24; /* addiu   $sp, $sp, 0x18 */
                        return;
                    }
                    c.V0 = 1; /* addiu   $v0, $zero, 0x1 */
                    // State 0 returns here and stays idle until something else sets the state to
                    // 1.
                    if (c.V1 != c.V0) // beq     $v1, $v0
                    {
                        c.V0 = 0x58; /* addiu   $v0, $zero, 0x58 */
                        c.RA = a.ReadU32(c.SP + 20); /* lw      $ra, 0x14($sp) */
                        c.S0 = a.ReadU32(c.SP + 16); /* lw      $s0, 0x10($sp) */
                        c.SP = c.SP + 24; /* addiu   $sp, $sp, 0x18 */
                        return;
                    }
                    // State 1 sets the bytes at +0xD, +0x19, +0x25 and +0x31 to 0x58, and twelve
                    // colour bytes to 0x80. It also sets +0x32 to 0x33.
                    c.V0 = 0x58; /* addiu   $v0, $zero, 0x58 */
                    a.WriteU8(c.S0 + 25, (byte)c.V0); /* sb      $v0, 0x19($s0) */
                    a.WriteU8(c.S0 + 13, (byte)c.V0); /* sb      $v0, 0xD($s0) */
                    a.WriteU8(c.S0 + 49, (byte)c.V0); /* sb      $v0, 0x31($s0) */
                    a.WriteU8(c.S0 + 37, (byte)c.V0); /* sb      $v0, 0x25($s0) */
                    c.V0 = 0x80; /* addiu   $v0, $zero, 0x80 */
                    a.WriteU8(c.S0 + 42, (byte)c.V0); /* sb      $v0, 0x2A($s0) */
                    a.WriteU8(c.S0 + 41, (byte)c.V0); /* sb      $v0, 0x29($s0) */
                    a.WriteU8(c.S0 + 40, (byte)c.V0); /* sb      $v0, 0x28($s0) */
                    a.WriteU8(c.S0 + 30, (byte)c.V0); /* sb      $v0, 0x1E($s0) */
                    a.WriteU8(c.S0 + 29, (byte)c.V0); /* sb      $v0, 0x1D($s0) */
                    a.WriteU8(c.S0 + 28, (byte)c.V0); /* sb      $v0, 0x1C($s0) */
                    a.WriteU8(c.S0 + 18, (byte)c.V0); /* sb      $v0, 0x12($s0) */
                    a.WriteU8(c.S0 + 17, (byte)c.V0); /* sb      $v0, 0x11($s0) */
                    a.WriteU8(c.S0 + 16, (byte)c.V0); /* sb      $v0, 0x10($s0) */
                    a.WriteU8(c.S0 + 6, (byte)c.V0); /* sb      $v0, 0x6($s0) */
                    a.WriteU8(c.S0 + 5, (byte)c.V0); /* sb      $v0, 0x5($s0) */
                    a.WriteU8(c.S0 + 4, (byte)c.V0); /* sb      $v0, 0x4($s0) */
                    c.V1 = 0x80070000; /* lui     $v1, 0x8007 */
                    c.V1 = a.ReadU32(c.V1 - 15432); /* lw      $v1, -0x3c48($v1) */
                    c.V0 = 0x33; /* addiu   $v0, $zero, 0x33 */
                    a.WriteU16(c.S0 + 50, (ushort)c.V0); /* sh      $v0, 0x32($s0) */
                    c.V0 = a.ReadU16(c.V1 + 20); /* lhu     $v0, 0x14($v1) */
                    // The initial offset of 4 on +0x8 and +0x14 follows the global flag, just like
                    // the later drift.
                    if (c.V0 != 0)
                    {
                        c.V0 = (ushort)a.ReadU16(c.S0 + 8); /* lhu     $v0, 0x8($s0) */
                        c.V1 = (ushort)a.ReadU16(c.S0 + 20); /* lhu     $v1, 0x14($s0) */
                        c.V0 = c.V0 - 4; /* addiu   $v0, $v0, -0x4 */
                        c.V1 = c.V1 - 4; /* addiu   $v1, $v1, -0x4 */
                    }
                    else
                    {
                        c.V0 = (ushort)a.ReadU16(c.S0 + 8); /* lhu     $v0, 0x8($s0) */
                        c.V1 = (ushort)a.ReadU16(c.S0 + 20); /* lhu     $v1, 0x14($s0) */
                        c.V0 = c.V0 + 4; /* addiu   $v0, $v0, 0x4 */
                        c.V1 = c.V1 + 4; /* addiu   $v1, $v1, 0x4 */
                    }
                    a.WriteU16(c.S0 + 8, (ushort)c.V0); /* sh      $v0, 0x8($s0) */
                    a.WriteU16(c.S0 + 20, (ushort)c.V1); /* sh      $v1, 0x14($s0) */
                    c.V0 = a.ReadU8(c.S0 + 43); /* lbu     $v0, 0x2B($s0) */
                    c.V0 = c.V0 + 1; /* addiu   $v0, $v0, 0x1 */
                    // Set-up moves to state 2 and runs the first growth step in the same call.
                    a.WriteU8(c.S0 + 43, (byte)c.V0); /* sb      $v0, 0x2B($s0) */
                }
                // The growth step is (0x24 - (+0x22 - +0xA)) / 2, with a minimum of 2. Example:
                // 100 and 80 give a gap of 20, and (36 - 20) / 2 = 8. A gap of 40 gives -2, which
                // is clamped to 2.
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 34); /* lh      $v1, 0x22($s0) */
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 10); /* lh      $v0, 0xA($s0) */
                c.V1 = c.V1 - c.V0; /* subu    $v1, $v1, $v0 */
                c.V0 = 0x24; /* addiu   $v0, $zero, 0x24 */
                c.V0 = c.V0 - c.V1; /* subu    $v0, $v0, $v1 */
                // Adding the sign bit before the arithmetic shift rounds toward zero. -3 becomes
                // -1 rather than -2.
                c.V1 = c.V0 >> 31; /* srl     $v1, $v0, 31 */
                c.V0 = c.V0 + c.V1; /* addu    $v0, $v0, $v1 */
                c.V1 = (uint)((int)c.V0 >> 1); /* sra     $v1, $v0, 1 */
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u; /* slti    $v0, $v1, 0x2 */
                if (c.V0 != 0) // bnez    $v0
                {
                    c.V1 = 2; /* addiu   $v1, $zero, 0x2 */
                }
                c.V0 = a.ReadU8(c.S0 + 49); /* lbu     $v0, 0x31($s0) */
                // +0x31 and +0x25 grow together while +0x16 and +0xA shrink by the same step. The
                // byte add wraps at 256.
                c.V0 = c.V0 + c.V1; /* addu    $v0, $v0, $v1 */
                a.WriteU8(c.S0 + 49, (byte)c.V0); /* sb      $v0, 0x31($s0) */
                a.WriteU8(c.S0 + 37, (byte)c.V0); /* sb      $v0, 0x25($s0) */
                c.V0 = (ushort)a.ReadU16(c.S0 + 22); /* lhu     $v0, 0x16($s0) */
                c.A0 = 0x80070000; /* lui     $a0, 0x8007 */
                c.A0 = a.ReadU32(c.A0 - 15432); /* lw      $a0, -0x3c48($a0) */
                c.V0 = c.V0 - c.V1; /* subu    $v0, $v0, $v1 */
                a.WriteU16(c.S0 + 22, (ushort)c.V0); /* sh      $v0, 0x16($s0) */
                a.WriteU16(c.S0 + 10, (ushort)c.V0); /* sh      $v0, 0xA($s0) */
                c.V0 = a.ReadU8(c.S0 + 37); /* lbu     $v0, 0x25($s0) */
                c.V1 = (ushort)a.ReadU16(c.A0 + 2); /* lhu     $v1, 0x2($a0) */
                c.V0 = (c.V0 < 124) ? 1u : 0u; /* sltiu   $v0, $v0, 0x7c */
                // Below 124, +0x2C follows the halfword at +2 of the global object. From 124 up,
                // the growth ends: both bytes are pinned at 0x7C, bit 4 of +0x32 is set, +0x2C
                // becomes +0x20 ± 16, and the state moves to 3.
                if (c.V0 != 0) // bnez    $v0
                {
                    a.WriteU16(c.S0 + 44, (ushort)c.V1); /* sh      $v1, 0x2C($s0) */
                }
                else
                {
                    a.WriteU16(c.S0 + 44, (ushort)c.V1); /* sh      $v1, 0x2C($s0) */
                    c.V0 = (ushort)a.ReadU16(c.S0 + 50); /* lhu     $v0, 0x32($s0) */
                    c.V0 = c.V0 | 4; /* ori     $v0, $v0, 0x4 */
                    a.WriteU16(c.S0 + 50, (ushort)c.V0); /* sh      $v0, 0x32($s0) */
                    c.V0 = a.ReadU16(c.A0 + 20); /* lhu     $v0, 0x14($a0) */
                    if (c.V0 != 0)
                    {
                        c.V0 = (ushort)a.ReadU16(c.S0 + 32); /* lhu     $v0, 0x20($s0) */
                        c.V0 = c.V0 + 16; /* addiu   $v0, $v0, 0x10 */
                    }
                    else
                    {
                        c.V0 = (ushort)a.ReadU16(c.S0 + 32); /* lhu     $v0, 0x20($s0) */
                        c.V0 = c.V0 - 16; /* addiu   $v0, $v0, -0x10 */
                    }
                    a.WriteU16(c.S0 + 44, (ushort)c.V0); /* sh      $v0, 0x2C($s0) */
                    c.V0 = a.ReadU8(c.S0 + 43); /* lbu     $v0, 0x2B($s0) */
                    c.V1 = 0x7C; /* addiu   $v1, $zero, 0x7c */
                    a.WriteU8(c.S0 + 49, (byte)c.V1); /* sb      $v1, 0x31($s0) */
                    a.WriteU8(c.S0 + 37, (byte)c.V1); /* sb      $v1, 0x25($s0) */
                    c.V0 = c.V0 + 1; /* addiu   $v0, $v0, 0x1 */
                    a.WriteU8(c.S0 + 43, (byte)c.V0); /* sb      $v0, 0x2B($s0) */
                }
                c.RA = a.ReadU32(c.SP + 20); /* lw      $ra, 0x14($sp) */
                c.S0 = a.ReadU32(c.SP + 16); /* lw      $s0, 0x10($sp) */
                c.SP = c.SP + 24; /* addiu   $sp, $sp, 0x18 */
                return;
        }
    } // class SoTN_cat
}
