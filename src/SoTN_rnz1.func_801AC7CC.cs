/*
 * Runs per-frame entity logic on an emulated MIPS register context (CpuContext) against PSMemory:
 * each method saves its registers on the emulated stack, works through fixed global addresses and
 * restores them before returning. func_801ACBAC is a state machine keyed by the halfword at
 * entity+44. Its blocks write and clear tile entries, spawn child entities and destroy the entity
 * past a limit. RNZ1_Update_Impl ticks 32 halfword timers and a global countdown, then walks the
 * entity array in 188-byte slots, destroying or skipping slots and calling each slot's code
 * pointer. RNZ1_UpdateStageEntities walks the same array with a narrower filter, Random_rnz1 is
 * the shared pseudo-random source, and the two public entry points run widescreen pre-hooks that
 * can skip the routine behind them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz1 {
    /// <summary>
    /// Delegates entirely to RandoPatch; nothing here touches the context itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801AC7CC(CpuContext c, IMemory m) => RandoPatch.func_801AC7CC_rnz1(c, m);
    /// <summary>
    /// A0 is the entity and stays in S1 for the whole call; the halfword at +44 selects a block
    /// through a jump table, and the halfword at +48 picks one of two mirrored variants in most
    /// blocks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801ACBAC(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 32-byte frame holds S0, S1 and RA, and every exit except the default dispatch passes
        // through the matching epilogue at the end.
        c.SP = c.SP - 32U; mem.WriteU32(c.SP + 20U, c.S1);
        c.S1 = c.A0; mem.WriteU32(c.SP + 24U, c.RA);
        mem.WriteU32(c.SP + 16U, c.S0); c.V1 = mem.ReadU16(c.S1 + 44U);
        // Only values 0..5 index the six-entry table of code addresses, read four bytes apart; 6
        // or more skips straight to the epilogue.
        c.V0 = c.V1 < 6U ? 1U : 0U; if (c.V0 != 0U) {
        c.V0 = c.V1 << 2;
        c.At = 2149187584U;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 24752U);
        switch (c.V0) {
        case 2149239788U: goto case_0x801aca2c;
        case 2149239824U: goto case_0x801aca50;
        case 2149239852U: goto case_0x801aca6c;
        case 2149240048U: goto case_0x801acb30;
        case 2149240152U: goto case_0x801acb98;
        case 2149240288U: goto case_0x801acc20;
        // Any table value other than the six block addresses is called through the dispatcher, and
        // the method returns right after it.
        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
        }
        // Reached only for an out-of-range +44 value, so nothing changes before the epilogue.
        c.V0 = c.V1 << 2;
        goto case_0x801accc4;
        case_0x801aca2c:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 2976U;
        c.RA = 2149239804U;
        RNZ1_InitializeEntity(c, m);
        c.V0 = 7U;
        mem.WriteU16(c.S1 + 86U, (ushort)(c.V0));
        c.V0 = 120U;
        mem.WriteU16(c.S1 + 36U, (ushort)(c.V0));
        goto case_0x801accc4;
        case_0x801aca50:
        c.V0 = 2149056512U;
        c.V0 = mem.ReadU32(c.V0 + 4868U);
        if (c.V0 != 0U) {
        goto case_0x801acb5c;
        } else {
        goto case_0x801accc4;
        }
        case_0x801aca6c:
        c.A0 = c.S1;
        c.A1 = 8U;
        c.A2 = 32U;
        c.A3 = 5U;
        c.RA = 2149239872U;
        RNZ1_GetPlayerCollisionWith(c, m);
        c.V0 = mem.ReadU16(c.S1 + 48U);
        if (c.V0 != 0U) {
        c.V0 = 4294934528U;
        } else {
        c.V0 = 4294934528U;
        c.V0 = 32768U;
        }
        mem.WriteU32(c.S1 + 8U, c.V0);
        c.RA = 2149239900U;
        func_801B066C(c, m);
        // RNZ1_AllocEntity gets the range A0..A0+6016; a zero result skips spawning without
        // stopping the block.
        c.A0 = 2148007936U;
        c.A0 = c.A0 - 10152U;
        c.A1 = c.A0 + 6016U;
        c.RA = 2149239916U;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
        c.A0 = 6U;
        } else {
        c.A0 = 6U;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149239940U;
        RNZ1_CreateEntityFromEntity(c, m);
        // The child is built by CreateEntityFromEntity with A0 = 6, gets +48 = 16 and +6 raised by
        // 32, and its +2 is lowered by Random_rnz1 & 7; e.g. a random byte of 13 lowers it by 5.
        c.V0 = mem.ReadU16(c.S0 + 6U);
        c.V1 = 16U;
        mem.WriteU16(c.S0 + 48U, (ushort)(c.V1));
        c.V0 = c.V0 + 32U;
        mem.WriteU16(c.S0 + 6U, (ushort)(c.V0));
        c.RA = 2149239964U;
        Random_rnz1(c, m);
        c.V1 = mem.ReadU16(c.S0 + 2U);
        c.V0 = c.V0 & 7U;
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.S0 + 2U, (ushort)(c.V1));
        }
        // The signed halfword at +2 plus the signed global at 12430 decides the advance: with +48
        // set, +44 advances once the sum is below 238, otherwise once it reaches 19. E.g. a sum of
        // 240 with +48 set returns and the block repeats next call.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2U);
        c.V1 = 2147942400U;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430U);
        c.A0 = mem.ReadU16(c.S1 + 48U);
        if (c.A0 == 0) {
        c.V0 = c.V0 + c.V1;
        } else {
        c.V0 = c.V0 + c.V1;
        c.V0 = (int)c.V0 < 238 ? 1U : 0U;
        if (c.V0 != 0U) {
        goto case_0x801acb44;
        } else {
        goto case_0x801accc4;
        }
        }
        c.V0 = (int)c.V0 < 19 ? 1U : 0U;
        if (c.V0 != 0U) {
        goto case_0x801accc4;
        } else {
        goto case_0x801acb44;
        }
        case_0x801acb30:
        c.V0 = mem.ReadU16(c.S1 + 48U);
        c.A3 = 2149056512U;
        c.A3 = c.A3 + 4876U;
        if (c.V0 != 0) {
        c.A1 = 158U;
        } else {
        c.A1 = 145U;
        c.A3 = c.A3 + 8U;
        }
        c.A2 = 0U;
        while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A2 = c.A2 + 1U;
        c.A0 = mem.ReadU16(c.A3);
        c.A3 = c.A3 + 2U;
        c.V0 = c.A1 << 1;
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU32(c.V1 + 12420U);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.V0, (ushort)(c.A0));
        c.V0 = (int)c.A2 < 4 ? 1U : 0U;
        if (c.V0 == 0) {
        break;
        }
        c.A1 = c.A1 - 16U;
        }
        c.A1 = c.A1 - 16U;
        // Advancing +44 here falls straight into the next block in the same call, so its collision
        // check also runs now.
        c.V0 = mem.ReadU16(c.S1 + 44U);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
        case_0x801acb98:
        c.A0 = c.S1;
        c.A1 = 8U;
        c.A2 = 32U;
        c.A3 = 5U;
        c.RA = 2149240172U;
        RNZ1_GetPlayerCollisionWith(c, m);
        c.V0 = 2149056512U;
        c.V0 = mem.ReadU32(c.V0 + 4868U);
        if (c.V0 != 0U) {
        goto case_0x801accc4;
        } else {
        c.V0 = mem.ReadU16(c.S1 + 48U);
        if (c.V0 == 0) {
        c.A1 = 145U;
        } else {
        c.A1 = 145U;
        c.A1 = 158U;
        }
        c.A2 = 3U;
        while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A2 = c.A2 - 1U;
        c.V0 = c.A1 << 1;
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU32(c.V1 + 12420U);
        c.A1 = c.A1 - 16U;
        c.V0 = c.V0 + c.V1;
        if ((int)c.A2 < 0) {
        break;
        }
        mem.WriteU16(c.V0, (ushort)(0));
        }
        mem.WriteU16(c.V0, (ushort)(0));
        }
        case_0x801acb5c:
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1544U;
        c.RA = 2149240268U;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        case_0x801acb44:
        c.V0 = mem.ReadU16(c.S1 + 44U);
        c.V0 = c.V0 + 1U;
        mem.WriteU16(c.S1 + 44U, (ushort)(c.V0));
        goto case_0x801accc4;
        case_0x801acc20:
        c.V0 = mem.ReadU16(c.S1 + 48U);
        if (c.V0 != 0) {
        c.V0 = 49152U;
        } else {
        c.V0 = 49152U;
        c.V0 = 4294901760U;
        c.V0 = c.V0 | 16384U;
        }
        mem.WriteU32(c.S1 + 8U, c.V0);
        c.RA = 2149240320U;
        func_801B066C(c, m);
        c.A0 = 2148007936U;
        c.A0 = c.A0 - 10152U;
        c.A1 = c.A0 + 6016U;
        c.RA = 2149240336U;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
        c.A0 = 6U;
        } else {
        c.A0 = 6U;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149240360U;
        RNZ1_CreateEntityFromEntity(c, m);
        c.V0 = mem.ReadU16(c.S0 + 6U);
        c.V1 = 16U;
        mem.WriteU16(c.S0 + 48U, (ushort)(c.V1));
        c.V0 = c.V0 + 32U;
        mem.WriteU16(c.S0 + 6U, (ushort)(c.V0));
        c.RA = 2149240384U;
        Random_rnz1(c, m);
        c.V1 = mem.ReadU16(c.S0 + 2U);
        c.V0 = c.V0 & 7U;
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.S0 + 2U, (ushort)(c.V1));
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2U);
        c.V1 = 2147942400U;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430U);
        c.A0 = mem.ReadU16(c.S1 + 48U);
        if (c.A0 == 0) {
        c.V0 = c.V0 + c.V1;
        } else {
        c.V0 = c.V0 + c.V1;
        c.V0 = (int)c.V0 < 265 ? 1U : 0U;
        goto case_0x801acc10;
        }
        c.V0 = (int)c.V0 < 8 ? 1U : 0U;
        case_0x801acc10:
        if (c.V0 == 0) {
        c.A0 = c.S1;
        c.RA = 2149240456U;
        DestroyEntity_rnz1(c, m);
        }
        case_0x801accc4:
        c.RA = mem.ReadU32(c.SP + 24U);
        c.S1 = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U; return;
    }
    /// <summary>
    /// Linear congruential step: seed = seed * 257 * 65537 + 1, that is seed * 16843009 + 1 modulo
    /// 2^32, stored back at 30904. V0 returns the top 8 bits (0..255); e.g. seed 1 becomes 16843010
    /// and returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void Random_rnz1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2148073472U;
        c.V1 = mem.ReadU32(c.V1 + 30904U);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1U;
        c.At = 2148073472U;
        mem.WriteU32(c.At + 30904U, c.V0);
        c.V0 = c.V0 >> 24; return;
    }
    /// <summary>
    /// PreHook.Run executes the widescreen routine first; a false result skips RNZ1_Update_Impl
    /// entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RNZ1_Update(CpuContext c, IMemory m) { if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return; RNZ1_Update_Impl(c, m); }
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RNZ1_Update_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40U;
        c.A0 = 0U;
        c.A2 = 2149318656U;
        c.A2 = c.A2 - 1248U;
        c.A1 = 65535U;
        mem.WriteU32(c.SP + 32U, c.RA);
        mem.WriteU32(c.SP + 28U, c.S1);
        mem.WriteU32(c.SP + 24U, c.S0);
        // A0 counts 0..31; each nonzero halfword timer in the array at A2 drops by 1 (adding 65535
        // wraps it), and zero timers stay at zero.
        c.V0 = c.A0 << 16;
        while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = c.V0 + c.A2;
        c.V0 = mem.ReadU16(c.V1);
        if (c.V0 == 0) {
        c.V0 = c.A0 + 1U;
        } else {
        c.V0 = c.A0 + 1U;
        c.V0 = mem.ReadU16(c.V1);
        c.V0 = c.V0 + c.A1;
        mem.WriteU16(c.V1, (ushort)(c.V0));
        c.V0 = c.A0 + 1U;
        }
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 32 ? 1U : 0U;
        if (c.V0 == 0) {
        break;
        }
        c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472U;
        c.V1 = c.V1 + 29712U;
        // The countdown at 29712 is decremented only when nonzero; on reaching zero the function
        // pointer in the global word is called with the argument stored at 29716. E.g. 1 becomes 0
        // and fires, while 0 stays 0 and never fires.
        c.V0 = mem.ReadU32(c.V1);
        if (c.V0 == 0U) {
        c.V0 = c.V0 - 1U;
        } else {
        c.V0 = c.V0 - 1U;
        if (c.V0 != 0U) {
        mem.WriteU32(c.V1, c.V0);
        } else {
        mem.WriteU32(c.V1, c.V0);
        c.A0 = 2148073472U;
        c.A0 = mem.ReadU32(c.A0 + 29716U);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14412U);
        c.RA = 2149240692U;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        }
        // Slots run from 25304 past the base to the fixed end address, 188 bytes each. S0 = S1 +
        // 72, so S0 - 32 is the code pointer at +40, S0 - 28 is +44 and S0 - 20 is the flags word
        // at +52.
        c.S1 = 2147942400U;
        c.S1 = c.S1 + 25304U;
        c.V0 = 2148007936U;
        c.V0 = c.V0 - 4136U;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0) {
        c.S0 = c.S1 + 72U;
        } else {
        c.S0 = c.S1 + 72U;
        while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // Slots with a zero code pointer are skipped; a slot whose +44 is zero goes straight to
        // its update call without any of the checks below.
        c.V0 = mem.ReadU32(c.S0 - 32U);
        if (c.V0 != 0U) {
        c.V0 = mem.ReadU16(c.S0 - 28U);
        if (c.V0 != 0U) {
        c.A1 = mem.ReadU32(c.S0 - 20U);
        // Flags bit 31 enables a range check: bit 30 picks a margin of 64 (+2 plus 64 below 385,
        // +6 plus 64 below 353), otherwise 128 (below 513 and 481). Sums are unsigned 16-bit, so
        // -10 + 64 = 54 passes while -70 + 64 wraps to 65530 and destroys.
        if ((int)c.A1 >= 0) {
        c.V0 = 33554432U;
        } else {
        c.V0 = 33554432U;
        c.V0 = 1073741824U;
        c.V0 = c.A1 & c.V0;
        c.A0 = mem.ReadU16(c.S0 - 70U);
        c.V1 = mem.ReadU16(c.S0 - 66U);
        if (c.V0 == 0) {
        c.V0 = c.A0 + 64U;
        } else {
        c.V0 = c.A0 + 64U;
        c.V0 = c.V0 & 65535U;
        c.V0 = c.V0 < 385U ? 1U : 0U;
        if (c.V0 == 0) {
        c.V0 = c.V1 + 64U;
        goto case_0x801aeee4;
        }
        c.V0 = c.V1 + 64U;
        c.V0 = c.V0 & 65535U;
        c.V0 = c.V0 < 353U ? 1U : 0U;
        if (c.V0 != 0U) {
        c.V0 = 33554432U;
        goto case_0x801aee54;
        } else {
        c.V0 = 33554432U;
        goto case_0x801aeee4;
        }
        }
        c.V0 = c.A0 + 128U;
        c.V0 = c.V0 & 65535U;
        c.V0 = c.V0 < 513U ? 1U : 0U;
        if (c.V0 == 0) {
        c.V0 = c.V1 + 128U;
        goto case_0x801aeee4;
        }
        c.V0 = c.V1 + 128U;
        c.V0 = c.V0 & 65535U;
        c.V0 = c.V0 < 481U ? 1U : 0U;
        if (c.V0 == 0U) {
        c.V0 = 33554432U;
        goto case_0x801aeee4;
        } else {
        c.V0 = 33554432U;
        }
        }
        case_0x801aee54:
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0) {
        c.V0 = c.A1 & 15U;
        goto case_0x801aef08;
        }
        c.V0 = c.A1 & 15U;
        c.V0 = mem.ReadU16(c.S0 - 66U);
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU16(c.A0 + 12434U);
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU16(c.V1 + 12456U);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 8;
        c.V1 = c.V1 + 128U;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (int)c.V1 < (int)c.V0 ? 1U : 0U;
        if (c.V1 == 0) {
        c.V0 = c.A1 & 15U;
        goto case_0x801aef08;
        } else {
        c.V0 = c.A1 & 15U;
        }
        case_0x801aeee4:
        c.A0 = c.S1;
        c.RA = 2149240948U;
        DestroyEntity_rnz1(c, m);
        c.S1 = c.S1 + 188U;
        goto case_0x801aefa0;
        case_0x801aef08:
        if (c.V0 == 0) {
        c.V1 = c.A1 & 1U;
        } else {
        c.V1 = c.A1 & 1U;
        c.V0 = mem.ReadU8(c.S0 + 1U);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 | c.V1;
        c.V0 = c.V0 << 1;
        c.V1 = mem.ReadU32(c.S0 - 20U);
        c.At = 2149056512U;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 4940U);
        c.V1 = c.V1 - 1U;
        mem.WriteU32(c.S0 - 20U, c.V1);
        c.V1 = c.V1 & 15U;
        if (c.V1 != 0) {
        mem.WriteU16(c.S0 - 50U, (ushort)(c.V0));
        } else {
        mem.WriteU16(c.S0 - 50U, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 34U);
        mem.WriteU16(c.S0 + 34U, (ushort)(0));
        mem.WriteU16(c.S0 - 50U, (ushort)(c.V0));
        }
        }
        c.V0 = 536870912U;
        // Bit 29 without bit 28 skips this pass's update, without destroying, while the slot lies
        // outside the 64-margin box.
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0) {
        c.V0 = 268435456U;
        } else {
        c.V0 = 268435456U;
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0U) {
        c.V0 = mem.ReadU16(c.S0 - 70U);
        c.V0 = c.V0 + 64U;
        c.V0 = c.V0 & 65535U;
        c.V0 = c.V0 < 385U ? 1U : 0U;
        if (c.V0 == 0) {
        goto case_0x801af090;
        }
        c.V0 = mem.ReadU16(c.S0 - 66U);
        c.V0 = c.V0 + 64U;
        c.V0 = c.V0 & 65535U;
        c.V0 = c.V0 < 353U ? 1U : 0U;
        if (c.V0 == 0U) {
        goto case_0x801af090;
        }
        }
        }
        // A nonzero signed counter at +88 is decremented each pass, and while it was nonzero the
        // update is skipped unless flags bit 20 is set.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16U);
        if (c.V0 == 0U) {
        c.V1 = c.V0;
        } else {
        c.V1 = c.V0;
        c.V0 = c.V1 - 1U;
        mem.WriteU16(c.S0 + 16U, (ushort)(c.V0));
        c.V0 = 1048576U;
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0U) {
        goto case_0x801af090;
        }
        }
        // When the global word at 29692 is nonzero, slots with flag bits 8448 keep updating, slots
        // with only 512 update when the low two bits of the other global are zero, and all others
        // are skipped.
        c.V0 = 2148073472U;
        c.V0 = mem.ReadU32(c.V0 + 29692U);
        if (c.V0 == 0U) {
        c.V0 = c.A1 & 8448U;
        } else {
        c.V0 = c.A1 & 8448U;
        if (c.V0 != 0U) {
        c.V0 = c.A1 & 512U;
        } else {
        c.V0 = c.A1 & 512U;
        if (c.V0 == 0U) {
        goto case_0x801af090;
        }
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14140U);
        c.V0 = c.V0 & 3U;
        if (c.V0 != 0U) {
        goto case_0x801af090;
        }
        }
        }
        }
        c.V0 = mem.ReadU32(c.S0 - 32U);
        // The slot address is stored in the global at 15432 below the base and passed in A0 before
        // the code pointer runs; afterwards +68 and +72 are cleared.
        c.At = 2147942400U;
        mem.WriteU32(c.At - 15432U, c.S1);
        c.A0 = c.S1;
        c.RA = 2149241236U;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        mem.WriteU16(c.S0 - 4U, (ushort)(0));
        mem.WriteU8(c.S0, (byte)(0));
        }
        case_0x801af090:
        c.S1 = c.S1 + 188U;
        case_0x801aefa0:
        c.V0 = 2148007936U;
        c.V0 = c.V0 - 4136U;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0) {
        break;
        }
        c.S0 = c.S0 + 188U;
        }
        c.S0 = c.S0 + 188U;
        }
        c.RA = mem.ReadU32(c.SP + 32U);
        c.S1 = mem.ReadU32(c.SP + 28U);
        c.S0 = mem.ReadU32(c.SP + 24U);
        c.SP = c.SP + 40U; return;
    }
    /// <summary>
    /// Walks the same slots: a slot whose +44 is zero is always updated, otherwise only slots with
    /// flags bit 16 (65536) run, after the same low-nibble countdown on +22. There is no range
    /// check or +88 counter here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RNZ1_UpdateStageEntities(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32U; mem.WriteU32(c.SP + 20U, c.S1);
        c.S1 = 2147942400U;
        c.S1 = c.S1 + 25304U;
        c.V0 = 2148007936U;
        c.V0 = c.V0 - 4136U;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0); mem.WriteU32(c.SP + 28U, c.RA);
        mem.WriteU32(c.SP + 24U, c.S2); if (c.V0 == 0) {
        mem.WriteU32(c.SP + 16U, c.S0);
        } else {
        // S2 holds the same halfword table at 4940 that RNZ1_Update_Impl indexes.
        mem.WriteU32(c.SP + 16U, c.S0); c.S2 = 2149056512U;
        c.S2 = c.S2 + 4940U;
        c.S0 = c.S1 + 72U;
        while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.S0 - 32U);
        if (c.V0 != 0U) {
        c.V0 = mem.ReadU16(c.S0 - 28U);
        if (c.V0 == 0U) {
        c.V0 = 65536U;
        } else {
        c.V0 = 65536U;
        c.V1 = mem.ReadU32(c.S0 - 20U);
        c.V0 = c.V1 & c.V0;
        if (c.V0 == 0) {
        c.V0 = c.V1 & 15U;
        goto case_0x801af298;
        }
        c.V0 = c.V1 & 15U;
        if (c.V0 != 0U) {
        c.V0 = mem.ReadU8(c.S0 + 1U);
        c.V1 = mem.ReadU16(c.S0 - 20U);
        c.V0 = c.V0 << 1;
        c.V1 = c.V1 & 1U;
        c.V0 = c.V0 | c.V1;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.S2;
        c.V1 = mem.ReadU32(c.S0 - 20U);
        c.V0 = mem.ReadU16(c.V0);
        c.V1 = c.V1 - 1U;
        mem.WriteU32(c.S0 - 20U, c.V1);
        c.V1 = c.V1 & 15U;
        if (c.V1 != 0) {
        mem.WriteU16(c.S0 - 50U, (ushort)(c.V0));
        } else {
        mem.WriteU16(c.S0 - 50U, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 34U);
        mem.WriteU16(c.S0 + 34U, (ushort)(0));
        mem.WriteU16(c.S0 - 50U, (ushort)(c.V0));
        }
        }
        }
        c.V0 = mem.ReadU32(c.S0 - 32U);
        c.At = 2147942400U;
        mem.WriteU32(c.At - 15432U, c.S1);
        c.A0 = c.S1;
        c.RA = 2149241496U;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        mem.WriteU16(c.S0 - 4U, (ushort)(0));
        mem.WriteU8(c.S0, (byte)(0));
        }
        case_0x801af298:
        c.S1 = c.S1 + 188U;
        c.V0 = 2148007936U;
        c.V0 = c.V0 - 4136U;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0) {
        break;
        }
        c.S0 = c.S0 + 188U;
        }
        c.S0 = c.S0 + 188U;
        }
        c.RA = mem.ReadU32(c.SP + 28U);
        c.S2 = mem.ReadU32(c.SP + 24U);
        c.S1 = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U; return;
    }
    /// <summary>
    /// Same pre-hook pattern as RNZ1_Update: the widescreen hit detection runs first and can skip
    /// RNZ1_HitDetection_Impl.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RNZ1_HitDetection(CpuContext c, IMemory m) { if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return; RNZ1_HitDetection_Impl(c, m); }
}
