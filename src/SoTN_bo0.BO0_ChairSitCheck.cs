/*
 * Stage logic that works on emulated memory through a CPU register context and a PSMemory view,
 * saving and restoring registers on a stack at SP the way the calls it models do. BO0_Update_Impl
 * and BO0_UpdateStageEntities walk the same 192-slot entity array (0x800762D8 up to 0x8007EFD8,
 * stride 0xBC). Each live slot's function pointer at entity+0x28 is called through the Dispatcher,
 * and the slot address is published at 0x8006C3B8 first. func_801BBD84 and func_801BBF98 are step
 * machines keyed by the halfword at entity+0x2C. The first uses BO0_ChairSitCheck to compare the
 * entity's position with the pair of halfwords at 0x800733DA/0x800733DE. Random_bo0 advances a
 * shared seed, and BO0_Update and BO0_HitDetection let a widescreen pre-hook skip their bodies.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0 {
    /// <summary>
    /// Returns V0=1 only when the halfword at 0x80097490 equals 0x1000 and both entity coordinates
    /// (+0x2, +0x6) lie within 4 of the halfwords at 0x800733DA and 0x800733DE; otherwise V0=0. A0
    /// must point at the entity.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO0_ChairSitCheck(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V1 = ((0x8009u) << 16);
        c.V1 = a.ReadU16(c.V1 + 0x7490u);
        c.V0 = 0x1000u;
        if (c.V1 != c.V0) goto L_8012BB24;
        c.V0 = 0u;
        c.V0 = a.ReadU16(c.A0 + 0x6u);
        c.V1 = ((0x8007u) << 16);
        c.V1 = a.ReadU16(c.V1 + 0x33DEu);
        c.A0 = a.ReadU16(c.A0 + 0x2u);
        // Adding 4 and masking to 16 bits turns the signed range -4..4 into 0..8, so one unsigned
        // compare with 9 checks both sides: 100-103+4=1 passes, while 100-105+4=-1 masks to 0xFFFF
        // and fails.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 + 4u;
        c.V0 = c.V0 & 65535u;
        c.V1 = ((0x8007u) << 16);
        c.V1 = a.ReadU16(c.V1 + 0x33DAu);
        c.V0 = c.V0 < 9u ? 1u : 0u;
        // The second difference uses the same +4 and mask trick. Its result is the return value
        // because the first test already passed.
        c.A0 = c.A0 - c.V1;
        if (c.V0 == 0u) goto L_8012BB24;
        c.V0 = c.A0 + 0x4u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 9u ? 1u : 0u;
        return;
    L_8012BB24:
        c.V0 = 0u;
    }
    
    /// <summary>
    /// Step machine for the entity in A0 (kept in S0), driven by the halfword step at +0x2C. It
    /// prints a debug line at entry and after each step. Returning early through DestroyEntity_bo0
    /// skips the closing pass entirely: no shared call at 0x8003C7C4 and no debug prints.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801BBD84(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        a.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        c.A0 = ((0x801Bu) << 16);
        c.A0 = c.A0 - 0x6964u;
        a.WriteU32(c.SP + 0x14u, c.RA);
        c.RA = 0x801BBDA4u;
        SoTN_main.FntPrint(c, m);
        // Only started entities (step nonzero) check for removal. Bit 0x100 is read from
        // entity-0x88 when +0x30 is 1 and from entity+0x3E0 otherwise.
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        if (c.V0 == 0u) goto L_801BBE5C;
        c.V0 = 1u;
        c.V1 = a.ReadU16(c.S0 + 0x30u);
        if (c.V1 == c.V0) goto L_801BBE40;
        c.V0 = a.ReadU32(c.S0 + 0x3E0u);
        c.V0 = c.V0 & 0x100u;
        goto L_801BBE48;
    L_801BBE40:
        c.V0 = a.ReadU32(c.S0 - 0x88u);
        c.V0 = c.V0 & 0x100u;
    L_801BBE48:
        if (c.V0 == 0u) goto L_801BBE5C;
        c.A0 = c.S0;
        c.RA = 0x801BBDECu;
        DestroyEntity_bo0(c, m);
        goto L_801BBF88;
    L_801BBE5C:
        c.V1 = a.ReadU16(c.S0 + 0x2Cu);
        // Steps 5 and above skip every case and go straight to the shared call with A0=0.
        c.V0 = c.V1 < 0x5u ? 1u : 0u;
        if (c.V0 == 0u) goto L_801BBF8C;
        c.V0 = c.V1 << 2;
        c.At = ((0x801Bu) << 16);
        c.At = c.At + c.V0;
        // The step indexes a word table at 0x801AD6D4. Table values that match known targets are
        // mapped to local labels; any other value is handed to the Dispatcher, and the method
        // returns at once.
        c.V0 = a.ReadU32(c.At - 0x692Cu);
        { uint b = c.V0; if (b <= 0x801BBE38u) { switch (b) {
            case 0x801BBE20u: goto L_801BBEB0;
            case 0x801BBE38u: goto L_801BBEE4;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        } } else { if (b == 0x801BBE74u) goto L_801BBEFC; if (b == 0x801BBED8u) goto L_801BBF30; if (b == 0x801BBF14u) goto L_801BBF50; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return; } }
    L_801BBEB0:
        c.A0 = ((0x8018u) << 16);
        c.A0 = c.A0 + 0x648u;
        c.RA = 0x801BBE30u;
        BO0_InitializeEntity(c, m);
        c.A0 = 0u;
        goto L_801BBF9C;
    L_801BBEE4:
        c.A0 = c.S0;
        // This step waits until BO0_ChairSitCheck passes. It then stores 0xA at 0x80072EFC, stores
        // 0x1000 at 0x80072EF4, copies entity+0x30 to 0x80072F34, and advances the step.
        c.RA = 0x801BBE40u;
        BO0_ChairSitCheck(c, m);
        if (c.V0 == 0u) goto L_801BBF8C;
        c.V0 = 0xAu;
        c.At = ((0x8007u) << 16);
        a.WriteU32(c.At + 0x2EFCu, c.V0);
        c.V0 = 0x1000u;
        c.At = ((0x8007u) << 16);
        a.WriteU32(c.At + 0x2EF4u, c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x30u);
        c.At = ((0x8007u) << 16);
        a.WriteU32(c.At + 0x2F34u, c.V0);
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        c.V0 = c.V0 + 0x1u;
        goto L_801BBF84;
    L_801BBEFC:
        c.V0 = a.ReadU16(c.S0 + 0x30u);
        c.A1 = ((0x8007u) << 16);
        c.A1 = c.A1 + 0x33DAu;
        c.At = ((0x8007u) << 16);
        a.WriteU32(c.At + 0x2F34u, c.V0);
        // The signed 16-bit difference between entity+0x2 and the halfword at 0x800733DA moves
        // that halfword one unit per call toward the entity. For example, with entity 120 and
        // global 117, the difference is 3 and the global becomes 118. The step advances only once
        // the difference is zero.
        c.V0 = a.ReadU16(c.S0 + 0x2u);
        c.A0 = a.ReadU16(c.A1);
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.A0 + 0x1u;
        // V0 was computed from the value read before any write, so this store sets the global to
        // old+1 and happens only for a positive difference.
        if ((int)c.V1 > 0) a.WriteU16(c.A1, (ushort)c.V0);
        if ((int)c.V1 < 0) {
            c.V0 = a.ReadU16(c.A1);
            c.V0 = c.V0 - 0x1u;
            a.WriteU16(c.A1, (ushort)c.V0);
        }
        c.A0 = 0u;
        if (c.V1 != 0u) goto L_801BBF9C;
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        c.V0 = c.V0 + 0x1u;
        goto L_801BBF84;
    L_801BBF30:
        c.V0 = a.ReadU16(c.S0 + 0x30u);
        c.V1 = ((0x8007u) << 16);
        // When the signed halfword at 0x8007342A is negative, +0x7C is set to 0xA00 and the step
        // is advanced directly in memory. The check against 0x40000 below still runs afterwards.
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x342Au);
        c.At = ((0x8007u) << 16);
        a.WriteU32(c.At + 0x2F34u, c.V0);
        if ((int)c.V1 >= 0) goto L_801BBF68;
        c.V1 = 0xA00u;
        c.V0 = a.ReadU16(c.S0 + 0x2Cu);
        a.WriteU16(c.S0 + 0x7Cu, (ushort)c.V1);
        c.V0 = c.V0 + 0x1u;
        a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
    L_801BBF68:
        c.V1 = ((0x8007u) << 16);
        // In both this step and the next one, the step stays unchanged while the word at
        // 0x80073404 equals 0x40000. Any other value writes 1 to the step, sending the machine
        // back to the sit check.
        c.V1 = a.ReadU32(c.V1 + 0x3404u);
        c.V0 = 0x40000u;
        goto L_801BBF74;
    L_801BBF50:
        c.V0 = a.ReadU16(c.S0 + 0x30u);
        c.V1 = ((0x8007u) << 16);
        c.V1 = a.ReadU32(c.V1 + 0x3404u);
        c.At = ((0x8007u) << 16);
        a.WriteU32(c.At + 0x2F34u, c.V0);
        c.V0 = 0x40000u;
    L_801BBF74:
        if (c.V1 == c.V0) goto L_801BBF8C;
        c.V0 = 0x1u;
    L_801BBF84:
        a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
    L_801BBF8C:
        c.A0 = 0u;
    // Every case except destruction ends here. The function pointer at 0x8003C7C4 is called with
    // the A0 set by the path taken and with A1=0.
    L_801BBF9C:
        c.V0 = ((0x8004u) << 16);
        c.V0 = a.ReadU32(c.V0 - 0x383Cu);
        c.A1 = 0u;
        c.RA = 0x801BBF50u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Debug prints of the current step and of the two halfwords at 0x80073404 and 0x80073406,
        // using format addresses in the 0x801B region.
        c.A1 = a.ReadU16(c.S0 + 0x2Cu);
        c.A0 = ((0x801Bu) << 16);
        c.A0 = c.A0 - 0x695Cu;
        c.RA = 0x801BBF64u;
        SoTN_main.FntPrint(c, m);
        c.A1 = ((0x8007u) << 16);
        c.A1 = a.ReadU16(c.A1 + 0x3404u);
        c.A2 = ((0x8007u) << 16);
        c.A2 = a.ReadU16(c.A2 + 0x3406u);
        c.A0 = ((0x801Bu) << 16);
        c.A0 = c.A0 - 0x694Cu;
        c.RA = 0x801BBF84u;
        SoTN_main.FntPrint(c, m);
    L_801BBF88:
        c.RA = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    
    /// <summary>
    /// Entity in A0 that lives only while the entity pointed to by +0x8C is at step 4; otherwise it
    /// is destroyed. Step 0 sets up its motion, step 1 applies it each call, and every path that
    /// keeps the entity ends with the shared call at 0x8003C7C4 with A0=0 and A1=0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801BBF98(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        a.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14u, c.RA);
        c.V0 = a.ReadU32(c.S0 + 0x8Cu);
        c.V1 = a.ReadU16(c.V0 + 0x2Cu);
        c.V0 = 0x4u;
        if (c.V1 == c.V0) goto L_801BBFE4;
        c.A0 = c.S0;
        c.RA = 0x801BBFC8u;
        DestroyEntity_bo0(c, m);
        goto L_801BC078;
    L_801BBFE4:
        c.V1 = a.ReadU16(c.S0 + 0x2Cu);
        c.V0 = 1u;
        if (c.V1 == 0u) goto L_801BC004;
        c.A0 = 0u;
        // A0 is zeroed before the branch so that steps other than 0 and 1 reach the shared call
        // with A0=0.
        if (c.V1 == c.V0) goto L_801BC038;
        goto L_801BC010;
    L_801BC004:
        c.A0 = ((0x8018u) << 16);
        c.A0 = c.A0 + 0x648u;
        c.RA = 0x801BC000u;
        BO0_InitializeEntity(c, m);
        c.V1 = a.ReadU16(c.S0 + 0x14u);
        // Only the low 16 bits are stored, so +0x54 receives 0x8002.
        c.V0 = 0xFFFF8002u;
        a.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
        c.V0 = 0xFFFFA000u;
        a.WriteU32(c.S0 + 0xCu, c.V0);
        // The horizontal velocity at +0x8 is 0x4000. When +0x14 is nonzero it becomes 0xFFFFC000,
        // which is the same speed in the other direction as a signed word.
        c.V0 = 0x4000u;
        a.WriteU32(c.S0 + 0x8u, c.V0);
        if (c.V1 == 0u) goto L_801BC048;
        c.V0 = 0xFFFFC000u;
        a.WriteU32(c.S0 + 0x8u, c.V0);
    L_801BC048:
        c.V1 = a.ReadU16(c.S0 + 0x6u);
        c.V0 = 0x20u;
        a.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
        c.V0 = 0x819Fu;
        a.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
        c.V0 = ((0x8018u) << 16);
        c.V0 = c.V0 + 0x1444u;
        a.WriteU32(c.S0 + 0x4Cu, c.V0);
        // +0x8 is read before +0x14 is cleared, so the sign chosen above is the one used for the
        // shift below.
        c.V0 = a.ReadU32(c.S0 + 0x8u);
        a.WriteU16(c.S0 + 0x50u, (ushort)0);
        a.WriteU16(c.S0 + 0x52u, (ushort)0);
        a.WriteU16(c.S0 + 0x14u, (ushort)0);
        // The entity is moved up by 0x10 on +0x6.
        c.V1 = c.V1 - 0x10u;
        a.WriteU16(c.S0 + 0x6u, (ushort)c.V1);
        c.V1 = a.ReadU32(c.S0 + 0x0u);
        // The word at +0x0 is advanced by 32 frames' worth of +0x8: 0x4000<<5 adds 0x80000.
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.S0 + 0x0u, c.V0);
        goto L_801BC064;
    L_801BC038:
        c.V0 = a.ReadU32(c.S0 + 0x0u);
        c.V1 = a.ReadU32(c.S0 + 0x8u);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.S0 + 0x0u, c.V0);
        c.V0 = a.ReadU32(c.S0 + 0x4u);
        c.V1 = a.ReadU32(c.S0 + 0xCu);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x52u);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.S0 + 0x4u, c.V0);
        if ((int)c.A0 >= 0) goto L_801BC064;
        c.A0 = c.S0;
        c.RA = 0x801BC0A8u;
        DestroyEntity_bo0(c, m);
        goto L_801BC078;
    L_801BC064:
        c.A0 = 0u;
    L_801BC010:
        c.V0 = ((0x8004u) << 16);
        c.V0 = a.ReadU32(c.V0 - 0x383Cu);
        c.A1 = 0u;
        c.RA = 0x801BC0C8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    L_801BC078:
        c.RA = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
    }
    
    /// <summary>
    /// Advances the 32-bit seed at 0x800978B8 to seed*257*65537+1, wrapping mod 2^32, and returns
    /// its top byte (0..255) in V0. From seed 1 the new seed is 0x01010102, which returns 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Random_bo0(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V1 = ((0x8009u) << 16);
        c.V1 = a.ReadU32(c.V1 + 0x78B8u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.At = ((0x8009u) << 16);
        a.WriteU32(c.At + 0x78B8u, c.V0);
        c.V0 = c.V0 >> 24;
        return;
    }
    
    /// <summary>
    /// The body runs only when PreHook.Run with WidescreenPatch.UpdateWide returns true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO0_Update(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        BO0_Update_Impl(c, m);
    }

    /// <summary>
    /// Per-frame update for the whole stage: it ticks shared timers, then visits every entity slot
    /// and either destroys the entity, skips it this frame, or calls its update pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO0_Update_Impl(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 0x28u;
        c.A0 = 0u;
        c.A2 = ((0x801Du) << 16);
        c.A2 = c.A2 - 0x1A90u;
        c.A1 = 0xFFFFu;
        a.WriteU32(c.SP + 0x20u, c.RA);
        a.WriteU32(c.SP + 0x1Cu, c.S1);
        a.WriteU32(c.SP + 0x18u, c.S0);
        // Counts i from 0 to 31. The shift pair turns i into the byte offset i*2, and each nonzero
        // halfword counter at 0x801CE570 loses one. Adding 0xFFFF and keeping 16 bits is a
        // decrement, and zero counters stay at zero.
        c.V0 = c.A0 << 16;
    L_801BC120:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = c.V0 + c.A2;
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 == 0u) goto L_801BC140;
        c.V0 = a.ReadU16(c.V1);
        c.V0 = c.V0 + c.A1;
        a.WriteU16(c.V1, (ushort)c.V0);
    L_801BC140:
        c.V0 = c.A0 + 0x1u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
        if (c.V0 != 0u) { c.V0 = c.A0 << 16; goto L_801BC120; }
        c.V0 = c.A0 << 16;
        c.V1 = ((0x8009u) << 16);
        c.V1 = c.V1 + 0x7410u;
        // A nonzero word at 0x80097410 counts down once per call. Only the transition to zero
        // calls the function pointer at 0x8003C7B4, passing the word at 0x80097414 in A0.
        c.V0 = a.ReadU32(c.V1);
        if (c.V0 == 0u) goto L_801BC188;
        c.V0 = c.V0 - 0x1u;
        a.WriteU32(c.V1, c.V0);
        if (c.V0 != 0u) goto L_801BC188;
        c.A0 = ((0x8009u) << 16);
        c.A0 = a.ReadU32(c.A0 + 0x7414u);
        c.V0 = ((0x8004u) << 16);
        c.V0 = a.ReadU32(c.V0 - 0x384Cu);
        c.RA = 0x801BC1B0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    L_801BC188:
        c.S1 = ((0x8007u) << 16);
        c.S1 = c.S1 + 0x62D8u;
        c.V0 = ((0x8008u) << 16);
        c.V0 = c.V0 - 0x1028u;
        c.V0 = c.S1 < c.V0 ? 1u : 0u;
        // S0 runs 0x48 bytes ahead of S1. S0-0x20 is the update pointer (+0x28), S0-0x1C is the
        // step (+0x2C), S0-0x14 is the flags word (+0x34), and S0-0x46 and S0-0x42 are x (+0x2)
        // and y (+0x6).
        c.S0 = c.S1 + 0x48u;
        if (c.V0 == 0u) goto L_801BC78C;
    L_801BC19C:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.S0 - 0x20u);
        if (c.V0 == 0u) goto L_801BC740;
        c.V0 = a.ReadU16(c.S0 - 0x1Cu);
        // Entities still at step 0 bypass every check below and are always called.
        if (c.V0 == 0u) goto L_801BC48C;
        c.A1 = a.ReadU32(c.S0 - 0x14u);
        c.V0 = 0x2000000u;
        // Flag bit 31 enables an on-screen range test. With bit 0x40000000 set, the narrow range x
        // -0x40..0x140 and y -0x40..0x120 applies. Otherwise the wide range -0x80..0x180 and
        // -0x80..0x160 applies. Leaving the range destroys the entity.
        if ((int)c.A1 >= 0) goto L_801BC2E0;
        c.V0 = 0x40000000u;
        c.V0 = c.A1 & c.V0;
        c.A0 = a.ReadU16(c.S0 - 0x46u);
        c.V1 = a.ReadU16(c.S0 - 0x42u);
        if (c.V0 == 0u) goto L_801BC218;
        c.V0 = c.A0 + 0x40u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 0x181u ? 1u : 0u;
        if (c.V0 == 0u) goto L_801BC354;
        c.V0 = c.V1 + 0x40u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 0x161u ? 1u : 0u;
        if (c.V0 == 0u) goto L_801BC354;
        c.V0 = 0x2000000u;
        goto L_801BC2E0;
    L_801BC218:
        c.V0 = c.A0 + 0x80u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 0x201u ? 1u : 0u;
        if (c.V0 == 0u) goto L_801BC354;
        c.V0 = c.V1 + 0x80u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 0x1E1u ? 1u : 0u;
        if (c.V0 == 0u) goto L_801BC354;
        c.V0 = 0x2000000u;
    L_801BC2E0:
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0u) goto L_801BC374;
        c.V0 = a.ReadU16(c.S0 - 0x42u);
        c.A0 = ((0x8007u) << 16);
        c.A0 = a.ReadU16(c.A0 + 0x3092u);
        c.V1 = ((0x8007u) << 16);
        c.V1 = a.ReadU16(c.V1 + 0x30A8u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 8;
        c.V1 = c.V1 + 0x80u;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
        if (c.V1 == 0u) goto L_801BC374;
    L_801BC354:
        c.A0 = c.S1;
        c.RA = 0x801BC2B0u;
        DestroyEntity_bo0(c, m);
        // Only S1 is advanced here, because the jump lands past the S1 increment but still reaches
        // the S0 increment, so the two pointers stay 0xBC apart.
        c.S1 = c.S1 + 0xBCu;
        goto L_801BC754;
    L_801BC374:
        c.V0 = c.A1 & 0xFu;
        c.V1 = c.A1 & 0x1u;
        if (c.V0 == 0u) goto L_801BC428;
        c.V0 = a.ReadU8(c.S0 + 0x1u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 | c.V1;
        c.V0 = c.V0 << 1;
        c.V1 = a.ReadU32(c.S0 - 0x14u);
        c.At = ((0x8018u) << 16);
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 0x1478u);
        c.V1 = c.V1 - 0x1u;
        a.WriteU32(c.S0 - 0x14u, c.V1);
        c.V1 = c.V1 & 0xFu;
        a.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
        if (c.V1 != 0u) goto L_801BC428;
        c.V0 = a.ReadU16(c.S0 + 0x22u);
        a.WriteU16(c.S0 + 0x22u, (ushort)0);
        a.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
    L_801BC428:
        c.V0 = 0x20000000u;
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0u) goto L_801BC454;
        c.V0 = 0x10000000u;
        c.V0 = c.A1 & c.V0;
        if (c.V0 != 0u) goto L_801BC454;
        c.V0 = a.ReadU16(c.S0 - 0x46u);
        c.V0 = c.V0 + 0x40u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 0x181u ? 1u : 0u;
        if (c.V0 == 0u) goto L_801BC740;
        c.V0 = a.ReadU16(c.S0 - 0x42u);
        c.V0 = c.V0 + 0x40u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 < 0x161u ? 1u : 0u;
        if (c.V0 == 0u) goto L_801BC740;
    L_801BC454:
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x10u);
        c.V1 = c.V0;
        if (c.V0 == 0u) goto L_801BC46C;
        c.V0 = c.V1 - 0x1u;
        a.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
        c.V0 = 0x100000u;
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0u) goto L_801BC740;
    L_801BC46C:
        c.V0 = ((0x8009u) << 16);
        c.V0 = a.ReadU32(c.V0 + 0x73FCu);
        if (c.V0 == 0u) goto L_801BC48C;
        c.V0 = c.A1 & 0x2100u;
        if (c.V0 != 0u) goto L_801BC48C;
        c.V0 = c.A1 & 0x200u;
        if (c.V0 == 0u) goto L_801BC740;
        c.V0 = ((0x8004u) << 16);
        c.V0 = a.ReadU32(c.V0 - 0x373Cu);
        c.V0 = c.V0 & 0x3u;
        if (c.V0 != 0u) goto L_801BC740;
    L_801BC48C:
        c.V0 = a.ReadU32(c.S0 - 0x20u);
        c.At = ((0x8007u) << 16);
        // The slot address is stored at 0x8006C3B8 and passed in A0 before the call. Afterwards
        // the halfword +0x44 and byte +0x48 are cleared.
        a.WriteU32(c.At - 0x3C48u, c.S1);
        c.A0 = c.S1;
        c.RA = 0x801BC3D0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        a.WriteU16(c.S0 - 0x4u, (ushort)0);
        a.WriteU8(c.S0 + 0x0u, (byte)0);
    L_801BC740:
        c.S1 = c.S1 + 0xBCu;
    L_801BC754:
        c.V0 = ((0x8008u) << 16);
        c.V0 = c.V0 - 0x1028u;
        c.V0 = c.S1 < c.V0 ? 1u : 0u;
        c.S0 = c.S0 + 0xBCu;
        if (c.V0 != 0u) goto L_801BC19C;
    L_801BC78C:
        c.RA = a.ReadU32(c.SP + 0x20u);
        c.S1 = a.ReadU32(c.SP + 0x1Cu);
        c.S0 = a.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x28u;
    }
    
    /// <summary>
    /// Same slot walk as BO0_Update_Impl, without the range, timer or global gating. A started
    /// entity runs only when flag 0x10000 is set. It also does the same flash countdown using the
    /// table in S2, and step-0 entities always run.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO0_UpdateStageEntities(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 0x20u;
        a.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = ((0x8007u) << 16);
        c.S1 = c.S1 + 0x62D8u;
        c.V0 = ((0x8008u) << 16);
        c.V0 = c.V0 - 0x1028u;
        c.V0 = c.S1 < c.V0 ? 1u : 0u;
        a.WriteU32(c.SP + 0x1Cu, c.RA);
        a.WriteU32(c.SP + 0x18u, c.S2);
        a.WriteU32(c.SP + 0x10u, c.S0);
        if (c.V0 == 0u) goto L_801BC8B0;
        c.S2 = ((0x8018u) << 16);
        c.S2 = c.S2 + 0x1478u;
        c.S0 = c.S1 + 0x48u;
    L_801BC828:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.S0 - 0x20u);
        if (c.V0 == 0u) goto L_801BC8A0;
        c.V0 = a.ReadU16(c.S0 - 0x1Cu);
        if (c.V0 == 0u) goto L_801BC86C;
        c.V0 = 0x10000u;
        c.V1 = a.ReadU32(c.S0 - 0x14u);
        c.V0 = c.V1 & c.V0;
        if (c.V0 == 0u) goto L_801BC8A0;
        c.V0 = c.V1 & 0xFu;
        if (c.V0 == 0u) goto L_801BC86C;
        c.V0 = a.ReadU8(c.S0 + 0x1u);
        // Bit 0 is taken from the low halfword of the flags word. It is the same bit that
        // BO0_Update_Impl reads from the full word.
        c.V1 = a.ReadU16(c.S0 - 0x14u);
        c.V0 = c.V0 << 1;
        c.V1 = c.V1 & 0x1u;
        c.V0 = c.V0 | c.V1;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.S2;
        c.V1 = a.ReadU32(c.S0 - 0x14u);
        c.V0 = a.ReadU16(c.V0);
        c.V1 = c.V1 - 0x1u;
        a.WriteU32(c.S0 - 0x14u, c.V1);
        c.V1 = c.V1 & 0xFu;
        a.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
        if (c.V1 != 0u) goto L_801BC86C;
        c.V0 = a.ReadU16(c.S0 + 0x22u);
        a.WriteU16(c.S0 + 0x22u, (ushort)0);
        a.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
    L_801BC86C:
        c.V0 = a.ReadU32(c.S0 - 0x20u);
        c.At = ((0x8007u) << 16);
        a.WriteU32(c.At - 0x3C48u, c.S1);
        c.A0 = c.S1;
        c.RA = 0x801BC4D4u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        a.WriteU16(c.S0 - 0x4u, (ushort)0);
        a.WriteU8(c.S0 + 0x0u, (byte)0);
    L_801BC8A0:
        c.S1 = c.S1 + 0xBCu;
        c.V0 = ((0x8008u) << 16);
        c.V0 = c.V0 - 0x1028u;
        c.V0 = c.S1 < c.V0 ? 1u : 0u;
        c.S0 = c.S0 + 0xBCu;
        if (c.V0 != 0u) goto L_801BC828;
    L_801BC8B0:
        c.RA = a.ReadU32(c.SP + 0x1Cu);
        c.S2 = a.ReadU32(c.SP + 0x18u);
        c.S1 = a.ReadU32(c.SP + 0x14u);
        c.S0 = a.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }
    
    /// <summary>
    /// BO0_HitDetection_Impl runs only when PreHook.Run with WidescreenPatch.HitDetectionWide
    /// returns true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO0_HitDetection(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        BO0_HitDetection_Impl(c, m);
    }

}
