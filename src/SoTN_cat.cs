/*
 * Three entity update routines work on a register-set object (CpuContext) and memory (IMemory cast
 * to PSMemory), taking arguments in A0 to A2 and results in V0 and keeping S registers across
 * calls by saving them in a stack frame. Each reads a parameter halfword at entity offset 0x30 and
 * a step halfword at 0x2C. When the step is zero it calls InitializeEntity_cat and fills entity
 * fields from tables indexed by the parameter. On later calls the halfword at 0x44 gates further
 * work. The block routine copies a 20-byte record and animates, the camera routine writes four
 * words at 0x800730C0 from a per-parameter table, and the breakable routine spawns follow-up
 * entities or hands off to an item drop.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// The entity pointer arrives in A0 and is kept in S1, and S0 points at the record for this
    /// entity's parameter, so both S registers are saved first and must survive the calls below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CAT_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Reserves a 0x20-byte frame; RA, S1 and S0 go to offsets 0x18, 0x14 and 0x10 and are
        // reloaded from the same slots before return.
        c.SP -= 0x20;
        ps.WriteU32(c.SP + 0x00000014U, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x00000018U, c.RA);
        ps.WriteU32(c.SP + 0x00000010U, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 0x00000030U);
        c.A0 = ps.ReadU16(c.S1 + 0x0000002CU);
        // The record address is 0x80181344 + param*20, built as ((param<<2)+param)<<2; for param 3
        // that is 60 bytes, giving 0x80181380.
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000U;
        c.V1 += 0x00001344U;
        c.S0 = c.V0 + c.V1;
        // A nonzero step skips setup and goes straight to animation, so the record copy runs only
        // while the step is zero.
        if ((int)c.A0 != 0x00000000) goto SoTN_801DD468;
        c.A0 = 0x80180000U;
        c.A0 += 0x00001170U;
        c.RA = 0x801B6E44;
        InitializeEntity_cat(c, m);
        // Halfwords at record offsets 0, 2, 4 and 6 go to entity offsets 0x54, 0x24, 0x5A and
        // 0x16, then bytes at 8 and 0xA go to 0x19 and 0x18.
        c.V0 = ps.ReadU16(c.S0 + 0x00000000U);
        ps.WriteU16(c.S1 + 0x00000054U, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 0x00000002U);
        ps.WriteU16(c.S1 + 0x00000024U, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 0x00000004U);
        ps.WriteU16(c.S1 + 0x0000005AU, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 0x00000006U);
        ps.WriteU16(c.S1 + 0x00000016U, (ushort)c.V0);
        c.V0 = ps.ReadU8(c.S0 + 0x00000008U);
        ps.WriteU8(c.S1 + 0x00000019U, (byte)c.V0);
        c.V0 = ps.ReadU8(c.S0 + 0x0000000AU);
        ps.WriteU8(c.S1 + 0x00000018U, (byte)c.V0);
        // A zero word at record offset 0xC leaves entity offset 0x34 as InitializeEntity_cat set
        // it.
        c.V0 = ps.ReadU32(c.S0 + 0x0000000CU);
        if (c.V0 == 0x00000000) goto SoTN_801DD468;
        ps.WriteU32(c.S1 + 0x00000034U, c.V0);
        SoTN_801DD468:
        c.A0 = ps.ReadU32(c.S0 + 0x00000010U);
        c.A1 = c.S1;
        c.RA = 0x801B6EAC;
        AnimateEntity_cat(c, m);
        c.RA = ps.ReadU32(c.SP + 0x00000018U);
        c.S1 = ps.ReadU32(c.SP + 0x00000014U);
        c.S0 = ps.ReadU32(c.SP + 0x00000010U);
        c.SP += 0x20;
        return;
    }

    /// <summary>
    /// The entity is held in S0 and its parameter in S1; the byte at entity offset 0x6D is cleared
    /// on every call, before the step check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CAT_EntityLockCamera(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 0x20;
        ps.WriteU32(c.SP + 0x00000010U, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x00000018U, c.RA);
        ps.WriteU32(c.SP + 0x00000014U, c.S1);
        c.S1 = ps.ReadU16(c.S0 + 0x00000030U);
        c.V0 = ps.ReadU16(c.S0 + 0x0000002CU);
        ps.WriteU8(c.S0 + 0x0000006DU, (byte)0x00000000);
        // Step zero branches to setup. Otherwise the parameter picks the path: 4 and 5 skip the
        // table write while the word at 0x800730C0 is nonzero, 6 waits for bit 0x10 of the
        // halfword at 0x80097490, and all other values go to the table write.
        if ((int)c.V0 == 0x00000000) goto SoTN_80100004;
        c.V1 = c.S1 & 0x0000FFFFU;
        c.V0 = (int)c.V1 < 0x00000004 ? 1U : 0U;
        if (c.V0 != 0x00000000) goto SoTN_801001FC;
        c.V0 = (int)c.V1 < 0x00000006 ? 1U : 0U;
        if (c.V0 != 0x00000000) goto SoTN_80100220;
        c.V0 = 0x00000006U;
        if ((int)c.V1 == (int)c.V0) goto SoTN_80100278;
        goto SoTN_801001FC;
        SoTN_80100220:
        c.V0 = 0x80070000U;
        c.V0 = ps.ReadU32(c.V0 + 0x000030C0U);
        if (c.V0 != 0x00000000) goto SoTN_801002C0;
        goto SoTN_801001FC;
        SoTN_80100278:
        c.V0 = 0x80090000U;
        c.V0 = ps.ReadU16(c.V0 + 0x00007490U);
        c.V0 = c.V0 & 0x00000010U;
        if (c.V0 == 0x00000000) goto SoTN_801001FC;
        c.V0 = 0x00000500U;
        c.At = 0x80070000U;
        // The step is incremented here but this path only tests it against zero, so every call
        // with parameter 6 and the bit set repeats these writes of 0 and 0x500.
        ps.WriteU32(c.At + 0x000030C0U, 0x00000000U);
        c.At = 0x80070000U;
        ps.WriteU32(c.At + 0x000030C8U, c.V0);
        c.V0 = ps.ReadU16(c.S0 + 0x0000002CU);
        c.V0 = c.V0 + 0x00000001U;
        ps.WriteU16(c.S0 + 0x0000002CU, (ushort)c.V0);
        goto SoTN_801002C0;
        SoTN_801001FC:
        c.V0 = ps.ReadU16(c.S0 + 0x00000044U);
        if (c.V0 == 0x00000000) goto SoTN_801002C0;
        c.RA = 0x801B6F84;
        GetSideToPlayer_cat(c, m);
        // The setup flag at 0x7C picks which bit of GetSideToPlayer_cat's result counts: bit 0
        // when the flag is zero, bit 1 otherwise; either becomes a row offset of 0 or 4 halfwords.
        c.V1 = ps.ReadU16(c.S0 + 0x0000007CU);
        if ((int)c.V1 != 0x00000000) goto SoTN_80100290;
        c.V0 = c.V0 & 0x00000001U;
        c.V1 = c.V0 << 2;
        goto SoTN_80100294;
        SoTN_80100290:
        c.V0 = c.V0 & 0x00000002U;
        c.V1 = c.V0 << 1;
        SoTN_80100294:
        c.V0 = (uint)((int)c.S1 << 3);
        c.S1 = c.V1 + c.V0;
        c.V0 = c.S1 & 0x0000FFFFU;
        c.V0 = (uint)((int)c.V0 << 1);
        c.V1 = 0x80180000U;
        c.V1 += 0x00001368U;
        c.V0 = c.V0 + c.V1;
        c.V1 = ps.ReadU16(c.V0 + 0x00000000U);
        c.V0 = c.V0 + 0x00000002U;
        c.At = 0x80070000U;
        // The four halfwords are zero-extended and stored as words at 0x800730C0, 0x800730C4,
        // 0x800730C8 and 0x800730CC.
        ps.WriteU32(c.At + 0x000030C0U, c.V1);
        c.V1 = ps.ReadU16(c.V0 + 0x00000000U);
        c.V0 = c.V0 + 0x00000002U;
        c.At = 0x80070000U;
        ps.WriteU32(c.At + 0x000030C4U, c.V1);
        c.V1 = ps.ReadU16(c.V0 + 0x00000000U);
        c.At = 0x80070000U;
        ps.WriteU32(c.At + 0x000030C8U, c.V1);
        c.V0 = ps.ReadU16(c.V0 + 0x00000002U);
        c.At = 0x80070000U;
        ps.WriteU32(c.At + 0x000030CCU, c.V0);
        goto SoTN_801002C0;
        SoTN_80100004:
        c.A0 = 0x80180000U;
        c.A0 += 0x00001164U;
        c.RA = 0x801B7014;
        InitializeEntity_cat(c, m);
        c.V1 = c.S1 & 0x0000FFFFU;
        c.At = 0x80180000U;
        c.At += c.V1;
        c.V0 = ps.ReadU8(c.At + 0x00001360U);
        ps.WriteU16(c.S0 + 0x0000007CU, (ushort)c.V0);
        // A nonzero flag puts 0x10 in byte 0x47 and the byte from 0x80181358 + param in byte 0x46;
        // a zero flag swaps the two.
        if ((int)c.V0 == 0x00000000) goto SoTN_80100114;
        c.At = 0x80180000U;
        c.At += c.V1;
        c.V1 = ps.ReadU8(c.At + 0x00001358U);
        c.V0 = 0x00000010U;
        ps.WriteU8(c.S0 + 0x00000047U, (byte)c.V0);
        ps.WriteU8(c.S0 + 0x00000046U, (byte)c.V1);
        goto SoTN_801002C0;
        SoTN_80100114:
        c.V0 = 0x00000010U;
        ps.WriteU8(c.S0 + 0x00000046U, (byte)c.V0);
        c.At = 0x80180000U;
        c.At += c.V1;
        c.V0 = ps.ReadU8(c.At + 0x00001358U);
        ps.WriteU8(c.S0 + 0x00000047U, (byte)c.V0);
        SoTN_801002C0:
        c.RA = ps.ReadU32(c.SP + 0x00000018U);
        c.S1 = ps.ReadU32(c.SP + 0x00000014U);
        c.S0 = ps.ReadU32(c.SP + 0x00000010U);
        c.SP += 0x20;
        return;
    }

    /// <summary>
    /// The entity is held in S1, and S0 gets the top four bits of the parameter (param &gt;&gt; 12,
    /// 0 to 15), which index every table below; S2 and S3 are also saved because they are used
    /// after calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CAT_EntityBreakable(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 0x28;
        ps.WriteU32(c.SP + 0x00000014U, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x00000020U, c.RA);
        ps.WriteU32(c.SP + 0x0000001CU, c.S3);
        ps.WriteU32(c.SP + 0x00000018U, c.S2);
        ps.WriteU32(c.SP + 0x00000010U, c.S0);
        c.V0 = ps.ReadU16(c.S1 + 0x00000030U);
        c.V1 = ps.ReadU16(c.S1 + 0x0000002CU);
        c.S0 = (uint)((int)c.V0 >> 12);
        if ((int)c.V1 != 0x00000000) goto SoTN_80100A30;
        c.A0 = 0x80180000U;
        c.A0 += 0x0000111CU;
        c.RA = 0x801B70C0;
        InitializeEntity_cat(c, m);
        c.A0 = c.S0 & 0x0000FFFFU;
        c.V0 = 0x80090000U;
        // Setup sets entity offset 0x24 to the halfword at 0x80097408 minus 0x14, replaced by the
        // halfword at 0x801814C8 + index*2 when that entry is nonzero.
        c.V0 = ps.ReadU16(c.V0 + 0x00007408U);
        c.A1 = (uint)((int)c.A0 << 1);
        c.V0 = c.V0 - 0x00000014U;
        ps.WriteU16(c.S1 + 0x00000024U, (ushort)c.V0);
        c.V0 = 0x80180000U;
        c.V0 += 0x000014C8U;
        c.V1 = c.A1 + c.V0;
        c.V0 = ps.ReadU16(c.V1 + 0x00000000U);
        if ((int)c.V0 == 0x00000000) goto SoTN_80100A14;
        c.V0 = ps.ReadU16(c.V1 + 0x00000000U);
        ps.WriteU16(c.S1 + 0x00000024U, (ushort)c.V0);
        SoTN_80100A14:
        c.At = 0x80180000U;
        c.At += c.A0;
        c.V0 = ps.ReadU8(c.At + 0x000014BCU);
        ps.WriteU8(c.S1 + 0x00000018U, (byte)c.V0);
        c.At = 0x80180000U;
        c.At += c.A0;
        c.V0 = ps.ReadU8(c.At + 0x00001464U);
        ps.WriteU8(c.S1 + 0x00000047U, (byte)c.V0);
        c.At = 0x80180000U;
        c.At += c.A1;
        c.V0 = ps.ReadU16(c.At + 0x00001490U);
        ps.WriteU16(c.S1 + 0x00000054U, (ushort)c.V0);
        c.At = 0x80180000U;
        c.At += c.A1;
        c.V0 = ps.ReadU16(c.At + 0x000014A8U);
        ps.WriteU16(c.S1 + 0x0000005AU, (ushort)c.V0);
        c.At = 0x80180000U;
        c.At += c.A1;
        c.V0 = ps.ReadU16(c.At + 0x0000147CU);
        ps.WriteU16(c.S1 + 0x00000016U, (ushort)c.V0);
        c.At = 0x80180000U;
        c.At += c.A1;
        c.V0 = ps.ReadU16(c.At + 0x000014E0U);
        ps.WriteU16(c.S1 + 0x00000012U, (ushort)c.V0);
        SoTN_80100A30:
        c.S2 = c.S0 & 0x0000FFFFU;
        c.V0 = c.S2 << 2;
        c.At = 0x80180000U;
        c.At += c.V0;
        c.A0 = ps.ReadU32(c.At + 0x0000143CU);
        c.A1 = c.S1;
        c.RA = 0x801B7194;
        AnimateEntity_cat(c, m);
        c.V0 = ps.ReadU16(c.S1 + 0x00000044U);
        // When halfword 0x44 is nonzero, an entity is allocated between S3 (0x8007D858) and
        // S3+0x1780. If that succeeds, it is built from the current entity with A0 = 2 and given
        // the byte at 0x80181470 + index as its parameter.
        if (c.V0 == 0x00000000) goto SoTN_80100D04;
        c.S3 = 0x80080000U;
        c.S3 = c.S3 - 0x000027A8U;
        c.A0 = c.S3;
        c.A1 = c.S3 + 0x00001780U;
        c.RA = 0x801B71B8;
        AllocEntity_cat(c, m);
        c.S0 = c.V0;
        c.A0 = 0x00000002U;
        if (c.S0 == 0x00000000) goto SoTN_80100B30;
        c.A1 = c.S0;
        c.RA = 0x801B71CC;
        CreateEntityFromCurrentEntity_cat(c, m);
        c.At = 0x80180000U;
        c.At += c.S2;
        c.V0 = ps.ReadU8(c.At + 0x00001470U);
        ps.WriteU16(c.S0 + 0x00000030U, (ushort)c.V0);
        SoTN_80100B30:
        c.V0 = 0x00000008U;
        // Indices 7, 8 and 9 take the spawning paths below; any other index calls the same pointer
        // with 0x61A and passes the entity to ReplaceBreakableWithItemDrop_cat.
        if ((int)c.S2 == (int)c.V0) goto SoTN_80100BC8;
        c.V0 = (int)c.S2 < 0x00000009 ? 1U : 0U;
        if (c.V0 == 0x00000000) goto SoTN_80100B74;
        c.V0 = 0x00000007U;
        if ((int)c.S2 == (int)c.V0) goto SoTN_80100B94;
        goto SoTN_80100C34;
        SoTN_80100B74:
        c.V0 = 0x00000009U;
        if ((int)c.S2 != (int)c.V0) goto SoTN_80100C34;
        // Each spawning path calls the function whose address is the word at 0x8003C7DC with A0 =
        // 0x61D and allocates between S3-0x2F00 and S3-0x1780. If that yields an entity, it calls
        // 0x801BDD90 with A0 = 0xC, the current entity and the new one.
        c.V0 = 0x80040000U;
        c.V0 = ps.ReadU32(c.V0 - 0x00003824U);
        c.A0 = 0x0000061DU;
        c.RA = 0x801B7224;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S3 - 0x00002F00U;
        c.A1 = c.S3 - 0x00001780U;
        c.RA = 0x801B7230;
        AllocEntity_cat(c, m);
        c.S0 = c.V0;
        c.A0 = 0x0000000CU;
        if (c.S0 == 0x00000000) goto SoTN_80100BE4;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801B7248;
        Dispatcher.Call(c, m, 0x801BDD90U);
        // Indices 9 and 7 run identical code and give the new entity the low nine bits of this
        // entity's parameter; a failed allocation skips this write.
        c.V0 = ps.ReadU16(c.S1 + 0x00000030U);
        c.V0 = c.V0 & 0x000001FFU;
        goto SoTN_80100BD4;
        SoTN_80100B94:
        c.V0 = 0x80040000U;
        c.V0 = ps.ReadU32(c.V0 - 0x00003824U);
        c.A0 = 0x0000061DU;
        c.RA = 0x801B7268;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S3 - 0x00002F00U;
        c.A1 = c.S3 - 0x00001780U;
        c.RA = 0x801B7274;
        AllocEntity_cat(c, m);
        c.S0 = c.V0;
        c.A0 = 0x0000000CU;
        if (c.S0 == 0x00000000) goto SoTN_80100BE4;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801B728C;
        Dispatcher.Call(c, m, 0x801BDD90U);
        c.V0 = ps.ReadU16(c.S1 + 0x00000030U);
        c.V0 = c.V0 & 0x000001FFU;
        goto SoTN_80100BD4;
        SoTN_80100BC8:
        c.V0 = 0x80040000U;
        c.V0 = ps.ReadU32(c.V0 - 0x00003824U);
        c.A0 = 0x0000061DU;
        c.RA = 0x801B72AC;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S3 - 0x00002F00U;
        c.A1 = c.S3 - 0x00001780U;
        c.RA = 0x801B72B8;
        AllocEntity_cat(c, m);
        c.S0 = c.V0;
        c.A0 = 0x0000000CU;
        if (c.S0 == 0x00000000) goto SoTN_80100BE4;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801B72D0;
        Dispatcher.Call(c, m, 0x801BDD90U);
        // Index 8 gives the new entity the parameter 3 instead.
        c.V0 = 0x00000003U;
        SoTN_80100BD4:
        ps.WriteU16(c.S0 + 0x00000030U, (ushort)c.V0);
        SoTN_80100BE4:
        c.A0 = c.S1;
        c.RA = 0x801B72E0;
        PreventEntityFromRespawning_cat(c, m);
        c.A0 = c.S1;
        c.RA = 0x801B72E8;
        DestroyEntity_cat(c, m);
        goto SoTN_80100D04;
        SoTN_80100C34:
        c.V0 = 0x80040000U;
        c.V0 = ps.ReadU32(c.V0 - 0x00003824U);
        c.A0 = 0x0000061AU;
        c.RA = 0x801B7304;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801B730C;
        ReplaceBreakableWithItemDrop_cat(c, m);
        SoTN_80100D04:
        c.RA = ps.ReadU32(c.SP + 0x00000020U);
        c.S3 = ps.ReadU32(c.SP + 0x0000001CU);
        c.S2 = ps.ReadU32(c.SP + 0x00000018U);
        c.S1 = ps.ReadU32(c.SP + 0x00000014U);
        c.S0 = ps.ReadU32(c.SP + 0x00000010U);
        c.SP += 0x28;
        return;
    }
}
