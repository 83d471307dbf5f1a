/*
 * Resolves overlaps between two tables of 188-byte records and applies the results. The first loop
 * fills the 0x1F800000 area from the 48 records at 0x800733D8. Each record's u16 at +60 is copied
 * into a u32 flag word (one per record). When the record is in range and has nonzero sizes at +70
 * and +71, it also gets a 16-byte box (center X, half width, center Y, half height) starting at
 * 0x1F8000C0. The second loop tests each of the 128 records at 0x800762D8 against those boxes; on
 * a match it copies fields, derives an amount through function pointers and updates the record at
 * +92, or the record itself, plus every record linked to it through +96. A last loop steps each
 * active node of a 52-byte-node list through seven table-driven corner layouts.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_st0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ST0_HitDetection_Impl(CpuContext c, IMemory m) {
        // The explicit cast requires m to be a PSMemory; any other IMemory type throws
        // InvalidCastException here, before the frame or any memory is touched.
        var p = (PSMemory) m;
        // Reserves a 64-byte frame: offsets 24..60 hold the ten saved registers and offset 16
        // holds a 16-bit center Y used by the second loop. The frame is released by adding 64 at
        // the end, so every path, including the early exits from linked walks, must fall through
        // to the epilogue.
        c.SP -= 64u;
        // A3 walks the flag words, one u32 per first-table record; 48 records × 4 bytes = 0xC0, so
        // the flags end exactly where the box array at 0x1F8000C0 begins.
        c.A3 = 0x1F800000u;
        p.WriteU32(c.SP + 36, c.S3);
        // S3 walks the 16-byte box slots, slot i sitting at 0x1F8000C0 + 16 × i for first-table
        // record i.
        c.S3 = 0x1F800000u;
        c.S3 |= 0x000000C0u;
        p.WriteU32(c.SP + 56, c.FP);
        // FP is the first-table record pointer, stepping by 188 from 0x800733D8 until it reaches
        // 0x80075718: 0x2340 bytes / 188 = 48 records.
        c.FP = 0x80070000u;
        c.FP += 0x33D8u;
        c.V0 = 0x00000001u;
        p.WriteU32(c.SP + 60, c.RA);
        p.WriteU32(c.SP + 52, c.S7);
        p.WriteU32(c.SP + 48, c.S6);
        p.WriteU32(c.SP + 44, c.S5);
        p.WriteU32(c.SP + 40, c.S4);
        p.WriteU32(c.SP + 32, c.S2);
        p.WriteU32(c.SP + 28, c.S1);
        // V0 was set to 1 just above, so the else branch always runs; both arms save S0 first, so
        // the store at SP+24 happens on every path.
        if (c.V0 == 0) {
            p.WriteU32(c.SP + 24, c.S0);
        } else {
            p.WriteU32(c.SP + 24, c.S0);
            // A1 runs 71 bytes ahead of FP, so A1-11 is +60, A1-69 is +2, A1-51 is +20, A1-55 is
            // +16, A1-65 is +6, A1-53 is +18, A1-1 is +70 and A1 itself is +71 of the current
            // record.
            c.A1 = c.FP + 71;
            while (true) {
                // Interrupts.Poll is called at the top of every iteration of this loop and of each
                // loop below, before the iteration reads any record.
                Interrupts.Poll(c, m);
                // The u16 at +60 is copied into the record's flag word on both branches; when it
                // is zero the record gets no box and its slot is only skipped.
                c.V0 = p.ReadU16(c.A1 - 11);
                if (c.V0 == 0) {
                    p.WriteU32(c.A3, c.V0);
                } else {
                    p.WriteU32(c.A3, c.V0);
                    // Bit 0x80 of +60 leaves the nonzero flag word in place but writes no box; the
                    // second loop handles flag words with this bit without any overlap test.
                    c.V0 = c.V0 & 0x80;
                    if (c.V0 == 0) {
                        // Center X is signed +2 plus signed +16, or minus it when the u16 at +20
                        // is nonzero; e.g. +2 = 100 and +16 = 8 give 108, or 92 with +20 set. The
                        // raw X is stored first and then overwritten by the result.
                        c.V1 = (uint)(short)p.ReadU16(c.A1 - 69);
                        p.WriteU32(c.S3, c.V1);
                        c.V0 = p.ReadU16(c.A1 - 51);
                        if (c.V0 != 0) {
                            c.V0 = (uint)(short)p.ReadU16(c.A1 - 55);
                            c.V0 = c.V1 - c.V0;
                        } else {
                            c.V0 = (uint)(short)p.ReadU16(c.A1 - 55);
                            c.V0 = c.V0 + c.V1;
                        }
                        p.WriteU32(c.S3, c.V0);
                        c.A0 = (uint)(short)p.ReadU16(c.A1 - 65);
                        c.V1 = (uint)(short)p.ReadU16(c.A1 - 53);
                        c.V0 = p.ReadU32(c.S3);
                        // Adding 32 and comparing unsigned below 321 accepts a center X from -32
                        // to 288 in one test: -33 wraps to a huge value and 289 becomes 321, so
                        // both are rejected.
                        c.V0 = c.V0 + 32;
                        c.V0 = c.V0 < 321 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.A0 = c.A0 + c.V1;
                        } else {
                            c.A0 = c.A0 + c.V1;
                            // Center Y (signed +6 plus signed +18) gets the same test against 289,
                            // accepting -32 to 256.
                            c.V0 = c.A0 + 32;
                            c.V0 = c.V0 < 289 ? 1u : 0u;
                            if (c.V0 != 0) {
                                // Both half sizes at +70 and +71 must be nonzero; an out-of-range
                                // or zero-sized record falls through to clearing its flag word.
                                c.V1 = p.ReadU8(c.A1 - 1);
                                if (c.V1 != 0) {
                                    c.V0 = p.ReadU8(c.A1);
                                    if (c.V0 != 0) goto L_StoreHitbox;
                                }
                            }
                        }
                        // Zeroing the flag word removes this record from every mask test and from
                        // the entry-0 test in the second loop, even though its +60 was nonzero.
                        p.WriteU32(c.A3, 0);
                        goto L_SkipHitbox;
                        // Slot layout: +0 center X (already written), +4 half width from +70, +8
                        // center Y, +12 half height from +71. S3 ends 16 bytes on, the same as on
                        // the skip path.
                        L_StoreHitbox:
                        c.S3 = c.S3 + 4;
                        p.WriteU32(c.S3, c.V1);
                        c.S3 = c.S3 + 4;
                        p.WriteU32(c.S3, c.A0);
                        c.V0 = p.ReadU8(c.A1);
                        c.S3 = c.S3 + 4;
                        p.WriteU32(c.S3, c.V0);
                        c.S3 = c.S3 + 4;
                        goto L_NextSource;
                    }
                }
                L_SkipHitbox:
                c.S3 = c.S3 + 16;
                L_NextSource:
                c.A3 = c.A3 + 4;
                // Stops once FP reaches 0x80075718, after all 48 records.
                c.FP = c.FP + 188;
                c.V0 = 0x80070000u;
                c.V0 = c.V0 + 0x5718u;
                c.V0 = c.FP < c.V0 ? 1u : 0u;
                if (c.V0 == 0) break;
                c.A1 = c.A1 + 188;
            }
            c.A1 = c.A1 + 188;
        }
        // The second table runs from 0x800762D8 to 0x8007C0D8: 0x5E00 bytes / 188 = 128 records,
        // with FP as the current record.
        c.FP = 0x80070000u;
        c.FP += 0x62D8u;
        c.V0 = 0x00000001u;
        if (c.V0 != 0) {
            // S5 runs 62 bytes into the record: S5-2 is +60, S5+8 and S5+9 are +70 and +71, S5-10
            // is +52, S5-42 is +20, S5-60 is +2, S5-46 is +16, S5-56 is +6, S5-44 is +18, S5+6 is
            // +68 and S5 itself is +62.
            c.S5 = c.FP + 62;
            while (true) {
                Interrupts.Poll(c, m);
                // S4 is this record's u16 at +60. Bits 0x3E select which flag words can match and
                // bit 0x1 enables the test against first-table record 0; S4 is later reused for
                // the table value and the amount.
                c.S4 = p.ReadU16(c.S5 - 2);
                if (c.S4 != 0) {
                    c.V0 = p.ReadU8(c.S5 + 8);
                    if (c.V0 != 0) {
                        c.V0 = p.ReadU8(c.S5 + 9);
                        if (c.V0 != 0) {
                            c.V0 = p.ReadU32(c.S5 - 10);
                            c.V0 = c.V0 & 0x100;
                            // Bit 0x100 in the u32 at +52 skips the record entirely, including the
                            // countdown below. The finalizing step sets this bit on every record
                            // it reaches.
                            if (c.V0 != 0) {
                                c.A1 = 0;
                            } else {
                                // Each nonzero byte of the 11 at +109..+119 drops by one per call,
                                // and zero bytes stay zero. While the byte chosen by a first-table
                                // record's +58 is nonzero, that record is ignored for this one;
                                // e.g. a byte of 3 becomes 2 here.
                                c.A1 = 0;
                                c.V0 = c.A1 & 0xFFFF;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V1 = c.FP + c.V0;
                                    c.V0 = p.ReadU8(c.V1 + 109);
                                    if (c.V0 == 0) {
                                        c.A1 = c.A1 + 1;
                                    } else {
                                        c.A1 = c.A1 + 1;
                                        c.V0 = p.ReadU8(c.V1 + 109);
                                        c.V0 = c.V0 - 1;
                                        p.WriteU8(c.V1 + 109, (byte)c.V0);
                                    }
                                    c.V0 = c.A1 & 0xFFFF;
                                    c.V0 = c.V0 < 11 ? 1u : 0u;
                                    if (c.V0 == 0) break;
                                    c.V0 = c.A1 & 0xFFFF;
                                }
                                c.V0 = c.A1 & 0xFFFF;
                                // Center X follows the first loop's rule (+2 minus +16 when +20 is
                                // nonzero, otherwise plus) but is kept as a 16-bit value in S1.
                                c.V0 = p.ReadU16(c.S5 - 42);
                                c.S1 = p.ReadU16(c.S5 - 60);
                                if (c.V0 == 0) goto L_AddOffsetX;
                                c.V0 = p.ReadU16(c.S5 - 46);
                                c.V0 = c.S1 - c.V0;
                                goto L_HaveX;
                                // Reached when a masked first-table record with a zero countdown
                                // byte has 0x80 in its flag word. No overlap test is made: its u16
                                // at +106 goes to this record's +68 and S7 becomes 255, as on a
                                // real overlap.
                                L_CopyHitEffect:
                                Interrupts.Poll(c, m);
                                c.V0 = p.ReadU16(c.S6 + 106);
                                c.S7 = 255;
                                p.WriteU16(c.S5 + 6, (ushort)c.V0);
                                goto L_CheckPlayerContact;
                                L_AddOffsetX:
                                c.V0 = p.ReadU16(c.S5 - 46);
                                c.V0 = c.S1 + c.V0;
                                L_HaveX:
                                c.S1 = c.V0;
                                // Adding 31 and masking to 16 bits before comparing below 319
                                // accepts center X from -31 to 287; e.g. -32 is 0xFFE0, and 0xFFE0
                                // + 31 = 0xFFFF is rejected. Y is tested the same way against 287.
                                c.V0 = c.S1 + 31;
                                c.V0 = c.V0 & 0xFFFF;
                                c.A0 = p.ReadU16(c.S5 - 56);
                                c.V1 = p.ReadU16(c.S5 - 44);
                                c.V0 = c.V0 < 319 ? 1u : 0u;
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0) {
                                    // The 16-bit center Y is parked at SP+16 because A0 is reused
                                    // for the half height; the midpoint step may overwrite it
                                    // later.
                                    p.WriteU16(c.SP + 16, (ushort)c.A0);
                                    goto L_NextEntity;
                                }
                                p.WriteU16(c.SP + 16, (ushort)c.A0);
                                c.V0 = c.A0 + 31;
                                c.V0 = c.V0 & 0xFFFF;
                                c.V0 = c.V0 < 287 ? 1u : 0u;
                                if (c.V0 == 0) {
                                    // S7 starts at 0 for every record that reaches the box tests;
                                    // any match sets it to 255, and L_TestHit applies nothing
                                    // while it is 0.
                                    c.S7 = 0;
                                    goto L_NextEntity;
                                }
                                c.S7 = 0;
                                c.V0 = p.ReadU8(c.S5 + 9);
                                c.V1 = p.ReadU8(c.S5 + 8);
                                // T0 and A0 are this record's half width and half height minus
                                // one; the overlap tests add them to the matched box's stored half
                                // sizes.
                                c.T0 = c.V1 - 1;
                                // With none of bits 1-5 (0x3E) set in +60, the scan of first-table
                                // boxes is skipped and only the entry-0 test can match.
                                c.V1 = c.S4 & 0x3E;
                                if (c.V1 == 0) {
                                    c.A0 = c.V0 - 1;
                                } else {
                                    c.A0 = c.V0 - 1;
                                    // The scan starts at record 1, its flag word 0x1F800004 and
                                    // its slot 0x1F8000D0; S6 = 0x80073494 is 0x800733D8 + 188.
                                    // Record 0 is only reached through the bit-0 path below.
                                    c.A3 = 0x1F800000u;
                                    c.A3 = c.A3 | 0x00000004u;
                                    c.S3 = 0x1F800000u;
                                    c.S6 = 0x80070000u;
                                    c.S6 += 0x3494u;
                                    c.V0 = 0x00000001u;
                                    if (c.V0 == 0) {
                                        c.S3 = c.S3 | 0x000000D0u;
                                    } else {
                                        c.S3 = c.S3 | 0x000000D0u;
                                        c.A1 = c.V1;
                                        // A2 is S6 + 72, so A2-14 is +58, A2-20 is +52, A2+34 is
                                        // +106 and A2+112 is +184 of the scanned record.
                                        c.A2 = c.S6 + 72;
                                        while (true) {
                                            Interrupts.Poll(c, m);
                                            c.V1 = p.ReadU32(c.A3);
                                            // A record counts only when its flag word shares a bit
                                            // with the mask; flag words zeroed by the first loop
                                            // never match.
                                            c.V0 = c.A1 & c.V1;
                                            if (c.V0 != 0) {
                                                // The scanned record's u16 at +58 picks one of this
                                                // record's countdown bytes at +109; while that byte
                                                // is nonzero the scanned record is passed over.
                                                c.V0 = p.ReadU16(c.A2 - 14);
                                                c.V0 = c.FP + c.V0;
                                                c.V0 = p.ReadU8(c.V0 + 109);
                                                if (c.V0 != 0) {
                                                    c.V0 = c.V1 & 0x80;
                                                } else {
                                                    c.V0 = c.V1 & 0x80;
                                                    if (c.V0 != 0) goto L_CopyHitEffect;
                                                    // Interval test on X. With s = box half width + T0
                                                    // and d = box X - this X, the pair overlaps when (d
                                                    // + s) as 16 bits is at most 2s, which means -s ≤ d
                                                    // ≤ s. E.g. s = 15: d = 10 gives 25 ≤ 30, a hit; d =
                                                    // -20 gives 0xFFFB, a miss.
                                                    c.V0 = p.ReadU16(c.S3);
                                                    c.S3 = c.S3 + 4;
                                                    c.V1 = p.ReadU32(c.S3);
                                                    c.V1 = c.T0 + c.V1;
                                                    c.V0 = c.V0 - c.S1;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = c.V0 & 0xFFFF;
                                                    c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0) {
                                                        // S3 advances inside the slot as fields are read.
                                                        // Each exit adds whatever remains of the 16 bytes (4
                                                        // here and 8 later on an X miss), so the next record
                                                        // starts on its own slot.
                                                        c.S3 = c.S3 + 4;
                                                    } else {
                                                        c.S3 = c.S3 + 4;
                                                        // The same test on Y uses the box's center Y and
                                                        // half height, this record's half height minus one
                                                        // in A0, and the center Y saved at SP+16.
                                                        c.V0 = p.ReadU16(c.S3);
                                                        c.S3 = c.S3 + 4;
                                                        c.V1 = p.ReadU32(c.S3);
                                                        c.T1 = p.ReadU16(c.SP + 16);
                                                        c.V1 = c.A0 + c.V1;
                                                        c.V0 = c.V0 - c.T1;
                                                        c.V0 = c.V0 + c.V1;
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = c.V0 & 0xFFFF;
                                                        c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                        if (c.V0 != 0) {
                                                            c.S3 = c.S3 + 4;
                                                        } else {
                                                            c.S3 = c.S3 + 4;
                                                            // When both records have 0x100000 in their u32 at
                                                            // +52, the scanned record is left untouched and only
                                                            // the copy to this record's +68 below happens.
                                                            c.V0 = p.ReadU32(c.A2 - 20);
                                                            c.V1 = p.ReadU32(c.S5 - 10);
                                                            c.A1 = p.ReadU16(c.A2 + 34);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 0x00100000u;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0) {
                                                                c.V0 = 0x00000001u;
                                                            } else {
                                                                c.V0 = 0x00000001u;
                                                                c.V1 = c.A1 & 0xFFFF;
                                                                // Otherwise the scanned record gets 1 at +72 and
                                                                // this record's address at +184. The byte is raised
                                                                // to 2 when its +106 is 12 and this record's +52 has
                                                                // 0x8000, or when its +106 is 10 and +52 has 0x4000.
                                                                p.WriteU8(c.A2, (byte)c.V0);
                                                                c.V0 = 0x0000000Cu;
                                                                if (c.V1 != c.V0) {
                                                                    p.WriteU32(c.A2 + 112, c.FP);
                                                                } else {
                                                                    p.WriteU32(c.A2 + 112, c.FP);
                                                                    c.V0 = p.ReadU32(c.S5 - 10);
                                                                    c.V0 = c.V0 & 0x8000;
                                                                    if (c.V0 == 0) {
                                                                        c.V0 = 0x0000000Au;
                                                                        goto L_CheckParry;
                                                                    }
                                                                    c.V0 = 0x0000000Au;
                                                                    c.T1 = 0x00000002u;
                                                                    p.WriteU8(c.A2, (byte)c.T1);
                                                                    c.V1 = c.A1 & 0xFFFF;
                                                                }
                                                                c.V0 = 0x0000000Au;
                                                                L_CheckParry:
                                                                if (c.V1 == c.V0) {
                                                                    c.V0 = p.ReadU32(c.S5 - 10);
                                                                    c.V0 = c.V0 & 0x4000;
                                                                    if (c.V0 == 0) {
                                                                        c.T1 = 0x00000002u;
                                                                    } else {
                                                                        c.T1 = 0x00000002u;
                                                                        p.WriteU8(c.A2, (byte)c.T1);
                                                                    }
                                                                }
                                                            }
                                                            // Every overlap leaves the scan here, so only the
                                                            // first matching record in table order is used. Its
                                                            // +106 goes to this record's +68, and S6 and S3 stay
                                                            // on that record and just past its slot.
                                                            p.WriteU16(c.S5 + 6, (ushort)c.A1);
                                                            c.S7 = 255;
                                                            goto L_CheckPlayerContact;
                                                        }
                                                        c.A3 = c.A3 + 4;
                                                        goto L_NextAttacker;
                                                    }
                                                    c.A3 = c.A3 + 4;
                                                    c.S3 = c.S3 + 8;
                                                    goto L_NextAttacker;
                                                }
                                            }
                                            c.A3 = c.A3 + 4;
                                            c.S3 = c.S3 + 16;
                                            L_NextAttacker:
                                            c.S6 = c.S6 + 188;
                                            c.V0 = 0x80070000u;
                                            c.V0 = c.V0 + 0x5718u;
                                            c.V0 = c.S6 < c.V0 ? 1u : 0u;
                                            if (c.V0 == 0) break;
                                            c.A2 = c.A2 + 188;
                                        }
                                        c.A2 = c.A2 + 188;
                                    }
                                }
                                // Bit 0 of +60 adds a test against first-table record 0 (slot
                                // 0x1F8000C0), made only if nothing matched above. When S7 is
                                // already 255 the hit goes straight to L_ApplyHit.
                                L_CheckPlayerContact:
                                c.V0 = c.S4 & 0x1;
                                if (c.V0 == 0) {
                                    c.V0 = c.S7 & 0xFF;
                                } else {
                                    c.V0 = c.S7 & 0xFF;
                                    if (c.V0 != 0) {
                                        c.A3 = 0x1F800000u;
                                        goto L_ApplyHit;
                                    }
                                    c.A3 = 0x1F800000u;
                                    // S6 is pointed at record 0 so the later steps read the same
                                    // fields as for a scanned match. The countdown byte chosen by
                                    // record 0's +58 (read from 0x80073412) must be zero.
                                    c.S6 = 0x80070000u;
                                    c.S6 = c.S6 + 0x33D8u;
                                    c.V0 = 0x80070000u;
                                    c.V0 = p.ReadU16(c.V0 + 0x3412u);
                                    c.S3 = 0x1F800000u;
                                    c.V0 = c.FP + c.V0;
                                    c.V0 = p.ReadU8(c.V0 + 109);
                                    if (c.V0 != 0) {
                                        c.S3 = c.S3 | 0x000000C0u;
                                    } else {
                                        c.S3 = c.S3 | 0x000000C0u;
                                        // Record 0's flag word must have bit 0. A zeroed flag word
                                        // from the first loop fails here.
                                        c.V0 = p.ReadU32(c.A3);
                                        c.V0 = c.V0 & 0x1;
                                        if (c.V0 == 0) {
                                            c.V0 = c.S7 & 0xFF;
                                            goto L_TestHit;
                                        }
                                        c.V0 = c.S7 & 0xFF;
                                        // The X and Y tests match the scan's, read directly at
                                        // 0x1F8000C0..0x1F8000CC; S3 ends at 0x1F8000D0, just past
                                        // slot 0, as the scan would leave it.
                                        c.V0 = p.ReadU16(c.S3);
                                        c.S3 = 0x1F800000u;
                                        c.V1 = 0x1F800000u;
                                        c.V1 = p.ReadU32(c.V1 + 196);
                                        c.V1 = c.T0 + c.V1;
                                        c.V0 = c.V0 - c.S1;
                                        c.V0 = c.V0 + c.V1;
                                        c.V1 = c.V1 << 1;
                                        c.V0 = c.V0 & 0xFFFF;
                                        c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                        if (c.V0 != 0) {
                                            c.S3 = c.S3 | 0x000000C8u;
                                        } else {
                                            c.S3 = c.S3 | 0x000000C8u;
                                            c.V0 = p.ReadU16(c.S3);
                                            c.S3 = 0x1F800000u;
                                            c.V1 = 0x1F800000u;
                                            c.V1 = p.ReadU32(c.V1 + 204);
                                            c.T1 = p.ReadU16(c.SP + 16);
                                            c.V1 = c.A0 + c.V1;
                                            c.V0 = c.V0 - c.T1;
                                            c.V0 = c.V0 + c.V1;
                                            c.V1 = c.V1 << 1;
                                            c.V0 = c.V0 & 0xFFFF;
                                            c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                            if (c.V0 != 0) {
                                                c.S3 = c.S3 | 0x000000D0u;
                                            } else {
                                                c.S3 = c.S3 | 0x000000D0u;
                                                // On overlap, record 0 gets this record's address at
                                                // +184 (0x80073490), 1 at +72 (0x80073420), this
                                                // record's +66 at its +68 and this record's +64 at
                                                // its +62. This record takes record 0's +106 at +68
                                                // and 0x80 at +72.
                                                c.V0 = 0x00000001u;
                                                c.At = 0x80070000u;
                                                p.WriteU32(c.At + 0x3490u, c.FP);
                                                c.At = 0x80070000u;
                                                p.WriteU8(c.At + 0x3420u, (byte)c.V0);
                                                c.V0 = p.ReadU16(c.S5 + 4);
                                                c.V1 = 0x80070000u;
                                                c.V1 = p.ReadU16(c.V1 + 0x3442u);
                                                c.At = 0x80070000u;
                                                p.WriteU16(c.At + 0x341Cu, (ushort)c.V0);
                                                c.V0 = p.ReadU16(c.S5 + 2);
                                                c.S7 = 255;
                                                c.At = 0x80070000u;
                                                p.WriteU16(c.At + 0x3416u, (ushort)c.V0);
                                                c.V0 = 0x00000080u;
                                                p.WriteU16(c.S5 + 6, (ushort)c.V1);
                                                p.WriteU8(c.S5 + 10, (byte)c.V0);
                                            }
                                        }
                                    }
                                }
                                // Nothing is applied unless one of the paths above set S7 to 255.
                                c.V0 = c.S7 & 0xFF;
                                L_TestHit:
                                if (c.V0 == 0) goto L_NextEntity;
                                L_ApplyHit:
                                c.A0 = p.ReadU32(c.S5 + 30);
                                if (c.A0 == 0) {
                                    c.S2 = c.A0;
                                } else {
                                    c.S2 = c.A0;
                                    c.V0 = p.ReadU16(c.S5 + 6);
                                    p.WriteU16(c.S2 + 68, (ushort)c.V0);
                                    goto L_HaveTarget;
                                }
                                c.S2 = c.FP;
                                L_HaveTarget:
                                c.V0 = p.ReadU32(c.S2 + 52);
                                c.V0 = c.V0 & 0x100;
                                if (c.V0 != 0) {
                                    c.V0 = c.S7 & 0xFF;
                                } else {
                                    c.V0 = c.S7 & 0xFF;
                                    if (c.V0 != 0) {
                                        // A nonzero u16 n from the table at 0x80181618, indexed by
                                        // the target's +58, sets bit (n-1)&7 of byte (n-1)>>3 in
                                        // the bit array at 0x8003BF7C. E.g. n = 10 sets bit 1 of
                                        // byte 1, and n = 0 sets nothing.
                                        c.V0 = p.ReadU16(c.S2 + 58);
                                        c.V0 = c.V0 << 1;
                                        c.At = 0x80180000u;
                                        c.At = c.At + c.V0;
                                        c.S4 = p.ReadU16(c.At + 0x1618u);
                                        if (c.S4 == 0) {
                                            c.A0 = 0x0000FFFFu;
                                        } else {
                                            c.A0 = 0x0000FFFFu;
                                            c.A0 = c.S4 + c.A0;
                                            c.S4 = c.A0;
                                            c.A0 = c.A0 & 0x7;
                                            c.A1 = 1;
                                            c.V1 = c.S4 & 0xFFFF;
                                            c.V1 = c.V1 >> 3;
                                            c.At = 0x80040000u;
                                            c.At = c.At + c.V1;
                                            c.V0 = p.ReadU8(c.At - 0x4084u);
                                            c.A1 = c.A1 << (int)(c.A0 & 31);
                                            c.V0 = c.V0 | c.A1;
                                            c.At = 0x80040000u;
                                            c.At = c.At + c.V1;
                                            p.WriteU8(c.At - 0x4084u, (byte)c.V0);
                                        }
                                        // This step needs bit 2 of the byte at 0x80097973 set and
                                        // 0x1000000 clear at the target's +52. A nonzero word at
                                        // 0x80097410 is first passed, with 0x80097414's word as
                                        // A0, to the function at the pointer in 0x8003C7B4, then
                                        // cleared. Setting 0x1000000 afterwards makes the step run
                                        // once per target.
                                        c.V0 = 0x80090000u;
                                        c.V0 = p.ReadU8(c.V0 + 0x7973u);
                                        c.V0 = c.V0 & 0x2;
                                        if (c.V0 != 0) {
                                            c.V0 = p.ReadU32(c.S2 + 52);
                                            c.T1 = 0x01000000u;
                                            c.V0 = c.V0 & c.T1;
                                            if (c.V0 == 0) {
                                                c.S0 = 0x80090000u;
                                                c.S0 = c.S0 + 0x7410u;
                                                c.V0 = p.ReadU32(c.S0);
                                                if (c.V0 != 0) {
                                                    c.A0 = 0x80090000u;
                                                    c.A0 = p.ReadU32(c.A0 + 0x7414u);
                                                    c.V0 = 0x80040000u;
                                                    c.V0 = p.ReadU32(c.V0 - 0x384Cu);
                                                    c.RA = 0x801B2274u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    p.WriteU32(c.S0, 0);
                                                }
                                                c.V1 = p.ReadU16(c.S2 + 58);
                                                // Row address = base (read from 0x8003C808) + index
                                                // × 40, built as ((index << 2) + index) << 3; e.g.
                                                // index 3 is 120 bytes in. The row's first word goes
                                                // to 0x801BA7D8 with A1 = 0.
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 0x80040000u;
                                                c.V1 = p.ReadU32(c.V1 - 0x37F8u);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = p.ReadU32(c.V0);
                                                c.A1 = 0;
                                                c.RA = 0x801B22A4u;
                                                Dispatcher.Call(c, m, 0x801BA7D8u);
                                                c.V0 = p.ReadU32(c.S2 + 52);
                                                c.T1 = 0x01000000u;
                                                c.V0 = c.V0 | c.T1;
                                                p.WriteU32(c.S2 + 52, c.V0);
                                            }
                                        }
                                        // The midpoint, list and amount steps need both the
                                        // target's signed +62 and the matched record's signed +64
                                        // to be nonzero; otherwise the amount S4 is forced to 0.
                                        c.V0 = (uint)(short)p.ReadU16(c.S2 + 62);
                                        if (c.V0 != 0) {
                                            c.V0 = (uint)(short)p.ReadU16(c.S6 + 64);
                                            if (c.V0 != 0) {
                                                c.V0 = p.ReadU16(c.S6 + 60);
                                                c.V0 = c.V0 & 0x80;
                                                // Unless the matched record's +60 has 0x80, S1 and
                                                // SP+16 become the midpoints between this record's
                                                // center and the matched box's center, rounding
                                                // toward zero because the sign bit is added before
                                                // the shift: 151/2 = 75 and -3/2 = -1 in the low 16
                                                // bits.
                                                if (c.V0 == 0) {
                                                    // S3 was left just past the matched slot, so -16 is
                                                    // its center X and +8 from there is its center Y.
                                                    c.S3 = c.S3 - 16;
                                                    c.V0 = p.ReadU16(c.S3);
                                                    c.S3 = c.S3 + 8;
                                                    c.T1 = p.ReadU16(c.SP + 16);
                                                    c.V0 = c.S1 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = p.ReadU16(c.S3);
                                                    c.S1 = c.V1 >> 1;
                                                    c.V0 = c.T1 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    p.WriteU16(c.SP + 16, (ushort)c.V1);
                                                }
                                                // List head = 0x80086FEC + 52 × (u32 at 0x800973F8).
                                                // The multiply is (((v × 3) << 2) + v) << 2; e.g. v
                                                // = 2 gives 104. The final loop starts from the same
                                                // head.
                                                c.V0 = 0x80090000u;
                                                c.V0 = p.ReadU32(c.V0 + 0x73F8u);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 0x80080000u;
                                                c.V0 = c.V0 + 0x6FECu;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0) {
                                                    do {
                                                        Interrupts.Poll(c, m);
                                                        // Only the first node whose u16 at +50 is 8 is set
                                                        // up, and then the walk stops. Nodes chain through
                                                        // their first word, and a zero link ends the walk
                                                        // with nothing set up.
                                                        c.V1 = p.ReadU16(c.S0 + 50);
                                                        c.V0 = 0x00000008u;
                                                        if (c.V1 != c.V0) {
                                                            c.V0 = 0x00000199u;
                                                        } else {
                                                            c.V0 = 0x00000199u;
                                                            p.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                            c.RA = 0x801B237Cu;
                                                            // Random_st0's V0 masked to 0..7, minus 13, gives an
                                                            // X of S1-13 to S1-6. The four X fields get X-3 and
                                                            // X+29, 32 apart; e.g. S1 = 100 with a draw of 5
                                                            // gives X = 92 and corners 89 and 121.
                                                            Random_st0(c, m);
                                                            c.V0 = c.V0 & 0x7;
                                                            c.V0 = c.V0 - 13;
                                                            c.V0 = c.S1 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            p.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                            p.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                            p.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                            p.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                            c.RA = 0x801B23A4u;
                                                            // Y is built the same way from the center Y at
                                                            // SP+16, with an offset of -10..-3. +19 is reset to
                                                            // 0 so the final loop starts this node at step 0.
                                                            Random_st0(c, m);
                                                            c.V0 = c.V0 & 0x7;
                                                            c.T1 = p.ReadU16(c.SP + 16);
                                                            c.V0 = c.V0 - 10;
                                                            p.WriteU8(c.S0 + 19, (byte)0);
                                                            c.V0 = c.T1 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            p.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                            p.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                            p.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                            p.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                            // +38 gets one more than the larger of the matched
                                                            // record's and this record's u16 at +36; e.g. 5 and
                                                            // 7 give 8.
                                                            c.V1 = p.ReadU16(c.S6 + 36);
                                                            c.V0 = p.ReadU16(c.S5 - 26);
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                            if (c.V0 != 0) {
                                                                c.V0 = p.ReadU16(c.S6 + 36);
                                                                c.V0 = c.V0 + 1;
                                                            } else {
                                                                c.V0 = p.ReadU16(c.S5 - 26);
                                                                c.V0 = c.V0 + 1;
                                                            }
                                                            p.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                            c.T1 = 0x00000002u;
                                                            // Setting +50 to 2 takes the node out of the state-8
                                                            // pool, and the final loop of this same call
                                                            // advances it.
                                                            p.WriteU16(c.S0 + 50, (ushort)c.T1);
                                                            break;
                                                        }
                                                        c.S0 = p.ReadU32(c.S0);
                                                    } while (c.S0 != 0);
                                                }
                                                // A matched +64 of zero, or a target +62 of exactly
                                                // 0x7FFF, skips the amount call and leaves S4 = 0.
                                                c.V0 = (uint)(short)p.ReadU16(c.S6 + 64);
                                                if (c.V0 == 0) {
                                                    c.T1 = 0x00007FFFu;
                                                } else {
                                                    c.T1 = 0x00007FFFu;
                                                    c.V0 = (uint)(short)p.ReadU16(c.S2 + 62);
                                                    if (c.V0 == c.T1) {
                                                        c.A0 = c.FP;
                                                    } else {
                                                        // The function at the pointer in 0x8003C828 is
                                                        // called with A0 = this record and A1 = the matched
                                                        // record. Its V0 becomes the amount S4, and a result
                                                        // of exactly 0x4000 in the low 16 bits is replaced
                                                        // by 0.
                                                        c.A0 = c.FP;
                                                        c.V0 = 0x80040000u;
                                                        c.V0 = p.ReadU32(c.V0 - 0x37D8u);
                                                        c.A1 = c.S6;
                                                        c.RA = 0x801B2454u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S4 = c.V0;
                                                        c.V1 = c.S4 & 0xFFFF;
                                                        c.V0 = 0x00004000u;
                                                        if (c.V1 == c.V0) {
                                                            c.S4 = 0;
                                                        }
                                                        // No extra record is requested when bit 2 of the
                                                        // byte at 0x8009796F is clear or the target has
                                                        // 0x4000000 at +52.
                                                        c.V0 = 0x80090000u;
                                                        c.V0 = p.ReadU8(c.V0 + 0x796Fu);
                                                        c.V0 = c.V0 & 0x2;
                                                        if (c.V0 == 0) {
                                                            c.V1 = 0x04000000u;
                                                            goto L_MaskDamage;
                                                        }
                                                        c.V1 = 0x04000000u;
                                                        c.V0 = p.ReadU32(c.S2 + 52);
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0) {
                                                            c.V1 = c.S4 & 0xFFFF;
                                                            goto L_CheckDamageKind;
                                                        }
                                                        c.V1 = c.S4 & 0xFFFF;
                                                        // AllocEntity_st0 gets A0 = 0x8007D858 and A1 = A0 +
                                                        // 0x1780. A zero result skips the setup, and S4 is
                                                        // kept as it is.
                                                        c.A0 = 0x80080000u;
                                                        c.A0 = c.A0 - 0x27A8u;
                                                        c.A1 = c.A0 + 0x1780u;
                                                        c.RA = 0x801B24A8u;
                                                        AllocEntity_st0(c, m);
                                                        c.S0 = c.V0;
                                                        if (c.S0 == 0) {
                                                            c.V1 = c.S4 & 0xFFFF;
                                                            goto L_CheckDamageKind;
                                                        }
                                                        c.V1 = c.S4 & 0xFFFF;
                                                        c.A0 = c.S0;
                                                        c.RA = 0x801B24BCu;
                                                        // The returned record goes to DestroyEntity_st0
                                                        // before its fields are set: 4 at +38, 0x801B2A3C at
                                                        // +40, the midpoint X and Y at +2 and +6, and the
                                                        // amount at +48.
                                                        DestroyEntity_st0(c, m);
                                                        c.V0 = 0x00000004u;
                                                        p.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                        c.V0 = 0x801B0000u;
                                                        c.V0 = c.V0 + 0x2A3Cu;
                                                        p.WriteU32(c.S0 + 40, c.V0);
                                                        p.WriteU16(c.S0 + 2, (ushort)c.S1);
                                                        c.T1 = p.ReadU16(c.SP + 16);
                                                        p.WriteU16(c.S0 + 6, (ushort)c.T1);
                                                        p.WriteU16(c.S0 + 48, (ushort)c.S4);
                                                        goto L_MaskDamage;
                                                    }
                                                }
                                            }
                                            c.S4 = 0;
                                            L_MaskDamage:
                                            c.V1 = c.S4 & 0xFFFF;
                                            L_CheckDamageKind:
                                            c.V0 = 0x0000C000u;
                                            if (c.V1 == c.V0) {
                                                c.V0 = c.S4 & 0x8000;
                                            } else {
                                                c.V0 = c.S4 & 0x8000;
                                                if (c.V0 != 0) {
                                                    c.S7 = 9;
                                                    goto L_HaveHitEffect;
                                                }
                                                // If +66 has any of bits 6-15, the first of the ten
                                                // u16 masks at 0x80181948 that shares a bit with it
                                                // picks S7 from the bytes at 0x8018195C. With no
                                                // mask matching, S7 keeps its earlier value; with no
                                                // high bits, S7 = 0.
                                                c.S1 = p.ReadU16(c.S6 + 66);
                                                c.V0 = c.S1 & 0xFFC0;
                                                if (c.V0 == 0) {
                                                    c.A1 = 0;
                                                } else {
                                                    c.A1 = 0;
                                                    c.A0 = 0x80180000u;
                                                    c.A0 = c.A0 + 0x1948u;
                                                    c.V1 = c.A1 & 0xFFFF;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = p.ReadU16(c.V0);
                                                        c.V0 = c.S1 & c.V0;
                                                        if (c.V0 != 0) {
                                                            c.A1 = c.A1 + 1;
                                                            goto L_FoundElement;
                                                        }
                                                        c.A1 = c.A1 + 1;
                                                        c.V0 = c.A1 & 0xFFFF;
                                                        c.V0 = c.V0 < 10 ? 1u : 0u;
                                                        if (c.V0 == 0) break;
                                                        c.V1 = c.A1 & 0xFFFF;
                                                    }
                                                    c.V1 = c.A1 & 0xFFFF;
                                                    c.V0 = c.S4 & 0xFFFF;
                                                    goto L_CheckDamage;
                                                }
                                                c.S7 = 0;
                                                goto L_HaveHitEffect;
                                                L_FoundElement:
                                                c.At = 0x80180000u;
                                                c.At = c.At + c.V1;
                                                // V1 still holds the loop index from before A1 was
                                                // incremented, so mask i selects byte i.
                                                c.S7 = p.ReadU8(c.At + 0x195Cu);
                                                c.V0 = c.S4 & 0xFFFF;
                                                goto L_CheckDamage;
                                            }
                                            c.V0 = p.ReadU8(c.S2 + 72);
                                            c.S4 = 0;
                                            c.V0 = c.V0 | 32;
                                            p.WriteU8(c.S2 + 72, (byte)c.V0);
                                            L_HaveHitEffect:
                                            c.V0 = c.S4 & 0xFFFF;
                                            // A zero amount goes to L_NoDamage, which only marks
                                            // +72 and refreshes countdown bytes.
                                            L_CheckDamage:
                                            if (c.V0 == 0) {
                                                c.V0 = c.S4 & 0x8000;
                                                goto L_NoDamage;
                                            }
                                            c.V0 = c.S4 & 0x8000;
                                            // The 0x8000 kind adds the low 14 bits to the target's
                                            // +62 and clamps to the u16 at +4 of the target's
                                            // 40-byte row, using a signed compare; e.g. 20 + 5
                                            // with a cap of 22 leaves 22.
                                            if (c.V0 == 0) {
                                                c.V0 = c.S4 & 0x3FFF;
                                            } else {
                                                c.V0 = c.S4 & 0x3FFF;
                                                c.V1 = p.ReadU16(c.S2 + 62);
                                                c.A0 = p.ReadU16(c.S2 + 58);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                p.WriteU16(c.S2 + 62, (ushort)c.V1);
                                                c.A0 = 0x80040000u;
                                                c.A0 = p.ReadU32(c.A0 - 0x37F8u);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S1 = p.ReadU16(c.V0 + 4);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (int)c.S1 < (int)c.V1 ? 1u : 0u;
                                                if (c.V1 == 0) goto L_CheckHealth;
                                                p.WriteU16(c.S2 + 62, (ushort)c.S1);
                                                goto L_CheckHealth;
                                            }
                                            // Otherwise the low 14 bits are the amount, and the
                                            // function at the pointer in 0x8003C7DC is called with
                                            // A0 = 0x705 before the subtraction.
                                            c.S4 = c.S4 & 0x3FFF;
                                            c.V0 = 0x80040000u;
                                            c.V0 = p.ReadU32(c.V0 - 0x3824u);
                                            c.A0 = 0x00000705u;
                                            c.RA = 0x801B2600u;
                                            Dispatcher.Call(c, m, c.V0);
                                            // A target +62 of 0x7FFE is never reduced. Otherwise 3
                                            // is ORed into +72 when +62 < 2 × amount, 2 when it is
                                            // below 4 × amount, and 1 otherwise; e.g. 10 with
                                            // amount 6 ORs 3 and leaves 4, while 30 with 6 ORs 1
                                            // and leaves 24.
                                            c.V1 = (uint)(short)p.ReadU16(c.S2 + 62);
                                            c.V0 = 0x00007FFEu;
                                            if (c.V1 == c.V0) {
                                                c.A0 = c.S4 & 0xFFFF;
                                            } else {
                                                c.A0 = c.S4 & 0xFFFF;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                if (c.V0 != 0) {
                                                    c.V0 = p.ReadU8(c.S2 + 72);
                                                    c.V0 = c.V0 | 3;
                                                } else {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0) {
                                                        c.V0 = p.ReadU8(c.S2 + 72);
                                                        c.V0 = c.V0 | 2;
                                                    } else {
                                                        c.V0 = p.ReadU8(c.S2 + 72);
                                                        c.V0 = c.V0 | 1;
                                                    }
                                                }
                                                p.WriteU8(c.S2 + 72, (byte)c.V0);
                                                c.V0 = p.ReadU16(c.S2 + 62);
                                                c.V0 = c.V0 - c.S4;
                                                p.WriteU16(c.S2 + 62, (ushort)c.V0);
                                            }
                                            L_CheckHealth:
                                            c.V0 = (uint)(short)p.ReadU16(c.S2 + 62);
                                            if ((int)c.V0 <= 0) {
                                                c.S0 = c.S2;
                                            } else {
                                                // Walks the ring linked through +96 from the target
                                                // until it returns to the target or meets a zero
                                                // link. Each record gets: the matched record's +73
                                                // in the countdown byte chosen by the matched +58;
                                                // the matched +88 at +88 unless this record's +52
                                                // has 0x400000; +106 filled from +22 when +106 and
                                                // the low four bits of +52 are zero; S7 at +73; and
                                                // 0xF ORed into +52.
                                                c.S0 = c.S2;
                                                c.A0 = p.ReadU16(c.S6 + 58);
                                                c.A1 = 0x00400000u;
                                                do {
                                                    Interrupts.Poll(c, m);
                                                    c.V1 = p.ReadU8(c.S6 + 73);
                                                    c.V0 = c.S0 + c.A0;
                                                    p.WriteU8(c.V0 + 109, (byte)c.V1);
                                                    c.V0 = p.ReadU32(c.S5 - 10);
                                                    c.V0 = c.V0 & c.A1;
                                                    if (c.V0 == 0) {
                                                        c.V0 = p.ReadU16(c.S6 + 88);
                                                        p.WriteU16(c.S0 + 88, (ushort)c.V0);
                                                    }
                                                    c.V0 = p.ReadU16(c.S0 + 106);
                                                    if (c.V0 == 0) {
                                                        c.V0 = p.ReadU32(c.S0 + 52);
                                                        c.V0 = c.V0 & 0xF;
                                                        if (c.V0 == 0) {
                                                            c.V0 = p.ReadU16(c.S0 + 22);
                                                            p.WriteU16(c.S0 + 106, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = p.ReadU32(c.S0 + 52);
                                                    p.WriteU8(c.S0 + 73, (byte)c.S7);
                                                    c.V0 = c.V0 | 0xF;
                                                    p.WriteU32(c.S0 + 52, c.V0);
                                                    c.S0 = p.ReadU32(c.S0 + 96);
                                                    if (c.S0 == 0) goto L_NextEntity;
                                                } while (c.S0 != c.S2);
                                                // Returning to the target steps FP here and jumps
                                                // past L_NextEntity's increment; a zero link reaches
                                                // L_NextEntity, which steps FP the same way.
                                                c.FP = c.FP + 188;
                                                goto L_CheckEnd;
                                            }
                                        }
                                        c.A0 = c.S2;
                                        c.RA = 0x801B2714u;
                                        // Finalizing starts with PreventEntityFromRespawning_st0
                                        // on the target.
                                        PreventEntityFromRespawning_st0(c, m);
                                        // The function at the pointer in 0x8003C848 receives A0 =
                                        // u16 +24 of the target's 40-byte row and A1 = u16 +22 of
                                        // the row selected by the low 16 bits of S4.
                                        c.V1 = p.ReadU16(c.S2 + 58);
                                        c.A1 = 0x80040000u;
                                        c.A1 = p.ReadU32(c.A1 - 0x37F8u);
                                        c.V0 = c.V1 << 2;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 << 3;
                                        c.V0 = c.V0 + c.A1;
                                        c.V1 = c.S4 & 0xFFFF;
                                        c.A0 = p.ReadU16(c.V0 + 24);
                                        c.V0 = c.V1 << 2;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 << 3;
                                        c.V0 = c.V0 + c.A1;
                                        c.A1 = p.ReadU16(c.V0 + 22);
                                        c.V0 = 0x80040000u;
                                        c.V0 = p.ReadU32(c.V0 - 0x37B8u);
                                        c.RA = 0x801B2760u;
                                        Dispatcher.Call(c, m, c.V0);
                                        // With 0x1000 at the target's +52, the word at 0x80097BF4
                                        // is incremented only while it is at most 0xF423E, so it
                                        // never rises past 0xF423F; e.g. 0xF423E becomes 0xF423F,
                                        // and 0xF423F stays.
                                        c.V0 = p.ReadU32(c.S2 + 52);
                                        c.V0 = c.V0 & 0x1000;
                                        if (c.V0 == 0) {
                                            c.V0 = 0x000F0000u;
                                        } else {
                                            c.V0 = 0x000F0000u;
                                            c.A0 = 0x80090000u;
                                            c.A0 = c.A0 + 0x7BF4u;
                                            c.V1 = p.ReadU32(c.A0);
                                            c.V0 = c.V0 | 0x423E;
                                            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                            if (c.V0 != 0) {
                                                c.V0 = c.V1 + 1;
                                            } else {
                                                c.V0 = c.V1 + 1;
                                                p.WriteU32(c.A0, c.V0);
                                            }
                                        }
                                        // With 0xC00 at +52, a SoTN_main.rand value whose low byte
                                        // is below 32 (32 of 256 values) requests a record from
                                        // AllocEntity_st0 over 0x1780 bytes starting at
                                        // 0x8007A958. Other values go straight to L_FlagDefeated.
                                        c.V0 = p.ReadU32(c.S2 + 52);
                                        c.V0 = c.V0 & 0xC00;
                                        if (c.V0 == 0) {
                                            c.S0 = c.S2;
                                        } else {
                                            c.S0 = c.S2;
                                            c.RA = 0x801B27B0u;
                                            SoTN_main.rand(c, m);
                                            c.V0 = c.V0 & 0xFF;
                                            c.V0 = c.V0 < 32 ? 1u : 0u;
                                            if (c.V0 == 0) {
                                                c.A1 = 0x00100000u;
                                                goto L_FlagDefeated;
                                            }
                                            c.A1 = 0x00100000u;
                                            c.A0 = 0x80080000u;
                                            c.A0 = c.A0 - 0x56A8u;
                                            c.A1 = c.A0 + 0x1780u;
                                            c.RA = 0x801B27D0u;
                                            AllocEntity_st0(c, m);
                                            c.S0 = c.V0;
                                            if (c.S0 != 0) {
                                                // A second draw r (low byte) and the amount's
                                                // 40-byte row choose S1: 1 when r < row +30, else 2
                                                // when r - row +30 ≥ row +32, else 0. E.g. with +30
                                                // = 25 and +32 = 50: r = 20 gives 1, r = 100 gives 2
                                                // and r = 40 gives 0.
                                                c.RA = 0x801B27E4u;
                                                SoTN_main.rand(c, m);
                                                c.A0 = c.S4 & 0xFFFF;
                                                c.V1 = c.A0 << 2;
                                                c.V1 = c.V1 + c.A0;
                                                c.A0 = 0x80040000u;
                                                c.A0 = p.ReadU32(c.A0 - 0x37F8u);
                                                c.V1 = c.V1 << 3;
                                                c.A0 = c.V1 + c.A0;
                                                c.V1 = p.ReadU16(c.A0 + 30);
                                                c.A1 = c.V0 & 0xFF;
                                                c.V1 = c.A1 < c.V1 ? 1u : 0u;
                                                if (c.V1 != 0) {
                                                    c.S1 = 1;
                                                } else {
                                                    c.S1 = 1;
                                                    c.V0 = p.ReadU16(c.A0 + 30);
                                                    c.V1 = p.ReadU16(c.A0 + 32);
                                                    c.S1 = c.A1 - c.V0;
                                                    c.V0 = c.S1 & 0xFFFF;
                                                    c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                    c.V0 = c.V0 ^ 1;
                                                    c.S1 = c.V0 << 1;
                                                }
                                                c.V0 = c.S1 & 0xFFFF;
                                                c.V0 = c.V0 < 128 ? 1u : 0u;
                                                if (c.V0 != 0) {
                                                    c.A0 = 3;
                                                } else {
                                                    c.A0 = 3;
                                                    c.S1 = c.S1 - 128;
                                                    c.A0 = 10;
                                                }
                                                // CreateEntityFromEntity_st0 gets A0 as chosen
                                                // above, this record as A1 and the new record as A2.
                                                c.A1 = c.FP;
                                                c.A2 = c.S0;
                                                c.RA = 0x801B2854u;
                                                CreateEntityFromEntity_st0(c, m);
                                                // The new record then gets S1 at +48 and 0xFFFC8000
                                                // at +12.
                                                c.V0 = 0xFFFC0000u;
                                                c.V0 = c.V0 | 0x8000;
                                                p.WriteU16(c.S0 + 48, (ushort)c.S1);
                                                p.WriteU32(c.S0 + 12, c.V0);
                                            }
                                            c.S0 = c.S2;
                                        }
                                        // Every record in the target's ring gets 0x10C100 set and
                                        // bit 0x20000000 cleared in +52 (mask 0xDFFFFFFF). 0x100
                                        // is among the set bits, so later passes skip these
                                        // records as targets and as second-table records.
                                        c.A1 = 0x00100000u;
                                        L_FlagDefeated:
                                        c.A1 = c.A1 | 0x0000C100;
                                        c.A0 = 0xDFFF0000u;
                                        c.A0 = c.A0 | 0x0000FFFF;
                                        do {
                                            Interrupts.Poll(c, m);
                                            c.V0 = p.ReadU32(c.S0 + 52);
                                            // +106 is filled from +22 whenever it is zero; unlike
                                            // the walk for a surviving target, the low bits of +52
                                            // are not checked first.
                                            c.V1 = p.ReadU16(c.S0 + 106);
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0) {
                                                p.WriteU32(c.S0 + 52, c.V0);
                                            } else {
                                                p.WriteU32(c.S0 + 52, c.V0);
                                                c.V0 = p.ReadU16(c.S0 + 22);
                                                p.WriteU16(c.S0 + 106, (ushort)c.V0);
                                            }
                                            c.V0 = p.ReadU32(c.S0 + 52);
                                            p.WriteU8(c.S0 + 73, (byte)c.S7);
                                            c.V0 = c.V0 | 0xF;
                                            p.WriteU32(c.S0 + 52, c.V0);
                                            c.S0 = p.ReadU32(c.S0 + 96);
                                            if (c.S0 == 0) goto L_NextEntity;
                                        } while (c.S0 != c.S2);
                                        c.FP = c.FP + 188;
                                        goto L_CheckEnd;
                                        // If none of the low four bits of +72 were set by this
                                        // hit, bit 0x10 marks it.
                                        L_NoDamage:
                                        c.V1 = p.ReadU8(c.S2 + 72);
                                        c.V0 = c.V1 & 0xF;
                                        if (c.V0 != 0) {
                                            c.S0 = c.S2;
                                        } else {
                                            c.S0 = c.S2;
                                            c.V0 = c.V1 | 0x10;
                                            p.WriteU8(c.S2 + 72, (byte)c.V0);
                                        }
                                        // Refreshes, on each ring record, the countdown byte
                                        // chosen by the matched +58 with the matched +73. When
                                        // this record's +62 is 0x7FFF, only ring records whose +62
                                        // is also 0x7FFF are refreshed. The walk stops at a zero
                                        // link or back at the target.
                                        c.A0 = p.ReadU16(c.S6 + 58);
                                        do {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)p.ReadU16(c.S5);
                                            c.T1 = 0x00007FFFu;
                                            if (c.V1 == c.T1) {
                                                c.V0 = (uint)(short)p.ReadU16(c.S0 + 62);
                                                if (c.V0 != c.V1) goto L_NextLinked;
                                            }
                                            c.V1 = p.ReadU8(c.S6 + 73);
                                            c.V0 = c.S0 + c.A0;
                                            p.WriteU8(c.V0 + 109, (byte)c.V1);
                                            L_NextLinked:
                                            c.S0 = p.ReadU32(c.S0 + 96);
                                        } while (c.S0 != 0 && c.S0 != c.S2);
                                    }
                                }
                            }
                        }
                    }
                }
                // Both exits step FP by 188. The loop ends once FP reaches 0x8007C0D8, and S5
                // follows FP 62 bytes ahead.
                L_NextEntity:
                c.FP = c.FP + 188;
                L_CheckEnd:
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x3F28u;
                c.V0 = c.FP < c.V0 ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S5 = c.S5 + 188;
            }
            c.S5 = c.S5 + 188;
        }
        // The final loop starts from the same list head as the setup walk: 0x80086FEC + 52 × (u32
        // at 0x800973F8).
        c.V0 = 0x80090000u;
        c.V0 = p.ReadU32(c.V0 + 0x73F8u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0) {
            c.A1 = 0x00000008u;
        } else {
            c.A1 = 0x00000008u;
            // Advances every node whose +50 is not 8. Step k from +19 picks u from the bytes at
            // 0x80181938 and v from the bytes at 0x80181940. The byte pairs at +12/+13, +24/+25,
            // +36/+37 and +48/+49 become (u,v), (u+32,v), (u,v+32) and (u+32,v+32).
            do {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S0 + 50);
                if (c.V0 != c.A1) {
                    c.S7 = p.ReadU8(c.S0 + 19);
                    c.A0 = c.S7 & 0xFF;
                    c.At = 0x80180000u;
                    c.At = c.At + c.A0;
                    c.V0 = p.ReadU8(c.At + 0x1938u);
                    c.V1 = c.V0 + 32;
                    p.WriteU8(c.S0 + 36, (byte)c.V0);
                    p.WriteU8(c.S0 + 12, (byte)c.V0);
                    p.WriteU8(c.S0 + 48, (byte)c.V1);
                    p.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A0;
                    c.V0 = p.ReadU8(c.At + 0x1940u);
                    c.S7 = c.S7 + 1;
                    c.V1 = c.V0 + 32;
                    p.WriteU8(c.S0 + 25, (byte)c.V0);
                    p.WriteU8(c.S0 + 13, (byte)c.V0);
                    c.V0 = c.S7 & 0xFF;
                    // After step 6 the node's +50 is set back to 8 instead of storing 7 in +19. A
                    // node set up with +19 = 0 therefore shows steps 0 through 6, one per call.
                    c.V0 = c.V0 < 7 ? 1u : 0u;
                    p.WriteU8(c.S0 + 49, (byte)c.V1);
                    if (c.V0 != 0) {
                        p.WriteU8(c.S0 + 37, (byte)c.V1);
                    } else {
                        p.WriteU8(c.S0 + 37, (byte)c.V1);
                        p.WriteU16(c.S0 + 50, (ushort)c.A1);
                        goto L_NextSpark;
                    }
                    p.WriteU8(c.S0 + 19, (byte)c.S7);
                }
                L_NextSpark:
                c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
        // Restores the registers saved on entry and releases the 64-byte frame; every path through
        // the loops falls through to here.
        c.RA = p.ReadU32(c.SP + 60);
        c.FP = p.ReadU32(c.SP + 56);
        c.S7 = p.ReadU32(c.SP + 52);
        c.S6 = p.ReadU32(c.SP + 48);
        c.S5 = p.ReadU32(c.SP + 44);
        c.S4 = p.ReadU32(c.SP + 40);
        c.S3 = p.ReadU32(c.SP + 36);
        c.S2 = p.ReadU32(c.SP + 32);
        c.S1 = p.ReadU32(c.SP + 28);
        c.S0 = p.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
