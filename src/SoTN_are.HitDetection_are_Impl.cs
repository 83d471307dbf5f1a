/*
 * Resolves overlaps between two tables of 0xBC-byte records. For each of the 48 records at
 * 0x800733D8, a first loop writes a flags word at 0x1F800000. When that record lies inside the
 * coordinate window and has nonzero size, the loop also writes a box (X, width, Y, height) at
 * 0x1F8000C0. A second loop walks the 128 records at 0x800762D8, decrements their counters, and
 * tests each in-window record against records 1..47, then record 0. A hit changes a receiving
 * record's +0x3E by an amount from an indirect call; at zero or below, it runs the kill and drop
 * path. A last loop steps the list nodes claimed by hits.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

public static partial class SoTN_are
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_are_Impl(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 0x60-byte frame. Saved registers go at SP+0x38..0x5C. The low part holds
        // locals: SP+0x28 is the current record pointer, SP+0x10 the target's Y halfword, SP+0x20
        // its width minus one, SP+0x18 a 16-bit scratch slot, and the byte at SP+0x30 the result
        // value for the current hit.
        c.SP = c.SP - 0x60u;
        // A2 walks the per-record flags words at 0x1F800000, and S4 walks the 16-byte boxes at
        // 0x1F8000C0. 48 records times 4 bytes is exactly 0xC0, so the two areas sit end to end.
        // Both advance once per record, which keeps word i and box i paired with record i of the
        // first table.
        c.A2 = 0x1F800000u;
        mem.WriteU32(c.SP + 0x48u, c.S4);
        c.S4 = 0x1F800000u;
        c.S4 = c.S4 | 0xC0u;
        // First table: 0xBC-byte records from 0x800733D8 up to, but not including, 0x80075718,
        // which is 0x2340 / 0xBC = 48 records. The cursor lives in SP+0x28 and is reloaded on
        // every iteration.
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 0x33D8u;
        c.V0 = 1u;
        mem.WriteU32(c.SP + 0x5Cu, c.RA);
        mem.WriteU32(c.SP + 0x58u, c.FP);
        mem.WriteU32(c.SP + 0x54u, c.S7);
        mem.WriteU32(c.SP + 0x50u, c.S6);
        mem.WriteU32(c.SP + 0x4Cu, c.S5);
        mem.WriteU32(c.SP + 0x44u, c.S3);
        mem.WriteU32(c.SP + 0x40u, c.S2);
        mem.WriteU32(c.SP + 0x3Cu, c.S1);
        mem.WriteU32(c.SP + 0x38u, c.S0);
        // V0 was just set to 1, so the else branch runs and the loop is always entered. Both
        // branches store the start pointer to SP+0x28.
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 0x28u, c.A3);
        } else {
            mem.WriteU32(c.SP + 0x28u, c.A3);
            // A1 is record + 0x47. Below, A1-0xB is +0x3C, A1-0x45 is +0x02, A1-0x41 is +0x06,
            // A1-0x37 is +0x10, A1-0x35 is +0x12, A1-0x33 is +0x14, A1-1 is the size byte +0x46,
            // and A1 itself is +0x47.
            c.A1 = c.A3 + 0x47u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The +0x3C halfword is copied unchanged into this record's flags word. A zero
                // value leaves the word zero, and the record gets no box.
                c.V0 = mem.ReadU16(c.A1 - 0xBu);
                if (c.V0 == 0u) {
                    mem.WriteU32(c.A2, c.V0);
                } else {
                    mem.WriteU32(c.A2, c.V0);
                    // With bit 0x80 set, the flags word is kept but no box is built. The scan in
                    // the second loop takes such an attacker as hitting without any bounds test.
                    c.V0 = c.V0 & 0x80u;
                    if (c.V0 == 0u) {
                        // X is the signed halfword at +0x02 plus the signed offset at +0x10, or
                        // minus that offset when the halfword at +0x14 is nonzero. For example,
                        // 100 and 12 give 112 normally and 88 with +0x14 set. The first store to
                        // S4 is overwritten by this result.
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 0x45u);
                        mem.WriteU32(c.S4, c.V1);
                        c.V0 = mem.ReadU16(c.A1 - 0x33u);
                        if (c.V0 != 0u) {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 0x37u);
                            c.V0 = c.V1 - c.V0;
                        } else {
                            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 0x37u);
                            c.V0 = c.V0 + c.V1;
                        }
                        mem.WriteU32(c.S4, c.V0);
                        // Y is the sum of the signed halfwords at +0x06 and +0x12. It ends up in
                        // S3 for the box.
                        c.A0 = (uint)(short)mem.ReadU16(c.A1 - 0x41u);
                        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 0x35u);
                        c.V0 = mem.ReadU32(c.S4);
                        // Adding 32 and comparing unsigned accepts X from -32 to 288. -32 gives 0
                        // and 288 gives 320, both accepted; -33 wraps to 0xFFFFFFFF and 289 gives
                        // 321, both rejected.
                        c.V0 = c.V0 + 32u;
                        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.S3 = c.A0 + c.V1;
                        } else {
                            c.S3 = c.A0 + c.V1;
                            // The same trick with 289 accepts Y from -32 to 256.
                            c.V0 = c.S3 + 32u;
                            c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                            if (c.V0 != 0u) {
                                // Width byte +0x46 and height byte +0x47 must both be nonzero. Any
                                // failed test drops through to clearing the flags word.
                                c.V1 = mem.ReadU8(c.A1 - 1u);
                                if (c.V1 != 0u) {
                                    c.V0 = mem.ReadU8(c.A1);
                                    if (c.V0 != 0u) {
                                        goto keepHitbox;
                                    }
                                }
                            }
                        }
                        // Clearing the word hides this record from both later bit tests: the S2
                        // mask for records 1..47 and bit 0x1 for record 0.
                        mem.WriteU32(c.A2, 0u);
                        goto skipHitbox;
                        keepHitbox: ;
                        // Box layout in words: X at +0, width at +4, Y at +8, height at +0xC. S4
                        // ends up 16 bytes past the box start.
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.S3);
                        c.V0 = mem.ReadU8(c.A1);
                        c.S4 = c.S4 + 4u;
                        mem.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4u;
                        goto nextHitbox;
                    }
                }
                skipHitbox: ;
                // Records without a box still advance S4 by 16, so box i stays paired with flags
                // word i.
                c.S4 = c.S4 + 0x10u;
                nextHitbox: ;
                c.A2 = c.A2 + 4u;
                c.A1 = c.A1 + 0xBCu;
                // The cursor is reloaded from SP+0x28 and advanced by one record. The loop stops
                // once it reaches 0x80075718.
                c.A3 = mem.ReadU32(c.SP + 0x28u);
                c.V0 = 0x80070000u;
                c.V0 = c.V0 + 0x5718u;
                c.A3 = c.A3 + 0xBCu;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                mem.WriteU32(c.SP + 0x28u, c.A3);
            }
            mem.WriteU32(c.SP + 0x28u, c.A3);
        }
        // Second table: 0xBC-byte records from 0x800762D8 up to 0x8007C0D8, which is 0x5E00 / 0xBC
        // = 128 records.
        c.A3 = 0x80070000u;
        c.A3 = c.A3 + 0x62D8u;
        c.V0 = 1u;
        // V0 is 1 here too, so the else branch runs and the loop is always entered.
        if (c.V0 == 0u) {
            mem.WriteU32(c.SP + 0x28u, c.A3);
        } else {
            mem.WriteU32(c.SP + 0x28u, c.A3);
            // S7 stays at record + 0x3E throughout. So S7-2 is +0x3C, S7-0xA is +0x34, S7+2 is
            // +0x40, S7+4 is +0x42, S7+6 is +0x44, S7+8 and S7+9 are the size bytes +0x46/+0x47,
            // S7+0xA is +0x48, and S7+0x1E is +0x5C.
            c.S7 = c.A3 + 0x3Eu;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Only records with a nonzero +0x3C halfword (kept in S5) and both size bytes
                // nonzero are tested. Any other record falls through to nextEntity.
                c.S5 = mem.ReadU16(c.S7 - 2u);
                if (c.S5 != 0u) {
                    c.V0 = mem.ReadU8(c.S7 + 8u);
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU8(c.S7 + 9u);
                        if (c.V0 != 0u) {
                            // Bit 0x100 in this record's +0x34 word also skips it. S0 is cleared
                            // and control reaches the next record without touching the counters.
                            c.V0 = mem.ReadU32(c.S7 - 0xAu);
                            c.V0 = c.V0 & 0x100u;
                            if (c.V0 != 0u) {
                                c.S0 = 0u;
                            } else {
                                c.S0 = 0u;
                                // Decrements each nonzero byte of the 11-byte counter array at
                                // +0x6D..+0x77, one step per pass, and leaves zero bytes at zero.
                                // A nonzero counter blocks the attacker whose +0x3A index selects
                                // it until it has counted down to zero.
                                do {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.A3 = mem.ReadU32(c.SP + 0x28u);
                                    c.V0 = c.S0 & 0xFFFFu;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V1 + 0x6Du);
                                    if (c.V0 == 0u) {
                                        c.S0 = c.S0 + 1u;
                                    } else {
                                        c.S0 = c.S0 + 1u;
                                        c.V0 = mem.ReadU8(c.V1 + 0x6Du);
                                        c.V0 = c.V0 - 1u;
                                        mem.WriteU8(c.V1 + 0x6Du, (byte)c.V0);
                                    }
                                    c.V0 = c.S0 & 0xFFFFu;
                                    c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                                } while (c.V0 != 0u);
                                // S6 gets the same X as in the first loop: +0x02 plus +0x10, or
                                // +0x02 minus +0x10 when +0x14 is nonzero.
                                c.V0 = mem.ReadU16(c.S7 - 0x2Au);
                                c.S6 = mem.ReadU16(c.S7 - 0x3Cu);
                                if (c.V0 == 0u) {
                                    goto addOffsetX;
                                }
                                c.V0 = mem.ReadU16(c.S7 - 0x2Eu);
                                c.V0 = c.S6 - c.V0;
                                goto storeScreenX;
                                // Reached only from a flag-0x80 attacker. It stores 255 as the
                                // result byte and the attacker's +0x6A & 0x7F into this record's
                                // +0x44, then continues at checkPlayerAttack with FP still on that
                                // attacker.
                                takeAttackerParams: ;
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.FP + 0x6Au);
                                mem.WriteU8(c.SP + 0x30u, (byte)c.A3);
                                c.V0 = c.V0 & 0x7Fu;
                                mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                goto checkPlayerAttack;
                                addOffsetX: ;
                                c.V0 = mem.ReadU16(c.S7 - 0x2Eu);
                                c.V0 = c.S6 + c.V0;
                                storeScreenX: ;
                                c.S6 = c.V0;
                                // The window here is 16-bit: (X+31) & 0xFFFF < 319 accepts
                                // -31..287. X = -31 gives 0 and is accepted; X = 288 gives 319 and
                                // is rejected; X = -32 wraps to 0xFFFF and is rejected.
                                c.V0 = c.S6 + 31u;
                                c.V0 = c.V0 & 0xFFFFu;
                                c.A0 = mem.ReadU16(c.S7 - 0x38u);
                                c.V1 = mem.ReadU16(c.S7 - 0x2Cu);
                                c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                                // Y (+0x06 plus +0x12) is saved as a halfword at SP+0x10 on both
                                // paths, because the hit tests and the spawn code reload it from
                                // there.
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0u) {
                                    mem.WriteU16(c.SP + 0x10u, (ushort)c.A0);
                                    goto nextEntity;
                                }
                                mem.WriteU16(c.SP + 0x10u, (ushort)c.A0);
                                // The same trick with 287 accepts Y from -31 to 255.
                                c.V0 = c.A0 + 31u;
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.S2 = c.S5 & 0x3Eu;
                                    goto nextEntity;
                                }
                                // S2 = S5 & 0x3E selects which attacker flag bits this record
                                // reacts to. When it is zero, the scan of records 1..47 is
                                // skipped.
                                c.S2 = c.S5 & 0x3Eu;
                                // The result byte starts at zero, meaning no hit has been found
                                // for this record yet.
                                mem.WriteU8(c.SP + 0x30u, (byte)0);
                                c.V0 = mem.ReadU8(c.S7 + 9u);
                                c.V1 = mem.ReadU8(c.S7 + 8u);
                                // S3 holds height minus one and SP+0x20 holds width minus one.
                                // Each axis test adds the attacker's size to these to get its
                                // reach.
                                c.S3 = c.V0 - 1u;
                                c.V1 = c.V1 - 1u;
                                if (c.S2 == 0u) {
                                    mem.WriteU32(c.SP + 0x20u, c.V1);
                                } else {
                                    mem.WriteU32(c.SP + 0x20u, c.V1);
                                    // The scan starts at flags word 1, box 1 (0x1F8000D0) and
                                    // record 1 in FP (0x80073494 = 0x800733D8 + 0xBC). Record 0 is
                                    // tested only later, at checkPlayerAttack.
                                    c.A2 = 0x1F800000u;
                                    c.A2 = c.A2 | 4u;
                                    c.S4 = 0x1F800000u;
                                    c.FP = 0x80070000u;
                                    c.FP = c.FP + 0x3494u;
                                    c.V0 = 1u;
                                    if (c.V0 == 0u) {
                                        c.S4 = c.S4 | 0xD0u;
                                    } else {
                                        c.S4 = c.S4 | 0xD0u;
                                        // S1 = FP + 0x48, so S1-0xE is the attacker's +0x3A,
                                        // S1-0x14 its +0x34, S1+0x22 its +0x6A and S1+0x70 its
                                        // +0xB8.
                                        c.S1 = c.FP + 0x48u;
                                        while (true) {
                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                            // An attacker is considered only if its flags word
                                            // shares a bit with S2. A cleared word, whether the
                                            // record had no box or was outside the window, never
                                            // matches.
                                            c.V1 = mem.ReadU32(c.A2);
                                            c.V0 = c.S2 & 0xFFFFu;
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0u) {
                                                // The attacker's +0x3A halfword indexes this
                                                // record's counter array at +0x6D. A nonzero counter
                                                // skips the attacker, advancing A2 by 4 and S4 by
                                                // 16.
                                                c.V0 = mem.ReadU16(c.S1 - 0xEu);
                                                c.A3 = mem.ReadU32(c.SP + 0x28u);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = mem.ReadU8(c.V0 + 0x6Du);
                                                if (c.V0 != 0u) {
                                                    c.V0 = c.V1 & 0x80u;
                                                } else {
                                                    c.V0 = c.V1 & 0x80u;
                                                    // Attacker flag 0x80 means no box was built for it.
                                                    // The hit is taken without a bounds test, with 255
                                                    // as the result byte, through takeAttackerParams.
                                                    if (c.V0 != 0u) {
                                                        c.A3 = 255u;
                                                        goto takeAttackerParams;
                                                    }
                                                    c.A3 = 255u;
                                                    // X overlap: with reach r = attacker width + own
                                                    // width - 1, d = attackerX - X + r is truncated to
                                                    // 16 bits through SP+0x18 and must not exceed 2r.
                                                    // Example with r = 15: an attacker 10 left gives d =
                                                    // 5 ≤ 30, a hit; 20 right gives 35 > 30, a miss;
                                                    // anything far left wraps to a large halfword and
                                                    // also misses.
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 4u;
                                                    c.V1 = mem.ReadU32(c.S4);
                                                    c.A3 = mem.ReadU32(c.SP + 0x20u);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    mem.WriteU16(c.SP + 0x18u, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.SP + 0x18u);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        c.S4 = c.S4 + 4u;
                                                    } else {
                                                        c.S4 = c.S4 + 4u;
                                                        // The same test on Y, using the attacker's height
                                                        // from box +0xC, own height minus one in S3 and own
                                                        // Y from SP+0x10. S4 moves in 4-byte steps so it
                                                        // always ends 16 bytes past the box start.
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        c.A3 = mem.ReadU16(c.SP + 0x10u);
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        mem.WriteU16(c.SP + 0x18u, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.SP + 0x18u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        if (c.V0 != 0u) {
                                                            c.S4 = c.S4 + 4u;
                                                        } else {
                                                            c.S4 = c.S4 + 4u;
                                                            // Overlap on both axes. When both this attacker's
                                                            // and this record's +0x34 words have bit 0x100000,
                                                            // only the attacker's +0x6A & 0x7F is recorded in
                                                            // S0. Otherwise the attacker record is also updated
                                                            // below.
                                                            c.A0 = mem.ReadU16(c.S1 + 0x22u);
                                                            c.V0 = mem.ReadU32(c.S1 - 0x14u);
                                                            c.V1 = mem.ReadU32(c.S7 - 0xAu);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 0x100000u;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0u) {
                                                                c.S0 = c.A0 & 0x7Fu;
                                                            } else {
                                                                c.S0 = c.A0 & 0x7Fu;
                                                                c.A3 = mem.ReadU32(c.SP + 0x28u);
                                                                // The attacker's +0xB8 gets this record's address.
                                                                // Its +0x48 byte becomes 3 when this record's +0x3C
                                                                // has bit 8, and 1 otherwise.
                                                                c.V0 = c.S5 & 8u;
                                                                if (c.V0 == 0u) {
                                                                    mem.WriteU32(c.S1 + 0x70u, c.A3);
                                                                } else {
                                                                    mem.WriteU32(c.S1 + 0x70u, c.A3);
                                                                    c.A3 = 3u;
                                                                    mem.WriteU8(c.S1, (byte)c.A3);
                                                                    goto afterHitSide;
                                                                }
                                                                c.V0 = 1u;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                                afterHitSide: ;
                                                                // If S0 is 3 and this record's +0x34 has bit 0x8000,
                                                                // the routine whose address is in word 0x8003C7DC is
                                                                // called with 1553, and the attacker's +0x48 becomes
                                                                // 2. S0 = 4 with bit 0x4000 does the same below. S0
                                                                // holds a single value, so at most one of the two
                                                                // fires.
                                                                c.V0 = c.S0 & 0xFFFFu;
                                                                c.A3 = 3u;
                                                                if (c.V0 != c.A3) {
                                                                    c.V1 = c.S0 & 0xFFFFu;
                                                                } else {
                                                                    c.V1 = c.S0 & 0xFFFFu;
                                                                    c.V0 = mem.ReadU32(c.S7 - 0xAu);
                                                                    c.V0 = c.V0 & 0x8000u;
                                                                    if (c.V0 == 0u) {
                                                                        c.V0 = 4u;
                                                                        goto checkRightGuard;
                                                                    }
                                                                    c.V0 = 4u;
                                                                    c.V0 = 0x80040000u;
                                                                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 0x801B8EC4u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 0xFFFFu;
                                                                }
                                                                c.V0 = 4u;
                                                                checkRightGuard: ;
                                                                if (c.V1 != c.V0) {
                                                                    c.A3 = 255u;
                                                                    goto storeHitParams;
                                                                }
                                                                c.A3 = 255u;
                                                                c.V0 = mem.ReadU32(c.S7 - 0xAu);
                                                                c.V0 = c.V0 & 0x4000u;
                                                                if (c.V0 == 0u) {
                                                                    goto storeHitParams;
                                                                }
                                                                c.V0 = 0x80040000u;
                                                                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                                                                c.A0 = 1553u;
                                                                c.RA = 0x801B8F04u;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2u;
                                                                mem.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 255u;
                                                            storeHitParams: ;
                                                            // S0 goes to this record's +0x44 and 255 to the
                                                            // result byte. The first overlapping attacker ends
                                                            // the scan, so at most one of records 1..47 counts
                                                            // per pass.
                                                            mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                            mem.WriteU8(c.SP + 0x30u, (byte)c.A3);
                                                            goto checkPlayerAttack;
                                                        }
                                                        // Y missed: S4 has already moved the full 16 bytes,
                                                        // so only the flags pointer needs to step.
                                                        c.A2 = c.A2 + 4u;
                                                        goto nextAttacker;
                                                    }
                                                    // X missed: S4 has moved 8 bytes, and 8 more puts it
                                                    // on the next box.
                                                    c.A2 = c.A2 + 4u;
                                                    c.S4 = c.S4 + 8u;
                                                    goto nextAttacker;
                                                }
                                            }
                                            c.A2 = c.A2 + 4u;
                                            c.S4 = c.S4 + 0x10u;
                                            nextAttacker: ;
                                            // The attacker scan stops when FP reaches 0x80075718,
                                            // the end of the first table.
                                            c.FP = c.FP + 0xBCu;
                                            c.V0 = 0x80070000u;
                                            c.V0 = c.V0 + 0x5718u;
                                            c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                break;
                                            }
                                            c.S1 = c.S1 + 0xBCu;
                                        }
                                        c.S1 = c.S1 + 0xBCu;
                                    }
                                }
                                checkPlayerAttack: ;
                                // This path runs only when bit 1 of this record's +0x3C is set. A
                                // hit already found goes straight to resolveHit. Otherwise record
                                // 0 at 0x800733D8 is tested against flags word 0 and box 0, with
                                // FP set to record 0.
                                c.V0 = c.S5 & 1u;
                                if (c.V0 != 0u) {
                                    c.V0 = mem.ReadU8(c.SP + 0x30u);
                                    if (c.V0 != 0u) {
                                        c.A2 = 0x1F800000u;
                                        goto resolveHit;
                                    }
                                    c.A2 = 0x1F800000u;
                                    c.FP = 0x80070000u;
                                    c.FP = c.FP + 0x33D8u;
                                    c.V0 = 0x80070000u;
                                    // Record 0's +0x3A, read at 0x80073412, selects the counter
                                    // just as for other attackers. A nonzero counter, or bit 0x1
                                    // clear in flags word 0, means no hit.
                                    c.V0 = mem.ReadU16(c.V0 + 0x3412u);
                                    c.A3 = mem.ReadU32(c.SP + 0x28u);
                                    c.S4 = 0x1F800000u;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = mem.ReadU8(c.V0 + 0x6Du);
                                    if (c.V0 != 0u) {
                                        c.S4 = c.S4 | 0xC0u;
                                    } else {
                                        c.S4 = c.S4 | 0xC0u;
                                        c.V0 = mem.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0u) {
                                            // The same two-axis test runs against box 0
                                            // (0x1F8000C0..0x1F8000CC). S4 is rebuilt from
                                            // absolute addresses and ends at 0x1F8000D0, one box
                                            // past it.
                                            c.V0 = mem.ReadU16(c.S4);
                                            c.S4 = 0x1F800000u;
                                            c.V1 = 0x1F800000u;
                                            c.V1 = mem.ReadU32(c.V1 + 0xC4u);
                                            c.A3 = mem.ReadU32(c.SP + 0x20u);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            mem.WriteU16(c.SP + 0x18u, (ushort)c.V0);
                                            c.V0 = mem.ReadU16(c.SP + 0x18u);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                            if (c.V0 != 0u) {
                                                c.S4 = c.S4 | 0xC8u;
                                            } else {
                                                c.S4 = c.S4 | 0xC8u;
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = 0x1F800000u;
                                                c.V1 = 0x1F800000u;
                                                c.V1 = mem.ReadU32(c.V1 + 0xCCu);
                                                c.A3 = mem.ReadU16(c.SP + 0x10u);
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 0x18u, (ushort)c.V0);
                                                c.V0 = mem.ReadU16(c.SP + 0x18u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0u) {
                                                    c.S4 = c.S4 | 0xD0u;
                                                } else {
                                                    c.S4 = c.S4 | 0xD0u;
                                                    // This step needs a nonzero signed +0x40 on this
                                                    // record that is greater than record 0's signed
                                                    // +0x3E (read at 0x80073416). When it holds, record
                                                    // 0's +0xB8 gets this record's address and its +0x48
                                                    // gets 3 or 1 from bit 8 of S5. This record's +0x42
                                                    // and +0x40 are then copied to record 0's +0x44 and
                                                    // +0x3E.
                                                    c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2u);
                                                    if (c.V1 != 0u) {
                                                        c.V0 = 0x80070000u;
                                                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x3416u);
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                        if (c.V0 == 0u) {
                                                            c.V0 = c.S5 & 8u;
                                                        } else {
                                                            c.V0 = c.S5 & 8u;
                                                            c.A3 = mem.ReadU32(c.SP + 0x28u);
                                                            c.At = 0x80070000u;
                                                            mem.WriteU32(c.At + 0x3490u, c.A3);
                                                            if (c.V0 == 0u) {
                                                                c.A3 = 3u;
                                                            } else {
                                                                c.A3 = 3u;
                                                                c.At = 0x80070000u;
                                                                mem.WriteU8(c.At + 0x3420u, (byte)c.A3);
                                                                goto storeKnockback;
                                                            }
                                                            c.V0 = 1u;
                                                            c.At = 0x80070000u;
                                                            mem.WriteU8(c.At + 0x3420u, (byte)c.V0);
                                                            storeKnockback: ;
                                                            c.V0 = mem.ReadU16(c.S7 + 4u);
                                                            mem.WriteU16(c.FP + 0x44u, (ushort)c.V0);
                                                            c.V0 = mem.ReadU16(c.S7 + 2u);
                                                            mem.WriteU16(c.FP + 0x3Eu, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Any two-axis overlap with record 0 is a hit. The
                                                    // result byte becomes 255, this record's +0x48
                                                    // becomes 0x80, and record 0's +0x6A & 0x7F goes to
                                                    // +0x44.
                                                    c.A3 = 255u;
                                                    mem.WriteU8(c.SP + 0x30u, (byte)c.A3);
                                                    c.V1 = mem.ReadU16(c.FP + 0x6Au);
                                                    c.V0 = 0x80u;
                                                    mem.WriteU8(c.S7 + 0xAu, (byte)c.V0);
                                                    c.V1 = c.V1 & 0x7Fu;
                                                    mem.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The result byte is still zero when no attacker hit this record,
                                // which sends control to the next record.
                                c.V0 = mem.ReadU8(c.SP + 0x30u);
                                if (c.V0 == 0u) {
                                    goto nextEntity;
                                }
                                resolveHit: ;
                                // resolveHit: S3 is the record that takes the hit. It is the
                                // pointer at +0x5C when nonzero, and that record also receives
                                // this record's +0x44 and +0x48; otherwise it is this record. FP
                                // still points at the attacker that hit.
                                c.A0 = mem.ReadU32(c.S7 + 0x1Eu);
                                if (c.A0 == 0u) {
                                    c.S3 = c.A0;
                                } else {
                                    c.S3 = c.A0;
                                    c.V0 = mem.ReadU16(c.S7 + 6u);
                                    mem.WriteU16(c.S3 + 0x44u, (ushort)c.V0);
                                    c.V0 = mem.ReadU8(c.S7 + 0xAu);
                                    mem.WriteU8(c.S3 + 0x48u, (byte)c.V0);
                                    goto haveTarget;
                                }
                                c.S3 = mem.ReadU32(c.SP + 0x28u);
                                haveTarget: ;
                                // Bit 0x100 in S3's +0x34 drops the hit and moves on to the next
                                // record. The counters decremented earlier in this pass stay
                                // decremented.
                                c.V0 = mem.ReadU32(c.S3 + 0x34u);
                                c.V0 = c.V0 & 0x100u;
                                if (c.V0 == 0u) {
                                    c.V0 = mem.ReadU8(c.SP + 0x30u);
                                    if (c.V0 != 0u) {
                                        // The attacker's +0x6A & 0x7F is kept at SP+0x18, and the
                                        // kill path reads it again to choose the drop table. A
                                        // value of 2, or 6 with bit 0x20 in S5, creates a new
                                        // record here.
                                        c.V0 = mem.ReadU16(c.FP + 0x6Au);
                                        c.V0 = c.V0 & 0x7Fu;
                                        mem.WriteU16(c.SP + 0x18u, (ushort)c.V0);
                                        c.V1 = mem.ReadU16(c.SP + 0x18u);
                                        c.V0 = 2u;
                                        if (c.V1 == c.V0) {
                                            c.V0 = 6u;
                                        } else {
                                            c.V0 = 6u;
                                            if (c.V1 != c.V0) {
                                                c.V0 = c.S5 & 0x20u;
                                                goto afterSpark;
                                            }
                                            c.V0 = c.S5 & 0x20u;
                                            if (c.V0 == 0u) {
                                                goto afterSpark;
                                            }
                                        }
                                        // AllocEntity_are takes the range 0x8007A958..0x8007C0D8
                                        // in A0/A1. That range is records 96 to 127 of the second
                                        // table (0x4680 / 0xBC = 96 and 0x1780 / 0xBC = 32). A
                                        // zero result skips the setup; otherwise
                                        // CreateEntityFromEntity_are gets 7, the current record
                                        // and the new one.
                                        c.A0 = 0x80080000u;
                                        c.A0 = c.A0 - 0x56A8u;
                                        c.A1 = c.A0 + 0x1780u;
                                        c.RA = 0x801B9150u;
                                        AllocEntity_are(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0u) {
                                            c.A0 = 7u;
                                        } else {
                                            c.A0 = 7u;
                                            c.A1 = mem.ReadU32(c.SP + 0x28u);
                                            c.A2 = c.S1;
                                            c.RA = 0x801B9168u;
                                            CreateEntityFromEntity_are(c, m);
                                        }
                                        afterSpark: ;
                                        // S3's +0x3A indexes a halfword table at 0x80181044. A
                                        // nonzero entry n sets bit (n-1) of the byte array at
                                        // 0x8003BF7C: n = 10 gives 9, which is byte 1, mask 2. An
                                        // entry of zero sets nothing.
                                        c.V0 = mem.ReadU16(c.S3 + 0x3Au);
                                        c.V0 = c.V0 << 1;
                                        c.At = 0x80180000u;
                                        c.At = c.At + c.V0;
                                        c.S5 = mem.ReadU16(c.At + 0x1044u);
                                        if (c.S5 == 0u) {
                                            c.V0 = 0xFFFFu;
                                        } else {
                                            c.V0 = 0xFFFFu;
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 7u;
                                            c.A0 = 1u;
                                            c.V0 = c.V0 & 0xFFFFu;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 0x80040000u;
                                            c.At = c.At + c.V0;
                                            c.V1 = mem.ReadU8(c.At - 0x4084u);
                                            c.A0 = c.A0 << ((int)c.A1 & 31);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 0x80040000u;
                                            c.At = c.At + c.V0;
                                            mem.WriteU8(c.At - 0x4084u, (byte)c.V1);
                                        }
                                        // Runs only when bit 2 of byte 0x80097973 is set. It ends
                                        // by setting bit 0x1000000 in S3's +0x34, and it is not
                                        // repeated while that bit stays set.
                                        c.V0 = 0x80090000u;
                                        c.V0 = mem.ReadU8(c.V0 + 0x7973u);
                                        c.V0 = c.V0 & 2u;
                                        if (c.V0 == 0u) {
                                            c.S1 = 0x1000000u;
                                        } else {
                                            c.S1 = 0x1000000u;
                                            c.V0 = mem.ReadU32(c.S3 + 0x34u);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0u) {
                                                c.S0 = 0x80090000u;
                                                c.S0 = c.S0 + 0x7410u;
                                                // A nonzero word at 0x80097410 first triggers a call
                                                // through the routine address in word 0x8003C7B4,
                                                // with the word at 0x80097414 as argument, and is
                                                // then cleared.
                                                c.V0 = mem.ReadU32(c.S0);
                                                if (c.V0 != 0u) {
                                                    c.A0 = 0x80090000u;
                                                    c.A0 = mem.ReadU32(c.A0 + 0x7414u);
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
                                                    c.RA = 0x801B9220u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    mem.WriteU32(c.S0, 0u);
                                                }
                                                // S3's +0x3A times 40 (x*4 + x, then times 8)
                                                // indexes the 40-byte entries of the table whose
                                                // base pointer is in word 0x8003C808; index 3 gives
                                                // offset 120. The entry's first word goes to
                                                // BottomCornerText_are with A1 = 0.
                                                c.V1 = mem.ReadU16(c.S3 + 0x3Au);
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 0x80040000u;
                                                c.V1 = mem.ReadU32(c.V1 - 0x37F8u);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = mem.ReadU32(c.V0);
                                                c.A1 = 0u;
                                                c.RA = 0x801B9250u;
                                                BottomCornerText_are(c, m);
                                                c.V0 = mem.ReadU32(c.S3 + 0x34u);
                                                c.V0 = c.V0 | c.S1;
                                                mem.WriteU32(c.S3 + 0x34u, c.V0);
                                            }
                                        }
                                        // The result byte is reset to 0 for the amount logic
                                        // below. If this record's +0x3C has bit 8 and the
                                        // attacker's +0x3C has bit 4, that logic is skipped and S3
                                        // goes straight to killEntity.
                                        c.V0 = mem.ReadU16(c.S7 - 2u);
                                        c.V0 = c.V0 & 8u;
                                        if (c.V0 == 0u) {
                                            mem.WriteU8(c.SP + 0x30u, (byte)0);
                                        } else {
                                            mem.WriteU8(c.SP + 0x30u, (byte)0);
                                            c.V0 = mem.ReadU16(c.FP + 0x3Cu);
                                            c.V0 = c.V0 & 4u;
                                            if (c.V0 != 0u) {
                                                goto killEntity;
                                            }
                                        }
                                        // A zero signed +0x3E on S3 also goes straight to
                                        // killEntity. A zero +0x40 on the attacker leaves the
                                        // amount at 0, which ends in noDamage.
                                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x3Eu);
                                        if (c.V0 != 0u) {
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 0x40u);
                                            if (c.V0 == 0u) {
                                                c.S5 = 0u;
                                            } else {
                                                c.S5 = 0u;
                                                c.V0 = mem.ReadU16(c.FP + 0x3Cu);
                                                c.V0 = c.V0 & 0x80u;
                                                if (c.V0 == 0u) {
                                                    // Unless the attacker's +0x3C has bit 0x80, S6 and
                                                    // SP+0x10 become the midpoints between this record's
                                                    // X/Y and the box S4 steps back to. Adding the sign
                                                    // bit before the shift halves toward zero in the low
                                                    // 16 bits: 100 and 121 give 110, and a sum of -3
                                                    // gives -1.
                                                    c.S4 = c.S4 - 0x10u;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = c.S4 + 8u;
                                                    c.A3 = mem.ReadU16(c.SP + 0x10u);
                                                    c.V0 = c.S6 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    mem.WriteU16(c.SP + 0x10u, (ushort)c.V1);
                                                }
                                                // The node list starts at 0x80086FEC + 52 * word
                                                // 0x800973F8 (x*3, then *4, then +x, then *4 gives
                                                // 52x). Each node's first word links to the next
                                                // node, and a zero link ends the list.
                                                c.V0 = 0x80090000u;
                                                c.V0 = mem.ReadU32(c.V0 + 0x73F8u);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 0x80080000u;
                                                c.V0 = c.V0 + 0x6FECu;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0u) {
                                                    do {
                                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                        // The first node whose +0x32 is 8 is claimed: +0xE
                                                        // becomes 409, step byte +0x13 becomes 0 and +0x32
                                                        // becomes 2. With X = S6 + (rand & 7) - 13 and Y =
                                                        // saved Y + (rand & 7) - 10, the pairs (+0x8,+0xA),
                                                        // (+0x14,+0x16), (+0x20,+0x22) and (+0x2C,+0x2E) get
                                                        // (X-3,Y-3), (X+29,Y-3), (X-3,Y+29) and (X+29,Y+29):
                                                        // a 32-unit square.
                                                        c.V1 = mem.ReadU16(c.S0 + 0x32u);
                                                        c.V0 = 8u;
                                                        if (c.V1 != c.V0) {
                                                            c.V0 = 409u;
                                                        } else {
                                                            c.V0 = 409u;
                                                            mem.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
                                                            c.RA = 0x801B9350u;
                                                            Random_are(c, m);
                                                            c.V0 = c.V0 & 7u;
                                                            c.V0 = c.V0 - 13u;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            mem.WriteU16(c.S0 + 0x20u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                                                            c.RA = 0x801B9378u;
                                                            Random_are(c, m);
                                                            c.V0 = c.V0 & 7u;
                                                            c.A3 = mem.ReadU16(c.SP + 0x10u);
                                                            c.V0 = c.V0 - 10u;
                                                            mem.WriteU8(c.S0 + 0x13u, (byte)0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 = c.V0 + 29u;
                                                            mem.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 0xAu, (ushort)c.V1);
                                                            mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
                                                            mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
                                                            // +0x26 gets one more than the larger of the
                                                            // attacker's and this record's +0x24 halfwords. On a
                                                            // tie, this record's value is used.
                                                            c.V1 = mem.ReadU16(c.FP + 0x24u);
                                                            c.V0 = mem.ReadU16(c.S7 - 0x1Au);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 != 0u) {
                                                                c.V0 = mem.ReadU16(c.FP + 0x24u);
                                                                c.V0 = c.V0 + 1u;
                                                            } else {
                                                                c.V0 = mem.ReadU16(c.S7 - 0x1Au);
                                                                c.V0 = c.V0 + 1u;
                                                            }
                                                            mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                                                            c.V0 = 2u;
                                                            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = mem.ReadU32(c.S0);
                                                    } while (c.S0 != 0u);
                                                }
                                                // The amount comes from the routine at word
                                                // 0x8003C828, called with the current record in A0
                                                // (not S3) and the attacker in A1. The call is
                                                // skipped when the attacker's +0x40 is zero or S3's
                                                // +0x3E is 0x7FFF, and both cases leave the amount
                                                // at 0.
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 0x40u);
                                                if (c.V0 == 0u) {
                                                    c.A3 = 0x7FFFu;
                                                } else {
                                                    c.A3 = 0x7FFFu;
                                                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x3Eu);
                                                    if (c.V0 == c.A3) {
                                                        c.S5 = 0u;
                                                        goto maskDamage;
                                                    }
                                                    c.S5 = 0u;
                                                    c.A0 = mem.ReadU32(c.SP + 0x28u);
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = mem.ReadU32(c.V0 - 0x37D8u);
                                                    c.A1 = c.FP;
                                                    c.RA = 0x801B942Cu;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    // An attacker +0x3C of exactly 4 forces the amount
                                                    // to zero. A nonzero value with other bits set does
                                                    // not.
                                                    c.V1 = mem.ReadU16(c.FP + 0x3Cu);
                                                    c.V0 = 4u;
                                                    if (c.V1 == c.V0) {
                                                        c.S5 = 0u;
                                                    }
                                                    // Runs only with bit 2 of byte 0x8009796F set, bit
                                                    // 0x4000000 clear in S3's +0x34 and a nonzero
                                                    // amount. A record from 0x8007D858..0x8007EFD8 is
                                                    // allocated and passed to DestroyEntity_are. It then
                                                    // gets +0x26 = 4, +0x28 = 0x801B9C20, the hit point
                                                    // at +0x02/+0x06 and the amount at +0x30.
                                                    c.V0 = 0x80090000u;
                                                    c.V0 = mem.ReadU8(c.V0 + 0x796Fu);
                                                    c.V0 = c.V0 & 2u;
                                                    if (c.V0 == 0u) {
                                                        c.V1 = 0x4000000u;
                                                        goto maskDamage;
                                                    }
                                                    c.V1 = 0x4000000u;
                                                    c.V0 = mem.ReadU32(c.S3 + 0x34u);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0u) {
                                                        c.V0 = c.S5 & 0xFFFFu;
                                                        goto maskDamage;
                                                    }
                                                    c.V0 = c.S5 & 0xFFFFu;
                                                    if (c.V0 == 0u) {
                                                        c.V1 = c.S5 & 0xFFFFu;
                                                        goto checkDamageKind;
                                                    }
                                                    c.V1 = c.S5 & 0xFFFFu;
                                                    c.A0 = 0x80080000u;
                                                    c.A0 = c.A0 - 0x27A8u;
                                                    c.A1 = c.A0 + 0x1780u;
                                                    c.RA = 0x801B9488u;
                                                    AllocEntity_are(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u) {
                                                        c.V1 = c.S5 & 0xFFFFu;
                                                        goto checkDamageKind;
                                                    }
                                                    c.V1 = c.S5 & 0xFFFFu;
                                                    c.A0 = c.S1;
                                                    c.RA = 0x801B949Cu;
                                                    DestroyEntity_are(c, m);
                                                    c.V0 = 4u;
                                                    mem.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
                                                    c.V0 = 0x801C0000u;
                                                    c.V0 = c.V0 - 0x63E0u;
                                                    mem.WriteU32(c.S1 + 0x28u, c.V0);
                                                    mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                    c.A3 = mem.ReadU16(c.SP + 0x10u);
                                                    mem.WriteU16(c.S1 + 0x30u, (ushort)c.S5);
                                                    mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                    goto maskDamage;
                                                }
                                                c.S5 = 0u;
                                            }
                                            maskDamage: ;
                                            c.V1 = c.S5 & 0xFFFFu;
                                            checkDamageKind: ;
                                            // An amount of exactly 0xC000 counts as none: S5
                                            // becomes 0 and S3's +0x48 gets bit 0x20, which leads
                                            // to noDamage.
                                            c.V0 = 0xC000u;
                                            if (c.V1 == c.V0) {
                                                c.V0 = c.S5 & 0x8000u;
                                            } else {
                                                // Otherwise bit 15 marks an amount to add. The
                                                // result byte becomes 9, and the add branch at
                                                // applyResult runs.
                                                c.V0 = c.S5 & 0x8000u;
                                                if (c.V0 == 0u) {
                                                    c.A3 = 9u;
                                                } else {
                                                    c.A3 = 9u;
                                                    mem.WriteU8(c.SP + 0x30u, (byte)c.A3);
                                                    goto maskResult;
                                                }
                                                // For an amount to subtract, the attacker's +0x42 is
                                                // matched against 10 halfword masks at 0x80181378,
                                                // but only when it has bits above 0x3F. The first
                                                // index i that overlaps puts byte 0x8018138C + i in
                                                // the result byte. No match, or no high bits, leaves
                                                // the result byte at 0.
                                                c.S2 = mem.ReadU16(c.FP + 0x42u);
                                                c.V0 = c.S2 & 0xFFC0u;
                                                if (c.V0 == 0u) {
                                                    c.S0 = 0u;
                                                    goto maskResult;
                                                }
                                                c.S0 = 0u;
                                                c.A0 = 0x80180000u;
                                                c.A0 = c.A0 + 0x1378u;
                                                c.V1 = c.S0 & 0xFFFFu;
                                                while (true) {
                                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = mem.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    // V1 still holds the index from before the
                                                    // increment, and elementFound uses that index.
                                                    if (c.V0 != 0u) {
                                                        c.S0 = c.S0 + 1u;
                                                        goto elementFound;
                                                    }
                                                    c.S0 = c.S0 + 1u;
                                                    c.V0 = c.S0 & 0xFFFFu;
                                                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                    if (c.V0 == 0u) {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & 0xFFFFu;
                                                }
                                                c.V1 = c.S0 & 0xFFFFu;
                                                c.V0 = c.S5 & 0xFFFFu;
                                                goto applyResult;
                                                elementFound: ;
                                                c.At = 0x80180000u;
                                                c.At = c.At + c.V1;
                                                c.V1 = mem.ReadU8(c.At + 0x138Cu);
                                                mem.WriteU8(c.SP + 0x30u, (byte)c.V1);
                                                goto maskResult;
                                            }
                                            c.V0 = mem.ReadU8(c.S3 + 0x48u);
                                            c.S5 = 0u;
                                            c.V0 = c.V0 | 0x20u;
                                            mem.WriteU8(c.S3 + 0x48u, (byte)c.V0);
                                            maskResult: ;
                                            c.V0 = c.S5 & 0xFFFFu;
                                            applyResult: ;
                                            // A zero amount goes to noDamage. With bit 15 set the
                                            // amount is added; otherwise it is subtracted.
                                            if (c.V0 == 0u) {
                                                c.V0 = c.S5 & 0x8000u;
                                                goto noDamage;
                                            }
                                            c.V0 = c.S5 & 0x8000u;
                                            if (c.V0 == 0u) {
                                                c.V0 = c.S5 & 0x3FFFu;
                                            } else {
                                                // Add branch: the low 14 bits of S5 are added to
                                                // S3's +0x3E, then capped at halfword +4 of S3's
                                                // 40-byte entry in the 0x8003C808 table. For
                                                // example, 0x8014 adds 20, and 90 + 20 with a cap of
                                                // 100 ends at 100. This branch goes straight to
                                                // propagateHit.
                                                c.V0 = c.S5 & 0x3FFFu;
                                                c.V1 = mem.ReadU16(c.S3 + 0x3Eu);
                                                c.A0 = mem.ReadU16(c.S3 + 0x3Au);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                mem.WriteU16(c.S3 + 0x3Eu, (ushort)c.V1);
                                                c.A0 = 0x80040000u;
                                                c.A0 = mem.ReadU32(c.A0 - 0x37F8u);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = mem.ReadU16(c.V0 + 4u);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                if (c.V1 == 0u) {
                                                    goto propagateHit;
                                                }
                                                mem.WriteU16(c.S3 + 0x3Eu, (ushort)c.S2);
                                                goto propagateHit;
                                            }
                                            // Subtract branch: when S3's +0x34 has bit 0x10, the
                                            // routine at word 0x8003C7DC is called. The argument
                                            // is 1797 if word 0x8003C9A0 is nonzero, else 1582 if
                                            // the attacker's +0x6A has bit 0x80, else 1656. In
                                            // every case only the low 14 bits of S5 are used from
                                            // here on.
                                            c.V0 = mem.ReadU32(c.S3 + 0x34u);
                                            c.V0 = c.V0 & 0x10u;
                                            if (c.V0 == 0u) {
                                                c.S5 = c.S5 & 0x3FFFu;
                                            } else {
                                                c.S5 = c.S5 & 0x3FFFu;
                                                c.V0 = 0x80040000u;
                                                c.V0 = mem.ReadU32(c.V0 - 0x3660u);
                                                if (c.V0 == 0u) {
                                                    c.A0 = 1797u;
                                                } else {
                                                    c.A0 = 1797u;
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                                                    goto playSound;
                                                }
                                                c.V0 = mem.ReadU16(c.FP + 0x6Au);
                                                c.V0 = c.V0 & 0x80u;
                                                if (c.V0 == 0u) {
                                                    c.A0 = 1582u;
                                                } else {
                                                    c.A0 = 1582u;
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                                                    goto playSound;
                                                }
                                                c.V0 = 0x80040000u;
                                                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                                                c.A0 = 1656u;
                                                playSound: ;
                                                c.RA = 0x801B962Cu;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A +0x3E of 0x7FFE is left untouched. Otherwise S3's
                                            // +0x48 gets 3 when the value is below twice the
                                            // amount, 2 when below four times, and 1 otherwise,
                                            // and the amount is then subtracted. With an amount of
                                            // 20: 30 gives 3 and 10; 50 gives 2 and 30; 100 gives
                                            // 1 and 80.
                                            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0x3Eu);
                                            c.V0 = 0x7FFEu;
                                            if (c.V1 == c.V0) {
                                                c.A0 = c.S5 & 0xFFFFu;
                                            } else {
                                                c.A0 = c.S5 & 0xFFFFu;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0u) {
                                                    c.V0 = mem.ReadU8(c.S3 + 0x48u);
                                                    c.V0 = c.V0 | 3u;
                                                } else {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        c.V0 = mem.ReadU8(c.S3 + 0x48u);
                                                        c.V0 = c.V0 | 2u;
                                                    } else {
                                                        c.V0 = mem.ReadU8(c.S3 + 0x48u);
                                                        c.V0 = c.V0 | 1u;
                                                    }
                                                }
                                                mem.WriteU8(c.S3 + 0x48u, (byte)c.V0);
                                                c.V0 = mem.ReadU16(c.S3 + 0x3Eu);
                                                c.V0 = c.V0 - c.S5;
                                                mem.WriteU16(c.S3 + 0x3Eu, (ushort)c.V0);
                                            }
                                            // Needs attacker +0x42 bit 0x40 and S3 +0x3C bit 0x10.
                                            // A record in 96..127 is created with
                                            // CreateEntityFromEntity_are(13, current record, new)
                                            // and placed at the hit point with +0x24 = 0xC0. Its
                                            // +0x30 becomes 1 when this record's +0x02 is left of
                                            // the hit X.
                                            c.V0 = mem.ReadU16(c.FP + 0x42u);
                                            c.V0 = c.V0 & 0x40u;
                                            if (c.V0 != 0u) {
                                                c.V0 = mem.ReadU16(c.S3 + 0x3Cu);
                                                c.V0 = c.V0 & 0x10u;
                                                if (c.V0 != 0u) {
                                                    c.A0 = 0x80080000u;
                                                    c.A0 = c.A0 - 0x56A8u;
                                                    c.A1 = c.A0 + 0x1780u;
                                                    c.RA = 0x801B96CCu;
                                                    AllocEntity_are(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u) {
                                                        c.A0 = 13u;
                                                    } else {
                                                        c.A0 = 13u;
                                                        c.A1 = mem.ReadU32(c.SP + 0x28u);
                                                        c.A2 = c.S1;
                                                        c.RA = 0x801B96E4u;
                                                        CreateEntityFromEntity_are(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)mem.ReadU16(c.S7 - 0x3Cu);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0u) {
                                                            c.V0 = 1u;
                                                        } else {
                                                            c.V0 = 1u;
                                                            mem.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
                                                        }
                                                        mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = mem.ReadU16(c.SP + 0x10u);
                                                        c.V0 = 0xC0u;
                                                        mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        mem.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                            // propagateHit: a signed +0x3E at or below zero goes
                                            // to killEntity. Otherwise every record on the ring
                                            // linked through +0x60, starting at S3, is updated.
                                            propagateHit: ;
                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0x3Eu);
                                            if ((int)c.V0 <= 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.A1 = mem.ReadU16(c.FP + 0x3Au);
                                                c.A2 = 0x400000u;
                                                c.V1 = c.S1 + c.A1;
                                                while (true) {
                                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                    c.A0 = mem.ReadU8(c.FP + 0x49u);
                                                    // Each ring member's counter for this attacker
                                                    // (+0x6D plus the attacker's +0x3A) gets the
                                                    // attacker's +0x49 byte. Members at higher addresses
                                                    // than S3 get one more, offsetting the single
                                                    // decrement their own pass may still apply later in
                                                    // this sweep.
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                    if (c.V0 == 0u) {
                                                        mem.WriteU8(c.V1 + 0x6Du, (byte)c.A0);
                                                    } else {
                                                        mem.WriteU8(c.V1 + 0x6Du, (byte)c.A0);
                                                        c.V0 = c.A0 + 1u;
                                                        mem.WriteU8(c.V1 + 0x6Du, (byte)c.V0);
                                                    }
                                                    // Unless the current record's +0x34 has bit
                                                    // 0x400000, the attacker's +0x58 halfword is copied
                                                    // to the member's +0x58.
                                                    c.V0 = mem.ReadU32(c.S7 - 0xAu);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0u) {
                                                        c.V0 = mem.ReadU16(c.FP + 0x58u);
                                                        mem.WriteU16(c.S1 + 0x58u, (ushort)c.V0);
                                                    }
                                                    // A zero +0x6A is loaded from +0x16 only while none
                                                    // of the low four +0x34 bits are set. Those four
                                                    // bits are then set, and the result byte goes to
                                                    // +0x49.
                                                    c.V0 = mem.ReadU16(c.S1 + 0x6Au);
                                                    if (c.V0 == 0u) {
                                                        c.V0 = mem.ReadU32(c.S1 + 0x34u);
                                                        c.V0 = c.V0 & 0xFu;
                                                        if (c.V0 == 0u) {
                                                            c.V0 = mem.ReadU16(c.S1 + 0x16u);
                                                            mem.WriteU16(c.S1 + 0x6Au, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = mem.ReadU32(c.S1 + 0x34u);
                                                    c.A3 = mem.ReadU8(c.SP + 0x30u);
                                                    c.V0 = c.V0 | 0xFu;
                                                    mem.WriteU8(c.S1 + 0x49u, (byte)c.A3);
                                                    mem.WriteU32(c.S1 + 0x34u, c.V0);
                                                    // A zero link ends at nextEntity. Returning to S3
                                                    // closes the ring and advances S7 to the same place
                                                    // by another route.
                                                    c.S1 = mem.ReadU32(c.S1 + 0x60u);
                                                    if (c.S1 == 0u) {
                                                        goto nextEntity;
                                                    }
                                                    if (c.S1 == c.S3) {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 0xBCu;
                                                goto advanceEntity;
                                            }
                                        }
                                        // killEntity: PreventEntityFromRespawning_are(S3) runs,
                                        // then S6 becomes S3's 40-byte entry. Unless S3's +0x48
                                        // has bit 0x80, the routine at word 0x8003C848 gets the
                                        // entry's +0x18 and +0x16 halfwords.
                                        killEntity: ;
                                        c.A0 = c.S3;
                                        c.RA = 0x801B97D4u;
                                        PreventEntityFromRespawning_are(c, m);
                                        c.V0 = mem.ReadU16(c.S3 + 0x3Au);
                                        c.A0 = 0x80040000u;
                                        c.A0 = mem.ReadU32(c.A0 - 0x37F8u);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = mem.ReadU8(c.S3 + 0x48u);
                                        c.V0 = c.V0 & 0x80u;
                                        if (c.V0 != 0u) {
                                            c.S6 = c.V1 + c.A0;
                                        } else {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = mem.ReadU16(c.S6 + 0x18u);
                                            c.A1 = mem.ReadU16(c.S6 + 0x16u);
                                            c.V0 = 0x80040000u;
                                            c.V0 = mem.ReadU32(c.V0 - 0x37B8u);
                                            c.RA = 0x801B981Cu;
                                            Dispatcher.Call(c, m, c.V0);
                                            // With S3's +0x34 bit 0x1000 set, the word at
                                            // 0x80097BF4 is incremented only while it is at most
                                            // 0xF423E. So 0xF423E becomes 0xF423F, and 0xF423F
                                            // then stays.
                                            c.V0 = mem.ReadU32(c.S3 + 0x34u);
                                            c.V0 = c.V0 & 0x1000u;
                                            if (c.V0 == 0u) {
                                                c.V0 = 0xF0000u;
                                            } else {
                                                c.V0 = 0xF0000u;
                                                c.A0 = 0x80090000u;
                                                c.A0 = c.A0 + 0x7BF4u;
                                                c.V1 = mem.ReadU32(c.A0);
                                                c.V0 = c.V0 | 0x423Eu;
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                if (c.V0 != 0u) {
                                                    c.V0 = c.V1 + 1u;
                                                } else {
                                                    c.V0 = c.V1 + 1u;
                                                    mem.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 0xC00 of S3's low +0x34 halfword, shifted down to
                                        // 1..3, index bytes at 0x80181364. The routine at word
                                        // 0x8003C878 turns that byte into a threshold, and a drop
                                        // is made when a rand() byte (0..255) is below it. A zero
                                        // field skips drops.
                                        c.V0 = mem.ReadU16(c.S3 + 0x34u);
                                        c.S0 = c.V0 & 0xC00u;
                                        if (c.S0 == 0u) {
                                            c.S1 = c.S3;
                                        } else {
                                            c.S1 = c.S3;
                                            c.RA = 0x801B986Cu;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 0x80180000u;
                                            c.At = c.At + c.V1;
                                            c.A0 = mem.ReadU8(c.At + 0x1364u);
                                            c.V1 = 0x80040000u;
                                            c.V1 = mem.ReadU32(c.V1 - 0x3788u);
                                            c.S0 = c.V0 & 0xFFu;
                                            c.RA = 0x801B9890u;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                            if (c.S0 == 0u) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.A0 = 0x80080000u;
                                                c.A0 = c.A0 - 0x56A8u;
                                                c.A1 = c.A0 + 0x1780u;
                                                c.RA = 0x801B98ACu;
                                                AllocEntity_are(c, m);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0u) {
                                                    c.S5 = 0u;
                                                } else {
                                                    c.S5 = 0u;
                                                    // S5 starts at 0 and is later stored at the new
                                                    // record's +0x94. With attacker kind 5 at SP+0x18,
                                                    // rand() & 0xFFF walks the (limit, id) halfword
                                                    // pairs at 0x801813D8 and takes the id of the first
                                                    // pair whose limit is not below that value.
                                                    c.V1 = mem.ReadU16(c.SP + 0x18u);
                                                    c.V0 = 5u;
                                                    if (c.V1 == c.V0) {
                                                        c.S0 = 0x80180000u;
                                                        c.S0 = c.S0 + 0x13D8u;
                                                        c.RA = 0x801B98D8u;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 0xFFFu;
                                                        while (true) {
                                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                                            c.V0 = mem.ReadU16(c.S0);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 == 0u) {
                                                                c.S0 = c.S0 + 2u;
                                                                break;
                                                            }
                                                            c.S0 = c.S0 + 2u;
                                                            c.S0 = c.S0 + 2u;
                                                        }
                                                    } else {
                                                        // Otherwise the routine at word 0x8003C87C gets S3's
                                                        // entry and returns a selector. Bit 0x40 uses the
                                                        // entry's +0x1A id with S5 from the 0x80181044
                                                        // table, except that id 371 becomes 362 with S5 = 0
                                                        // when word 0x8003BDE0 is zero. Bit 0x20 uses +0x1C.
                                                        // Any other selector indexes the halfword table at
                                                        // 0x80181398.
                                                        c.V0 = 0x80040000u;
                                                        c.V0 = mem.ReadU32(c.V0 - 0x3784u);
                                                        c.A0 = c.S6;
                                                        c.RA = 0x801B990Cu;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 0x40u;
                                                        if (c.V0 == 0u) {
                                                            c.S2 = c.V1;
                                                        } else {
                                                            c.S2 = c.V1;
                                                            c.S2 = mem.ReadU16(c.S6 + 0x1Au);
                                                            c.V0 = 371u;
                                                            c.V1 = c.S2 & 0xFFFFu;
                                                            if (c.V1 == c.V0) {
                                                                c.V0 = 0x80040000u;
                                                                c.V0 = mem.ReadU32(c.V0 - 0x4220u);
                                                                if (c.V0 == 0u) {
                                                                    c.S2 = 362u;
                                                                    goto haveDropId;
                                                                }
                                                            }
                                                            c.V0 = mem.ReadU16(c.S3 + 0x3Au);
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 0x80180000u;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = mem.ReadU16(c.At + 0x1044u);
                                                            c.V0 = c.S2 & 0xFFFFu;
                                                            goto spawnDrop;
                                                        }
                                                        c.V0 = c.V1 & 0x20u;
                                                        if (c.V0 == 0u) {
                                                            c.V0 = c.S2 & 0xFFFFu;
                                                            goto dropFromTable;
                                                        }
                                                        c.V0 = c.S2 & 0xFFFFu;
                                                        c.S2 = mem.ReadU16(c.S6 + 0x1Cu);
                                                        c.V0 = c.S2 & 0xFFFFu;
                                                        goto spawnDrop;
                                                    }
                                                    c.S2 = mem.ReadU16(c.S0);
                                                    c.V0 = c.S2 & 0xFFFFu;
                                                    goto spawnDrop;
                                                    dropFromTable: ;
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 0x80180000u;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = mem.ReadU16(c.At + 0x1398u);
                                                    haveDropId: ;
                                                    c.V0 = c.S2 & 0xFFFFu;
                                                    spawnDrop: ;
                                                    // Ids below 128 create kind 3 with the id unchanged.
                                                    // Ids of 128 and up create kind 10 with 128 removed,
                                                    // so 130 gives kind 10 and id 2. The new record is
                                                    // created from the current one.
                                                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        c.A0 = 3u;
                                                    } else {
                                                        c.A0 = 3u;
                                                        c.S2 = c.S2 - 128u;
                                                        c.A0 = 10u;
                                                    }
                                                    c.A1 = mem.ReadU32(c.SP + 0x28u);
                                                    c.A2 = c.S1;
                                                    c.RA = 0x801B99C8u;
                                                    CreateEntityFromEntity_are(c, m);
                                                    // After creation, the new record gets +0x94 = S5,
                                                    // +0x30 = id and +0xC = 0xFFFC8000, which is
                                                    // -0x38000 as a signed word.
                                                    c.V1 = 0xFFFC0000u;
                                                    c.V1 = c.V1 | 0x8000u;
                                                    c.V0 = c.S5 & 0xFFFFu;
                                                    mem.WriteU32(c.S1 + 0x94u, c.V0);
                                                    mem.WriteU16(c.S1 + 0x30u, (ushort)c.S2);
                                                    mem.WriteU32(c.S1 + 0xCu, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Kill ring update: each member's +0x34 gets bits 0x10C100
                                        // set and bit 0x20000000 cleared (mask 0xDFFFFFFF). A zero
                                        // +0x6A is filled from +0x16, the low four bits are set,
                                        // and the result byte goes to +0x49.
                                        c.A1 = 0x100000u;
                                        c.A1 = c.A1 | 0xC100u;
                                        c.A0 = 0xDFFF0000u;
                                        c.A0 = c.A0 | 0xFFFFu;
                                        do {
                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                            c.V0 = mem.ReadU32(c.S1 + 0x34u);
                                            c.V1 = mem.ReadU16(c.S1 + 0x6Au);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0u) {
                                                mem.WriteU32(c.S1 + 0x34u, c.V0);
                                            } else {
                                                mem.WriteU32(c.S1 + 0x34u, c.V0);
                                                c.V0 = mem.ReadU16(c.S1 + 0x16u);
                                                mem.WriteU16(c.S1 + 0x6Au, (ushort)c.V0);
                                            }
                                            c.V0 = mem.ReadU32(c.S1 + 0x34u);
                                            c.A3 = mem.ReadU8(c.SP + 0x30u);
                                            c.V0 = c.V0 | 0xFu;
                                            mem.WriteU8(c.S1 + 0x49u, (byte)c.A3);
                                            mem.WriteU32(c.S1 + 0x34u, c.V0);
                                            c.S1 = mem.ReadU32(c.S1 + 0x60u);
                                            if (c.S1 == 0u) {
                                                goto nextEntity;
                                            }
                                        } while (c.S1 != c.S3);
                                        c.S7 = c.S7 + 0xBCu;
                                        goto advanceEntity;
                                        // noDamage: S3's +0x48 gets bit 0x10 when its low four
                                        // bits are clear. With S3 +0x34 bit 0x10 and a nonzero
                                        // attacker +0x40, the routine at word 0x8003C7DC is called
                                        // with 1553.
                                        noDamage: ;
                                        c.V1 = mem.ReadU8(c.S3 + 0x48u);
                                        c.V0 = c.V1 & 0xFu;
                                        if (c.V0 != 0u) {
                                            c.V0 = c.V1 | 0x10u;
                                        } else {
                                            c.V0 = c.V1 | 0x10u;
                                            mem.WriteU8(c.S3 + 0x48u, (byte)c.V0);
                                        }
                                        c.V0 = mem.ReadU32(c.S3 + 0x34u);
                                        c.V0 = c.V0 & 0x10u;
                                        if (c.V0 == 0u) {
                                            c.S1 = c.S3;
                                        } else {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)mem.ReadU16(c.FP + 0x40u);
                                            if (c.V0 != 0u) {
                                                c.V0 = 0x80040000u;
                                                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                                                c.A0 = 1553u;
                                                c.RA = 0x801B9A9Cu;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Every ring member's counter for this attacker is still
                                        // set, with the same +1 rule as propagateHit. When the
                                        // current record's +0x3E is 0x7FFF, only members whose
                                        // +0x3E is also 0x7FFF are set.
                                        c.A1 = mem.ReadU16(c.FP + 0x3Au);
                                        do {
                                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                            c.A3 = 0x7FFFu;
                                            if (c.V1 == c.A3) {
                                                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x3Eu);
                                                if (c.V0 != c.V1) {
                                                    goto nextChild;
                                                }
                                            }
                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = mem.ReadU8(c.FP + 0x49u);
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                mem.WriteU8(c.V1 + 0x6Du, (byte)c.A0);
                                            } else {
                                                mem.WriteU8(c.V1 + 0x6Du, (byte)c.A0);
                                                c.V0 = c.A0 + 1u;
                                                mem.WriteU8(c.V1 + 0x6Du, (byte)c.V0);
                                            }
                                            nextChild: ;
                                            c.S1 = mem.ReadU32(c.S1 + 0x60u);
                                        } while (c.S1 != 0u && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
                // Paths that have already added 0xBC to S7 enter at advanceEntity, so S7 stays at
                // cursor + 0x3E.
                nextEntity: ;
                c.S7 = c.S7 + 0xBCu;
                advanceEntity: ;
                c.A3 = mem.ReadU32(c.SP + 0x28u);
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x3F28u;
                // The loop stops at 0x8007C0D8, the end of the 128-record table.
                c.A3 = c.A3 + 0xBCu;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                mem.WriteU32(c.SP + 0x28u, c.A3);
            }
            mem.WriteU32(c.SP + 0x28u, c.A3);
        }
        // Every node in the list not at status 8 is stepped. Byte +0x13 indexes two byte tables,
        // at 0x80181368 (giving a) and 0x80181370 (giving b). The byte pairs (+0xC,+0xD),
        // (+0x18,+0x19), (+0x24,+0x25) and (+0x30,+0x31) then get (a,b), (a+32,b), (a,b+32) and
        // (a+32,b+32).
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 0x73F8u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u) {
            c.A1 = 8u;
        } else {
            c.A1 = 8u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 0x32u);
                if (c.V0 != c.A1) {
                    c.A3 = mem.ReadU8(c.S0 + 0x13u);
                    mem.WriteU8(c.SP + 0x30u, (byte)c.A3);
                    c.A0 = mem.ReadU8(c.SP + 0x30u);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 0x1368u);
                    c.V1 = c.V0 + 32u;
                    mem.WriteU8(c.S0 + 0x24u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0xCu, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x30u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x18u, (byte)c.V1);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A0;
                    c.V0 = mem.ReadU8(c.At + 0x1370u);
                    c.A3 = c.A3 + 1u;
                    mem.WriteU8(c.SP + 0x30u, (byte)c.A3);
                    c.V1 = c.V0 + 32u;
                    mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0xDu, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x31u, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x25u, (byte)c.V1);
                    c.V0 = mem.ReadU8(c.SP + 0x30u);
                    // When the incremented step reaches 7, the node returns to status 8 and can be
                    // claimed again; otherwise the new step is written back. A node claimed at
                    // step 0 is therefore updated seven times, for steps 0 to 6.
                    c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                    if (c.V0 == 0u) {
                        mem.WriteU16(c.S0 + 0x32u, (ushort)c.A1);
                    } else {
                        c.A3 = mem.ReadU8(c.SP + 0x30u);
                        mem.WriteU8(c.S0 + 0x13u, (byte)c.A3);
                    }
                }
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Restores the saved registers and releases the 0x60-byte frame.
        c.RA = mem.ReadU32(c.SP + 0x5Cu);
        c.FP = mem.ReadU32(c.SP + 0x58u);
        c.S7 = mem.ReadU32(c.SP + 0x54u);
        c.S6 = mem.ReadU32(c.SP + 0x50u);
        c.S5 = mem.ReadU32(c.SP + 0x4Cu);
        c.S4 = mem.ReadU32(c.SP + 0x48u);
        c.S3 = mem.ReadU32(c.SP + 0x44u);
        c.S2 = mem.ReadU32(c.SP + 0x40u);
        c.S1 = mem.ReadU32(c.SP + 0x3Cu);
        c.S0 = mem.ReadU32(c.SP + 0x38u);
        c.SP = c.SP + 0x60u;
    }
}
