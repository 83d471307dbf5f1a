/*
 * Two per-frame entity update routines that work on an emulated CPU register context and memory.
 * Each saves callee-saved registers on the emulated stack, takes the entity pointer from A0 and
 * branches on the step halfword at +44. func_801D42B8 follows the entity 0xBC bytes below it,
 * called the leader here. It builds and animates a linked chain of 52-byte records, spawns child
 * entities and fades the leader's +108 byte, and it destroys itself when the leader's +38 halfword
 * stops being 0x2B. TE2_EntityLossothFireball applies velocity and gravity, probes twice through a
 * function pointer and sets bit 0x100 of its own +52 word on a hit. On the next call, that bit
 * makes it rewrite its +40 word and reset its step fields.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2 {
    /// <summary>
    /// Keeps the entity in S1 and the leader pointer (S1-0xBC) in S0 for the follow code. The step
    /// at +44 and the sub-step at +46 form a state machine. The paths listed in the switch end at
    /// L13 or L14, which decide destruction before S0-S3 and RA are reloaded from the 40-byte
    /// frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D42B8(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    // The 40-byte frame holds S0, S1, S2, S3 and RA at +16..+32, and L15 reloads them from the
    // same slots. Any new saved register needs a slot in this range and a matching reload.
    c.SP -= 40u;
    a.WriteU32(c.SP + 20u, c.S1);
    c.S1 = c.A0;
    a.WriteU32(c.SP + 32u, c.RA);
    a.WriteU32(c.SP + 28u, c.S3);
    a.WriteU32(c.SP + 24u, c.S2);
    a.WriteU32(c.SP + 16u, c.S0);
    c.V1 = a.ReadU16(c.S1 + 44u);
    c.V0 = 0x1u;
    // Step 1 goes straight to the follow code. Step 0 initializes and then falls into that code in
    // the same call. Step 2 jumps to L1. Any other value, including negatives under the signed
    // compare, goes to L13.
    if (c.V1 == c.V0) {
        c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
    } else {
        c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 != 0u) goto L13;
        } else {
            c.V0 = 0x2u;
            if (c.V1 != c.V0) goto L13;
            goto L1;
        }
        c.A0 = 0x80180000u;
        c.A0 += 0xA54u;
        c.RA = 0x801D4320u;
        TE2_InitializeEntity(c, m);
        // Initialization clears +60 and sets byte +24 to 0x30. Control then reaches the follow
        // code below without waiting for another call.
        c.V0 = 0x30u;
        a.WriteU16(c.S1 + 60u, (ushort)0x0u);
        a.WriteU8(c.S1 + 24u, (byte)c.V0);
    }
    c.A0 = 0x80180000u;
    c.A0 += 0x1F68u;
    c.A1 = c.S1;
    c.RA = 0x801D433Cu;
    TE2_AnimateEntity(c, m);
    // Addresses below S1 reach the leader: S1-0xA8 is its +20, S1-0xBA its +2 and S1-0xB6 its +6.
    // They are copied into the same fields of this entity.
    c.V0 = a.ReadU16(c.S1 - 0xA8u);
    c.V1 = a.ReadU16(c.S1 - 0xBAu);
    c.A0 = a.ReadU16(c.S1 - 0xB6u);
    c.A1 = a.ReadU16(c.S1 - 0xA8u);
    c.S0 = c.S1 - 0xBCu;
    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
    a.WriteU16(c.S1 + 2u, (ushort)c.V1);
    // The copied +20 picks the side. Nonzero makes +2 the leader's +2 plus 7, and zero makes it
    // minus 7; for example, a leader at +2 = 100 with +20 = 1 gives 107. +6 then gets 6 added.
    if (c.A1 == 0u) { a.WriteU16(c.S1 + 6u, (ushort)c.A0); } else {
        a.WriteU16(c.S1 + 6u, (ushort)c.A0);
        c.V0 = a.ReadU16(c.S1 + 2u);
        c.V0 += 0x7u;
        goto L0;
    }
    c.V0 = a.ReadU16(c.S1 + 2u);
    c.V0 -= 0x7u;
    L0: ;
    a.WriteU16(c.S1 + 2u, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S1 + 6u);
    c.V0 += 0x6u;
    a.WriteU16(c.S1 + 6u, (ushort)c.V0);
    // S0 still points at the leader. Bit 0x100 of its +52 word triggers func_801C6BEC with A0 = 2,
    // and TE2_EntityLossothFireball sets this same bit on itself.
    c.V0 = a.ReadU32(c.S0 + 52u);
    c.V0 = c.V0 & 0x100u;
    if (c.V0 == 0u) goto L13;
    c.A0 = 0x2u;
    c.RA = 0x801D43A8u;
    func_801C6BEC(c, m);
    goto L13;
    L1: ;
    c.V1 = a.ReadU16(c.S1 + 46u);
    // A sub-step above 8 skips the table and falls to L13. Values 0..8 index a table of 4-byte
    // words at a fixed address, and each word is matched against the labels below.
    c.V0 = (uint)(c.V1 < 0x9u ? 1 : 0);
    if (c.V0 == 0u) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000u;
        c.At += c.V0;
        c.V0 = a.ReadU32(c.At + 0x11BCu);
        switch (c.V0) {
            case 0x801D43DCu: goto L2;
            case 0x801D4414u: goto L4;
            case 0x801D4438u: goto L5;
            case 0x801D4470u: goto L6;
            case 0x801D44A8u: goto L8;
            case 0x801D45D8u: goto L9;
            case 0x801D4620u: goto L10;
            case 0x801D4684u: goto L11;
            case 0x801D47B8u: goto L12;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
        L2: ;
        // Sub-step 0 sets +86 to 0x1C, clears byte +24 and picks the +8 word from this entity's
        // own +20. Nonzero gives 0xFFFF4000, which is -0xC000 signed, and zero gives 0xC000. It
        // then advances and falls into sub-step 1 in the same call.
        c.V1 = a.ReadU16(c.S1 + 20u);
        c.V0 = 0x1Cu;
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        if (c.V1 == 0u) { a.WriteU8(c.S1 + 24u, (byte)0x0u); } else {
            a.WriteU8(c.S1 + 24u, (byte)0x0u);
            c.V0 = 0xFFFF0000u;
            c.V0 |= 0x4000u;
            goto L3;
        }
        c.V0 = 0xC000u;
        L3: ;
        a.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = a.ReadU16(c.S1 + 46u);
        c.V0 += 0x1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        L4: ;
        c.A0 = 0x80180000u;
        c.A0 += 0x1F94u;
        c.RA = 0x801D4424u;
        // Sub-step 1 advances through L7 only when bit 0 of the call's result is set; otherwise it
        // retries on the next call.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61ACu);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 != 0u) goto L7;
        goto L13;
        L5: ;
        c.A0 = 0x80180000u;
        c.A0 += 0x1F48u;
        c.A1 = c.S1;
        c.RA = 0x801D4448u;
        // Sub-step 2 waits while TE2_AnimateEntity returns nonzero. On zero it sets +26 to 0x100,
        // sets bit 0 of byte +25 and advances.
        TE2_AnimateEntity(c, m);
        if (c.V0 != 0u) { c.V0 = 0x100u; goto L13; }
        c.V0 = 0x100u;
        c.V1 = a.ReadU16(c.S1 + 46u);
        a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.S1 + 25u);
        c.V1 += 0x1u;
        c.V0 |= 0x1u;
        a.WriteU8(c.S1 + 25u, (byte)c.V0);
        a.WriteU16(c.S1 + 46u, (ushort)c.V1);
        goto L13;
        L6: ;
        // Sub-step 3 adds 0x28 to +26 and compares the sign-extended value. Starting from 0x100,
        // the tenth call reaches 0x290, the first value above 0x280, and the sub-step advances.
        c.V0 = a.ReadU16(c.S1 + 26u);
        c.V0 += 0x28u;
        a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)(c.V0) >> 16);
        c.V0 = (uint)((int)(c.V0) < 0x281 ? 1 : 0);
        if (c.V0 != 0u) goto L13;
        L7: ;
        c.V0 = a.ReadU16(c.S1 + 46u);
        c.V0 += 0x1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        goto L13;
        L8: ;
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x394Cu);
        c.A1 = 0x10u;
        c.RA = 0x801D44C0u;
        // Sub-step 4 calls the function pointer stored at a fixed address with A0 = 4 and A1 =
        // 0x10, then sign-extends the low 16 bits of the result. A result of -1 jumps to L14,
        // which destroys the entity without the leader check.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)(c.V0) >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.A1 == c.V0) { c.V0 = c.A1 << 1;
        goto L14; }
        // The index i becomes a byte offset of 52i: 2i + i = 3i, shifted left gives 12i, plus i
        // gives 13i, shifted left gives 52i. Index 3, for example, lands 156 bytes past the base,
        // and the record offsets written below stay under 0x34.
        c.V0 = c.A1 << 1;
        c.V0 += c.A1;
        c.V0 = c.V0 << 2;
        c.V0 += c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6A9Cu;
        c.S0 = c.V0 + c.V1;
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 0x800000u;
        // The index goes to +100 and the first record to +124, where sub-steps 6 to 8 pick the
        // chain up again. Bit 0x800000 is added to +52.
        a.WriteU32(c.S1 + 100u, c.A1);
        a.WriteU32(c.S1 + 124u, c.S0);
        c.A1 = c.A0 - 0x10u;
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.V0 |= c.V1;
        a.WriteU32(c.S1 + 52u, c.V0);
        // The loop walks records linked through their first word until a zero link. A1 starts at
        // own +2 minus 16 and each record spans two x values 2 apart, the next one starting at the
        // previous end. With x = 100, the first record gets 84 and 86 and the second 86 and 88,
        // and all four y halfwords get +6 plus 4.
        if (c.S0 == 0u) { c.A0 += 0x4u; } else {
            c.A0 += 0x4u;
            c.T3 = 0x14u;
            c.T2 = 0x221u;
            c.T1 = 0xD4u;
            c.T0 = 0xD6u;
            c.A2 = 0x50u;
            c.A3 = 0x80u;
            c.V0 = c.A1;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 0x6u, (byte)c.A3);
                a.WriteU8(c.S0 + 0x5u, (byte)c.A3);
                a.WriteU8(c.S0 + 0x4u, (byte)c.A3);
                // Bytes +4..+6 are set to 0x80 before the word at +4 is read back, so those bytes,
                // together with whatever byte +7 holds, are copied into +0x10, +0x1C and +0x28.
                c.V1 = a.ReadU32(c.S0 + 0x4u);
                c.A1 += 0x2u;
                a.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                c.V0 = c.A1;
                a.WriteU16(c.S0 + 0x1Au, (ushort)c.T3);
                a.WriteU16(c.S0 + 0xEu, (ushort)c.T2);
                a.WriteU8(c.S0 + 0x24u, (byte)c.T1);
                a.WriteU8(c.S0 + 0xCu, (byte)c.T1);
                a.WriteU8(c.S0 + 0x30u, (byte)c.T0);
                a.WriteU8(c.S0 + 0x18u, (byte)c.T0);
                a.WriteU8(c.S0 + 0x31u, (byte)c.A2);
                a.WriteU8(c.S0 + 0x25u, (byte)c.A2);
                a.WriteU8(c.S0 + 0x19u, (byte)c.A2);
                a.WriteU8(c.S0 + 0xDu, (byte)c.A2);
                a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                a.WriteU16(c.S0 + 0x2Eu, (ushort)c.A0);
                a.WriteU16(c.S0 + 0x22u, (ushort)c.A0);
                a.WriteU16(c.S0 + 0x16u, (ushort)c.A0);
                a.WriteU16(c.S0 + 0xAu, (ushort)c.A0);
                a.WriteU32(c.S0 + 0x28u, c.V1);
                a.WriteU32(c.S0 + 0x1Cu, c.V1);
                a.WriteU32(c.S0 + 0x10u, c.V1);
                // +0x26 gets this entity's +0x24 plus one, and +0x32 gets 0x37.
                c.V1 = a.ReadU16(c.S1 + 0x24u);
                c.V0 = 0x37u;
                a.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                c.V1 += 0x1u;
                a.WriteU16(c.S0 + 0x26u, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0 + 0x0u);
                if (c.S0 == 0u) break;
                c.V0 = c.A1;
            } while (true);
            c.V0 = c.A1;
        }
        // After the chain is set up, +86 is cleared and the sub-step advances into sub-step 5 in
        // the same call.
        c.V0 = a.ReadU16(c.S1 + 46u);
        a.WriteU16(c.S1 + 86u, (ushort)0x0u);
        c.V0 += 0x1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        L9: ;
        // Sub-step 5 repositions on the leader's +2, +6 and +20 with no ±7 or +6 adjustment. It
        // sets +86, +22, +24 and +25, zeroes the +108 counter that sub-step 7 ramps, and advances
        // into sub-step 6.
        c.A0 = a.ReadU16(c.S1 - 0xBAu);
        c.A1 = a.ReadU16(c.S1 - 0xB6u);
        c.V0 = 0x2Eu;
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = 0x821Cu;
        a.WriteU16(c.S1 + 22u, (ushort)c.V0);
        c.V0 = 0x30u;
        a.WriteU8(c.S1 + 24u, (byte)c.V0);
        c.V0 = 0x8u;
        a.WriteU8(c.S1 + 25u, (byte)c.V0);
        c.V0 = a.ReadU16(c.S1 + 46u);
        c.V1 = a.ReadU16(c.S1 - 0xA8u);
        a.WriteU8(c.S1 + 108u, (byte)0x0u);
        c.V0 += 0x1u;
        a.WriteU16(c.S1 + 2u, (ushort)c.A0);
        a.WriteU16(c.S1 + 6u, (ushort)c.A1);
        a.WriteU16(c.S1 + 20u, (ushort)c.V1);
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        L10: ;
        // Sub-step 6 adds 2 to each record's byte at +0x31, stores the sum in +0x25 and +0x31, and
        // moves +0x16 and +0xA down by 4. From 0x50, the 22nd call reaches 0x7C; that record is
        // then clamped to 0x7C, S2 is set and the sub-step becomes 7.
        c.S0 = a.ReadU32(c.S1 + 124u);
        if (c.S0 == 0u) { c.S2 = 0x0u; } else {
            c.S2 = 0x0u;
            c.A1 = 0x7Cu;
            c.A2 = 0x7u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S0 + 0x31u);
                c.V1 = a.ReadU16(c.S0 + 0x16u);
                c.V0 += 0x2u;
                a.WriteU8(c.S0 + 0x25u, (byte)c.V0);
                c.A0 = a.ReadU8(c.S0 + 0x25u);
                c.V1 -= 0x4u;
                a.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                a.WriteU16(c.S0 + 0xAu, (ushort)c.V1);
                c.A0 = (uint)(c.A0 < 0x7Cu ? 1 : 0);
                if (c.A0 != 0u) { a.WriteU8(c.S0 + 0x31u, (byte)c.V0); } else {
                    a.WriteU8(c.S0 + 0x31u, (byte)c.V0);
                    c.S2 = 0x1u;
                    a.WriteU8(c.S0 + 0x31u, (byte)c.A1);
                    a.WriteU8(c.S0 + 0x25u, (byte)c.A1);
                    a.WriteU16(c.S1 + 46u, (ushort)c.A2);
                }
                c.S0 = a.ReadU32(c.S0 + 0x0u);
            } while (c.S0 != 0u);
        }
        L11: ;
        c.V1 = a.ReadU16(c.S1 + 46u);
        c.V0 = 0x7u;
        // Being at sub-step 7 also sets S2. Each record's y halfwords then move by +4 or -4,
        // chosen by bit 0 of Random_te2.
        if (c.V1 == c.V0) { c.S2 = 0x1u; }
        c.S0 = a.ReadU32(c.S1 + 124u);
        if (c.S0 != 0u) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 0x801D46B0u;
                Random_te2(c, m);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 0x16u);
                    c.V0 += 0x4u;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 0x16u);
                    c.V0 -= 0x4u;
                }
                a.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                a.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                c.S0 = a.ReadU32(c.S0 + 0x0u);
            } while (c.S0 != 0u);
        }
        // Byte +108 gains 4 per call, and only values above 0x80 are clamped. From 0, the 33rd
        // call gives 0x84, which becomes 0x80; that clamp clears +86 and, when S2 is set, moves
        // the sub-step to 8.
        c.V0 = a.ReadU8(c.S1 + 108u);
        c.V0 += 0x4u;
        a.WriteU8(c.S1 + 108u, (byte)c.V0);
        c.V0 = a.ReadU8(c.S1 + 108u);
        c.V0 = (uint)(c.V0 < 0x81u ? 1 : 0);
        if (c.V0 != 0u) { c.V0 = 0x80u; } else {
            c.V0 = 0x80u;
            a.WriteU8(c.S1 + 108u, (byte)c.V0);
            if (c.S2 == 0u) { a.WriteU16(c.S1 + 86u, (ushort)0x0u); } else {
                a.WriteU16(c.S1 + 86u, (ushort)0x0u);
                c.V0 = 0x8u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
        }
        c.S2 = 0x0u;
        c.S3 = 0x80080000u;
        c.S3 -= 0x2CF8u;
        // S1-0x50 is the leader's +108 byte and receives 0x80 minus this entity's +108. As this
        // counter climbs from 0 to 0x80, the leader's value falls from 0x80 to 0.
        c.V1 = a.ReadU8(c.S1 + 108u);
        c.V0 = 0x80u;
        c.V0 -= c.V1;
        a.WriteU8(c.S1 + 0xFFFFFFB0u, (byte)c.V0);
        c.A0 = c.S3;
        // The loop runs exactly twice per call, because S2 counts attempts rather than successes.
        // Each allocated child is created with kind 0x2F, moved 16 down in +6 and shifted in +2 by
        // (random & 0x1F) - 16, which is -16..+15. It also gets +0x30 = 6 and +0x24 = own +0x24
        // plus 2.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x1780u;
            c.RA = 0x801D474Cu;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.S2 = c.S2 + 0x1u; } else {
                c.S2 = c.S2 + 0x1u;
                c.A0 = 0x2Fu;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D4768u;
                TE2_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16(c.S0 + 0x6u);
                c.V0 += 0x10u;
                a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                c.RA = 0x801D477Cu;
                Random_te2(c, m);
                c.V1 = a.ReadU16(c.S0 + 0x2u);
                c.V0 &= 0x1Fu;
                c.V1 -= 0x10u;
                c.V1 += c.V0;
                a.WriteU16(c.S0 + 0x2u, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S1 + 0x24u);
                c.V0 = 0x6u;
                a.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                c.V1 += 0x2u;
                a.WriteU16(c.S0 + 0x24u, (ushort)c.V1);
            }
            c.V0 = (uint)((int)(c.S2) < 0x2 ? 1 : 0);
            if (c.V0 == 0u) break;
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        goto L13;
        L12: ;
        // Sub-step 8 calls TE2_PrimDecreaseBrightness with A1 = 7 on every chained record, each
        // call, and stays at 8.
        c.S0 = a.ReadU32(c.S1 + 124u);
        if (c.S0 == 0u) { c.A0 = c.S0; } else {
            c.A0 = c.S0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0x7u;
                c.RA = 0x801D47D0u;
                TE2_PrimDecreaseBrightness(c, m);
                c.S0 = a.ReadU32(c.S0 + 0x0u);
                if (c.S0 == 0u) break;
                c.A0 = c.S0;
            }
            c.A0 = c.S0;
        }
    }
    L13: ;
    // S1-0x96 is the leader's +38 halfword. The entity survives only while that value is 0x2B; L14
    // enters below this check.
    c.V1 = a.ReadU16(c.S1 - 0x96u);
    c.V0 = 0x2Bu;
    if (c.V1 == c.V0) goto L15;
    L14: ;
    c.A0 = c.S1;
    c.RA = 0x801D47F8u;
    TE2_DestroyEntity(c, m);
    L15: ;
    c.RA = a.ReadU32(c.SP + 32u);
    c.S3 = a.ReadU32(c.SP + 28u);
    c.S2 = a.ReadU32(c.SP + 24u);
    c.S1 = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP += 40u;
}
    /// <summary>
    /// Takes the entity from A0 into S0. The 72-byte frame keeps RA, S1 and S0 at +56..+64, and +16
    /// onward serves as the result buffer for the probe calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
public static void TE2_EntityLossothFireball(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP -= 72u;
    a.WriteU32(c.SP + 56u, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 64u, c.RA);
    a.WriteU32(c.SP + 60u, c.S1);
    c.V0 = a.ReadU16(c.S0 + 68u);
    // If +68 is nonzero or bit 0x100 of +52 is set, it writes a fixed address into +40, clears
    // byte +25, +44 and +48, and returns without running a step.
    if (c.V0 == 0u) { c.V0 = a.ReadU32(c.S0 + 52u);
    c.V0 = c.V0 & 0x100u;
    if (c.V0 == 0u) { c.V0 = 0x1u; goto L0; }
    c.V0 = 0x1u; }
    c.V0 = 0x801D0000u;
    c.V0 -= 0x7DCCu;
    a.WriteU8(c.S0 + 25u, (byte)0x0u);
    a.WriteU32(c.S0 + 40u, c.V0);
    a.WriteU16(c.S0 + 44u, (ushort)0x0u);
    a.WriteU16(c.S0 + 48u, (ushort)0x0u);
    goto L2;
    L0: ;
    c.V1 = a.ReadU16(c.S0 + 44u);
    // Steps follow the same pattern as func_801D42B8: 1 runs the motion code, 0 initializes and
    // then moves, 2 goes to L1, and any other value returns.
    if (c.V1 == c.V0) {
        c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
    } else {
        c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 != 0u) goto L2;
        } else {
            c.V0 = 0x2u;
            if (c.V1 != c.V0) goto L2;
            goto L1;
        }
        c.A0 = 0x80180000u;
        c.A0 += 0xA60u;
        c.RA = 0x801D48B8u;
        TE2_InitializeEntity(c, m);
        // Initialization sets +86 to 0x2B, sets bit 0x4 of byte +25 and stores a Random_te2 result
        // shifted left by 4 into +30.
        c.V0 = a.ReadU8(c.S0 + 25u);
        c.V1 = 0x2Bu;
        a.WriteU16(c.S0 + 86u, (ushort)c.V1);
        c.V0 |= 0x4u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.RA = 0x801D48D0u;
        Random_te2(c, m);
        // +48 selects an 8-byte pair in a table at a fixed address, with the first word going to
        // +8 and the second to +12. For example, +48 = 2 reads table offsets 16 and 20, and +8 is
        // negated when +20 is zero.
        c.V1 = a.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 << 4;
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        c.V1 = c.V1 << 3;
        c.At = 0x80180000u;
        c.At += c.V1;
        c.V0 = a.ReadU32(c.At + 0x1FB0u);
        a.WriteU32(c.S0 + 8u, c.V0);
        c.At = 0x80180000u;
        c.At += c.V1;
        c.V0 = a.ReadU32(c.At + 0x1FB4u);
        c.V1 = a.ReadU16(c.S0 + 20u);
        if (c.V1 != 0u) { a.WriteU32(c.S0 + 12u, c.V0); } else {
            a.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = a.ReadU32(c.S0 + 8u);
            c.V0 = 0x0u - c.V0;
            a.WriteU32(c.S0 + 8u, c.V0);
        }
    }
    c.RA = 0x801D4928u;
    func_801C610C(c, m);
    // After func_801C610C, +12 gains 0x2000 on every motion call.
    c.V0 = a.ReadU32(c.S0 + 12u);
    c.V1 = 0x80040000u;
    c.V1 = a.ReadU32(c.V1 - 0x37ACu);
    c.V0 += 0x2000u;
    a.WriteU32(c.S0 + 12u, c.V0);
    c.V0 = a.ReadU16(c.S0 + 30u);
    // +30 drops by 0xC0 each call. A kind 0x2F child is spawned only when the low two bits of the
    // global word are zero, and it copies this entity's +0x1E.
    c.V1 &= 0x3u;
    c.V0 -= 0xC0u;
    if (c.V1 != 0u) { a.WriteU16(c.S0 + 30u, (ushort)c.V0); } else {
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        c.A0 = 0x80080000u;
        c.A0 -= 0x2CF8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801D4960u;
        TE2_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u) { c.A0 = 0x2Fu; } else {
            c.A0 = 0x2Fu;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801D4978u;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x1Eu);
            a.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
        }
    }
    // The first probe uses x plus 8 when the signed +8 is positive, otherwise x minus 8, at
    // unchanged y. It passes the buffer at SP+16 with A3 = 0, and bit 0 of the first result word
    // sets bit 0x100 of +52.
    c.V0 = a.ReadU32(c.S0 + 0x8u);
    if ((int)(c.V0) > 0x0) {
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
        c.A0 = c.V0 + 0x8u;
    } else {
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
        c.A0 = c.V0 - 0x8u;
    }
    c.A2 = c.SP + 16u;
    c.S1 = 0x80040000u;
    c.S1 -= 0x3948u;
    c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x6u);
    c.V0 = a.ReadU32(c.S1 + 0x0u);
    c.A3 = 0x0u;
    c.RA = 0x801D49CCu;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = a.ReadU32(c.SP + 0x10u);
    c.V0 = c.V0 & 0x1u;
    if (c.V0 == 0u) goto L3;
    c.V0 = a.ReadU32(c.S0 + 0x34u);
    c.V0 = c.V0 | 0x100u;
    a.WriteU32(c.S0 + 0x34u, c.V0);
    L3: ;
    c.V0 = a.ReadU32(c.S0 + 0xCu);
    // When +12 is zero the second probe is skipped. Otherwise it probes at y plus 8; on bit 0, it
    // clears +0x1E, adds the buffer halfword at SP+0x28 to y and calls func_801C6BEC with A0 = 2.
    if (c.V0 == 0u) { c.A2 = c.SP + 16u; goto L2; }
    c.A2 = c.SP + 16u;
    c.A3 = 0x0u;
    c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
    c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x6u);
    c.V0 = a.ReadU32(c.S1 + 0x0u);
    c.A1 += 0x8u;
    c.RA = 0x801D4A1Cu;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = a.ReadU32(c.SP + 0x10u);
    c.V0 = c.V0 & 0x1u;
    if (c.V0 == 0u) { c.A0 = 0x2u; } else {
        c.A0 = 0x2u;
        c.V0 = a.ReadU16(c.S0 + 0x6u);
        c.V1 = a.ReadU16(c.SP + 0x28u);
        a.WriteU16(c.S0 + 0x1Eu, (ushort)0x0u);
        c.V0 += c.V1;
        a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
        c.RA = 0x801D4A48u;
        func_801C6BEC(c, m);
    }
    // Bit 0x8000 of the second probe's result also sets bit 0x100 of +52, so the entity takes the
    // +68/+52 branch on the next call.
    c.V0 = a.ReadU32(c.SP + 0x10u);
    c.V0 = c.V0 & 0x8000u;
    if (c.V0 == 0u) goto L2;
    c.V0 = a.ReadU32(c.S0 + 0x34u);
    c.V0 = c.V0 | 0x100u;
    a.WriteU32(c.S0 + 0x34u, c.V0);
    goto L2;
    L1: ;
    // Step 2 animates with a fixed table and destroys the entity once TE2_AnimateEntity returns
    // zero.
    c.A0 = 0x80180000u;
    c.A0 += 0x1F28u;
    c.A1 = c.S0;
    c.RA = 0x801D4A80u;
    TE2_AnimateEntity(c, m);
    if (c.V0 != 0u) goto L2;
    c.A0 = c.S0;
    c.RA = 0x801D4A90u;
    TE2_DestroyEntity(c, m);
    L2: ;
    c.RA = a.ReadU32(c.SP + 0x40u);
    c.S1 = a.ReadU32(c.SP + 0x3Cu);
    c.S0 = a.ReadU32(c.SP + 0x38u);
    c.SP += 72u;
}
}
