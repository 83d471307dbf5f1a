/*
 * Runs a wall gear whose index at +0x30 links it to a saved orientation at 0x801C1680 + index*2
 * and to one bit of the flag word at 0x80180FD0. State 0 initializes the gear and restores its
 * orientation, then falls into state 1, which waits for the byte at +0x48 to become nonzero. That
 * byte starts state 2, which turns the gear by 0x10 a frame for 0x10 frames. At the end it sets or
 * clears the gear's flag bit, depending on whether the new orientation matches the target in
 * 0x80180FD4, and returns to state 1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityWallGear(CpuContext c, IMemory m) {
    var p = (PSMemory)m;
    c.SP -= 0x18U;
    p.WriteU32(c.SP + 0x10U, c.S0);
    c.S0 = c.A0;
    p.WriteU32(c.SP + 0x14U, c.RA);
    c.V1 = p.ReadU16(c.S0 + 0x2CU);
    c.A2 = 1;
    if (c.V1 != c.A2) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0) {
            if (c.V1 != 0) goto L2;
        } else {
            c.V0 = 2;
            if (c.V1 != c.V0) goto L2;
            goto L0;
        }
        c.A0 = 0x8018_0000U;
        c.A0 = (c.A0 + 0xB94U);
        c.RA = 0x801A_8940U;
        InitializeEntity_nz1(c, m);
        c.V0 = 0x6CU;
        p.WriteU16(c.S0 + 0x24U, (ushort)(c.V0));
        c.V0 = 0xCU;
        p.WriteU16(c.S0 + 0x56U, (ushort)(c.V0));
        c.V0 = 0x4U;
        p.WriteU8(c.S0 + 0x19U, (byte)(c.V0));
        c.V0 = 0x8000U;
        p.WriteU32(c.S0 + 0xCU, (c.V0));
        c.V0 = 0x2U;
        p.WriteU16(c.S0 + 0x3CU, (ushort)(c.V0));
        c.V0 = 0x7FFFU;
        p.WriteU16(c.S0 + 0x3EU, (ushort)(c.V0));
        // Only the bits 0xF00 of the saved orientation are kept, so each restore lands on a
        // multiple of 0x100.
        c.V0 = p.ReadU16(c.S0 + 0x30U);
        c.V1 = 0x10U;
        p.WriteU8(c.S0 + 0x47U, (byte)(c.V1));
        p.WriteU8(c.S0 + 0x46U, (byte)(c.V1));
        c.V0 = c.V0 << 1;
        c.At = 0x801C_0000U;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU16(c.At + 0x1680U);
        c.V0 = c.V0 & 0xF00U;
        p.WriteU16(c.S0 + 0x1EU, (ushort)(c.V0));
    }
    // A nonzero +0x48 loads a 0x10-frame countdown into +0x80 and moves +0x2C on to 2.
    c.V1 = p.ReadU8(c.S0 + 0x48U);
    c.V0 = 2;
    if (c.V1 == 0) {
        p.WriteU16(c.S0 + 0x3CU, (ushort)(c.V0));
    } else {
        p.WriteU16(c.S0 + 0x3CU, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S0 + 0x2CU);
        c.V1 = 0x10U;
        p.WriteU16(c.S0 + 0x80U, (ushort)(c.V1));
        c.V0 = c.V0 + 1;
        p.WriteU16(c.S0 + 0x2CU, (ushort)(c.V0));
    }
    // The orientation is saved every frame the gear passes through state 1, so it can be restored
    // later.
    c.V0 = p.ReadU16(c.S0 + 0x30U);
    c.V1 = p.ReadU16(c.S0 + 0x1EU);
    c.V0 = c.V0 << 1;
    c.At = 0x801C_0000U;
    c.At = c.At + c.V0;
    p.WriteU16(c.At + 0x1680U, (ushort)(c.V1));
    goto L2;
    L0:
    c.V0 = p.ReadU16(c.S0 + 0x1EU);
    c.V1 = p.ReadU16(c.S0 + 0x80U);
    p.WriteU16(c.S0 + 0x3CU, 0);
    // Sixteen steps of 0x10 make one 0x100 turn per trigger. Only the low 16 bits of the
    // decremented counter are tested for zero.
    c.V0 = c.V0 + 0x10U;
    c.V1 = c.V1 - 1;
    p.WriteU16(c.S0 + 0x80U, (ushort)(c.V1));
    c.V1 = c.V1 << 16;
    if (c.V1 != 0) {
        p.WriteU16(c.S0 + 0x1EU, (ushort)(c.V0));
    } else {
        p.WriteU16(c.S0 + 0x1EU, (ushort)(c.V0));
        c.V0 = p.ReadU16(c.S0 + 0x1EU);
        c.A1 = p.ReadU16(c.S0 + 0x30U);
        // Masking with 0xFFF wraps the orientation, for example 0xF00 + 0x100 = 0x1000 becomes 0.
        // The masked value is then compared with the signed target at 0x80180FD4 + index*2.
        c.V0 = c.V0 & 0xFFFU;
        c.V1 = c.A1 << 1;
        p.WriteU16(c.S0 + 0x1EU, (ushort)(c.V0));
        c.At = 0x8018_0000U;
        c.At = c.At + c.V1;
        c.V1 = (uint)(short)p.ReadU16(c.At + 0xFD4U);
        if (c.V0 == c.V1) {
            c.V1 = 0x8018_0000U;
            c.V1 = p.ReadU32(c.V1 + 0xFD0U);
            // When the orientation matches, bit index is set in the flag word and sound 0x676
            // plays. EntitySecretAreaDoor tests that word for 0xF.
            c.V0 = c.A2 << ((int)c.A1 & 0x1F);
            c.V0 = c.V0 | c.V1;
            c.At = 0x8018_0000U;
            p.WriteU32(c.At + 0xFD0U, (c.V0));
            c.A0 = 0x676U;
        } else {
            // When it does not match, the word is ANDed with 0xFF minus the bit. For index 2 that
            // is 0xFB, which clears bit 2 and any bit above 7. Sound 0x675 then plays.
            c.V0 = c.A2 << ((int)c.A1 & 0x1F);
            c.V1 = 0xFFU;
            c.A1 = 0x8018_0000U;
            c.A1 = p.ReadU32(c.A1 + 0xFD0U);
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 & c.A1;
            c.At = 0x8018_0000U;
            p.WriteU32(c.At + 0xFD0U, (c.V1));
            c.A0 = 0x675U;
        }
        c.RA = 0x801A_8A78U; // PlaySfxPositional_nz1
        PlaySfxPositional_nz1(c, m);
        c.V0 = 0x1U;
        p.WriteU16(c.S0 + 0x2CU, (ushort)(c.V0));
    }
    L2:
    c.RA = p.ReadU32(c.SP + 0x14U);
    c.S0 = p.ReadU32(c.SP + 0x10U);
    c.SP = c.SP + 0x18U;
}

}
