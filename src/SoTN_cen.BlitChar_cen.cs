/*
 * Renders the next character of a byte string into a destination buffer and advances a stored
 * 16-bit position by the character's width. BlitChar_cen turns one or two string bytes into a
 * 16-bit code. It gets a 16-row by 6-byte glyph for that code from a function whose address is
 * held in fixed memory. It then left-aligns and measures the glyph and copies it row by row. Saved
 * registers live in a 48-byte stack frame and are restored before return. EntityRelicOrb_cen lets
 * a pre-hook decide whether its implementation runs.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

#pragma warning disable IDE0060
public static partial class SoTN_cen {

/// <summary>
/// Takes A0 as the string pointer, A1 as the address of a 16-bit position, A2 as the destination
/// base and A3 as the row stride. Returns in V0 the string pointer just past the consumed bytes.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BlitChar_cen(CpuContext c, IMemory m)
{
    var p = (PSMemory)m;
    c.SP -= 48;
    p.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A1;
    p.WriteU32(c.SP + 32, c.S4);
    c.S4 = c.A2;
    p.WriteU32(c.SP + 40, c.RA);
    p.WriteU32(c.SP + 36, c.S5);
    p.WriteU32(c.SP + 28, c.S3);
    p.WriteU32(c.SP + 16, c.S0);
    c.A0 = p.ReadU8(c.S1);
    c.S1 = c.S1 + (uint)1;
    c.S3 = (uint)0U;
    // Lowercase a to z map to a code by subtraction. For 'a' (97), 97 minus 32224, masked to 16
    // bits at L1, gives 33409.
    c.V0 = c.A0 - (uint)97;
    c.V0 = c.V0 < (uint)26 ? 1u : 0u;
    if (c.V0 == 0) {
    c.S5 = c.A3;
    } else {
    c.S5 = c.A3;
    c.A0 = c.A0 - (uint)32224;
    goto L1;}
    // Uppercase A to Z use 32225 instead, so 'A' (65) becomes 33376 once masked.
    c.V0 = c.A0 - (uint)65;
    c.V0 = c.V0 & 65535;
    c.V0 = c.V0 < (uint)26 ? 1u : 0u;
    if (c.V0 == 0) {
    c.V1 = c.A0 & 65535;
    } else {
    c.V1 = c.A0 & 65535;
    c.A0 = c.A0 - (uint)32225;
    goto L1;}
    // A space byte becomes code 33088, and through L0 it sets S3 to 2 extra units of advance.
    c.V0 = (uint)32U;
    if (c.V1 != c.V0) {
    c.V0 = c.A0 << 8;
    } else {
    c.V0 = c.A0 << 8;
    c.A0 = (uint)33088U;
    goto L0;}
    // Any other byte is the high half of a two-byte code. Code 33088 written this way also gets
    // the extra advance.
    c.V1 = p.ReadU8(c.S1);
    c.A0 = c.V1 | c.V0;
    c.V1 = c.A0 & 65535;
    c.V0 = (uint)33088U;
    if (c.V1 != c.V0) {
    c.S1 = c.S1 + (uint)1;
    goto L1;}
    c.S1 = c.S1 + (uint)1;
L0:
    c.S3 = (uint)2U;
L1:
    c.S0 = c.A0 & 65535;
    // Code 33128 makes the string pointer skip two further bytes.
    c.V0 = (uint)33128U;
    if (c.S0 != c.V0) {
    c.A0 = c.S0;
    } else {
    c.A0 = c.S0;
    c.S1 = c.S1 + (uint)2;
    }
    // Calls the function whose address is stored at 0x8003C800, passing the code and 1. Its result
    // T1 points to 16 rows of 6 bytes.
    c.V0 = (uint)2147745792U;
    c.V0 = p.ReadU32(c.V0 - 14336);
    c.A1 = (uint)1U;
    c.RA = (uint)2149150024U;
    Dispatcher.Call(c, m, (uint)c.V0);
    c.T1 = c.V0;
    c.A0 = c.S0;
    c.T2 = (uint)33088U;
    c.V1 = (uint)16U;
    // Except for code 33088, while the first byte of all 16 rows is zero, shifts every row left by
    // one byte and zeroes its last byte. This repeats until some row starts with a nonzero byte.
    while (true) {
    Interrupts.Poll(c, m);
    if (c.A0 == c.T2) {
    c.T0 = (uint)0U;
    break;}
    c.T0 = (uint)0U;
    c.A1 = c.T1;
    while (true) {
    Interrupts.Poll(c, m);
    c.V0 = p.ReadU8(c.A1);
    if (c.V0 != 0) {
    goto L2;}
    c.T0 = c.T0 + (uint)1;
    c.V0 = (int)c.T0 < 16 ? 1u : 0u;
    if (c.V0 == 0)
    break;
    c.A1 = c.A1 + (uint)6;
    }
    c.A1 = c.A1 + (uint)6;
L2:
    if (c.T0 != c.V1) {
    c.T0 = (uint)0U;
    break;}
    c.T0 = (uint)0U;
    c.A3 = (uint)0U;
    while (true) {
    Interrupts.Poll(c, m);
    c.A2 = c.T1 + c.A3;
    c.A1 = (uint)0U;
    while (true) {
    Interrupts.Poll(c, m);
    c.V0 = p.ReadU8(c.A2 + (uint)1);
    c.A1 = c.A1 + (uint)1;
    p.WriteU8(c.A2, (byte)c.V0);
    c.V0 = (int)c.A1 < 5 ? 1u : 0u;
    if (c.V0 == 0)
    break;
    c.A2 = c.A2 + (uint)1;
    }
    c.A2 = c.A2 + (uint)1;
    p.WriteU8(c.A2, (byte)0U);
    c.T0 = c.T0 + (uint)1;
    c.V0 = (int)c.T0 < 16 ? 1u : 0u;
    if (c.V0 == 0)
    break;
    c.A3 = c.A3 + (uint)6;
    }
    c.A3 = c.A3 + (uint)6;
    }
    // Sets A0 to the highest column index (0 to 5) that holds a nonzero byte in any row.
    c.T0 = (uint)0U;
    c.A0 = (uint)0U;
    c.A2 = (uint)0U;
    while (true) {
    Interrupts.Poll(c, m);
    c.A1 = (uint)0U;
    c.V1 = c.A2;
    c.V0 = c.V1 + c.A1;
    while (true) {
    Interrupts.Poll(c, m);
    c.V0 = c.T1 + c.V0;
    c.V0 = p.ReadU8(c.V0);
    if (c.V0 == 0) {
    c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
    } else {
    c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
    if (c.V0 != 0) {
    c.A0 = c.A1;}
    }
    c.A1 = c.A1 + (uint)1;
    c.V0 = (int)c.A1 < 6 ? 1u : 0u;
    if (c.V0 == 0)
    break;
    c.V0 = c.V1 + c.A1;
    }
    c.V0 = c.V1 + c.A1;
    c.T0 = c.T0 + (uint)1;
    c.V0 = (int)c.T0 < 16 ? 1u : 0u;
    if (c.V0 == 0)
    break;
    c.A2 = c.A2 + (uint)6;
    }
    c.A2 = c.A2 + (uint)6;
    // If any row has a nonzero high nibble in that column, the width grows by one, and one more is
    // added while it is below 6. Example: rightmost column 2 with a high nibble set gives 3, then
    // 4; without the high nibble it gives 3.
    c.T0 = (uint)0U;
    c.V1 = c.A0;
    while (true) {
    Interrupts.Poll(c, m);
    c.V0 = c.T1 + c.V1;
    c.V0 = p.ReadU8(c.V0);
    c.V0 = c.V0 & 240;
    if (c.V0 != 0) {
    c.V0 = (uint)16U;
    goto L3;}
    c.V0 = (uint)16U;
    c.T0 = c.T0 + (uint)1;
    c.V0 = (int)c.T0 < 16 ? 1u : 0u;
    if (c.V0 == 0)
    break;
    c.V1 = c.V1 + (uint)6;
    }
    c.V1 = c.V1 + (uint)6;
    c.V0 = (uint)16U;
L3:
    if (c.T0 == c.V0) {
    c.V0 = (int)c.A0 < 6 ? 1u : 0u;
    } else {
    c.V0 = (int)c.A0 < 6 ? 1u : 0u;
    c.A0 = c.A0 + (uint)1;
    c.V0 = (int)c.A0 < 6 ? 1u : 0u;
    }
    if (c.V0 == 0) {
    c.T0 = (uint)0U;
    } else {
    c.T0 = (uint)0U;
    c.A0 = c.A0 + (uint)1;
    }
    // Copies each 6-byte row to destination plus current position plus row index times stride,
    // with the stride taken as 16 bits.
    c.A3 = c.S5 & 65535;
    c.A1 = (uint)0U;
    while (true) {
    Interrupts.Poll(c, m);
    c.V1 = p.ReadU8(c.T1);
    c.T1 = c.T1 + (uint)1;
    c.V0 = p.ReadU16(c.S2);
    c.T0 = c.T0 + (uint)1;
    c.V0 = c.V0 + c.A1;
    c.A2 = c.S4 + c.V0;
    p.WriteU8(c.A2, (byte)c.V1);
    c.A2 = c.A2 + (uint)1;
    c.V0 = p.ReadU8(c.T1);
    c.T1 = c.T1 + (uint)1;
    c.A1 = c.A1 + c.A3;
    p.WriteU8(c.A2, (byte)c.V0);
    c.A2 = c.A2 + (uint)1;
    c.V0 = p.ReadU8(c.T1);
    c.T1 = c.T1 + (uint)1;
    p.WriteU8(c.A2, (byte)c.V0);
    c.A2 = c.A2 + (uint)1;
    c.V0 = p.ReadU8(c.T1);
    c.T1 = c.T1 + (uint)1;
    p.WriteU8(c.A2, (byte)c.V0);
    c.A2 = c.A2 + (uint)1;
    c.V0 = p.ReadU8(c.T1);
    c.T1 = c.T1 + (uint)1;
    p.WriteU8(c.A2, (byte)c.V0);
    c.V0 = p.ReadU8(c.T1);
    p.WriteU8(c.A2 + (uint)1, (byte)c.V0);
    c.V0 = (int)c.T0 < 16 ? 1u : 0u;
    if (c.V0 == 0)
    break;
    c.T1 = c.T1 + (uint)1;
    }
    c.T1 = c.T1 + (uint)1;
    // Returns the advanced string pointer and adds the width plus S3 to the stored position.
    c.V0 = c.S1;
    c.V1 = p.ReadU16(c.S2);
    c.A0 = c.A0 + c.S3;
    c.V1 = c.V1 + c.A0;
    p.WriteU16(c.S2, (ushort)c.V1);
    c.RA = p.ReadU32(c.SP + 40);
    c.S5 = p.ReadU32(c.SP + 36);
    c.S4 = p.ReadU32(c.SP + 32);
    c.S3 = p.ReadU32(c.SP + 28);
    c.S2 = p.ReadU32(c.SP + 24);
    c.S1 = p.ReadU32(c.SP + 20);
    c.S0 = p.ReadU32(c.SP + 16);
    c.SP = c.SP + 48;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityRelicOrb_cen(CpuContext c, IMemory m)
{
    // When the pre-hook returns false, the implementation is skipped.
    if (!PreHook.Run((Func<CpuContext, IMemory, bool>)Recompiled.Translation.ScriptFunctions_cen.EntityRelicOrb_cen, c, m)) {
    return;
    }
    EntityRelicOrb_cen_Impl(c, m);
}

}
