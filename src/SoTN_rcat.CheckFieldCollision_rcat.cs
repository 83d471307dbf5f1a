/*
 * Collision, pickup and drop routines that run on a CPU register context and a memory interface
 * cast to PSMemory. They take arguments in A0–A3 and return results in V0. Most act on the current
 * entity, reached through a pointer read from a fixed global word, and on its fields at fixed
 * offsets such as the +0x2 and +0x6 halfwords and the +0x8 and +0xc words. Collision probes call a
 * routine whose address is read from a global word, through Dispatcher.Call, and read flags and
 * halfwords back from a stack buffer at SP+0x10. Each method lowers SP for a frame, saves RA and
 * the S registers it changes, and restores them before leaving. PrizeDropFall2 chains into
 * MoveEntity, FallEntity and PrizeDropFall, and the pickup routines end in DestroyEntity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static unsafe partial class SoTN_rcat
{
    /// <summary>
    /// Walks a list of 16-bit offset pairs at A0, with the count taken from A1's low 16 bits
    /// sign-extended. Each pair moves a probe point away from the current entity, and the first
    /// accepted hit adds a correction halfword to the entity's +0x2 field before returning. Nothing
    /// happens when the entity's +0x8 word is zero or the count is not positive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The count is parked in V0 because A1 is reused for the entity pointer on the next lines.
        c.V0 = c.A1;
        c.A1 = 0x8007_0000;
        c.A1 = mem.ReadU32(c.A1 - 0x3c48);
        // The 0x58-byte frame holds the probe result buffer from SP+0x10 upward, with RA and S0–S5
        // saved above it.
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x50, c.RA);
        mem.WriteU32(c.SP + 0x4c, c.S5);
        mem.WriteU32(c.SP + 0x48, c.S4);
        mem.WriteU32(c.SP + 0x44, c.S3);
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x3c, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        // Only the sign of the entity's +0x8 word is used. When it is negative each pair's first
        // halfword is added, otherwise it is subtracted, and the sign also picks which result
        // halfword is applied on a hit.
        c.S3 = mem.ReadU32(c.A1 + 0x8);
        c.S0 = c.A0;
        if (c.S3 == 0) goto l0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // S1 and S4 are running coordinates, so each pair is a delta from the previous probe
        // rather than from the entity. Example: entity at (100, 50), +0x8 positive, pairs
        // (4,2),(4,2) gives probes at (96,52) and then (92,54).
        c.S1 = mem.ReadU16(c.A1 + 0x2);
        c.S4 = mem.ReadU16(c.A1 + 0x6);
        c.S2 = 0x0;
        if ((int)c.V0 <= 0) goto l0;
        c.S5 = c.V0;
        // Loop head; pending interrupts are polled once per probe.
        _0:

        Interrupts.Poll(c, m);
        if ((int)c.S3 >= 0) goto l1_0;
        c.V0 = mem.ReadU16(c.S0);
        c.S0 = c.S0 + 0x2;
        c.V0 = c.S1 + c.V0;
        c.S1 = c.V0;
        goto after_1_0;
        l1_0:
        c.V0 = mem.ReadU16(c.S0);
        c.S0 = c.S0 + 0x2;
        c.V0 = c.S1 - c.V0;
        c.S1 = c.V0;
        after_1_0:
        c.A0 = c.S1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // A0 and A1 carry the sign-extended probe coordinates, A2 points at the result buffer and
        // A3 is zero. The probe routine's address is reread from its global word on every pass.
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.A1 = mem.ReadU16(c.S0);
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.S4 + c.A1;
        c.S4 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801b_8374; Dispatcher.Call(c, m, c.V0);
        // A clear bit 0x2 in the result word means no hit. When bit 0x8000 is also set, a hit is
        // skipped on the first probe (S2 == 0) and accepted on later ones.
        c.V1 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V1 & 0x2;
        // S0 steps past the pair's second halfword so it points at the next pair.
        c.S0 = c.S0 + 0x2;
        if (c.V0 == 0) goto l1_1;
        c.V0 = c.V1 & 0x8000;
        if (c.V0 == 0) goto l2;
        c.V0 = c.S2 << 16;
        if (c.V0 == 0) goto l1_1;
        l2:

        if ((int)c.S3 >= 0) goto l3mini_CD_0;
        // The entity pointer is reloaded because A1 and V0 were overwritten by the loop and the
        // call.
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3c48);
        c.A0 = mem.ReadU16(c.SP + 0x2c);
        goto l3after_CD_0;
        l3mini_CD_0:
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3c48);
        c.A0 = mem.ReadU16(c.SP + 0x24);
        l3after_CD_0:
        c.V1 = mem.ReadU16(c.V0 + 0x2);
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.V0 + 0x2, (ushort)c.V1);
        goto l0;
        l1_1:
        c.V0 = c.S2 + 1;
        c.S2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
        if (c.V0 != 0) goto _0;

        // The epilogue restores the saved registers; V0 is not given a defined result on this
        // path.
        l0:
        c.RA = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4c);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3c);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x58;
    }

    /// <summary>
    /// Tests the entity in A0 against the fixed record addressed by S4 and, on overlap, pushes the
    /// record's +0x2 or +0x6 halfword and a mirrored global halfword out of the entity. It also ORs
    /// bits into a global flag word. A1 and A2 widen the horizontal and vertical spans, and A3
    /// holds enable flags 0x1, 0x2, 0x4, 0x8 and 0x10. V0 is 0 when no push happens, 1 after a
    /// horizontal push, and 2, 4 or 0 after a vertical push.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x58;
        mem.WriteU32(c.SP + 0x4c, c.S5);
        c.S5 = c.A1;
        mem.WriteU32(c.SP + 0x44, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 0x40, c.S2);
        mem.WriteU32(c.SP + 0x48, c.S4);
        c.S4 = 0x8007_0000;
        c.S4 = c.S4 + 0x33d8;
        mem.WriteU32(c.SP + 0x54, c.RA);
        mem.WriteU32(c.SP + 0x50, c.S6);
        mem.WriteU32(c.SP + 0x3c, c.S1);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = mem.ReadU16(c.A0 + 0x2);
        c.T0 = mem.ReadU16(c.A0 + 0x6);
        c.S6 = 0x8007_0000;
        c.S6 = mem.ReadU32(c.S6 + 0x2f2c);
        // Rejects the entity unless its +0x2 lies in [-0x20, 0x120] and its +0x6 in [-0x180,
        // 0x180], using one unsigned compare per axis. Example: x = 0xFFF0 (-16) gives 0x10 <
        // 0x141 and passes, while x = 0x130 gives 0x150 and fails.
        c.V0 = c.S0 + 0x20;
        c.V0 = c.V0 & 0xffff;
        c.V0 = (uint)(c.V0 < 0x141 ? 1 : 0);
        c.S2 = c.A3;
        if (c.V0 == 0) goto l0;
        c.V0 = c.T0 + 0x180;
        c.V0 = c.V0 & 0xffff;
        c.V0 = (uint)(c.V0 < 0x301 ? 1 : 0);
        if (c.V0 == 0) goto l0;
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU16(c.V0 + 0x33de);
        // T0 and A1 hold the record's coordinate minus the entity's on each axis. The entity's
        // +0x10 offset is added when +0x14 is nonzero and subtracted otherwise, and +0x12 is
        // always subtracted vertically.
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU16(c.V0 + 0x33da);
        c.V1 = mem.ReadU16(c.A0 + 0x14);
        c.A1 = c.V0 - c.S0;
        if (c.V1 == 0) goto l2_CPC_0;
        c.V0 = mem.ReadU16(c.A0 + 0x10);
        c.S0 = c.V0 + c.A1;
        goto l3_CPC_0;
        l2_CPC_0:
        c.V0 = mem.ReadU16(c.A0 + 0x10);
        c.S0 = c.A1 - c.V0;
        l3_CPC_0:
        c.V0 = mem.ReadU16(c.A0 + 0x12);
        c.S1 = c.T0 - c.V0;
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3798);
        c.A0 = c.SP + 0x10;
        // The callback fills the buffer at SP+0x10; only its halfwords at SP+0x24 and SP+0x28 are
        // used afterward.
        c.RA = 0x801b_84ec; Dispatcher.Call(c, m, c.V0);
        // T2 gets bit 0x1 when the horizontal difference is positive and bit 0x2 when the vertical
        // one is. These bits choose the push directions below.
        c.V0 = c.S0 << 16;
        c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
        c.T2 = c.A0;
        c.V0 = mem.ReadU16(c.SP + 0x24);
        c.V1 = mem.ReadU16(c.SP + 0x28);
        c.A1 = c.S5 + c.V0;
        c.V0 = c.S1 << 16;
        c.A2 = c.S3 + c.V1;
        if ((int)c.V0 <= 0) goto l4_CPC_0;
        c.T2 = c.A0 | 0x2;
        l4_CPC_0:
        c.T1 = c.S0 + c.A1;
        c.S0 = c.T1;
        c.A3 = c.S1 + c.A2;
        c.T0 = c.A3;
        // S5 and S3 are the full spans, and S0 and T0 become difference plus half span. Overlap
        // holds only when S0 ≤ S5 and T0 ≤ S3 as unsigned 16-bit values, so a difference below the
        // negative half span wraps large and fails. Example: half span 8 and difference -3 give S0
        // = 5 against S5 = 16, which overlaps.
        c.S5 = c.A1 << 1;
        c.V0 = c.S0 & 0xffff;
        c.A0 = c.S5 & 0xffff;
        c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
        c.S3 = c.A2 << 1;
        if (c.V0 != 0) goto l0;
        c.V1 = c.T0 & 0xffff;
        c.V0 = c.S3 & 0xffff;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0) goto l0;
        c.V0 = c.T1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A horizontal value of exactly 0 or exactly the full span skips both vertical cases and
        // goes straight to the horizontal case.
        if (c.V0 == 0) goto l6_CPC_0;
        if (c.V0 == c.A0) goto l6_CPC_0;
        // The first vertical case needs flag 0x4, T2 not equal to exactly 2, a non-negative record
        // +0xc word and a vertical value under 8. It subtracts that value from record +0x6 and the
        // mirrored halfword, ORs 0x41 into the flag word, and returns 4 when S6's low two bits are
        // zero, else 0.
        c.V0 = c.S2 & 0x4;
        c.V1 = c.T2 & 0xffff;
        if (c.V0 == 0) goto l7_CPC_0;
        c.V0 = 0x2;
        if (c.V1 == c.V0) goto l7_CPC_0;
        c.V0 = mem.ReadU32(c.S4 + 0xc);
        if ((int)c.V0 < 0) goto l7_CPC_0;
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
        if (c.V0 == 0) goto l7_CPC_0;
        c.V0 = c.S6 & 0x3;
        c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
        c.V0 = c.V0 << 2;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 0x748e;
        c.V1 = mem.ReadU16(c.S4 + 0x6);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 0x2f20;
        c.V1 = c.V1 - c.A3;
        mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.A3;
        c.A0 = c.A0 | 0x41;
        goto l9_CPC_0;
        l7_CPC_0:
        c.V0 = c.S2 & 0x2;
        if (c.V0 == 0) goto l6_CPC_0;
        c.V0 = c.T2 & 0x2;
        if (c.V0 == 0) goto l6_CPC_0;
        c.V0 = mem.ReadU32(c.S4 + 0xc);
        c.A3 = c.S3 - c.T0;
        if ((int)c.V0 <= 0) goto l13_CPC_0;
        c.V0 = c.S2 & 0x10;
        if (c.V0 == 0) goto l6_CPC_0;
        l13_CPC_0:
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
        // T0 takes the remaining span before the size test, so a failed test reaches the
        // horizontal case with this value rather than with the original overlap.
        c.T0 = c.A3;
        if (c.V0 == 0) goto l6_CPC_0;
        c.V0 = c.S6 & 0x3;
        c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
        c.V0 = c.V0 << 1;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 0x748e;
        c.V1 = mem.ReadU16(c.S4 + 0x6);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 0x2f20;
        c.V1 = c.A3 + c.V1;
        mem.WriteU16(c.S4 + 0x6, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.A3 + c.V1;
        c.A0 = c.A0 | 0x42;
        goto l9_CPC_0;
        l6_CPC_0:
        c.V0 = c.T0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        if (c.V1 == 0) goto l0;
        c.V0 = c.S3 & 0xffff;
        if (c.V1 == c.V0) goto l0;
        c.V0 = c.S2 & 0x1;
        if (c.V0 == 0) goto l0;
        c.V0 = c.T2 & 0x1;
        // When T2 bit 0x1 is set, the push is the remaining span S5 - S0 and is added to record
        // +0x2 (flag bits 0x48). Otherwise the overlap S0 itself is subtracted (bits 0x44). Flag
        // 0x8 clamps either amount to 2 once it reaches 3. Example: S5 = 16 and S0 = 10 give a
        // push of 6, or 2 with flag 0x8.
        c.A1 = c.S5 - c.S0;
        if (c.V0 == 0) goto l18_CPC_0;
        c.V0 = c.S2 & 0x8;
        c.S0 = c.A1;
        if (c.V0 == 0) goto l21_CPC_0;
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
        if (c.V0 != 0) goto l21_CPC_0;
        c.S0 = 0x2;
        l21_CPC_0:
        c.V0 = 0x1;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 0x748a;
        c.V1 = mem.ReadU16(c.S4 + 0x2);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 0x2f20;
        c.V1 = c.S0 + c.V1;
        mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.A0 | 0x48;
        goto l9_CPC_0;
        l18_CPC_0:
        c.V0 = c.S2 & 0x8;
        if (c.V0 == 0) goto l26_CPC_0;
        c.V0 = c.S0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
        if (c.V0 != 0) goto l26_CPC_0;
        c.S0 = 0x2;
        l26_CPC_0:
        c.V0 = 0x1;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 0x748a;
        c.V1 = mem.ReadU16(c.S4 + 0x2);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 0x2f20;
        c.V1 = c.V1 - c.S0;
        mem.WriteU16(c.S4 + 0x2, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.S0;
        c.A0 = c.A0 | 0x44;
        // The shared tail stores the mirrored halfword and the flag word prepared by whichever
        // case jumped here, with V0 already set.
        l9_CPC_0:
        mem.WriteU16(c.A1, (ushort)c.V1);
        mem.WriteU32(c.A2, c.A0);
        goto after_CD_0;

        l0:
        c.V0 = 0x0;

        after_CD_0:
        c.RA = mem.ReadU32(c.SP + 0x54);
        c.S6 = mem.ReadU32(c.SP + 0x50);
        c.S5 = mem.ReadU32(c.SP + 0x4c);
        c.S4 = mem.ReadU32(c.SP + 0x48);
        c.S3 = mem.ReadU32(c.SP + 0x44);
        c.S2 = mem.ReadU32(c.SP + 0x40);
        c.S1 = mem.ReadU32(c.SP + 0x3c);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x58;
    }

    /// <summary>
    /// Marks the entity in A0 as not respawning, then destroys it or converts it in place,
    /// depending on bit 0x2 of a global byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801b_8774; PreventEntityFromRespawning_rcat(c, m);
        c.V0 = 0x8009_0000;
        c.V0 = mem.ReadU8(c.V0 + 0x796e);
        c.V0 = c.V0 & 0x2;
        if (c.V0 != 0) goto l0;
        c.A0 = c.S0;
        c.RA = 0x801b_8794; DestroyEntity_rcat(c, m);
        goto l1;
        l0:
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        c.A0 = c.V0 & 0xfff;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = (uint)(c.V1 < 0x80 ? 1 : 0);
        if (c.V0 == 0) goto l2;
        mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
        c.V0 = 0x3;
        mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        c.V0 = 0x801c_0000;
        c.V0 = c.V0 - 0x7278;
        mem.WriteU32(c.S0 + 0x28, c.V0);
        mem.WriteU16(c.S0 + 0x52, (ushort)0);
        mem.WriteU16(c.S0 + 0x50, (ushort)0);
        goto l3;
        l2:
        c.V1 = c.A0 - 0x80;
        c.V0 = 0xa;
        mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
        c.V0 = 0x801c_0000;
        c.V0 = c.V0 - 0x6864;
        mem.WriteU32(c.S0 + 0x28, c.V0);
        l3:

        c.V0 = 0x10;
        mem.WriteU16(c.S0 + 0x30, (ushort)c.V1);
        mem.WriteU8(c.S0 + 0x6d, (byte)c.V0);
        mem.WriteU16(c.S0 + 0x2c, (ushort)0);
        l1:
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// While the current entity's +0xc word is non-negative, adds the signed step in +0x88 to the
    /// accumulator at +0x84 and copies the sum into +0x8. The step is negated only when the sum
    /// lands exactly on 0x10000 or -0x10000. Example: a step of 0x800 from 0 reaches 0x10000 on the
    /// 32nd call and then counts back down.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A0 = 0x8007_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        c.V0 = mem.ReadU32(c.A0 + 0xc);
        if ((int)c.V0 < 0) goto l0_PDF_0;
        c.V0 = mem.ReadU16(c.A0 + 0x88);
        {
            var h_0 = (short)c.V0;
            c.V0 = (uint)h_0;
        }
        c.V1 = mem.ReadU32(c.A0 + 0x84);
        c.V1 = c.V0 + c.V1;
        c.V0 = 0x10000;
        mem.WriteU32(c.A0 + 0x84, c.V1);
        if (c.V1 == c.V0) goto lCD_8;
        c.V0 = 0xffff0000;
        if (c.V1 != c.V0) goto lCD_9;
        lCD_8:
        c.V0 = mem.ReadU16(c.A0 + 0x88);
        c.V0 = 0 - c.V0;
        mem.WriteU16(c.A0 + 0x88, (ushort)c.V0);
        lCD_9:
        mem.WriteU32(c.A0 + 0x8, c.V1);
        // The pointer is reloaded so both paths reach the shared tail with A0 holding the entity.
        c.A0 = 0x8007_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        l0_PDF_0:
        c.V1 = mem.ReadU32(c.A0 + 0xc);
        // +0xc grows from 0 to 0x2000 to 0x4000 and then stays; at 0x4000 or above the sum is
        // computed but never stored.
        c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
        if (c.V0 == 0) goto lCD_10;
        c.V0 = c.V1 + 0x2000;
        mem.WriteU32(c.A0 + 0xc, c.V0);
        return;
        lCD_10:
        c.V0 = c.V1 + 0x2000;
    }

    /// <summary>
    /// Probes the collision callback 7 units before and after the entity's +0x6 coordinate, then
    /// moves the entity or stops it. A0's low 16 bits choose between the FallEntity path and the
    /// PrizeDropFall path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x8007_0000;
        c.V1 = mem.ReadU32(c.V1 - 0x3c48);
        c.SP -= 0x40;
        mem.WriteU32(c.SP + 0x3c, c.RA);
        mem.WriteU32(c.SP + 0x38, c.S0);
        c.V0 = mem.ReadU32(c.V1 + 0x8);
        c.S0 = c.A0;
        // The first probe runs only when +0x8 is negative, and a result with bit 0x1 or 0x4 set
        // zeroes +0xc.
        if ((int)c.V0 >= 0) goto lCD_11;
        c.A2 = c.SP + 0x10;
        c.A3 = 0x0;
        c.A0 = mem.ReadU16(c.V1 + 0x2);
        {
            var h_0 = (short)c.A0;
            c.A0 = (uint)h_0;
        }
        c.A1 = mem.ReadU16(c.V1 + 0x6);
        {
            var h_1 = (short)c.A1;
            c.A1 = (uint)h_1;
        }
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 - 0x7;
        c.RA = 0x801b_88e4; Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x5;
        if (c.V0 == 0) goto lCD_11;
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3c48);
        mem.WriteU32(c.V0 + 0xc, 0x0);
        lCD_11:
        c.A2 = c.SP + 0x10;
        c.V0 = 0x8007_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3c48);
        c.A3 = 0x0;
        c.A0 = mem.ReadU16(c.V0 + 0x2);
        {
            var h_2 = (short)c.A0;
            c.A0 = (uint)h_2;
        }
        c.A1 = mem.ReadU16(c.V0 + 0x6);
        {
            var h_3 = (short)c.A1;
            c.A1 = (uint)h_3;
        }
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 + 0x7;
        c.RA = 0x801b_8934; Dispatcher.Call(c, m, c.V0);
        // With A0 nonzero and no hit, MoveEntity and FallEntity run. On a hit, +0x8 and +0xc are
        // cleared, then bit 0x4 adds 0x2000 to the +0x4 word; otherwise the buffer's SP+0x28
        // halfword is added to +0x6. With A0 zero, no hit runs MoveEntity and PrizeDropFall, and a
        // hit does nothing.
        c.V0 = c.S0 & 0xffff;
        if (c.V0 == 0) goto l1_PDF2_0;
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0) goto lCD_13;
        c.RA = 0x801b_895c; MoveEntity_rcat(c, m);
        c.RA = 0x801b_8964; FallEntity_rcat(c, m);
        goto l3_PDF2_0;
        lCD_13:
        c.A0 = 0x8007_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        mem.WriteU32(c.A0 + 0x8, 0x0);
        mem.WriteU32(c.A0 + 0xc, 0x0);
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x4;
        if (c.V0 == 0) goto lCD_15;
        c.V0 = mem.ReadU32(c.A0 + 0x4);
        c.V0 = c.V0 + 0x2000;
        mem.WriteU32(c.A0 + 0x4, c.V0);
        goto l3_PDF2_0;
        lCD_15:
        c.V0 = mem.ReadU16(c.A0 + 0x6);
        c.V1 = mem.ReadU16(c.SP + 0x28);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.A0 + 0x6, (ushort)c.V0);
        goto l3_PDF2_0;
        l1_PDF2_0:
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0) goto l3_PDF2_0;
        c.RA = 0x801b_89dc; MoveEntity_rcat(c, m);
        c.RA = 0x801b_89e4; PrizeDropFall_rcat(c, m);
        l3_PDF2_0:

        c.RA = mem.ReadU32(c.SP + 0x3c);
        c.S0 = mem.ReadU32(c.SP + 0x38);
        c.SP += 0x40;
    }

    /// <summary>
    /// Calls a global routine with 0x67a, then adds a signed byte, taken from a table indexed by
    /// A0's low 16 bits, to a global counter. The counter is capped at the limit word stored right
    /// after it, and the current entity is destroyed. Example: counter 98, limit 99 and byte 5 give
    /// 103, stored as 99.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x67a;
        c.RA = 0x801b_8a18; Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 0x7ba8;
        // The index survives the call in S0, because A0 was overwritten with the routine's
        // argument.
        c.S0 = c.S0 & 0xffff;
        c.At = 0x8018_0000;
        c.At = c.At + c.S0;
        c.V0 = mem.ReadU8(c.At + 0x1d94);
        {
            var h_0 = (sbyte)c.V0;
            c.V0 = (uint)h_0;
        }
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 0x8009_0000;
        c.A0 = mem.ReadU32(c.A0 + 0x7bac);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A1, c.V0);
        // The cap uses a signed compare, and no floor is applied, so a negative table byte can
        // lower the counter freely.
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) goto l0;
        mem.WriteU32(c.A1, c.A0);
        l0:

        c.A0 = 0x8007_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        c.RA = 0x801b_8a64; DestroyEntity_rcat(c, m);
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Follows the same pattern with 0x6a9 and a word table indexed by A0 - 2, capping the total at
    /// 999999 (0xF0000 | 0x423F). It then shows text from a parallel table through BottomCornerText
    /// with A1 = 1, and destroys the current entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_rcat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6a9;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.RA = 0x801b_8a9c; Dispatcher.Call(c, m, c.V0);
        c.S0 = c.S0 - 0x2;
        c.A1 = 983040;
        c.A0 = 0x8009_0000;
        c.A0 = c.A0 + 0x7bf0;
        // A0 = 2 selects entry 0, while A0 below 2 wraps to 0xFFFF before the index is scaled by
        // 4.
        c.S0 = c.S0 & 0xffff;
        c.S1 = c.S0 << 2;
        c.V0 = mem.ReadU32(c.A0);
        c.At = 0x8018_0000;
        c.At = c.At + c.S1;
        c.V1 = mem.ReadU32(c.At + 0x1d04);
        c.A1 = c.A1 | 0x423f;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.A0, c.V0);
        c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) goto l0;
        mem.WriteU32(c.A0, c.A1);
        l0:

        c.S0 = 0x8009_0000;
        c.S0 = c.S0 + 0x7410;
        c.V0 = mem.ReadU32(c.S0);
        if (c.V0 == 0) goto l1;
        c.A0 = 0x8009_0000;
        c.A0 = mem.ReadU32(c.A0 + 0x7414);
        c.V0 = 0x8004_0000;
        c.V0 = mem.ReadU32(c.V0 - 0x384c);
        c.RA = 0x801b_8b14; Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S0, 0x0);
        l1:
        c.At = 0x8018_0000;
        c.At = c.At + c.S1;
        // The same scaled index in S1 reads the text table, which is why it is kept in a saved
        // register across the calls.
        c.A0 = mem.ReadU32(c.At + 0x1cdc);
        c.A1 = 0x1;
        c.RA = 0x801b_8b2c; BottomCornerText_rcat(c, m);
        c.A0 = 0x8007_0000;
        c.A0 = mem.ReadU32(c.A0 - 0x3c48);
        c.RA = 0x801b_8b3c; DestroyEntity_rcat(c, m);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
}
