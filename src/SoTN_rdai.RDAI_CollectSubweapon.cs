/*
 * Four routines that act on the emulated CPU context and game memory as MIPS code would. Each one
 * opens a 24-byte stack frame, saves RA there and restores it before returning. Each one works on
 * the entity whose pointer is stored at 0x8006C3B8, and all but the last first call through the
 * function pointer stored at 0x8003C7DC. Every path ends in DestroyEntity_rdai except the one in
 * RDAI_CollectSubweapon where the looked-up halfword is nonzero; that path sets up the entity's
 * position and velocity instead.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rdai
{
    // 0x801B9230 - RDAI_CollectSubweapon
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_CollectSubweapon(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any other IMemory implementation.
        var memory = (PSMemory)m;
        c.SP -= 24u;
        // S0 is saved at SP+16 and RA at SP+20, and both are restored when the frame closes.
        memory.WriteU32(c.SP + 16U, c.S0);
        // The argument is kept in S0 because the dispatched call below may overwrite A0.
        c.S0 = c.A0;
        c.V0 = 0x8004_0000U;
        c.V0 = memory.ReadU32(c.V0 - 0x3824U);
        memory.WriteU32(c.SP + 20U, c.RA);
        c.A0 = 0x067CU;
        c.RA = 0x801B_9250U;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 0x8009_0000U;
        c.V1 += 0x7BFCU;
        // The low 16 bits of the argument, doubled, index the halfword table at 0x801814CC:
        // argument 3 gives offset 6, so the read is from 0x801814D2.
        c.S0 &= 0xFFFFU;
        c.S0 <<= 1;
        // The old halfword at 0x80097BFC is read before the 32-bit write below replaces it with
        // the table value.
        c.A0 = memory.ReadU16(c.V1);
        c.At = 0x8018_0000U;
        c.At += c.S0;
        c.V0 = memory.ReadU16(c.At + 0x14CCU);
        c.S0 = 0x8007_0000U;
        c.S0 += 0x33D8U;
        memory.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 0xFFFFU;
        // If the old and new values differ, the old value doubled indexes the table at 0x801814FC,
        // and byte 0x60 is written. If they are equal, A0 becomes 1 and byte 0x10 is written.
        if (c.V1 != c.V0) { c.V0 = c.V1 << 1; goto L_801B929C; }
        c.V0 = c.V1 << 1;
        c.A0 = 0x0001U;
        c.V1 = 0x8007_0000U;
        c.V1 = memory.ReadU32(c.V1 - 0x3C48U);
        c.V0 = 0x0010U;
        goto L_801B92B4;
        L_801B929C:
        c.At = 0x8018_0000U;
        c.At += c.V0;
        c.A0 = memory.ReadU16(c.At + 0x14FCU);
        c.V1 = 0x8007_0000U;
        c.V1 = memory.ReadU32(c.V1 - 0x3C48U);
        c.V0 = 0x0060U;
        L_801B92B4:
        memory.WriteU8(c.V1 + 0x6DU, (byte)c.V0);
        // A0 can be zero only on the differing path, when the second table entry is zero; the
        // entity is then destroyed.
        if (c.A0 == 0U) { goto L_801B9324; }
        c.V1 = 0x8007_0000U;
        c.V1 = memory.ReadU32(c.V1 - 0x3C48U);
        memory.WriteU16(c.V1 + 0x30U, (ushort)c.A0);
        // The halfword at 0x800733DE plus 12 becomes the entity's halfword at +6.
        c.V0 = memory.ReadU16(c.S0 + 0x6U);
        c.A0 = 0x0007U;
        c.V0 += 0x0C;
        memory.WriteU16(c.V1 + 0x6U, (ushort)c.V0);
        c.RA = 0x801B_92E0U;
        Dispatcher.Call(c, m, 0x801B_8684U);
        // V0 becomes 0xFFFD8000, which is -0x28000 as a signed word, and is stored at entity +0xC.
        c.V0 = 0xFFFD_0000U;
        c.A0 = 0x8007_0000U;
        c.A0 = memory.ReadU32(c.A0 - 0x3C48U);
        c.V0 |= 0x8000U;
        memory.WriteU32(c.A0 + 0xCU, c.V0);
        c.V0 = 0x0005U;
        memory.WriteU16(c.A0 + 0x56U, (ushort)0);
        memory.WriteU16(c.A0 + 0x8AU, (ushort)c.V0);
        c.V1 = memory.ReadU16(c.S0 + 0x14U);
        c.V0 = 0x0001U;
        // If the halfword at 0x800733EC is 1, entity +8 gets 0x20000; otherwise it gets
        // 0xFFFE0000, which is -0x20000.
        if (c.V1 == c.V0) goto L_801B9318;
        c.V0 = 0xFFFE_0000U;
        memory.WriteU32(c.A0 + 0x8U, c.V0);
        goto L_801B9334;
        L_801B9318:
        c.V0 = 0x0002_0000U;
        memory.WriteU32(c.A0 + 0x8U, c.V0);
        goto L_801B9334;
        L_801B9324:
        c.A0 = 0x8007_0000U;
        c.A0 = memory.ReadU32(c.A0 - 0x3C48U);
        c.RA = 0x801B_9334U;
        DestroyEntity_rdai(c, m);
        L_801B9334:
        c.RA = memory.ReadU32(c.SP + 20U);
        c.S0 = memory.ReadU32(c.SP + 16U);
        c.SP += 24u;
    }

    // 0x801B9348 - RDAI_CollectHeartVessel
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_CollectHeartVessel(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 0x8004_0000U;
        c.V0 = memory.ReadU32(c.V0 - 0x3660U);
        c.SP -= 24u;
        memory.WriteU32(c.SP + 16U, c.RA);
        // The word at 0x8003C9A0 chooses between two paths.
        if (c.V0 == 0U) { goto L_801B93A0; }
        c.V0 = 0x8004_0000U;
        c.V0 = memory.ReadU32(c.V0 - 0x3824U);
        c.A0 = 0x067AU;
        c.RA = 0x801B_9370U;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 0x8009_0000U;
        c.V1 += 0x7BA8U;
        c.V0 = memory.ReadU32(c.V1);
        c.A0 = 0x8009_0000U;
        c.A0 = memory.ReadU32(c.A0 + 0x7BACU);
        // Adds 30 to the word at 0x80097BA8. A signed comparison then caps it at the word at
        // 0x80097BAC: 95 with a cap of 99 becomes 125 and then 99.
        c.V0 += 0x1E;
        memory.WriteU32(c.V1, c.V0);
        c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0U) { goto L_801B93CC; }
        memory.WriteU32(c.V1, c.A0);
        goto L_801B93CC;
        L_801B93A0:
        c.V0 = 0x8004_0000U;
        c.V0 = memory.ReadU32(c.V0 - 0x3824U);
        c.A0 = 0x067AU;
        c.RA = 0x801B_93B4U;
        // Without that flag, the second call goes through the pointer at 0x8003C848 with A0=5 and
        // A1=0x4000.
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x0005U;
        c.V0 = 0x8004_0000U;
        c.V0 = memory.ReadU32(c.V0 - 0x37B8U);
        c.A1 = 0x4000U;
        c.RA = 0x801B_93CCU;
        Dispatcher.Call(c, m, c.V0);
        L_801B93CC:
        c.A0 = 0x8007_0000U;
        c.A0 = memory.ReadU32(c.A0 - 0x3C48U);
        c.RA = 0x801B_93DCU;
        DestroyEntity_rdai(c, m);
        c.RA = memory.ReadU32(c.SP + 16U);
        c.SP += 24u;
    }

    // 0x801B93EC - RDAI_CollectLifeVessel
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_CollectLifeVessel(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24u;
        c.V0 = 0x8004_0000U;
        c.V0 = memory.ReadU32(c.V0 - 0x3824U);
        memory.WriteU32(c.SP + 16U, c.RA);
        c.A0 = 0x067AU;
        c.RA = 0x801B_9404U;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x0005U;
        c.V0 = 0x8004_0000U;
        c.V0 = memory.ReadU32(c.V0 - 0x37B8U);
        c.A1 = 0x8000U;
        c.RA = 0x801B_941CU;
        // This matches the unflagged path of RDAI_CollectHeartVessel except that A1 is 0x8000.
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x8007_0000U;
        c.A0 = memory.ReadU32(c.A0 - 0x3C48U);
        c.RA = 0x801B_942CU;
        DestroyEntity_rdai(c, m);
        c.RA = memory.ReadU32(c.SP + 16U);
        c.SP += 24u;
    }

    // 0x801B943C - func_801B943C
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B943C(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.A0 = 0x8007_0000U;
        // Only frees the current entity, loading its pointer into A0 as the argument.
        c.A0 = memory.ReadU32(c.A0 - 0x3C48U);
        c.SP -= 24u;
        memory.WriteU32(c.SP + 16U, c.RA);
        c.RA = 0x801B_9454U;
        DestroyEntity_rdai(c, m);
        c.RA = memory.ReadU32(c.SP + 16U);
        c.SP += 24u;
    }
}
