/*
 * Moves a door entity between two positions depending on the 32-bit global at 0x80180FD0, which
 * EntityWallGear sets and clears bit by bit. State 1 covers the flag being 0xF and state 2 covers
 * it being anything else. Each state first places the door, then plays a sound, then slides it by
 * half a unit per frame while spawning debris. When a limit is passed it switches to the other
 * state with SetStep_nz1. Every path ends by calling 0x801B0BD0 and copying four table halfwords
 * into the buffer pointed to by 0x80073084.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntitySecretAreaDoor(CpuContext c, IMemory m) {
    // If the hook reports false, the door update is skipped entirely for this call.
    if (!PreHook.Run(FunctionFixes.ClockCollisionFix, c, m)) return;
    EntitySecretAreaDoor_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntitySecretAreaDoor_Impl(CpuContext c, IMemory m) {
    var p = (PSMemory)m;
    c.SP -= 0x20U;
    p.WriteU32(c.SP + 0x14U, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 0x18U, c.RA);
    p.WriteU32(c.SP + 0x10U, c.S0);
    // Dispatch on +0x2C is signed: 0 goes to setup, 1 to the code below, 2 to L2, and every other
    // value only reaches the shared tail at L7.
    c.V1 = p.ReadU16(c.S1 + 0x2CU);
    c.A0 = 1;
    if (c.V1 != c.A0) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0) {
            if (c.V1 == 0) {
                c.A0 = c.S1;
                goto L0;
            }
            c.A0 = c.S1;
            goto L7;
        }
        c.V0 = 2;
        if (c.V1 == c.V0) goto L2;
        c.A0 = c.S1;
        goto L7;
        L0:
        c.A0 = 0x8018_0000U;
        c.A0 = (c.A0 + 0xB94U);
        c.RA = 0x801A_8AF4U;
        InitializeEntity_nz1(c, m);
        c.V1 = 0x8018_0000U;
        c.V1 = p.ReadU32(c.V1 + 0xFD0U);
        c.V0 = 0x7U;
        p.WriteU16(c.S1 + 0x56U, (ushort)(c.V0));
        c.V0 = 0xFU;
        if (c.V1 != c.V0) {
            c.V0 = 0x1U;
        } else {
            c.V0 = 0x1U;
            c.V0 = 0x2U;
            p.WriteU16(c.S1 + 0x2CU, (ushort)(c.V0));
            goto L6;
        }
        p.WriteU16(c.S1 + 0x2CU, (ushort)(c.V0));
        goto L6;
    }
    // The substep at +0x2E is 0 for placement, 1 for sliding, and any higher value leaves the door
    // idle.
    c.V0 = p.ReadU16(c.S1 + 0x2EU);
    if (c.V0 != 0) {
        if (c.V0 == c.A0) {
            c.V1 = 0xFFFF_8000U;
            goto L1;
        }
        c.V1 = 0xFFFF_8000U;
        c.A0 = c.S1;
        goto L7;
    }
    // Placement sets +0x2 to 8 minus the global at 0x8007308E. The sound-and-advance at L3 only
    // runs while the flag is still 0xF, and otherwise the substep stays 0.
    c.V1 = 0x8007_0000U;
    c.V1 = p.ReadU16(c.V1 + 0x308EU);
    c.V0 = 8;
    c.V0 = c.V0 - c.V1;
    c.V1 = 0x8018_0000U;
    c.V1 = p.ReadU32(c.V1 + 0xFD0U);
    p.WriteU16(c.S1 + 0x2U, (ushort)(c.V0));
    c.V0 = 0xFU;
    if (c.V1 != c.V0) {
        c.A0 = c.S1;
        goto L7;
    }
    c.A0 = c.S1;
    goto L3;
    L1:
    c.A0 = 0x8008_0000U;
    c.A0 = c.A0 - 0x27A8U;
    c.A1 = c.A0 + 0x1780U;
    // Adding to the 32-bit word at +0 moves the halfword at +0x2, its upper half here, by half a
    // unit per frame. The step is -0x8000 in state 1 and +0x8000 in state 2.
    c.V0 = p.ReadU32(c.S1);
    c.V0 = c.V0 + c.V1;
    p.WriteU32(c.S1, (c.V0));
    c.RA = 0x801A_8B94U;
    Dispatcher.Call(c, m, 0x801B_038CU);
    c.S0 = c.V0;
    // A zero result skips the spawn. Otherwise a type-6 entity is created there from this door,
    // with +0x30 set to 0x10, +0x6 raised by 0x20, and +0x2 lowered by 0 to 7 from the low bits of
    // the 0x801AC6E0 result.
    if (c.S0 == 0) {
        c.A0 = 6;
    } else {
        c.A0 = 6;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801A_8BACU;
        CreateEntityFromEntity_nz1(c, m);
        c.V0 = p.ReadU16(c.S0 + 0x6U);
        c.V1 = 0x10U;
        p.WriteU16(c.S0 + 0x30U, (ushort)(c.V1));
        c.V0 = c.V0 + 0x20U;
        p.WriteU16(c.S0 + 0x6U, (ushort)(c.V0));
        c.RA = 0x801A_8BC4U;
        Dispatcher.Call(c, m, 0x801A_C6E0U);
        c.V1 = p.ReadU16(c.S0 + 0x2U);
        c.V0 = c.V0 & 0x7U;
        c.V1 = c.V1 - c.V0;
        p.WriteU16(c.S0 + 0x2U, (ushort)(c.V1));
    }
    // Once +0x2 plus the global at 0x8007308E drops below -15, SetStep_nz1 is called with 2.
    c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x2U);
    c.V1 = 0x8007_0000U;
    c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x308EU);
    c.V0 = c.V0 + c.V1;
    c.V0 = ((int)c.V0 < -15) ? 1u : 0;
    if (c.V0 == 0) {
        c.A0 = 2;
        goto L6;
    }
    c.A0 = 2;
    goto L5;
    L2:
    c.V0 = p.ReadU16(c.S1 + 0x2EU);
    if (c.V0 != 0) {
        if (c.V0 == c.A0) {
            c.V1 = 0x8000U;
            goto L4;
        }
        c.V1 = 0x8000U;
        c.A0 = c.S1;
        goto L7;
    }
    // State 2 placement uses -16 in place of 8. Here the sound and substep advance run only when
    // the flag is not 0xF.
    c.V1 = 0x8007_0000U;
    c.V1 = p.ReadU16(c.V1 + 0x308EU);
    c.V0 = 0xFFFF_FFF0U;
    c.V0 = c.V0 - c.V1;
    c.V1 = 0x8018_0000U;
    c.V1 = p.ReadU32(c.V1 + 0xFD0U);
    p.WriteU16(c.S1 + 0x2U, (ushort)(c.V0));
    c.V0 = 0xFU;
    if (c.V1 == c.V0) {
        c.A0 = c.S1;
        goto L7;
    }
    c.A0 = c.S1;
    L3:
    c.A0 = 0x608U;
    c.RA = 0x801A_8C4CU; // PlaySfxPositional_nz1
    PlaySfxPositional_nz1(c, m);
    c.V0 = p.ReadU16(c.S1 + 0x2EU);
    c.V0 = c.V0 + 1;
    p.WriteU16(c.S1 + 0x2EU, (ushort)(c.V0));
    goto L6;
    L4:
    c.A0 = 0x8008_0000U;
    c.A0 = c.A0 - 0x27A8U;
    c.A1 = c.A0 + 0x1780U;
    c.V0 = p.ReadU32(c.S1);
    c.V0 = c.V0 + c.V1;
    p.WriteU32(c.S1, (c.V0));
    c.RA = 0x801A_8C80U;
    Dispatcher.Call(c, m, 0x801B_038CU);
    c.S0 = c.V0;
    if (c.S0 == 0) {
        c.A0 = 6;
    } else {
        c.A0 = 6;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801A_8C98U;
        CreateEntityFromEntity_nz1(c, m);
        c.V0 = p.ReadU16(c.S0 + 0x6U);
        c.V1 = 0x10U;
        p.WriteU16(c.S0 + 0x30U, (ushort)(c.V1));
        c.V0 = c.V0 + 0x20U;
        p.WriteU16(c.S0 + 0x6U, (ushort)(c.V0));
        c.RA = 0x801A_8CB0U;
        Dispatcher.Call(c, m, 0x801A_C6E0U);
        c.V1 = p.ReadU16(c.S0 + 0x2U);
        c.V0 = c.V0 & 0x7U;
        c.V1 = c.V1 - c.V0;
        p.WriteU16(c.S0 + 0x2U, (ushort)(c.V1));
    }
    c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x2U);
    c.V1 = 0x8007_0000U;
    c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x308EU);
    c.V0 = c.V0 + c.V1;
    // State 2 slides until the sum reaches 8, then calls SetStep_nz1 with 1.
    c.V0 = ((int)c.V0 < 8) ? 1u : 0;
    if (c.V0 != 0) {
        c.A0 = c.S1;
        goto L7;
    }
    c.A0 = c.S1;
    c.A0 = 1;
    L5:
    c.RA = 0x801A_8CECU; // SetStep_nz1
    SetStep_nz1(c, m);
    L6:
    c.A0 = c.S1;
    L7:
    c.A1 = 8;
    c.A2 = 0x20U;
    c.A3 = 5;
    c.RA = 0x801A_8D00U;
    Dispatcher.Call(c, m, 0x801B_0BD0U);
    // The flag value chooses the source: four halfwords at 0x80180FDC, or the four at 0x80180FE4
    // when the flag is 0xF.
    c.A1 = 0x8018_0000U;
    c.A1 = c.A1 + 0xFDCU;
    c.V1 = 0x8018_0000U;
    c.V1 = p.ReadU32(c.V1 + 0xFD0U);
    c.V0 = 0xFU;
    if (c.V1 != c.V0) {
        c.A3 = 0x360U;
    } else {
        c.A3 = 0x360U;
        c.A1 = c.A1 + 8;
    }
    // The halfwords are written at indices 0x360, 0x370, 0x380 and 0x390 of the buffer, which are
    // byte offsets 0x6C0 to 0x720, one every 0x20 bytes.
    c.A2 = 0;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A2 += 1;
        c.A0 = p.ReadU16(c.A1);
        c.A1 = c.A1 + 2;
        c.V0 = c.A3 << 1;
        c.V1 = 0x8007_0000U;
        c.V1 = p.ReadU32(c.V1 + 0x3084U);
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.V0, (ushort)(c.A0));
        c.V0 = ((int)c.A2 < 4) ? 1u : 0;
        if (c.V0 == 0) break;
        c.A3 = c.A3 + 0x10U;
    }
    c.A3 = c.A3 + 0x10U;
    c.RA = p.ReadU32(c.SP + 0x18U);
    c.S1 = p.ReadU32(c.SP + 0x14U);
    c.S0 = p.ReadU32(c.SP + 0x10U);
    c.SP = c.SP + 0x20U;
}

}
