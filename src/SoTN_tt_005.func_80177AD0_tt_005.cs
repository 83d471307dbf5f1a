/*
 * Runs one step of a state machine for the entity whose address arrives in A0, keeping the step
 * number in the 16-bit field at +0x2C. The first step gets a record index from a function pointer,
 * stores it at +0x64, and fills a chain of ten linked 0x34-byte records. Later steps change a
 * width (+0x80) and the fields +0x82, +0x84 and +0x86 each call, moving on when a value or counter
 * crosses its limit. Most paths end at L_updatePrims, which copies these fields into the same
 * record chain; the last step destroys the entity. func_80177F70 only wraps a call to
 * func_80178A3C.
 */
#nullable disable
#pragma warning disable CS0219
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
public static partial class SoTN_tt_005 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80177AD0_tt_005(CpuContext c, IMemory m) {
    PSMemory bm = (PSMemory)m;
    // Saves S0-S4 and RA in a 0x28-byte frame that L_return restores; S3 holds the entity pointer
    // for the whole step.
    c.SP -= 0x28;
    bm.WriteU32(c.SP + 0x1C, c.S3);
    c.S3 = c.A0;
    bm.WriteU32(c.SP + 0x24, c.RA);
    bm.WriteU32(c.SP + 0x20, c.S4);
    bm.WriteU32(c.SP + 0x18, c.S2);
    bm.WriteU32(c.SP + 0x14, c.S1);
    bm.WriteU32(c.SP + 0x10, c.S0);
    // Only steps 0-5 go through the jump table; any higher step skips straight to refreshing the
    // records.
    c.V1 = bm.ReadU16(c.S3 + 0x2C);
    c.V0 = c.V1 < 6 ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
        goto L_updatePrims;
    }
    c.V0 = c.V1 << 2;
    c.At = 0x80170000u;
    c.At += c.V0;
    // Reads the step's handler address from a word table at 0x80173964, indexed by step times 4.
    c.V0 = bm.ReadU32(c.At + 0x3964);
    switch (c.V0) {
    case 0x80177B1C: goto L_80177B1C;
    case 0x80177CC0: goto L_80177CC0;
    case 0x80177CE8: goto L_80177CE8;
    case 0x80177D08: goto L_80177D08;
    case 0x80177D60: goto L_80177D60;
    case 0x80177D98: goto L_80177D98;
    case 0x80178A78: goto L_80178A78;
    case 0x80178AB8: goto L_80178AB8;
    case 0x80178ADC: goto L_80178ADC;
    case 0x80178AF0: goto L_80178AF0;
    case 0x80178B14: goto L_80178B14;
    case 0x80178B38: goto L_80178B38;
    case 0x80178B94: goto L_80178B94;
    case 0x80178BB8: goto L_80178BB8;
    case 0x80178BD8: goto L_80178BD8;
    }
    // A table entry that matches no label here is called through the dispatcher, and the method
    // returns right after it.
    Dispatcher.Call(c, m, c.V0);
    return;
L_80177B1C:
    c.A0 = 0x3;
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3848);
    c.A1 = 0xA;
    c.RA = 0x80177B34;
    Dispatcher.Call(c, m, c.V0);
    // Sign-extends the low 16 bits. A result of -1 is still stored at +0x64, but the entity is
    // then destroyed and no record is touched.
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = 0xFFFFFFFF;
    if (c.V0 == c.V1) {
        bm.WriteU32(c.S3 + 0x64, c.V0);
        goto L_destroySelf;
    }
    bm.WriteU32(c.S3 + 0x64, c.V0);
    c.V0 = 0xC800000;
    bm.WriteU32(c.S3 + 0x34, c.V0);
    c.V0 = bm.ReadU16(c.S3 + 0x14);
    c.V1 = (uint)(short)bm.ReadU16(c.S3 + 0x2);
    // When +0x14 is zero the X coordinate at +0x2 moves by +4, otherwise by -4.
    if (c.V0 != 0) {
        c.V0 = c.V1 - 0x4;
    } else {
        c.V0 = c.V1 - 0x4;
        c.V0 = c.V1 + 0x4;
    }
    c.V1 = bm.ReadU32(c.S3 + 0x64);
    c.A0 = 0x1C0;
    bm.WriteU16(c.S3 + 0x2, (ushort)c.V0);
    // Multiplies the index by 52 (0x34) through shifts and adds: 3v, 12v, 13v, 52v. For example,
    // index 2 gives 0x80086FEC + 104.
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V1 = 0x80080000u;
    c.V1 += 0x6FEC;
    c.S2 = c.V0 + c.V1;
    c.V0 = 0xFF;
    c.V1 = 0x435;
    bm.WriteU8(c.S2 + 0x2A, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x12, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x29, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x11, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x28, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x10, (byte)c.V0);
    bm.WriteU16(c.S2 + 0x26, (ushort)c.A0);
    bm.WriteU16(c.S2 + 0x32, (ushort)c.V1);
    // Offset 0 of each record points to the next one, so the first two records get the same byte
    // and halfword values before the loop starts.
    c.S2 = bm.ReadU32(c.S2);
    c.S4 = 0;
    bm.WriteU8(c.S2 + 0x2A, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x12, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x29, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x11, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x28, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x10, (byte)c.V0);
    bm.WriteU16(c.S2 + 0x26, (ushort)c.A0);
    bm.WriteU16(c.S2 + 0x32, (ushort)c.V1);
    // Fills the next eight records in the chain. For record i, angle a = i*256 and angle b =
    // (i+1)*256.
    while (true) {
        Interrupts.Poll(c, m);
        c.S1 = c.S4 << 8;
        c.A0 = c.S1;
        c.V0 = c.S4 + 1;
        c.S2 = bm.ReadU32(c.S2);
        c.V1 = bm.ReadU16(c.S3 + 0x2);
        c.S4 = c.V0;
        bm.WriteU16(c.S2 + 0x14, (ushort)c.V1);
        bm.WriteU16(c.S2 + 0x8, (ushort)c.V1);
        bm.WriteU16(c.S2 + 0x16, 0);
        bm.WriteU16(c.S2 + 0xA, 0);
        c.RA = 0x80177C0C;
        SoTN_main.rcos(c, m);
        c.S0 = c.S4 << 8;
        c.A0 = c.S0;
        // The rcos result is multiplied by 96 and then shifted right arithmetically by 12. For
        // example, 4096 gives an offset of 96, added to X at +0x20 (angle a) and +0x2C (angle b).
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.V0 = bm.ReadU16(c.S3 + 0x2);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.V0 + c.V1;
        bm.WriteU16(c.S2 + 0x20, (ushort)c.V0);
        c.RA = 0x80177C34;
        SoTN_main.rcos(c, m);
        c.A0 = c.S1;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 5;
        c.V0 = bm.ReadU16(c.S3 + 0x2);
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.V0 + c.V1;
        bm.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
        c.RA = 0x80177C58;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        // The rsin result is multiplied by 3 and then shifted right by 7. For example, 4096 gives
        // 96, stored at +0x22 (angle a) and +0x2E (angle b).
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 >>= 7;
        bm.WriteU16(c.S2 + 0x22, (ushort)c.V1);
        c.RA = 0x80177C70;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 >>= 7;
        c.V0 = 0x1C0;
        bm.WriteU16(c.S2 + 0x26, (ushort)c.V0);
        c.V0 = 0x435;
        bm.WriteU16(c.S2 + 0x32, (ushort)c.V0);
        // S4 has already been incremented, so the loop ends after i = 7. The final +0x2E store is
        // done after the break.
        c.V0 = (uint)((int)c.S4 < 8 ? 1 : 0);
        if (c.V0 == 0) {
            break;
        }
        bm.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
    }
    bm.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
    // Sets the starting values: width +0x80 = 0x10, +0x82 = 0, +0x84 = 0x40, +0x86 = 0. Then it
    // moves to the next step.
    c.V1 = bm.ReadU16(c.S3 + 0x2C);
    c.V0 = 0x10;
    bm.WriteU16(c.S3 + 0x80, (ushort)c.V0);
    c.V0 = 0x40;
    bm.WriteU16(c.S3 + 0x82, 0);
    bm.WriteU16(c.S3 + 0x84, (ushort)c.V0);
    bm.WriteU16(c.S3 + 0x86, 0);
    c.V1 += 0x1;
    bm.WriteU16(c.S3 + 0x2C, (ushort)c.V1);
    goto L_updatePrims;
L_80177CC0:
    c.V1 = bm.ReadU16(c.S3 + 0x86);
    c.V0 = bm.ReadU16(c.S3 + 0x82);
    c.V1 += 0x4;
    c.V0 += 0x10;
    bm.WriteU16(c.S3 + 0x82, (ushort)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
    bm.WriteU16(c.S3 + 0x86, (ushort)c.V1);
    goto L_checkDone;
L_80177CE8:
    c.V0 = bm.ReadU16(c.S3 + 0x7C);
    c.V0 += 0x1;
    bm.WriteU16(c.S3 + 0x7C, (ushort)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
    goto L_checkDone;
L_80177D08:
    c.V0 = bm.ReadU16(c.S3 + 0x84);
    c.V0 += 0x4;
    bm.WriteU16(c.S3 + 0x84, (ushort)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
    if (c.V0 != 0) {
        c.V0 = 0xFF;
    } else {
        c.V0 = 0xFF;
        bm.WriteU16(c.S3 + 0x84, (ushort)c.V0);
    }
    // Grows the width by 4 per call. From 0x10 it takes 60 calls to reach 256; then +0x7C is reset
    // to 0 for the next counter step.
    c.V0 = bm.ReadU16(c.S3 + 0x80);
    c.V0 += 0x4;
    bm.WriteU16(c.S3 + 0x80, (ushort)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
    if (c.V0 != 0) {
        goto L_updatePrims;
    }
    c.V0 = bm.ReadU16(c.S3 + 0x2C);
    bm.WriteU16(c.S3 + 0x7C, 0);
    goto L_nextState;
L_80177D60:
    c.V0 = bm.ReadU16(c.S3 + 0x7C);
    c.V0 += 0x1;
    bm.WriteU16(c.S3 + 0x7C, (ushort)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 61 ? 1 : 0);
// Shared tail: V0 is nonzero while the current step's limit has not been reached. Otherwise the
// step number is incremented.
L_checkDone:
    if (c.V0 != 0) {
        goto L_updatePrims;
    }
    c.V0 = bm.ReadU16(c.S3 + 0x2C);
L_nextState:
    c.V0 += 0x1;
    bm.WriteU16(c.S3 + 0x2C, (ushort)c.V0);
    goto L_updatePrims;
L_80177D98:
    c.V0 = bm.ReadU16(c.S3 + 0x86);
    c.V0 -= 0x1;
    bm.WriteU16(c.S3 + 0x86, (ushort)c.V0);
    c.V0 <<= 16;
    if ((int)c.V0 < 0) {
        bm.WriteU16(c.S3 + 0x86, 0);
    }
    // Decreases +0x84 by 4, but never lets it go below 0x40.
    c.V0 = bm.ReadU16(c.S3 + 0x84);
    c.V0 -= 0x4;
    bm.WriteU16(c.S3 + 0x84, (ushort)c.V0);
    c.V0 <<= 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
    if (c.V0 == 0) {
        c.V0 = 0x40;
    } else {
        c.V0 = 0x40;
        bm.WriteU16(c.S3 + 0x84, (ushort)c.V0);
    }
    // Shrinks the width by 8 per call. From 256 it takes 32 calls to reach 0, and then the entity
    // is destroyed.
    c.V0 = bm.ReadU16(c.S3 + 0x80);
    c.V0 -= 0x8;
    bm.WriteU16(c.S3 + 0x80, (ushort)c.V0);
    c.V0 <<= 16;
    if ((int)c.V0 > 0) {
        goto L_updatePrims;
    }
L_destroySelf:
    c.A0 = c.S3;
    c.RA = 0x80177E04;
    DestroyEntity_tt_005(c, m);
    goto L_return;
L_updatePrims:
    c.A0 = 0x80080000u;
    c.A0 += 0x6FEC;
    c.V1 = bm.ReadU32(c.S3 + 0x64);
    c.A1 = (uint)(short)bm.ReadU16(c.S3 + 0x2);
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V1 = (uint)(short)bm.ReadU16(c.S3 + 0x80);
    // The first record's edge is X minus the width, clamped at 0. For example, X = 100 and width
    // 0x40 give 36.
    c.V1 = c.A1 - c.V1;
    if ((int)c.V1 >= 0) {
        c.S2 = c.V0 + c.A0;
    } else {
        c.S2 = c.V0 + c.A0;
        c.V1 = 0;
    }
    c.V0 = c.V1;
    bm.WriteU16(c.S2 + 0x20, (ushort)c.V0);
    bm.WriteU16(c.S2 + 0x8, (ushort)c.V0);
    c.V0 = bm.ReadU16(c.S3 + 0x2);
    bm.WriteU16(c.S2 + 0x16, 0);
    bm.WriteU16(c.S2 + 0xA, 0);
    bm.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
    bm.WriteU16(c.S2 + 0x14, (ushort)c.V0);
    c.V0 = bm.ReadU16(c.S3 + 0x82);
    bm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
    bm.WriteU16(c.S2 + 0x22, (ushort)c.V0);
    // Copies only the low byte of +0x84 into six byte fields of the record.
    c.V0 = bm.ReadU8(c.S3 + 0x84);
    bm.WriteU8(c.S2 + 0x1E, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x6, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x1D, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x5, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x1C, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x4, (byte)c.V0);
    // The second record's edge is X plus the width, capped at 0x100. For example, X = 200 and
    // width 0x40 give 264, so 0x100 is used.
    c.V1 = (uint)(short)bm.ReadU16(c.S3 + 0x2);
    c.V0 = (uint)(short)bm.ReadU16(c.S3 + 0x80);
    c.S2 = bm.ReadU32(c.S2);
    c.V1 = c.V1 + c.V0;
    c.V0 = (uint)((int)c.V1 < 257 ? 1 : 0);
    if (c.V0 != 0) {
        c.S4 = 0;
    } else {
        c.S4 = 0;
        c.V1 = 0x100;
    }
    c.V0 = c.V1;
    bm.WriteU16(c.S2 + 0x20, (ushort)c.V0);
    bm.WriteU16(c.S2 + 0x8, (ushort)c.V0);
    c.V0 = bm.ReadU16(c.S3 + 0x2);
    bm.WriteU16(c.S2 + 0x16, 0);
    bm.WriteU16(c.S2 + 0xA, 0);
    bm.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
    bm.WriteU16(c.S2 + 0x14, (ushort)c.V0);
    c.V0 = bm.ReadU16(c.S3 + 0x82);
    bm.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
    bm.WriteU16(c.S2 + 0x22, (ushort)c.V0);
    c.V0 = bm.ReadU8(c.S3 + 0x84);
    bm.WriteU8(c.S2 + 0x1E, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x6, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x1D, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x5, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x1C, (byte)c.V0);
    bm.WriteU8(c.S2 + 0x4, (byte)c.V0);
    // For the eight records after those two, the low byte of +0x86 goes into bytes 0x4-0x6 and
    // 0x10-0x12, and bytes 0x1C-0x1E and 0x28-0x2A are set to 0.
    while (true) {
        Interrupts.Poll(c, m);
        c.S2 = bm.ReadU32(c.S2);
        c.V0 = bm.ReadU8(c.S3 + 0x86);
        c.S4 += 0x1;
        bm.WriteU8(c.S2 + 0x12, (byte)c.V0);
        bm.WriteU8(c.S2 + 0x6, (byte)c.V0);
        bm.WriteU8(c.S2 + 0x11, (byte)c.V0);
        bm.WriteU8(c.S2 + 0x5, (byte)c.V0);
        bm.WriteU8(c.S2 + 0x10, (byte)c.V0);
        bm.WriteU8(c.S2 + 0x4, (byte)c.V0);
        c.V0 = (uint)((int)c.S4 < 8 ? 1 : 0);
        bm.WriteU8(c.S2 + 0x2A, 0);
        bm.WriteU8(c.S2 + 0x1E, 0);
        bm.WriteU8(c.S2 + 0x29, 0);
        bm.WriteU8(c.S2 + 0x1D, 0);
        bm.WriteU8(c.S2 + 0x28, 0);
        if (c.V0 == 0) {
            break;
        }
        bm.WriteU8(c.S2 + 0x1C, 0);
    }
    bm.WriteU8(c.S2 + 0x1C, 0);
L_return:
    c.RA = bm.ReadU32(c.SP + 0x24);
    c.S4 = bm.ReadU32(c.SP + 0x20);
    c.S3 = bm.ReadU32(c.SP + 0x1C);
    c.S2 = bm.ReadU32(c.SP + 0x18);
    c.S1 = bm.ReadU32(c.SP + 0x14);
    c.S0 = bm.ReadU32(c.SP + 0x10);
    c.SP += 0x28;
    return;
L_80178A78:
    c.V1 = 0x80040000u;
    c.V1 = bm.ReadU32(c.V1 - 0x38FC);
    c.V0 = 0x4020000u;
    if (c.V1 != 0) {
        bm.WriteU32(c.S0 + 0x34, c.V0);
        goto L_80178BD8;
    }
    bm.WriteU32(c.S0 + 0x34, c.V0);
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3780);
    c.RA = 0x80178AA0;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 == 0) {
        c.A0 = 0x10;
        goto L_storeState;
    }
    c.A0 = 0x10;
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3824);
    goto L_callHandler;
L_80178AB8:
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x377C);
    c.RA = 0x80178ACC;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 != 0) {
        goto L_advanceState;
    }
    goto L_storeState;
L_80178ADC:
    c.A0 = bm.ReadU16(c.S0 + 0x30);
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3824);
    goto L_callHandler;
L_80178AF0:
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3808);
    c.RA = 0x80178B04;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 != 0) {
        goto L_advanceState;
    }
    goto L_storeState;
L_80178B14:
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3808);
    c.RA = 0x80178B28;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 != 0) {
        goto L_storeState;
    }
    goto L_advanceState;
L_80178B38:
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x38F8);
    c.V0 = c.V0 & 0x60;
    if (c.V0 != 0) {
        c.V0 = 0x63;
        goto L_storeAndDestroy;
    }
    c.V0 = 0x63;
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3780);
    c.RA = 0x80178B64;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 == 0) {
        c.A0 = 0x11;
        goto L_storeState;
    }
    c.A0 = 0x11;
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3824);
L_callHandler:
    c.RA = 0x80178B80;
    Dispatcher.Call(c, m, c.V0);
L_advanceState:
    c.V0 = bm.ReadU16(c.S0 + 0x2C);
    c.V0 += 0x1;
    bm.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
    goto L_storeState;
L_80178B94:
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x377C);
    c.RA = 0x80178BA8;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 == 0) {
        c.V0 = 0x63;
        goto L_storeState;
    }
    c.V0 = 0x63;
    goto L_storeAndDestroy;
L_80178BB8:
    c.V0 = 0x80040000u;
    c.V0 = bm.ReadU32(c.V0 - 0x3824);
    c.A0 = 0xA;
    c.RA = 0x80178BCC;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = 0x4;
    bm.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
    goto L_storeState;
L_80178BD8:
    c.V0 = 0x63;
L_storeAndDestroy:
    c.At = 0x80170000u;
    bm.WriteU32(c.At + 0x3668, c.V0);
    c.A0 = c.S0;
    c.RA = 0x80178BEC;
    DestroyEntity_tt_005(c, m);
    goto L_restore;
L_storeState:
    c.V0 = bm.ReadU16(c.S0 + 0x2C);
    c.At = 0x80170000u;
    bm.WriteU32(c.At + 0x3668, c.V0);
L_restore:
    c.RA = bm.ReadU32(c.SP + 0x14);
    c.S0 = bm.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

/// <summary>
/// Calls func_80178A3C inside its own 0x18-byte frame that keeps RA, so control comes back to this
/// method's caller.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80177F70(CpuContext c, IMemory m) {
    PSMemory bm = (PSMemory)m;
    c.SP -= 0x18;
    bm.WriteU32(c.SP + 0x10, c.RA);
    c.RA = 0x80177F80;
    func_80178A3C(c, m);
    c.RA = bm.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

}
}
