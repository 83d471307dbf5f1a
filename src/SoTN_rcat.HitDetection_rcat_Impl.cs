/*
 * Runs one pass of overlap and hit handling between two tables of 188-byte records, with
 * 2147942400 called base below. A first pass over 48 records from base+13272 fills a fixed table
 * at 528482304. Each record gets a 4-byte flag slot there, plus a 16-byte box (x, half-width, y,
 * half-height) stored after all 48 slots. The slot is cleared when the record is outside the
 * accepted area or has a zero size. A second pass over 128 records from base+25304 counts down
 * each record's per-source bytes and tests its box against that table. On a hit it applies the
 * matched record's values to a target through the +62 halfword, flag bits, AllocEntity_rcat /
 * CreateEntityFromEntity_rcat spawns and countdown bytes along the target's +96 ring. A last walk
 * over a linked list steps nodes not in state 8 through table-driven coordinates. Across both
 * passes the frame keeps the current record at SP+40, the hit byte at SP+48, the box y at SP+16
 * and the half-width minus one at SP+32.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Dispatch = ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rcat {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_rcat_Impl(CpuContext c, IMemory m) {
            // Every access goes through PSMemory, so m must be that concrete type; the C# cast
            // throws InvalidCastException for any other IMemory.
            PSMemory _ = (PSMemory) m;
            // A 96-byte frame is reserved. Callee-saved registers sit at SP+56..SP+92, and the low
            // slots SP+16, 24, 32, 40 and 48 hold locals that have to survive the calls made
            // below.
            c.SP -= 96;
            // A2 walks the 4-byte flag slots at 528482304, one per first-table record. S4 walks
            // the 16-byte boxes that start 192 bytes in, right after the 48 slots (48 × 4 = 192),
            // so slot i and box i belong to the same record.
            c.A2 = 528482304;
            // S4 is saved before it is reused as the box pointer on the next lines.
            _.WriteU32(c.SP + 72, c.S4);
            c.S4 = 528482304;
            c.S4 |= 192;
            // First table: records of 188 bytes from base+13272. The loop stops once the next
            // address would reach base+22296, which gives (22296 − 13272) / 188 = 48 records.
            c.A3 = 2147942400;
            c.A3 += 13272;
            c.V0 = 1;
            _.WriteU32(c.SP + 92, c.RA);
            _.WriteU32(c.SP + 88, c.FP);
            _.WriteU32(c.SP + 84, c.S7);
            _.WriteU32(c.SP + 80, c.S6);
            _.WriteU32(c.SP + 76, c.S5);
            _.WriteU32(c.SP + 68, c.S3);
            _.WriteU32(c.SP + 64, c.S2);
            _.WriteU32(c.SP + 60, c.S1);
            _.WriteU32(c.SP + 56, c.S0);
            // V0 was just set to 1, so the else branch with the scan is the one that runs; both
            // branches store the first record address at SP+40.
            if(c.V0 == 0) {
                _.WriteU32(c.SP + 40, c.A3);
            } else {
                _.WriteU32(c.SP + 40, c.A3);
                // A1 is the record address plus 71. A1 − 11 is +60 (flags), A1 − 69 is +2, A1 − 51
                // is +20, A1 − 55 is +16, A1 − 65 is +6, A1 − 53 is +18, A1 − 1 is +70, and A1
                // itself is +71.
                c.A1 = c.A3 + 71;
                while(true) {
                    // Every loop in this method gives Interrupts.Poll a turn on each iteration,
                    // including the short inner ones.
                    Interrupts.Poll(c, m);
                    // The flag halfword at +60 is copied into the slot whatever its value. A zero
                    // value leaves the slot zero, no box is written, and the second pass can never
                    // match this entry.
                    c.V0 = _.ReadU16(c.A1 - 11);
                    if(c.V0 == 0) {
                        _.WriteU32(c.A2, c.V0);
                    } else {
                        _.WriteU32(c.A2, c.V0);
                        // With bit 128 set, the slot keeps the flags but no box is built. The
                        // second pass treats such an entry as a hit on any flag match, without
                        // comparing positions.
                        c.V0 &= 128;
                        if(c.V0 == 0) {
                            c.V1 = (uint)(short) (_.ReadU16(c.A1 - 69));
                            _.WriteU32(c.S4, c.V1);
                            // Box x is the signed +2 adjusted by the signed +16: subtracted when
                            // the halfword at +20 is nonzero, added otherwise. Example: +2 = 100
                            // and +16 = 8 give 92 with +20 set and 108 with it clear. The first
                            // store at S4 is replaced by this result.
                            c.V0 = _.ReadU16(c.A1 - 51);
                            if(c.V0 != 0) {
                                c.V0 = (uint)(short) (_.ReadU16(c.A1 - 55));
                                c.V0 = c.V1 - c.V0;
                            } else {
                                c.V0 = (uint)(short) (_.ReadU16(c.A1 - 55));
                                c.V0 = c.V0 + c.V1;
                            }
                            _.WriteU32(c.S4, c.V0);
                            // Box y, kept in S3, is the signed +6 plus the signed +18.
                            c.A0 = (uint)(short) (_.ReadU16(c.A1 - 65));
                            c.V1 = (uint)(short) (_.ReadU16(c.A1 - 53));
                            // Unsigned range check: x + 32 < 321 accepts x from −32 to 288. A more
                            // negative x wraps to a huge unsigned value and fails.
                            c.V0 = _.ReadU32(c.S4);
                            c.V0 += 32;
                            c.V0 = c.V0 < 321 ? 1u : 0u;
                            if(c.V0 == 0) {
                                c.S3 = c.A0 + c.V1;
                            } else {
                                c.S3 = c.A0 + c.V1;
                                // The same test for y accepts −32 to 256.
                                c.V0 = c.S3 + 32;
                                c.V0 = c.V0 < 289 ? 1u : 0u;
                                if(c.V0 != 0) {
                                    // Both size bytes, +70 and +71, must be nonzero; a zero width
                                    // or height drops the record.
                                    c.V1 = _.ReadU8(c.A1 - 1);
                                    if(c.V1 != 0) {
                                        c.V0 = _.ReadU8(c.A1);
                                        if(c.V0 != 0) {
                                            goto L0;
                                        }
                                    }
                                }
                            }
                            // When the record is outside the area or has a zero size, its slot is
                            // cleared so the second pass never matches it, and S4 still skips its
                            // 16 bytes.
                            _.WriteU32(c.A2, 0);
                            goto L1;
                        L0: ;
                            // Box layout, 4 bytes each: x (already at S4), the half-width byte
                            // from +70, y, and the half-height byte from +71. S4 finishes 16 bytes
                            // on, at the next record's box.
                            c.S4 += 4;
                            _.WriteU32(c.S4, c.V1);
                            c.S4 += 4;
                            _.WriteU32(c.S4, c.S3);
                            c.V0 = _.ReadU8(c.A1);
                            c.S4 += 4;
                            _.WriteU32(c.S4, c.V0);
                            c.S4 += 4;
                            goto L2;
                        }
                    }
                // Records without a box still move S4 by 16, which keeps slot i, box i and record
                // i in step.
                L1: ;
                    c.S4 += 16;
                L2: ;
                    c.A2 += 4;
                    c.A1 += 188;
                    // The record pointer lives at SP+40 rather than in a register; it is reloaded,
                    // advanced by 188 and compared with the end address base+22296.
                    c.A3 = _.ReadU32(c.SP + 40);
                    c.V0 = 2147942400;
                    c.V0 += 22296;
                    c.A3 += 188;
                    c.V0 = c.A3 < c.V0 ? 1u : 0u;
                    if(c.V0 == 0) {
                        break;
                    }
                    _.WriteU32(c.SP + 40, c.A3);
                }
                _.WriteU32(c.SP + 40, c.A3);
            }
            // Second table: 188-byte records from base+25304 up to 2148007936 − 16168, a span of
            // 24064 bytes, or 128 records.
            c.A3 = 2147942400;
            c.A3 += 25304;
            c.V0 = 1;
            if(c.V0 == 0) {
                _.WriteU32(c.SP + 40, c.A3);
            } else {
                _.WriteU32(c.SP + 40, c.A3);
                // S7 is the current record plus 62 and moves with it by 188. S7 − 2 is +60
                // (flags), S7 + 8 and S7 + 9 are the size bytes +70 and +71, S7 − 10 is the word
                // at +52, S7 + 2 is +64, S7 + 4 is +66, S7 + 6 is +68, S7 + 10 is +72 and S7 + 30
                // is +92.
                c.S7 = c.A3 + 62;
                while(true) {
                    Interrupts.Poll(c, m);
                    // S5 holds this record's flags; a record with zero flags is skipped.
                    c.S5 = _.ReadU16(c.S7 - 2);
                    if(c.S5 != 0) {
                        c.V0 = _.ReadU8(c.S7 + 8);
                        if(c.V0 != 0) {
                            c.V0 = _.ReadU8(c.S7 + 9);
                            if(c.V0 != 0) {
                                // A record with bit 256 set in its +52 word gets nothing this
                                // pass, not even the countdown below.
                                c.V0 = _.ReadU32(c.S7 - 10);
                                c.V0 &= 256;
                                if(c.V0 != 0) {
                                    c.S0 = 0;
                                } else {
                                    // Counts down the 11 bytes at +109..+119 by one, leaving zeros
                                    // at zero. The hit tests read these bytes at +109 plus a
                                    // source index and skip the pair while the byte is nonzero.
                                    c.S0 = 0;
                                    do {
                                        Interrupts.Poll(c, m);
                                        c.A3 = _.ReadU32(c.SP + 40);
                                        // The index is taken as S0 & 65535 and compared unsigned,
                                        // so the loop covers 0 through 10.
                                        c.V0 = c.S0 & 65535;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = _.ReadU8(c.V1 + 109);
                                        if(c.V0 == 0) {
                                            c.S0 += 1;
                                        } else {
                                            c.S0 += 1;
                                            c.V0 = _.ReadU8(c.V1 + 109);
                                            c.V0 -= 1;
                                            _.WriteU8(c.V1 + 109, (byte)c.V0);
                                        }
                                        c.V0 = c.S0 & 65535;
                                        c.V0 = c.V0 < 11 ? 1u : 0u;
                                    } while(c.V0 != 0);
                                    // Same x rule as the first pass: S6 is +2 minus +16 when +20
                                    // is nonzero, plus +16 otherwise. The result is kept unsigned
                                    // and tested after a 16-bit mask.
                                    c.V0 = _.ReadU16(c.S7 - 42);
                                    c.S6 = _.ReadU16(c.S7 - 60);
                                    if(c.V0 == 0) {
                                        goto L4;
                                    }
                                    c.V0 = _.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 - c.V0;
                                    goto L5;
                                // L3 is reached from the scan when a flag-matching entry has bit
                                // 128 in its slot and this pair's countdown is zero. There is no
                                // box test: the hit byte becomes 255 (from A3), and the low 7 bits
                                // of that entry's +106 are stored as the kind in this record's
                                // +68.
                                L3: ;
                                    Interrupts.Poll(c, m);
                                    c.V0 = _.ReadU16(c.FP + 106);
                                    _.WriteU8(c.SP + 48, (byte)c.A3);
                                    c.V0 &= 127;
                                    _.WriteU16(c.S7 + 6, (ushort)c.V0);
                                    goto L10;
                                L4: ;
                                    c.V0 = _.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 + c.V0;
                                L5: ;
                                    c.S6 = c.V0;
                                    // (S6 + 31) & 65535 < 319 accepts x from −31 to 287. Outside
                                    // that window the record is skipped for this pass, with no box
                                    // test.
                                    c.V0 = c.S6 + 31;
                                    c.V0 &= 65535;
                                    c.A0 = _.ReadU16(c.S7 - 56);
                                    c.V1 = _.ReadU16(c.S7 - 44);
                                    c.V0 = c.V0 < 319 ? 1u : 0u;
                                    // Box y (+6 plus +18) is stored as a halfword at SP+16 because
                                    // the calls below overwrite the scratch registers.
                                    c.A0 = c.A0 + c.V1;
                                    if(c.V0 == 0) {
                                        _.WriteU16(c.SP + 16, (ushort)c.A0);
                                        goto L28;
                                    }
                                    _.WriteU16(c.SP + 16, (ushort)c.A0);
                                    // y must lie in −31..255 under the same masked test.
                                    c.V0 = c.A0 + 31;
                                    c.V0 &= 65535;
                                    c.V0 = c.V0 < 287 ? 1u : 0u;
                                    if(c.V0 == 0) {
                                        // S2 keeps bits 1–5 (mask 62) of this record's flags. An
                                        // entry is considered only if its slot shares one of these
                                        // bits; if none is set, the scan of entries 1–47 is
                                        // skipped.
                                        c.S2 = c.S5 & 62;
                                        goto L28;
                                    }
                                    c.S2 = c.S5 & 62;
                                    // The hit byte starts each record at 0 and is filled only by a
                                    // hit.
                                    _.WriteU8(c.SP + 48, (byte)0);
                                    c.V0 = _.ReadU8(c.S7 + 9);
                                    c.V1 = _.ReadU8(c.S7 + 8);
                                    // Half-sizes minus one are kept: height in S3, width at SP+32.
                                    // Added to the other box's size, each gives the largest gap
                                    // that still counts as overlap.
                                    c.S3 = c.V0 - 1;
                                    c.V1 -= 1;
                                    if(c.S2 == 0) {
                                        _.WriteU32(c.SP + 32, c.V1);
                                    } else {
                                        _.WriteU32(c.SP + 32, c.V1);
                                        // The scan starts at slot 1, box 1 (528482304 + 208) and
                                        // record base+13460. Entry 0 is tested separately after
                                        // the scan, under its own rules. During and after the
                                        // scan, FP names the first-table record being compared.
                                        c.A2 = 528482304;
                                        c.A2 |= 4;
                                        c.S4 = 528482304;
                                        c.FP = 2147942400;
                                        c.FP += 13460;
                                        c.V0 = 1;
                                        if(c.V0 == 0) {
                                            c.S4 |= 208;
                                        } else {
                                            c.S4 |= 208;
                                            // S1 is FP + 72, so S1 − 14 is +58 (the source index),
                                            // S1 − 20 is +52, S1 + 34 is +106 and S1 + 112 is
                                            // +184.
                                            c.S1 = c.FP + 72;
                                            while(true) {
                                                Interrupts.Poll(c, m);
                                                c.V1 = _.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535;
                                                // Entries whose slot shares no bit with S2 are
                                                // skipped; a cleared slot never matches.
                                                c.V0 &= c.V1;
                                                if(c.V0 != 0) {
                                                    // The byte at current record + 109 + the entry's +58
                                                    // is the countdown for this source. A nonzero value
                                                    // means the pair is still counting down, and the
                                                    // entry is skipped.
                                                    c.V0 = _.ReadU16(c.S1 - 14);
                                                    c.A3 = _.ReadU32(c.SP + 40);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = _.ReadU8(c.V0 + 109);
                                                    if(c.V0 != 0) {
                                                        c.V0 = c.V1 & 128;
                                                    } else {
                                                        c.V0 = c.V1 & 128;
                                                        if(c.V0 != 0) {
                                                            c.A3 = 255;
                                                            goto L3;
                                                        }
                                                        c.A3 = 255;
                                                        // Overlap on x. Let dx = other x − S6 and sum =
                                                        // other half-width + own half-width − 1. (dx + sum),
                                                        // taken as an unsigned halfword, is at most 2·sum
                                                        // exactly when −sum ≤ dx ≤ sum. Example: with sum
                                                        // 10, dx −3 gives 7 ≤ 20 (overlap), and dx −12 gives
                                                        // 65534 (miss).
                                                        c.V0 = _.ReadU16(c.S4);
                                                        c.S4 += 4;
                                                        c.V1 = _.ReadU32(c.S4);
                                                        c.A3 = _.ReadU32(c.SP + 32);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        // The round trip through SP+24 cuts the value to 16
                                                        // bits before the unsigned compare.
                                                        _.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = _.ReadU16(c.SP + 24);
                                                        c.V1 <<= 1;
                                                        c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                        if(c.V0 != 0) {
                                                            // On an x miss, S4 points at the half-width field.
                                                            // This step of 4 plus the 8 below bring it to the
                                                            // next box.
                                                            c.S4 += 4;
                                                        } else {
                                                            c.S4 += 4;
                                                            // The same test on y uses the own half-height minus
                                                            // one from S3 and the own y from SP+16.
                                                            c.V0 = _.ReadU16(c.S4);
                                                            c.S4 += 4;
                                                            c.V1 = _.ReadU32(c.S4);
                                                            c.A3 = _.ReadU16(c.SP + 16);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            _.WriteU16(c.SP + 24, (ushort)c.V0);
                                                            c.V0 = _.ReadU16(c.SP + 24);
                                                            c.V1 <<= 1;
                                                            c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                            if(c.V0 != 0) {
                                                                // On a y miss, S4 ends 16 bytes past the box start,
                                                                // which is the next entry's box.
                                                                c.S4 += 4;
                                                            } else {
                                                                // Both axes overlap. S4 is left 16 bytes past the
                                                                // matched box, and the midpoint step further down
                                                                // reads that box at S4 − 16 and S4 − 8.
                                                                c.S4 += 4;
                                                                // The kind is the low 7 bits of the entry's +106.
                                                                // When both records have bit 0x100000 (16 << 16) in
                                                                // their +52 words, only the kind is stored, with no
                                                                // marking of the entry.
                                                                c.A0 = _.ReadU16(c.S1 + 34);
                                                                c.V0 = _.ReadU32(c.S1 - 20);
                                                                c.V1 = _.ReadU32(c.S7 - 10);
                                                                c.V0 &= c.V1;
                                                                c.V1 = (uint)(short) (16);
                                                                c.V1 <<= 16;
                                                                c.V0 &= c.V1;
                                                                if(c.V0 != 0) {
                                                                    c.S0 = c.A0 & 127;
                                                                } else {
                                                                    c.S0 = c.A0 & 127;
                                                                    // Otherwise the entry records the hit: this record's
                                                                    // address goes to the entry's +184, and its +72 byte
                                                                    // becomes 3 when this record's flags have bit 8, or
                                                                    // 1 otherwise.
                                                                    c.A3 = _.ReadU32(c.SP + 40);
                                                                    c.V0 = c.S5 & 8;
                                                                    if(c.V0 == 0) {
                                                                        _.WriteU32(c.S1 + 112, c.A3);
                                                                    } else {
                                                                        _.WriteU32(c.S1 + 112, c.A3);
                                                                        c.A3 = 3;
                                                                        _.WriteU8(c.S1, (byte)c.A3);
                                                                        goto L6;
                                                                    }
                                                                    c.V0 = 1;
                                                                    _.WriteU8(c.S1, (byte)c.V0);
                                                                L6: ;
                                                                    // Kind 3 with bit 32768 in this record's +52, or
                                                                    // kind 4 with bit 16384, calls the function pointer
                                                                    // stored at 2147745792 − 14372 with A0 = 1553, then
                                                                    // sets the entry's +72 byte to 2.
                                                                    c.V0 = c.S0 & 65535;
                                                                    c.A3 = 3;
                                                                    if(c.V0 != c.A3) {
                                                                        c.V1 = c.S0 & 65535;
                                                                    } else {
                                                                        c.V1 = c.S0 & 65535;
                                                                        c.V0 = _.ReadU32(c.S7 - 10);
                                                                        c.V0 &= 32768;
                                                                        if(c.V0 == 0) {
                                                                            c.V0 = 4;
                                                                            goto L7;
                                                                        }
                                                                        c.V0 = 4;
                                                                        c.V0 = 2147745792;
                                                                        c.V0 = _.ReadU32(c.V0 - 14372);
                                                                        c.A0 = 1553;
                                                                        // Each dispatched call reads its target from memory
                                                                        // and loads a fixed value into RA first; the
                                                                        // callee's V0 is read afterward where a result is
                                                                        // needed.
                                                                        c.RA = 2149271360;
                                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2;
                                                                        _.WriteU8(c.S1, (byte)c.V0);
                                                                        c.V1 = c.S0 & 65535;
                                                                    }
                                                                    c.V0 = 4;
                                                                L7: ;
                                                                    if(c.V1 != c.V0) {
                                                                        c.A3 = 255;
                                                                        goto L8;
                                                                    }
                                                                    c.A3 = 255;
                                                                    c.V0 = _.ReadU32(c.S7 - 10);
                                                                    c.V0 &= 16384;
                                                                    if(c.V0 == 0) {
                                                                        goto L8;
                                                                    }
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = _.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553;
                                                                    c.RA = 2149271424;
                                                                    Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    _.WriteU8(c.S1, (byte)c.V0);
                                                                }
                                                                c.A3 = 255;
                                                            L8: ;
                                                                // L8 stores the kind at this record's +68 and sets
                                                                // the hit byte to 255. The scan stops at the first
                                                                // overlapping entry, so a record takes at most one
                                                                // hit from entries 1–47 per pass.
                                                                _.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                                _.WriteU8(c.SP + 48, (byte)c.A3);
                                                                goto L10;
                                                            }
                                                            c.A2 += 4;
                                                            goto L9;
                                                        }
                                                        c.A2 += 4;
                                                        c.S4 += 8;
                                                        goto L9;
                                                    }
                                                }
                                                c.A2 += 4;
                                                c.S4 += 16;
                                            L9: ;
                                                // FP and S1 advance together by 188, and the scan
                                                // ends at base+22296, after entry 47.
                                                c.FP += 188;
                                                c.V0 = 2147942400;
                                                c.V0 += 22296;
                                                c.V0 = c.FP < c.V0 ? 1u : 0u;
                                                if(c.V0 == 0) {
                                                    break;
                                                }
                                                c.S1 += 188;
                                            }
                                            c.S1 += 188;
                                        }
                                    }
                                L10: ;
                                    // Bit 1 of this record's flags enables the test against entry
                                    // 0. If a hit is already recorded, the code goes straight to
                                    // applying it.
                                    c.V0 = c.S5 & 1;
                                    if(c.V0 != 0) {
                                        c.V0 = _.ReadU8(c.SP + 48);
                                        if(c.V0 != 0) {
                                            c.A2 = 528482304;
                                            goto L12;
                                        }
                                        c.A2 = 528482304;
                                        c.FP = 2147942400;
                                        // FP now names entry 0 (base+13272). base+13330 is its
                                        // +58, the source index for the countdown check.
                                        c.FP += 13272;
                                        c.V0 = 2147942400;
                                        c.V0 = _.ReadU16(c.V0 + 13330);
                                        c.A3 = _.ReadU32(c.SP + 40);
                                        c.S4 = 528482304;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = _.ReadU8(c.V0 + 109);
                                        if(c.V0 != 0) {
                                            c.S4 |= 192;
                                        } else {
                                            c.S4 |= 192;
                                            // Entry 0 is tested only when its slot has bit 1. The
                                            // box test is the same one, reading box 0 at 528482304
                                            // + 192 through +204, with S4 stepped to match.
                                            c.V0 = _.ReadU32(c.A2);
                                            c.V0 &= 1;
                                            if(c.V0 != 0) {
                                                c.V0 = _.ReadU16(c.S4);
                                                c.S4 = 528482304;
                                                c.V1 = 528482304;
                                                c.V1 = _.ReadU32(c.V1 + 196);
                                                c.A3 = _.ReadU32(c.SP + 32);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                _.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = _.ReadU16(c.SP + 24);
                                                c.V1 <<= 1;
                                                c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                if(c.V0 != 0) {
                                                    c.S4 |= 200;
                                                } else {
                                                    c.S4 |= 200;
                                                    c.V0 = _.ReadU16(c.S4);
                                                    c.S4 = 528482304;
                                                    c.V1 = 528482304;
                                                    c.V1 = _.ReadU32(c.V1 + 204);
                                                    c.A3 = _.ReadU16(c.SP + 16);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    _.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = _.ReadU16(c.SP + 24);
                                                    c.V1 <<= 1;
                                                    c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                    if(c.V0 != 0) {
                                                        c.S4 |= 208;
                                                    } else {
                                                        c.S4 |= 208;
                                                        // After an overlap there is one more check. If this
                                                        // record's signed +64 is nonzero and greater than
                                                        // entry 0's signed +62 (base+13334), entry 0 records
                                                        // the hit: this record's address goes to its +184,
                                                        // its +72 gets 3 or 1 by flag bit 8, and this
                                                        // record's +66 and +64 are copied into its +68 and
                                                        // +62.
                                                        c.V1 = (uint)(short) (_.ReadU16(c.S7 + 2));
                                                        if(c.V1 != 0) {
                                                            c.V0 = 2147942400;
                                                            c.V0 = (uint)(short) (_.ReadU16(c.V0 + 13334));
                                                            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                            if(c.V0 == 0) {
                                                                c.V0 = c.S5 & 8;
                                                            } else {
                                                                c.V0 = c.S5 & 8;
                                                                c.A3 = _.ReadU32(c.SP + 40);
                                                                c.At = 2147942400;
                                                                _.WriteU32(c.At + 13456, c.A3);
                                                                if(c.V0 == 0) {
                                                                    c.A3 = 3;
                                                                } else {
                                                                    c.A3 = 3;
                                                                    c.At = 2147942400;
                                                                    _.WriteU8(c.At + 13344, (byte)c.A3);
                                                                    goto L11;
                                                                }
                                                                c.V0 = 1;
                                                                c.At = 2147942400;
                                                                _.WriteU8(c.At + 13344, (byte)c.V0);
                                                            L11: ;
                                                                c.V0 = _.ReadU16(c.S7 + 4);
                                                                _.WriteU16(c.FP + 68, (ushort)c.V0);
                                                                c.V0 = _.ReadU16(c.S7 + 2);
                                                                _.WriteU16(c.FP + 62, (ushort)c.V0);
                                                            }
                                                        }
                                                        // The hit is recorded whatever that comparison gave:
                                                        // hit byte 255, 128 in this record's +72, and the
                                                        // low 7 bits of entry 0's +106 as the kind at +68.
                                                        c.A3 = 255;
                                                        _.WriteU8(c.SP + 48, (byte)c.A3);
                                                        c.V1 = _.ReadU16(c.FP + 106);
                                                        c.V0 = 128;
                                                        _.WriteU8(c.S7 + 10, (byte)c.V0);
                                                        c.V1 &= 127;
                                                        _.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // With no hit from either test, the code moves on to the next
                                    // record.
                                    c.V0 = _.ReadU8(c.SP + 48);
                                    if(c.V0 == 0) {
                                        goto L28;
                                    }
                                L12: ;
                                    // The hit goes to the record whose address is in +92 when that
                                    // word is nonzero, after copying the kind (+68) and the +72
                                    // byte into it. Otherwise the current record takes the hit.
                                    // From here on S3 is the target.
                                    c.A0 = _.ReadU32(c.S7 + 30);
                                    if(c.A0 == 0) {
                                        c.S3 = c.A0;
                                    } else {
                                        c.S3 = c.A0;
                                        c.V0 = _.ReadU16(c.S7 + 6);
                                        _.WriteU16(c.S3 + 68, (ushort)c.V0);
                                        c.V0 = _.ReadU8(c.S7 + 10);
                                        _.WriteU8(c.S3 + 72, (byte)c.V0);
                                        goto L13;
                                    }
                                    c.S3 = _.ReadU32(c.SP + 40);
                                L13: ;
                                    // A target with bit 256 in its +52 takes nothing.
                                    c.V0 = _.ReadU32(c.S3 + 52);
                                    c.V0 &= 256;
                                    if(c.V0 == 0) {
                                        c.V0 = _.ReadU8(c.SP + 48);
                                        if(c.V0 != 0) {
                                            // The kind (low 7 bits of the matched record's +106)
                                            // is kept at SP+24 for the spawn choice at L22. Kind
                                            // 2, or kind 6 when this record's flags have bit 32,
                                            // spawns a new entity.
                                            c.V0 = _.ReadU16(c.FP + 106);
                                            c.V0 &= 127;
                                            _.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V1 = _.ReadU16(c.SP + 24);
                                            c.V0 = 2;
                                            if(c.V1 == c.V0) {
                                                c.V0 = 6;
                                            } else {
                                                c.V0 = 6;
                                                if(c.V1 != c.V0) {
                                                    c.V0 = c.S5 & 32;
                                                    goto L14;
                                                }
                                                c.V0 = c.S5 & 32;
                                                if(c.V0 == 0) {
                                                    goto L14;
                                                }
                                            }
                                            // AllocEntity_rcat receives A0 = 2148007936 − 22184
                                            // and A1 = A0 + 6016. A zero result skips
                                            // CreateEntityFromEntity_rcat, which otherwise gets A0
                                            // = 7, the current record and the new slot.
                                            c.A0 = 2148007936;
                                            c.A0 -= 22184;
                                            c.A1 = c.A0 + 6016;
                                            c.RA = 2149272012;
                                            AllocEntity_rcat(c, m);
                                            c.S1 = c.V0;
                                            if(c.S1 == 0) {
                                                c.A0 = 7;
                                            } else {
                                                c.A0 = 7;
                                                c.A1 = _.ReadU32(c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149272036;
                                                CreateEntityFromEntity_rcat(c, m);
                                            }
                                        L14: ;
                                            // The target's +58 indexes halfwords at 2149056512 +
                                            // 5520. A nonzero value n sets bit (n − 1) & 7 of byte
                                            // (n − 1) >> 3 in the bit array at 2147745792 − 16516.
                                            // Example: n = 10 gives 9, so byte 1 is ORed with 2. A
                                            // zero value sets nothing.
                                            c.V0 = _.ReadU16(c.S3 + 58);
                                            c.V0 <<= 1;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V0;
                                            c.S5 = _.ReadU16(c.At + 5520);
                                            if(c.S5 == 0) {
                                                c.V0 = 65535;
                                            } else {
                                                c.V0 = 65535;
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 7;
                                                c.A0 = 1;
                                                c.V0 = c.V0 & 65535;
                                                c.V0 >>= 3;
                                                c.At = 2147745792;
                                                c.At = c.At + c.V0;
                                                c.V1 = _.ReadU8(c.At - 16516);
                                                c.A0 <<= (int)c.A1 & 31;
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 2147745792;
                                                c.At = c.At + c.V0;
                                                _.WriteU8(c.At - 16516, (byte)c.V1);
                                            }
                                            // Runs when bit 2 of the byte at 2148073472 + 31091 is
                                            // set and the target lacks bit 0x1000000 in +52. If
                                            // the word at 2148073472 + 29712 is nonzero, the
                                            // function pointer at 2147745792 − 14412 is called
                                            // with the word at +29716 and the first word is
                                            // zeroed. Then BottomCornerText_rcat runs once.
                                            c.V0 = 2148073472;
                                            c.V0 = _.ReadU8(c.V0 + 31091);
                                            c.V0 &= 2;
                                            if(c.V0 == 0) {
                                                c.S1 = 16777216;
                                            } else {
                                                c.S1 = 16777216;
                                                c.V0 = _.ReadU32(c.S3 + 52);
                                                c.V0 &= c.S1;
                                                if(c.V0 == 0) {
                                                    c.S0 = 2148073472;
                                                    c.S0 += 29712;
                                                    c.V0 = _.ReadU32(c.S0);
                                                    if(c.V0 != 0) {
                                                        c.A0 = 2148073472;
                                                        c.A0 = _.ReadU32(c.A0 + 29716);
                                                        c.V0 = 2147745792;
                                                        c.V0 = _.ReadU32(c.V0 - 14412);
                                                        c.RA = 2149272220;
                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                        _.WriteU32(c.S0, 0);
                                                    }
                                                    c.V1 = _.ReadU16(c.S3 + 58);
                                                    // V1 · 5 · 8 = 40 · index, so entries in the table
                                                    // whose pointer is at 2147745792 − 14328 are 40
                                                    // bytes. The first word of the target's entry goes
                                                    // to BottomCornerText_rcat with A1 = 0.
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 2147745792;
                                                    c.V1 = _.ReadU32(c.V1 - 14328);
                                                    c.V0 <<= 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = _.ReadU32(c.V0);
                                                    c.A1 = 0;
                                                    c.RA = 2149272268;
                                                    BottomCornerText_rcat(c, m);
                                                    // Setting bit 0x1000000 in the target's +52 keeps
                                                    // this text step from repeating for the same target.
                                                    c.V0 = _.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 | c.S1;
                                                    _.WriteU32(c.S3 + 52, c.V0);
                                                }
                                            }
                                            // The hit byte goes back to 0 here; from now on it
                                            // carries the value later written to each ring
                                            // record's +73. If this record's flags have bit 8 and
                                            // the matched record's +60 has bit 4, the +62 update
                                            // is skipped and the code goes to L22.
                                            c.V0 = _.ReadU16(c.S7 - 2);
                                            c.V0 &= 8;
                                            if(c.V0 == 0) {
                                                _.WriteU8(c.SP + 48, (byte)0);
                                            } else {
                                                _.WriteU8(c.SP + 48, (byte)0);
                                                c.V0 = _.ReadU16(c.FP + 60);
                                                c.V0 &= 4;
                                                if(c.V0 != 0) {
                                                    goto L22;
                                                }
                                            }
                                            // The +62 update needs both the target's signed +62
                                            // and the matched record's signed +64 to be nonzero.
                                            // S5 holds the amount and stays 0 otherwise.
                                            c.V0 = (uint)(short) (_.ReadU16(c.S3 + 62));
                                            if(c.V0 != 0) {
                                                c.V0 = (uint)(short) (_.ReadU16(c.FP + 64));
                                                if(c.V0 == 0) {
                                                    c.S5 = 0;
                                                } else {
                                                    c.S5 = 0;
                                                    c.V0 = _.ReadU16(c.FP + 60);
                                                    c.V0 &= 128;
                                                    if(c.V0 == 0) {
                                                        // Unless the matched record's +60 has bit 128, x and
                                                        // y become the midpoints of the two boxes, read back
                                                        // at S4 − 16 and S4 − 8. Each sum is halved toward
                                                        // zero by adding its sign bit before the shift.
                                                        // Example: 100 + 121 = 221 gives 110; a sum of −5
                                                        // gives −2 in the low 16 bits.
                                                        c.S4 = c.S4 - 16;
                                                        c.V0 = _.ReadU16(c.S4);
                                                        c.S4 += 8;
                                                        c.A3 = _.ReadU16(c.SP + 16);
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 <<= 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 >>= 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = _.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 <<= 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 >>= 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 >>= 1;
                                                        _.WriteU16(c.SP + 16, (ushort)c.V1);
                                                    }
                                                    // List head = 52 × the word at 2148073472 + 29688,
                                                    // plus 2148007936 + 28652. The shifts give V0·3·4 +
                                                    // V0 = 13·V0, then ×4. Nodes link through their
                                                    // first word.
                                                    c.V0 = 2148073472;
                                                    c.V0 = _.ReadU32(c.V0 + 29688);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 <<= 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 <<= 2;
                                                    c.V0 = 2148007936;
                                                    c.V0 = c.V0 + 28652;
                                                    c.S0 = c.V1 + c.V0;
                                                    if(c.S0 != 0) {
                                                        // Starts the first node whose +50 is 8, then breaks,
                                                        // so one hit starts at most one node. +14 becomes
                                                        // 409, +19 becomes 0 and +50 becomes 2.
                                                        do {
                                                            Interrupts.Poll(c, m);
                                                            c.V1 = _.ReadU16(c.S0 + 50);
                                                            c.V0 = 8;
                                                            if(c.V1 != c.V0) {
                                                                c.V0 = 409;
                                                            } else {
                                                                c.V0 = 409;
                                                                _.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                                c.RA = 2149272524;
                                                                Random_rcat(c, m);
                                                                c.V0 &= 7;
                                                                c.V0 -= 13;
                                                                // Two Random_rcat draws place the corner pairs at
                                                                // +8/+10, +20/+22, +32/+34 and +44/+46 as a square
                                                                // with sides of 32. Its left edge falls in x − 16..x
                                                                // − 9 and its top edge in y − 13..y − 6.
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                _.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                                _.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                                _.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                                _.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                                c.RA = 2149272564;
                                                                Random_rcat(c, m);
                                                                c.V0 &= 7;
                                                                c.A3 = _.ReadU16(c.SP + 16);
                                                                c.V0 -= 10;
                                                                _.WriteU8(c.S0 + 19, (byte)0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                _.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                                _.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                                _.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                                _.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                                // +38 becomes one more than the larger of the
                                                                // matched record's +36 and this record's +36.
                                                                c.V1 = _.ReadU16(c.FP + 36);
                                                                c.V0 = _.ReadU16(c.S7 - 26);
                                                                c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                                if(c.V0 != 0) {
                                                                    c.V0 = _.ReadU16(c.FP + 36);
                                                                    c.V0 = c.V0 + 1;
                                                                } else {
                                                                    c.V0 = _.ReadU16(c.S7 - 26);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                _.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                                c.V0 = 2;
                                                                _.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                                break;
                                                            }
                                                            c.S0 = _.ReadU32(c.S0);
                                                        } while(c.S0 != 0);
                                                    }
                                                    // When the matched +64 is nonzero and the target's
                                                    // +62 is not 32767, the function pointer at
                                                    // 2147745792 − 14296 is called with A0 = current
                                                    // record and A1 = matched record. Its V0 becomes the
                                                    // amount in S5, forced to 0 when the matched +60
                                                    // equals 4.
                                                    c.V0 = (uint)(short) (_.ReadU16(c.FP + 64));
                                                    if(c.V0 == 0) {
                                                        c.A3 = 32767;
                                                    } else {
                                                        c.A3 = 32767;
                                                        c.V0 = (uint)(short) (_.ReadU16(c.S3 + 62));
                                                        if(c.V0 == c.A3) {
                                                            c.S5 = 0;
                                                            goto L15;
                                                        }
                                                        c.S5 = 0;
                                                        c.A0 = _.ReadU32(c.SP + 40);
                                                        c.V0 = 2147745792;
                                                        c.V0 = _.ReadU32(c.V0 - 14296);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149272744;
                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = _.ReadU16(c.FP + 60);
                                                        c.V0 = 4;
                                                        if(c.V1 == c.V0) {
                                                            c.S5 = 0;
                                                        }
                                                        // Runs when bit 2 of 2148073472 + 31087 is set, the
                                                        // target lacks bit 0x4000000 in +52 and the amount
                                                        // is nonzero. A further entity is allocated (A0 =
                                                        // 2148007936 − 10152) and passed to
                                                        // DestroyEntity_rcat. It is then filled with +38 =
                                                        // 4, +40 = 2149253120 + 21660, +2 = x, +6 = y and
                                                        // +48 = amount.
                                                        c.V0 = 2148073472;
                                                        c.V0 = _.ReadU8(c.V0 + 31087);
                                                        c.V0 &= 2;
                                                        if(c.V0 == 0) {
                                                            c.V1 = 67108864;
                                                            goto L15;
                                                        }
                                                        c.V1 = 67108864;
                                                        c.V0 = _.ReadU32(c.S3 + 52);
                                                        c.V0 &= c.V1;
                                                        if(c.V0 != 0) {
                                                            c.V0 = c.S5 & 65535;
                                                            goto L15;
                                                        }
                                                        c.V0 = c.S5 & 65535;
                                                        if(c.V0 == 0) {
                                                            c.V1 = c.S5 & 65535;
                                                            goto L16;
                                                        }
                                                        c.V1 = c.S5 & 65535;
                                                        c.A0 = 2148007936;
                                                        c.A0 -= 10152;
                                                        c.A1 = c.A0 + 6016;
                                                        c.RA = 2149272836;
                                                        AllocEntity_rcat(c, m);
                                                        c.S1 = c.V0;
                                                        if(c.S1 == 0) {
                                                            c.V1 = c.S5 & 65535;
                                                            goto L16;
                                                        }
                                                        c.V1 = c.S5 & 65535;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149272856;
                                                        DestroyEntity_rcat(c, m);
                                                        c.V0 = 4;
                                                        _.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                        c.V0 = 2149253120;
                                                        c.V0 = c.V0 + 21660;
                                                        _.WriteU32(c.S1 + 40, c.V0);
                                                        _.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                        c.A3 = _.ReadU16(c.SP + 16);
                                                        _.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                        _.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        goto L15;
                                                    }
                                                    c.S5 = 0;
                                                }
                                            L15: ;
                                                c.V1 = c.S5 & 65535;
                                            L16: ;
                                                // An amount of exactly 0xC000 (49152) is dropped:
                                                // the target's +72 gets bit 32 and S5 becomes 0. Any
                                                // other amount with bit 0x8000 set puts 9 in the hit
                                                // byte.
                                                c.V0 = 49152;
                                                if(c.V1 == c.V0) {
                                                    c.V0 = c.S5 & 32768;
                                                } else {
                                                    c.V0 = c.S5 & 32768;
                                                    if(c.V0 == 0) {
                                                        c.A3 = 9;
                                                    } else {
                                                        c.A3 = 9;
                                                        _.WriteU8(c.SP + 48, (byte)c.A3);
                                                        goto L18;
                                                    }
                                                    // With bit 0x8000 clear, the hit byte comes from the
                                                    // matched record's +66. The first of 10 halfword
                                                    // masks at 2149056512 + 6340 that shares a bit with
                                                    // it selects the byte at 2149056512 + 6360 + index.
                                                    // If +66 has no bits above 63 (mask 65472), or no
                                                    // mask matches, the hit byte stays 0.
                                                    c.S2 = _.ReadU16(c.FP + 66);
                                                    c.V0 = c.S2 & 65472;
                                                    if(c.V0 == 0) {
                                                        c.S0 = 0;
                                                        goto L18;
                                                    }
                                                    c.S0 = 0;
                                                    c.A0 = 2149056512;
                                                    c.A0 = c.A0 + 6340;
                                                    c.V1 = c.S0 & 65535;
                                                    while(true) {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = _.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if(c.V0 != 0) {
                                                            c.S0 = c.S0 + 1;
                                                            goto L17;
                                                        }
                                                        c.S0 = c.S0 + 1;
                                                        c.V0 = c.S0 & 65535;
                                                        // After all 10 masks miss, S0 is 10 and the code
                                                        // falls to L19 with the amount still in V0.
                                                        c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                                                        if(c.V0 == 0) {
                                                            break;
                                                        }
                                                        c.V1 = c.S0 & 65535;
                                                    }
                                                    c.V1 = c.S0 & 65535;
                                                    c.V0 = c.S5 & 65535;
                                                    goto L19;
                                                L17: ;
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = _.ReadU8(c.At + 6360);
                                                    _.WriteU8(c.SP + 48, (byte)c.V1);
                                                    goto L18;
                                                }
                                                c.V0 = _.ReadU8(c.S3 + 72);
                                                c.S5 = 0;
                                                c.V0 = c.V0 | 32;
                                                _.WriteU8(c.S3 + 72, (byte)c.V0);
                                            L18: ;
                                                c.V0 = c.S5 & 65535;
                                            // A zero amount goes to L26, which only refreshes
                                            // countdowns.
                                            L19: ;
                                                if(c.V0 == 0) {
                                                    c.V0 = c.S5 & 32768;
                                                    goto L26;
                                                }
                                                c.V0 = c.S5 & 32768;
                                                if(c.V0 == 0) {
                                                    c.V0 = c.S5 & 16383;
                                                } else {
                                                    // With bit 0x8000 set, the low 14 bits are added to
                                                    // +62 instead, capped by a signed compare at the
                                                    // halfword at +4 of the target's 40-byte entry.
                                                    // Example: 90 + 20 with a cap of 100 stores 100.
                                                    c.V0 = c.S5 & 16383;
                                                    c.V1 = _.ReadU16(c.S3 + 62);
                                                    c.A0 = _.ReadU16(c.S3 + 58);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 <<= 3;
                                                    _.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                    c.A0 = 2147745792;
                                                    c.A0 = _.ReadU32(c.A0 - 14328);
                                                    c.V1 <<= 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = _.ReadU16(c.V0 + 4);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                    if(c.V1 == 0) {
                                                        goto L21;
                                                    }
                                                    _.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                    goto L21;
                                                }
                                                // Otherwise the amount is the low 14 bits. If the
                                                // target's +52 has bit 16, the function pointer at
                                                // 2147745792 − 14372 is called with A0 = 1797 when
                                                // the word at 2147745792 − 13920 is nonzero. Failing
                                                // that, A0 is 1582 when the matched +106 has bit
                                                // 128, or 1656 otherwise.
                                                c.V0 = _.ReadU32(c.S3 + 52);
                                                c.V0 &= 16;
                                                if(c.V0 == 0) {
                                                    c.S5 = c.S5 & 16383;
                                                } else {
                                                    c.S5 = c.S5 & 16383;
                                                    c.V0 = 2147745792;
                                                    c.V0 = _.ReadU32(c.V0 - 13920);
                                                    if(c.V0 == 0) {
                                                        c.A0 = 1797;
                                                    } else {
                                                        c.A0 = 1797;
                                                        c.V0 = 2147745792;
                                                        c.V0 = _.ReadU32(c.V0 - 14372);
                                                        goto L20;
                                                    }
                                                    c.V0 = _.ReadU16(c.FP + 106);
                                                    c.V0 &= 128;
                                                    if(c.V0 == 0) {
                                                        c.A0 = 1582;
                                                    } else {
                                                        c.A0 = 1582;
                                                        c.V0 = 2147745792;
                                                        c.V0 = _.ReadU32(c.V0 - 14372);
                                                        goto L20;
                                                    }
                                                    c.V0 = 2147745792;
                                                    c.V0 = _.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1656;
                                                L20: ;
                                                    c.RA = 2149273256;
                                                    Dispatch.Dispatcher.Call(c, m, c.V0);
                                                }
                                                // A +62 of 32766 is left as is. Otherwise the +72
                                                // byte is graded against what remains: below twice
                                                // the amount sets bits 3, below four times sets 2,
                                                // anything else sets 1. The amount is then
                                                // subtracted. Example: amount 20 with 30 left sets 3
                                                // and leaves 10; with 60 left it sets 2; with 100 it
                                                // sets 1.
                                                c.V1 = (uint)(short) (_.ReadU16(c.S3 + 62));
                                                c.V0 = 32766;
                                                if(c.V1 == c.V0) {
                                                    c.A0 = c.S5 & 65535;
                                                } else {
                                                    c.A0 = c.S5 & 65535;
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                    if(c.V0 != 0) {
                                                        c.V0 = _.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 3;
                                                    } else {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                        if(c.V0 != 0) {
                                                            c.V0 = _.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 2;
                                                        } else {
                                                            c.V0 = _.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 1;
                                                        }
                                                    }
                                                    _.WriteU8(c.S3 + 72, (byte)c.V0);
                                                    c.V0 = _.ReadU16(c.S3 + 62);
                                                    c.V0 = c.V0 - c.S5;
                                                    _.WriteU16(c.S3 + 62, (ushort)c.V0);
                                                }
                                                // If the matched +66 has bit 64 and the target's +60
                                                // has bit 16, an entity with A0 = 13 is created at
                                                // x, y with +36 = 192. Its +48 is set to 1 when the
                                                // current record's signed +2 is less than x.
                                                c.V0 = _.ReadU16(c.FP + 66);
                                                c.V0 &= 64;
                                                if(c.V0 != 0) {
                                                    c.V0 = _.ReadU16(c.S3 + 60);
                                                    c.V0 &= 16;
                                                    if(c.V0 != 0) {
                                                        c.A0 = 2148007936;
                                                        c.A0 -= 22184;
                                                        c.A1 = c.A0 + 6016;
                                                        c.RA = 2149273416;
                                                        AllocEntity_rcat(c, m);
                                                        c.S1 = c.V0;
                                                        if(c.S1 == 0) {
                                                            c.A0 = 13;
                                                        } else {
                                                            c.A0 = 13;
                                                            c.A1 = _.ReadU32(c.SP + 40);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149273440;
                                                            CreateEntityFromEntity_rcat(c, m);
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)(short) (_.ReadU16(c.S7 - 60));
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                            if(c.V1 == 0) {
                                                                c.V0 = 1;
                                                            } else {
                                                                c.V0 = 1;
                                                                _.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                            }
                                                            _.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                            c.A3 = _.ReadU16(c.SP + 16);
                                                            c.V0 = 192;
                                                            _.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                            _.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                        }
                                                    }
                                                }
                                            L21: ;
                                                // L21: a target whose +62 is still above zero
                                                // continues here; zero or below falls through to
                                                // L22.
                                                c.V0 = (uint)(short) (_.ReadU16(c.S3 + 62));
                                                if((int)c.V0 <= 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    // Walks the ring linked through +96, starting at the
                                                    // target. Each record's countdown for this source
                                                    // (the byte at +109 + matched +58) is set to the
                                                    // matched +73, or one more for records at higher
                                                    // addresses than the target.
                                                    c.A1 = _.ReadU16(c.FP + 58);
                                                    c.A2 = 4194304;
                                                    c.V1 = c.S1 + c.A1;
                                                    while(true) {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = _.ReadU8(c.FP + 73);
                                                        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                        if(c.V0 == 0) {
                                                            _.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        } else {
                                                            _.WriteU8(c.V1 + 109, (byte)c.A0);
                                                            c.V0 = c.A0 + 1;
                                                            _.WriteU8(c.V1 + 109, (byte)c.V0);
                                                        }
                                                        // The matched +88 is copied into each ring record's
                                                        // +88 unless the current record's +52 has bit
                                                        // 0x400000. +106 is taken from +22 when +106 is zero
                                                        // and the low 4 bits of +52 are clear.
                                                        c.V0 = _.ReadU32(c.S7 - 10);
                                                        c.V0 &= c.A2;
                                                        if(c.V0 == 0) {
                                                            c.V0 = _.ReadU16(c.FP + 88);
                                                            _.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                        }
                                                        c.V0 = _.ReadU16(c.S1 + 106);
                                                        if(c.V0 == 0) {
                                                            c.V0 = _.ReadU32(c.S1 + 52);
                                                            c.V0 &= 15;
                                                            if(c.V0 == 0) {
                                                                c.V0 = _.ReadU16(c.S1 + 22);
                                                                _.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                            }
                                                        }
                                                        // +73 takes the hit byte and +52 gets its low 4 bits
                                                        // set, which also stops the +106 refill on later
                                                        // hits.
                                                        c.V0 = _.ReadU32(c.S1 + 52);
                                                        c.A3 = _.ReadU8(c.SP + 48);
                                                        c.V0 = c.V0 | 15;
                                                        _.WriteU8(c.S1 + 73, (byte)c.A3);
                                                        _.WriteU32(c.S1 + 52, c.V0);
                                                        // The walk ends at L28 on a zero link, or when it
                                                        // returns to the target; both paths advance S7 by
                                                        // 188.
                                                        c.S1 = _.ReadU32(c.S1 + 96);
                                                        if(c.S1 == 0) {
                                                            goto L28;
                                                        }
                                                        if(c.S1 == c.S3) {
                                                            break;
                                                        }
                                                        c.V1 = c.S1 + c.A1;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                    c.S7 += 188;
                                                    goto L29;
                                                }
                                            }
                                        L22: ;
                                            // L22 is reached when the target's +62 is zero or
                                            // below, or through the flag test above.
                                            // PreventEntityFromRespawning_rcat gets the target,
                                            // and S6 becomes its 40-byte table entry.
                                            c.A0 = c.S3;
                                            c.RA = 2149273680;
                                            PreventEntityFromRespawning_rcat(c, m);
                                            c.V0 = _.ReadU16(c.S3 + 58);
                                            c.A0 = 2147745792;
                                            c.A0 = _.ReadU32(c.A0 - 14328);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 <<= 3;
                                            c.V0 = _.ReadU8(c.S3 + 72);
                                            c.V0 &= 128;
                                            // When the +72 byte lacks bit 128, the function
                                            // pointer at 2147745792 − 14264 is called with the
                                            // entry's +24 and +22 halfwords.
                                            if(c.V0 != 0) {
                                                c.S6 = c.V1 + c.A0;
                                            } else {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = _.ReadU16(c.S6 + 24);
                                                c.A1 = _.ReadU16(c.S6 + 22);
                                                c.V0 = 2147745792;
                                                c.V0 = _.ReadU32(c.V0 - 14264);
                                                c.RA = 2149273752;
                                                Dispatch.Dispatcher.Call(c, m, c.V0);
                                                // With bit 4096 in +52, the word at 2148073472 +
                                                // 31732 is incremented, up to a limit. 983040 |
                                                // 16958 = 999998 is the last value it increments
                                                // from, so it stops at 999999.
                                                c.V0 = _.ReadU32(c.S3 + 52);
                                                c.V0 &= 4096;
                                                if(c.V0 == 0) {
                                                    c.V0 = 983040;
                                                } else {
                                                    c.V0 = 983040;
                                                    c.A0 = 2148073472;
                                                    c.A0 += 31732;
                                                    c.V1 = _.ReadU32(c.A0);
                                                    c.V0 = c.V0 | 16958;
                                                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                    if(c.V0 != 0) {
                                                        c.V0 = c.V1 + 1;
                                                    } else {
                                                        c.V0 = c.V1 + 1;
                                                        _.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 10–11 of +52 (mask 3072) pick a byte at
                                            // 2149056512 + 6320 + 1..3, which is passed to the
                                            // function pointer at 2147745792 − 14216. A new entity
                                            // is made only when the low byte of rand's result is
                                            // below that call's result, in a signed compare.
                                            c.V0 = _.ReadU16(c.S3 + 52);
                                            c.S0 = c.V0 & 3072;
                                            if(c.S0 == 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.RA = 2149273832;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                c.A0 = _.ReadU8(c.At + 6320);
                                                c.V1 = 2147745792;
                                                c.V1 = _.ReadU32(c.V1 - 14216);
                                                c.S0 = c.V0 & 255;
                                                c.RA = 2149273868;
                                                Dispatch.Dispatcher.Call(c, m, c.V1);
                                                c.S0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
                                                if(c.S0 == 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936;
                                                    c.A0 -= 22184;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149273896;
                                                    AllocEntity_rcat(c, m);
                                                    c.S1 = c.V0;
                                                    if(c.S1 == 0) {
                                                        c.S5 = 0;
                                                    } else {
                                                        c.S5 = 0;
                                                        // The kind saved at SP+24 picks the value. Kind 5
                                                        // draws rand & 4095 and walks (threshold, value)
                                                        // halfword pairs at 2149056512 + 6436 to the first
                                                        // threshold not below the draw. Example: pairs (100,
                                                        // a), (4095, b) with a draw of 300 give b.
                                                        c.V1 = _.ReadU16(c.SP + 24);
                                                        c.V0 = 5;
                                                        if(c.V1 == c.V0) {
                                                            c.S0 = 2149056512;
                                                            c.S0 += 6436;
                                                            c.RA = 2149273940;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095;
                                                            while(true) {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = _.ReadU16(c.S0);
                                                                c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                                if(c.V0 == 0) {
                                                                    c.S0 += 2;
                                                                    break;
                                                                }
                                                                c.S0 += 2;
                                                                c.S0 += 2;
                                                            }
                                                        } else {
                                                            // Other kinds call the function pointer at
                                                            // 2147745792 − 14212 with the table entry. Bit 64 of
                                                            // its result selects the entry's +26, reloading S5
                                                            // from the +58 table at 5520. Bit 32 selects the
                                                            // entry's +28. Otherwise the result indexes
                                                            // halfwords at 2149056512 + 6372.
                                                            c.V0 = 2147745792;
                                                            c.V0 = _.ReadU32(c.V0 - 14212);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149273992;
                                                            Dispatch.Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 64;
                                                            if(c.V0 == 0) {
                                                                c.S2 = c.V1;
                                                            } else {
                                                                c.S2 = c.V1;
                                                                c.S2 = _.ReadU16(c.S6 + 26);
                                                                c.V0 = 371;
                                                                c.V1 = c.S2 & 65535;
                                                                // A +26 value of 371 becomes 362 when the word at
                                                                // 2147745792 − 16928 is zero; that path leaves S5 at
                                                                // 0.
                                                                if(c.V1 == c.V0) {
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = _.ReadU32(c.V0 - 16928);
                                                                    if(c.V0 == 0) {
                                                                        c.S2 = 362;
                                                                        goto L24;
                                                                    }
                                                                }
                                                                c.V0 = _.ReadU16(c.S3 + 58);
                                                                c.V0 <<= 1;
                                                                c.At = 2149056512;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = _.ReadU16(c.At + 5520);
                                                                c.V0 = c.S2 & 65535;
                                                                goto L25;
                                                            }
                                                            c.V0 = c.V1 & 32;
                                                            if(c.V0 == 0) {
                                                                c.V0 = c.S2 & 65535;
                                                                goto L23;
                                                            }
                                                            c.V0 = c.S2 & 65535;
                                                            c.S2 = _.ReadU16(c.S6 + 28);
                                                            c.V0 = c.S2 & 65535;
                                                            goto L25;
                                                        }
                                                        c.S2 = _.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 65535;
                                                        goto L25;
                                                    L23: ;
                                                        c.V0 <<= 1;
                                                        c.At = 2149056512;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = _.ReadU16(c.At + 6372);
                                                    L24: ;
                                                        c.V0 = c.S2 & 65535;
                                                    L25: ;
                                                        // Values of 128 and up lose 128 and use A0 = 10;
                                                        // lower values use A0 = 3.
                                                        c.V0 = c.V0 < 128 ? 1u : 0u;
                                                        if(c.V0 != 0) {
                                                            c.A0 = 3;
                                                        } else {
                                                            c.A0 = 3;
                                                            c.S2 = c.S2 - 128;
                                                            c.A0 = 10;
                                                        }
                                                        c.A1 = _.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149274180;
                                                        CreateEntityFromEntity_rcat(c, m);
                                                        // The new entity gets the value at +48, S5 at +148,
                                                        // and the word 0xFFFC8000 (4294705152 | 32768) at
                                                        // +12.
                                                        c.V1 = 4294705152;
                                                        c.V1 = c.V1 | 32768;
                                                        c.V0 = c.S5 & 65535;
                                                        _.WriteU32(c.S1 + 148, c.V0);
                                                        _.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                        _.WriteU32(c.S1 + 12, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // Visits every record in the target's ring. In +52,
                                            // bits 0xC100 are set and bits 16–28 cleared: OR
                                            // 0x10C100 then AND 0xE000FFFF, which removes 0x100000
                                            // again.
                                            c.A1 = 1048576;
                                            c.A1 = c.A1 | 49408;
                                            c.A0 = 3758030848;
                                            c.A0 = c.A0 | 65535;
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V0 = _.ReadU32(c.S1 + 52);
                                                // +106 is refilled from +22 when zero, +73 takes the
                                                // hit byte and the low 4 bits of +52 are set. The
                                                // walk ends on a zero link or back at the target.
                                                c.V1 = _.ReadU16(c.S1 + 106);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if(c.V1 != 0) {
                                                    _.WriteU32(c.S1 + 52, c.V0);
                                                } else {
                                                    _.WriteU32(c.S1 + 52, c.V0);
                                                    c.V0 = _.ReadU16(c.S1 + 22);
                                                    _.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                }
                                                c.V0 = _.ReadU32(c.S1 + 52);
                                                c.A3 = _.ReadU8(c.SP + 48);
                                                c.V0 = c.V0 | 15;
                                                _.WriteU8(c.S1 + 73, (byte)c.A3);
                                                _.WriteU32(c.S1 + 52, c.V0);
                                                c.S1 = _.ReadU32(c.S1 + 96);
                                                if(c.S1 == 0) {
                                                    goto L28;
                                                }
                                            } while(c.S1 != c.S3);
                                            c.S7 += 188;
                                            goto L29;
                                        L26: ;
                                            // L26, no amount: the +72 byte gets bit 16 when its
                                            // low 4 bits are clear. With bit 16 in the target's
                                            // +52 and a nonzero matched +64, the function pointer
                                            // at 2147745792 − 14372 is called with A0 = 1553.
                                            c.V1 = _.ReadU8(c.S3 + 72);
                                            c.V0 = c.V1 & 15;
                                            if(c.V0 != 0) {
                                                c.V0 = c.V1 | 16;
                                            } else {
                                                c.V0 = c.V1 | 16;
                                                _.WriteU8(c.S3 + 72, (byte)c.V0);
                                            }
                                            c.V0 = _.ReadU32(c.S3 + 52);
                                            c.V0 &= 16;
                                            if(c.V0 == 0) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)(short) (_.ReadU16(c.FP + 64));
                                                if(c.V0 != 0) {
                                                    c.V0 = 2147745792;
                                                    c.V0 = _.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1553;
                                                    c.RA = 2149274392;
                                                    Dispatch.Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            // Refreshes the source countdown in each ring record
                                            // as L21 does. When the current record's +62 is 32767,
                                            // records whose +62 differs are left unchanged. The
                                            // walk stops on a zero link or back at the target.
                                            c.A1 = _.ReadU16(c.FP + 58);
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V1 = (uint)(short) (_.ReadU16(c.S7));
                                                c.A3 = 32767;
                                                if(c.V1 == c.A3) {
                                                    c.V0 = (uint)(short) (_.ReadU16(c.S1 + 62));
                                                    if(c.V0 != c.V1) {
                                                        goto L27;
                                                    }
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = _.ReadU8(c.FP + 73);
                                                c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                if(c.V0 == 0) {
                                                    _.WriteU8(c.V1 + 109, (byte)c.A0);
                                                } else {
                                                    _.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    c.V0 = c.A0 + 1;
                                                    _.WriteU8(c.V1 + 109, (byte)c.V0);
                                                }
                                            L27: ;
                                                c.S1 = _.ReadU32(c.S1 + 96);
                                            } while(c.S1 != 0 && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                L28: ;
                    // L28 advances S7 to the next record; L29 is entered from paths that have
                    // already done so.
                    c.S7 += 188;
                L29: ;
                    c.A3 = _.ReadU32(c.SP + 40);
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 16168;
                    c.A3 = c.A3 + 188;
                    c.V0 = c.A3 < c.V0 ? 1u : 0u;
                    if(c.V0 == 0) {
                        break;
                    }
                    _.WriteU32(c.SP + 40, c.A3);
                }
                _.WriteU32(c.SP + 40, c.A3);
            }
            // Uses the same list head as the hit step. Each node whose +50 is not 8 takes two
            // table bytes indexed by its +19 counter: t from 2149056512 + 6324 and u from
            // 2149056512 + 6332.
            c.V0 = 2148073472;
            c.V0 = _.ReadU32(c.V0 + 29688);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 <<= 2;
            c.V1 = c.V1 + c.V0;
            c.V1 <<= 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if(c.S0 == 0) {
                c.A1 = 8;
            } else {
                c.A1 = 8;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = _.ReadU16(c.S0 + 50);
                    if(c.V0 != c.A1) {
                        c.A3 = _.ReadU8(c.S0 + 19);
                        _.WriteU8(c.SP + 48, (byte)c.A3);
                        c.A0 = _.ReadU8(c.SP + 48);
                        c.At = 2149056512;
                        c.At = c.At + c.A0;
                        c.V0 = _.ReadU8(c.At + 6324);
                        c.V1 = c.V0 + 32;
                        // The corner pairs at +12, +24, +36 and +48 become (t, u), (t + 32, u),
                        // (t, u + 32) and (t + 32, u + 32).
                        _.WriteU8(c.S0 + 36, (byte)c.V0);
                        _.WriteU8(c.S0 + 12, (byte)c.V0);
                        _.WriteU8(c.S0 + 48, (byte)c.V1);
                        _.WriteU8(c.S0 + 24, (byte)c.V1);
                        c.At = 2149056512;
                        c.At = c.At + c.A0;
                        c.V0 = _.ReadU8(c.At + 6332);
                        c.A3 = c.A3 + 1;
                        _.WriteU8(c.SP + 48, (byte)c.A3);
                        c.V1 = c.V0 + 32;
                        _.WriteU8(c.S0 + 25, (byte)c.V0);
                        _.WriteU8(c.S0 + 13, (byte)c.V0);
                        _.WriteU8(c.S0 + 49, (byte)c.V1);
                        _.WriteU8(c.S0 + 37, (byte)c.V1);
                        c.V0 = _.ReadU8(c.SP + 48);
                        // The counter rises by one each pass. At 7 the node goes back to state 8
                        // without +19 being written, so +19 keeps 6, and a started node runs
                        // through counters 0 to 6.
                        c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
                        if(c.V0 == 0) {
                            _.WriteU16(c.S0 + 50, (ushort)c.A1);
                        } else {
                            c.A3 = _.ReadU8(c.SP + 48);
                            _.WriteU8(c.S0 + 19, (byte)c.A3);
                        }
                    }
                    c.S0 = _.ReadU32(c.S0);
                } while(c.S0 != 0);
            }
            // Restores the callee-saved registers from the frame and releases its 96 bytes.
            c.RA = _.ReadU32(c.SP + 92);
            c.FP = _.ReadU32(c.SP + 88);
            c.S7 = _.ReadU32(c.SP + 84);
            c.S6 = _.ReadU32(c.SP + 80);
            c.S5 = _.ReadU32(c.SP + 76);
            c.S4 = _.ReadU32(c.SP + 72);
            c.S3 = _.ReadU32(c.SP + 68);
            c.S2 = _.ReadU32(c.SP + 64);
            c.S1 = _.ReadU32(c.SP + 60);
            c.S0 = _.ReadU32(c.SP + 56);
            c.SP += 96;
            return;
        }
    }
}
