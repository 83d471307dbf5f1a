/*
 * Runs two per-frame entity routines over a CPU register context and emulated memory. The first
 * drives one entity through a step field at offset 0x2C: set up and count down, then shrink and
 * hand off. The second occasionally spawns a child entity that copies fields from the entity
 * pointed to by a global word. Both save S0 and RA on a 0x18-byte stack frame and restore them on
 * every exit path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_rnz0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGremlinFire_rnz0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
    c.SP = c.SP-0x18u;
    a.WriteU32(c.SP+0x10, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP+0x14, c.RA);
    // When bit 0x100 of the flags word is set and the step is not already 2, the step is forced to
    // 2. Offset 0x3C is cleared first.
    c.V0 = a.ReadU32(c.S0+0x34);
    c.V0 = c.V0 & 0x100;
    if (c.V0 == 0) {
        c.V0 = 2;
    } else {
        c.V0 = 2;
        c.V1 = a.ReadU16(c.S0+0x2C);
        if (c.V1 == c.V0) {
            c.A0 = 1;
            goto RA_step_dispatch;
        }
        c.A0 = 1;
        a.WriteU16(c.S0+0x3C, 0);
        c.A0 = 2;
        c.RA = 0x801C1E54;
        SetStep_rnz0(c, m);
    }
    c.V1 = a.ReadU16(c.S0+0x2C);
    c.A0 = 1;
    // A0 holds 1 on both paths that reach here. The fade substep check below relies on this value.
    RA_step_dispatch:
    if (c.V1 == c.A0) {
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
    } else {
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        // Steps 0, 1 and 2 do work. Any other step value falls through to the epilogue.
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto RA_epilogue;
            }
        } else {
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto RA_epilogue;
            }
            goto RA_fade_step;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0+0xAE0;
        c.RA = 0x801C1EA0;
        InitializeEntity_rnz0(c, m);
        // The counter at 0x80 starts at 0x400, so step 1 lasts 1024 calls.
        c.V0 = 0x400;
        a.WriteU16(c.S0+0x80, (ushort)c.V0);
    }
    c.A0 = 0x80180000;
    c.A0 = c.A0+0x1DDC;
    c.A1 = c.S0;
    c.RA = 0x801C1EB8;
    AnimateEntity_rnz0(c, m);
    c.RA = 0x801C1EC0;
    MoveEntity_rnz0(c, m);
    // The cosine of the 16-bit angle at 0x1E is stored at 0xC. The angle then advances by 0x40 per
    // call. Over 1024 calls that adds 65536, exactly one full 16-bit wrap.
    c.A0 = (uint)(short)a.ReadU16(c.S0+0x1E);
    c.RA = 0x801C1ECC;
    rcos(c, m);
    a.WriteU32(c.S0+0xC, c.V0);
    c.V0 = a.ReadU16(c.S0+0x1E);
    c.V1 = a.ReadU16(c.S0+0x80);
    c.V0 = c.V0+0x40;
    c.V1 = c.V1-1;
    a.WriteU16(c.S0+0x80, (ushort)c.V1);
    // Shifting left by 16 tests only the low halfword of the decremented counter. The angle is
    // written on both branches.
    c.V1 = c.V1 << 16;
    if (c.V1 != 0) {
        a.WriteU16(c.S0+0x1E, (ushort)c.V0);
        goto RA_epilogue;
    }
    a.WriteU16(c.S0+0x1E, (ushort)c.V0);
    a.WriteU16(c.S0+0x3C, 0);
    c.A0 = 2;
    c.RA = 0x801C1EFC;
    SetStep_rnz0(c, m);
    goto RA_epilogue;
    RA_fade_step:
    c.V0 = a.ReadU16(c.S0+0x2E);
    if (c.V0 == 0) {
        c.V1 = 0x80000000;
    } else {
        c.V1 = 0x80000000;
        if (c.V0 != c.A0) {
            goto RA_epilogue;
        }
        goto RA_fade_animate;
    }
    c.V0 = 3;
    a.WriteU8(c.S0+0x19, (byte)c.V0);
    c.V0 = 0x100;
    c.A0 = a.ReadU16(c.S0+0x2E);
    a.WriteU16(c.S0+0x1A, (ushort)c.V0);
    a.WriteU16(c.S0+0x1C, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0+0x34);
    c.A0 = c.A0+1;
    c.V0 = c.V0 | c.V1;
    a.WriteU32(c.S0+0x34, c.V0);
    a.WriteU16(c.S0+0x2E, (ushort)c.A0);
    RA_fade_animate:
    c.A0 = 0x80180000;
    c.A0 = c.A0+0x1DDC;
    c.A1 = c.S0;
    c.RA = 0x801C1F60;
    AnimateEntity_rnz0(c, m);
    c.V0 = a.ReadU16(c.S0+0x1A);
    // 0x1A drops by 8 and 0x1C by 6 each call. From 0x100, 0x1A reaches zero after 32 calls, when
    // 0x1C is 64. The entity is then passed in A0 to the dispatched routine.
    c.V0 = c.V0-8;
    a.WriteU16(c.S0+0x1A, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S0+0x1C);
    c.V1 = (uint)(short)a.ReadU16(c.S0+0x1A);
    c.V0 = c.V0-6;
    if (c.V1 != 0) {
        a.WriteU16(c.S0+0x1C, (ushort)c.V0);
    } else {
        a.WriteU16(c.S0+0x1C, (ushort)c.V0);
        c.A0 = c.S0;
        c.RA = 0x801C1F8C;
        Dispatcher.Call(c, m, 0x801B001C);
    }
    RA_epilogue:
    c.RA = a.ReadU32(c.SP+0x14);
    c.S0 = a.ReadU32(c.SP+0x10);
    c.SP = c.SP+0x18;
}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SalemWitchTrySpawnShadow_rnz0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
    c.V0 = 0x80040000;
    c.V0 = a.ReadU32(c.V0-0x3668);
    c.SP = c.SP-0x18u;
    a.WriteU32(c.SP+0x14, c.RA);
    // Proceeds only when the low four bits of the global word are zero, which is one value in
    // every 16.
    c.V0 = c.V0 & 0xF;
    if (c.V0 != 0) {
        a.WriteU32(c.SP+0x10, c.S0);
    } else {
        a.WriteU32(c.SP+0x10, c.S0);
        c.A0 = 0x80080000;
        c.A0 = c.A0-0x27A8;
        c.A1 = c.A0+0x1780;
        c.RA = 0x801C1FCC;
        Dispatcher.Call(c, m, 0x801B088C);
        // A zero result means no entity is spawned.
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 0x37;
        } else {
            c.A0 = 0x37;
            c.A1 = 0x80070000;
            c.A1 = a.ReadU32(c.A1-0x3C48);
            c.A2 = c.S0;
            c.RA = 0x801C1FE8;
            CreateEntityFromEntity_rnz0(c, m);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1-0x3C48);
            c.V0 = a.ReadU16(c.V1+0x14);
            a.WriteU16(c.S0+0x14, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1+0x24);
            // The child takes the parent's 0x14 value, the parent's 0x24 minus one, and the
            // parent's 0x56 at its own 0x30. Its step starts at 0x20.
            c.V0 = c.V0-1;
            a.WriteU16(c.S0+0x24, (ushort)c.V0);
            c.V1 = a.ReadU16(c.V1+0x56);
            c.V0 = 0x20;
            a.WriteU16(c.S0+0x2C, (ushort)c.V0);
            a.WriteU16(c.S0+0x30, (ushort)c.V1);
        }
    }
    c.RA = a.ReadU32(c.SP+0x14);
    c.S0 = a.ReadU32(c.SP+0x10);
    c.SP = c.SP+0x18;
}
}
