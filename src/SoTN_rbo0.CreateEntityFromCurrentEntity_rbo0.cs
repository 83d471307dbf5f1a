using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{

    public static partial class SoTN_rbo0
    {

        /// <summary>
        /// Works like CreateEntityFromEntity_rbo0, but the position comes from the entity pointed
        /// to by the word at 0x8006C3B8. A0 is the kind and A1 the entity to fill.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_rbo0(CpuContext c, IMemory m)
        {
            // Throws InvalidCastException if m is not a PSMemory.
            var mem = (PSMemory)m;
            /* addiu     $sp, $sp, -0x20 */
            c.SP = c.SP - 32u;
            /* sw        $s1, 0x14($sp) */
            mem.WriteU32((c.SP + 20u), (uint)c.S1);
            /* or        $s1, $a1, $zero */
            c.S1 = c.A1;
            /* sw        $s0, 0x10($sp) */
            mem.WriteU32((c.SP + 16u), (uint)c.S0);
            /* or        $s0, $a0, $zero */
            c.S0 = c.A0;
            /* sw        $ra, 0x18($sp) */
            mem.WriteU32((c.SP + 24u), (uint)c.RA);
            /* or        $a0, $s1, $zero */
            c.A0 = c.S1;
            /* jal       DestroyEntity_rbo0 */
            c.RA = 0x8019C6FCu;
            // The return address saved before the call is restored from the stack at the end,
            // along with S0 and S1.
            DestroyEntity_rbo0(c, m);
            /* sh        $s0, 0x26($s1) */
            mem.WriteU16((c.S1 + 38u), (ushort)(uint)c.S0);
            /* andi      $s0, $s0, 0xFFFF */
            c.S0 = c.S0 & 0xFFFFu;
            /* sll       $s0, $s0, 2 */
            c.S0 = c.S0 << 2;
            /* lui       $at, 0x8018 */
            c.At = 0x80180000u;
            /* addu      $at, $at, $s0 */
            c.At = c.At + c.S0;
            /* lw        $v0, 0x374($at) */
            c.V0 = mem.ReadU32((c.At + 884u));
            /* lui       $v1, 0x8007 */
            c.V1 = 0x80070000u;
            /* lw        $v1, -0x3C48($v1) */
            c.V1 = mem.ReadU32((c.V1 - 15432u));
            /* sw        $v0, 0x28($s1) */
            mem.WriteU32((c.S1 + 40u), (uint)c.V0);
            /* lh        $v0, 0x2($v1) */
            c.V0 = mem.ReadU16((c.V1 + 2u));
            /* sh        $v0, 0x2($s1) */
            mem.WriteU16((c.S1 + 2u), (ushort)(uint)c.V0);
            /* lh        $v0, 0x6($v1) */
            c.V0 = mem.ReadU16((c.V1 + 6u));
            /* sh        $v0, 0x6($s1) */
            mem.WriteU16((c.S1 + 6u), (ushort)(uint)c.V0);
            /* lw        $ra, 0x18($sp) */
            c.RA = mem.ReadU32((c.SP + 24u));
            /* lw        $s1, 0x14($sp) */
            c.S1 = mem.ReadU32((c.SP + 20u));
            /* lw        $s0, 0x10($sp) */
            c.S0 = mem.ReadU32((c.SP + 16u));
            /* jr        $ra */
            /* addiu     $sp, $sp, 0x20 */
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// A0 is the kind, A1 the entity whose position is copied, and A2 the entity to fill. The
        /// word stored at 0x28 comes from the table at 0x80180374, indexed by the low 16 bits of
        /// the kind at four bytes per entry: kind 5 reads 0x80180388.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_rbo0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            /* addiu     $sp, $sp, -0x20 */
            c.SP = c.SP - 32u;
            /* sw        $s2, 0x18($sp) */
            mem.WriteU32((c.SP + 24u), (uint)c.S2);
            /* or        $s2, $a1, $zero */
            c.S2 = c.A1;
            /* sw        $s1, 0x14($sp) */
            mem.WriteU32((c.SP + 20u), (uint)c.S1);
            /* or        $s1, $a2, $zero */
            c.S1 = c.A2;
            /* sw        $s0, 0x10($sp) */
            mem.WriteU32((c.SP + 16u), (uint)c.S0);
            /* or        $s0, $a0, $zero */
            c.S0 = c.A0;
            /* sw        $ra, 0x1C($sp) */
            mem.WriteU32((c.SP + 28u), (uint)c.RA);
            /* or        $a0, $s1, $zero */
            c.A0 = c.S1;
            /* jal       DestroyEntity_rbo0 */
            c.RA = 0x8019C778u;
            // A1 does not survive the call, so the source entity was copied into S2 beforehand.
            // The target, kept in S1, gets its kind, table word and position only after the call,
            // so nothing the call leaves in those fields remains.
            DestroyEntity_rbo0(c, m);
            /* sh        $s0, 0x26($s1) */
            mem.WriteU16((c.S1 + 38u), (ushort)(uint)c.S0);
            /* andi      $s0, $s0, 0xFFFF */
            c.S0 = c.S0 & 0xFFFFu;
            /* sll       $s0, $s0, 2 */
            c.S0 = c.S0 << 2;
            /* lui       $at, 0x8018 */
            c.At = 0x80180000u;
            /* addu      $at, $at, $s0 */
            c.At = c.At + c.S0;
            /* lw        $v0, 0x374($at) */
            c.V0 = mem.ReadU32((c.At + 884u));
            /* sw        $v0, 0x28($s1) */
            mem.WriteU32((c.S1 + 40u), (uint)c.V0);
            /* lh        $v0, 0x2($s2) */
            c.V0 = mem.ReadU16((c.S2 + 2u));
            /* sh        $v0, 0x2($s1) */
            mem.WriteU16((c.S1 + 2u), (ushort)(uint)c.V0);
            /* lh        $v0, 0x6($s2) */
            c.V0 = mem.ReadU16((c.S2 + 6u));
            /* sh        $v0, 0x6($s1) */
            mem.WriteU16((c.S1 + 6u), (ushort)(uint)c.V0);
            /* lw        $ra, 0x1C($sp) */
            c.RA = mem.ReadU32((c.SP + 28u));
            /* lw        $s2, 0x18($sp) */
            c.S2 = mem.ReadU32((c.SP + 24u));
            /* lw        $s1, 0x14($sp) */
            c.S1 = mem.ReadU32((c.SP + 20u));
            /* lw        $s0, 0x10($sp) */
            c.S0 = mem.ReadU32((c.SP + 16u));
            /* jr        $ra */
            /* addiu     $sp, $sp, 0x20 */
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Leaves 1 in V0 when the entity at A0 is within 16 units of the player horizontally and
        /// 32 vertically, else 0. Each difference is cut to 16 bits before its absolute value is
        /// taken, so positions wrap: player x 5 and entity x 0xFFFE give a distance of 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_rbo0(CpuContext c, IMemory m)
        {
            // Reads only memory and A0; it sets up no stack frame and saves no registers.
            var mem = (PSMemory)m;
            /* lui       $v0, 0x8007 */
            c.V0 = 0x80070000u;
            /* lhu       $v0, 0x33DA($v0) */
            c.V0 = mem.ReadU16((c.V0 + 13274u));
            /* lhu       $v1, 0x2($a0) */
            c.V1 = mem.ReadU16((c.A0 + 2u));
            /* subu      $v0, $v0, $v1 */
            c.V0 = c.V0 - c.V1;
            /* sll       $v0, $v0, 16 */
            c.V0 = c.V0 << 16;
            /* sra       $v0, $v0, 16 */
            c.V0 = (uint)((int)c.V0 >> 16);
            /* bgez      $v0 */
            if ((int)c.V0 < 0)
            {
                /* subu      $v0, $zero, $v0 */
                c.V0 = 0u - c.V0;
            }
            /* sll       $v0, $v0, 16 */
            c.V0 = c.V0 << 16;
            /* sra       $v0, $v0, 16 */
            c.V0 = (uint)((int)c.V0 >> 16);
            /* slti      $v0, $v0, 0x11 */
            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
            /* beql      $v0, $zero */
            if (c.V0 == 0u)
            {
                // When the horizontal check fails, the vertical check is skipped.
                c.V0 = 0u;
                return;
            }
            /* or        $v0, $zero, $zero */
            c.V0 = 0;
            /* lui       $v0, 0x8007 */
            c.V0 = 0x80070000u;
            /* lhu       $v0, 0x33DE($v0) */
            c.V0 = mem.ReadU16((c.V0 + 13278u));
            /* lhu       $v1, 0x6($a0) */
            c.V1 = mem.ReadU16((c.A0 + 6u));
            /* subu      $v0, $v0, $v1 */
            c.V0 = c.V0 - c.V1;
            /* sll       $v0, $v0, 16 */
            c.V0 = c.V0 << 16;
            /* sra       $v0, $v0, 16 */
            c.V0 = (uint)((int)c.V0 >> 16);
            /* bgez      $v0 */
            if ((int)c.V0 < 0)
            {
                /* subu      $v0, $zero, $v0 */
                c.V0 = 0u - c.V0;
            }
            /* sll       $v0, $v0, 16 */
            c.V0 = c.V0 << 16;
            /* sra       $v0, $v0, 16 */
            c.V0 = (uint)((int)c.V0 >> 16);
            /* slti      $v0, $v0, 0x21 */
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
            /* jr        $ra */
            /* nop */

            return;
        }
    }

}
