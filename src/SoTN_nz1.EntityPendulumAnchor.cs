/*
 * Drives an anchor entity through two states held at +0x2C. In state 0 it initializes, spawns
 * eight child entities into the slots that follow its own record, and loads its position and swing
 * phase from a table. It then falls through into state 1 in the same call. State 1 turns the phase
 * into a swing value and advances the phase, and any other state does nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityPendulumAnchor(CpuContext c, IMemory m) {
    var p = (PSMemory)m;
    c.SP -= 0x20U;
    p.WriteU32(c.SP + 0x18U, c.S2);
    c.S2 = c.A0;
    p.WriteU32(c.SP + 0x1CU, c.RA);
    p.WriteU32(c.SP + 0x14U, c.S1);
    p.WriteU32(c.SP + 0x10U, c.S0);
    c.V1 = p.ReadU16(c.S2 + 0x2CU);
    if (c.V1 == 0) {
        c.V0 = 1;
    } else {
        c.V0 = 1;
        if (c.V1 != c.V0) goto L1;
        goto L0;
    }
    // The children go into consecutive 0xBC-byte slots. Types 0x20 go in slots 1 to 7 after this
    // entity, at +0xBC through +7*0xBC, and type 0x21 goes in slot 8 at +8*0xBC.
    c.A0 = 0x8018_0000U;
    c.A0 = (c.A0 + 0xB94U);
    c.S0 = c.S2 + 0xBCU;
    c.RA = 0x801A_8DB4U;
    InitializeEntity_nz1(c, m);
    c.V0 = 0xDU;
    p.WriteU16(c.S2 + 0x56U, (ushort)(c.V0));
    c.S1 = 0U;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = 0x20U;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x801A_8DD0U;
        CreateEntityFromEntity_nz1(c, m);
        c.S1 = c.S1 + 1;
        c.V0 = ((int)c.S1 < 7) ? 1u : 0;
        if (c.V0 == 0) break;
        c.S0 = c.S0 + 0xBCU;
    }
    c.S0 = c.S0 + 0xBCU;
    c.A0 = 0x21U;
    c.A1 = c.S2;
    c.A2 = c.S0;
    c.RA = 0x801A_8DF0U;
    CreateEntityFromEntity_nz1(c, m);
    // Any nonzero +0x30 selects the second 6-byte record at 0x80180FEC. The first two halfwords
    // become +0x2 and +0x6 after subtracting the globals at 0x8007308E and 0x80073092, and the
    // third seeds the phase at +0x96.
    c.V0 = p.ReadU16(c.S2 + 0x30U);
    c.A0 = 0x8018_0000U;
    c.A0 = (c.A0 + 0xFECU);
    if (c.V0 != 0) c.A0 = c.A0 + 0x6U;
    c.V0 = p.ReadU16(c.A0);
    c.V1 = 0x8007_0000U;
    c.V1 = p.ReadU16(c.V1 + 0x308EU);
    c.V0 = c.V0 - c.V1;
    p.WriteU16(c.S2 + 0x2U, (ushort)(c.V0));
    c.V0 = p.ReadU16(c.A0 + 0x2U);
    c.V1 = 0x8007_0000U;
    c.V1 = p.ReadU16(c.V1 + 0x3092U);
    c.V0 = c.V0 - c.V1;
    p.WriteU16(c.S2 + 0x6U, (ushort)(c.V0));
    c.V0 = p.ReadU16(c.A0 + 0x4U);
    p.WriteU16(c.S2 + 0x96U, (ushort)(c.V0));
    L0:
    c.A0 = (uint)(short)p.ReadU16(c.S2 + 0x96U);
    c.RA = 0x801A_8E50U;
    SoTN_main.rsin(c, m);
    // Computes rsin of the phase times 3, shifted right by 7. For example, 0x1000 gives 0x3000 >>
    // 7 = 0x60, which is written to +0x94.
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V0 = p.ReadU16(c.S2 + 0x96U);
    c.V1 = c.V1 >> 7;
    p.WriteU16(c.S2 + 0x94U, (ushort)(c.V1));
    // The phase advances by 0x18 and wraps at 0x1000. The sound 0x6C9 plays when the new value
    // modulo 0x800 is below 0x18, which happens once per 0x800-unit crossing, or twice per full
    // cycle.
    c.V0 = c.V0 + 0x18U;
    c.V1 = c.V0 & 0xFFFU;
    c.V0 = c.V0 & 0x7FFU;
    c.V0 = ((int)c.V0 < 0x18) ? 1u : 0;
    if (c.V0 == 0) {
        p.WriteU16(c.S2 + 0x96U, (ushort)(c.V1));
    } else {
        p.WriteU16(c.S2 + 0x96U, (ushort)(c.V1));
        c.A0 = 0x6C9U;
        c.RA = 0x801A_8E84U; // PlaySfxPositional_nz1
        PlaySfxPositional_nz1(c, m);
    }
    L1:
    c.RA = p.ReadU32(c.SP + 0x1CU);
    c.S2 = p.ReadU32(c.SP + 0x18U);
    c.S1 = p.ReadU32(c.SP + 0x14U);
    c.S0 = p.ReadU32(c.SP + 0x10U);
    c.SP = c.SP + 0x20U;
}

}
