using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{
    /// <summary>
    /// Spins the axe. The angle at +0x1E moves by 0x80 per call: up when the halfword at +0x30 is
    /// nonzero, down otherwise. It stays in 0..0xFFF, so a full turn takes 32 calls. It acts on the
    /// entity whose pointer is stored at 0x80070000 - 0x3C48, not on a0, so that pointer must be
    /// the axe when this is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityAxeKnightRotateAxe_are(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // v1 = lw       $v1, -0x3C48($v1)
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
        // v0 = lhu      $v0, 0x0030($v1)
        c.V0 = mem.ReadU16(c.V1 + 0x30u);
        // if v0 != 0 goto +0xC
        if (c.V0 != 0u) {
            // delay slot
            // v0 = lhu      $v0, 0x001E($v1)
            c.V0 = mem.ReadU16(c.V1 + 0x1Eu);
            // v0 = v0 + 0x80
            c.V0 = c.V0 + 0x80u;
        } else {
            // normal
            // v0 = lhu      $v0, 0x001E($v1)
            c.V0 = mem.ReadU16(c.V1 + 0x1Eu);
            // v0 = v0 - 0x80
            c.V0 = c.V0 - 0x80u;
        }
        // sh       $v0, 0x001E($v1)
        mem.WriteU16(c.V1 + 0x1Eu, (ushort)c.V0);
        // v1 = lw       $v1, -0x3C48($v1)
        c.V1 = 0x80070000u;
        // The angle wraps after the write. For example, 0x0FC0 + 0x80 = 0x1040 becomes 0x0040, and
        // 0 - 0x80 stored as 0xFF80 becomes 0x0F80.
        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
        // v0 = lhu      $v0, 0x001E($v1)
        c.V0 = mem.ReadU16(c.V1 + 0x1Eu);
        // v0 = v0 & 0xFFF
        c.V0 = c.V0 & 0xFFFu;
        // sh       $v0, 0x001E($v1)
        mem.WriteU16(c.V1 + 0x1Eu, (ushort)c.V0);
    }

    /// <summary>
    /// Per-call update for the thrown axe, with a0 as the axe. Bit 0x100 of the flags at +0x34 wins
    /// over the step: it spawns an explosion and plays a sound. The step at +0x2C selects the rest:
    /// 0 sets up, 1 spins and drifts, 2 spins and falls, and higher values do nothing. Every exit
    /// passes L_Seg2_801CB564, so the 0x18-byte frame, S0 and RA are always restored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityAxeKnightThrowingAxe_are(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // addiu    $sp, $sp, -0x18
        c.SP = c.SP - 0x18u;
        // sw       $s0, 0x10($sp)
        mem.WriteU32(c.SP + 0x10u, c.S0);
        // s0 = a0
        c.S0 = c.A0;
        // sw       $ra, 0x14($sp)
        mem.WriteU32(c.SP + 0x14u, c.RA);
        // v0 = lw       $v0, 0x34($s0)
        c.V0 = mem.ReadU32(c.S0 + 0x34u);
        // v0 = v0 & 0x100
        c.V0 = c.V0 & 0x100u;
        // if v0 == 0 goto +0xA
        if (c.V0 == 0u) {
            // delay slot
            // a0 = 0
            c.A0 = 0u;
        } else {
            // normal
            // a0 = 0
            c.A0 = 0u;
            // a1 = 0
            c.A1 = 0u;
            // Before each call, RA is set to the return address a real call would leave.
            c.RA = 0x801CA148u;
            EntityExplosionSpawn_are(c, m);
            // a0 = 0x66B
            c.A0 = 0x66Bu;
            c.RA = 0x801CA150u;
            PlaySfxPositional_are(c, m);
            // An exploding axe neither spins nor moves this call.
            goto L_Seg2_801CB564;
        }
        // v1 = lhu      $v1, 0x002C($s0)
        c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
        // v0 = 0x1
        c.V0 = 0x1u;
        // if v1 == v0 goto +0xC
        if (c.V1 == c.V0) {
            // delay slot
            // v0 = v1 < 2
            c.V0 = (uint)((int)c.V1 < (int)0x2u ? 1 : 0);
        } else {
            // normal
            // v0 = v1 < 2
            c.V0 = (uint)((int)c.V1 < (int)0x2u ? 1 : 0);
            // if v0 != 0 goto +0x1C
            if (c.V0 != 0u) {
                // delay slot
                // if v1 != 0 goto +0xE
                if (c.V1 != 0u) {
                    goto L_Seg2_801CB564;
                }
            } else {
                // v0 = 0x2
                c.V0 = 0x2u;
                // if v1 != v0 goto +0x11
                if (c.V1 != c.V0) {
                    // Steps 3 and above return without any change.
                    goto L_Seg2_801CB564;
                }
                // Step 2 falls.
                goto L_Seg2_801CB490;
            }
            // a0 = 0x80180000
            c.A0 = 0x80180000u;
            // a0 = a0 + 0xBB8
            c.A0 = c.A0 + 0xBB8u;
            c.RA = 0x801CA1A4u;
            // Step 0 only. The halfword at +0x30, times 4, indexes two word tables: 0x80182540
            // gives Y velocity +0x0C, and 0x80182534 gives X velocity +0x08, negated when +0x14 is
            // 0. The counter at +0x7C starts at 0xFFC0.
            InitializeEntity_are(c, m);
            // v0 = lhu      $v0, 0x0030($s0)
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            // v1 = 4
            c.V1 = 0x4u;
            // sb       $v1, 0x0019($s0)
            mem.WriteU8(c.S0 + 0x19u, (byte)c.V1);
            // v0 = v0 << 2
            c.V0 = c.V0 << 2;
            // at = 0x80180000
            c.At = 0x80180000u;
            // at = at + v0
            c.At = c.At + c.V0;
            // v1 = lw       $v1, 0x2540($at)
            c.V1 = mem.ReadU32(c.At + 0x2540u);
            // v0 = lhu      $v0, 0x0030($s0)
            c.V0 = mem.ReadU16(c.S0 + 0x30u);
            // v0 = v0 << 2
            c.V0 = c.V0 << 2;
            // sw       $v1, 0x000C($s0)
            mem.WriteU32(c.S0 + 0xCu, c.V1);
            // v1 = lhu      $v1, 0x0014($s0)
            c.V1 = mem.ReadU16(c.S0 + 0x14u);
            // at = 0x80180000
            c.At = 0x80180000u;
            // at = at + v0
            c.At = c.At + c.V0;
            // v0 = lw       $v0, 0x2534($at)
            c.V0 = mem.ReadU32(c.At + 0x2534u);
            // if v1 == 0 goto +0x3
            if (c.V1 == 0u) {
                // delay slot
                // v0 = 0 - v0
                c.V0 = 0u - c.V0;
            }
            // sw       $v0, 0x0008($s0)
            mem.WriteU32(c.S0 + 0x8u, c.V0);
            // v1 = lhu      $v1, 0x0030($s0)
            c.V1 = mem.ReadU16(c.S0 + 0x30u);
            // v0 = 0xFFFFFFC0
            c.V0 = 0xFFFFFFC0u;
            // sh       $v0, 0x007C($s0)
            mem.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
            // v0 = 0x2
            c.V0 = 0x2u;
            // if v1 != v0 goto +0x4
            if (c.V1 != c.V0) {
                // When +0x30 is not 2, the step keeps whatever value is now at +0x2C. The setup
                // call itself never moves the axe.
                goto L_Seg2_801CB564;
            }
            // delay slot
            // v0 = lhu      $v0, 0x002C($s0)
            c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
            // v0 = v0 + 1
            c.V0 = c.V0 + 0x1u;
            // sh       $v0, 0x002C($s0)
            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
            // When +0x30 is 2, the step read after InitializeEntity_are gets one more added, so
            // this axe lands one step further than the others.
            goto L_Seg2_801CB564;
        }
        c.RA = 0x801CA224u;
        // Step 1 counts +0x7C up from 0xFFC0. For the first 64 calls it is >= 0x20 and X velocity
        // is left alone. It then wraps to 0, and for the 32 calls 0..0x1F it moves +0x08 by 0x2000
        // against the sign the setup gave, 0x40000 in all. After that the counter keeps running
        // with no effect.
        EntityAxeKnightRotateAxe_are(c, m);
        // v0 = lhu      $v0, 0x007C($s0)
        c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
        // v0 = v0 < 0x20
        c.V0 = (uint)(c.V0 < 0x20u ? 1 : 0);
        // if v0 == 0 goto +0xE
        if (c.V0 != 0u) {
            // delay slot
            // v0 = lhu      $v0, 0x0014($s0)
            c.V0 = mem.ReadU16(c.S0 + 0x14u);
            // if v0 != 0 goto +0x7
            if (c.V0 != 0u) {
                // delay slot
                // v0 = lw       $v0, 0x0008($s0)
                c.V0 = mem.ReadU32(c.S0 + 0x8u);
                // v0 = v0 - 0x2000
                c.V0 = c.V0 - 0x2000u;
            } else {
                // normal
                // v0 = lw       $v0, 0x0008($s0)
                c.V0 = mem.ReadU32(c.S0 + 0x8u);
                // v0 = v0 + 0x2000
                c.V0 = c.V0 + 0x2000u;
            }
            // sw       $v0, 0x0008($s0)
            mem.WriteU32(c.S0 + 0x8u, c.V0);
        }
        // v0 = lhu      $v0, 0x007C($s0)
        c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
        // v0 = v0 + 1
        c.V0 = c.V0 + 0x1u;
        // sh       $v0, 0x007C($s0)
        mem.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
        // Both moving steps end in MoveEntity_are; the setup and explosion paths skip it.
        goto L_Seg2_801CB5DC;
        L_Seg2_801CB490:
        c.RA = 0x801CA280u;
        // Step 2 adds 0x2000 to Y velocity +0x0C on every call, with no cap.
        EntityAxeKnightRotateAxe_are(c, m);
        // v0 = lw       $v0, 0x000C($s0)
        c.V0 = mem.ReadU32(c.S0 + 0xCu);
        // v0 = v0 + 0x2000
        c.V0 = c.V0 + 0x2000u;
        // sw       $v0, 0x000C($s0)
        mem.WriteU32(c.S0 + 0xCu, c.V0);
        L_Seg2_801CB5DC:
        c.RA = 0x801CA298u;
        MoveEntity_are(c, m);
        L_Seg2_801CB564:
        // ra = lw       $ra, 0x0014($sp)
        c.RA = mem.ReadU32(c.SP + 0x14u);
        // s0 = lw       $s0, 0x0010($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        // addiu    $sp, $sp, 0x18
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// Follower effect, with a0 as this entity. Its parent is the entity 0xBC bytes before it, so
    /// s0 - 0xA8, - 0xBA, - 0xB6, - 0x66 and - 0x96 are the parent's +0x14, +0x02, +0x06, +0x56 and
    /// +0x26. Every call copies the first three. The parent's +0x56 is read signed and indexes a
    /// byte table at 0x801824FC. That byte times 4 picks a 4-byte record at 0x801824C4. The
    /// record's first two bytes go to +0x10/+0x12 sign-extended (0xF8 stores 0xFFF8, that is -8),
    /// and the last two go to +0x46/+0x47 as they are.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801CBA30_are(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // addiu    $sp, $sp, -0x18
        c.SP = c.SP - 0x18u;
        // sw       $s0, 0x10($sp)
        mem.WriteU32(c.SP + 0x10u, c.S0);
        // s0 = a0
        c.S0 = c.A0;
        // sw       $ra, 0x14($sp)
        mem.WriteU32(c.SP + 0x14u, c.RA);
        // v0 = lhu      $v0, 0x002C($s0)
        c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
        // if v0 != 0 goto +0x14
        if (c.V0 == 0u) {
            // delay slot
            // a0 = 0x80180000
            c.A0 = 0x80180000u;
            // a0 = a0 + 0xBB8
            c.A0 = c.A0 + 0xBB8u;
            c.RA = 0x801CA2DCu;
            // Step 0 only: shared init data, then fixed values, with the flags at +0x34 set to
            // 0x0D202000.
            InitializeEntity_are(c, m);
            // v0 = 0xD200000
            c.V0 = 0xD200000u;
            // v0 = v0 | 0x2000
            c.V0 = c.V0 | 0x2000u;
            // v1 = 1
            c.V1 = 0x1u;
            // sh       $v1, 0x003C($s0)
            mem.WriteU16(c.S0 + 0x3Cu, (ushort)c.V1);
            // v1 = 0x7FFF
            c.V1 = 0x7FFFu;
            // sh       $zero, 0x0054($s0)
            mem.WriteU16(c.S0 + 0x54u, (ushort)0u);
            // sh       $zero, 0x0056($s0)
            mem.WriteU16(c.S0 + 0x56u, (ushort)0u);
            // sh       $v1, 0x003E($s0)
            mem.WriteU16(c.S0 + 0x3Eu, (ushort)c.V1);
            // sw       $v0, 0x0034($s0)
            mem.WriteU32(c.S0 + 0x34u, c.V0);
        }
        // v0 = lhu      $v0, -0xA8($s0)
        c.V0 = mem.ReadU16(c.S0 - 0xA8u);
        // v1 = lhu      $v1, -0xBA($s0)
        c.V1 = mem.ReadU16(c.S0 - 0xBAu);
        // a0 = lhu      $a0, -0xB6($s0)
        c.A0 = mem.ReadU16(c.S0 - 0xB6u);
        // a1 = lh       $a1, -0x66($s0)
        c.A1 = (uint)(short)mem.ReadU16(c.S0 - 0x66u);
        // sh       $v0, 0x0014($s0)
        mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
        // sh       $v1, 0x0002($s0)
        mem.WriteU16(c.S0 + 0x2u, (ushort)c.V1);
        // sh       $a0, 0x0006($s0)
        mem.WriteU16(c.S0 + 0x6u, (ushort)c.A0);
        // at = 0x80180000
        c.At = 0x80180000u;
        // at = at + a1
        c.At = c.At + c.A1;
        // v0 = lbu      $v0, 0x24FC($at)
        c.V0 = mem.ReadU8(c.At + 0x24FCu);
        // v1 = 0x80180000
        c.V1 = 0x80180000u;
        // v1 = v1 + 0x24C4
        c.V1 = c.V1 + 0x24C4u;
        // v0 = v0 << 2
        c.V0 = c.V0 << 2;
        // v1 = v0 + v1
        c.V1 = c.V0 + c.V1;
        // v0 = lbu      $v0, 0x0000($v1)
        c.V0 = mem.ReadU8(c.V1);
        // v1 = v1 + 0x1
        c.V1 = c.V1 + 0x1u;
        // v0 = v0 << 24
        c.V0 = c.V0 << 24;
        // v0 = (int)v0 >> 24
        c.V0 = (uint)((int)c.V0 >> 24);
        // sh       $v0, 0x0010($s0)
        mem.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
        // v0 = lbu      $v0, 0x0000($v1)
        c.V0 = mem.ReadU8(c.V1);
        // v1 = v1 + 0x1
        c.V1 = c.V1 + 0x1u;
        // v0 = v0 << 24
        c.V0 = c.V0 << 24;
        // v0 = (int)v0 >> 24
        c.V0 = (uint)((int)c.V0 >> 24);
        // sh       $v0, 0x0012($s0)
        mem.WriteU16(c.S0 + 0x12u, (ushort)c.V0);
        // v0 = lbu      $v0, 0x0000($v1)
        c.V0 = mem.ReadU8(c.V1);
        // sb       $v0, 0x0046($s0)
        mem.WriteU8(c.S0 + 0x46u, (byte)c.V0);
        // v0 = lbu      $v0, 0x0001($v1)
        c.V0 = mem.ReadU8(c.V1 + 0x1u);
        // v1 = lhu      $v1, -0x96($s0)
        c.V1 = mem.ReadU16(c.S0 - 0x96u);
        // sb       $v0, 0x0047($s0)
        mem.WriteU8(c.S0 + 0x47u, (byte)c.V0);
        // v0 = 0x32
        c.V0 = 0x32u;
        // if v1 != v0 goto +0x5
        if (c.V1 != c.V0) {
            // delay slot
            // a0 = s0
            c.A0 = c.S0;
            // The effect removes itself once the parent's +0x26 is not 0x32, but only after this
            // call's copy has already been written.
            c.RA = 0x801CA38Cu;
            DestroyEntity_are(c, m);
        }
        // ra = lw       $ra, 0x0014($sp)
        c.RA = mem.ReadU32(c.SP + 0x14u);
        // s0 = lw       $s0, 0x0010($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        // addiu    $sp, $sp, 0x18
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// Overlay update, with a0 as this object. Its state is the byte at +0x24 of the object whose
    /// pointer is its own word at +0. State 0 sets up and adds 1 to that byte, state 1 updates, and
    /// any other state does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D1184_are(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // addiu    $sp, $sp, -0x18
        c.SP = c.SP - 0x18u;
        // sw       $s0, 0x10($sp)
        mem.WriteU32(c.SP + 0x10u, c.S0);
        // s0 = a0
        c.S0 = c.A0;
        // sw       $ra, 0x14($sp)
        mem.WriteU32(c.SP + 0x14u, c.RA);
        // v0 = lw       $v0, 0x0000($s0)
        c.V0 = mem.ReadU32(c.S0);
        // v1 = lbu      $v1, 0x0024($v0)
        c.V1 = mem.ReadU8(c.V0 + 0x24u);
        // if v1 == 0 goto +0x5
        if (c.V1 == 0u) {
            // delay slot
            // v0 = 1
            c.V0 = 0x1u;
        } else {
            // normal
            // v0 = 1
            c.V0 = 0x1u;
            // if v1 != v0 goto +0x13
            if (c.V1 != c.V0) {
                // States 2 and above return untouched.
                goto L_Seg2_801D13FC;
            }
            // State 1 updates.
            goto L_Seg2_801D1290;
        }
        // v0 = 0x1A
        c.V0 = 0x1Au;
        // sh       $v0, 0x001A($s0)
        mem.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
        // v0 = 0xF0
        c.V0 = 0xF0u;
        // sb       $v0, 0x000C($s0)
        mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
        // v1 = lbu      $v1, 0x000C($s0)
        c.V1 = mem.ReadU8(c.S0 + 0xCu);
        // v0 = 0xFF
        c.V0 = 0xFFu;
        // sb       $v0, 0x0018($s0)
        mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
        // a0 = lbu      $a0, 0x0018($s0)
        c.A0 = mem.ReadU8(c.S0 + 0x18u);
        // a1 = lw       $a1, 0x0000($s0)
        c.A1 = mem.ReadU32(c.S0);
        // v0 = 0x160
        c.V0 = 0x160u;
        // sh       $v0, 0x000E($s0)
        mem.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
        // sb       $v1, 0x0024($s0)
        mem.WriteU8(c.S0 + 0x24u, (byte)c.V1);
        // sb       $a0, 0x0030($s0)
        mem.WriteU8(c.S0 + 0x30u, (byte)c.A0);
        // v0 = lbu      $v0, 0x0028($a1)
        c.V0 = mem.ReadU8(c.A1 + 0x28u);
        // if v0 == 0 goto +0x5
        if (c.V0 == 0u) {
            // delay slot
            // v0 = 0x0F
            c.V0 = 0xFu;
        } else {
            // normal
            // v0 = 0x0F
            c.V0 = 0xFu;
            // sb       $zero, 0x000D($s0)
            mem.WriteU8(c.S0 + 0xDu, (byte)0);
            // sb       $zero, 0x0019($s0)
            mem.WriteU8(c.S0 + 0x19u, (byte)0);
            // A nonzero byte at +0x28 of the linked object selects 0 for +0x0D/+0x19 and 0x0F for
            // +0x25/+0x31. Zero selects 0x28 and 0x37.
            goto L_Seg2_801D1254;
        }
        // v0 = 0x28
        c.V0 = 0x28u;
        // sb       $v0, 0x000D($s0)
        mem.WriteU8(c.S0 + 0xDu, (byte)c.V0);
        // sb       $v0, 0x0019($s0)
        mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
        // v0 = 0x37
        c.V0 = 0x37u;
        // Layout comes from the starting pair P at +0x08/+0x0A. The first halves at +0x08, +0x14,
        // +0x20 and +0x2C become P.x-8, P.x+8, P.x-8 and P.x+8. The second halves are P.y-8 at
        // +0x0A/+0x16 and P.y+8 at +0x22/+0x2E. P = (100, 60) gives x of 92/108 and y of 52/68, a
        // 16-by-16 square. +0x26 takes the halfword at +0x24 of the entity at 0x80070000 - 0x3C48,
        // plus 2. The twelve bytes at +0x04..06, +0x10..12, +0x1C..1E and +0x28..2A all start at
        // 0xA0.
        L_Seg2_801D1254:
        // sb       $v0, 0x0025($s0)
        mem.WriteU8(c.S0 + 0x25u, (byte)c.V0);
        // sb       $v0, 0x0031($s0)
        mem.WriteU8(c.S0 + 0x31u, (byte)c.V0);
        // v0 = 0x80070000
        c.V0 = 0x80070000u;
        // v0 = lw       $v0, -0x3C48($v0)
        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
        // v1 = lhu      $v1, 0x0008($s0)
        c.V1 = mem.ReadU16(c.S0 + 0x8u);
        // a0 = lhu      $a0, 0x0024($v0)
        c.A0 = mem.ReadU16(c.V0 + 0x24u);
        // v0 = 0x37
        c.V0 = 0x37u;
        // sh       $v0, 0x0032($s0)
        mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
        // v0 = v1 - 8
        c.V0 = c.V1 - 0x8u;
        // sh       $v0, 0x0008($s0)
        mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
        // v0 = lhu      $v0, 0x000A($s0)
        c.V0 = mem.ReadU16(c.S0 + 0xAu);
        // v1 = v1 + 8
        c.V1 = c.V1 + 0x8u;
        // sh       $v1, 0x0014($s0)
        mem.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
        // v1 = lhu      $v1, 0x0014($s0)
        c.V1 = mem.ReadU16(c.S0 + 0x14u);
        // v0 = v0 - 8
        c.V0 = c.V0 - 0x8u;
        // sh       $v0, 0x000A($s0)
        mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
        // sh       $v0, 0x0016($s0)
        mem.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
        // v0 = 0xA0
        c.V0 = 0xA0u;
        // sb       $v0, 0x0006($s0)
        mem.WriteU8(c.S0 + 0x6u, (byte)c.V0);
        // sb       $v0, 0x0005($s0)
        mem.WriteU8(c.S0 + 0x5u, (byte)c.V0);
        // sb       $v0, 0x0004($s0)
        mem.WriteU8(c.S0 + 0x4u, (byte)c.V0);
        // sb       $v0, 0x0012($s0)
        mem.WriteU8(c.S0 + 0x12u, (byte)c.V0);
        // sb       $v0, 0x0011($s0)
        mem.WriteU8(c.S0 + 0x11u, (byte)c.V0);
        // sb       $v0, 0x0010($s0)
        mem.WriteU8(c.S0 + 0x10u, (byte)c.V0);
        // sb       $v0, 0x001E($s0)
        mem.WriteU8(c.S0 + 0x1Eu, (byte)c.V0);
        // sb       $v0, 0x001D($s0)
        mem.WriteU8(c.S0 + 0x1Du, (byte)c.V0);
        // sb       $v0, 0x001C($s0)
        mem.WriteU8(c.S0 + 0x1Cu, (byte)c.V0);
        // sb       $v0, 0x002A($s0)
        mem.WriteU8(c.S0 + 0x2Au, (byte)c.V0);
        // sb       $v0, 0x0029($s0)
        mem.WriteU8(c.S0 + 0x29u, (byte)c.V0);
        // sb       $v0, 0x0028($s0)
        mem.WriteU8(c.S0 + 0x28u, (byte)c.V0);
        // v0 = lhu      $v0, 0x0008($s0)
        c.V0 = mem.ReadU16(c.S0 + 0x8u);
        // sh       $v1, 0x002C($s0)
        mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
        // v1 = lw       $v1, 0x0000($s0)
        c.V1 = mem.ReadU32(c.S0);
        // sh       $v0, 0x0020($s0)
        mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
        // v0 = lhu      $v0, 0x000A($s0)
        c.V0 = mem.ReadU16(c.S0 + 0xAu);
        // a0 = a0 + 0x2
        c.A0 = c.A0 + 0x2u;
        // sh       $a0, 0x0026($s0)
        mem.WriteU16(c.S0 + 0x26u, (ushort)c.A0);
        // v0 = v0 + 0x10
        c.V0 = c.V0 + 0x10u;
        // sh       $v0, 0x0022($s0)
        mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
        // sh       $v0, 0x002E($s0)
        mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
        // v0 = lbu      $v0, 0x0024($v1)
        c.V0 = mem.ReadU8(c.V1 + 0x24u);
        // v0 = v0 + 0x1
        c.V0 = c.V0 + 0x1u;
        // sb       $v0, 0x0024($v1)
        mem.WriteU8(c.V1 + 0x24u, (byte)c.V0);
        // Setup neither moves nor fades the overlay in the call that runs it.
        goto L_Seg2_801D13FC;
        // +0x0A/+0x16 step by 1 only when the low two bits of the word at 0x80040000 - 0x3668 are
        // zero. +0x22/+0x2E are then recomputed as that value + 0x10, which keeps the height at
        // 16.
        L_Seg2_801D1290:
        // v0 = 0x80040000
        c.V0 = 0x80040000u;
        // v0 = lw       $v0, -0x3668($v0)
        c.V0 = mem.ReadU32(c.V0 - 0x3668u);
        // v0 = v0 & 0x3
        c.V0 = c.V0 & 0x3u;
        // if v0 == 0 goto +0xD
        if (c.V0 == 0u) {
            // delay slot
            // v0 = lhu      $v0, 0x000A($s0)
            c.V0 = mem.ReadU16(c.S0 + 0xAu);
            // v0 = v0 + 0x1
            c.V0 = c.V0 + 0x1u;
            // sh       $v0, 0x000A($s0)
            mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
            // v1 = lhu      $v1, 0x000A($s0)
            c.V1 = mem.ReadU16(c.S0 + 0xAu);
            // sh       $v0, 0x0016($s0)
            mem.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
            // v1 = v1 + 0x10
            c.V1 = c.V1 + 0x10u;
            // sh       $v1, 0x0022($s0)
            mem.WriteU16(c.S0 + 0x22u, (ushort)c.V1);
            // sh       $v1, 0x002E($s0)
            mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
        }
        // v0 = lbu      $v0, 0x0004($s0)
        c.V0 = mem.ReadU8(c.S0 + 0x4u);
        // v0 = v0 + 0xFE
        c.V0 = c.V0 + 0xFEu;
        // sb       $v0, 0x0004($s0)
        mem.WriteU8(c.S0 + 0x4u, (byte)c.V0);
        // v1 = lbu      $v1, 0x0004($s0)
        c.V1 = mem.ReadU8(c.S0 + 0x4u);
        // a0 = lbu      $a0, 0x0004($s0)
        c.A0 = mem.ReadU8(c.S0 + 0x4u);
        // a1 = lbu      $a1, 0x0004($s0)
        c.A1 = mem.ReadU8(c.S0 + 0x4u);
        // sb       $v0, 0x0006($s0)
        mem.WriteU8(c.S0 + 0x6u, (byte)c.V0);
        // sb       $v0, 0x0005($s0)
        mem.WriteU8(c.S0 + 0x5u, (byte)c.V0);
        // a2 = lbu      $a2, 0x0004($s0)
        c.A2 = mem.ReadU8(c.S0 + 0x4u);
        // sb       $v1, 0x0012($s0)
        mem.WriteU8(c.S0 + 0x12u, (byte)c.V1);
        // sb       $v1, 0x0011($s0)
        mem.WriteU8(c.S0 + 0x11u, (byte)c.V1);
        // sb       $v1, 0x0010($s0)
        mem.WriteU8(c.S0 + 0x10u, (byte)c.V1);
        // sb       $a0, 0x001E($s0)
        mem.WriteU8(c.S0 + 0x1Eu, (byte)c.A0);
        // sb       $a0, 0x001D($s0)
        mem.WriteU8(c.S0 + 0x1Du, (byte)c.A0);
        // sb       $a0, 0x001C($s0)
        mem.WriteU8(c.S0 + 0x1Cu, (byte)c.A0);
        // sb       $a1, 0x002A($s0)
        mem.WriteU8(c.S0 + 0x2Au, (byte)c.A1);
        // sb       $a1, 0x0029($s0)
        mem.WriteU8(c.S0 + 0x29u, (byte)c.A1);
        // a2 = a2 < 0x10
        c.A2 = (uint)(c.A2 < 0x10u ? 1 : 0);
        // if a2 == 0 goto +0x5
        if (c.A2 == 0u) {
            // delay slot
            // sb       $a1, 0x0028($s0)
            mem.WriteU8(c.S0 + 0x28u, (byte)c.A1);
        } else {
            // normal
            // sb       $a1, 0x0028($s0)
            mem.WriteU8(c.S0 + 0x28u, (byte)c.A1);
            // a0 = s0
            c.A0 = c.S0;
            // Byte +0x04 drops by 2 each call (adding 0xFE mod 256) and is copied to all twelve
            // bytes, the last in both branches. From 0xA0 it reaches 0x0E on the 73rd update, the
            // first value below 0x10, so it never wraps. Only then is UnkPolyFunc0_are called with
            // s0 and the linked state reset to 0.
            c.RA = 0x801CA584u;
            UnkPolyFunc0_are(c, m);
            // v0 = lw       $v0, 0x0000($s0)
            c.V0 = mem.ReadU32(c.S0);
            // sb       $zero, 0x0024($v0)
            mem.WriteU8(c.V0 + 0x24u, (byte)0);
        }
        L_Seg2_801D13FC:
        // ra = lw       $ra, 0x0014($sp)
        c.RA = mem.ReadU32(c.SP + 0x14u);
        // s0 = lw       $s0, 0x0010($sp)
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        // addiu    $sp, $sp, 0x18
        c.SP = c.SP + 0x18u;
    }
}
