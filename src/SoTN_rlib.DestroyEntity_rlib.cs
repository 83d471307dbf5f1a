/*
 * Entity helper routines that act on a CpuContext register file and PSMemory: arguments come in
 * A0–A3 and results are left in V0. Several routines work on 0xBC-byte records, either given in A0
 * or found through the pointer word at 0x80070000-0x3C48, using the words at +0x0/+0x4/+0x8/+0xC,
 * a flag word at +0x34 and animation halfwords at +0x50/+0x52/+0x56. Routines that call others
 * first push a frame by lowering SP, save RA and the S registers they use, and reload them in the
 * same slots before raising SP again. Indirect calls go through Dispatcher.Call with a target
 * address read from memory, and long loops call Interrupts.Poll once per iteration.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_rlib {
/// <summary>
/// Clears one record of 0x2F words (188 bytes, the same 0xBC stride used by
/// RLIB_DestroyEntitiesFromIndex). If bit 0x800000 of the +0x34 flag word is set, it first makes an
/// indirect call through the word at 0x80040000-0x384C, passing the record's +0x64 word in A0. The
/// test runs before the zeroing because the zeroing erases both the flag and that argument.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DestroyEntity_rlib(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.SP -= 0x18;
    pm.WriteU32(c.SP + 0x10, c.S0);
    // S0 keeps the record address across the dispatched call, which replaces A0.
    c.S0 = c.A0;
    pm.WriteU32(c.SP + 0x14, c.RA);
    c.V0 = pm.ReadU32(c.S0 + 0x34);
    c.V1 = 0x800000;
    c.V0 &= c.V1;
    if (c.V0 != 0) {
        c.V0 = 0x80040000;
        c.V0 = pm.ReadU32(c.V0 - 0x384C);
        c.A0 = pm.ReadU32(c.S0 + 0x64);
        c.RA = 0x801A5FB0;
        Dispatcher.Call(c, m, c.V0);
    }
    // V1 counts 0..46 and the loop exits once V1 reaches 47, so exactly 47 words from S0 are
    // zeroed.
    c.A0 = c.S0;
    c.A1 = 0x2F;
    c.V1 = 0;
    while (true) {
        Interrupts.Poll(c, m);
        pm.WriteU32(c.A0, 0);
        c.V1 += 1;
        c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
        if (c.V0 == 0) break;
        c.A0 += 4;
    }
    // Leaves A0 pointing just past the record (S0 + 0xBC).
    c.A0 += 4;
    c.RA = pm.ReadU32(c.SP + 0x14);
    c.S0 = pm.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

/// <summary>
/// Clears every 0xBC-byte record from the given index up to, but not including, address
/// 0x80080000-0x10E4, calling DestroyEntity_rlib on each. S0 and S1 hold the cursor and the end
/// bound across those calls.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_DestroyEntitiesFromIndex(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.SP -= 0x20;
    // Takes only the low 16 bits of the index, sign-extended. The shifts and subtraction then
    // compute index*0xBC: with index 2, 2*2+2=6, 6<<4=96, 96-2=94, 94<<2=376=0x178.
    c.A0 = (uint)(short)c.A0;
    c.V0 = c.A0 << 1;
    c.V0 += c.A0;
    c.V0 <<= 4;
    c.V0 -= c.A0;
    c.V0 <<= 2;
    c.V1 = 0x80070000;
    c.V1 += 0x33D8;
    pm.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.V0 + c.V1;
    c.V1 = 0x80080000;
    c.V1 -= 0x10E4;
    // Loops only while the start address is below the end bound. An index that lands at or past
    // the end clears nothing, but S1 is still saved so the restore at the end reads a valid slot.
    c.V0 = c.S0 < c.V1 ? 1u : 0u;
    pm.WriteU32(c.SP + 0x18, c.RA);
    if (c.V0 == 0) {
        pm.WriteU32(c.SP + 0x14, c.S1);
    } else {
        pm.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.V1;
        do {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801A6038;
            DestroyEntity_rlib(c, m);
            c.S0 += 0xBC;
            c.V0 = c.S0 < c.S1 ? 1u : 0u;
        } while (c.V0 != 0);
    }
    c.RA = pm.ReadU32(c.SP + 0x18);
    c.S1 = pm.ReadU32(c.SP + 0x14);
    c.S0 = pm.ReadU32(c.SP + 0x10);
    c.SP += 0x20;
}

/// <summary>
/// Sets one bit in the bit array at 0x80097428, selected by the halfword at +0x32 of the record in
/// A0. Stored value n selects bit n-1. A stored 0 returns at once with no write.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_PreventEntityFromRespawning(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.A0 = pm.ReadU16(c.A0 + 0x32);
    if (c.A0 == 0) {
        c.A0 -= 1;
        return;
    }
    c.A0 -= 1;
    // Word index is (n-1)>>5 and bit is (n-1)&31. For example, a stored 40 gives 39, which selects
    // word 1 (byte offset 4) and bit 7.
    c.V1 = c.A0 >> 5 & 0xFFFF;
    c.V0 = 0x80090000;
    c.V0 += 0x7428;
    c.V1 <<= 2;
    c.V1 += c.V0;
    c.A0 &= 0x1F;
    c.V0 = 1;
    c.A1 = pm.ReadU32(c.V1);
    c.V0 = c.V0 << (int)(c.A0 & 0x1F);
    c.V0 |= c.A1;
    pm.WriteU32(c.V1, c.V0);
}

/// <summary>
/// Steps a frame table of byte pairs (duration, frame) at A0 for the record in A1. +0x50 is the
/// pair index, +0x52 the remaining count and +0x56 the current frame. V0 is 1 when the same frame
/// continues and 0x81 when a new pair was just loaded. It is 0 on a wrap to the start or when the
/// pair's duration byte is 0xFF.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_AnimateEntity(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.A3 = 0;
    c.V0 = pm.ReadU16(c.A1 + 0x50);
    c.V1 = (uint)(short)pm.ReadU16(c.A1 + 0x52);
    // Each pair is two bytes, so the byte offset is index*2, truncated to 16 bits.
    c.V0 <<= 1;
    c.V0 = (ushort)c.V0;
    // A nonzero count skips the table lookup and goes straight to the shared tail, which only
    // counts down.
    if (c.V1 != 0) {
        c.A2 = c.A0 + c.V0;
    } else {
        c.A2 = c.A0 + c.V0;
        c.V1 = pm.ReadU8(c.A2);
        // A zero duration byte wraps the table. Index becomes 1 and the count and frame come from
        // pair 0, but the count is not decremented in this call, and the result is 0.
        if (c.V1 == 0) {
            c.V0 = 0xFF;
            c.A2 = c.A0;
            pm.WriteU16(c.A1 + 0x50, 0);
            pm.WriteU16(c.A1 + 0x52, 0);
            c.V1 = pm.ReadU8(c.A2);
            c.V0 = 0;
            pm.WriteU16(c.A1 + 0x52, (ushort)c.V1);
            c.V1 = pm.ReadU16(c.A1 + 0x50);
            c.A0 = pm.ReadU8(c.A2 + 0x1);
            c.V1 += 1;
            pm.WriteU16(c.A1 + 0x50, (ushort)c.V1);
            pm.WriteU16(c.A1 + 0x56, (ushort)c.A0);
            return;
        }
        // A duration of 0xFF stops the animation: no field changes and the result is 0.
        c.V0 = 0xFF;
        if (c.V1 != c.V0) {
            c.A3 = 0x80;
        } else {
            c.A3 = 0x80;
            c.V0 = 0;
            return;
        }
        // Loads a new pair and advances A2 past it, so the tail's read at A2-1 fetches this pair's
        // frame byte again. For table {4, 7, 0xFF}, the first call sets count 4, then 3, frame 7
        // and returns 0x81. The next three calls return 1, and the fourth call hits 0xFF and
        // returns 0.
        c.V0 = pm.ReadU8(c.A2);
        c.A2 += 1;
        pm.WriteU16(c.A1 + 0x52, (ushort)c.V0);
        c.V1 = pm.ReadU8(c.A2);
        c.V0 = pm.ReadU16(c.A1 + 0x50);
        c.A2 += 1;
        c.V0 += 1;
        pm.WriteU16(c.A1 + 0x50, (ushort)c.V0);
        pm.WriteU16(c.A1 + 0x56, (ushort)c.V1);
    }
    // Shared tail: decrements the count and rewrites +0x56 from the frame byte of the pair before
    // the current index. A3 (0 or 0x80) OR 1 becomes the result.
    c.V1 = pm.ReadU16(c.A1 + 0x52);
    c.V0 = c.A3 | 1;
    c.V1 -= 1;
    pm.WriteU16(c.A1 + 0x52, (ushort)c.V1);
    c.V1 = pm.ReadU8(c.A2 - 0x1);
    c.V0 &= 0xFF;
    pm.WriteU16(c.A1 + 0x56, (ushort)c.V1);
}

/// <summary>
/// Works like RLIB_AnimateEntity for the same A0 table and A1 record, but adds a per-record extra
/// at byte +0xBB to every duration loaded. The extra is recomputed only on a wrap, from Random_rlib
/// and the scale byte in A2. Return values match: 1, 0x81, 0 on wrap or 0xFF. Every exit goes
/// through RestoreUnkAnimFuncFrame to pop the 0x20-byte frame.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_UnkAnimFunc(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.SP -= 0x20;
    pm.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A1;
    pm.WriteU32(c.SP + 0x1C, c.RA);
    pm.WriteU32(c.SP + 0x18, c.S2);
    pm.WriteU32(c.SP + 0x14, c.S1);
    c.V0 = pm.ReadU16(c.S0 + 0x50);
    c.A1 = 0;
    c.V0 <<= 1;
    c.V0 = (ushort)c.V0;
    c.S1 = c.A0 + c.V0;
    c.V0 = (uint)(short)pm.ReadU16(c.S0 + 0x52);
    if (c.V0 != 0) {
        // A2 is copied into S2 so the scale survives the Random_rlib call on the wrap path.
        c.S2 = c.A2;
    } else {
        c.S2 = c.A2;
        c.V1 = pm.ReadU8(c.S1);
        if (c.V1 == 0) {
            c.V0 = 0xFF;
            c.S1 = c.A0;
            pm.WriteU16(c.S0 + 0x50, 0);
            pm.WriteU16(c.S0 + 0x52, 0);
            c.RA = 0x801A6200;
            // The value Random_rlib leaves in V0 is multiplied as a signed 32-bit number by the
            // low byte of A2, and the product is shifted right 8 (arithmetic). For example, a
            // scale of 0x40 and V0 of 0x80 give 0x2000>>8 = 0x20. Only the low byte is kept at
            // +0xBB.
            Random_rlib(c, m);
            c.V1 = c.S2 & 0xFF;
            long product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            pm.WriteU8(c.S0 + 0xBB, (byte)c.V0);
            c.V1 = pm.ReadU8(c.S1);
            c.A0 = pm.ReadU8(c.S0 + 0xBB);
            c.V0 = 0;
            // On a wrap the count becomes pair 0's duration plus the new extra, and as in
            // RLIB_AnimateEntity it is not decremented in this call.
            c.V1 += c.A0;
            pm.WriteU16(c.S0 + 0x52, (ushort)c.V1);
            c.V1 = pm.ReadU16(c.S0 + 0x50);
            c.A0 = pm.ReadU8(c.S1 + 0x1);
            c.V1 += 1;
            pm.WriteU16(c.S0 + 0x50, (ushort)c.V1);
            pm.WriteU16(c.S0 + 0x56, (ushort)c.A0);
            RestoreUnkAnimFuncFrame(c, pm);
            return;
        }
        c.V0 = 0xFF;
        if (c.V1 != c.V0) {
            c.A1 = 0x80;
        } else {
            c.A1 = 0x80;
            c.V0 = 0;
            RestoreUnkAnimFuncFrame(c, pm);
            return;
        }
        c.V0 = pm.ReadU8(c.S1);
        c.S1 += 1;
        c.V1 = pm.ReadU8(c.S0 + 0xBB);
        // Later pairs reuse the +0xBB extra stored at the last wrap.
        c.V0 += c.V1;
        pm.WriteU16(c.S0 + 0x52, (ushort)c.V0);
        c.V1 = pm.ReadU8(c.S1);
        c.V0 = pm.ReadU16(c.S0 + 0x50);
        c.S1 += 1;
        c.V0 += 1;
        pm.WriteU16(c.S0 + 0x50, (ushort)c.V0);
        pm.WriteU16(c.S0 + 0x56, (ushort)c.V1);
    }
    c.V1 = pm.ReadU16(c.S0 + 0x52);
    c.V0 = c.A1 | 1;
    c.V1 -= 1;
    pm.WriteU16(c.S0 + 0x52, (ushort)c.V1);
    c.V1 = pm.ReadU8(c.S1 - 0x1);
    c.V0 &= 0xFF;
    pm.WriteU16(c.S0 + 0x56, (ushort)c.V1);
    RestoreUnkAnimFuncFrame(c, pm);
}

/// <summary>
/// Reloads RA and S0–S2 from the slots RLIB_UnkAnimFunc filled, then pops its 0x20-byte frame.
/// Called exactly once on each of that routine's three exits, and only valid with SP still at the
/// value that routine set.
/// </summary>
private static void RestoreUnkAnimFuncFrame(CpuContext c, PSMemory pm) {
    c.RA = pm.ReadU32(c.SP + 0x1C);
    c.S2 = pm.ReadU32(c.SP + 0x18);
    c.S1 = pm.ReadU32(c.SP + 0x14);
    c.S0 = pm.ReadU32(c.SP + 0x10);
    c.SP += 0x20;
}

/// <summary>
/// Returns in V0 the absolute 16-bit difference between the halfword at +2 of the record pointed to
/// by the word at 0x80070000-0x3C48 and the halfword at 0x800733DA, which is +2 of the first record
/// in the 0xBC-stride region.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_GetDistanceToPlayerX(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = pm.ReadU32(c.V0 - 0x3C48);
    c.V1 = pm.ReadU16(c.V0 + 0x2);
    c.V0 = 0x80070000;
    c.V0 = pm.ReadU16(c.V0 + 0x33DA);
    c.V1 = c.V1 - c.V0;
    c.V0 = c.V1 << 16;
    // The sign is taken from bit 15 of the 32-bit difference, so the subtraction wraps as 16-bit.
    // For example, 0x10-0x30 gives 0xFFFFFFE0, which is negative, so the result is 0x20. A
    // difference of -32768 stays -32768 after negation and sign extension.
    if (((int)c.V0 >= 0)) {
        c.A0 = c.V1;
    } else {
        c.A0 = c.V1;
        c.A0 = 0 - c.V1;
    }
    c.V0 = c.A0 << 16;
    c.V0 = (uint)(((int)c.V0) >> 16);
}

/// <summary>
/// Same comparison as RLIB_GetDistanceToPlayerX but on the halfwords at +6 and 0x800733DE. Both are
/// sign-extended first and the absolute value is taken in 32 bits, so results up to 65535 come back
/// unchanged instead of being cut to 16 bits.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A62B4_rlib(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = pm.ReadU32(c.V0 - 0x3C48);
    c.V1 = (uint)(short)pm.ReadU16(c.V0 + 0x6);
    c.V0 = 0x80070000;
    c.V0 = (uint)(short)pm.ReadU16(c.V0 + 0x33DE);
    c.V0 = c.V1 - c.V0;
    if (((int)c.V0 < 0)) {
        c.V0 = 0 - c.V0;
    }
}

/// <summary>
/// Returns a two-bit side mask: bit 0 is set when the halfword at 0x800733DA is less than the
/// pointed-to record's +2, and bit 1 when 0x800733DE is less than its +6. Both comparisons are
/// signed 16-bit. For example, a smaller value on both axes gives 3, and larger or equal values on
/// both give 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_GetSideToPlayer(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.A0 = 0x80070000;
    c.A0 = pm.ReadU32(c.A0 - 0x3C48);
    c.V0 = 0x80070000;
    c.V0 = (uint)(short)pm.ReadU16(c.V0 + 0x33DA);
    c.V1 = (uint)(short)pm.ReadU16(c.A0 + 0x2);
    c.A1 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
    c.V1 = (uint)(short)pm.ReadU16(c.A0 + 0x6);
    c.V0 = 0x80070000;
    c.V0 = (uint)(short)pm.ReadU16(c.V0 + 0x33DE);
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
    if (c.V0 == 0) {
        c.A0 = c.A1;
    } else {
        c.A0 = c.A1;
        c.A0 = c.A1 | 2;
    }
    c.V0 = c.A0;
}

/// <summary>
/// Adds the +0x8 word to the +0x0 word and the +0xC word to the +0x4 word of the pointed-to record.
/// The halfwords at +2 and +6 read by the other routines lie inside these two words.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A632C(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = pm.ReadU32(c.V0 - 0x3C48);
    c.V1 = pm.ReadU32(c.V0 + 0);
    c.A1 = pm.ReadU32(c.V0 + 0x8);
    c.A0 = pm.ReadU32(c.V0 + 0x4);
    c.A2 = pm.ReadU32(c.V0 + 0xC);
    c.V1 = c.V1 + c.A1;
    c.A0 = c.A0 + c.A2;
    pm.WriteU32(c.V0 + 0, c.V1);
    pm.WriteU32(c.V0 + 0x4, c.A0);
}

/// <summary>
/// Adds 0x4000 to the +0xC word of the pointed-to record unless it is already above 0x5FFFF
/// (signed). The stored value can therefore reach at most 0x63FFF. For example, 0x5C000 becomes
/// 0x60000, and the next call leaves it unchanged. V0 always ends as the old value plus 0x4000,
/// whether or not it was stored.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_FallEntity(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.A0 = 0x80070000;
    c.A0 = pm.ReadU32(c.A0 - 0x3C48);
    c.V0 = 0x50000;
    c.V1 = pm.ReadU32(c.A0 + 0xC);
    c.V0 |= 0xFFFF;
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
    if (c.V0 != 0) {
        c.V0 = c.V1 + 0x4000;
        return;
    }
    c.V0 = c.V1 + 0x4000;
    pm.WriteU32(c.A0 + 0xC, c.V0);
}

/// <summary>
/// Moves the pointed-to record with func_801A632C and RLIB_FallEntity, then, if its +0xC word is
/// not negative, probes up to four points from the list at A0. Each probe calls the routine whose
/// address is at 0x80040000-0x3844, with x in A0, y in A1 and a result buffer in A2. On a landing
/// it may adjust +6, zeroes +8 and +0xC on some paths, and clears bit 0x10000000 of +0x34. If
/// nothing lands, that bit is set instead. V0 is 1, 4 or 0 for the three outcomes.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_UnkCollisionFunc3(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    bool landed = false;
    c.SP -= 0x88;
    pm.WriteU32(c.SP + 0x68, c.S2);
    c.S2 = c.A0;
    pm.WriteU32(c.SP + 0x80, c.RA);
    pm.WriteU32(c.SP + 0x7C, c.S7);
    pm.WriteU32(c.SP + 0x78, c.S6);
    pm.WriteU32(c.SP + 0x74, c.S5);
    pm.WriteU32(c.SP + 0x70, c.S4);
    pm.WriteU32(c.SP + 0x6C, c.S3);
    pm.WriteU32(c.SP + 0x64, c.S1);
    pm.WriteU32(c.SP + 0x60, c.S0);
    c.RA = 0x801A63B8;
    func_801A632C(c, m);
    c.RA = 0x801A63C0;
    RLIB_FallEntity(c, m);
    c.A1 = 0x80070000;
    c.A1 = pm.ReadU32(c.A1 - 0x3C48);
    c.V0 = pm.ReadU32(c.A1 + 0xC);
    // A negative +0xC word skips all probing and goes straight to setting bit 0x10000000.
    if (((int)c.V0 >= 0)) {
        c.S3 = 0;
        c.S7 = 0x80040000;
        c.S7 = c.S7 - 0x3844;
        // S6 becomes 0xEFFFFFFF, the mask that clears bit 0x10000000 on landing.
        c.S6 = 0xEFFF0000;
        c.S6 = c.S6 | 0xFFFF;
        c.S4 = pm.ReadU16(c.A1 + 0x2);
        c.S5 = pm.ReadU16(c.A1 + 0x6);
        do {
            Interrupts.Poll(c, m);
            // Each list entry is two halfwords, dx then dy, added to running sums that start at +2
            // and +6. Only the low 16 bits are passed, sign-extended, so 0xFFF8 steps back by 8.
            // For example, x 100 plus 0xFFF8 probes at 92.
            c.V1 = pm.ReadU16(c.S2);
            c.S2 = c.S2 + 2;
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = pm.ReadU16(c.S2);
            c.V1 = c.S4 + c.V1;
            c.S4 = c.V1;
            c.V0 = c.S5 + c.V0;
            c.S5 = c.V0;
            c.V1 <<= 16;
            c.S1 = (uint)(((int)c.V1) >> 16);
            c.A0 = c.S1;
            c.V0 <<= 16;
            c.S0 = (uint)(((int)c.V0) >> 16);
            c.V0 = pm.ReadU32(c.S7);
            c.A1 = c.S0;
            c.RA = 0x801A6440;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = pm.ReadU32(c.SP + 0x10);
            // Result bit 0x8000 is handled specially only on the second probe (S3 == 1). In every
            // other case the test falls through to bits 0x1/0x4.
            c.V0 = c.A0 & 0x8000;
            bool checkSides = true;
            if (c.V0 == 0) {
                c.S2 = c.S2 + 2;
                c.V0 = c.A0 & 0x5;
            } else {
                c.S2 = c.S2 + 2;
                c.V0 = c.S3 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V1 = 1;
                if (c.V0 != c.V1) {
                    c.V0 = c.A0 & 0x5;
                } else {
                    checkSides = false;
                    c.V0 = c.A0 & 0x5;
                    // On the second probe with bit 0x8000 and bit 1 set, a further probe 8 units
                    // higher decides. If it reports bit 1 clear, +6 becomes y + 4 + the halfword
                    // 0x18 bytes into the first result buffer.
                    c.V0 = c.A0 & 0x1;
                    if (c.V0 == 0) {
                        c.V0 = c.S3 + 1;
                    } else {
                        c.V0 = c.S3 + 1;
                        c.A0 = c.S1;
                        c.A1 = c.S0 - 8;
                        c.A2 = c.SP + 0x38;
                        c.V0 = pm.ReadU32(c.S7);
                        c.A3 = 0;
                        c.RA = 0x801A6490;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = pm.ReadU32(c.SP + 0x38);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 != 0) {
                            c.V0 = c.S3 + 1;
                        } else {
                            c.V0 = c.S3 + 1;
                            c.A1 = 0x80070000;
                            c.A1 = pm.ReadU32(c.A1 - 0x3C48);
                            c.A2 = pm.ReadU16(c.SP + 0x28);
                            c.A0 = pm.ReadU16(c.A1 + 0x6);
                            c.V1 = pm.ReadU32(c.A1 + 0x34);
                            c.V0 = 1;
                            pm.WriteU32(c.A1 + 0x8, 0);
                            pm.WriteU32(c.A1 + 0xC, 0);
                            c.A0 = c.A0 + 0x4;
                            c.A0 = c.A0 + c.A2;
                            c.V1 = c.V1 & c.S6;
                            pm.WriteU16(c.A1 + 0x6, (ushort)c.A0);
                            pm.WriteU32(c.A1 + 0x34, c.V1);
                            landed = true;
                            break;
                        }
                    }
                }
            }
            // Bits 0x1/0x4 are ignored on the second probe. Otherwise bit 0x4 lands at once
            // without moving the record.
            if (checkSides) {
                if (c.V0 == 0) {
                    c.V0 = c.S3 + 1;
                } else {
                    c.V0 = c.S3 + 1;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)(((int)c.V0) >> 16);
                    c.V1 = 1;
                    if (c.V0 == c.V1) {
                        c.V0 = c.S3 + 1;
                    } else {
                        c.V0 = c.S3 + 1;
                        c.V0 = c.A0 & 0x4;
                        if (c.V0 != 0) {
                            c.V0 = 0x4;
                            c.A0 = 0x80070000;
                            c.A0 = pm.ReadU32(c.A0 - 0x3C48);
                            c.V1 = pm.ReadU32(c.A0 + 0x34);
                            c.V1 = c.V1 & c.S6;
                            pm.WriteU32(c.A0 + 0x34, c.V1);
                            landed = true;
                            break;
                        }
                        // Bit 1 alone repeats the probe 8 units above the current sums. A clear
                        // bit 1 there lands with +6 adjusted by the first buffer's halfword,
                        // without the extra 4.
                        c.V0 = 0x4;
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)(((int)c.A0) >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)(((int)c.A1) >> 16);
                        c.A1 = c.A1 - 8;
                        c.A2 = c.SP + 0x38;
                        c.V0 = 0x80040000;
                        c.V0 = pm.ReadU32(c.V0 - 0x3844);
                        c.A3 = 0;
                        c.RA = 0x801A6554;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = pm.ReadU32(c.SP + 0x38);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 != 0) {
                            c.V0 = c.S3 + 1;
                        } else {
                            c.V0 = c.S3 + 1;
                            c.A1 = 0x80070000;
                            c.A1 = pm.ReadU32(c.A1 - 0x3C48);
                            c.A2 = pm.ReadU16(c.SP + 0x28);
                            c.V1 = pm.ReadU16(c.A1 + 0x6);
                            c.A0 = pm.ReadU32(c.A1 + 0x34);
                            c.V0 = 1;
                            pm.WriteU32(c.A1 + 0x8, 0);
                            pm.WriteU32(c.A1 + 0xC, 0);
                            c.V1 = c.V1 + c.A2;
                            c.A0 = c.A0 & c.S6;
                            pm.WriteU16(c.A1 + 0x6, (ushort)c.V1);
                            pm.WriteU32(c.A1 + 0x34, c.A0);
                            landed = true;
                            break;
                        }
                    }
                }
            }
            // S3 counts probes 0..3, and the loop stops after the fourth without a landing.
            c.S3 = c.V0;
            c.V0 <<= 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
        } while (c.V0 != 0);
    }
    // Reached after four probes without landing, or when probing was skipped. Sets bit 0x10000000
    // and returns 0.
    if (!landed) {
        c.V1 = 0x80070000;
        c.V1 = pm.ReadU32(c.V1 - 0x3C48);
        c.V0 = 0;
        c.A0 = pm.ReadU32(c.V1 + 0x34);
        c.A1 = 0x10000000;
        c.A0 = c.A0 | c.A1;
        pm.WriteU32(c.V1 + 0x34, c.A0);
    }
    c.RA = pm.ReadU32(c.SP + 0x80);
    c.S7 = pm.ReadU32(c.SP + 0x7C);
    c.S6 = pm.ReadU32(c.SP + 0x78);
    c.S5 = pm.ReadU32(c.SP + 0x74);
    c.S4 = pm.ReadU32(c.SP + 0x70);
    c.S3 = pm.ReadU32(c.SP + 0x6C);
    c.S2 = pm.ReadU32(c.SP + 0x68);
    c.S1 = pm.ReadU32(c.SP + 0x64);
    c.S0 = pm.ReadU32(c.SP + 0x60);
    c.SP += 0x88;
}

/// <summary>
/// Steps the pointed-to record by its +8 word and adds 3 to its +6 halfword, then probes from the
/// halfword list at A0 with the routine at 0x80040000-0x3844. The result in V0 is 0 for no contact
/// at the first probe and 1 for contact with no side check or none needed. It is 0x61 or 0xFF for
/// the two blocked cases found by the probe 7 above, and 0x80 when neither side probe hits. The
/// 0xFF and 0x80 results also undo the move and zero +8.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_UnkCollisionFunc2(CpuContext c, IMemory m) {
    var pm = (PSMemory)m;
    c.SP -= 0x48;
    pm.WriteU32(c.SP + 0x38, c.S0);
    c.S0 = c.A0;
    c.A2 = c.SP + 0x10;
    c.V1 = 0x80070000;
    c.V1 = pm.ReadU32(c.V1 - 0x3C48);
    c.A3 = 0;
    pm.WriteU32(c.SP + 0x44, c.RA);
    pm.WriteU32(c.SP + 0x40, c.S2);
    pm.WriteU32(c.SP + 0x3C, c.S1);
    c.V0 = pm.ReadU32(c.V1 + 0x0);
    c.A0 = pm.ReadU32(c.V1 + 0x8);
    c.T0 = pm.ReadU16(c.V1 + 0x6);
    c.V0 = c.V0 + c.A0;
    c.T0 = c.T0 + 0x3;
    pm.WriteU32(c.V1 + 0x0, c.V0);
    pm.WriteU16(c.V1 + 0x6, (ushort)c.T0);
    c.V1 = pm.ReadU16(c.V1 + 0x2);
    // First probe: x from +2 plus list entry 0, y from (+6 + 3) plus entry 1, both truncated to
    // sign-extended 16 bits. S2 keeps that y for the side probes.
    c.V0 = pm.ReadU16(c.S0);
    c.S0 = c.S0 + 2;
    c.S1 = c.V1 + c.V0;
    c.A0 = c.S1 << 16;
    c.V0 = pm.ReadU16(c.S0);
    c.A0 = (uint)(((int)c.A0) >> 16);
    c.T0 = c.T0 + c.V0;
    c.A1 = c.T0 << 16;
    c.A1 = (uint)(((int)c.A1) >> 16);
    c.V0 = 0x80040000;
    c.V0 = pm.ReadU32(c.V0 - 0x3844);
    c.S2 = c.T0;
    c.RA = 0x801A6680;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = pm.ReadU32(c.SP + 0x10);
    c.V0 = c.V0 & 0x1;
    if (c.V0 == 0) {
        c.S0 = c.S0 + 2;
        c.V0 = 0;
    } else {
        c.S0 = c.S0 + 2;
        c.V0 = 0x80070000;
        c.V0 = pm.ReadU32(c.V0 - 0x3C48);
        c.A0 = pm.ReadU16(c.SP + 0x28);
        c.V1 = pm.ReadU16(c.V0 + 0x6);
        c.A1 = pm.ReadU32(c.V0 + 0x8);
        // On contact, +6 is set to y + 3 plus the halfword 0x18 bytes into the result buffer. With
        // a zero +8 word the routine stops here with result 1.
        c.V1 = c.V1 + c.A0;
        if (c.A1 == 0) {
            pm.WriteU16(c.V0 + 0x6, (ushort)c.V1);
            c.V0 = 0x1;
        } else {
            pm.WriteU16(c.V0 + 0x6, (ushort)c.V1);
            // Entry 2 is subtracted from the probe x when +8 is negative and added otherwise, so
            // the side probe follows the direction of travel. Entry 3 is added to the saved probe
            // y.
            if ((int)c.A1 < 0) {
                c.V0 = pm.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                c.V0 = c.S1 - c.V0;
            } else {
                c.V0 = pm.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)(((int)c.V0) >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 0x10;
            c.V0 = pm.ReadU16(c.S0);
            c.A3 = 0;
            c.S0 = c.S2 + c.V0;
            c.A1 = c.S0 - 7;
            c.S2 = 0x80040000;
            c.S2 = c.S2 - 0x3844;
            c.A1 <<= 16;
            c.V0 = pm.ReadU32(c.S2);
            c.A1 = (uint)(((int)c.A1) >> 16);
            c.RA = 0x801A671C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = pm.ReadU32(c.SP + 0x10);
            c.V0 = c.V1 & 0x1;
            // A hit 7 units above returns 0x61, unless the flags masked with 0x8002 equal exactly
            // 2. In that case +8 is subtracted from +0 again, undoing the entry step, +8 is zeroed
            // and 0xFF is returned.
            if (c.V0 != 0) {
                c.V1 = c.V1 & 0x8002;
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    c.V0 = 0x61;
                } else {
                    c.V0 = 0x61;
                    c.V1 = 0x80070000;
                    c.V1 = pm.ReadU32(c.V1 - 0x3C48);
                    c.A0 = pm.ReadU32(c.V1 + 0x0);
                    c.A1 = pm.ReadU32(c.V1 + 0x8);
                    c.V0 = 0xFF;
                    pm.WriteU32(c.V1 + 0x8, 0);
                    c.A0 = c.A0 - c.A1;
                    pm.WriteU32(c.V1 + 0x0, c.A0);
                }
            } else {
                // A miss above is retried 8 units below. A hit there returns 1, or 0x61 if bit
                // 0x8000 is set. A second miss undoes the x step, zeroes +8 and returns 0x80.
                c.V1 = c.V1 & 0x8002;
                c.A0 = c.S1;
                c.A1 = c.S0 + 8;
                c.A1 <<= 16;
                c.A1 = (uint)(((int)c.A1) >> 16);
                c.A2 = c.SP + 0x10;
                c.V0 = pm.ReadU32(c.S2);
                c.A3 = 0;
                c.RA = 0x801A677C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = pm.ReadU32(c.SP + 0x10);
                c.V0 = c.V1 & 0x1;
                if (c.V0 != 0) {
                    c.V1 = c.V1 & 0x8000;
                    if (c.V1 == 0) {
                        c.V0 = 0x1;
                    } else {
                        c.V0 = 0x1;
                        c.V0 = 0x61;
                    }
                } else {
                    c.V1 = c.V1 & 0x8000;
                    c.V1 = 0x80070000;
                    c.V1 = pm.ReadU32(c.V1 - 0x3C48);
                    c.A0 = pm.ReadU32(c.V1 + 0x0);
                    c.A1 = pm.ReadU32(c.V1 + 0x8);
                    c.V0 = 0x80;
                    pm.WriteU32(c.V1 + 0x8, 0);
                    c.A0 = c.A0 - c.A1;
                    pm.WriteU32(c.V1 + 0x0, c.A0);
                }
            }
        }
    }
    c.RA = pm.ReadU32(c.SP + 0x44);
    c.S2 = pm.ReadU32(c.SP + 0x40);
    c.S1 = pm.ReadU32(c.SP + 0x3C);
    c.S0 = pm.ReadU32(c.SP + 0x38);
    c.SP += 0x48;
}
}
}
