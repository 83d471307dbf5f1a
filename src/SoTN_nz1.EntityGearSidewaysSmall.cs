/*
 * Updates one entity per call, with the entity record's address passed in A0. The halfword at
 * +0x2C picks the case: 0 initializes the entity and then runs the normal update in the same call,
 * 1 runs only the normal update, 0xFF runs a print-and-adjust path, and any other value only does
 * the closing bookkeeping. The normal update applies the entity's horizontal change since last
 * frame to shared globals and moves the entity. It reverses the entity between two bounds from a
 * table and, while the computed angle is not positive, pushes shared position words. Every path
 * ends by storing this frame's position for the next frame's delta.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityGearSidewaysSmall(CpuContext c, IMemory m) {
    // S1 through S6 and RA are saved in a 0x30-byte emulated stack frame, and the same slots are
    // read back in the epilogue, so their offsets must stay paired.
    var p = (PSMemory)m;
    c.SP -= 0x30U;
    p.WriteU32(c.SP + 0x14U, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 0x2CU, c.RA);
    p.WriteU32(c.SP + 0x28U, c.S6);
    p.WriteU32(c.SP + 0x24U, c.S5);
    p.WriteU32(c.SP + 0x20U, c.S4);
    p.WriteU32(c.SP + 0x1CU, c.S3);
    p.WriteU32(c.SP + 0x18U, c.S2);
    p.WriteU32(c.SP + 0x10U, c.S0);
    c.V1 = p.ReadU16(c.S1 + 0x2CU);
    c.V0 = 1;
    // Signed comparisons: 1 goes straight to the update, 0 runs the setup below first, 0xFF jumps
    // to L0, and negative values, 2 to 0xFE, and values above 0xFF go to L1.
    if (c.V1 != c.V0) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0) {
            if (c.V1 != 0) goto L1;
        } else {
            c.V0 = 0xFF;
            if (c.V1 != c.V0) goto L1;
            goto L0;
        }
        c.A0 = 0x8018_0000U;
        c.A0 = (c.A0 + 0xB94U);
        c.RA = 0x801A_85F0U;
        InitializeEntity_nz1(c, m);
        c.V0 = 0x6CU;
        p.WriteU16(c.S1 + 0x24U, (ushort)(c.V0));
        c.V0 = 0xCU;
        p.WriteU16(c.S1 + 0x56U, (ushort)(c.V0));
        c.V0 = 0x4U;
        p.WriteU8(c.S1 + 0x19U, (byte)(c.V0));
        c.V0 = 0x8000U;
        p.WriteU32(c.S1 + 0xCU, (c.V0));
    }
    // Bit 4 of the byte at +0x84 holds bit 4 of the value stored there at the end of the previous
    // call.
    c.V0 = p.ReadU8(c.S1 + 0x84U);
    c.S6 = 0x8007_0000U;
    c.S6 = (c.S6 + 0x33D8U);
    c.V0 = c.V0 & 4U;
    if (c.V0 != 0) {
        // The delta is the entity's +0x6 plus the global at 0x80073092, minus the sum saved at
        // +0x8E last frame. For example, 0x40 + 0x10 against a saved 0x4C gives 4, which is added
        // to the halfwords at 0x800733DE and 0x8009748E.
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x6U);
        c.V0 = 0x8007_0000U;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x3092U);
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x8EU);
        c.S2 = c.A0 + c.V0;
        c.A1 = c.S2 - c.V1;
        c.A0 = 0x8009_0000U;
        c.A0 = (c.A0 + 0x748EU);
        c.V0 = 0x8007_0000U;
        c.V0 = p.ReadU16(c.V0 + 0x33DEU);
        c.V1 = p.ReadU16(c.A0);
        c.V0 = c.V0 + c.A1;
        c.V1 = c.V1 + c.A1;
        c.At = 0x8007_0000U;
        p.WriteU16(c.At + 0x33DEU, (ushort)(c.V0));
        p.WriteU16(c.A0, (ushort)(c.V1));
    }
    // The halfword at +0x1E advances by 0x40 on every update and wraps at 16 bits.
    c.V0 = p.ReadU16(c.S1 + 0x1EU);
    c.V0 = c.V0 + 0x40U;
    p.WriteU16(c.S1 + 0x1EU, (ushort)(c.V0));
    c.RA = 0x801A_867CU; // MoveEntity_nz1
    MoveEntity_nz1(c, m);
    // The halfword at +0x30 selects a 4-byte record of two signed halfword bounds at 0x80180FC8 +
    // index*4. A1 keeps index*4 for the second lookup.
    c.A1 = p.ReadU16(c.S1 + 0x30U);
    c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x6U);
    c.V1 = 0x8007_0000U;
    c.V1 = (uint)(short)p.ReadU16(c.V1 + 0x3092U);
    c.A1 = c.A1 << 2;
    c.At = 0x8018_0000U;
    c.At = c.At + c.A1;
    c.V0 = (uint)(short)p.ReadU16(c.At + 0xFC8U);
    c.S2 = c.A0 + c.V1;
    // Below the first bound, +0xC is set to 0x8000. Above the second bound it is set to
    // 0xFFFF8000, so the entity turns back at each end. Between the bounds +0xC keeps its value.
    c.V0 = ((int)c.S2 < (int)c.V0) ? 1u : 0;
    if (c.V0 == 0) {
        c.V0 = 0x8000U;
    } else {
        c.V0 = 0x8000U;
        p.WriteU32(c.S1 + 0xCU, (c.V0));
    }
    c.At = 0x8018_0000U;
    c.At = c.At + c.A1;
    c.V0 = (uint)(short)p.ReadU16(c.At + 0xFCAU);
    c.V0 = ((int)c.V0 < (int)c.S2) ? 1u : 0;
    if (c.V0 == 0) {
        c.V0 = 0xFFFF_8000U;
    } else {
        c.V0 = 0xFFFF_8000U;
        p.WriteU32(c.S1 + 0xCU, (c.V0));
    }
    // The two ratan2 arguments are the global at 0x800733DE plus 0x19 minus +0x6, and the global
    // at 0x800733DA minus +0x2.
    c.V0 = 0x8007_0000U;
    c.V0 = (uint)(short)p.ReadU16(c.V0 + 0x33DEU);
    c.S3 = 0x8007_0000U;
    c.S3 = (uint)(short)p.ReadU16(c.S3 + 0x33DAU);
    c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x6U);
    c.A1 = (uint)(short)p.ReadU16(c.S1 + 0x2U);
    c.S2 = c.V0 + 0x19U;
    c.A0 = c.S2 - (uint)(int)c.A0;
    c.A1 = c.S3 - (uint)(int)c.A1;
    c.RA = 0x801A_86F8U; // ratan2
    SoTN_main.ratan2(c, m);
    c.S4 = c.V0;
    // Shifting left then arithmetically right by 16 sign-extends the low halfword of the angle.
    // Only a result of zero or below runs the block.
    c.V0 = c.S4 << 16;
    c.S0 = (uint)((int)c.V0 >> 16);
    if ((int)c.S0 <= 0) {
        c.A0 = c.S0;
        c.RA = 0x801A_8714U;
        SoTN_main.rcos(c, m);
        // Shift by 3, subtract, then shift by 5 multiplies by 224. An rcos result of 0x1000 gives
        // 0xE0000, and its upper half, 14, is written to +0x10.
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.S3 = c.V1 << 5;
        c.A0 = c.S0;
        c.RA = 0x801A_8728U;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.S2 = c.V1 << 5;
        c.A0 = c.S1;
        c.A1 = 6;
        c.V0 = (uint)((int)c.S3 >> 16);
        p.WriteU16(c.S1 + 0x10U, (ushort)(c.V0));
        c.V0 = (uint)((int)c.S2 >> 16);
        c.A2 = 2;
        c.A3 = 4;
        p.WriteU16(c.S1 + 0x12U, (ushort)(c.V0));
        c.RA = 0x801A_8758U;
        // The call gets the entity plus the constants 6, 2 and 4. Its result is kept in S5, and
        // the block goes on only if bit 4 of it is set.
        Dispatcher.Call(c, m, 0x801B_0BD0U);
        c.S5 = c.V0;
        c.V0 = c.S5 & 4U;
        if (c.V0 == 0) goto L1;
        // The second pair uses the angle plus 0x40. Each value has the first pair's product
        // subtracted, which gives the offset to add to the shared words below.
        c.S0 = c.S4 + 0x40U;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801A_8778U;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 5;
        c.S3 = c.V1 - c.S3;
        c.A0 = c.S0;
        c.RA = 0x801A_8790U;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 5;
        c.S2 = c.V1 - c.S2;
        // The x offset is added to the 32-bit words at 0x800733D8 and 0x80097488. The y offset is
        // added to the words at 0x800733DC and 0x8009748C, and the word at 0x800733DC also gets an
        // extra 0x10000.
        c.V0 = p.ReadU32(c.S6);
        c.V1 = 0x10000;
        c.V0 = c.S3 + c.V0;
        p.WriteU32(c.S6, (c.V0));
        c.V0 = 0x8007_0000U;
        c.V0 = p.ReadU32(c.V0 + 0x33DCU);
        c.A0 = 0x8009_0000U;
        c.A0 = (c.A0 + 0x7488U);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + c.S2;
        c.At = 0x8007_0000U;
        p.WriteU32(c.At + 0x33DCU, (c.V0));
        c.V0 = p.ReadU32(c.A0);
        c.V1 = 0x8009_0000U;
        c.V1 = p.ReadU32(c.V1 + 0x748CU);
        c.V0 = c.S3 + c.V0;
        c.V1 = c.S2 + c.V1;
        p.WriteU32(c.A0, (c.V0));
        c.At = 0x8009_0000U;
        p.WriteU32(c.At + 0x748CU, (c.V1));
        goto L1;
    }
    goto L1;
    // Prints the signed halfword at +0x56 with FntPrint, using the format at 0x801A593C. The
    // button bits at 0x80097498 then change that value.
    L0:
    c.A1 = (uint)(short)p.ReadU16(c.S1 + 0x56U);
    c.A0 = 0x801A_0000U;
    c.A0 = (c.A0 + 0x593CU);
    c.RA = 0x801A_880CU;
    SoTN_main.FntPrint(c, m);
    c.V0 = 0x8009_0000U;
    c.V0 = p.ReadU16(c.V0 + 0x7498U);
    c.V0 = c.V0 & 0x80U;
    if (c.V0 != 0) {
        // +0x30 acts as a latch, so holding bit 0x80 raises +0x56 by one only on the first frame
        // it is seen. While the latch is set the method exits at once, and the 0x20 check below is
        // skipped.
        c.V0 = p.ReadU16(c.S1 + 0x30U);
        if (c.V0 != 0) goto L1;
        c.V0 = p.ReadU16(c.S1 + 0x56U);
        c.V1 = p.ReadU16(c.S1 + 0x30U);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 | 1;
        p.WriteU16(c.S1 + 0x56U, (ushort)(c.V0));
        p.WriteU16(c.S1 + 0x30U, (ushort)(c.V1));
    } else {
        // When bit 0x80 is clear the latch is reset, so the next press counts again.
        p.WriteU16(c.S1 + 0x30U, 0);
    }
    c.V0 = 0x8009_0000U;
    c.V0 = p.ReadU16(c.V0 + 0x7498U);
    c.V0 = c.V0 & 0x20U;
    // This mirrors the check above. Bit 0x20 lowers +0x56 by one per press, using +0x2E as its
    // latch.
    if (c.V0 != 0) {
        c.V0 = p.ReadU16(c.S1 + 0x2EU);
        if (c.V0 != 0) goto L1;
        c.V0 = p.ReadU16(c.S1 + 0x56U);
        c.V1 = p.ReadU16(c.S1 + 0x2EU);
        c.V0 = c.V0 - 1;
        c.V1 = c.V1 | 1;
        p.WriteU16(c.S1 + 0x56U, (ushort)(c.V0));
        p.WriteU16(c.S1 + 0x2EU, (ushort)(c.V1));
    } else {
        p.WriteU16(c.S1 + 0x2EU, 0);
    }
    L1:
    c.V0 = p.ReadU16(c.S1 + 0x6U);
    // The low byte of S5 is stored at +0x84. After the 0x801B0BD0 call above, this is that call's
    // result, and the next call tests its bit 4.
    p.WriteU8(c.S1 + 0x84U, (byte)(c.S5));
    c.V1 = 0x8007_0000U;
    c.V1 = p.ReadU16(c.V1 + 0x3092U);
    c.V0 = c.V0 + c.V1;
    p.WriteU16(c.S1 + 0x8EU, (ushort)(c.V0));
    c.RA = p.ReadU32(c.SP + 0x2CU);
    c.S6 = p.ReadU32(c.SP + 0x28U);
    c.S5 = p.ReadU32(c.SP + 0x24U);
    c.S4 = p.ReadU32(c.SP + 0x20U);
    c.S3 = p.ReadU32(c.SP + 0x1CU);
    c.S2 = p.ReadU32(c.SP + 0x18U);
    c.S1 = p.ReadU32(c.SP + 0x14U);
    c.S0 = p.ReadU32(c.SP + 0x10U);
    c.SP = c.SP + 0x30U;
}

}
