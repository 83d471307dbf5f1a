/*
 * Moves and collides entities on an emulated register context. Arguments come in A0–A3 and results
 * leave in V0. Methods that call out reserve a frame below SP, save RA and the S registers they
 * use, set RA before each call, and restore them on exit. Four methods act on one record reached
 * through a fixed global pointer: its halfwords at +2 and +6 form a point, and its words at +8 and
 * +12 are signed steps. Collision probes call a function pointer from another global, which fills
 * a result buffer at SP+16. TE5_PrizeDropFall2 probes around the record, then settles it or hands
 * it to TE5_FallEntity or TE5_PrizeDropFall.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_te5 {

#region TE5_PrizeDropFall2

/// <summary>
/// Base symbol: TE5_PrizeDropFall2
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_PrizeDropFall2(CpuContext c, IMemory m) {
    PSMemory  a = (PSMemory)m;

    // The record pointer is read from a fixed global and kept in V1 for the first probe. It is
    // read again after each call, because V registers are not kept across calls.
    c.V1 = 0x80070000u; // 2147942400
    c.V1 = a.ReadU32(c.V1 + 4294951532u);
    c.SP = c.SP + 4294967232u;
    a.WriteU32(c.SP + 60u, c.RA);
    a.WriteU32(c.SP + 56u, c.S0);
    c.V0 = a.ReadU32(c.V1 + 8u);
    c.S0 = c.A0;
    // Only a negative word at +8 triggers the first probe, at y − 7 (A1 plus 0xFFFFFFF9). If that
    // probe reports bit 1 or bit 4, the word at +12 is cleared.
    if((int)c.V0 >= 0) {
        goto l0;
    }
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A0 = (uint)(short)a.ReadU16(c.V1 + 2u);
    c.A1 = (uint)(short)a.ReadU16(c.V1 + 6u);
    c.V0 = 0x80040000u; // 2147745792
    c.V0 = a.ReadU32(c.V0 + 4294952632u);
    c.A1 = c.A1 + 4294967289u;
    c.RA = 0x801C2ECCu;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = a.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 5u;
    if(c.V0 == 0u) {
        goto l0;
    }
    c.A2 = c.SP + 16u;
    c.V0 = 0x80070000u; // 2147942400
    c.V0 = a.ReadU32(c.V0 + 4294951532u);
    a.WriteU32(c.V0 + 12u, 0u);
    // This second probe, at y + 7, runs on every path. Its result overwrites the SP+16 buffer, so
    // every test below sees only this probe.
    l0:
    c.A2 = c.SP + 16u;
    c.V0 = 0x80070000u; // 2147942400
    c.V0 = a.ReadU32(c.V0 + 4294951532u);
    c.A3 = 0u;
    c.A0 = (uint)(short)a.ReadU16(c.V0 + 2u);
    c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
    c.V0 = 0x80040000u; // 2147745792
    c.V0 = a.ReadU32(c.V0 + 4294952632u);
    c.A1 = c.A1 + 7u;
    c.RA = 0x801C2F1Cu;
    Dispatcher.Call(c, m, c.V0);
    // The caller's A0, kept in S0 across both probes, chooses the mode. Zero low 16 bits go to l2.
    // Any other value either settles the record or makes it fall.
    c.V0 = c.S0 & 65535u;
    if(c.V0 == 0u) {
        goto l2;
    }
    // Nonzero mode: if the result has neither bit 1 nor bit 4, the record goes to func_801C1AA4
    // and then TE5_FallEntity. If either bit is set, both step words at +8 and +12 are zeroed.
    c.V0 = a.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 5u;
    if(c.V0 == 0u) {
        goto l1;
    }
    c.A0 = 0x80070000u; // 2147942400
    c.A0 = a.ReadU32(c.A0 + 4294951532u);
    a.WriteU32(c.A0 + 8u, 0u);
    a.WriteU32(c.A0 + 12u, 0u);
    // With bit 4 set, the word at +4 grows by 0x2000. Otherwise the halfword at SP+40 (offset 24
    // of the result buffer) is added to y at +6. For example, y 100 plus 0xFFFD gives 97 after the
    // 16-bit store.
    c.V0 = a.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 4u;
    if(c.V0 == 0u) {
        goto l3;
    }
    c.V0 = a.ReadU32(c.A0 + 4u);
    c.V0 = c.V0 + 8192u;
    a.WriteU32(c.A0 + 4u, c.V0);
    goto l4;
    l3:
    c.V0 = a.ReadU16(c.A0 + 6u);
    c.V1 = a.ReadU16(c.SP + 40u);
    c.V0 = c.V0 + c.V1;
    a.WriteU16(c.A0 + 6u, (ushort)c.V0);
    goto l4;
    l1:
    c.RA = 0x801C2F44u;
    func_801C1AA4(c, m);
    c.RA = 0x801C2F4Cu;
    TE5_FallEntity(c, m);
    goto l4;
    l2:
    c.V0 = a.ReadU32(c.SP + 16u);
    c.V0 = c.V0 & 5u;
    if(c.V0 != 0u) {
        goto l4;
    }
    c.RA = 0x801C2FC4u;
    func_801C1AA4(c, m);
    c.RA = 0x801C2FCCu;
    TE5_PrizeDropFall(c, m);
    l4:
    c.RA = a.ReadU32(c.SP + 60u);
    c.S0 = a.ReadU32(c.SP + 56u);
    c.SP = c.SP + 64u;
}

#endregion // TE5_PrizeDropFall2

#region TE5_PrizeDropFall

/// <summary>
/// Base symbol: TE5_PrizeDropFall
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_PrizeDropFall(CpuContext c, IMemory m) {
    PSMemory  a = (PSMemory)m;

    // This method has no frame and makes no calls. A0 gets the record pointer from the same
    // global, and the word at +12 is tested first. A negative value skips the oscillation and goes
    // straight to the +12 update.
    c.A0 = 0x80070000u; // 2147942400
    c.A0 = a.ReadU32(c.A0 + 4294951532u);
    c.V0 = a.ReadU32(c.A0 + 12u);
    if((int)c.V0 < 0) {
        goto l5;
    }
    // The word at +132 accumulates the signed step at +136, and the sum is copied to +8. Only an
    // exact sum of 0x10000 or 0xFFFF0000 negates the step. For example, 0xF000 plus a step of
    // 0x1000 gives 0x10000, and the step becomes 0xF000 (−0x1000).
    c.V0 = (uint)(short)a.ReadU16(c.A0 + 136u);
    c.V1 = a.ReadU32(c.A0 + 132u);
    c.V1 = c.V0 + c.V1;
    c.V0 = 65536u;
    a.WriteU32(c.A0 + 132u, c.V1);
    if(c.V1 != c.V0) {
        goto l1;
    }
    a.WriteU32(c.A0 + 8u, c.V1);
    goto l2;
    l1:
    a.WriteU32(c.A0 + 8u, c.V1);
    c.V0 = 4294901760u;
    if(c.V1 != c.V0) {
        goto l3;
    }
    l2:
    c.V0 = a.ReadU16(c.A0 + 136u);
    c.V0 = 0u - c.V0;
    a.WriteU16(c.A0 + 136u, (ushort)c.V0);
    l3:
    c.A0 = 0x80070000u; // 2147942400
    c.A0 = a.ReadU32(c.A0 + 4294951532u);
    l5:
    c.V1 = a.ReadU32(c.A0 + 12u);
    c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
    if(c.V0 != 0u) {
        goto l4;
    }
    c.V0 = c.V1 + 8192u;
    return;
    l4:
    c.V0 = c.V1 + 8192u;
    a.WriteU32(c.A0 + 12u, c.V0);
}

#endregion // TE5_PrizeDropFall

#region TE5_UnkCollisionFunc

/// <summary>
/// Base symbol: TE5_UnkCollisionFunc
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_UnkCollisionFunc(CpuContext c, IMemory m) {
    PSMemory  a = (PSMemory)m;

    // A0 points to a list of halfword (dx, dy) pairs and A1 holds their count. The count is parked
    // in V0 while A1 is reused for the record pointer.
    c.V0 = c.A1;
    c.A1 = 0x80070000u; // 2147942400
    c.A1 = a.ReadU32(c.A1 + 4294951532u);
    c.SP = c.SP + 4294967208u;
    a.WriteU32(c.SP + 80u, c.RA);
    a.WriteU32(c.SP + 76u, c.S5);
    a.WriteU32(c.SP + 72u, c.S4);
    a.WriteU32(c.SP + 68u, c.S3);
    a.WriteU32(c.SP + 64u, c.S2);
    a.WriteU32(c.SP + 60u, c.S1);
    a.WriteU32(c.SP + 56u, c.S0);
    // A zero step word at +8 skips all probing. Its sign later decides whether each dx is added to
    // or subtracted from x.
    c.S4 = a.ReadU32(c.A1 + 8u);
    c.S0 = c.A0;
    if(c.S4 == 0u) {
        goto l3;
    }
    // The count is sign-extended from 16 bits, and zero or negative returns 0 with no probe. S1
    // and S3 start at the record's point, and S2 counts probes.
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.S1 = a.ReadU16(c.A1 + 2u);
    c.S3 = a.ReadU16(c.A1 + 6u);
    c.S2 = 0u;
    if((int)c.V0 <= 0) {
        goto l2;
    }
    c.S5 = c.V0;
    l1:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    if((int)c.S4 >= 0) {
        goto l4;
    }
    // Offsets are cumulative, because S1 and S3 keep the moved point. Each pair is therefore
    // relative to the previous probe, not to the record. For example, point (100,50), a positive
    // +8 word and pairs (4,0),(0,8) probe (96,50) and then (96,58).
    c.V0 = a.ReadU16(c.S0);
    c.S0 = c.S0 + 2u;
    c.V0 = c.S1 + c.V0;
    goto l5;
    l4:
    c.V0 = a.ReadU16(c.S0);
    c.S0 = c.S0 + 2u;
    c.V0 = c.S1 - c.V0;
    l5:
    c.S1 = c.V0;
    c.A0 = c.S1 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    // The probe gets the sign-extended point and the buffer at SP+16. Afterwards S0 steps past dy
    // to reach the next pair.
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A1 = a.ReadU16(c.S0);
    c.V0 = 0x80040000u; // 2147745792
    c.V0 = a.ReadU32(c.V0 + 4294952632u);
    c.A1 = c.S3 + c.A1;
    c.S3 = c.A1;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801C2834u;
    Dispatcher.Call(c, m, c.V0);
    // Result bit 2 counts as a hit. A hit that also carries 0x8000 is ignored on the first probe
    // only, when S2's low half is zero. Any other hit returns 2 at once.
    c.V1 = a.ReadU32(c.SP + 16u);
    c.V0 = c.V1 & 2u;
    c.S0 = c.S0 + 2u;
    if(c.V0 == 0u) {
        goto l10;
    }
    c.V0 = c.V1 & 32768u;
    if(c.V0 == 0u) {
        goto l7;
    }
    c.V0 = c.S2 << 16;
    if(c.V0 == 0u) {
        goto l10;
    }
    l7:
    c.V0 = 2u;
    goto l3;
    l10:
    c.V0 = c.S2 + 1u;
    c.S2 = c.V0;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
    if(c.V0 != 0u) {
        goto l1;
    }
    l2:
    c.V0 = 0u;
    l3:
    c.RA = a.ReadU32(c.SP + 80u);
    c.S5 = a.ReadU32(c.SP + 76u);
    c.S4 = a.ReadU32(c.SP + 72u);
    c.S3 = a.ReadU32(c.SP + 68u);
    c.S2 = a.ReadU32(c.SP + 64u);
    c.S1 = a.ReadU32(c.SP + 60u);
    c.S0 = a.ReadU32(c.SP + 56u);
    c.SP = c.SP + 88u;
}

#endregion // TE5_UnkCollisionFunc

#region TE5_CheckFieldCollision

/// <summary>
/// Base symbol: TE5_CheckFieldCollision
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_CheckFieldCollision(CpuContext c, IMemory m) {
    PSMemory  a = (PSMemory)m;

    // This walks the offset list exactly as TE5_UnkCollisionFunc does, with S3 holding the step
    // word at +8 and S4 the running y. Instead of returning a code, a counted hit moves the
    // record.
    c.V0 = c.A1;
    c.A1 = 0x80070000u; // 2147942400
    c.A1 = a.ReadU32(c.A1 + 4294951532u);
    c.SP = c.SP + 4294967208u;
    a.WriteU32(c.SP + 80u, c.RA);
    a.WriteU32(c.SP + 76u, c.S5);
    a.WriteU32(c.SP + 72u, c.S4);
    a.WriteU32(c.SP + 68u, c.S3);
    a.WriteU32(c.SP + 64u, c.S2);
    a.WriteU32(c.SP + 60u, c.S1);
    a.WriteU32(c.SP + 56u, c.S0);
    c.S3 = a.ReadU32(c.A1 + 8u);
    c.S0 = c.A0;
    if(c.S3 == 0u) {
        goto l5;
    }
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.S1 = a.ReadU16(c.A1 + 2u);
    c.S4 = a.ReadU16(c.A1 + 6u);
    c.S2 = 0u;
    if((int)c.V0 <= 0) {
        goto l5;
    }
    c.S5 = c.V0;
    l1:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    if((int)c.S3 >= 0) {
        goto l6;
    }
    c.V0 = a.ReadU16(c.S0);
    c.S0 = c.S0 + 2u;
    c.V0 = c.S1 + c.V0;
    goto l7;
    l6:
    c.V0 = a.ReadU16(c.S0);
    c.S0 = c.S0 + 2u;
    c.V0 = c.S1 - c.V0;
    l7:
    c.S1 = c.V0;
    c.A0 = c.S1 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A2 = c.SP + 16u;
    c.A3 = 0u;
    c.A1 = a.ReadU16(c.S0);
    c.V0 = 0x80040000u; // 2147745792
    c.V0 = a.ReadU32(c.V0 + 4294952632u);
    c.A1 = c.S4 + c.A1;
    c.S4 = c.A1;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801C295Cu;
    Dispatcher.Call(c, m, c.V0);
    c.V1 = a.ReadU32(c.SP + 16u);
    c.V0 = c.V1 & 2u;
    c.S0 = c.S0 + 2u;
    if(c.V0 == 0u) {
        goto l12;
    }
    c.V0 = c.V1 & 32768u;
    if(c.V0 == 0u) {
        goto l10;
    }
    c.V0 = c.S2 << 16;
    if(c.V0 == 0u) {
        goto l12;
    }
    l10:
    if((int)c.S3 >= 0) {
        goto l15;
    }
    c.V0 = 0x80070000u; // 2147942400
    c.V0 = a.ReadU32(c.V0 + 4294951532u);
    c.A0 = a.ReadU16(c.SP + 44u);
    goto l16;
    l15:
    c.V0 = 0x80070000u; // 2147942400
    c.V0 = a.ReadU32(c.V0 + 4294951532u);
    c.A0 = a.ReadU16(c.SP + 36u);
    l16:
    c.V1 = a.ReadU16(c.V0 + 2u);
    c.V1 = c.V1 + c.A0;
    a.WriteU16(c.V0 + 2u, (ushort)c.V1);
    goto l5;
    l12:
    c.V0 = c.S2 + 1u;
    c.S2 = c.V0;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
    if(c.V0 != 0u) {
        goto l1;
    }
    l5:
    c.RA = a.ReadU32(c.SP + 80u);
    c.S5 = a.ReadU32(c.SP + 76u);
    c.S4 = a.ReadU32(c.SP + 72u);
    c.S3 = a.ReadU32(c.SP + 68u);
    c.S2 = a.ReadU32(c.SP + 64u);
    c.S1 = a.ReadU32(c.SP + 60u);
    c.S0 = a.ReadU32(c.SP + 56u);
    c.SP = c.SP + 88u;
}

#endregion // TE5_CheckFieldCollision

#region TE5_GetPlayerCollisionWith

/// <summary>
/// Base symbol: TE5_GetPlayerCollisionWith
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_GetPlayerCollisionWith(CpuContext c, IMemory m) {
    PSMemory  a = (PSMemory)m;

    // A0 is an entity, A1 and A2 are extents added to the box, and A3 is a flag mask. S4 points at
    // a fixed block whose halfwords at +2 and +6 are the point tested and pushed. S6 only selects
    // the return code.
    c.SP = c.SP + 4294967208u;
    a.WriteU32(c.SP + 76u, c.S5);
    c.S5 = c.A1;
    a.WriteU32(c.SP + 68u, c.S3);
    c.S3 = c.A2;
    a.WriteU32(c.SP + 64u, c.S2);
    a.WriteU32(c.SP + 72u, c.S4);
    c.S4 = 0x80070000u; // 2147942400
    c.S4 = c.S4 + 11912u;
    a.WriteU32(c.SP + 84u, c.RA);
    a.WriteU32(c.SP + 80u, c.S6);
    a.WriteU32(c.SP + 60u, c.S1);
    a.WriteU32(c.SP + 56u, c.S0);
    c.S0 = a.ReadU16(c.A0 + 2u);
    c.T0 = a.ReadU16(c.A0 + 6u);
    c.S6 = 0x80070000u; // 2147942400
    c.S6 = a.ReadU32(c.S6 + 10720u);
    // Entities outside x −32..288 or y −384..384 return 0. Adding 32 (or 384) and masking to 16
    // bits turns each range into one unsigned compare. For example, x = −33 becomes 0xFFFF and
    // fails the < 321 test.
    c.V0 = c.S0 + 32u;
    c.V0 = c.V0 & 65535u;
    c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
    c.S2 = c.A3;
    if(c.V0 == 0u) {
        goto l6;
    }
    c.V0 = c.T0 + 384u;
    c.V0 = c.V0 & 65535u;
    c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
    if(c.V0 == 0u) {
        goto l6;
    }
    c.V0 = 0u;
    // dx and dy run from the entity to the block. The offset at +16 is subtracted from dx when the
    // halfword at +20 is zero and added when it is not. The offset at +18 is always subtracted
    // from dy.
    c.V0 = 0x80070000u; // 2147942400
    c.V0 = a.ReadU16(c.V0 + 11918u);
    c.V0 = c.V0 - c.T0;
    c.T0 = c.V0;
    c.V0 = 0x80070000u; // 2147942400
    c.V0 = a.ReadU16(c.V0 + 11914u);
    c.V1 = a.ReadU16(c.A0 + 20u);
    c.A1 = c.V0 - c.S0;
    if(c.V1 != 0u) {
        goto l3;
    }
    c.V0 = a.ReadU16(c.A0 + 16u);
    c.S0 = c.A1 - c.V0;
    goto l5;
    l3:
    c.V0 = a.ReadU16(c.A0 + 16u);
    c.S0 = c.V0 + c.A1;
    l5:
    c.V0 = a.ReadU16(c.A0 + 18u);
    c.S1 = c.T0 - c.V0;
    // A routine from another global fills a buffer at SP+16. Its halfwords at offsets 20 and 24
    // are added to A1 and A2 to give the half-widths w and h.
    c.V0 = 0x80040000u; // 2147745792
    c.V0 = a.ReadU32(c.V0 + 4294952804u);
    c.A0 = c.SP + 16u;
    c.RA = 0x801C2AD4u;
    Dispatcher.Call(c, m, c.V0);
    // T2 records the side: bit 0 is set when dx is positive and bit 1 when dy is positive, each
    // judged on the low 16 bits as a signed value.
    c.V0 = c.S0 << 16;
    c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
    c.T2 = c.A0;
    c.V0 = a.ReadU16(c.SP + 36u);
    c.V1 = a.ReadU16(c.SP + 40u);
    c.A1 = c.S5 + c.V0;
    c.V0 = c.S1 << 16;
    c.A2 = c.S3 + c.V1;
    if((int)c.V0 <= 0) {
        goto l9;
    }
    c.T2 = c.A0 | 2u;
    l9:
    c.T1 = c.S0 + c.A1;
    c.S0 = c.T1;
    c.A3 = c.S1 + c.A2;
    c.T0 = c.A3;
    c.S5 = c.A1 << 1;
    c.V0 = c.S0 & 65535u;
    c.A0 = c.S5 & 65535u;
    c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
    c.S3 = c.A2 << 1;
    if(c.V0 != 0u) {
        goto l6;
    }
    c.V1 = c.T0 & 65535u;
    c.V0 = c.S3 & 65535u;
    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
    if(c.V0 != 0u) {
        goto l6;
    }
    c.V0 = 0u;
    // When the x overlap sits exactly on an edge (0 or 2w), the vertical pushes are skipped and
    // only the horizontal case at l22 is tried.
    c.V0 = c.T1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if(c.V0 == 0u) {
        goto l22;
    }
    if(c.V0 != c.A0) {
        goto l14;
    }
    c.V0 = c.S2 & 4u;
    goto l22;
    l14:
    c.V0 = c.S2 & 4u;
    c.V1 = c.T2 & 65535u;
    if(c.V0 == 0u) {
        goto l20;
    }
    c.V0 = 2u;
    if(c.V1 == c.V0) {
        goto l20;
    }
    c.V0 = c.S2 & 2u;
    c.V0 = a.ReadU32(c.S4 + 12u);
    if((int)c.V0 >= 0) {
        goto l26;
    }
    c.V0 = c.A3 << 16;
    goto l20;
    l26:
    c.V0 = c.A3 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
    if(c.V0 != 0u) {
        goto l27;
    }
    c.V0 = c.S6 & 3u;
    goto l20;
    l27:
    c.V0 = c.S6 & 3u;
    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
    c.V0 = c.V0 << 2;
    c.A1 = 0x80090000u; // 2148073472
    c.A1 = c.A1 + 28478u;
    c.V1 = a.ReadU16(c.S4 + 6u);
    c.A2 = 0x80070000u; // 2147942400
    c.A2 = c.A2 + 10708u;
    c.V1 = c.V1 - c.A3;
    a.WriteU16(c.S4 + 6u, (ushort)c.V1);
    c.V1 = a.ReadU16(c.A1);
    c.A0 = a.ReadU32(c.A2);
    c.V1 = c.V1 - c.A3;
    c.A0 = c.A0 | 65u;
    goto l18;
    l20:
    c.V0 = c.S2 & 2u;
    if(c.V0 != 0u) {
        goto l21;
    }
    c.V0 = c.T2 & 2u;
    goto l22;
    l21:
    c.V0 = c.T2 & 2u;
    if(c.V0 == 0u) {
        goto l22;
    }
    c.V0 = c.T0 << 16;
    c.V0 = a.ReadU32(c.S4 + 12u);
    c.A3 = c.S3 - c.T0;
    if((int)c.V0 <= 0) {
        goto l25;
    }
    c.V0 = c.S2 & 16u;
    if(c.V0 == 0u) {
        goto l22;
    }
    c.V0 = c.T0 << 16;
    l25:
    c.V0 = c.A3 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
    // T0 takes this new overlap even when it is 16 or more, so the l22 check then tests that
    // value.
    c.T0 = c.A3;
    if(c.V0 == 0u) {
        goto l22;
    }
    c.V0 = c.S6 & 3u;
    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
    c.V0 = c.V0 << 1;
    c.A1 = 0x80090000u; // 2148073472
    c.A1 = c.A1 + 28478u;
    c.V1 = a.ReadU16(c.S4 + 6u);
    c.A2 = 0x80070000u; // 2147942400
    c.A2 = c.A2 + 10708u;
    c.V1 = c.A3 + c.V1;
    a.WriteU16(c.S4 + 6u, (ushort)c.V1);
    c.V1 = a.ReadU16(c.A1);
    c.A0 = a.ReadU32(c.A2);
    c.V1 = c.A3 + c.V1;
    c.A0 = c.A0 | 66u;
    goto l18;
    l22:
    c.V0 = c.T0 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.S3 & 65535u;
    if(c.V1 == 0u) {
        goto l6;
    }
    if(c.V1 == c.V0) {
        goto l6;
    }
    c.V0 = c.S2 & 1u;
    if(c.V0 == 0u) {
        goto l6;
    }
    c.V0 = c.T2 & 1u;
    c.A1 = c.S5 - c.S0;
    if(c.V0 == 0u) {
        goto l38;
    }
    c.V0 = c.S2 & 8u;
    c.S0 = c.A1;
    if(c.V0 == 0u) {
        goto l24;
    }
    c.V0 = c.A1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
    if(c.V0 != 0u) {
        goto l24;
    }
    c.S0 = 2u;
    l24:
    c.V0 = 1u;
    c.A1 = 0x80090000u; // 2148073472
    c.A1 = c.A1 + 28474u;
    c.V1 = a.ReadU16(c.S4 + 2u);
    c.A2 = 0x80070000u; // 2147942400
    c.A2 = c.A2 + 10708u;
    c.V1 = c.S0 + c.V1;
    a.WriteU16(c.S4 + 2u, (ushort)c.V1);
    c.V1 = a.ReadU16(c.A1);
    c.A0 = a.ReadU32(c.A2);
    c.V1 = c.S0 + c.V1;
    c.A0 = c.A0 | 72u;
    goto l18;
    l38:
    c.V0 = c.S2 & 8u;
    if(c.V0 == 0u) {
        goto l40;
    }
    c.V0 = c.S0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
    if(c.V0 != 0u) {
        goto l40;
    }
    c.S0 = 2u;
    l40:
    c.V0 = 1u;
    c.A1 = 0x80090000u; // 2148073472
    c.A1 = c.A1 + 28474u;
    c.V1 = a.ReadU16(c.S4 + 2u);
    c.A2 = 0x80070000u; // 2147942400
    c.A2 = c.A2 + 10708u;
    c.V1 = c.V1 - c.S0;
    a.WriteU16(c.S4 + 2u, (ushort)c.V1);
    c.V1 = a.ReadU16(c.A1);
    c.A0 = a.ReadU32(c.A2);
    c.V1 = c.V1 - c.S0;
    c.A0 = c.A0 | 68u;
    l18:
    a.WriteU16(c.A1, (ushort)c.V1);
    a.WriteU32(c.A2, c.A0);
    goto l7;
    l6:
    c.V0 = 0u;
    l7:
    c.RA = a.ReadU32(c.SP + 84u);
    c.S6 = a.ReadU32(c.SP + 80u);
    c.S5 = a.ReadU32(c.SP + 76u);
    c.S4 = a.ReadU32(c.SP + 72u);
    c.S3 = a.ReadU32(c.SP + 68u);
    c.S2 = a.ReadU32(c.SP + 64u);
    c.S1 = a.ReadU32(c.SP + 60u);
    c.S0 = a.ReadU32(c.SP + 56u);
    c.SP = c.SP + 88u;
}

#endregion // TE5_GetPlayerCollisionWith

#region TE5_ReplaceBreakableWithItemDrop

/// <summary>
/// Base symbol: TE5_ReplaceBreakableWithItemDrop
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m) {
    PSMemory  a = (PSMemory)m;

    // A0 is the entity. It is kept in S0 across TE5_PreventEntityFromRespawning, which runs first
    // in all cases.
    c.SP = c.SP + 4294967272u;
    a.WriteU32(c.SP + 16u, c.S0);
    a.WriteU32(c.SP + 20u, c.RA);
    c.S0 = c.A0;
    c.RA = 0x801C2D5Cu;
    TE5_PreventEntityFromRespawning(c, m);
    // If bit 2 of this byte is clear, the entity is passed to the routine at 0x801C16F0 and the
    // method returns. If it is set, the entity is converted in place.
    c.V0 = 0x80090000u; // 2148073472
    c.V0 = a.ReadU8(c.V0 + 29722u);
    c.V0 = c.V0 & 2u;
    if(c.V0 == 0u) {
        goto l0;
    }
    // The low 12 bits of +48 choose the form. Below 128, +38 becomes 3, +40 gets the first
    // address, +80 and +82 are cleared, and the index is kept. From 128 up, +38 becomes 10, +40
    // gets the second address, and 128 is subtracted. For example, 0x1085 masks to 133, giving +38
    // = 10 and +48 = 5.
    c.A0 = a.ReadU16(c.S0 + 48u);
    c.A0 = c.A0 & 4095u;
    c.V0 = c.A0;
    c.V1 = c.V0;
    c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
    if(c.V0 == 0u) {
        goto l1;
    }
    c.V0 = 3u;
    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
    c.V0 = 0x80190000u; // 2149318656
    c.V0 = c.V0 + 13204u;
    a.WriteU32(c.S0 + 40u, c.V0);
    a.WriteU16(c.S0 + 82u, (ushort)0);
    a.WriteU16(c.S0 + 80u, (ushort)0);
    goto l2;
    l0:
    c.A0 = c.S0;
    c.RA = 0x801C2D7Cu;
    Dispatcher.Call(c, m, 0x801C16F0u);
    goto l3;
    l1:
    c.V1 = c.A0 - 128u;
    c.V0 = 10u;
    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
    c.V0 = 0x80190000u; // 2149318656
    c.V0 = c.V0 + 15776u;
    a.WriteU32(c.S0 + 40u, c.V0);
    l2:
    c.V0 = 16u;
    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
    a.WriteU8(c.S0 + 109u, (byte)c.V0);
    a.WriteU16(c.S0 + 44u, (ushort)0);
    l3:
    c.RA = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}

#endregion // TE5_ReplaceBreakableWithItemDrop

}
