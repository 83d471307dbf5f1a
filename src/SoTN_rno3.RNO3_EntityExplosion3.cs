/*
 * Drives an effect entity that owns one 52-byte record in a table at 0x80086FEC and keeps that
 * record's index in its u32 at +100. RNO3_EntityExplosion3 runs a setup pass when the u16 at +44
 * is zero. The setup obtains the index from an indirect call and fills the record from per-variant
 * tables selected by the u16 at +48. After that, each call rotates two pairs of points stored in
 * the record around the entity's position, using an angle accumulated at +126. It also spawns a
 * child on odd ticks and, after 32 ticks, passes the entity itself to
 * CreateEntityFromCurrentEntity. func_801C10D4 takes the same entity, starts at that record,
 * follows the chain linked through each record's first word, and steps every record through stages
 * driven by its own byte counter at +31; in both methods the entity's u16 at +20 swaps which
 * coordinate of a pair gets the plus and which the minus.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rno3 {
    /// <summary>
    /// Per-call handler for the entity passed in A0, which is kept in S2 throughout. It saves RA
    /// and S0–S7 in a 56-byte frame, and every path ends at L3 to restore them, including the early
    /// exit when no record index is obtained.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_EntityExplosion3(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56u;
        a.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 48u, c.RA);
        a.WriteU32(c.SP + 44u, c.S7);
        a.WriteU32(c.SP + 40u, c.S6);
        a.WriteU32(c.SP + 36u, c.S5);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        // Setup runs only when +44 reads zero. S3 keeps the variant number from +48 and indexes
        // every per-variant table below, both in setup and per tick.
        c.V0 = a.ReadU16(c.S2 + 44u);
        c.S3 = a.ReadU16(c.S2 + 48u);
        if (c.V0 != 0u) {
            c.V1 = c.S3 & 65535u;
        } else {
            c.V1 = c.S3 & 65535u;
            // Indirect call through the word at 0x8003C7B8 with A0=4 and A1=1. The result is
            // sign-extended from 16 bits and becomes the record index; 0xFFFF turns into -1, which
            // takes the failure branch.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149321948u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // On -1, the else branch calls the routine at 0x801B72C8 with the entity in A0 and
            // jumps straight to the epilogue, so no geometry or counter is touched.
            if (c.S1 != c.V0) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2408u;
                c.RA = 2149321984u;
                SoTN_rno3.RNO3_InitializeEntity(c, m);
                // Index to address: ((S1*3)<<2 + S1)<<2 is S1*52. For example, index 2 gives
                // 0x80086FEC + 104 = 0x80087054.
                c.V0 = c.S1 << 1;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 28652u;
                c.S0 = c.V0 + c.A0;
                c.V1 = a.ReadU32(c.S2 + 52u);
                c.A1 = a.ReadU16(c.S2 + 90u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9396u;
                // Setup clears +60 and stores the index at +100 for later calls and for
                // func_801C10D4. It also sets bits 0x2000 and 0x800000 in the flag word at +52,
                // each by read-modify-write so other bits survive.
                a.WriteU16(c.S2 + 60u, (ushort)0);
                a.WriteU32(c.S2 + 100u, c.S1);
                c.V1 = c.V1 | 8192u;
                a.WriteU32(c.S2 + 52u, c.V1);
                c.V1 = 8388608u;
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.A1 = c.A1 + 3u;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S2 + 52u, c.V0);
                // A1 is the u16 at +90 plus 3. (A1<<16)>>18 equals (short)A1 >> 2 and goes to
                // record +26, while bits 0 and 1 each become an offset of 0 or 128. For example,
                // +90 = 5 gives A1 = 8: +26 = 2 and both offsets are 0. +90 = 0 gives A1 = 3: +26
                // = 0 and both offsets are 128.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 18);
                // The 4-byte table entry is at 0x801824B4 + variant*4. Bytes 0 and 1 get the bit-0
                // offset and bytes 2 and 3 get the bit-1 offset, and each sum is written to two
                // record offsets.
                c.V1 = c.S3 << 2;
                c.V1 = c.V1 + c.A0;
                c.A0 = c.A1 & 1u;
                c.A0 = c.A0 << 7;
                a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 22u);
                c.A1 = c.A1 & 2u;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                a.WriteU8(c.S0 + 36u, (byte)c.V0);
                a.WriteU8(c.S0 + 12u, (byte)c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                a.WriteU8(c.S0 + 48u, (byte)c.V0);
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.A1 = c.A1 << 6;
                c.V0 = c.V0 + c.A1;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                a.WriteU8(c.S0 + 13u, (byte)c.V0);
                c.V1 = a.ReadU8(c.V1 + 1u);
                // Twelve record bytes are set to 128: +4..+6, +16..+18, +28..+30 and +40..+42.
                // func_801C10D4 later lowers them in steps of 8.
                c.V0 = 128u;
                a.WriteU8(c.S0 + 40u, (byte)c.V0);
                a.WriteU8(c.S0 + 28u, (byte)c.V0);
                a.WriteU8(c.S0 + 16u, (byte)c.V0);
                a.WriteU8(c.S0 + 4u, (byte)c.V0);
                a.WriteU8(c.S0 + 41u, (byte)c.V0);
                a.WriteU8(c.S0 + 29u, (byte)c.V0);
                a.WriteU8(c.S0 + 17u, (byte)c.V0);
                a.WriteU8(c.S0 + 5u, (byte)c.V0);
                a.WriteU8(c.S0 + 42u, (byte)c.V0);
                a.WriteU8(c.S0 + 18u, (byte)c.V0);
                a.WriteU8(c.S0 + 30u, (byte)c.V0);
                c.V1 = c.V1 + c.A1;
                a.WriteU8(c.S0 + 49u, (byte)c.V1);
                a.WriteU8(c.S0 + 37u, (byte)c.V1);
                a.WriteU8(c.S0 + 6u, (byte)c.V0);
                // Record +14 and +38 take the entity's u16 at +22 and +36, each plus one. Record
                // +50 starts at 2, and func_801C10D4 overwrites it with 8 once a record's counter
                // passes 31.
                c.V0 = a.ReadU16(c.S2 + 36u);
                c.V1 = 2u;
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            } else {
                c.A0 = c.S2;
                c.RA = 2149322272u;
                Dispatcher.Call(c, m, 2149282504u);
                goto L3;
            }
            // Two words per variant sit at 0x801824C0 + variant*8 and go to the entity's +8 and
            // +12. The first word is negated when +20 is nonzero. The tick counter at +124
            // restarts at 0 on both branches.
            c.V0 = c.S3 << 3;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 9408u;
            c.A0 = a.ReadU16(c.S2 + 20u);
            c.V1 = c.V0 + c.V1;
            if (c.A0 == 0u) {
                a.WriteU16(c.S2 + 124u, (ushort)0);
            } else {
                a.WriteU16(c.S2 + 124u, (ushort)0);
                c.V0 = a.ReadU32(c.V1);
                c.V1 = c.V1 + 4u;
                c.V0 = 0u - c.V0;
                goto L0;
            }
            c.V0 = a.ReadU32(c.V1);
            c.V1 = c.V1 + 4u;
            L0: ;
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = a.ReadU32(c.V1);
            a.WriteU32(c.S2 + 12u, c.V0);
            // Reloaded so that the shared per-tick code sees the variant in V1 on both entry
            // paths.
            c.V1 = c.S3 & 65535u;
        }
        // Per tick, the u16 at 0x801824D8 + variant*2 is added to the angle at +126, which the
        // 16-bit store keeps in range. The pair at 0x801824E0 + variant*4 gives S7, which is added
        // to and subtracted from the angle, and S6, which scales every offset.
        c.A0 = c.V1 << 2;
        c.V0 = 2149056512u;
        c.V0 = c.V0 + 9440u;
        c.A1 = c.A0 + c.V0;
        c.V1 = c.V1 << 1;
        c.A0 = a.ReadU16(c.S2 + 126u);
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V0 = a.ReadU16(c.At + 9432u);
        c.V1 = a.ReadU32(c.S2 + 100u);
        c.S1 = a.ReadU16(c.S2 + 2u);
        c.S5 = a.ReadU16(c.S2 + 6u);
        c.A0 = c.A0 + c.V0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        // The record address is recomputed from +100 because this path also runs on calls that
        // skipped setup and so never set S0.
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        a.WriteU16(c.S2 + 126u, (ushort)c.A0);
        c.S7 = a.ReadU16(c.A1);
        c.S6 = a.ReadU16(c.A1 + 2u);
        c.S3 = c.S7 + c.A0;
        c.A0 = c.S3 & 65535u;
        c.RA = 2149322460u;
        SoTN_main.rcos(c, m);
        // The product is divided by 4096, rounding toward zero: a negative product gets 4095 added
        // before the arithmetic shift by 12. For example, -5000 becomes -905, and shifting gives
        // -1; shifting -5000 directly would give -2.
        long b = (long)(int)c.S6 * (long)(int)c.V0;
        c.LO = (uint)b;
        c.HI = (uint)(b >> 32);
        c.V1 = c.LO;
        if ((int)c.V1 < 0) {
            c.V1 = c.V1 + 4095u;
        }
        // First pair, at angle +126 plus S7, horizontal part: record +8 = S1 - d and +44 = S1 + d,
        // swapped when +20 is nonzero. The two points therefore sit opposite each other around the
        // entity's u16 at +2.
        c.V0 = a.ReadU16(c.S2 + 20u);
        if (c.V0 == 0u) {
            c.V1 = (uint)((int)c.V1 >> 12);
        } else {
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.S1 - c.V1;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = c.S1 + c.V1;
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            goto L1;
        }
        c.V0 = c.S1 - c.V1;
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = c.S1 + c.V1;
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L1: ;
        c.A0 = c.S3 & 65535u;
        c.RA = 2149322540u;
        SoTN_main.rsin(c, m);
        // S6 was loaded as a u16, so S4 equals it. The vertical part of the same pair uses the
        // sine: +10 = S5 - d and +46 = S5 + d, around the entity's u16 at +6.
        c.S4 = c.S6 & 65535u;
        long e = (long)(int)c.V0 * (long)(int)c.S4;
        c.LO = (uint)e;
        c.HI = (uint)(e >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 4095u;
        }
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.S5 - c.V0;
        c.V0 = c.S5 + c.V0;
        a.WriteU16(c.S0 + 10u, (ushort)c.V1);
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        // Second pair, at angle +126 minus S7: +20 and +32 take S1 ± d in the reverse order of the
        // first pair, with the same swap on entity +20. Then +22 and +34 take S5 + d and S5 - d.
        c.V0 = a.ReadU16(c.S2 + 126u);
        c.V0 = c.V0 - c.S7;
        c.S3 = c.V0;
        c.A0 = c.S3 & 65535u;
        c.RA = 2149322608u;
        SoTN_main.rcos(c, m);
        long f = (long)(int)c.V0 * (long)(int)c.S4;
        c.LO = (uint)f;
        c.HI = (uint)(f >> 32);
        c.V1 = c.LO;
        if ((int)c.V1 < 0) {
            c.V1 = c.V1 + 4095u;
        }
        c.V0 = a.ReadU16(c.S2 + 20u);
        if (c.V0 == 0u) {
            c.V1 = (uint)((int)c.V1 >> 12);
        } else {
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.S1 - c.V1;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = c.S1 + c.V1;
            goto L2;
        }
        c.V0 = c.S1 + c.V1;
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = c.S1 - c.V1;
        L2: ;
        a.WriteU16(c.S0 + 32u, (ushort)c.V0);
        c.A0 = c.S3 & 65535u;
        c.RA = 2149322684u;
        SoTN_main.rsin(c, m);
        long g = (long)(int)c.S6 * (long)(int)c.V0;
        c.LO = (uint)g;
        c.HI = (uint)(g >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 4095u;
        }
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.S5 + c.V0;
        c.V0 = c.S5 - c.V0;
        a.WriteU16(c.S0 + 22u, (ushort)c.V1);
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.RA = 2149322728u;
        RNO3_FallEntity(c, m);
        c.RA = 2149322736u;
        func_801B767C(c, m);
        // On ticks where +124 is odd, RNO3_AllocEntity is called with A0 = 0x8007D858 and A1 = A0
        // + 6016. A zero result skips the spawn for that tick.
        c.V0 = a.ReadU16(c.S2 + 124u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149322772u;
            SoTN_rno3.RNO3_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = 2149322792u;
                // The child is set up from this entity with A0 = 2. It is then shifted by one of
                // eight (dx, dy) u16 pairs at 0x801824EC, chosen by Random_rno3() & 7, and its +48
                // is set to 1.
                SoTN_rno3.RNO3_CreateEntityFromCurrentEntity(c, m);
                c.RA = 2149322800u;
                Random_rno3(c, m);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 2;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 9452u;
                c.A1 = c.V0 + c.V1;
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = a.ReadU16(c.A1);
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU16(c.S0 + 6u);
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.A0 = a.ReadU16(c.A1 + 2u);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V1 = c.V1 + c.A0;
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
        }
        // The counter at +124 is incremented and compared as a signed 16-bit value. Once it
        // reaches 32, this entity itself goes to CreateEntityFromCurrentEntity with A0 = 2 and
        // gets +48 = 1. Counting from setup's 0, the 32nd call does this, after spawn attempts on
        // counts 1, 3, …, 31 (16 in all).
        c.V0 = a.ReadU16(c.S2 + 124u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = c.S2;
            c.RA = 2149322908u;
            SoTN_rno3.RNO3_CreateEntityFromCurrentEntity(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S2 + 48u, (ushort)c.V0);
        }
        // Common exit: restores RA and S0–S7 and releases the 56-byte frame.
        L3: ;
        c.RA = a.ReadU32(c.SP + 48u);
        c.S7 = a.ReadU32(c.SP + 44u);
        c.S6 = a.ReadU32(c.SP + 40u);
        c.S5 = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 56u;
    }
    /// <summary>
    /// Walks the record chain starting at the record indexed by the entity's u32 at +100, with the
    /// entity kept in A3 so its +20 can still be read. A record whose byte +19 is nonzero only has
    /// that byte decremented on this visit. Otherwise its counter at +31 picks a stage, the stage
    /// moves the record's coordinates, and the counter is incremented.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C10D4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.A3 = c.A0;
        // Same index*52 addressing into the table at 0x80086FEC as in RNO3_EntityExplosion3.
        c.V0 = a.ReadU32(c.A3 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A2 = c.V1 + c.V0;
        if (c.A2 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A2 + 19u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU8(c.A2 + 19u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU8(c.A2 + 19u, (byte)c.V0);
                } else {
                    // The counter at +31 picks one of four stages: below 8, 8–23, 24–31, and 32 or
                    // more. Each comparison result is recomputed on both sides of its branch so
                    // the next test has it ready.
                    c.V1 = a.ReadU8(c.A2 + 31u);
                    c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = (uint)(c.V1 < 24u ? 1 : 0);
                    } else {
                        c.V0 = (uint)(c.V1 < 24u ? 1 : 0);
                        // Counts 0–7 lower +22 by 12, copied to +10. With entity +20 nonzero, +44
                        // gains 8 and bytes +28..+30 lose 8, copied to +20 and +4..+6. Otherwise
                        // +32 and bytes +40..+42 lose 8, copied to +8 and +16..+18. Bytes starting
                        // at 128 reach 64 after eight steps.
                        c.V0 = a.ReadU16(c.A2 + 22u);
                        c.V0 = c.V0 - 12u;
                        a.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 10u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.A3 + 20u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.A2 + 44u);
                            c.A0 = a.ReadU8(c.A2 + 28u);
                            c.V1 = a.ReadU8(c.A2 + 29u);
                            c.A1 = a.ReadU8(c.A2 + 30u);
                            c.V0 = c.V0 + 8u;
                            c.A0 = c.A0 - 8u;
                            c.V1 = c.V1 - 8u;
                            c.A1 = c.A1 - 8u;
                            a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                            a.WriteU16(c.A2 + 20u, (ushort)c.V0);
                            a.WriteU8(c.A2 + 28u, (byte)c.A0);
                            a.WriteU8(c.A2 + 4u, (byte)c.A0);
                            a.WriteU8(c.A2 + 29u, (byte)c.V1);
                            a.WriteU8(c.A2 + 5u, (byte)c.V1);
                            a.WriteU8(c.A2 + 30u, (byte)c.A1);
                            a.WriteU8(c.A2 + 6u, (byte)c.A1);
                            goto L0;
                        }
                        c.V0 = a.ReadU16(c.A2 + 32u);
                        c.A0 = a.ReadU8(c.A2 + 40u);
                        c.V1 = a.ReadU8(c.A2 + 41u);
                        c.A1 = a.ReadU8(c.A2 + 42u);
                        c.V0 = c.V0 - 8u;
                        c.A0 = c.A0 - 8u;
                        c.V1 = c.V1 - 8u;
                        c.A1 = c.A1 - 8u;
                        a.WriteU16(c.A2 + 32u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 8u, (ushort)c.V0);
                        a.WriteU8(c.A2 + 40u, (byte)c.A0);
                        a.WriteU8(c.A2 + 16u, (byte)c.A0);
                        a.WriteU8(c.A2 + 41u, (byte)c.V1);
                        a.WriteU8(c.A2 + 17u, (byte)c.V1);
                        a.WriteU8(c.A2 + 42u, (byte)c.A1);
                        a.WriteU8(c.A2 + 18u, (byte)c.A1);
                        goto L0;
                    }
                    if (c.V0 == 0u) {
                        c.V0 = (uint)(c.V1 < 32u ? 1 : 0);
                    } else {
                        c.V0 = (uint)(c.V1 < 32u ? 1 : 0);
                        // Counts 8–23 lower +22 by 12 again. The +32/+44 pair moves by 4 on one
                        // side and 1 on the other, and entity +20 picks the direction. Each value
                        // is mirrored into +8 or +20.
                        c.V0 = a.ReadU16(c.A2 + 22u);
                        c.V0 = c.V0 - 12u;
                        a.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 10u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.A3 + 20u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.A2 + 32u);
                            c.V1 = a.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 + 4u;
                            c.V1 = c.V1 + 1u;
                            a.WriteU16(c.A2 + 32u, (ushort)c.V0);
                            a.WriteU16(c.A2 + 8u, (ushort)c.V0);
                            a.WriteU16(c.A2 + 44u, (ushort)c.V1);
                            a.WriteU16(c.A2 + 20u, (ushort)c.V1);
                            goto L0;
                        }
                        c.V0 = a.ReadU16(c.A2 + 44u);
                        c.V1 = a.ReadU16(c.A2 + 32u);
                        c.V0 = c.V0 - 4u;
                        c.V1 = c.V1 - 1u;
                        a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 20u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 32u, (ushort)c.V1);
                        a.WriteU16(c.A2 + 8u, (ushort)c.V1);
                        goto L0;
                    }
                    if (c.V0 == 0u) {
                        c.V0 = 8u;
                    } else {
                        c.V0 = 8u;
                        // Counts 24–31 raise +22 by 36. One coordinate moves by 2 every step,
                        // while the other moves by 1 only on odd counts. Over the eight steps that
                        // is 16 and 4.
                        c.V0 = a.ReadU16(c.A2 + 22u);
                        c.V0 = c.V0 + 36u;
                        a.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 10u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.A3 + 20u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.A2 + 32u);
                            c.V1 = a.ReadU8(c.A2 + 31u);
                            c.V0 = c.V0 + 2u;
                            c.V1 = c.V1 & 1u;
                            a.WriteU16(c.A2 + 32u, (ushort)c.V0);
                            if (c.V1 == 0u) {
                                a.WriteU16(c.A2 + 8u, (ushort)c.V0);
                                goto L0;
                            }
                            a.WriteU16(c.A2 + 8u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                            a.WriteU16(c.A2 + 20u, (ushort)c.V0);
                            goto L0;
                        }
                        c.V0 = a.ReadU16(c.A2 + 44u);
                        c.V1 = a.ReadU8(c.A2 + 31u);
                        c.V0 = c.V0 - 2u;
                        c.V1 = c.V1 & 1u;
                        a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                        if (c.V1 == 0u) {
                            a.WriteU16(c.A2 + 20u, (ushort)c.V0);
                            goto L0;
                        }
                        a.WriteU16(c.A2 + 20u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.A2 + 32u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.A2 + 32u, (ushort)c.V0);
                        a.WriteU16(c.A2 + 8u, (ushort)c.V0);
                        goto L0;
                    }
                    // Counts of 32 and above write 8 to +50 on every visit. The counter still
                    // advances, and as a byte it wraps from 255 to 0, which restarts the stages.
                    a.WriteU16(c.A2 + 50u, (ushort)c.V0);
                    L0: ;
                    c.V0 = a.ReadU8(c.A2 + 31u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.A2 + 31u, (byte)c.V0);
                }
                // The first word of each record links to the next record, and the walk ends when
                // that word is 0.
                c.A2 = a.ReadU32(c.A2);
            } while (c.A2 != 0u);
        }
    }
}
