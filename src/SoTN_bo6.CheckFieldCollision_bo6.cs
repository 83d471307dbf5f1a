/*
 * Collision probing, overlap push-out, pickup setup, falling-pickup motion and pickup collection,
 * all working on entities in emulated memory through a register context. Most routines take the
 * current entity from the pointer word at 0x80070000-15432 and take their arguments in A0–A3. Each
 * routine that makes calls saves RA and the S registers it uses in a frame cut from SP, and
 * restores them before returning. The level query called through the pointer at 0x80040000-14404
 * fills a result buffer at SP+16. Flag bits are read from its first word and corrections from
 * halfwords further in.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static partial class SoTN_bo6
{
    /// <summary>
    /// Walks A1 probe points (count sign-extended to 16 bits) outward from the current entity's
    /// position. Each point is a halfword pair at A0. The first halfword shifts X: it is subtracted
    /// when the entity's +8 word is non-negative and added when it is negative. The second is added
    /// to Y, and both offsets accumulate from point to point. Example: X=100, Y=50, +8 positive and
    /// pairs (4,2),(4,2) probe (96,52) and then (92,54).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckFieldCollision_bo6(CpuContext c, IMemory m)
    {
        PSMemory __ad = (PSMemory)m;
        c.V0 = c.A1;
        c.A1 = 0x8007_0000;
        // A zero in the +8 word read next ends the routine before any probe.
        c.A1 = __ad.ReadU32(c.A1 - 15432);
        // The 88-byte frame holds the saved registers at +56..+80, with the query's result buffer
        // starting at SP+16.
        c.SP = c.SP - 88;
        __ad.WriteU32(c.SP + 80, c.RA);
        __ad.WriteU32(c.SP + 76, c.S5);
        __ad.WriteU32(c.SP + 72, c.S4);
        __ad.WriteU32(c.SP + 68, c.S3);
        __ad.WriteU32(c.SP + 64, c.S2);
        __ad.WriteU32(c.SP + 60, c.S1);
        __ad.WriteU32(c.SP + 56, c.S0);
        c.S3 = __ad.ReadU32(c.A1 + 8);
        c.S0 = c.A0;
        if (c.S3 == 0) { goto L_1801CC00; }
        // A count with bit 15 set reads as negative here and, like zero, skips the loop.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = __ad.ReadU16(c.A1 + 2);
        c.S4 = __ad.ReadU16(c.A1 + 6);
        c.S2 = 0;
        if ((int)c.V0 <= 0) { goto L_1801CC00; }
        c.S5 = c.V0;
    L_1801CAD0:
        Interrupts.Poll(c, m);
        if ((int)c.S3 >= 0) { goto L_1801CAF8; }
        c.V0 = __ad.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V0 = c.S1 + c.V0;
        goto L_1801CB0C;
    L_1801CAF8:
        c.V0 = __ad.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V0 = c.S1 - c.V0;
    L_1801CB0C:
        c.S1 = c.V0;
        // The query takes signed 16-bit X in A0, Y in A1, the buffer address in A2 and zero in A3.
        c.A0 = c.S1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A1 = __ad.ReadU16(c.S0);
        c.V0 = 0x8004_0000;
        c.V0 = __ad.ReadU32(c.V0 - 14404);
        c.A1 = c.S4 + c.A1;
        c.S4 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801ADF78;
        Dispatcher.Call(c, m, c.V0);
        // Bit 2 of the first result word marks a hit; without it the loop moves on to the next
        // point.
        c.V1 = __ad.ReadU32(c.SP + 16);
        c.V0 = c.V1 & 2;
        c.S0 = c.S0 + 2;
        if (c.V0 == 0) { goto L_1801CBD4; }
        // A hit that also has bit 0x8000 is ignored on the first point (S2 zero) and accepted only
        // from the second point on.
        c.V0 = c.V1 & 0x8000;
        if (c.V0 == 0) { goto L_1801CB88; }
        c.V0 = c.S2 << 16;
        if (c.V0 == 0) { goto L_1801CBD4; }
    L_1801CB88:
        if ((int)c.S3 >= 0) { goto L_1801CBA8; }
        c.V0 = 0x8007_0000;
        c.V0 = __ad.ReadU32(c.V0 - 15432);
        c.A0 = __ad.ReadU16(c.SP + 44);
        goto L_1801CBB4;
    L_1801CBA8:
        c.V0 = 0x8007_0000;
        c.V0 = __ad.ReadU32(c.V0 - 15432);
        c.A0 = __ad.ReadU16(c.SP + 36);
    L_1801CBB4:
        c.V1 = __ad.ReadU16(c.V0 + 2);
        c.V1 = c.V1 + c.A0;
        __ad.WriteU16(c.V0 + 2, (ushort)c.V1);
        goto L_1801CC00;
    L_1801CBD4:
        c.V0 = c.S2 + 1;
        c.S2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
        if (c.V0 != 0) { goto L_1801CAD0; }
    L_1801CC00:
        c.RA = __ad.ReadU32(c.SP + 80);
        c.S5 = __ad.ReadU32(c.SP + 76);
        c.S4 = __ad.ReadU32(c.SP + 72);
        c.S3 = __ad.ReadU32(c.SP + 68);
        c.S2 = __ad.ReadU32(c.SP + 64);
        c.S1 = __ad.ReadU32(c.SP + 60);
        c.S0 = __ad.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Tests the box of entity A0 against the position record at 0x80070000+13272 and, on overlap,
    /// pushes that record out along one axis. A1 and A2 are X and Y half-extents, and A3 holds
    /// enable flags 1, 2, 4, 8 and 16, used below. V0 returns 0 when nothing is pushed, 1 for a
    /// push in X, and 2 or 4 for pushes in Y when the low two bits of the word at 0x80070000+12076
    /// are zero (0 otherwise).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetPlayerCollisionWith_bo6(CpuContext c, IMemory m)
    {
        PSMemory __ad = (PSMemory)m;
        c.SP = c.SP - 88;
        __ad.WriteU32(c.SP + 76, c.S5);
        c.S5 = c.A1;
        __ad.WriteU32(c.SP + 68, c.S3);
        c.S3 = c.A2;
        __ad.WriteU32(c.SP + 64, c.S2);
        __ad.WriteU32(c.SP + 72, c.S4);
        c.S4 = 0x8007_0000;
        c.S4 = c.S4 + 13272;
        __ad.WriteU32(c.SP + 84, c.RA);
        __ad.WriteU32(c.SP + 80, c.S6);
        __ad.WriteU32(c.SP + 60, c.S1);
        __ad.WriteU32(c.SP + 56, c.S0);
        c.S0 = __ad.ReadU16(c.A0 + 2);
        c.T0 = __ad.ReadU16(c.A0 + 6);
        c.S6 = 0x8007_0000;
        c.S6 = __ad.ReadU32(c.S6 + 12076);
        // This is a range check by unsigned wrap: (X+32)&0xFFFF < 321 accepts X from -32 to 288,
        // and the Y test accepts -384 to 384. Outside these ranges the routine returns 0 without a
        // query.
        c.V0 = c.S0 + 32;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)((c.V0 < 321) ? 1 : 0);
        c.S2 = c.A3;
        if (c.V0 == 0) { goto L_1801CDAC; }
        c.V0 = c.T0 + 384;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = (uint)((c.V0 < 769) ? 1 : 0);
        if (c.V0 == 0) { goto L_1801CDAC; }
        c.V0 = 0;
        c.V0 = 0x8007_0000;
        // Offsets from entity to record: dY is the record's +6 minus the entity's Y, and dX is the
        // record's +2 minus the entity's X.
        c.V0 = __ad.ReadU16(c.V0 + 13278);
        c.V0 = c.V0 - c.T0;
        c.T0 = c.V0;
        c.V0 = 0x8007_0000;
        c.V0 = __ad.ReadU16(c.V0 + 13274);
        c.V1 = __ad.ReadU16(c.A0 + 20);
        c.A1 = c.V0 - c.S0;
        // A nonzero +20 halfword adds the +16 offset to dX instead of subtracting it; +18 is
        // always subtracted from dY.
        if (c.V1 == 0) { goto L_1801CD10; }
        c.V0 = __ad.ReadU16(c.A0 + 16);
        c.S0 = c.V0 + c.A1;
        goto L_1801CD1C;
    L_1801CD10:
        c.V0 = __ad.ReadU16(c.A0 + 16);
        c.S0 = c.A1 - c.V0;
    L_1801CD1C:
        c.V0 = __ad.ReadU16(c.A0 + 18);
        c.S1 = c.T0 - c.V0;
        c.V0 = 0x8004_0000;
        // This query fills the buffer at SP+16, and its halfwords at SP+36 and SP+40 are added to
        // the X and Y half-extents.
        c.V0 = __ad.ReadU32(c.V0 - 14232);
        c.A0 = c.SP + 16;
        c.RA = 0x801AE0F0;
        Dispatcher.Call(c, m, c.V0);
        // T2 records the side: bit 1 is set when dX>0 and bit 2 when dY>0, both taken as signed
        // 16-bit before the extents are added.
        c.V0 = c.S0 << 16;
        c.A0 = (uint)((0 < (int)c.V0) ? 1 : 0);
        c.T2 = c.A0;
        c.V0 = __ad.ReadU16(c.SP + 36);
        c.V1 = __ad.ReadU16(c.SP + 40);
        c.A1 = c.S5 + c.V0;
        c.V0 = c.S1 << 16;
        c.A2 = c.S3 + c.V1;
        if ((int)c.V0 <= 0) { goto L_1801CD88; }
        c.T2 = c.A0 | 2;
    L_1801CD88:
        c.T1 = c.S0 + c.A1;
        c.S0 = c.T1;
        c.A3 = c.S1 + c.A2;
        c.T0 = c.A3;
        c.S5 = c.A1 << 1;
        c.V0 = c.S0 & 0xFFFF;
        c.A0 = c.S5 & 0xFFFF;
        c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
        c.S3 = c.A2 << 1;
        if (c.V0 != 0) { goto L_1801CDAC; }
        c.V1 = c.T0 & 0xFFFF;
        c.V0 = c.S3 & 0xFFFF;
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 != 0) { goto L_1801CDAC; }
        c.V0 = 0;
        // An X overlap lying exactly on an edge (0, or 2H when 2H is below 0x8000) skips the Y
        // pushes and goes to the X case.
        c.V0 = c.T1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 == 0) { goto L_1801CE68; }
        if (c.V0 == c.A0) { goto L_1801CE68; }
        // The push that lowers +6 needs flag 4, is skipped when T2 is exactly 2, and needs the
        // record's +12 word to be non-negative and the Y overlap to be below 8. It subtracts the
        // overlap from +6 and from the halfword at 0x80090000+29838, and ORs 65 into the word at
        // 0x80070000+12064.
        c.V0 = c.S2 & 4;
        c.V1 = c.T2 & 0xFFFF;
        if (c.V0 == 0) { goto L_1801CE18; }
        c.V0 = 2;
        if (c.V1 == c.V0) { goto L_1801CE18; }
        c.V0 = c.S2 & 2;
        c.V0 = __ad.ReadU32(c.S4 + 12);
        if ((int)c.V0 < 0) { goto L_1801CE18; }
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
        if (c.V0 == 0) { goto L_1801CE18; }
        // The result is 4 when (S6 & 3) is zero and 0 otherwise; the push is applied either way.
        c.V0 = c.S6 & 3;
        c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
        c.V0 = c.V0 << 2;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 29838;
        c.V1 = __ad.ReadU16(c.S4 + 6);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 12064;
        c.V1 = c.V1 - c.A3;
        __ad.WriteU16(c.S4 + 6, (ushort)c.V1);
        c.V1 = __ad.ReadU16(c.A1);
        c.A0 = __ad.ReadU32(c.A2);
        c.V1 = c.V1 - c.A3;
        c.A0 = c.A0 | 65;
        goto L_1801CE64;
    L_1801CE18:
        c.V0 = c.S2 & 2;
        if (c.V0 == 0) { goto L_1801CE68; }
        c.V0 = c.T2 & 2;
        if (c.V0 == 0) { goto L_1801CE68; }
        c.V0 = __ad.ReadU32(c.S4 + 12);
        c.A3 = c.S3 - c.T0;
        if ((int)c.V0 <= 0) { goto L_1801CE54; }
        c.V0 = c.S2 & 16;
        if (c.V0 == 0) { goto L_1801CE68; }
    L_1801CE54:
        c.V0 = c.A3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 16) ? 1 : 0);
        // T0 takes the far-side overlap before the test, so when that overlap is 16 or more, the X
        // case sees it instead of the original.
        c.T0 = c.A3;
        if (c.V0 == 0) { goto L_1801CE68; }
        // This push returns 2 on the same low-bit condition. It adds the overlap to +6 and to the
        // halfword at 29838, and ORs in 66.
        c.V0 = c.S6 & 3;
        c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
        c.V0 = c.V0 << 1;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 29838;
        c.V1 = __ad.ReadU16(c.S4 + 6);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 12064;
        c.V1 = c.A3 + c.V1;
        __ad.WriteU16(c.S4 + 6, (ushort)c.V1);
        c.V1 = __ad.ReadU16(c.A1);
        c.A0 = __ad.ReadU32(c.A2);
        c.V1 = c.A3 + c.V1;
        c.A0 = c.A0 | 66;
    L_1801CE64:
        __ad.WriteU16(c.A1, (ushort)c.V1);
        __ad.WriteU32(c.A2, c.A0);
        goto L_1801CDA0;
    L_1801CE68:
        c.V0 = c.T0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        if (c.V1 == 0) { goto L_1801CDAC; }
        c.V0 = c.S3 & 0xFFFF;
        if (c.V1 == c.V0) { goto L_1801CDAC; }
        c.V0 = c.S2 & 1;
        if (c.V0 == 0) { goto L_1801CDAC; }
        c.V0 = c.T2 & 1;
        // With dX positive, the record's X at +2 is raised by 2H-S0; otherwise it is lowered by
        // S0. Flag 8 clamps a step of 3 or more to 2. Example: 2H=20, S0=15 and dX>0 give 5, which
        // flag 8 cuts to 2.
        c.A1 = c.S5 - c.S0;
        if (c.V0 == 0) { goto L_1801CEE4; }
        c.S0 = c.A1;
        c.V0 = c.S2 & 8;
        if (c.V0 == 0) { goto L_1801CECC; }
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
        if (c.V0 != 0) { goto L_1801CECC; }
        c.S0 = 2;
    L_1801CECC:
        c.V0 = 1;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 29834;
        c.V1 = __ad.ReadU16(c.S4 + 2);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 12064;
        c.V1 = c.S0 + c.V1;
        __ad.WriteU16(c.S4 + 2, (ushort)c.V1);
        c.V1 = __ad.ReadU16(c.A1);
        c.A0 = __ad.ReadU32(c.A2);
        // The halfword at 0x80090000+29834 moves by the same step, and 72 is ORed into the word at
        // 12064.
        c.V1 = c.S0 + c.V1;
        c.A0 = c.A0 | 72;
        goto L_1801CF60;
    L_1801CEE4:
        c.V0 = c.S2 & 8;
        if (c.V0 == 0) { goto L_1801CEFC; }
        c.V0 = c.S0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
        if (c.V0 != 0) { goto L_1801CEFC; }
        c.S0 = 2;
    L_1801CEFC:
        c.V0 = 1;
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 29834;
        c.V1 = __ad.ReadU16(c.S4 + 2);
        c.A2 = 0x8007_0000;
        c.A2 = c.A2 + 12064;
        c.V1 = c.V1 - c.S0;
        __ad.WriteU16(c.S4 + 2, (ushort)c.V1);
        c.V1 = __ad.ReadU16(c.A1);
        c.A0 = __ad.ReadU32(c.A2);
        // The lowering X push mirrors the raising one but ORs in 68 instead of 72.
        c.V1 = c.V1 - c.S0;
        c.A0 = c.A0 | 68;
    L_1801CF60:
        __ad.WriteU16(c.A1, (ushort)c.V1);
        __ad.WriteU32(c.A2, c.A0);
        goto L_1801CDA0;
    L_1801CDAC:
        c.V0 = 0;
    L_1801CDA0:
        c.RA = __ad.ReadU32(c.SP + 84);
        c.S6 = __ad.ReadU32(c.SP + 80);
        c.S5 = __ad.ReadU32(c.SP + 76);
        c.S4 = __ad.ReadU32(c.SP + 72);
        c.S3 = __ad.ReadU32(c.SP + 68);
        c.S2 = __ad.ReadU32(c.SP + 64);
        c.S1 = __ad.ReadU32(c.SP + 60);
        c.S0 = __ad.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }

    /// <summary>
    /// Passes entity A0 to PreventEntityFromRespawning_bo6. Then, unless bit 2 of the byte at
    /// 0x80090000+31086 is set, it destroys the entity; otherwise it reuses the entity as a drop
    /// selected by +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReplaceBreakableWithItemDrop_bo6(CpuContext c, IMemory m)
    {
        PSMemory __ad = (PSMemory)m;
        c.SP = c.SP - 24;
        __ad.WriteU32(c.SP + 16, c.S0);
        __ad.WriteU32(c.SP + 20, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801AE378;
        PreventEntityFromRespawning_bo6(c, m);
        c.V0 = 0x8009_0000;
        c.V0 = __ad.ReadU8(c.V0 + 31086);
        c.V0 = c.V0 & 2;
        if (c.V0 != 0) { goto L_1801A310; }
        c.A0 = c.S0;
        c.RA = 0x801AE398;
        DestroyEntity_bo6(c, m);
        goto L_1801A370;
    L_1801A310:
        c.V0 = __ad.ReadU16(c.S0 + 48);
        c.A0 = c.V0 & 0xFFF;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = (uint)((c.V1 < 128) ? 1 : 0);
        __ad.WriteU16(c.S0 + 48, (ushort)c.V1);
        if (c.V0 == 0) { goto L_1801A34C; }
        c.V0 = 3;
        __ad.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 0x801B_0000;
        c.V0 = c.V0 - 5748;
        __ad.WriteU32(c.S0 + 40, c.V0);
        __ad.WriteU16(c.S0 + 82, 0);
        __ad.WriteU16(c.S0 + 80, 0);
        goto L_1801A360;
    L_1801A34C:
        c.V1 = c.A0 - 128;
        c.V0 = 10;
        __ad.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 0x801B_0000;
        c.V0 = c.V0 - 3168;
        __ad.WriteU32(c.S0 + 40, c.V0);
    L_1801A360:
        c.V0 = 16;
        __ad.WriteU16(c.S0 + 48, (ushort)c.V1);
        __ad.WriteU8(c.S0 + 109, (byte)c.V0);
        __ad.WriteU16(c.S0 + 44, 0);
    L_1801A370:
        c.RA = __ad.ReadU32(c.SP + 20);
        c.S0 = __ad.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// While the current entity's +12 word is non-negative, adds the signed halfword step at +136
    /// to the accumulator at +132 and copies the sum to +8. The step is negated when the sum lands
    /// exactly on 0x10000 or 0xFFFF0000. Example: step 0x800 from 0 reaches 0x10000 after 32 calls
    /// and turns back. Afterwards +12 grows by 8192 per call while it is below 16384, so from 0 it
    /// goes to 8192, then 16384, and stays there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall_bo6(CpuContext c, IMemory m)
    {
        PSMemory __ad = (PSMemory)m;
        c.A0 = 0x8007_0000;
        c.A0 = __ad.ReadU32(c.A0 - 15432);
        c.V0 = __ad.ReadU32(c.A0 + 12);
        if ((int)c.V0 < 0) { goto L_1801A5D8; }
        c.V0 = (uint)(short)__ad.ReadU16(c.A0 + 136);
        c.V1 = __ad.ReadU32(c.A0 + 132);
        c.V1 = c.V0 + c.V1;
        c.V0 = 0x1_0000;
        __ad.WriteU32(c.A0 + 132, c.V1);
        __ad.WriteU32(c.A0 + 8, c.V1);
        if (c.V1 == c.V0) { goto L_1801A5C0; }
        c.V0 = 0xFFFF_0000;
        if (c.V1 != c.V0) { goto L_1801A5CC; }
    L_1801A5C0:
        c.V0 = __ad.ReadU16(c.A0 + 136);
        c.V0 = 0 - c.V0;
        __ad.WriteU16(c.A0 + 136, (ushort)c.V0);
    L_1801A5CC:
        c.A0 = 0x8007_0000;
        c.A0 = __ad.ReadU32(c.A0 - 15432);
    L_1801A5D8:
        c.V1 = __ad.ReadU32(c.A0 + 12);
        c.V0 = (uint)(((int)c.V1 < 16384) ? 1 : 0);
        // At 16384 or more, V0 receives the would-be value but +12 is left unchanged.
        if (c.V0 == 0) { c.V0 = c.V1 + 8192; return; }
        c.V0 = c.V1 + 8192;
        __ad.WriteU32(c.A0 + 12, c.V0);
    }

    /// <summary>
    /// Probes the level below and above the current entity with the same query
    /// CheckFieldCollision_bo6 uses, and chooses between falling and landing. The low 16 bits of A0
    /// select between the two modes below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PrizeDropFall2_bo6(CpuContext c, IMemory m)
    {
        PSMemory __ad = (PSMemory)m;
        c.V1 = 0x8007_0000;
        c.V1 = __ad.ReadU32(c.V1 - 15432);
        c.SP = c.SP - 64;
        __ad.WriteU32(c.SP + 60, c.RA);
        __ad.WriteU32(c.SP + 56, c.S0);
        c.V0 = __ad.ReadU32(c.V1 + 8);
        c.S0 = c.A0;
        // Only when +8 is negative is a probe made at Y-7; a hit on bit 1 or bit 4 clears +12.
        if ((int)c.V0 >= 0) { goto L_1801A6D4; }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)__ad.ReadU16(c.V1 + 2);
        c.A1 = (uint)(short)__ad.ReadU16(c.V1 + 6);
        c.V0 = 0x8004_0000;
        c.V0 = __ad.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 - 7;
        c.RA = 0x801AE4E8;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = __ad.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        c.A2 = c.SP + 16;
        if (c.V0 == 0) { goto L_1801A6EC; }
        c.V0 = 0x8007_0000;
        c.V0 = __ad.ReadU32(c.V0 - 15432);
        __ad.WriteU32(c.V0 + 12, 0);
    L_1801A6D4:
        c.A2 = c.SP + 16;
    L_1801A6EC:
        c.V0 = 0x8007_0000;
        c.V0 = __ad.ReadU32(c.V0 - 15432);
        c.A3 = 0;
        c.A0 = (uint)(short)__ad.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)__ad.ReadU16(c.V0 + 6);
        c.V0 = 0x8004_0000;
        c.V0 = __ad.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 7;
        c.RA = 0x801AE538;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S0 & 0xFFFF;
        // With A0's low half zero, a clear probe calls the routine at 0x801AD320 and then
        // PrizeDropFall_bo6, and a hit does nothing.
        if (c.V0 == 0) { goto L_1801A870; }
        c.V0 = __ad.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        // Otherwise, a clear probe calls 0x801AD320 and then FallEntity_bo6. A hit zeroes +8 and
        // +12, then adds 8192 to the +4 word when bit 4 is set, or else adds the buffer halfword
        // at offset 24 (SP+40) to Y at +6.
        if (c.V0 != 0) { goto L_1801A768; }
        c.RA = 0x801AE560;
        Dispatcher.Call(c, m, 0x801AD320);
        c.RA = 0x801AE568;
        FallEntity_bo6(c, m);
        goto L_1801A87C;
    L_1801A768:
        c.A0 = 0x8007_0000;
        c.A0 = __ad.ReadU32(c.A0 - 15432);
        __ad.WriteU32(c.A0 + 8, 0);
        __ad.WriteU32(c.A0 + 12, 0);
        c.V0 = __ad.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 4;
        if (c.V0 == 0) { goto L_1801A854; }
        c.V0 = __ad.ReadU32(c.A0 + 4);
        c.V0 = c.V0 + 8192;
        __ad.WriteU32(c.A0 + 4, c.V0);
        goto L_1801A87C;
    L_1801A854:
        c.V0 = __ad.ReadU16(c.A0 + 6);
        c.V1 = __ad.ReadU16(c.SP + 40);
        c.V0 = c.V0 + c.V1;
        __ad.WriteU16(c.A0 + 6, (ushort)c.V0);
        goto L_1801A87C;
    L_1801A870:
        c.V0 = __ad.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0) { goto L_1801A87C; }
        c.RA = 0x801AE5E0;
        Dispatcher.Call(c, m, 0x801AD320);
        c.RA = 0x801AE5E8;
        PrizeDropFall_bo6(c, m);
    L_1801A87C:
        c.RA = __ad.ReadU32(c.SP + 60);
        c.S0 = __ad.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// Calls the pointer at 0x80040000-14372 with 1658, then adds the signed byte at
    /// 0x80180000+3864+index (index = A0's low 16 bits) to the counter at 0x80090000+31656. It
    /// clamps the counter to the word stored right after it and finally destroys the current
    /// entity. Example: counter 48, limit 50 and table byte 5 give 53, which is stored as 50.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeart_bo6(CpuContext c, IMemory m)
    {
        PSMemory __ad = (PSMemory)m;
        c.SP = c.SP - 24;
        __ad.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x8004_0000;
        c.V0 = __ad.ReadU32(c.V0 - 14372);
        __ad.WriteU32(c.SP + 20, c.RA);
        c.A0 = 1658;
        c.RA = 0x801AE61C;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0x8009_0000;
        c.A1 = c.A1 + 31656;
        c.S0 = c.S0 & 0xFFFF;
        c.At = 0x8018_0000;
        c.At = c.At + c.S0;
        c.V0 = (uint)(sbyte)__ad.ReadU8(c.At + 3864);
        c.V1 = __ad.ReadU32(c.A1);
        c.A0 = 0x8009_0000;
        c.A0 = __ad.ReadU32(c.A0 + 31660);
        c.V0 = c.V0 + c.V1;
        __ad.WriteU32(c.A1, c.V0);
        // The clamp is a signed, upper-only compare.
        c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
        if (c.V0 == 0) { goto L_1801A9F0; }
        __ad.WriteU32(c.A1, c.A0);
    L_1801A9F0:
        c.A0 = 0x8007_0000;
        c.A0 = __ad.ReadU32(c.A0 - 15432);
        c.RA = 0x801AE668;
        DestroyEntity_bo6(c, m);
        c.RA = __ad.ReadU32(c.SP + 20);
        c.S0 = __ad.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Same pattern with 1705 passed to the call. The index (A0-2)&amp;0xFFFF, scaled by 4, selects
    /// words in the tables at 0x80180000+3720 (amount added) and +3680 (passed to
    /// BottomCornerText_bo6). Example: A0=3 reads the second entry of each.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_bo6(CpuContext c, IMemory m)
    {
        PSMemory __ad = (PSMemory)m;
        c.SP = c.SP - 32;
        __ad.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x8004_0000;
        c.V0 = __ad.ReadU32(c.V0 - 14372);
        c.A0 = 1705;
        __ad.WriteU32(c.SP + 24, c.RA);
        __ad.WriteU32(c.SP + 20, c.S1);
        c.RA = 0x801AE6A0;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = c.S0 - 2;
        // 983040 | 16959 builds 999999, the upper limit for the counter at 0x80090000+31728.
        c.A1 = 983040;
        c.A0 = 0x8009_0000;
        c.A0 = c.A0 + 31728;
        c.S0 = c.S0 & 0xFFFF;
        c.S1 = c.S0 << 2;
        c.V0 = __ad.ReadU32(c.A0);
        c.At = 0x8018_0000;
        c.At = c.At + c.S1;
        c.V1 = __ad.ReadU32(c.At + 3720);
        c.A1 = c.A1 | 16959;
        c.V0 = c.V0 + c.V1;
        __ad.WriteU32(c.A0, c.V0);
        c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
        if (c.V0 == 0) { goto L_1801AB44; }
        __ad.WriteU32(c.A0, c.A1);
    L_1801AB44:
        c.S0 = 0x8009_0000;
        c.S0 = c.S0 + 29712;
        c.V0 = __ad.ReadU32(c.S0);
        if (c.V0 == 0) { goto L_1801AB84; }
        c.A0 = 0x8009_0000;
        c.A0 = __ad.ReadU32(c.A0 + 29716);
        c.V0 = 0x8004_0000;
        c.V0 = __ad.ReadU32(c.V0 - 14412);
        c.RA = 0x801AE718;
        Dispatcher.Call(c, m, c.V0);
        __ad.WriteU32(c.S0, 0);
    L_1801AB84:
        c.At = 0x8018_0000;
        c.At = c.At + c.S1;
        c.A0 = __ad.ReadU32(c.At + 3680);
        // BottomCornerText_bo6 receives the table word in A0 and 1 in A1.
        c.A1 = 1;
        c.RA = 0x801AE730;
        BottomCornerText_bo6(c, m);
        // The entity destroyed is the one in the global current-entity pointer, not A0.
        c.A0 = 0x8007_0000;
        c.A0 = __ad.ReadU32(c.A0 - 15432);
        c.RA = 0x801AE740;
        DestroyEntity_bo6(c, m);
        c.RA = __ad.ReadU32(c.SP + 24);
        c.S1 = __ad.ReadU32(c.SP + 20);
        c.S0 = __ad.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
