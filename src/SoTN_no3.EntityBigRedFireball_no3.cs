/*
 * Two routines work on emulated CPU registers and memory. EntityBigRedFireball_no3 updates one
 * entity record per call. UnkRecursivePrimFunc1_no3 splits a four-corner shape and emits copies of
 * a 52-byte block. The entity routine sets its fields up only while the halfword at offset 44 is
 * zero and derives a velocity pair from an angle and a speed byte. It then damps that pair once
 * the halfword at 80 reaches 13, moves the entity, and destroys it when a dispatched check returns
 * zero. The subdivision routine builds a 3x3 grid of averaged vertices and byte pairs, then
 * handles each of four sub-quads: it recurses with one less depth, or at depth 1 writes the block
 * into a chain of destination blocks.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no3 {

    /// <summary>
    /// The entity address arrives in A0 and is kept in S1 for the whole call, because every callee
    /// may change A0; S0, S1 and RA are saved in the 32-byte frame and restored at L9.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBigRedFireball_no3(CpuContext c, IMemory m) {
    uint cond;
    PSMemory p = (PSMemory)m;

    c.SP = c.SP - 32u;

    p.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 24u, c.RA);
    p.WriteU32(c.SP + 16u, c.S0);
    // The setup block up to L5 runs only while the halfword at offset 44 reads zero; a nonzero
    // value goes straight to the damping and movement part.
    c.V0 = p.ReadU16(c.S1 + 44u);
    cond = c.V0 == 0u ? 1u : 0u;
    if (cond == 0u) {
        goto L5;
    }
    // A0 is the argument for InitializeEntity_no3; the fields below are written after that call,
    // so their values replace whatever it stored there.
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 2756u;
    c.RA = 2149358764u;
    InitializeEntity_no3(c, m);
    // Byte 24 is read after initialization so OR-ing in 48 keeps the bits already there; byte 25
    // gets 12 OR-ed in the same way.
    c.V1 = p.ReadU8(c.S1 + 24u);
    c.V0 = 2u;
    p.WriteU16(c.S1 + 84u, (ushort)c.V0);
    c.V0 = 33206u;
    p.WriteU16(c.S1 + 22u, (ushort)c.V0);
    c.V0 = 112u;
    p.WriteU8(c.S1 + 108u, (byte)c.V0);
    c.V0 = 192u;
    p.WriteU16(c.S1 + 36u, (ushort)c.V0);
    c.V0 = p.ReadU8(c.S1 + 25u);
    c.V1 = c.V1 | 48u;
    p.WriteU8(c.S1 + 24u, (byte)c.V1);
    // Byte 132 picks how the angle halfword at offset 128 is adjusted: 1 goes to L2, 2 goes to L0,
    // any other value leaves it as is. Every path loads the upper half of the multiplier into A0
    // before L4.
    c.V1 = p.ReadU8(c.S1 + 132u);
    c.V0 = c.V0 | 12u;
    p.WriteU8(c.S1 + 25u, (byte)c.V0);
    c.V0 = 1u;
    cond = c.V1 == c.V0 ? 1u : 0u;
    if (cond == 0u) {
        goto L1;
    }
    c.V0 = 2u;
    goto L2;
L1:
    c.V0 = 2u;
    cond = c.V1 == c.V0 ? 1u : 0u;
    if (cond == 0u) {
        goto L3;
    }
    c.A0 = 715784192u;
    goto L0;
L3:
    c.A0 = 715784192u;
    goto L4;
L2:
    c.V0 = p.ReadU8(c.S1 + 133u);
    c.V0 = c.V0 < 4u ? 1u : 0u;
    if (c.V0 != 0u) {
        goto L3;
    }
    c.A0 = 715784192u;
    c.V0 = p.ReadU8(c.S1 + 133u);
    c.V1 = p.ReadU16(c.S1 + 128u);
    c.V0 = c.V0 + 253u;
    c.V1 = c.V1 - 2048u;
    p.WriteU8(c.S1 + 133u, (byte)c.V0);
    p.WriteU16(c.S1 + 128u, (ushort)c.V1);
    goto L4;
L0:
    c.V0 = p.ReadU8(c.S1 + 133u);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V0 = p.ReadU16(c.S1 + 128u);
    c.V1 = c.V1 << 6;
    c.V0 = c.V0 + c.V1;
    p.WriteU16(c.S1 + 128u, (ushort)c.V0);
L4:
    c.V0 = p.ReadU8(c.S1 + 133u);
    c.A0 = c.A0 | 43691u;
    c.V1 = c.V0 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 6;
    {
        long _m = (long)(int)c.V1 * (long)(int)c.A0;
        c.LO = (uint)_m;
        c.HI = (uint)(_m >> 32);
    }
    c.V0 = p.ReadU16(c.S1 + 128u);
    // The angle is wrapped to 0..4095, stored back and copied to offset 30; A0 gets the
    // sign-extended stored value as the argument for rsin.
    c.V0 = c.V0 & 4095u;
    p.WriteU16(c.S1 + 128u, (ushort)c.V0);
    c.A0 = (uint)(int)(short)p.ReadU16(c.S1 + 128u);
    // V1 now holds 0 or -1 from its sign, which the subtraction below uses to round the quotient
    // toward zero.
    c.V1 = (uint)((int)c.V1 >> 31);
    p.WriteU16(c.S1 + 30u, (ushort)c.V0);
    c.S0 = c.HI;
    c.S0 = (uint)((int)c.S0 >> 2);
    c.S0 = c.S0 - c.V1;
    c.RA = 2149359000u;
    // S0 survives the call, so the V0 returned by rsin is scaled by S0 and the low 32 bits of the
    // product go to the word at offset 8.
    SoTN_main.rsin(c, m);
    {
        long _m = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)_m;
        c.HI = (uint)(_m >> 32);
    }
    c.A0 = (uint)(int)(short)p.ReadU16(c.S1 + 128u);
    c.V0 = c.LO;
    p.WriteU32(c.S1 + 8u, c.V0);
    c.RA = 2149359020u;
    // rcos gets the same wrapped angle; its product with S0 is negated before being stored at
    // offset 12, so both words come from one angle and one magnitude.
    SoTN_main.rcos(c, m);
    {
        long _m = (long)(int)c.S0 * (long)(int)c.V0;
        c.LO = (uint)_m;
        c.HI = (uint)(_m >> 32);
    }
    c.V0 = c.LO;
    c.V0 = unchecked(0u - c.V0);
    p.WriteU32(c.S1 + 12u, c.V0);
L5:
    c.V0 = p.ReadU16(c.S1 + 80u);
    c.V0 = c.V0 < 13u ? 1u : 0u;
    if (c.V0 != 0u) {
        goto L6;
    }
    c.V1 = p.ReadU32(c.S1 + 8u);
    cond = (int)c.V1 < 0 ? 1u : 0u;
    if (cond == 0u) {
        goto L7;
    }
    c.V1 = c.V1 + 3u;
L7:
    c.V1 = (uint)((int)c.V1 >> 2);
    c.V0 = c.V1 << 1;
    c.A0 = p.ReadU32(c.S1 + 12u);
    c.V0 = c.V0 + c.V1;
    p.WriteU32(c.S1 + 8u, c.V0);
    cond = (int)c.A0 >= 0 ? 1u : 0u;
    if (cond != 0u) {
        goto L8;
    }
    c.A0 = c.A0 + 3u;
L8:
    c.V1 = (uint)((int)c.A0 >> 2);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    p.WriteU32(c.S1 + 12u, c.V0);
L6:
    c.RA = 2149359128u;
    // Movement uses the words at 8 and 12 only after any damping above.
    MoveEntity_no3(c, m);
    // The dispatched routine gets A0 from the constant pair and the entity in A1; a V0 of zero
    // sends the entity to DestroyEntity_no3, any other value keeps it.
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 9500u;
    c.A1 = c.S1;
    c.RA = 2149359144u;
    Dispatcher.Call(c, m, 2149338516u);
    cond = c.V0 == 0u ? 1u : 0u;
    if (cond == 0u) {
        goto L9;
    }
    c.A0 = c.S1;
    c.RA = 2149359160u;
    DestroyEntity_no3(c, m);
L9:
    c.RA = p.ReadU32(c.SP + 24u);
    c.S1 = p.ReadU32(c.SP + 20u);
    c.S0 = p.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}
/// <summary>
/// Takes four 8-byte corner vertices in A0-A3, a 52-byte source block at stack slot 144, a depth at
/// 148, the current destination block at 152 and a scratch area at 156. In V0 it returns the
/// destination still to be filled, or 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnkRecursivePrimFunc1_no3(CpuContext c, IMemory m) {
    uint cond;
    PSMemory p = (PSMemory)m;

    // After this 128-byte frame opens, the caller's stack arguments at its SP+16..28 are read here
    // at SP+144..156.
    c.SP = c.SP - 128u;

    c.T0 = c.A0;
    c.T3 = p.ReadU32(c.SP + 152u);
    c.T4 = p.ReadU32(c.SP + 156u);
    c.T5 = p.ReadU32(c.SP + 144u);
    c.T1 = c.A1;
    p.WriteU32(c.SP + 124u, c.RA);
    p.WriteU32(c.SP + 120u, c.FP);
    p.WriteU32(c.SP + 116u, c.S7);
    p.WriteU32(c.SP + 112u, c.S6);
    p.WriteU32(c.SP + 108u, c.S5);
    p.WriteU32(c.SP + 104u, c.S4);
    p.WriteU32(c.SP + 100u, c.S3);
    p.WriteU32(c.SP + 96u, c.S2);
    p.WriteU32(c.SP + 92u, c.S1);
    // A zero destination returns 0 at once; the L0 path still stores S0 because the shared
    // epilogue reloads it from SP+88.
    cond = c.T3 == 0u ? 1u : 0u;
    if (cond != 0u) {
        goto L0;
    }
    p.WriteU32(c.SP + 88u, c.S0);
    // Scratch layout: a 52-byte working copy of the block, then at +52 the vertex grid S5 of nine
    // 8-byte slots, at +124 the byte-pair grid S6 of nine 2-byte slots, and from +144 the scratch
    // handed to recursive calls.
    c.T2 = c.T4;
    c.T4 = c.T4 + 52u;
    c.S5 = c.T4;
    c.T4 = c.T4 + 72u;
    // Each left/right word pair copies 8 bytes with no alignment needed; the corners go to grid
    // slots 0, 2, 6 and 8, at offsets 0, 16, 48 and 64.
    c.V0 = p.ReadWordLeft(c.V0, c.T0 + 3u);
    c.V0 = p.ReadWordRight(c.V0, c.T0 + 0u);
    c.V1 = p.ReadWordLeft(c.V1, c.T0 + 7u);
    c.V1 = p.ReadWordRight(c.V1, c.T0 + 4u);
    p.WriteWordLeft(c.S5 + 3u, c.V0);
    p.WriteWordRight(c.S5 + 0u, c.V0);
    p.WriteWordLeft(c.S5 + 7u, c.V1);
    p.WriteWordRight(c.S5 + 4u, c.V1);
    c.V0 = p.ReadWordLeft(c.V0, c.T1 + 3u);
    c.V0 = p.ReadWordRight(c.V0, c.T1 + 0u);
    c.V1 = p.ReadWordLeft(c.V1, c.T1 + 7u);
    c.V1 = p.ReadWordRight(c.V1, c.T1 + 4u);
    p.WriteWordLeft(c.S5 + 19u, c.V0);
    p.WriteWordRight(c.S5 + 16u, c.V0);
    p.WriteWordLeft(c.S5 + 23u, c.V1);
    p.WriteWordRight(c.S5 + 20u, c.V1);
    c.V0 = p.ReadWordLeft(c.V0, c.A2 + 3u);
    c.V0 = p.ReadWordRight(c.V0, c.A2 + 0u);
    c.V1 = p.ReadWordLeft(c.V1, c.A2 + 7u);
    c.V1 = p.ReadWordRight(c.V1, c.A2 + 4u);
    p.WriteWordLeft(c.S5 + 51u, c.V0);
    p.WriteWordRight(c.S5 + 48u, c.V0);
    p.WriteWordLeft(c.S5 + 55u, c.V1);
    p.WriteWordRight(c.S5 + 52u, c.V1);
    c.V0 = p.ReadWordLeft(c.V0, c.A3 + 3u);
    c.V0 = p.ReadWordRight(c.V0, c.A3 + 0u);
    c.V1 = p.ReadWordLeft(c.V1, c.A3 + 7u);
    c.V1 = p.ReadWordRight(c.V1, c.A3 + 4u);
    p.WriteWordLeft(c.S5 + 67u, c.V0);
    p.WriteWordRight(c.S5 + 64u, c.V0);
    p.WriteWordLeft(c.S5 + 71u, c.V1);
    p.WriteWordRight(c.S5 + 68u, c.V1);
    c.S6 = c.T4;
    c.T4 = c.T4 + 20u;
    c.A3 = c.T2;
    c.A2 = c.T5;
    c.T0 = c.A2 + 48u;
    // Slot 1 gets the average of slots 0 and 2 for the first three halfwords, then slot 7 from 6
    // and 8, 3 from 0 and 6, 5 from 2 and 8, and center 4 from 3 and 5, so 3 and 5 must exist
    // first. Each average is (a+b+1)>>1 arithmetic: 3 and 4 give 4, -3 and -4 give -3. The fourth
    // halfword of new slots is not written.
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 0u);
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 16u);
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 18u);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 2u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU16(c.S5 + 8u, (ushort)c.V0);
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 4u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 20u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU16(c.S5 + 10u, (ushort)c.V1);
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 48u);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 64u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU16(c.S5 + 12u, (ushort)c.V0);
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 50u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 66u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU16(c.S5 + 56u, (ushort)c.V1);
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 52u);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 68u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU16(c.S5 + 58u, (ushort)c.V0);
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 0u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 48u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU16(c.S5 + 60u, (ushort)c.V1);
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 2u);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 50u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU16(c.S5 + 24u, (ushort)c.V0);
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 4u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 52u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU16(c.S5 + 26u, (ushort)c.V1);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU16(c.S5 + 28u, (ushort)c.V0);
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 16u);
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 64u);
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 66u);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 18u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU16(c.S5 + 40u, (ushort)c.V0);
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 20u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 68u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU16(c.S5 + 42u, (ushort)c.V1);
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 24u);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 40u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU16(c.S5 + 44u, (ushort)c.V0);
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 42u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = (uint)(int)(short)p.ReadU16(c.S5 + 26u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU16(c.S5 + 32u, (ushort)c.V1);
    c.V1 = (uint)(int)(short)p.ReadU16(c.S5 + 44u);
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 + 1u;
    c.V0 = (uint)(int)(short)p.ReadU16(c.S5 + 28u);
    c.A0 = (uint)((int)c.A0 >> 1);
    p.WriteU16(c.S5 + 34u, (ushort)c.A0);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU16(c.S5 + 36u, (ushort)c.V0);
    // Byte pairs at offsets 12, 24, 36 and 48 of the source block become byte-pair corners 0, 2, 6
    // and 8, and the same order fills the other five; two bytes plus 1 stay below 512, so nothing
    // wraps before the shift.
    c.V0 = (uint)(int)(sbyte)p.ReadU8(c.T5 + 12u);
    c.V1 = (uint)(int)(sbyte)p.ReadU8(c.T5 + 13u);
    p.WriteU8(c.S6 + 0u, (byte)c.V0);
    p.WriteU8(c.S6 + 1u, (byte)c.V1);
    c.V0 = (uint)(int)(sbyte)p.ReadU8(c.T5 + 24u);
    c.V1 = (uint)(int)(sbyte)p.ReadU8(c.T5 + 25u);
    p.WriteU8(c.S6 + 4u, (byte)c.V0);
    p.WriteU8(c.S6 + 5u, (byte)c.V1);
    c.V0 = (uint)(int)(sbyte)p.ReadU8(c.T5 + 36u);
    c.V1 = (uint)(int)(sbyte)p.ReadU8(c.T5 + 37u);
    p.WriteU8(c.S6 + 12u, (byte)c.V0);
    p.WriteU8(c.S6 + 13u, (byte)c.V1);
    c.V0 = (uint)(int)(sbyte)p.ReadU8(c.T5 + 48u);
    c.V1 = (uint)(int)(sbyte)p.ReadU8(c.T5 + 49u);
    p.WriteU8(c.S6 + 16u, (byte)c.V0);
    p.WriteU8(c.S6 + 17u, (byte)c.V1);
    c.V0 = p.ReadU8(c.S6 + 0u);
    c.V1 = p.ReadU8(c.S6 + 4u);
    c.A0 = p.ReadU8(c.S6 + 5u);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V1 = p.ReadU8(c.S6 + 1u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU8(c.S6 + 2u, (byte)c.V0);
    c.V0 = p.ReadU8(c.S6 + 12u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = p.ReadU8(c.S6 + 16u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU8(c.S6 + 3u, (byte)c.V1);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU8(c.S6 + 14u, (byte)c.V0);
    c.V0 = p.ReadU8(c.S6 + 13u);
    c.V1 = p.ReadU8(c.S6 + 17u);
    c.A0 = p.ReadU8(c.S6 + 12u);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.V1 = p.ReadU8(c.S6 + 0u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU8(c.S6 + 15u, (byte)c.V0);
    c.V0 = p.ReadU8(c.S6 + 1u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = p.ReadU8(c.S6 + 13u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU8(c.S6 + 6u, (byte)c.V1);
    c.V1 = p.ReadU8(c.S6 + 4u);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = p.ReadU8(c.S6 + 16u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU8(c.S6 + 7u, (byte)c.V0);
    c.V0 = p.ReadU8(c.S6 + 5u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = p.ReadU8(c.S6 + 17u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU8(c.S6 + 10u, (byte)c.V1);
    c.V1 = p.ReadU8(c.S6 + 6u);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.A0 = p.ReadU8(c.S6 + 10u);
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU8(c.S6 + 11u, (byte)c.V0);
    c.V0 = p.ReadU8(c.S6 + 7u);
    c.V1 = c.V1 + c.A0;
    c.V1 = c.V1 + 1u;
    c.A0 = p.ReadU8(c.S6 + 11u);
    c.V1 = (uint)((int)c.V1 >> 1);
    p.WriteU8(c.S6 + 8u, (byte)c.V1);
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 + 1u;
    c.V0 = (uint)((int)c.V0 >> 1);
    p.WriteU8(c.S6 + 9u, (byte)c.V0);
// Each pass polls interrupts and copies 16 bytes of the source block into the working copy until
// A2 reaches source+48; one more word follows, 52 bytes in all.
L10:
    Interrupts.Poll(c, m);
    c.V0 = p.ReadU32(c.A2 + 0u);
    c.V1 = p.ReadU32(c.A2 + 4u);
    c.A0 = p.ReadU32(c.A2 + 8u);
    c.A1 = p.ReadU32(c.A2 + 12u);
    p.WriteU32(c.A3 + 0u, c.V0);
    p.WriteU32(c.A3 + 4u, c.V1);
    p.WriteU32(c.A3 + 8u, c.A0);
    p.WriteU32(c.A3 + 12u, c.A1);
    c.A2 = c.A2 + 16u;
    cond = c.A2 == c.T0 ? 1u : 0u;
    if (cond != 0u) {
        goto L11;
    }
    c.A3 = c.A3 + 16u;
    goto L10;
L11:
    c.A3 = c.A3 + 16u;
    c.V0 = p.ReadU32(c.A2 + 0u);
    p.WriteU32(c.A3 + 0u, c.V0);
    // S4 walks a constant table holding four halfword grid indices per sub-quad; SP+48 counts
    // sub-quads 0..3, and SP+56 marks the end of the working copy's first 48 bytes for the emit
    // loop.
    c.S4 = 2149056512u;
    c.S4 = c.S4 + 9868u;
    p.WriteU32(c.SP + 48u, 0u);
    c.T6 = c.T2 + 48u;
    p.WriteU32(c.SP + 56u, c.T6);
L12:
    Interrupts.Poll(c, m);
    c.S0 = (uint)(int)(short)p.ReadU16(c.S4 + 0u);
    c.S4 = c.S4 + 2u;
    c.S1 = (uint)(int)(short)p.ReadU16(c.S4 + 0u);
    c.S4 = c.S4 + 2u;
    c.S2 = (uint)(int)(short)p.ReadU16(c.S4 + 0u);
    c.S4 = c.S4 + 2u;
    c.S3 = (uint)(int)(short)p.ReadU16(c.S4 + 0u);
    c.S4 = c.S4 + 2u;
    // RotTransPers4 gets the four vertex addresses in A0-A3 (grid base plus index*8) and six stack
    // arguments: offsets 8, 20, 32 and 44 of the working copy and the frame words at SP+40 and
    // SP+44. T0-T4 go to frame slots because the call can change them.
    c.V0 = c.T2 + 8u;
    p.WriteU32(c.SP + 16u, c.V0);
    c.V0 = c.T2 + 20u;
    p.WriteU32(c.SP + 20u, c.V0);
    c.V0 = c.T2 + 32u;
    p.WriteU32(c.SP + 24u, c.V0);
    c.V0 = c.T2 + 44u;
    p.WriteU32(c.SP + 28u, c.V0);
    c.V0 = c.SP + 40u;
    p.WriteU32(c.SP + 32u, c.V0);
    c.V0 = c.SP + 44u;
    p.WriteU32(c.SP + 36u, c.V0);
    p.WriteU32(c.SP + 72u, c.T2);
    p.WriteU32(c.SP + 76u, c.T3);
    p.WriteU32(c.SP + 80u, c.T4);
    c.V0 = c.S0 << 3;
    c.T1 = c.S5 + c.V0;
    c.A0 = c.T1;
    c.V0 = c.S1 << 3;
    c.T0 = c.S5 + c.V0;
    c.A1 = c.T0;
    c.V0 = c.S2 << 3;
    c.FP = c.S5 + c.V0;
    c.A2 = c.FP;
    c.V0 = c.S3 << 3;
    c.S7 = c.S5 + c.V0;
    c.A3 = c.S7;
    p.WriteU32(c.SP + 64u, c.T0);
    p.WriteU32(c.SP + 68u, c.T1);
    c.RA = 2149360308u;
    SoTN_main.RotTransPers4(c, m);
    // Each index times 2 addresses its pair in S6; the pairs land at offsets 12, 24, 36 and 48 of
    // the working copy, where the corner pairs were read from in the source.
    c.S0 = c.S0 << 1;
    c.S0 = c.S0 + c.S6;
    c.S1 = c.S1 << 1;
    c.S1 = c.S1 + c.S6;
    c.S2 = c.S2 << 1;
    c.S2 = c.S2 + c.S6;
    c.S3 = c.S3 << 1;
    c.T2 = p.ReadU32(c.SP + 72u);
    c.S3 = c.S3 + c.S6;
    c.V1 = (uint)(int)(sbyte)p.ReadU8(c.S0 + 0u);
    c.A0 = (uint)(int)(sbyte)p.ReadU8(c.S0 + 1u);
    p.WriteU8(c.T2 + 12u, (byte)c.V1);
    p.WriteU8(c.T2 + 13u, (byte)c.A0);
    c.V1 = (uint)(int)(sbyte)p.ReadU8(c.S1 + 0u);
    c.A0 = (uint)(int)(sbyte)p.ReadU8(c.S1 + 1u);
    p.WriteU8(c.T2 + 24u, (byte)c.V1);
    p.WriteU8(c.T2 + 25u, (byte)c.A0);
    c.V1 = (uint)(int)(sbyte)p.ReadU8(c.S2 + 0u);
    c.A0 = (uint)(int)(sbyte)p.ReadU8(c.S2 + 1u);
    p.WriteU8(c.T2 + 36u, (byte)c.V1);
    p.WriteU8(c.T2 + 37u, (byte)c.A0);
    c.V1 = (uint)(int)(sbyte)p.ReadU8(c.S3 + 0u);
    c.A0 = (uint)(int)(sbyte)p.ReadU8(c.S3 + 1u);
    p.WriteU8(c.T2 + 48u, (byte)c.V1);
    p.WriteU8(c.T2 + 49u, (byte)c.A0);
    // V1 keeps the value RotTransPers4 returned; a depth other than 1 recurses at L1, while depth
    // 1 emits the working copy only when that value is above zero.
    c.V1 = c.V0;
    c.V0 = 1u;
    c.T0 = p.ReadU32(c.SP + 64u);
    c.T1 = p.ReadU32(c.SP + 68u);
    c.T3 = p.ReadU32(c.SP + 76u);
    c.T6 = p.ReadU32(c.SP + 148u);
    c.T4 = p.ReadU32(c.SP + 80u);
    cond = c.T6 != c.V0 ? 1u : 0u;
    if (cond == 0u) {
        goto L13;
    }
    c.A0 = c.T1;
    goto L1;
L13:
    c.A0 = c.T1;
    c.A3 = c.T3;
    cond = (int)c.V1 <= 0 ? 1u : 0u;
    if (cond != 0u) {
        goto L15;
    }
    // The destination's first word is saved before the 52-byte copy and written back after it, so
    // it survives; it is then followed as the next destination, and a zero there returns 0 at
    // once, skipping remaining sub-quads.
    c.T0 = p.ReadU32(c.T3 + 0u);
    c.A2 = c.T2;
L16:
    Interrupts.Poll(c, m);
    c.V0 = p.ReadU32(c.A2 + 0u);
    c.V1 = p.ReadU32(c.A2 + 4u);
    c.A0 = p.ReadU32(c.A2 + 8u);
    c.A1 = p.ReadU32(c.A2 + 12u);
    p.WriteU32(c.A3 + 0u, c.V0);
    p.WriteU32(c.A3 + 4u, c.V1);
    p.WriteU32(c.A3 + 8u, c.A0);
    p.WriteU32(c.A3 + 12u, c.A1);
    c.A2 = c.A2 + 16u;
    c.T6 = p.ReadU32(c.SP + 56u);
    cond = c.A2 == c.T6 ? 1u : 0u;
    if (cond != 0u) {
        goto L17;
    }
    c.A3 = c.A3 + 16u;
    goto L16;
L17:
    c.A3 = c.A3 + 16u;
    c.V0 = p.ReadU32(c.A2 + 0u);
    p.WriteU32(c.A3 + 0u, c.V0);
    p.WriteU32(c.T3 + 0u, c.T0);
    c.T3 = c.T0;
    cond = c.T3 == 0u ? 1u : 0u;
    if (cond == 0u) {
        goto L15;
    }
L19:
    c.V0 = 0u;
    goto L14;
L1:
    c.A1 = c.T0;
    c.A2 = c.FP;
    c.T6 = p.ReadU32(c.SP + 148u);
    c.A3 = c.S7;
    p.WriteU32(c.SP + 16u, c.T2);
    p.WriteU32(c.SP + 24u, c.T3);
    p.WriteU32(c.SP + 28u, c.T4);
    p.WriteU32(c.SP + 72u, c.T2);
    p.WriteU32(c.SP + 80u, c.T4);
    c.V0 = c.T6 - 1u;
    p.WriteU32(c.SP + 20u, c.V0);
    c.RA = 2149360596u;
    UnkRecursivePrimFunc1_no3(c, m);
    c.T3 = c.V0;
    c.T4 = p.ReadU32(c.SP + 80u);
    c.T2 = p.ReadU32(c.SP + 72u);
L15:
    c.T6 = p.ReadU32(c.SP + 48u);
    c.T6 = c.T6 + 1u;
    c.V0 = (uint)((int)c.T6 < 4 ? 1u : 0u);
    if (c.V0 == 0u) {
        goto L18;
    }
    p.WriteU32(c.SP + 48u, c.T6);
    goto L12;
L0:
    p.WriteU32(c.SP + 88u, c.S0);
    goto L19;
L18:
    p.WriteU32(c.SP + 48u, c.T6);
    c.V0 = c.T3;
L14:
    c.RA = p.ReadU32(c.SP + 124u);
    c.FP = p.ReadU32(c.SP + 120u);
    c.S7 = p.ReadU32(c.SP + 116u);
    c.S6 = p.ReadU32(c.SP + 112u);
    c.S5 = p.ReadU32(c.SP + 108u);
    c.S4 = p.ReadU32(c.SP + 104u);
    c.S3 = p.ReadU32(c.SP + 100u);
    c.S2 = p.ReadU32(c.SP + 96u);
    c.S1 = p.ReadU32(c.SP + 92u);
    c.S0 = p.ReadU32(c.SP + 88u);
    c.SP = c.SP + 128u;
}
}
