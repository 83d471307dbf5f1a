/*
 * Runs three passes over fixed tables in memory: it builds collision records, tests entities
 * against them, and advances a list of nodes. The first pass walks 48 slots of 188 bytes from
 * 0x800733D8. For each slot it copies the +60 halfword into a word table at 0x1F800000, and for
 * slots inside the screen bounds with nonzero +70/+71 bytes it writes a 16-byte record at
 * 0x1F8000C0. The second pass walks 128 slots from 0x800762D8 and tests each live slot against
 * those records and against slot 0. On a match it changes the +62 halfword of a target slot,
 * allocates further slots, and marks every slot linked to the target through +96. The third pass
 * steps the nodes of a list that the second pass may have started, so the passes depend on running
 * in this order within one call.
 */
namespace Recompiled;
using static SoTN_main;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
public static partial class SoTN_no0 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void HitDetection_no0_Impl(CpuContext c, IMemory m) {
// The cast needs m to be a PSMemory at run time, or it throws InvalidCastException; every load and
// store below goes through mm.
var mm = (PSMemory) m;
// Reserves a 96-byte frame. Saved registers sit at 0x38..0x5C. The lower words hold locals: SP+16
// the current Y, SP+24 a 16-bit scratch that later holds the masked hit type, SP+32 the entity's
// +70 byte minus one, SP+40 the current slot pointer, and SP+48 the result byte.
c.SP = unchecked(c.SP - 96u); // addiu $sp, $sp, -0x60
// A2 walks the word table at 0x1F800000, one word per first-pass slot, in step with the slot
// pointer.
c.A2 = 0x1F800000u;
mm.WriteU32(c.SP + 0x48, c.S4); // sw $s4, 0x48($sp)
// S4 walks the 16-byte records from 0x1F8000C0. Every path through the loop advances it by exactly
// 16, so slot i always owns the record at 0x1F8000C0 + 16*i even when that slot gets no record.
c.S4 = 0x1F800000u;
c.S4 = unchecked(c.S4 | 0xC0); // ori $s4, $s4, 0xC0
// First-pass slots start at 0x800733D8 and run to 0x80075718, which is 48 slots of 188 bytes.
c.A3 = 0x80070000u; // lui $a3, 0x8007
c.A3 = unchecked(c.A3 + 0x33D8); // addiu $a3, $a3, 0x33D8
c.V0 = 1u; // addiu $v0, $zero, 0x1
mm.WriteU32(c.SP + 0x5C, c.RA); // sw $ra, 0x5C($sp)
mm.WriteU32(c.SP + 0x58, c.FP); // sw $fp, 0x58($sp)
mm.WriteU32(c.SP + 0x54, c.S7); // sw $s7, 0x54($sp)
mm.WriteU32(c.SP + 0x50, c.S6); // sw $s6, 0x50($sp)
mm.WriteU32(c.SP + 0x4C, c.S5); // sw $s5, 0x4C($sp)
mm.WriteU32(c.SP + 0x44, c.S3); // sw $s3, 0x44($sp)
mm.WriteU32(c.SP + 0x40, c.S2); // sw $s2, 0x40($sp)
mm.WriteU32(c.SP + 0x3C, c.S1); // sw $s1, 0x3C($sp)
mm.WriteU32(c.SP + 0x38, c.S0); // sw $s0, 0x38($sp)
// V0 was set to 1 just above, so execution takes the else branch. Both branches keep the slot
// pointer at SP+40, because A3 is reloaded from there on every pass.
if (c.V0 == 0u) {
    mm.WriteU32(c.SP + 40u, c.A3);
} else {
    mm.WriteU32(c.SP + 40u, c.A3);
    // A1 = slot + 71, so the reads at A1-11, -69, -51, -55, -65, -53, -1 and +0 reach the slot's
    // +60, +2, +20, +16, +6, +18, +70 and +71 fields.
    c.A1 = unchecked(c.A3 + 71u);
    while (true) {
        Interrupts.Poll(c, m);
        // The +60 halfword goes into the word table whatever its value. A zero there gives a word
        // that no mask in the second pass can match.
        c.V0 = mm.ReadU16(c.A1 - 11u);
        if (c.V0 == 0u) {
            mm.WriteU32(c.A2, c.V0);
        } else {
            mm.WriteU32(c.A2, c.V0);
            // With bit 128 of +60 set, the table word keeps the flags but no record is built, and
            // S4 still moves 16 bytes via SkipHitbox. In the second pass such a word counts as a
            // hit without any overlap test.
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u) {
                // X is the signed +2 halfword moved by the signed +16 halfword: subtracted when
                // +20 is nonzero, added when it is zero. For example, with +2 = 100 and +16 = 8, X
                // is 92 or 108. The first store of +2 alone is overwritten at once.
                c.V1 = unchecked((uint)(short)mm.ReadU16(c.A1 - 69u));
                mm.WriteU32(c.S4, c.V1);
                c.V0 = mm.ReadU16(c.A1 - 51u);
                if (c.V0 != 0u) {
                    c.V0 = unchecked((uint)(short)mm.ReadU16(c.A1 - 55u));
                    c.V0 = unchecked(c.V1 - c.V0);
                } else {
                    c.V0 = unchecked((uint)(short)mm.ReadU16(c.A1 - 55u));
                    c.V0 = unchecked(c.V0 + c.V1);
                }
                mm.WriteU32(c.S4, c.V0);
                // Y is signed +6 plus signed +18 and ends up in S3; V1 still holds +18 here, but
                // it is replaced before being stored.
                c.A0 = unchecked((uint)(short)mm.ReadU16(c.A1 - 65u));
                c.V1 = unchecked((uint)(short)mm.ReadU16(c.A1 - 53u));
                c.V0 = mm.ReadU32(c.S4);
                // Adding 32 and comparing unsigned against 321 accepts X from -32 to 288 in one
                // test. For example, X = -40 gives 0xFFFFFFF8 and fails, while X = -32 gives 0 and
                // passes.
                c.V0 = unchecked(c.V0 + 32u);
                c.V0 = (c.V0 < 321u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.S3 = unchecked(c.A0 + c.V1);
                } else {
                    c.S3 = unchecked(c.A0 + c.V1);
                    // Same trick for Y: (Y + 32) < 289 accepts -32 to 256.
                    c.V0 = unchecked(c.S3 + 32u);
                    c.V0 = (c.V0 < 289u) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        // Both the +70 and +71 bytes must be nonzero. A zero in either one means
                        // the slot gets no record, even when it is on screen.
                        c.V1 = mm.ReadU8(c.A1 - 1u);
                        if (c.V1 != 0u) {
                            c.V0 = mm.ReadU8(c.A1);
                            if (c.V0 != 0u) {
                                goto StoreHitbox;
                            }
                        }
                    }
                }
                // Any failed test clears this slot's table word, so no second-pass mask can select
                // it; its record memory is left untouched.
                mm.WriteU32(c.A2, 0u);
                goto SkipHitbox;
                StoreHitbox: ;
                // Record layout: +0 X, +4 the slot's +70 byte, +8 Y, +12 the +71 byte. The four
                // 4-byte steps add up to the same 16 that SkipHitbox adds.
                c.S4 = unchecked(c.S4 + 4u);
                mm.WriteU32(c.S4, c.V1);
                c.S4 = unchecked(c.S4 + 4u);
                mm.WriteU32(c.S4, c.S3);
                c.V0 = mm.ReadU8(c.A1);
                c.S4 = unchecked(c.S4 + 4u);
                mm.WriteU32(c.S4, c.V0);
                c.S4 = unchecked(c.S4 + 4u);
                goto NextSlot;
            }
        }
        SkipHitbox: ;
        // Skipped slots still consume 16 bytes so that record index and slot index stay equal.
        c.S4 = unchecked(c.S4 + 16u);
        NextSlot: ;
        c.A2 = unchecked(c.A2 + 4u);
        c.A1 = unchecked(c.A1 + 188u);
        // The slot pointer is reloaded from SP+40 and advanced by 188. The loop ends once it
        // reaches 0x80075718, with the last value stored back after the loop.
        c.A3 = mm.ReadU32(c.SP + 40u);
        c.V0 = 0x80070000u;
        c.V0 = unchecked(c.V0 + 22296u);
        c.A3 = unchecked(c.A3 + 188u);
        c.V0 = (c.A3 < c.V0) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        mm.WriteU32(c.SP + 40u, c.A3);
    }
    mm.WriteU32(c.SP + 40u, c.A3);
}
// Second-pass slots run from 0x800762D8 to 0x8007C0D8, 128 slots of 188 bytes.
c.A3 = 0x80070000u;
c.A3 = unchecked(c.A3 + 25304u);
c.V0 = 1u;
if (c.V0 == 0u) {
    mm.WriteU32(c.SP + 40u, c.A3);
} else {
    mm.WriteU32(c.SP + 40u, c.A3);
    // S7 = slot + 62 for this whole pass, so S7-2 is +60, S7-10 is +52, S7+6 is +68, S7+8/+9 are
    // +70/+71, S7+10 is +72 and S7+30 is +92. Every route to the next slot adds 188 to S7 exactly
    // once.
    c.S7 = unchecked(c.A3 + 62u);
    while (true) {
        Interrupts.Poll(c, m);
        // S5 keeps the slot's +60 flags for the rest of the iteration. Zero, or a zero +70 or +71
        // byte, skips the slot.
        c.S5 = mm.ReadU16(c.S7 - 2u);
        if (c.S5 != 0u) {
            c.V0 = mm.ReadU8(c.S7 + 8u);
            if (c.V0 != 0u) {
                c.V0 = mm.ReadU8(c.S7 + 9u);
                if (c.V0 != 0u) {
                    // Bit 256 of +52 excludes the slot entirely. The kill path sets this bit on
                    // every slot it marks.
                    c.V0 = mm.ReadU32(c.S7 - 10u);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0u) {
                        c.S0 = 0u;
                    } else {
                        c.S0 = 0u;
                        // Counts down the 11 bytes at +109..+119, stopping at zero. Because this
                        // runs before any test, a byte set to N on a match lets that pairing be
                        // tested again N visits later.
                        do {
                            Interrupts.Poll(c, m);
                            c.A3 = mm.ReadU32(c.SP + 40u);
                            c.V0 = c.S0 & 65535u;
                            c.V1 = unchecked(c.A3 + c.V0);
                            c.V0 = mm.ReadU8(c.V1 + 109u);
                            if (c.V0 == 0u) {
                                c.S0 = unchecked(c.S0 + 1u);
                            } else {
                                c.S0 = unchecked(c.S0 + 1u);
                                c.V0 = mm.ReadU8(c.V1 + 109u);
                                c.V0 = unchecked(c.V0 - 1u);
                                mm.WriteU8(c.V1 + 109u, (byte)c.V0);
                            }
                            c.V0 = c.S0 & 65535u;
                            c.V0 = (c.V0 < 11u) ? 1u : 0u;
                        } while (c.V0 != 0u);
                        // X is computed as in the first pass from the +2, +16 and +20 fields, but
                        // with unsigned 16-bit reads; only the low 16 bits matter afterwards.
                        c.V0 = mm.ReadU16(c.S7 - 42u);
                        c.S6 = mm.ReadU16(c.S7 - 60u);
                        if (c.V0 == 0u) {
                            goto AddOffsetX;
                        }
                        c.V0 = mm.ReadU16(c.S7 - 46u);
                        c.V0 = unchecked(c.S6 - c.V0);
                        goto HaveX;
                        // Reached only from the candidate scan when the candidate's table word has
                        // bit 128. It stores A3 (255) as the result and the candidate's +106
                        // masked to 7 bits into the entity's +68, skipping the overlap tests.
                        StoreHitType: ;
                        Interrupts.Poll(c, m);
                        c.V0 = mm.ReadU16(c.FP + 106u);
                        mm.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.V0 = c.V0 & 127u;
                        mm.WriteU16(c.S7 + 6u, (ushort)c.V0);
                        goto CheckPlayer;
                        AddOffsetX: ;
                        c.V0 = mm.ReadU16(c.S7 - 46u);
                        c.V0 = unchecked(c.S6 + c.V0);
                        HaveX: ;
                        c.S6 = c.V0;
                        // (X + 31) masked to 16 bits and compared with 319 accepts X from -31 to
                        // 287. An X outside that range sends the slot straight to NextEntity.
                        c.V0 = unchecked(c.S6 + 31u);
                        c.V0 = c.V0 & 65535u;
                        // Y = +6 plus +18, kept as a halfword at SP+16 because S3 and A0 are
                        // reused below.
                        c.A0 = mm.ReadU16(c.S7 - 56u);
                        c.V1 = mm.ReadU16(c.S7 - 44u);
                        c.V0 = (c.V0 < 319u) ? 1u : 0u;
                        c.A0 = unchecked(c.A0 + c.V1);
                        if (c.V0 == 0u) {
                            mm.WriteU16(c.SP + 16u, (ushort)c.A0);
                            goto NextEntity;
                        }
                        mm.WriteU16(c.SP + 16u, (ushort)c.A0);
                        c.V0 = unchecked(c.A0 + 31u);
                        c.V0 = c.V0 & 65535u;
                        // Y must lie in -31..255 by the same masked-add test.
                        c.V0 = (c.V0 < 287u) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            // S2 takes bits 1..5 of the flags (mask 62). It is ANDed with each
                            // candidate's table word, so zero means no candidate scan, and only
                            // the slot-0 check at CheckPlayer can run.
                            c.S2 = c.S5 & 62u;
                            goto NextEntity;
                        }
                        c.S2 = c.S5 & 62u;
                        // The result byte starts at 0 and stays 0 unless a match stores 255 (later
                        // 9 or a table byte).
                        mm.WriteU8(c.SP + 48u, (byte)0);
                        c.V0 = mm.ReadU8(c.S7 + 9u);
                        c.V1 = mm.ReadU8(c.S7 + 8u);
                        // S3 and SP+32 hold the entity's +71 and +70 bytes minus one. Each is
                        // added to the candidate's matching byte to form the overlap limit on that
                        // axis.
                        c.S3 = unchecked(c.V0 - 1u);
                        c.V1 = unchecked(c.V1 - 1u);
                        if (c.S2 == 0u) {
                            mm.WriteU32(c.SP + 32u, c.V1);
                        } else {
                            mm.WriteU32(c.SP + 32u, c.V1);
                            // The scan starts at the second table word, the second record and slot
                            // 0x80073494 (0x800733D8 + 188). Slot 0 is left to the separate check
                            // at CheckPlayer. S1 = candidate + 72.
                            c.A2 = 0x1F800000u;
                            c.A2 = c.A2 | 4u;
                            c.S4 = 0x1F800000u;
                            c.FP = 0x80070000u;
                            c.FP = unchecked(c.FP + 13460u);
                            c.V0 = 1u;
                            if (c.V0 == 0u) {
                                c.S4 = c.S4 | 208u;
                            } else {
                                c.S4 = c.S4 | 208u;
                                c.S1 = unchecked(c.FP + 72u);
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    // V1 is the candidate's table word. It must share a bit with
                                    // S2, so cleared or off-screen slots never match.
                                    c.V1 = mm.ReadU32(c.A2);
                                    c.V0 = c.S2 & 65535u;
                                    c.V0 = c.V0 & c.V1;
                                    if (c.V0 != 0u) {
                                        // The candidate's +58 halfword picks which of the entity's
                                        // 11 bytes at +109 gates this pair. A nonzero byte skips
                                        // the candidate.
                                        c.V0 = mm.ReadU16(c.S1 - 14u);
                                        c.A3 = mm.ReadU32(c.SP + 40u);
                                        c.V0 = unchecked(c.A3 + c.V0);
                                        c.V0 = mm.ReadU8(c.V0 + 109u);
                                        if (c.V0 != 0u) {
                                            c.V0 = c.V1 & 128u;
                                        } else {
                                            c.V0 = c.V1 & 128u;
                                            // A table word with bit 128 counts as a match without
                                            // reading any record.
                                            if (c.V0 != 0u) {
                                                c.A3 = 255u;
                                                goto StoreHitType;
                                            }
                                            c.A3 = 255u;
                                            // Overlap on X: d = cx - X + sum, kept to 16 bits,
                                            // matches when d <= 2*sum, which is |cx - X| <= sum.
                                            // For example, with sum = 11, cx - X = 5 gives 16 <=
                                            // 22 (match), and cx - X = -12 gives 65535 (miss).
                                            c.V0 = mm.ReadU16(c.S4);
                                            c.S4 = unchecked(c.S4 + 4u);
                                            c.V1 = mm.ReadU32(c.S4);
                                            c.A3 = mm.ReadU32(c.SP + 32u);
                                            c.V1 = unchecked(c.A3 + c.V1);
                                            c.V0 = unchecked(c.V0 - c.S6);
                                            c.V0 = unchecked(c.V0 + c.V1);
                                            mm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V0 = mm.ReadU16(c.SP + 24u);
                                            c.V1 = unchecked(c.V1 << 1);
                                            c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                            if (c.V0 != 0u) {
                                                // After an X miss S4 is at record + 8; the 8 added
                                                // below brings it to the next record.
                                                c.S4 = unchecked(c.S4 + 4u);
                                            } else {
                                                c.S4 = unchecked(c.S4 + 4u);
                                                // The same test on Y, using record +8 and +12 and
                                                // the entity's +71 byte minus one. Afterwards S4
                                                // points past this record, and later code rewinds by
                                                // 16 to reach it.
                                                c.V0 = mm.ReadU16(c.S4);
                                                c.S4 = unchecked(c.S4 + 4u);
                                                c.V1 = mm.ReadU32(c.S4);
                                                c.A3 = mm.ReadU16(c.SP + 16u);
                                                c.V1 = unchecked(c.S3 + c.V1);
                                                c.V0 = unchecked(c.V0 - c.A3);
                                                c.V0 = unchecked(c.V0 + c.V1);
                                                mm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = mm.ReadU16(c.SP + 24u);
                                                c.V1 = unchecked(c.V1 << 1);
                                                c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                                if (c.V0 != 0u) {
                                                    c.S4 = unchecked(c.S4 + 4u);
                                                } else {
                                                    c.S4 = unchecked(c.S4 + 4u);
                                                    // On a match, A0 is the candidate's +106. Its low 7
                                                    // bits, S0, become the hit type stored into the
                                                    // entity's +68.
                                                    c.A0 = mm.ReadU16(c.S1 + 34u);
                                                    // When both the candidate's and the entity's +52
                                                    // words have bit 0x100000, the candidate itself is
                                                    // not written.
                                                    c.V0 = mm.ReadU32(c.S1 - 20u);
                                                    c.V1 = mm.ReadU32(c.S7 - 10u);
                                                    c.V0 = c.V0 & c.V1;
                                                    c.V1 = 1048576u;
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0u) {
                                                        c.S0 = c.A0 & 127u;
                                                    } else {
                                                        c.S0 = c.A0 & 127u;
                                                        c.A3 = mm.ReadU32(c.SP + 40u);
                                                        c.V0 = c.S5 & 8u;
                                                        if (c.V0 == 0u) {
                                                            // Otherwise the candidate's +184 gets the entity
                                                            // pointer, and its +72 byte gets 3 when flag bit 8
                                                            // is set or 1 when it is clear.
                                                            mm.WriteU32(c.S1 + 112u, c.A3);
                                                        } else {
                                                            mm.WriteU32(c.S1 + 112u, c.A3);
                                                            c.A3 = 3u;
                                                            mm.WriteU8(c.S1, (byte)c.A3);
                                                            goto AfterHitState;
                                                        }
                                                        c.V0 = 1u;
                                                        mm.WriteU8(c.S1, (byte)c.V0);
                                                        AfterHitState: ;
                                                        // For type 3 with entity +52 bit 0x8000, or type 4
                                                        // with bit 0x4000, the code calls through the word
                                                        // at 0x8003C7DC with A0 = 1553 and sets the
                                                        // candidate's +72 to 2.
                                                        c.V0 = c.S0 & 65535u;
                                                        c.A3 = 3u;
                                                        if (c.V0 != c.A3) {
                                                            c.V1 = c.S0 & 65535u;
                                                        } else {
                                                            c.V1 = c.S0 & 65535u;
                                                            c.V0 = mm.ReadU32(c.S7 - 10u);
                                                            c.V0 = c.V0 & 32768u;
                                                            if (c.V0 == 0u) {
                                                                c.V0 = 4u;
                                                                goto CheckType4;
                                                            }
                                                            c.V0 = 4u;
                                                            c.V0 = 0x80040000u;
                                                            c.V0 = mm.ReadU32(c.V0 - 14372u);
                                                            c.A0 = 1553u;
                                                            // RA is loaded with a fixed return address before
                                                            // each call in this method.
                                                            c.RA = 2149334904u;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V0 = 2u;
                                                            mm.WriteU8(c.S1, (byte)c.V0);
                                                            c.V1 = c.S0 & 65535u;
                                                        }
                                                        c.V0 = 4u;
                                                        CheckType4: ;
                                                        if (c.V1 != c.V0) {
                                                            c.A3 = 255u;
                                                            goto StoreHitParams;
                                                        }
                                                        c.A3 = 255u;
                                                        c.V0 = mm.ReadU32(c.S7 - 10u);
                                                        c.V0 = c.V0 & 16384u;
                                                        if (c.V0 == 0u) {
                                                            goto StoreHitParams;
                                                        }
                                                        c.V0 = 0x80040000u;
                                                        c.V0 = mm.ReadU32(c.V0 - 14372u);
                                                        c.A0 = 1553u;
                                                        c.RA = 2149334968u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V0 = 2u;
                                                        mm.WriteU8(c.S1, (byte)c.V0);
                                                    }
                                                    c.A3 = 255u;
                                                    StoreHitParams: ;
                                                    // StoreHitParams records the type in +68 and 255 as
                                                    // the result, and leaves the scan at the first
                                                    // matching candidate.
                                                    mm.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                    mm.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    goto CheckPlayer;
                                                }
                                                c.A2 = unchecked(c.A2 + 4u);
                                                goto NextCandidate;
                                            }
                                            c.A2 = unchecked(c.A2 + 4u);
                                            c.S4 = unchecked(c.S4 + 8u);
                                            goto NextCandidate;
                                        }
                                    }
                                    c.A2 = unchecked(c.A2 + 4u);
                                    c.S4 = unchecked(c.S4 + 16u);
                                    NextCandidate: ;
                                    // Advances to the next candidate. The scan ends when FP
                                    // reaches 0x80075718, so candidates are first-pass slots 1..47
                                    // at most.
                                    c.FP = unchecked(c.FP + 188u);
                                    c.V0 = 0x80070000u;
                                    c.V0 = unchecked(c.V0 + 22296u);
                                    c.V0 = (c.FP < c.V0) ? 1u : 0u;
                                    if (c.V0 == 0u) {
                                        break;
                                    }
                                    c.S1 = unchecked(c.S1 + 188u);
                                }
                                c.S1 = unchecked(c.S1 + 188u);
                            }
                        }
                        CheckPlayer: ;
                        // Flag bit 1 also tests the entity against first-pass slot 0. If the scan
                        // already matched, control goes straight to HandleHit.
                        c.V0 = c.S5 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = mm.ReadU8(c.SP + 48u);
                            if (c.V0 != 0u) {
                                c.A2 = 0x1F800000u;
                                goto HandleHit;
                            }
                            c.A2 = 0x1F800000u;
                            // FP = slot 0 (0x800733D8). The halfword at 0x80073412 is its +58,
                            // which picks the gating byte as in the scan.
                            c.FP = 0x80070000u;
                            c.FP = unchecked(c.FP + 13272u);
                            c.V0 = 0x80070000u;
                            c.V0 = mm.ReadU16(c.V0 + 13330u);
                            c.A3 = mm.ReadU32(c.SP + 40u);
                            c.S4 = 0x1F800000u;
                            c.V0 = unchecked(c.A3 + c.V0);
                            c.V0 = mm.ReadU8(c.V0 + 109u);
                            if (c.V0 != 0u) {
                                c.S4 = c.S4 | 192u;
                            } else {
                                c.S4 = c.S4 | 192u;
                                // Slot 0's table word must have bit 1, and its record at
                                // 0x1F8000C0 is tested with the same overlap formula on both axes.
                                c.V0 = mm.ReadU32(c.A2);
                                c.V0 = c.V0 & 1u;
                                if (c.V0 != 0u) {
                                    c.V0 = mm.ReadU16(c.S4);
                                    c.S4 = 0x1F800000u;
                                    c.V1 = 0x1F800000u;
                                    c.V1 = mm.ReadU32(c.V1 + 196u);
                                    c.A3 = mm.ReadU32(c.SP + 32u);
                                    c.V1 = unchecked(c.A3 + c.V1);
                                    c.V0 = unchecked(c.V0 - c.S6);
                                    c.V0 = unchecked(c.V0 + c.V1);
                                    mm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                    c.V0 = mm.ReadU16(c.SP + 24u);
                                    c.V1 = unchecked(c.V1 << 1);
                                    c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                    // On a full overlap S4 ends at 0x1F8000D0, so the rewind by 16
                                    // used later reaches record 0.
                                    if (c.V0 != 0u) {
                                        c.S4 = c.S4 | 200u;
                                    } else {
                                        c.S4 = c.S4 | 200u;
                                        c.V0 = mm.ReadU16(c.S4);
                                        c.S4 = 0x1F800000u;
                                        c.V1 = 0x1F800000u;
                                        c.V1 = mm.ReadU32(c.V1 + 204u);
                                        c.A3 = mm.ReadU16(c.SP + 16u);
                                        c.V1 = unchecked(c.S3 + c.V1);
                                        c.V0 = unchecked(c.V0 - c.A3);
                                        c.V0 = unchecked(c.V0 + c.V1);
                                        mm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                        c.V0 = mm.ReadU16(c.SP + 24u);
                                        c.V1 = unchecked(c.V1 << 1);
                                        c.V0 = (c.V1 < c.V0) ? 1u : 0u;
                                        if (c.V0 != 0u) {
                                            c.S4 = c.S4 | 208u;
                                        } else {
                                            c.S4 = c.S4 | 208u;
                                            // When the entity's +64 is nonzero and slot 0's +62
                                            // (0x80073416) is smaller as a signed value, slot 0 is
                                            // updated. Its +184 gets the entity, its +72 gets 3 or
                                            // 1 by flag bit 8, its +68 copies entity +66 and its
                                            // +62 copies entity +64.
                                            c.V1 = unchecked((uint)(short)mm.ReadU16(c.S7 + 2u));
                                            if (c.V1 != 0u) {
                                                c.V0 = 0x80070000u;
                                                c.V0 = unchecked((uint)(short)mm.ReadU16(c.V0 + 13334u));
                                                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                                if (c.V0 == 0u) {
                                                    c.V0 = c.S5 & 8u;
                                                } else {
                                                    c.V0 = c.S5 & 8u;
                                                    c.A3 = mm.ReadU32(c.SP + 40u);
                                                    c.At = 0x80070000u;
                                                    mm.WriteU32(c.At + 13456u, c.A3);
                                                    if (c.V0 == 0u) {
                                                        c.A3 = 3u;
                                                    } else {
                                                        c.A3 = 3u;
                                                        c.At = 0x80070000u;
                                                        mm.WriteU8(c.At + 13344u, (byte)c.A3);
                                                        goto AfterPlayerState;
                                                    }
                                                    c.V0 = 1u;
                                                    c.At = 0x80070000u;
                                                    mm.WriteU8(c.At + 13344u, (byte)c.V0);
                                                    AfterPlayerState: ;
                                                    c.V0 = mm.ReadU16(c.S7 + 4u);
                                                    mm.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                    c.V0 = mm.ReadU16(c.S7 + 2u);
                                                    mm.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                }
                                            }
                                            // Whatever the check above decided, an overlap with
                                            // slot 0 sets the result to 255, the entity's +72 to
                                            // 128, and its +68 to slot 0's +106 masked to 7 bits.
                                            c.A3 = 255u;
                                            mm.WriteU8(c.SP + 48u, (byte)c.A3);
                                            c.V1 = mm.ReadU16(c.FP + 106u);
                                            c.V0 = 128u;
                                            mm.WriteU8(c.S7 + 10u, (byte)c.V0);
                                            c.V1 = c.V1 & 127u;
                                            mm.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                        }
                                    }
                                }
                            }
                        }
                        c.V0 = mm.ReadU8(c.SP + 48u);
                        if (c.V0 == 0u) {
                            goto NextEntity;
                        }
                        HandleHit: ;
                        // The target S3 is the slot pointed to by the entity's +92, which first
                        // receives copies of the entity's +68 and +72. If that pointer is zero,
                        // the target is the entity itself.
                        c.A0 = mm.ReadU32(c.S7 + 30u);
                        if (c.A0 == 0u) {
                            c.S3 = c.A0;
                        } else {
                            c.S3 = c.A0;
                            c.V0 = mm.ReadU16(c.S7 + 6u);
                            mm.WriteU16(c.S3 + 68u, (ushort)c.V0);
                            c.V0 = mm.ReadU8(c.S7 + 10u);
                            mm.WriteU8(c.S3 + 72u, (byte)c.V0);
                            goto HaveTarget;
                        }
                        c.S3 = mm.ReadU32(c.SP + 40u);
                        HaveTarget: ;
                        // A target with +52 bit 256 is passed over without further changes.
                        c.V0 = mm.ReadU32(c.S3 + 52u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 == 0u) {
                            c.V0 = mm.ReadU8(c.SP + 48u);
                            if (c.V0 != 0u) {
                                // The masked type is saved at SP+24. The drop code reads it again
                                // when choosing between its two drop methods.
                                c.V0 = mm.ReadU16(c.FP + 106u);
                                c.V0 = c.V0 & 127u;
                                mm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                c.V1 = mm.ReadU16(c.SP + 24u);
                                c.V0 = 2u;
                                // A new slot is allocated when the type is 2, or when the type is
                                // 6 and flag bit 32 is set.
                                if (c.V1 == c.V0) {
                                    c.V0 = 6u;
                                } else {
                                    c.V0 = 6u;
                                    if (c.V1 != c.V0) {
                                        c.V0 = c.S5 & 32u;
                                        goto AfterSpark;
                                    }
                                    c.V0 = c.S5 & 32u;
                                    if (c.V0 == 0u) {
                                        goto AfterSpark;
                                    }
                                }
                                // AllocEntity_no0 gets the bounds 0x8007A958 and A0 + 6016 =
                                // 0x8007C0D8. That is the last 32 slots of this pass's own range
                                // (6016 / 188).
                                c.A0 = 0x80080000u;
                                c.A0 = unchecked(c.A0 - 22184u);
                                c.A1 = unchecked(c.A0 + 6016u);
                                c.RA = 2149335556u;
                                AllocEntity_no0(c, m);
                                c.S1 = c.V0;
                                // CreateEntityFromEntity_no0 runs with kind 7, source = the
                                // current entity (not S3) and dest = the new slot, and only when
                                // the allocation returned nonzero.
                                if (c.S1 == 0u) {
                                    c.A0 = 7u;
                                } else {
                                    c.A0 = 7u;
                                    c.A1 = mm.ReadU32(c.SP + 40u);
                                    c.A2 = c.S1;
                                    c.RA = 2149335580u;
                                    CreateEntityFromEntity_no0(c, m);
                                }
                                AfterSpark: ;
                                // The target's +58 halfword indexes halfwords at 0x80181168. A
                                // nonzero n sets bit (n-1)&7 of byte 0x8003BF7C + ((n-1)>>3). For
                                // example, n = 10 gives 9, which sets 0x02 in the byte at offset
                                // 1.
                                c.V0 = mm.ReadU16(c.S3 + 58u);
                                c.V0 = unchecked(c.V0 << 1);
                                c.At = 0x80180000u;
                                c.At = unchecked(c.At + c.V0);
                                c.S5 = mm.ReadU16(c.At + 4456u);
                                if (c.S5 == 0u) {
                                    c.V0 = 65535u;
                                } else {
                                    c.V0 = 65535u;
                                    c.V0 = unchecked(c.S5 + c.V0);
                                    c.A1 = c.V0 & 7u;
                                    c.A0 = 1u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = c.V0 >> 3;
                                    c.At = 0x80040000u;
                                    c.At = unchecked(c.At + c.V0);
                                    c.V1 = mm.ReadU8(c.At - 16516u);
                                    c.A0 = unchecked(c.A0 << (int)(c.A1 & 31u));
                                    c.V1 = c.V1 | c.A0;
                                    c.At = 0x80040000u;
                                    c.At = unchecked(c.At + c.V0);
                                    mm.WriteU8(c.At - 16516u, (byte)c.V1);
                                }
                                c.V0 = 0x80090000u;
                                // The rest of this block needs bit 2 of the byte at 0x80097973 and
                                // a target lacking +52 bit 0x1000000. That bit is set at the end,
                                // so this block runs once per target.
                                c.V0 = mm.ReadU8(c.V0 + 31091u);
                                c.V0 = c.V0 & 2u;
                                if (c.V0 == 0u) {
                                    c.S1 = 16777216u;
                                } else {
                                    c.S1 = 16777216u;
                                    c.V0 = mm.ReadU32(c.S3 + 52u);
                                    c.V0 = c.V0 & c.S1;
                                    if (c.V0 == 0u) {
                                        // If the word at 0x80097410 is nonzero, it calls through
                                        // 0x8003C7B4 with A0 = the word at 0x80097414, then clears
                                        // 0x80097410.
                                        c.S0 = 0x80090000u;
                                        c.S0 = unchecked(c.S0 + 29712u);
                                        c.V0 = mm.ReadU32(c.S0);
                                        if (c.V0 != 0u) {
                                            c.A0 = 0x80090000u;
                                            c.A0 = mm.ReadU32(c.A0 + 29716u);
                                            c.V0 = 0x80040000u;
                                            c.V0 = mm.ReadU32(c.V0 - 14412u);
                                            c.RA = 2149335764u;
                                            Dispatcher.Call(c, m, c.V0);
                                            mm.WriteU32(c.S0, 0u);
                                        }
                                        // The record is the base pointer at 0x8003C808 plus 40
                                        // times the target's +58 (id*5, then shifted left 3). For
                                        // example, id 3 gives offset 120. Its first word goes to
                                        // BottomCornerText_no0 with A1 = 0.
                                        c.V1 = mm.ReadU16(c.S3 + 58u);
                                        c.V0 = unchecked(c.V1 << 2);
                                        c.V0 = unchecked(c.V0 + c.V1);
                                        c.V1 = 0x80040000u;
                                        c.V1 = mm.ReadU32(c.V1 - 14328u);
                                        c.V0 = unchecked(c.V0 << 3);
                                        c.V0 = unchecked(c.V0 + c.V1);
                                        c.A0 = mm.ReadU32(c.V0);
                                        c.A1 = 0u;
                                        c.RA = 2149335812u;
                                        BottomCornerText_no0(c, m);
                                        c.V0 = mm.ReadU32(c.S3 + 52u);
                                        c.V0 = c.V0 | c.S1;
                                        mm.WriteU32(c.S3 + 52u, c.V0);
                                    }
                                }
                                // The result byte is reset to 0 on both branches; the code below
                                // sets its final value. Entity flag bit 8 together with the
                                // candidate's +60 bit 4 goes straight to EntityKilled.
                                c.V0 = mm.ReadU16(c.S7 - 2u);
                                c.V0 = c.V0 & 8u;
                                if (c.V0 == 0u) {
                                    mm.WriteU8(c.SP + 48u, (byte)0);
                                } else {
                                    mm.WriteU8(c.SP + 48u, (byte)0);
                                    c.V0 = mm.ReadU16(c.FP + 60u);
                                    c.V0 = c.V0 & 4u;
                                    if (c.V0 != 0u) {
                                        goto EntityKilled;
                                    }
                                }
                                // A zero +62 on the target skips this whole block and lands on
                                // EntityKilled.
                                c.V0 = unchecked((uint)(short)mm.ReadU16(c.S3 + 62u));
                                if (c.V0 != 0u) {
                                    // A zero candidate +64 means S5 = 0, so the flow goes straight
                                    // to ResolveDamage with nothing to apply.
                                    c.V0 = unchecked((uint)(short)mm.ReadU16(c.FP + 64u));
                                    if (c.V0 == 0u) {
                                        c.S5 = 0u;
                                    } else {
                                        c.S5 = 0u;
                                        c.V0 = mm.ReadU16(c.FP + 60u);
                                        c.V0 = c.V0 & 128u;
                                        // Unless the candidate's +60 has bit 128, S6 and SP+16
                                        // become midpoints of the entity and the candidate record:
                                        // sign-extend, add the sign bit, halve, rounding toward
                                        // zero. For example, X 100 and cx 121 give 110, and -5 and
                                        // 0 give -2.
                                        if (c.V0 == 0u) {
                                            c.S4 = unchecked(c.S4 - 16u);
                                            c.V0 = mm.ReadU16(c.S4);
                                            c.S4 = unchecked(c.S4 + 8u);
                                            c.A3 = mm.ReadU16(c.SP + 16u);
                                            c.V0 = unchecked(c.S6 + c.V0);
                                            c.V0 = unchecked(c.V0 << 16);
                                            c.V1 = unchecked((uint)((int)c.V0 >> 16));
                                            c.V0 = c.V0 >> 31;
                                            c.V1 = unchecked(c.V1 + c.V0);
                                            c.V0 = mm.ReadU16(c.S4);
                                            c.S6 = c.V1 >> 1;
                                            c.V0 = unchecked(c.A3 + c.V0);
                                            c.V0 = unchecked(c.V0 << 16);
                                            c.V1 = unchecked((uint)((int)c.V0 >> 16));
                                            c.V0 = c.V0 >> 31;
                                            c.V1 = unchecked(c.V1 + c.V0);
                                            c.V1 = c.V1 >> 1;
                                            mm.WriteU16(c.SP + 16u, (ushort)c.V1);
                                        }
                                        c.V0 = 0x80090000u;
                                        // List head = 0x80086FEC + 52 * the word at 0x800973F8.
                                        // The shifts give v*3, then 12v + v = 13v, then 52v; for
                                        // example, v = 2 gives offset 104. Links are at +0.
                                        c.V0 = mm.ReadU32(c.V0 + 29688u);
                                        c.V1 = unchecked(c.V0 << 1);
                                        c.V1 = unchecked(c.V1 + c.V0);
                                        c.V1 = unchecked(c.V1 << 2);
                                        c.V1 = unchecked(c.V1 + c.V0);
                                        c.V1 = unchecked(c.V1 << 2);
                                        c.V0 = 0x80080000u;
                                        c.V0 = unchecked(c.V0 + 28652u);
                                        c.S0 = unchecked(c.V1 + c.V0);
                                        if (c.S0 != 0u) {
                                            do {
                                                Interrupts.Poll(c, m);
                                                // Only the first node whose +50 equals 8 is set up,
                                                // after which the loop breaks and its +50 becomes 2.
                                                c.V1 = mm.ReadU16(c.S0 + 50u);
                                                c.V0 = 8u;
                                                if (c.V1 != c.V0) {
                                                    c.V0 = 409u;
                                                } else {
                                                    c.V0 = 409u;
                                                    // +14 = 409. With V0 = S6 + (rand & 7) - 13, the
                                                    // node gets V0-3 in +8/+32 and V0+29 in +20/+44. For
                                                    // example, S6 = 110 and rand 5 give 102, so 99 and
                                                    // 131.
                                                    mm.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                    c.RA = 2149336068u;
                                                    Random_no0(c, m);
                                                    c.V0 = c.V0 & 7u;
                                                    c.V0 = unchecked(c.V0 - 13u);
                                                    c.V0 = unchecked(c.S6 + c.V0);
                                                    c.V1 = unchecked(c.V0 - 3u);
                                                    c.V0 = unchecked(c.V0 + 29u);
                                                    mm.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                    mm.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                    mm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                    mm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                    c.RA = 2149336108u;
                                                    Random_no0(c, m);
                                                    c.V0 = c.V0 & 7u;
                                                    // Y is spread the same way with an offset of -10
                                                    // into +10/+22 and +34/+46, and +19 is zeroed as the
                                                    // step counter used by the last pass.
                                                    c.A3 = mm.ReadU16(c.SP + 16u);
                                                    c.V0 = unchecked(c.V0 - 10u);
                                                    mm.WriteU8(c.S0 + 19u, (byte)0);
                                                    c.V0 = unchecked(c.A3 + c.V0);
                                                    c.V1 = unchecked(c.V0 - 3u);
                                                    c.V0 = unchecked(c.V0 + 29u);
                                                    mm.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                    mm.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                    mm.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                    mm.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                    // +38 becomes one more than the larger of the
                                                    // candidate's +36 and the entity's +36.
                                                    c.V1 = mm.ReadU16(c.FP + 36u);
                                                    c.V0 = mm.ReadU16(c.S7 - 26u);
                                                    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                    if (c.V0 != 0u) {
                                                        c.V0 = mm.ReadU16(c.FP + 36u);
                                                        c.V0 = unchecked(c.V0 + 1u);
                                                    } else {
                                                        c.V0 = mm.ReadU16(c.S7 - 26u);
                                                        c.V0 = unchecked(c.V0 + 1u);
                                                    }
                                                    mm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                    c.V0 = 2u;
                                                    mm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                    break;
                                                }
                                                c.S0 = mm.ReadU32(c.S0);
                                            } while (c.S0 != 0u);
                                        }
                                        c.V0 = unchecked((uint)(short)mm.ReadU16(c.FP + 64u));
                                        if (c.V0 == 0u) {
                                            c.A3 = 32767u;
                                        } else {
                                            c.A3 = 32767u;
                                            // A target +62 of 32767 skips the call, leaving S5 =
                                            // 0. Otherwise it calls 0x8003C828 with A0 = the
                                            // entity and A1 = the candidate, and the return value
                                            // becomes S5.
                                            c.V0 = unchecked((uint)(short)mm.ReadU16(c.S3 + 62u));
                                            if (c.V0 == c.A3) {
                                                c.S5 = 0u;
                                                goto ResolveDamage;
                                            }
                                            c.S5 = 0u;
                                            c.A0 = mm.ReadU32(c.SP + 40u);
                                            c.V0 = 0x80040000u;
                                            c.V0 = mm.ReadU32(c.V0 - 14296u);
                                            c.A1 = c.FP;
                                            c.RA = 2149336288u;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.S5 = c.V0;
                                            c.V1 = mm.ReadU16(c.FP + 60u);
                                            c.V0 = 4u;
                                            // A candidate +60 equal to 4 forces the amount in S5
                                            // to zero.
                                            if (c.V1 == c.V0) {
                                                c.S5 = 0u;
                                            }
                                            c.V0 = 0x80090000u;
                                            // With bit 2 of the byte at 0x8009796F, a target
                                            // lacking +52 bit 0x4000000 and a nonzero S5, a slot
                                            // is allocated in 0x8007D858..0x8007EFD8.
                                            c.V0 = mm.ReadU8(c.V0 + 31087u);
                                            c.V0 = c.V0 & 2u;
                                            if (c.V0 == 0u) {
                                                c.V1 = 67108864u;
                                                goto ResolveDamage;
                                            }
                                            c.V1 = 67108864u;
                                            c.V0 = mm.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0u) {
                                                c.V0 = c.S5 & 65535u;
                                                goto ResolveDamage;
                                            }
                                            c.V0 = c.S5 & 65535u;
                                            if (c.V0 == 0u) {
                                                c.V1 = c.S5 & 65535u;
                                                goto HaveDamage;
                                            }
                                            c.V1 = c.S5 & 65535u;
                                            c.A0 = 0x80080000u;
                                            c.A0 = unchecked(c.A0 - 10152u);
                                            c.A1 = unchecked(c.A0 + 6016u);
                                            c.RA = 2149336380u;
                                            AllocEntity_no0(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0u) {
                                                c.V1 = c.S5 & 65535u;
                                                goto HaveDamage;
                                            }
                                            c.V1 = c.S5 & 65535u;
                                            c.A0 = c.S1;
                                            c.RA = 2149336400u;
                                            // The new slot goes through DestroyEntity_no0 before
                                            // its fields are written. It then gets +38 = 4, +40 =
                                            // 0x801C4CD4, +2 = S6, +6 = SP+16 and +48 = S5.
                                            DestroyEntity_no0(c, m);
                                            c.V0 = 4u;
                                            mm.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                            c.V0 = 0x801C0000u;
                                            c.V0 = unchecked(c.V0 + 19668u);
                                            mm.WriteU32(c.S1 + 40u, c.V0);
                                            mm.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                            c.A3 = mm.ReadU16(c.SP + 16u);
                                            mm.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                            mm.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                            goto ResolveDamage;
                                        }
                                        c.S5 = 0u;
                                    }
                                    ResolveDamage: ;
                                    c.V1 = c.S5 & 65535u;
                                    HaveDamage: ;
                                    // S5 equal to 0xC000 sets bit 32 in the target's +72 and
                                    // clears the amount. Bit 0x8000 alone sets the result to 9 and
                                    // takes the adding branch below.
                                    c.V0 = 49152u;
                                    if (c.V1 == c.V0) {
                                        c.V0 = c.S5 & 32768u;
                                    } else {
                                        c.V0 = c.S5 & 32768u;
                                        if (c.V0 == 0u) {
                                            c.A3 = 9u;
                                        } else {
                                            c.A3 = 9u;
                                            mm.WriteU8(c.SP + 48u, (byte)c.A3);
                                            goto ApplyDamage;
                                        }
                                        // Otherwise bits 6..15 of the candidate's +66 are matched
                                        // against 10 halfword masks at 0x8018149C. The first
                                        // matching index i stores the byte at 0x801814B0 + i as
                                        // the result; with no match the result stays 0.
                                        c.S2 = mm.ReadU16(c.FP + 66u);
                                        c.V0 = c.S2 & 65472u;
                                        if (c.V0 == 0u) {
                                            c.S0 = 0u;
                                            goto ApplyDamage;
                                        }
                                        c.S0 = 0u;
                                        c.A0 = 0x80180000u;
                                        c.A0 = unchecked(c.A0 + 5276u);
                                        c.V1 = c.S0 & 65535u;
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.V0 = unchecked(c.V1 << 1);
                                            c.V0 = unchecked(c.V0 + c.A0);
                                            c.V0 = mm.ReadU16(c.V0);
                                            c.V0 = c.S2 & c.V0;
                                            if (c.V0 != 0u) {
                                                c.S0 = unchecked(c.S0 + 1u);
                                                goto FoundElement;
                                            }
                                            c.S0 = unchecked(c.S0 + 1u);
                                            c.V0 = c.S0 & 65535u;
                                            c.V0 = (c.V0 < 10u) ? 1u : 0u;
                                            if (c.V0 == 0u) {
                                                break;
                                            }
                                            c.V1 = c.S0 & 65535u;
                                        }
                                        c.V1 = c.S0 & 65535u;
                                        c.V0 = c.S5 & 65535u;
                                        goto CheckDamage;
                                        FoundElement: ;
                                        c.At = 0x80180000u;
                                        c.At = unchecked(c.At + c.V1);
                                        c.V1 = mm.ReadU8(c.At + 5296u);
                                        mm.WriteU8(c.SP + 48u, (byte)c.V1);
                                        goto ApplyDamage;
                                    }
                                    c.V0 = mm.ReadU8(c.S3 + 72u);
                                    c.S5 = 0u;
                                    c.V0 = c.V0 | 32u;
                                    mm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                    ApplyDamage: ;
                                    c.V0 = c.S5 & 65535u;
                                    CheckDamage: ;
                                    // A zero amount goes to NoDamage. The shift/add pair computes
                                    // the id*40 record offset again.
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S5 & 32768u;
                                        goto NoDamage;
                                    }
                                    c.V0 = c.S5 & 32768u;
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S5 & 16383u;
                                    } else {
                                        // With bit 0x8000 the low 14 bits are added to +62 and
                                        // capped at the record's +4 halfword, then control goes to
                                        // UpdateLinked. For example, 90 + 20 = 110 with a cap of
                                        // 100 stores 100.
                                        c.V0 = c.S5 & 16383u;
                                        c.V1 = mm.ReadU16(c.S3 + 62u);
                                        c.A0 = mm.ReadU16(c.S3 + 58u);
                                        c.V1 = unchecked(c.V1 + c.V0);
                                        c.V0 = unchecked(c.A0 << 2);
                                        c.V0 = unchecked(c.V0 + c.A0);
                                        c.V0 = unchecked(c.V0 << 3);
                                        mm.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                        c.A0 = 0x80040000u;
                                        c.A0 = mm.ReadU32(c.A0 - 14328u);
                                        c.V1 = unchecked(c.V1 << 16);
                                        c.V0 = unchecked(c.V0 + c.A0);
                                        c.S2 = mm.ReadU16(c.V0 + 4u);
                                        c.V1 = unchecked((uint)((int)c.V1 >> 16));
                                        c.V1 = ((int)c.S2 < (int)c.V1) ? 1u : 0u;
                                        if (c.V1 == 0u) {
                                            goto UpdateLinked;
                                        }
                                        mm.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                        goto UpdateLinked;
                                    }
                                    c.V0 = mm.ReadU32(c.S3 + 52u);
                                    c.V0 = c.V0 & 16u;
                                    // When the target's +52 has bit 16, it calls 0x8003C7DC with
                                    // A0 = 1797 if the word at 0x8003C9A0 is nonzero, else 1582 if
                                    // the candidate's +106 has bit 128, else 1656. S5 loses its
                                    // top two bits either way.
                                    if (c.V0 == 0u) {
                                        c.S5 = c.S5 & 16383u;
                                    } else {
                                        c.S5 = c.S5 & 16383u;
                                        c.V0 = 0x80040000u;
                                        c.V0 = mm.ReadU32(c.V0 - 13920u);
                                        if (c.V0 == 0u) {
                                            c.A0 = 1797u;
                                        } else {
                                            c.A0 = 1797u;
                                            c.V0 = 0x80040000u;
                                            c.V0 = mm.ReadU32(c.V0 - 14372u);
                                            goto PlaySound;
                                        }
                                        c.V0 = mm.ReadU16(c.FP + 106u);
                                        c.V0 = c.V0 & 128u;
                                        if (c.V0 == 0u) {
                                            c.A0 = 1582u;
                                        } else {
                                            c.A0 = 1582u;
                                            c.V0 = 0x80040000u;
                                            c.V0 = mm.ReadU32(c.V0 - 14372u);
                                            goto PlaySound;
                                        }
                                        c.V0 = 0x80040000u;
                                        c.V0 = mm.ReadU32(c.V0 - 14372u);
                                        c.A0 = 1656u;
                                        PlaySound: ;
                                        c.RA = 2149336800u;
                                        Dispatcher.Call(c, m, c.V0);
                                    }
                                    c.V1 = unchecked((uint)(short)mm.ReadU16(c.S3 + 62u));
                                    c.V0 = 32766u;
                                    // A +62 of 32766 is never reduced. Otherwise +72 gains 3 if
                                    // +62 < 2*S5, 2 if it is < 4*S5, else 1, and then S5 is
                                    // subtracted. For example, S5 = 30 gives 3 at 50, 2 at 100 and
                                    // 1 at 200.
                                    if (c.V1 == c.V0) {
                                        c.A0 = c.S5 & 65535u;
                                    } else {
                                        c.A0 = c.S5 & 65535u;
                                        c.V0 = unchecked(c.A0 << 1);
                                        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                        if (c.V0 != 0u) {
                                            c.V0 = mm.ReadU8(c.S3 + 72u);
                                            c.V0 = c.V0 | 3u;
                                        } else {
                                            c.V0 = unchecked(c.A0 << 2);
                                            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                            if (c.V0 != 0u) {
                                                c.V0 = mm.ReadU8(c.S3 + 72u);
                                                c.V0 = c.V0 | 2u;
                                            } else {
                                                c.V0 = mm.ReadU8(c.S3 + 72u);
                                                c.V0 = c.V0 | 1u;
                                            }
                                        }
                                        mm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        c.V0 = mm.ReadU16(c.S3 + 62u);
                                        c.V0 = unchecked(c.V0 - c.S5);
                                        mm.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                    }
                                    // Candidate +66 bit 64 with target +60 bit 16 creates kind 13
                                    // from the entity at (S6, SP+16) with +36 = 192. The new
                                    // slot's +48 is 1 when the entity's +2 is less than S6.
                                    c.V0 = mm.ReadU16(c.FP + 66u);
                                    c.V0 = c.V0 & 64u;
                                    if (c.V0 != 0u) {
                                        c.V0 = mm.ReadU16(c.S3 + 60u);
                                        c.V0 = c.V0 & 16u;
                                        if (c.V0 != 0u) {
                                            c.A0 = 0x80080000u;
                                            c.A0 = unchecked(c.A0 - 22184u);
                                            c.A1 = unchecked(c.A0 + 6016u);
                                            c.RA = 2149336960u;
                                            AllocEntity_no0(c, m);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0u) {
                                                c.A0 = 13u;
                                            } else {
                                                c.A0 = 13u;
                                                c.A1 = mm.ReadU32(c.SP + 40u);
                                                c.A2 = c.S1;
                                                c.RA = 2149336984u;
                                                CreateEntityFromEntity_no0(c, m);
                                                c.V0 = unchecked(c.S6 << 16);
                                                c.V1 = unchecked((uint)(short)mm.ReadU16(c.S7 - 60u));
                                                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                                                c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                                if (c.V1 == 0u) {
                                                    c.V0 = 1u;
                                                } else {
                                                    c.V0 = 1u;
                                                    mm.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                }
                                                mm.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                c.A3 = mm.ReadU16(c.SP + 16u);
                                                c.V0 = 192u;
                                                mm.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                mm.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                            }
                                        }
                                    }
                                    UpdateLinked: ;
                                    // If +62 has dropped to zero or below, the block is left and
                                    // control reaches EntityKilled.
                                    c.V0 = unchecked((uint)(short)mm.ReadU16(c.S3 + 62u));
                                    if ((int)c.V0 <= 0) {
                                        c.S1 = c.S3;
                                    } else {
                                        c.S1 = c.S3;
                                        // Walks the ring of slots linked through +96, starting at
                                        // the target. It stops at a null link (NextEntity) or on
                                        // returning to the target.
                                        c.A1 = mm.ReadU16(c.FP + 58u);
                                        c.A2 = 4194304u;
                                        c.V1 = unchecked(c.S1 + c.A1);
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.A0 = mm.ReadU8(c.FP + 73u);
                                            c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                            if (c.V0 == 0u) {
                                                // Each member's gating byte for this candidate is
                                                // set from the candidate's +73. Members above the
                                                // target's address get one more, since this pass
                                                // counts a slot's bytes down when it reaches that
                                                // slot in address order.
                                                mm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                            } else {
                                                mm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                c.V0 = unchecked(c.A0 + 1u);
                                                mm.WriteU8(c.V1 + 109u, (byte)c.V0);
                                            }
                                            // Unless the entity's +52 has bit 0x400000, the
                                            // candidate's +88 is copied into each member.
                                            c.V0 = mm.ReadU32(c.S7 - 10u);
                                            c.V0 = c.V0 & c.A2;
                                            if (c.V0 == 0u) {
                                                c.V0 = mm.ReadU16(c.FP + 88u);
                                                mm.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                            }
                                            // A member with +106 zero and the low nibble of +52
                                            // zero gets +106 from its +22.
                                            c.V0 = mm.ReadU16(c.S1 + 106u);
                                            if (c.V0 == 0u) {
                                                c.V0 = mm.ReadU32(c.S1 + 52u);
                                                c.V0 = c.V0 & 15u;
                                                if (c.V0 == 0u) {
                                                    c.V0 = mm.ReadU16(c.S1 + 22u);
                                                    mm.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                }
                                            }
                                            // Every member gets the low nibble of +52 set and its
                                            // +73 byte set to the result byte.
                                            c.V0 = mm.ReadU32(c.S1 + 52u);
                                            c.A3 = mm.ReadU8(c.SP + 48u);
                                            c.V0 = c.V0 | 15u;
                                            mm.WriteU8(c.S1 + 73u, (byte)c.A3);
                                            mm.WriteU32(c.S1 + 52u, c.V0);
                                            c.S1 = mm.ReadU32(c.S1 + 96u);
                                            if (c.S1 == 0u) {
                                                goto NextEntity;
                                            }
                                            if (c.S1 == c.S3) {
                                                break;
                                            }
                                            c.V1 = unchecked(c.S1 + c.A1);
                                        }
                                        c.V1 = unchecked(c.S1 + c.A1);
                                        // S7 is advanced here because NextEntityAdvanced skips the
                                        // increment done at NextEntity.
                                        c.S7 = unchecked(c.S7 + 188u);
                                        goto NextEntityAdvanced;
                                    }
                                }
                                EntityKilled: ;
                                c.A0 = c.S3;
                                c.RA = 2149337224u;
                                PreventEntityFromRespawning_no0(c, m);
                                // S6 now holds the target's 40-byte record pointer. Unless the
                                // target's +72 has bit 128, it calls 0x8003C848 with that record's
                                // +24 and +22 halfwords.
                                c.V0 = mm.ReadU16(c.S3 + 58u);
                                c.A0 = 0x80040000u;
                                c.A0 = mm.ReadU32(c.A0 - 14328u);
                                c.V1 = unchecked(c.V0 << 2);
                                c.V1 = unchecked(c.V1 + c.V0);
                                c.V1 = unchecked(c.V1 << 3);
                                c.V0 = mm.ReadU8(c.S3 + 72u);
                                c.V0 = c.V0 & 128u;
                                if (c.V0 != 0u) {
                                    c.S6 = unchecked(c.V1 + c.A0);
                                } else {
                                    c.S6 = unchecked(c.V1 + c.A0);
                                    c.A0 = mm.ReadU16(c.S6 + 24u);
                                    c.A1 = mm.ReadU16(c.S6 + 22u);
                                    c.V0 = 0x80040000u;
                                    c.V0 = mm.ReadU32(c.V0 - 14264u);
                                    c.RA = 2149337296u;
                                    Dispatcher.Call(c, m, c.V0);
                                    // Target +52 bit 4096 adds 1 to the word at 0x80097BF4 unless
                                    // it already exceeds 999998 (0xF0000 | 16958), so it stops at
                                    // 999999.
                                    c.V0 = mm.ReadU32(c.S3 + 52u);
                                    c.V0 = c.V0 & 4096u;
                                    if (c.V0 == 0u) {
                                        c.V0 = 983040u;
                                    } else {
                                        c.V0 = 983040u;
                                        c.A0 = 0x80090000u;
                                        c.A0 = unchecked(c.A0 + 31732u);
                                        c.V1 = mm.ReadU32(c.A0);
                                        c.V0 = c.V0 | 16958u;
                                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                                        if (c.V0 != 0u) {
                                            c.V0 = unchecked(c.V1 + 1u);
                                        } else {
                                            c.V0 = unchecked(c.V1 + 1u);
                                            mm.WriteU32(c.A0, c.V0);
                                        }
                                    }
                                }
                                // Bits 10..11 of the target's +52 (mask 3072) give an index 1..3
                                // into bytes at 0x80181488, and that byte is passed to the call
                                // through 0x8003C878.
                                c.V0 = mm.ReadU16(c.S3 + 52u);
                                c.S0 = c.V0 & 3072u;
                                if (c.S0 == 0u) {
                                    c.S1 = c.S3;
                                } else {
                                    c.S1 = c.S3;
                                    c.RA = 2149337376u;
                                    SoTN_main.rand(c, m);
                                    c.V1 = c.S0 >> 10;
                                    c.At = 0x80180000u;
                                    c.At = unchecked(c.At + c.V1);
                                    c.A0 = mm.ReadU8(c.At + 5256u);
                                    c.V1 = 0x80040000u;
                                    c.V1 = mm.ReadU32(c.V1 - 14216u);
                                    // S0 is rand() & 255, taken before the call, and a slot is
                                    // allocated only when S0 is below the returned value as a
                                    // signed number. For example, a return of 64 passes draws
                                    // 0..63.
                                    c.S0 = c.V0 & 255u;
                                    c.RA = 2149337412u;
                                    Dispatcher.Call(c, m, c.V1);
                                    c.S0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                                    if (c.S0 == 0u) {
                                        c.S1 = c.S3;
                                    } else {
                                        c.S1 = c.S3;
                                        c.A0 = 0x80080000u;
                                        c.A0 = unchecked(c.A0 - 22184u);
                                        c.A1 = unchecked(c.A0 + 6016u);
                                        c.RA = 2149337440u;
                                        AllocEntity_no0(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0u) {
                                            c.S5 = 0u;
                                        } else {
                                            c.S5 = 0u;
                                            // When the saved hit type is 5, r = rand() & 4095 is
                                            // matched against halfword pairs at 0x801814FC. Pairs
                                            // whose first half is below r are skipped, and the
                                            // second half of the first other pair is taken.
                                            c.V1 = mm.ReadU16(c.SP + 24u);
                                            c.V0 = 5u;
                                            if (c.V1 == c.V0) {
                                                c.S0 = 0x80180000u;
                                                c.S0 = unchecked(c.S0 + 5372u);
                                                c.RA = 2149337484u;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.V0 & 4095u;
                                                while (true) {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = mm.ReadU16(c.S0);
                                                    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                                                    if (c.V0 == 0u) {
                                                        c.S0 = unchecked(c.S0 + 2u);
                                                        break;
                                                    }
                                                    c.S0 = unchecked(c.S0 + 2u);
                                                    c.S0 = unchecked(c.S0 + 2u);
                                                }
                                            } else {
                                                // For any other type, the call through 0x8003C87C
                                                // gets the record and returns the flags in V1 that
                                                // choose the drop value.
                                                c.V0 = 0x80040000u;
                                                c.V0 = mm.ReadU32(c.V0 - 14212u);
                                                c.A0 = c.S6;
                                                c.RA = 2149337536u;
                                                Dispatcher.Call(c, m, c.V0);
                                                c.V1 = c.V0;
                                                c.V0 = c.V1 & 64u;
                                                if (c.V0 == 0u) {
                                                    c.S2 = c.V1;
                                                } else {
                                                    // Flag 64 takes the record's +26. 371 becomes 362
                                                    // when the word at 0x8003BDE0 is zero; otherwise S5
                                                    // is reloaded from the 0x80181168 table.
                                                    c.S2 = c.V1;
                                                    c.S2 = mm.ReadU16(c.S6 + 26u);
                                                    c.V0 = 371u;
                                                    c.V1 = c.S2 & 65535u;
                                                    if (c.V1 == c.V0) {
                                                        c.V0 = 0x80040000u;
                                                        c.V0 = mm.ReadU32(c.V0 - 16928u);
                                                        if (c.V0 == 0u) {
                                                            c.S2 = 362u;
                                                            goto HaveDrop;
                                                        }
                                                    }
                                                    c.V0 = mm.ReadU16(c.S3 + 58u);
                                                    c.V0 = unchecked(c.V0 << 1);
                                                    c.At = 0x80180000u;
                                                    c.At = unchecked(c.At + c.V0);
                                                    c.S5 = mm.ReadU16(c.At + 4456u);
                                                    c.V0 = c.S2 & 65535u;
                                                    goto SpawnDrop;
                                                }
                                                // Flag 32 takes the record's +28. Otherwise the
                                                // returned value indexes halfwords at 0x801814BC.
                                                c.V0 = c.V1 & 32u;
                                                if (c.V0 == 0u) {
                                                    c.V0 = c.S2 & 65535u;
                                                    goto LookupDrop;
                                                }
                                                c.V0 = c.S2 & 65535u;
                                                c.S2 = mm.ReadU16(c.S6 + 28u);
                                                c.V0 = c.S2 & 65535u;
                                                goto SpawnDrop;
                                            }
                                            c.S2 = mm.ReadU16(c.S0);
                                            c.V0 = c.S2 & 65535u;
                                            goto SpawnDrop;
                                            LookupDrop: ;
                                            c.V0 = unchecked(c.V0 << 1);
                                            c.At = 0x80180000u;
                                            c.At = unchecked(c.At + c.V0);
                                            c.S2 = mm.ReadU16(c.At + 5308u);
                                            HaveDrop: ;
                                            c.V0 = c.S2 & 65535u;
                                            SpawnDrop: ;
                                            // Values below 128 create kind 3. Larger ones create
                                            // kind 10 with 128 subtracted; for example, 130 gives
                                            // kind 10 with 2.
                                            c.V0 = (c.V0 < 128u) ? 1u : 0u;
                                            if (c.V0 != 0u) {
                                                c.A0 = 3u;
                                            } else {
                                                c.A0 = 3u;
                                                c.S2 = unchecked(c.S2 - 128u);
                                                c.A0 = 10u;
                                            }
                                            c.A1 = mm.ReadU32(c.SP + 40u);
                                            c.A2 = c.S1;
                                            c.RA = 2149337724u;
                                            CreateEntityFromEntity_no0(c, m);
                                            // The new slot's +148 gets S5, +48 the value and +12
                                            // 0xFFFC8000, which is -229376 as a signed word.
                                            c.V1 = 0xFFFC0000u;
                                            c.V1 = c.V1 | 32768u;
                                            c.V0 = c.S5 & 65535u;
                                            mm.WriteU32(c.S1 + 148u, c.V0);
                                            mm.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                            mm.WriteU32(c.S1 + 12u, c.V1);
                                        }
                                        c.S1 = c.S3;
                                    }
                                }
                                // A1 sets bits 8, 14, 15 and 20 and A0 clears bit 29. Bit 8 (256)
                                // makes the checks at the loop top and at HaveTarget skip these
                                // slots later.
                                c.A1 = 1048576u;
                                c.A1 = c.A1 | 49408u;
                                c.A0 = 0xDFFF0000u;
                                c.A0 = c.A0 | 65535u;
                                // Marks each ring member, fills +106 from +22 when it is zero,
                                // sets the low nibble of +52 and copies the result byte into +73.
                                // It stops as the earlier ring walk does.
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V0 = mm.ReadU32(c.S1 + 52u);
                                    c.V1 = mm.ReadU16(c.S1 + 106u);
                                    c.V0 = c.V0 | c.A1;
                                    c.V0 = c.V0 & c.A0;
                                    if (c.V1 != 0u) {
                                        mm.WriteU32(c.S1 + 52u, c.V0);
                                    } else {
                                        mm.WriteU32(c.S1 + 52u, c.V0);
                                        c.V0 = mm.ReadU16(c.S1 + 22u);
                                        mm.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                    }
                                    c.V0 = mm.ReadU32(c.S1 + 52u);
                                    c.A3 = mm.ReadU8(c.SP + 48u);
                                    c.V0 = c.V0 | 15u;
                                    mm.WriteU8(c.S1 + 73u, (byte)c.A3);
                                    mm.WriteU32(c.S1 + 52u, c.V0);
                                    c.S1 = mm.ReadU32(c.S1 + 96u);
                                    if (c.S1 == 0u) {
                                        goto NextEntity;
                                    }
                                } while (c.S1 != c.S3);
                                c.S7 = unchecked(c.S7 + 188u);
                                goto NextEntityAdvanced;
                                NoDamage: ;
                                // NoDamage sets bit 16 of the target's +72 only when that byte's
                                // low nibble is clear.
                                c.V1 = mm.ReadU8(c.S3 + 72u);
                                c.V0 = c.V1 & 15u;
                                if (c.V0 != 0u) {
                                    c.V0 = c.V1 | 16u;
                                } else {
                                    c.V0 = c.V1 | 16u;
                                    mm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                }
                                // When the target's +52 has bit 16 and the candidate's +64 is
                                // nonzero, it calls 0x8003C7DC with A0 = 1553.
                                c.V0 = mm.ReadU32(c.S3 + 52u);
                                c.V0 = c.V0 & 16u;
                                if (c.V0 == 0u) {
                                    c.S1 = c.S3;
                                } else {
                                    c.S1 = c.S3;
                                    c.V0 = unchecked((uint)(short)mm.ReadU16(c.FP + 64u));
                                    if (c.V0 != 0u) {
                                        c.V0 = 0x80040000u;
                                        c.V0 = mm.ReadU32(c.V0 - 14372u);
                                        c.A0 = 1553u;
                                        c.RA = 2149337936u;
                                        Dispatcher.Call(c, m, c.V0);
                                    }
                                }
                                // This ring walk only resets gating bytes, with the same +1 rule.
                                // When the entity's +62 is 32767, only members whose +62 is also
                                // 32767 are touched.
                                c.A1 = mm.ReadU16(c.FP + 58u);
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V1 = unchecked((uint)(short)mm.ReadU16(c.S7));
                                    c.A3 = 32767u;
                                    if (c.V1 == c.A3) {
                                        c.V0 = unchecked((uint)(short)mm.ReadU16(c.S1 + 62u));
                                        if (c.V0 != c.V1) {
                                            goto NextLinked;
                                        }
                                    }
                                    c.V1 = unchecked(c.S1 + c.A1);
                                    c.A0 = mm.ReadU8(c.FP + 73u);
                                    c.V0 = (c.S3 < c.S1) ? 1u : 0u;
                                    if (c.V0 == 0u) {
                                        mm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                    } else {
                                        mm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                        c.V0 = unchecked(c.A0 + 1u);
                                        mm.WriteU8(c.V1 + 109u, (byte)c.V0);
                                    }
                                    NextLinked: ;
                                    c.S1 = mm.ReadU32(c.S1 + 96u);
                                } while (c.S1 != 0u && c.S1 != c.S3);
                            }
                        }
                    }
                }
            }
        }
        NextEntity: ;
        // NextEntity advances S7; the slot loop ends when the pointer reaches 0x8007C0D8.
        c.S7 = unchecked(c.S7 + 188u);
        NextEntityAdvanced: ;
        c.A3 = mm.ReadU32(c.SP + 40u);
        c.V0 = 0x80080000u;
        c.V0 = unchecked(c.V0 - 16168u);
        c.A3 = unchecked(c.A3 + 188u);
        c.V0 = (c.A3 < c.V0) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        mm.WriteU32(c.SP + 40u, c.A3);
    }
    mm.WriteU32(c.SP + 40u, c.A3);
}
// The last pass recomputes the same list head (0x80086FEC + 52*v) and visits every node until the
// +0 link is zero.
c.V0 = 0x80090000u;
c.V0 = mm.ReadU32(c.V0 + 29688u);
c.V1 = unchecked(c.V0 << 1);
c.V1 = unchecked(c.V1 + c.V0);
c.V1 = unchecked(c.V1 << 2);
c.V1 = unchecked(c.V1 + c.V0);
c.V1 = unchecked(c.V1 << 2);
c.V0 = 0x80080000u;
c.V0 = unchecked(c.V0 + 28652u);
c.S0 = unchecked(c.V1 + c.V0);
if (c.S0 == 0u) {
    c.A1 = 8u;
} else {
    c.A1 = 8u;
    do {
        Interrupts.Poll(c, m);
        // For each node whose +50 is not 8, step +19 picks bytes from 0x8018148C and 0x80181494.
        // Each value and value+32 are written into byte pairs at +12/+36, +24/+48, +13/+25 and
        // +37/+49.
        c.V0 = mm.ReadU16(c.S0 + 50u);
        if (c.V0 != c.A1) {
            c.A3 = mm.ReadU8(c.S0 + 19u);
            mm.WriteU8(c.SP + 48u, (byte)c.A3);
            c.A0 = mm.ReadU8(c.SP + 48u);
            c.At = 0x80180000u;
            c.At = unchecked(c.At + c.A0);
            c.V0 = mm.ReadU8(c.At + 5260u);
            c.V1 = unchecked(c.V0 + 32u);
            mm.WriteU8(c.S0 + 36u, (byte)c.V0);
            mm.WriteU8(c.S0 + 12u, (byte)c.V0);
            mm.WriteU8(c.S0 + 48u, (byte)c.V1);
            mm.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.At = 0x80180000u;
            c.At = unchecked(c.At + c.A0);
            c.V0 = mm.ReadU8(c.At + 5268u);
            c.A3 = unchecked(c.A3 + 1u);
            mm.WriteU8(c.SP + 48u, (byte)c.A3);
            c.V1 = unchecked(c.V0 + 32u);
            mm.WriteU8(c.S0 + 25u, (byte)c.V0);
            mm.WriteU8(c.S0 + 13u, (byte)c.V0);
            mm.WriteU8(c.S0 + 49u, (byte)c.V1);
            mm.WriteU8(c.S0 + 37u, (byte)c.V1);
            c.V0 = mm.ReadU8(c.SP + 48u);
            // The step counts 0..6. On reaching 7, +50 returns to 8 and +19 is left at 6, so a
            // node started at 0 uses seven table entries.
            c.V0 = (c.V0 < 7u) ? 1u : 0u;
            if (c.V0 == 0u) {
                mm.WriteU16(c.S0 + 50u, (ushort)c.A1);
            } else {
                c.A3 = mm.ReadU8(c.SP + 48u);
                mm.WriteU8(c.S0 + 19u, (byte)c.A3);
            }
        }
        c.S0 = mm.ReadU32(c.S0);
    } while (c.S0 != 0u);
}
// Restores the registers saved in the prologue and releases the 96-byte frame.
c.RA = mm.ReadU32(c.SP + 92u);
c.FP = mm.ReadU32(c.SP + 88u);
c.S7 = mm.ReadU32(c.SP + 84u);
c.S6 = mm.ReadU32(c.SP + 80u);
c.S5 = mm.ReadU32(c.SP + 76u);
c.S4 = mm.ReadU32(c.SP + 72u);
c.S3 = mm.ReadU32(c.SP + 68u);
c.S2 = mm.ReadU32(c.SP + 64u);
c.S1 = mm.ReadU32(c.SP + 60u);
c.S0 = mm.ReadU32(c.SP + 56u);
c.SP = unchecked(c.SP + 96u);
}
}
