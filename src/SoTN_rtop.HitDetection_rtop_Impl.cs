/*
 * Runs one contact pass between two fixed arrays of 188-byte records, then steps a linked list of
 * 52-byte nodes. The first array holds 48 records from 2147942400+13272 and the second holds 128
 * records from 2147942400+25304. The first loop writes one flag word and one 16-byte box per
 * first-array record into the area at 528482304. The second loop reads those tables, so the two
 * loops must run in this order. Each qualifying second-array record is tested against matching
 * boxes; a hit changes a receiving record, can create records, and stamps per-source countdown
 * bytes. Frame slots SP+16, +24, +32, +40 and +48 carry values between stages.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static unsafe partial class SoTN_rtop {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_rtop_Impl(CpuContext c, IMemory m) {
            // All reads and writes go through the PSMemory view of m. The cast throws
            // InvalidCastException if m is any other IMemory.
            var pm = (PSMemory)m;
            // The saved values sit at SP+56..SP+92. SP+16 holds a y value, SP+24 a source kind,
            // SP+32 a reduced size byte, SP+40 the current record address, and the byte at SP+48 a
            // hit result.
            c.SP = c.SP - 96u;
            // A2 walks the flag-word table at 528482304, one word per first-array record. S4
            // starts at 528482304+192 and walks the 16-byte box table. The 48 flag words take
            // exactly 192 bytes, so the two tables sit back to back.
            c.A2 = 528482304u;
            pm.WriteU32(c.SP + 72u, c.S4);
            c.S4 = 528482304u;
            c.S4 = c.S4 | 192u;
            // A3 starts at the first of the 48 first-array records: (22296 - 13272) / 188 = 48
            // visits before the end test at the bottom of the loop stops it.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 13272u;
            // V0 is set to 1 just before the test, so the else branch, which holds the loop, is
            // the one that runs.
            c.V0 = 1u;
            pm.WriteU32(c.SP + 92u, c.RA);
            pm.WriteU32(c.SP + 88u, c.FP);
            pm.WriteU32(c.SP + 84u, c.S7);
            pm.WriteU32(c.SP + 80u, c.S6);
            pm.WriteU32(c.SP + 76u, c.S5);
            pm.WriteU32(c.SP + 68u, c.S3);
            pm.WriteU32(c.SP + 64u, c.S2);
            pm.WriteU32(c.SP + 60u, c.S1);
            pm.WriteU32(c.SP + 56u, c.S0);
            if (c.V0 == 0u) {
                pm.WriteU32(c.SP + 40u, c.A3);
            } else {
                pm.WriteU32(c.SP + 40u, c.A3);
                // A1 stays 71 bytes past the record start. A1-11 is the flags half-word at +60;
                // A1-69, A1-55, A1-51, A1-65 and A1-53 are the half-words at +2, +16, +20, +6 and
                // +18. A1-1 and A1 are the size bytes at +70 and +71.
                c.A1 = c.A3 + 71u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // The flags at +60 are copied into this record's slot whole, including bit
                    // 128. A zero flags value leaves a zero slot, which the second loop's bit
                    // tests can never match.
                    c.V0 = pm.ReadU16(c.A1 - 11u);
                    if (c.V0 == 0u) {
                        pm.WriteU32(c.A2, c.V0);
                    } else {
                        pm.WriteU32(c.A2, c.V0);
                        // Only records with bit 128 clear build a box. A record with bit 128 set
                        // keeps its nonzero flag word but no box entry, and the second loop treats
                        // a match on it as a hit without any box test.
                        c.V0 = c.V0 & 128u;
                        if (c.V0 == 0u) {
                            // The box x starts from the signed half-word at +2 and is stored at
                            // once. It is overwritten by the adjusted value a few steps below.
                            c.V1 = (uint)(short)pm.ReadU16(c.A1 - 69u);
                            pm.WriteU32(c.S4, c.V1);
                            c.V0 = pm.ReadU16(c.A1 - 51u);
                            // When the half-word at +20 is nonzero, the offset at +16 is
                            // subtracted; otherwise it is added. With +2 = 100 and +16 = 8, x
                            // becomes 92 or 108.
                            if (c.V0 != 0u) {
                                c.V0 = (uint)(short)pm.ReadU16(c.A1 - 55u);
                                c.V0 = c.V1 - c.V0;
                            } else {
                                c.V0 = (uint)(short)pm.ReadU16(c.A1 - 55u);
                                c.V0 = c.V0 + c.V1;
                            }
                            pm.WriteU32(c.S4, c.V0);
                            c.A0 = (uint)(short)pm.ReadU16(c.A1 - 65u);
                            c.V1 = (uint)(short)pm.ReadU16(c.A1 - 53u);
                            // The unsigned test x + 32 < 321 accepts x from -32 to 288. Any x
                            // below -32 wraps to a huge unsigned number and fails, so one compare
                            // checks both ends.
                            c.V0 = pm.ReadU32(c.S4);
                            c.V0 = c.V0 + 32u;
                            c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.S3 = c.A0 + c.V1;
                            } else {
                                // y is the signed +6 plus the signed +18. The same wraparound
                                // test, y + 32 < 289, accepts y from -32 to 256.
                                c.S3 = c.A0 + c.V1;
                                c.V0 = c.S3 + 32u;
                                c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
                                if (c.V0 != 0u) {
                                    // Both size bytes at +70 and +71 must be nonzero to keep the
                                    // box. A record with a zero size cannot be matched.
                                    c.V1 = pm.ReadU8(c.A1 - 1u);
                                    if (c.V1 != 0u) {
                                        c.V0 = pm.ReadU8(c.A1);
                                        if (c.V0 != 0u) {
                                            goto L0;
                                        }
                                    }
                                }
                            }
                            // On any failed range or size check the flag slot is cleared, so the
                            // second loop never matches this record, and L1 moves S4 a whole
                            // entry.
                            pm.WriteU32(c.A2, 0u);
                            goto L1;
                            L0: ;
                            // Each box entry has four words: x, the +70 size byte, y and the +71
                            // size byte. These writes leave S4 16 bytes further on, so the jump to
                            // L2 skips the L1 advance.
                            c.S4 = c.S4 + 4u;
                            pm.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4u;
                            pm.WriteU32(c.S4, c.S3);
                            c.V0 = pm.ReadU8(c.A1);
                            c.S4 = c.S4 + 4u;
                            pm.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4u;
                            goto L2;
                        }
                    }
                    L1: ;
                    // Skipped records still move S4 by 16, which keeps box entry n lined up with
                    // flag slot n.
                    c.S4 = c.S4 + 16u;
                    L2: ;
                    c.A2 = c.A2 + 4u;
                    c.A1 = c.A1 + 188u;
                    // The record pointer is kept in SP+40 between iterations. It is reloaded,
                    // stepped by 188 and compared with base+22296, the end of the 48-record array.
                    c.A3 = pm.ReadU32(c.SP + 40u);
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 22296u;
                    c.A3 = c.A3 + 188u;
                    c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    pm.WriteU32(c.SP + 40u, c.A3);
                }
                pm.WriteU32(c.SP + 40u, c.A3);
            }
            // Second loop: 128 records of 188 bytes starting at base+25304. The end address,
            // 2148007936 - 16168, equals base+49368, and (49368 - 25304) / 188 = 128.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 25304u;
            // As in the first loop, V0 is 1 here, so the branch containing the loop runs.
            c.V0 = 1u;
            if (c.V0 == 0u) {
                pm.WriteU32(c.SP + 40u, c.A3);
            } else {
                pm.WriteU32(c.SP + 40u, c.A3);
                // S7 stays 62 bytes past the record start, so S7-2 is +60, S7-10 is +52, S7-60 is
                // +2, S7+2 is +64, S7+6 is +68, S7+10 is +72 and S7+30 is +92. Every path to the
                // loop end adds 188 to S7 exactly once, at L28 or just before a jump to L29.
                c.S7 = c.A3 + 62u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // S5 holds this record's flags from +60. A zero flags value, either size byte
                    // at zero, or bit 256 of the word at +52 skips the record entirely, including
                    // its countdown.
                    c.S5 = pm.ReadU16(c.S7 - 2u);
                    if (c.S5 != 0u) {
                        c.V0 = pm.ReadU8(c.S7 + 8u);
                        if (c.V0 != 0u) {
                            c.V0 = pm.ReadU8(c.S7 + 9u);
                            if (c.V0 != 0u) {
                                c.V0 = pm.ReadU32(c.S7 - 10u);
                                c.V0 = c.V0 & 256u;
                                if (c.V0 != 0u) {
                                    c.S0 = 0u;
                                } else {
                                    // Counts down the eleven bytes at +109 to +119 of this record
                                    // by one per pass, stopping at zero. A source record's +58
                                    // selects one of these bytes as the cooldown for that source,
                                    // and a hit sets it further down.
                                    c.S0 = 0u;
                                    do {
                                        Interrupts.Poll(c, m);
                                        c.A3 = pm.ReadU32(c.SP + 40u);
                                        c.V0 = c.S0 & 65535u;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = pm.ReadU8(c.V1 + 109u);
                                        if (c.V0 == 0u) {
                                            c.S0 = c.S0 + 1u;
                                        } else {
                                            c.S0 = c.S0 + 1u;
                                            c.V0 = pm.ReadU8(c.V1 + 109u);
                                            c.V0 = c.V0 - 1u;
                                            pm.WriteU8(c.V1 + 109u, (byte)c.V0);
                                        }
                                        c.V0 = c.S0 & 65535u;
                                        c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
                                    } while (c.V0 != 0u);
                                    // S6 becomes this record's x: +2 minus +16 when +20 is
                                    // nonzero, else +2 plus +16. This is the same rule the first
                                    // loop uses for boxes.
                                    c.V0 = pm.ReadU16(c.S7 - 42u);
                                    c.S6 = pm.ReadU16(c.S7 - 60u);
                                    if (c.V0 == 0u) {
                                        goto L4;
                                    }
                                    c.V0 = pm.ReadU16(c.S7 - 46u);
                                    c.V0 = c.S6 - c.V0;
                                    goto L5;
                                    // Reached from the scan when a matching source's flag word has
                                    // bit 128 and its cooldown byte here is zero. A3 = 255 becomes
                                    // the hit result at SP+48, and the low seven bits of the
                                    // source's +106 go to this record's +68, with no box test.
                                    L3: ;
                                    Interrupts.Poll(c, m);
                                    c.V0 = pm.ReadU16(c.FP + 106u);
                                    pm.WriteU8(c.SP + 48u, (byte)c.A3);
                                    c.V0 = c.V0 & 127u;
                                    pm.WriteU16(c.S7 + 6u, (ushort)c.V0);
                                    goto L10;
                                    L4: ;
                                    c.V0 = pm.ReadU16(c.S7 - 46u);
                                    c.V0 = c.S6 + c.V0;
                                    L5: ;
                                    c.S6 = c.V0;
                                    // After masking to 16 bits, x + 31 < 319 accepts x from -31 to
                                    // 287. A record outside that window goes to L28 with no test.
                                    c.V0 = c.S6 + 31u;
                                    c.V0 = c.V0 & 65535u;
                                    c.A0 = pm.ReadU16(c.S7 - 56u);
                                    c.V1 = pm.ReadU16(c.S7 - 44u);
                                    c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
                                    // y is +6 plus +18, stored in SP+16 for the box tests, the
                                    // midpoint and later placement writes. The test y + 31 < 287
                                    // accepts y from -31 to 255.
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0u) {
                                        pm.WriteU16(c.SP + 16u, (ushort)c.A0);
                                        goto L28;
                                    }
                                    pm.WriteU16(c.SP + 16u, (ushort)c.A0);
                                    c.V0 = c.A0 + 31u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        c.S2 = c.S5 & 62u;
                                        goto L28;
                                    }
                                    // S2 keeps flag bits 1 to 5 (mask 62). These bits choose which
                                    // first-array sources can touch this record; bit 0 is handled
                                    // by the separate record-0 test after L10.
                                    c.S2 = c.S5 & 62u;
                                    // The hit result byte starts at zero and stays zero unless
                                    // some source below matches.
                                    pm.WriteU8(c.SP + 48u, (byte)0);
                                    c.V0 = pm.ReadU8(c.S7 + 9u);
                                    c.V1 = pm.ReadU8(c.S7 + 8u);
                                    // Both size bytes are reduced by one: S3 holds +71 minus 1 and
                                    // SP+32 holds +70 minus 1. Each is added to the source's size
                                    // word in the overlap tests.
                                    c.S3 = c.V0 - 1u;
                                    c.V1 = c.V1 - 1u;
                                    if (c.S2 == 0u) {
                                        pm.WriteU32(c.SP + 32u, c.V1);
                                    } else {
                                        // The scan starts at first-array index 1: A2 at flag slot
                                        // 1, S4 at box entry 1 (528482304+208) and FP at record 1
                                        // (13272+188). Index 0 is left to the bit-0 test. FP, A2
                                        // and S4 stay in step until FP reaches base+22296.
                                        pm.WriteU32(c.SP + 32u, c.V1);
                                        c.A2 = 528482304u;
                                        c.A2 = c.A2 | 4u;
                                        c.S4 = 528482304u;
                                        c.FP = 2147942400u;
                                        c.FP = c.FP + 13460u;
                                        // V0 was just set to 1, so the branch holding the scan
                                        // loop runs.
                                        c.V0 = 1u;
                                        if (c.V0 == 0u) {
                                            c.S4 = c.S4 | 208u;
                                        } else {
                                            c.S4 = c.S4 | 208u;
                                            // S1 is kept at FP+72, so S1-14 is the source's +58,
                                            // S1-20 its +52, S1+34 its +106 and S1+112 its +184.
                                            c.S1 = c.FP + 72u;
                                            while (true) {
                                                Interrupts.Poll(c, m);
                                                // A source matches when its flag word shares any bit
                                                // with S2. A word holding only bit 0, or cleared by
                                                // the first loop, never matches here.
                                                c.V1 = pm.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535u;
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0u) {
                                                    // The source's +58 picks one of this record's
                                                    // cooldown bytes at record + source.+58 + 109. A
                                                    // nonzero byte means this source touched the record
                                                    // recently, so the source is passed over.
                                                    c.V0 = pm.ReadU16(c.S1 - 14u);
                                                    c.A3 = pm.ReadU32(c.SP + 40u);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = pm.ReadU8(c.V0 + 109u);
                                                    if (c.V0 != 0u) {
                                                        c.V0 = c.V1 & 128u;
                                                    } else {
                                                        c.V0 = c.V1 & 128u;
                                                        // A source whose flag word has bit 128 has no box
                                                        // entry. It is treated as a hit at L3 at once.
                                                        if (c.V0 != 0u) {
                                                            c.A3 = 255u;
                                                            goto L3;
                                                        }
                                                        c.A3 = 255u;
                                                        // The x overlap uses one unsigned compare. Let w =
                                                        // the source's size word + (this record's +70 - 1)
                                                        // and d = source x - S6 + w, kept as 16 bits. The
                                                        // boxes overlap when d <= 2w. Example: sizes 8 and 6
                                                        // give w = 13; source x 120 against S6 = 100 gives d
                                                        // = 33 > 26, a miss; source x 110 gives d = 23, a
                                                        // hit.
                                                        c.V0 = pm.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4u;
                                                        c.V1 = pm.ReadU32(c.S4);
                                                        c.A3 = pm.ReadU32(c.SP + 32u);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                        c.V0 = pm.ReadU16(c.SP + 24u);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        if (c.V0 != 0u) {
                                                            // On an x miss S4 points at word 1 of the entry.
                                                            // This +4 and the +8 below complete the 16-byte
                                                            // step.
                                                            c.S4 = c.S4 + 4u;
                                                        } else {
                                                            // The same compare on y uses SP+16 for this record's
                                                            // y and S3 (the +71 size minus one) with the
                                                            // source's second size word.
                                                            c.S4 = c.S4 + 4u;
                                                            c.V0 = pm.ReadU16(c.S4);
                                                            c.S4 = c.S4 + 4u;
                                                            c.V1 = pm.ReadU32(c.S4);
                                                            c.A3 = pm.ReadU16(c.SP + 16u);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                            c.V0 = pm.ReadU16(c.SP + 24u);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                            if (c.V0 != 0u) {
                                                                // On a y miss S4 points at word 3; this +4 moves it
                                                                // to the next entry, and A2 steps one slot further
                                                                // down.
                                                                c.S4 = c.S4 + 4u;
                                                            } else {
                                                                // Hit: S4 is now one entry past the matched box, and
                                                                // the midpoint code reads it back at S4-16 and S4-8.
                                                                // S0 takes the low seven bits of the source's +106.
                                                                // If bit 1048576 is set in both records' +52, only
                                                                // +68 and the result are written and the source is
                                                                // left unmarked.
                                                                c.S4 = c.S4 + 4u;
                                                                c.A0 = pm.ReadU16(c.S1 + 34u);
                                                                c.V0 = pm.ReadU32(c.S1 - 20u);
                                                                c.V1 = pm.ReadU32(c.S7 - 10u);
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 1048576u;
                                                                c.V0 = c.V0 & c.V1;
                                                                if (c.V0 != 0u) {
                                                                    c.S0 = c.A0 & 127u;
                                                                } else {
                                                                    c.S0 = c.A0 & 127u;
                                                                    // The source's +184 gets this record's address. Its
                                                                    // +72 becomes 3 when this record's flags have bit 8,
                                                                    // otherwise 1.
                                                                    c.A3 = pm.ReadU32(c.SP + 40u);
                                                                    c.V0 = c.S5 & 8u;
                                                                    if (c.V0 == 0u) {
                                                                        pm.WriteU32(c.S1 + 112u, c.A3);
                                                                    } else {
                                                                        pm.WriteU32(c.S1 + 112u, c.A3);
                                                                        c.A3 = 3u;
                                                                        pm.WriteU8(c.S1, (byte)c.A3);
                                                                        goto L6;
                                                                    }
                                                                    c.V0 = 1u;
                                                                    pm.WriteU8(c.S1, (byte)c.V0);
                                                                    L6: ;
                                                                    // A kind of 3 with bit 32768 in this record's +52,
                                                                    // or a kind of 4 with bit 16384, calls the function
                                                                    // whose address is stored at 2147745792-14372 with
                                                                    // A0 = 1553. The source's +72 is then set to 2,
                                                                    // overriding the 1 or 3 just written.
                                                                    c.V0 = c.S0 & 65535u;
                                                                    c.A3 = 3u;
                                                                    if (c.V0 != c.A3) {
                                                                        c.V1 = c.S0 & 65535u;
                                                                    } else {
                                                                        c.V1 = c.S0 & 65535u;
                                                                        c.V0 = pm.ReadU32(c.S7 - 10u);
                                                                        c.V0 = c.V0 & 32768u;
                                                                        if (c.V0 == 0u) {
                                                                            c.V0 = 4u;
                                                                            goto L7;
                                                                        }
                                                                        c.V0 = 4u;
                                                                        c.V0 = 2147745792u;
                                                                        c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                                        c.A0 = 1553u;
                                                                        c.RA = 2149199076u;
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2u;
                                                                        pm.WriteU8(c.S1, (byte)c.V0);
                                                                        c.V1 = c.S0 & 65535u;
                                                                    }
                                                                    c.V0 = 4u;
                                                                    L7: ;
                                                                    if (c.V1 != c.V0) {
                                                                        c.A3 = 255u;
                                                                        goto L8;
                                                                    }
                                                                    c.A3 = 255u;
                                                                    c.V0 = pm.ReadU32(c.S7 - 10u);
                                                                    c.V0 = c.V0 & 16384u;
                                                                    if (c.V0 == 0u) {
                                                                        goto L8;
                                                                    }
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149199140u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    pm.WriteU8(c.S1, (byte)c.V0);
                                                                }
                                                                c.A3 = 255u;
                                                                L8: ;
                                                                // Every matched-source path ends here: the kind goes
                                                                // to this record's +68 and the result becomes 255.
                                                                // Because the result is then nonzero, the code after
                                                                // L10 skips the record-0 test.
                                                                pm.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                                pm.WriteU8(c.SP + 48u, (byte)c.A3);
                                                                goto L10;
                                                            }
                                                            c.A2 = c.A2 + 4u;
                                                            goto L9;
                                                        }
                                                        c.A2 = c.A2 + 4u;
                                                        c.S4 = c.S4 + 8u;
                                                        goto L9;
                                                    }
                                                }
                                                // A source that shares no flag bit, or is on
                                                // cooldown, skips its whole 16-byte entry and flag
                                                // slot.
                                                c.A2 = c.A2 + 4u;
                                                c.S4 = c.S4 + 16u;
                                                L9: ;
                                                // When FP reaches base+22296 with no hit, the scan
                                                // ends and falls to L10 with the result still zero.
                                                c.FP = c.FP + 188u;
                                                c.V0 = 2147942400u;
                                                c.V0 = c.V0 + 22296u;
                                                c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                                if (c.V0 == 0u) {
                                                    break;
                                                }
                                                c.S1 = c.S1 + 188u;
                                            }
                                            c.S1 = c.S1 + 188u;
                                        }
                                    }
                                    L10: ;
                                    // Flag bit 0 allows a test against first-array record 0, but
                                    // only when the scan found nothing. If a result is already
                                    // set, control goes straight to L12. A2 is reset to flag slot
                                    // 0 on both paths.
                                    c.V0 = c.S5 & 1u;
                                    if (c.V0 != 0u) {
                                        c.V0 = pm.ReadU8(c.SP + 48u);
                                        if (c.V0 != 0u) {
                                            c.A2 = 528482304u;
                                            goto L12;
                                        }
                                        c.A2 = 528482304u;
                                        // FP is record 0. Its +58, read at base+13330, selects
                                        // this record's cooldown byte as in the scan, and a
                                        // nonzero byte skips the test.
                                        c.FP = 2147942400u;
                                        c.FP = c.FP + 13272u;
                                        c.V0 = 2147942400u;
                                        c.V0 = pm.ReadU16(c.V0 + 13330u);
                                        c.A3 = pm.ReadU32(c.SP + 40u);
                                        c.S4 = 528482304u;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = pm.ReadU8(c.V0 + 109u);
                                        if (c.V0 != 0u) {
                                            c.S4 = c.S4 | 192u;
                                        } else {
                                            c.S4 = c.S4 | 192u;
                                            // Slot 0's flag word must have bit 0. Then the
                                            // two-axis overlap test runs against box entry 0 at
                                            // 528482304+192, reading its size words directly at
                                            // +196 and +204.
                                            c.V0 = pm.ReadU32(c.A2);
                                            c.V0 = c.V0 & 1u;
                                            if (c.V0 != 0u) {
                                                c.V0 = pm.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = pm.ReadU32(c.V1 + 196u);
                                                c.A3 = pm.ReadU32(c.SP + 32u);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = pm.ReadU16(c.SP + 24u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0u) {
                                                    c.S4 = c.S4 | 200u;
                                                } else {
                                                    c.S4 = c.S4 | 200u;
                                                    c.V0 = pm.ReadU16(c.S4);
                                                    c.S4 = 528482304u;
                                                    c.V1 = 528482304u;
                                                    c.V1 = pm.ReadU32(c.V1 + 204u);
                                                    c.A3 = pm.ReadU16(c.SP + 16u);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                    c.V0 = pm.ReadU16(c.SP + 24u);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        // S4 is left at 528482304+208, one entry past box 0,
                                                        // so the midpoint code's S4-16 lands on box 0 just
                                                        // as it does for scan hits.
                                                        c.S4 = c.S4 | 208u;
                                                    } else {
                                                        c.S4 = c.S4 | 208u;
                                                        // When this record's signed +64 is nonzero and
                                                        // record 0's signed +62 is below it, record 0 is
                                                        // marked. Its +184 gets this record's address, its
                                                        // +72 becomes 3 (flag bit 8) or 1, and this record's
                                                        // +66 and +64 are copied to record 0's +68 and +62.
                                                        c.V1 = (uint)(short)pm.ReadU16(c.S7 + 2u);
                                                        if (c.V1 != 0u) {
                                                            c.V0 = 2147942400u;
                                                            c.V0 = (uint)(short)pm.ReadU16(c.V0 + 13334u);
                                                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                            if (c.V0 == 0u) {
                                                                c.V0 = c.S5 & 8u;
                                                            } else {
                                                                c.V0 = c.S5 & 8u;
                                                                c.A3 = pm.ReadU32(c.SP + 40u);
                                                                c.At = 2147942400u;
                                                                pm.WriteU32(c.At + 13456u, c.A3);
                                                                if (c.V0 == 0u) {
                                                                    c.A3 = 3u;
                                                                } else {
                                                                    c.A3 = 3u;
                                                                    c.At = 2147942400u;
                                                                    pm.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                    goto L11;
                                                                }
                                                                c.V0 = 1u;
                                                                c.At = 2147942400u;
                                                                pm.WriteU8(c.At + 13344u, (byte)c.V0);
                                                                L11: ;
                                                                c.V0 = pm.ReadU16(c.S7 + 4u);
                                                                pm.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                                c.V0 = pm.ReadU16(c.S7 + 2u);
                                                                pm.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                            }
                                                        }
                                                        // Any hit on record 0 sets the result to 255, writes
                                                        // 128 to this record's +72 and writes record 0's
                                                        // +106 kind (seven bits) to this record's +68.
                                                        c.A3 = 255u;
                                                        pm.WriteU8(c.SP + 48u, (byte)c.A3);
                                                        c.V1 = pm.ReadU16(c.FP + 106u);
                                                        c.V0 = 128u;
                                                        pm.WriteU8(c.S7 + 10u, (byte)c.V0);
                                                        c.V1 = c.V1 & 127u;
                                                        pm.WriteU16(c.S7 + 6u, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // With no hit from either test, the record is done.
                                    c.V0 = pm.ReadU8(c.SP + 48u);
                                    if (c.V0 == 0u) {
                                        goto L28;
                                    }
                                    L12: ;
                                    // The receiving record S3 is the one whose address is in this
                                    // record's +92 when that word is nonzero; this record's +68
                                    // and +72 are then copied to it. Otherwise S3 is this record.
                                    // Value changes and flags below go to S3, while x, y and
                                    // cooldown sources still come from this record and FP.
                                    c.A0 = pm.ReadU32(c.S7 + 30u);
                                    if (c.A0 == 0u) {
                                        c.S3 = c.A0;
                                    } else {
                                        c.S3 = c.A0;
                                        c.V0 = pm.ReadU16(c.S7 + 6u);
                                        pm.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                        c.V0 = pm.ReadU8(c.S7 + 10u);
                                        pm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        goto L13;
                                    }
                                    c.S3 = pm.ReadU32(c.SP + 40u);
                                    L13: ;
                                    // Bit 256 of S3's +52 stops all further effects, just as it
                                    // skips a visited record at the top of the loop.
                                    c.V0 = pm.ReadU32(c.S3 + 52u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 == 0u) {
                                        c.V0 = pm.ReadU8(c.SP + 48u);
                                        if (c.V0 != 0u) {
                                            // The source's kind, the low seven bits of FP+106, is
                                            // saved in SP+24 for the drop choice at L22. A kind of
                                            // 2, or of 6 when this record's flags have bit 32,
                                            // creates a record. AllocEntity_rtop comes first, then
                                            // CreateEntityFromEntity_rtop with A0 = 7 and this
                                            // record as A1.
                                            c.V0 = pm.ReadU16(c.FP + 106u);
                                            c.V0 = c.V0 & 127u;
                                            pm.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V1 = pm.ReadU16(c.SP + 24u);
                                            c.V0 = 2u;
                                            if (c.V1 == c.V0) {
                                                c.V0 = 6u;
                                            } else {
                                                c.V0 = 6u;
                                                if (c.V1 != c.V0) {
                                                    c.V0 = c.S5 & 32u;
                                                    goto L14;
                                                }
                                                c.V0 = c.S5 & 32u;
                                                if (c.V0 == 0u) {
                                                    goto L14;
                                                }
                                            }
                                            c.A0 = 2148007936u;
                                            c.A0 = c.A0 - 22184u;
                                            c.A1 = c.A0 + 6016u;
                                            c.RA = 2149199728u;
                                            AllocEntity_rtop(c, m);
                                            c.S1 = c.V0;
                                            // A zero from AllocEntity_rtop skips the create call.
                                            if (c.S1 == 0u) {
                                                c.A0 = 7u;
                                            } else {
                                                c.A0 = 7u;
                                                c.A1 = pm.ReadU32(c.SP + 40u);
                                                c.A2 = c.S1;
                                                c.RA = 2149199752u;
                                                CreateEntityFromEntity_rtop(c, m);
                                            }
                                            L14: ;
                                            // S3's +58 indexes the half-word table at
                                            // 2149056512+2396. A nonzero entry n sets bit (n - 1)
                                            // of a bit array at 2147745792-16516. Example: n = 10
                                            // gives index 9, so byte offset 9 >> 3 = 1 and bit 9 &
                                            // 7 = 1. A zero entry sets nothing.
                                            c.V0 = pm.ReadU16(c.S3 + 58u);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V0;
                                            c.S5 = pm.ReadU16(c.At + 2396u);
                                            if (c.S5 == 0u) {
                                                c.V0 = 65535u;
                                            } else {
                                                c.V0 = 65535u;
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 7u;
                                                c.A0 = 1u;
                                                c.V0 = c.V0 & 65535u;
                                                c.V0 = c.V0 >> 3;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                c.V1 = pm.ReadU8(c.At - 16516u);
                                                c.A0 = c.A0 << ((int)c.A1 & 31);
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                pm.WriteU8(c.At - 16516u, (byte)c.V1);
                                            }
                                            // Runs when bit 2 of the byte at 2148073472+31091 is
                                            // set and bit 16777216 of S3's +52 is clear. A nonzero
                                            // word at 2148073472+29712 is passed, with the word at
                                            // +29716, to the function stored at 2147745792-14412
                                            // and cleared. BottomCornerText_rtop then gets the
                                            // first word of S3's table entry. The bit set
                                            // afterwards limits this to once per S3.
                                            c.V0 = 2148073472u;
                                            c.V0 = pm.ReadU8(c.V0 + 31091u);
                                            c.V0 = c.V0 & 2u;
                                            if (c.V0 == 0u) {
                                                c.S1 = 16777216u;
                                            } else {
                                                c.S1 = 16777216u;
                                                c.V0 = pm.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 & c.S1;
                                                if (c.V0 == 0u) {
                                                    c.S0 = 2148073472u;
                                                    c.S0 = c.S0 + 29712u;
                                                    c.V0 = pm.ReadU32(c.S0);
                                                    if (c.V0 != 0u) {
                                                        c.A0 = 2148073472u;
                                                        c.A0 = pm.ReadU32(c.A0 + 29716u);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = pm.ReadU32(c.V0 - 14412u);
                                                        c.RA = 2149199936u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        pm.WriteU32(c.S0, 0u);
                                                    }
                                                    // S3's 40-byte entry lies in a table whose address
                                                    // is stored at 2147745792-14328. The offset is (n*4
                                                    // + n)*8, so n = 3 gives 120.
                                                    c.V1 = pm.ReadU16(c.S3 + 58u);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 2147745792u;
                                                    c.V1 = pm.ReadU32(c.V1 - 14328u);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = pm.ReadU32(c.V0);
                                                    c.A1 = 0u;
                                                    c.RA = 2149199984u;
                                                    BottomCornerText_rtop(c, m);
                                                    c.V0 = pm.ReadU32(c.S3 + 52u);
                                                    c.V0 = c.V0 | c.S1;
                                                    pm.WriteU32(c.S3 + 52u, c.V0);
                                                }
                                            }
                                            // The result byte is cleared here and later refilled
                                            // with the effect code chosen below. If this record's
                                            // flags have bit 8 and the source's +60 has bit 4,
                                            // control jumps straight to L22.
                                            c.V0 = pm.ReadU16(c.S7 - 2u);
                                            c.V0 = c.V0 & 8u;
                                            if (c.V0 == 0u) {
                                                pm.WriteU8(c.SP + 48u, (byte)0);
                                            } else {
                                                pm.WriteU8(c.SP + 48u, (byte)0);
                                                c.V0 = pm.ReadU16(c.FP + 60u);
                                                c.V0 = c.V0 & 4u;
                                                if (c.V0 != 0u) {
                                                    goto L22;
                                                }
                                            }
                                            // A zero signed +62 on S3 goes straight to L22.
                                            // Otherwise the effect is worked out below.
                                            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 62u);
                                            if (c.V0 != 0u) {
                                                // A source with a zero signed +64 leaves S5 at 0,
                                                // which leads to L26 with no change to +62.
                                                c.V0 = (uint)(short)pm.ReadU16(c.FP + 64u);
                                                if (c.V0 == 0u) {
                                                    c.S5 = 0u;
                                                } else {
                                                    c.S5 = 0u;
                                                    c.V0 = pm.ReadU16(c.FP + 60u);
                                                    c.V0 = c.V0 & 128u;
                                                    // Unless the source's +60 has bit 128, S6 and the y
                                                    // in SP+16 become midpoints between this record and
                                                    // the matched box. Each sum is sign-extended from 16
                                                    // bits, its sign bit added, then halved, so it
                                                    // rounds toward zero. For example, 100 and 121 give
                                                    // 110, and -3 and 0 give -1.
                                                    if (c.V0 == 0u) {
                                                        c.S4 = c.S4 - 16u;
                                                        c.V0 = pm.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 8u;
                                                        c.A3 = pm.ReadU16(c.SP + 16u);
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = pm.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        pm.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                    }
                                                    // The word at 2148073472+29688 picks a 52-byte slot:
                                                    // ((v*2 + v)*4 + v)*4 = 52v is added to
                                                    // 2148007936+28652, so v = 2 gives +104. The list is
                                                    // followed through each node's first word until that
                                                    // word is zero.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = pm.ReadU32(c.V0 + 29688u);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V0 = 2148007936u;
                                                    c.V0 = c.V0 + 28652u;
                                                    c.S0 = c.V1 + c.V0;
                                                    if (c.S0 != 0u) {
                                                        do {
                                                            Interrupts.Poll(c, m);
                                                            // The first node whose +50 is 8 is reused. Its +14
                                                            // gets 409, +19 is zeroed and +50 becomes 2, which
                                                            // starts the per-node steps at the end of this
                                                            // method. Its four coordinate pairs form a square 32
                                                            // units wide near the midpoint. For x, S6 = 100 and
                                                            // Random_rtop & 7 = 5 give 92, so the x values are
                                                            // 89 and 121.
                                                            c.V1 = pm.ReadU16(c.S0 + 50u);
                                                            c.V0 = 8u;
                                                            if (c.V1 != c.V0) {
                                                                c.V0 = 409u;
                                                            } else {
                                                                c.V0 = 409u;
                                                                pm.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                                c.RA = 2149200240u;
                                                                Random_rtop(c, m);
                                                                c.V0 = c.V0 & 7u;
                                                                c.V0 = c.V0 - 13u;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3u;
                                                                c.V0 = c.V0 + 29u;
                                                                pm.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                                pm.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                                pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                                pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                                c.RA = 2149200280u;
                                                                Random_rtop(c, m);
                                                                c.V0 = c.V0 & 7u;
                                                                c.A3 = pm.ReadU16(c.SP + 16u);
                                                                c.V0 = c.V0 - 10u;
                                                                pm.WriteU8(c.S0 + 19u, (byte)0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3u;
                                                                c.V0 = c.V0 + 29u;
                                                                pm.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                                pm.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                                pm.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                                pm.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                                // The node's +38 is one more than the larger of the
                                                                // source's +36 and this record's +36, compared
                                                                // unsigned.
                                                                c.V1 = pm.ReadU16(c.FP + 36u);
                                                                c.V0 = pm.ReadU16(c.S7 - 26u);
                                                                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                                if (c.V0 != 0u) {
                                                                    c.V0 = pm.ReadU16(c.FP + 36u);
                                                                    c.V0 = c.V0 + 1u;
                                                                } else {
                                                                    c.V0 = pm.ReadU16(c.S7 - 26u);
                                                                    c.V0 = c.V0 + 1u;
                                                                }
                                                                pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                                c.V0 = 2u;
                                                                pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                                break;
                                                            }
                                                            c.S0 = pm.ReadU32(c.S0);
                                                        } while (c.S0 != 0u);
                                                    }
                                                    // When the source's signed +64 is nonzero and S3's
                                                    // +62 is not 32767, the function stored at
                                                    // 2147745792-14296 gets this record as A0 and the
                                                    // source as A1. Its result becomes the effect value
                                                    // S5. A source whose +60 is exactly 4 forces S5 to
                                                    // 0.
                                                    c.V0 = (uint)(short)pm.ReadU16(c.FP + 64u);
                                                    if (c.V0 == 0u) {
                                                        c.A3 = 32767u;
                                                    } else {
                                                        c.A3 = 32767u;
                                                        c.V0 = (uint)(short)pm.ReadU16(c.S3 + 62u);
                                                        if (c.V0 == c.A3) {
                                                            c.S5 = 0u;
                                                            goto L15;
                                                        }
                                                        c.S5 = 0u;
                                                        c.A0 = pm.ReadU32(c.SP + 40u);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = pm.ReadU32(c.V0 - 14296u);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149200460u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = pm.ReadU16(c.FP + 60u);
                                                        c.V0 = 4u;
                                                        if (c.V1 == c.V0) {
                                                            c.S5 = 0u;
                                                        }
                                                        // Runs when bit 2 of the byte at 2148073472+31087 is
                                                        // set, bit 67108864 of S3's +52 is clear and S5 is
                                                        // nonzero. A record allocated from the range at
                                                        // 2148007936-10152 goes through DestroyEntity_rtop,
                                                        // then gets 4 at +38, 2149187584+14912 at +40, x and
                                                        // y at +2 and +6, and S5 at +48.
                                                        c.V0 = 2148073472u;
                                                        c.V0 = pm.ReadU8(c.V0 + 31087u);
                                                        c.V0 = c.V0 & 2u;
                                                        if (c.V0 == 0u) {
                                                            c.V1 = 67108864u;
                                                            goto L15;
                                                        }
                                                        c.V1 = 67108864u;
                                                        c.V0 = pm.ReadU32(c.S3 + 52u);
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0u) {
                                                            c.V0 = c.S5 & 65535u;
                                                            goto L15;
                                                        }
                                                        c.V0 = c.S5 & 65535u;
                                                        if (c.V0 == 0u) {
                                                            c.V1 = c.S5 & 65535u;
                                                            goto L16;
                                                        }
                                                        c.V1 = c.S5 & 65535u;
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 10152u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149200552u;
                                                        AllocEntity_rtop(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0u) {
                                                            c.V1 = c.S5 & 65535u;
                                                            goto L16;
                                                        }
                                                        c.V1 = c.S5 & 65535u;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149200572u;
                                                        DestroyEntity_rtop(c, m);
                                                        c.V0 = 4u;
                                                        pm.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                        c.V0 = 2149187584u;
                                                        c.V0 = c.V0 + 14912u;
                                                        pm.WriteU32(c.S1 + 40u, c.V0);
                                                        pm.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = pm.ReadU16(c.SP + 16u);
                                                        pm.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                        pm.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        goto L15;
                                                    }
                                                    c.S5 = 0u;
                                                }
                                                L15: ;
                                                // S5's low 16 bits decide the outcome. Exactly 49152
                                                // sets bit 32 of S3's +72 and clears S5, which leads
                                                // to L26. Any other value with bit 32768 sets the
                                                // result to 9. Otherwise the source's +66 chooses
                                                // the result.
                                                c.V1 = c.S5 & 65535u;
                                                L16: ;
                                                c.V0 = 49152u;
                                                if (c.V1 == c.V0) {
                                                    c.V0 = c.S5 & 32768u;
                                                } else {
                                                    c.V0 = c.S5 & 32768u;
                                                    if (c.V0 == 0u) {
                                                        c.A3 = 9u;
                                                    } else {
                                                        c.A3 = 9u;
                                                        pm.WriteU8(c.SP + 48u, (byte)c.A3);
                                                        goto L18;
                                                    }
                                                    // If any of bits 6 to 15 of the source's +66 are set
                                                    // (mask 65472), the ten half-words at
                                                    // 2149056512+3216 are tried in order. The first one
                                                    // sharing a bit picks the result byte at
                                                    // 2149056512+3236 plus its index. With no match, or
                                                    // no such bits, the result stays 0.
                                                    c.S2 = pm.ReadU16(c.FP + 66u);
                                                    c.V0 = c.S2 & 65472u;
                                                    if (c.V0 == 0u) {
                                                        c.S0 = 0u;
                                                        goto L18;
                                                    }
                                                    c.S0 = 0u;
                                                    c.A0 = 2149056512u;
                                                    c.A0 = c.A0 + 3216u;
                                                    c.V1 = c.S0 & 65535u;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = pm.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0u) {
                                                            c.S0 = c.S0 + 1u;
                                                            goto L17;
                                                        }
                                                        c.S0 = c.S0 + 1u;
                                                        c.V0 = c.S0 & 65535u;
                                                        c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                        if (c.V0 == 0u) {
                                                            break;
                                                        }
                                                        c.V1 = c.S0 & 65535u;
                                                    }
                                                    c.V1 = c.S0 & 65535u;
                                                    c.V0 = c.S5 & 65535u;
                                                    goto L19;
                                                    L17: ;
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = pm.ReadU8(c.At + 3236u);
                                                    pm.WriteU8(c.SP + 48u, (byte)c.V1);
                                                    goto L18;
                                                }
                                                c.V0 = pm.ReadU8(c.S3 + 72u);
                                                c.S5 = 0u;
                                                c.V0 = c.V0 | 32u;
                                                pm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                L18: ;
                                                c.V0 = c.S5 & 65535u;
                                                L19: ;
                                                // A zero S5 goes to L26, which changes no value.
                                                if (c.V0 == 0u) {
                                                    c.V0 = c.S5 & 32768u;
                                                    goto L26;
                                                }
                                                c.V0 = c.S5 & 32768u;
                                                if (c.V0 == 0u) {
                                                    c.V0 = c.S5 & 16383u;
                                                } else {
                                                    // With bit 32768, the low 14 bits are added to S3's
                                                    // +62, and the sum is capped, signed, at the
                                                    // half-word at +4 of S3's table entry. Example: +62
                                                    // = 50, S5 = 32768 + 20 and a cap of 60 give 70,
                                                    // then 60. The reduction and spawn steps are skipped
                                                    // and control goes to L21.
                                                    c.V0 = c.S5 & 16383u;
                                                    c.V1 = pm.ReadU16(c.S3 + 62u);
                                                    c.A0 = pm.ReadU16(c.S3 + 58u);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    pm.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                                    c.A0 = 2147745792u;
                                                    c.A0 = pm.ReadU32(c.A0 - 14328u);
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = pm.ReadU16(c.V0 + 4u);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                    if (c.V1 == 0u) {
                                                        goto L21;
                                                    }
                                                    pm.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                    goto L21;
                                                }
                                                // Otherwise S5 keeps its low 14 bits. If S3's +52
                                                // has bit 16, the function stored at
                                                // 2147745792-14372 is called with A0 = 1797 when the
                                                // word at 2147745792-13920 is nonzero. Otherwise A0
                                                // is 1582 if the source's +106 has bit 128, else
                                                // 1656.
                                                c.V0 = pm.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 & 16u;
                                                if (c.V0 == 0u) {
                                                    c.S5 = c.S5 & 16383u;
                                                } else {
                                                    c.S5 = c.S5 & 16383u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = pm.ReadU32(c.V0 - 13920u);
                                                    if (c.V0 == 0u) {
                                                        c.A0 = 1797u;
                                                    } else {
                                                        c.A0 = 1797u;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                        goto L20;
                                                    }
                                                    c.V0 = pm.ReadU16(c.FP + 106u);
                                                    c.V0 = c.V0 & 128u;
                                                    if (c.V0 == 0u) {
                                                        c.A0 = 1582u;
                                                    } else {
                                                        c.A0 = 1582u;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                        goto L20;
                                                    }
                                                    c.V0 = 2147745792u;
                                                    c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                    c.A0 = 1656u;
                                                    L20: ;
                                                    c.RA = 2149200972u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                                // Unless S3's signed +62 is 32766, S5 is subtracted
                                                // from it. First, bits are set in S3's +72 from the
                                                // value before subtraction: 3 below 2*S5, 2 below
                                                // 4*S5, else 1. Example: S5 = 20 and +62 = 30 set 3
                                                // and leave 10; +62 = 100 sets 1 and leaves 80.
                                                c.V1 = (uint)(short)pm.ReadU16(c.S3 + 62u);
                                                c.V0 = 32766u;
                                                if (c.V1 == c.V0) {
                                                    c.A0 = c.S5 & 65535u;
                                                } else {
                                                    c.A0 = c.S5 & 65535u;
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        c.V0 = pm.ReadU8(c.S3 + 72u);
                                                        c.V0 = c.V0 | 3u;
                                                    } else {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V0 != 0u) {
                                                            c.V0 = pm.ReadU8(c.S3 + 72u);
                                                            c.V0 = c.V0 | 2u;
                                                        } else {
                                                            c.V0 = pm.ReadU8(c.S3 + 72u);
                                                            c.V0 = c.V0 | 1u;
                                                        }
                                                    }
                                                    pm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                    c.V0 = pm.ReadU16(c.S3 + 62u);
                                                    c.V0 = c.V0 - c.S5;
                                                    pm.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                                }
                                                // When the source's +66 has bit 64 and S3's +60 has
                                                // bit 16, CreateEntityFromEntity_rtop(13, this
                                                // record, new) builds a record at the midpoint with
                                                // 192 at +36. Its +48 is set to 1 when this record's
                                                // signed +2 is below S6.
                                                c.V0 = pm.ReadU16(c.FP + 66u);
                                                c.V0 = c.V0 & 64u;
                                                if (c.V0 != 0u) {
                                                    c.V0 = pm.ReadU16(c.S3 + 60u);
                                                    c.V0 = c.V0 & 16u;
                                                    if (c.V0 != 0u) {
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 22184u;
                                                        c.A1 = c.A0 + 6016u;
                                                        c.RA = 2149201132u;
                                                        AllocEntity_rtop(c, m);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0u) {
                                                            c.A0 = 13u;
                                                        } else {
                                                            c.A0 = 13u;
                                                            c.A1 = pm.ReadU32(c.SP + 40u);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149201156u;
                                                            CreateEntityFromEntity_rtop(c, m);
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)(short)pm.ReadU16(c.S7 - 60u);
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                            if (c.V1 == 0u) {
                                                                c.V0 = 1u;
                                                            } else {
                                                                c.V0 = 1u;
                                                                pm.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                            }
                                                            pm.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                            c.A3 = pm.ReadU16(c.SP + 16u);
                                                            c.V0 = 192u;
                                                            pm.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                            pm.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                        }
                                                    }
                                                }
                                                L21: ;
                                                // While S3's signed +62 is above zero, each record
                                                // on the ring from S3 through the word at +96 is
                                                // stamped. The walk ends at a zero link, which goes
                                                // to L28, or on returning to S3. A zero or negative
                                                // +62 falls through to L22.
                                                c.V0 = (uint)(short)pm.ReadU16(c.S3 + 62u);
                                                if ((int)c.V0 <= 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    // The cooldown byte chosen by the source's +58 gets
                                                    // the source's +73 byte. Ring members at a higher
                                                    // address than S3 get one more. When S3 is the
                                                    // visited record, a higher member of this array
                                                    // reaches the countdown later in the same pass, so
                                                    // all members end up level.
                                                    c.A1 = pm.ReadU16(c.FP + 58u);
                                                    c.A2 = 4194304u;
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = pm.ReadU8(c.FP + 73u);
                                                        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                        if (c.V0 == 0u) {
                                                            pm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                        } else {
                                                            pm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                            c.V0 = c.A0 + 1u;
                                                            pm.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                        }
                                                        // Unless this record's +52 has bit 4194304, each
                                                        // member's +88 takes the source's +88. A member
                                                        // whose +106 is zero and whose +52 low four bits are
                                                        // clear gets +106 from its +22. Then the low four
                                                        // bits of +52 are set and +73 takes the result byte.
                                                        c.V0 = pm.ReadU32(c.S7 - 10u);
                                                        c.V0 = c.V0 & c.A2;
                                                        if (c.V0 == 0u) {
                                                            c.V0 = pm.ReadU16(c.FP + 88u);
                                                            pm.WriteU16(c.S1 + 88u, (ushort)c.V0);
                                                        }
                                                        c.V0 = pm.ReadU16(c.S1 + 106u);
                                                        if (c.V0 == 0u) {
                                                            c.V0 = pm.ReadU32(c.S1 + 52u);
                                                            c.V0 = c.V0 & 15u;
                                                            if (c.V0 == 0u) {
                                                                c.V0 = pm.ReadU16(c.S1 + 22u);
                                                                pm.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                            }
                                                        }
                                                        c.V0 = pm.ReadU32(c.S1 + 52u);
                                                        c.A3 = pm.ReadU8(c.SP + 48u);
                                                        c.V0 = c.V0 | 15u;
                                                        pm.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                        pm.WriteU32(c.S1 + 52u, c.V0);
                                                        c.S1 = pm.ReadU32(c.S1 + 96u);
                                                        if (c.S1 == 0u) {
                                                            goto L28;
                                                        }
                                                        if (c.S1 == c.S3) {
                                                            break;
                                                        }
                                                        c.V1 = c.S1 + c.A1;
                                                    }
                                                    // After a full ring, S7 is advanced here and the
                                                    // jump goes to L29, so the L28 advance is not
                                                    // applied a second time.
                                                    c.V1 = c.S1 + c.A1;
                                                    c.S7 = c.S7 + 188u;
                                                    goto L29;
                                                }
                                            }
                                            L22: ;
                                            // Reached when S3's signed +62 is zero or less, or
                                            // straight from the bit-8 and bit-4 check.
                                            // PreventEntityFromRespawning_rtop gets S3, and S6 is
                                            // pointed at S3's 40-byte table entry for the steps
                                            // below.
                                            c.A0 = c.S3;
                                            c.RA = 2149201396u;
                                            PreventEntityFromRespawning_rtop(c, m);
                                            c.V0 = pm.ReadU16(c.S3 + 58u);
                                            c.A0 = 2147745792u;
                                            c.A0 = pm.ReadU32(c.A0 - 14328u);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            // Unless S3's +72 has bit 128, the function stored at
                                            // 2147745792-14264 is called with the entry's
                                            // half-words at +24 and +22.
                                            c.V0 = pm.ReadU8(c.S3 + 72u);
                                            c.V0 = c.V0 & 128u;
                                            if (c.V0 != 0u) {
                                                c.S6 = c.V1 + c.A0;
                                            } else {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = pm.ReadU16(c.S6 + 24u);
                                                c.A1 = pm.ReadU16(c.S6 + 22u);
                                                c.V0 = 2147745792u;
                                                c.V0 = pm.ReadU32(c.V0 - 14264u);
                                                c.RA = 2149201468u;
                                                Dispatcher.Call(c, m, c.V0);
                                                // With bit 4096 of S3's +52, the word at
                                                // 2148073472+31732 is incremented only while it is
                                                // at most 999998 (983040 | 16958). It therefore
                                                // stops at 999999.
                                                c.V0 = pm.ReadU32(c.S3 + 52u);
                                                c.V0 = c.V0 & 4096u;
                                                if (c.V0 == 0u) {
                                                    c.V0 = 983040u;
                                                } else {
                                                    c.V0 = 983040u;
                                                    c.A0 = 2148073472u;
                                                    c.A0 = c.A0 + 31732u;
                                                    c.V1 = pm.ReadU32(c.A0);
                                                    c.V0 = c.V0 | 16958u;
                                                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                    if (c.V0 != 0u) {
                                                        c.V0 = c.V1 + 1u;
                                                    } else {
                                                        c.V0 = c.V1 + 1u;
                                                        pm.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 10 and 11 of the low half of S3's +52 give an
                                            // index of 1 to 3 into the bytes at 2149056512+3196.
                                            // That byte is passed to the function stored at
                                            // 2147745792-14216. A record is created only when
                                            // SoTN_main.rand's low eight bits are below that
                                            // function's result, compared signed.
                                            c.V0 = pm.ReadU16(c.S3 + 52u);
                                            c.S0 = c.V0 & 3072u;
                                            if (c.S0 == 0u) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.RA = 2149201548u;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.A0 = pm.ReadU8(c.At + 3196u);
                                                c.V1 = 2147745792u;
                                                c.V1 = pm.ReadU32(c.V1 - 14216u);
                                                c.S0 = c.V0 & 255u;
                                                c.RA = 2149201584u;
                                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                                                c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                                if (c.S0 == 0u) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149201612u;
                                                    AllocEntity_rtop(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u) {
                                                        c.S5 = 0u;
                                                    } else {
                                                        c.S5 = 0u;
                                                        // For a saved kind of 5, rand & 4095 is compared
                                                        // with the first value of each half-word pair at
                                                        // 2149056512+3312. The second value of the first
                                                        // pair whose first value is not below it becomes S2.
                                                        // The scan has no count limit, so some pair's first
                                                        // value must reach the drawn number.
                                                        c.V1 = pm.ReadU16(c.SP + 24u);
                                                        c.V0 = 5u;
                                                        if (c.V1 == c.V0) {
                                                            c.S0 = 2149056512u;
                                                            c.S0 = c.S0 + 3312u;
                                                            c.RA = 2149201656u;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095u;
                                                            while (true) {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = pm.ReadU16(c.S0);
                                                                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                                if (c.V0 == 0u) {
                                                                    c.S0 = c.S0 + 2u;
                                                                    break;
                                                                }
                                                                c.S0 = c.S0 + 2u;
                                                                c.S0 = c.S0 + 2u;
                                                            }
                                                        } else {
                                                            // Other kinds pass the table entry to the function
                                                            // stored at 2147745792-14212. Result bit 64 takes S2
                                                            // from the entry's +26, and reloads S5 from the
                                                            // +2396 table. An exception applies when that value
                                                            // is 371 and the word at 2147745792-16928 is zero:
                                                            // S2 becomes 362 and S5 stays 0. Result bit 32 takes
                                                            // S2 from +28. Any other result indexes the
                                                            // half-words at 2149056512+3248.
                                                            c.V0 = 2147745792u;
                                                            c.V0 = pm.ReadU32(c.V0 - 14212u);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149201708u;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 64u;
                                                            if (c.V0 == 0u) {
                                                                c.S2 = c.V1;
                                                            } else {
                                                                c.S2 = c.V1;
                                                                c.S2 = pm.ReadU16(c.S6 + 26u);
                                                                c.V0 = 371u;
                                                                c.V1 = c.S2 & 65535u;
                                                                if (c.V1 == c.V0) {
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = pm.ReadU32(c.V0 - 16928u);
                                                                    if (c.V0 == 0u) {
                                                                        c.S2 = 362u;
                                                                        goto L24;
                                                                    }
                                                                }
                                                                c.V0 = pm.ReadU16(c.S3 + 58u);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 2149056512u;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = pm.ReadU16(c.At + 2396u);
                                                                c.V0 = c.S2 & 65535u;
                                                                goto L25;
                                                            }
                                                            c.V0 = c.V1 & 32u;
                                                            if (c.V0 == 0u) {
                                                                c.V0 = c.S2 & 65535u;
                                                                goto L23;
                                                            }
                                                            c.V0 = c.S2 & 65535u;
                                                            c.S2 = pm.ReadU16(c.S6 + 28u);
                                                            c.V0 = c.S2 & 65535u;
                                                            goto L25;
                                                        }
                                                        c.S2 = pm.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto L25;
                                                        L23: ;
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512u;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = pm.ReadU16(c.At + 3248u);
                                                        L24: ;
                                                        c.V0 = c.S2 & 65535u;
                                                        L25: ;
                                                        // A value below 128 is created with A0 = 3. From 128
                                                        // up, 128 is taken off and A0 = 10 is used, so 130
                                                        // becomes 2.
                                                        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                                                        if (c.V0 != 0u) {
                                                            c.A0 = 3u;
                                                        } else {
                                                            c.A0 = 3u;
                                                            c.S2 = c.S2 - 128u;
                                                            c.A0 = 10u;
                                                        }
                                                        c.A1 = pm.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149201896u;
                                                        CreateEntityFromEntity_rtop(c, m);
                                                        // The new record gets S5 at +148, the chosen value
                                                        // at +48 and the word 4294705152 | 32768 at +12.
                                                        c.V1 = 4294705152u;
                                                        c.V1 = c.V1 | 32768u;
                                                        c.V0 = c.S5 & 65535u;
                                                        pm.WriteU32(c.S1 + 148u, c.V0);
                                                        pm.WriteU16(c.S1 + 48u, (ushort)c.S2);
                                                        pm.WriteU32(c.S1 + 12u, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // Each record on S3's ring, starting with S3, gets
                                            // bits 1048576 | 49408 set in +52. The bits that are
                                            // clear in 3758030848 | 65535 are cleared. Then the
                                            // +106 and +73 updates from L21 are applied. No
                                            // cooldown byte is stamped on this path.
                                            c.A1 = 1048576u;
                                            c.A1 = c.A1 | 49408u;
                                            c.A0 = 3758030848u;
                                            c.A0 = c.A0 | 65535u;
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V0 = pm.ReadU32(c.S1 + 52u);
                                                c.V1 = pm.ReadU16(c.S1 + 106u);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if (c.V1 != 0u) {
                                                    pm.WriteU32(c.S1 + 52u, c.V0);
                                                } else {
                                                    pm.WriteU32(c.S1 + 52u, c.V0);
                                                    c.V0 = pm.ReadU16(c.S1 + 22u);
                                                    pm.WriteU16(c.S1 + 106u, (ushort)c.V0);
                                                }
                                                c.V0 = pm.ReadU32(c.S1 + 52u);
                                                c.A3 = pm.ReadU8(c.SP + 48u);
                                                c.V0 = c.V0 | 15u;
                                                pm.WriteU8(c.S1 + 73u, (byte)c.A3);
                                                pm.WriteU32(c.S1 + 52u, c.V0);
                                                c.S1 = pm.ReadU32(c.S1 + 96u);
                                                if (c.S1 == 0u) {
                                                    goto L28;
                                                }
                                            } while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 188u;
                                            goto L29;
                                            L26: ;
                                            // L26 changes no value. Bit 16 of S3's +72 is set only
                                            // when that byte's low four bits are all clear.
                                            c.V1 = pm.ReadU8(c.S3 + 72u);
                                            c.V0 = c.V1 & 15u;
                                            if (c.V0 != 0u) {
                                                c.V0 = c.V1 | 16u;
                                            } else {
                                                c.V0 = c.V1 | 16u;
                                                pm.WriteU8(c.S3 + 72u, (byte)c.V0);
                                            }
                                            // With bit 16 of S3's +52 and a nonzero signed +64 on
                                            // the source, the function stored at 2147745792-14372
                                            // is called with A0 = 1553.
                                            c.V0 = pm.ReadU32(c.S3 + 52u);
                                            c.V0 = c.V0 & 16u;
                                            if (c.V0 == 0u) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)(short)pm.ReadU16(c.FP + 64u);
                                                if (c.V0 != 0u) {
                                                    c.V0 = 2147745792u;
                                                    c.V0 = pm.ReadU32(c.V0 - 14372u);
                                                    c.A0 = 1553u;
                                                    c.RA = 2149202108u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            // The ring from S3 gets cooldowns stamped as at L21.
                                            // When this record's +62 is 32767, members whose +62
                                            // differs are skipped. The walk stops at a zero link
                                            // or on returning to S3.
                                            c.A1 = pm.ReadU16(c.FP + 58u);
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V1 = (uint)(short)pm.ReadU16(c.S7);
                                                c.A3 = 32767u;
                                                if (c.V1 == c.A3) {
                                                    c.V0 = (uint)(short)pm.ReadU16(c.S1 + 62u);
                                                    if (c.V0 != c.V1) {
                                                        goto L27;
                                                    }
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = pm.ReadU8(c.FP + 73u);
                                                c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                if (c.V0 == 0u) {
                                                    pm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                } else {
                                                    pm.WriteU8(c.V1 + 109u, (byte)c.A0);
                                                    c.V0 = c.A0 + 1u;
                                                    pm.WriteU8(c.V1 + 109u, (byte)c.V0);
                                                }
                                                L27: ;
                                                c.S1 = pm.ReadU32(c.S1 + 96u);
                                            } while (c.S1 != 0u && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    L28: ;
                    // S7 and the record address in SP+40 advance together. The loop ends once the
                    // next address reaches base+49368.
                    c.S7 = c.S7 + 188u;
                    L29: ;
                    c.A3 = pm.ReadU32(c.SP + 40u);
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 16168u;
                    c.A3 = c.A3 + 188u;
                    c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    pm.WriteU32(c.SP + 40u, c.A3);
                }
                pm.WriteU32(c.SP + 40u, c.A3);
            }
            // After both loops, the same 52-byte node list is walked again, this time to the end.
            c.V0 = 2148073472u;
            c.V0 = pm.ReadU32(c.V0 + 29688u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u) {
                c.A1 = 8u;
            } else {
                c.A1 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    // A node whose +50 is not 8 advances one step. Its count at +19 indexes byte
                    // tables at 2149056512+3200 and +3208. The byte pairs at +12, +24, +36 and +48
                    // get those two bytes, with 32 added to the first byte at +24 and +48 and to
                    // the second at +36 and +48. SP+48 serves as scratch for the count.
                    c.V0 = pm.ReadU16(c.S0 + 50u);
                    if (c.V0 != c.A1) {
                        c.A3 = pm.ReadU8(c.S0 + 19u);
                        pm.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.A0 = pm.ReadU8(c.SP + 48u);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = pm.ReadU8(c.At + 3200u);
                        c.V1 = c.V0 + 32u;
                        pm.WriteU8(c.S0 + 36u, (byte)c.V0);
                        pm.WriteU8(c.S0 + 12u, (byte)c.V0);
                        pm.WriteU8(c.S0 + 48u, (byte)c.V1);
                        pm.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = pm.ReadU8(c.At + 3208u);
                        c.A3 = c.A3 + 1u;
                        pm.WriteU8(c.SP + 48u, (byte)c.A3);
                        c.V1 = c.V0 + 32u;
                        pm.WriteU8(c.S0 + 25u, (byte)c.V0);
                        pm.WriteU8(c.S0 + 13u, (byte)c.V0);
                        pm.WriteU8(c.S0 + 49u, (byte)c.V1);
                        pm.WriteU8(c.S0 + 37u, (byte)c.V1);
                        c.V0 = pm.ReadU8(c.SP + 48u);
                        // When the bumped count reaches 7, +50 is set back to 8, which frees the
                        // node for the next hit; otherwise the new count is stored.
                        c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                        if (c.V0 == 0u) {
                            pm.WriteU16(c.S0 + 50u, (ushort)c.A1);
                        } else {
                            c.A3 = pm.ReadU8(c.SP + 48u);
                            pm.WriteU8(c.S0 + 19u, (byte)c.A3);
                        }
                    }
                    c.S0 = pm.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Restores the saved values in the reverse layout of the prologue and releases the
            // 96-byte frame.
            c.RA = pm.ReadU32(c.SP + 92u);
            c.FP = pm.ReadU32(c.SP + 88u);
            c.S7 = pm.ReadU32(c.SP + 84u);
            c.S6 = pm.ReadU32(c.SP + 80u);
            c.S5 = pm.ReadU32(c.SP + 76u);
            c.S4 = pm.ReadU32(c.SP + 72u);
            c.S3 = pm.ReadU32(c.SP + 68u);
            c.S2 = pm.ReadU32(c.SP + 64u);
            c.S1 = pm.ReadU32(c.SP + 60u);
            c.S0 = pm.ReadU32(c.SP + 56u);
            c.SP = c.SP + 96u;
        }
    }
}
